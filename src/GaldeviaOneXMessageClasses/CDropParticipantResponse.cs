/*
 * Holds the reply to a drop-participant request as public string fields that XmlSerializer maps to
 * the named elements. The constructor empties five fields but not the participant and conference
 * ids, and Dispose changes nothing because cleanUp is empty.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("DropParticipantResponse", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CDropParticipantResponse : IDisposable
    {
        [XmlElement("clientId", IsNullable = false)]
        public string           m_hStrClientId;
        [XmlElement("requestId", IsNullable = false)]
        public string           m_hStrRequestId;
        [XmlElement("statusCode", IsNullable = false)]
        public string           m_hStrStatusCode;
        [XmlElement("reason", IsNullable = false)]
        public string           m_hStrReason;
        [XmlElement("connectionId", IsNullable = false)]
        public string           m_hStrConnectionId;
        /// <summary>
        /// Not set by the constructor, so it stays null until deserialization fills it;
        /// XmlSerializer omits a null element that is declared not nullable.
        /// </summary>
        [XmlElement("participantId", IsNullable = false)]
        public string           m_hStrParticipantId;
        /// <summary>
        /// Also starts as null, for the same reason as the participant id.
        /// </summary>
        [XmlElement("conferenceId", IsNullable = false)]
        public string           m_hStrConferenceID;

        public CDropParticipantResponse()
        {
            m_hStrClientId          = string.Empty;
            m_hStrRequestId         = string.Empty;
            m_hStrStatusCode        = string.Empty;
            m_hStrReason            = string.Empty;
            m_hStrConnectionId      = string.Empty;
        }

        /// <summary>
        /// An empty body, so Dispose leaves every field as it is.
        /// </summary>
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
