/*
 * Carries the connection id, error code and reason from a failed event, mapped to XML by
 * XmlSerializer. All three start as empty strings, and Dispose leaves them as they are.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("FailedEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CFailedEvent : IDisposable
    {
        [XmlElement("connectionId", IsNullable = false)]
        public string           m_hStrConnectionId;
        /// <summary>
        /// Kept as a string exactly as it arrives in the XML; no numeric parsing is done here.
        /// </summary>
        [XmlElement("errorCode", IsNullable = false)]
        public string           m_hStrErrorCode;
        [XmlElement("reason", IsNullable = false)]
        public string           m_hStrReason;

        public CFailedEvent()
        {
            m_hStrConnectionId          = string.Empty;
            m_hStrErrorCode             = string.Empty;
            m_hStrReason                = string.Empty;
        }

        private void cleanUp()
        {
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
