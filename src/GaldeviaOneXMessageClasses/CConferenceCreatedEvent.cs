/*
 * Carries the conference identifier, conference server address and line appearance owner that
 * XmlSerializer reads from or writes to the element names given by the attributes. Every field
 * starts as an empty string, and Dispose clears to null only the fields that hold text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("ConferenceCreatedEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CConferenceCreatedEvent : IDisposable
    {
        [XmlElement("conferenceId", IsNullable = false)]
        public string       m_hStrConferenceId;
        [XmlElement("conferenceServerURI", IsNullable = false)]
        public string       m_hStrConferenceServerURI;
        [XmlElement("lineAppearanceOwner", IsNullable = false)]
        public string       m_hStrLineAppearanceOwner;

        public CConferenceCreatedEvent()
        {
            m_hStrConferenceId              = string.Empty;
            m_hStrConferenceServerURI       = string.Empty;
            m_hStrLineAppearanceOwner       = string.Empty;
        }

        /// <summary>
        /// Clears in reverse field order, which has no effect on the result; empty or null fields
        /// are skipped and keep their value.
        /// </summary>
        private void cleanUp()
        {
            if (( null != m_hStrLineAppearanceOwner ) && ( string.Empty != m_hStrLineAppearanceOwner ))
            {
                m_hStrLineAppearanceOwner = null;
            }
            if (( null != m_hStrConferenceServerURI ) && ( string.Empty != m_hStrConferenceServerURI ))
            {
                m_hStrConferenceServerURI = null;
            }
            if (( null != m_hStrConferenceId ) && ( string.Empty != m_hStrConferenceId ))
            {
                m_hStrConferenceId = null;
            }
        }

        /// <summary>
        /// Only the disposing path calls cleanUp; subclasses can override this to add their own
        /// release steps.
        /// </summary>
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
