/*
 * Carries the identifier of a conference put on hold; XmlSerializer maps it to the conferenceId
 * element, and Dispose nulls it only when it holds text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("ConferenceHeldEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CConferenceHeldEvent : IDisposable
    {
        [XmlElement("conferenceId", IsNullable = false)]
        public string       m_hStrConferenceId;

        public CConferenceHeldEvent()
        {
            m_hStrConferenceId              = string.Empty;
        }

        /// <summary>
        /// An identifier that is still empty is left as an empty string rather than set to null.
        /// </summary>
        private void cleanUp()
        {
            if (( null != m_hStrConferenceId ) && ( string.Empty != m_hStrConferenceId ))
            {
                m_hStrConferenceId = null;
            }
        }

        protected virtual void Dispose( bool f_boDisposing )
        {
            if ( f_boDisposing )
            {
                cleanUp();
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
    }
}
