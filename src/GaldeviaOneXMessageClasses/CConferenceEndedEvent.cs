/*
 * Carries the identifier of an ended conference and a missed flag that XmlSerializer maps to XML.
 * Dispose nulls the identifier only when it holds text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("ConferenceEndedEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CConferenceEndedEvent : IDisposable
    {
        [XmlElement("conferenceId", IsNullable = false)]
        public string       m_hStrConferenceId;
        /// <summary>
        /// A value type, so XmlSerializer always writes this element; it stays false unless the
        /// incoming XML sets it.
        /// </summary>
        [XmlElement("missed", IsNullable = false)]
        public bool         m_boMissed;
        public CConferenceEndedEvent()
        {
            m_hStrConferenceId              = string.Empty;
            m_boMissed                      = false;
        }

        /// <summary>
        /// Leaves the bool alone, since it holds no reference to release.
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
