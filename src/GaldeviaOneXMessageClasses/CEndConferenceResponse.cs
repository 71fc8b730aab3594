/*
 * Holds the client id, request id, status code and reason from an end-conference reply, mapped to
 * XML by XmlSerializer. All four fields start as empty strings. This class has no success check,
 * so callers read the status code directly.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("EndConferenceResponse", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CEndConferenceResponse : IDisposable
    {
        [XmlElement("clientId", IsNullable = false)]
        public string           m_hStrClientId;
        [XmlElement("requestId", IsNullable = false)]
        public string           m_hStrRequestId;
        [XmlElement("statusCode", IsNullable = false)]
        public string           m_hStrStatusCode;
        [XmlElement("reason", IsNullable = false)]
        public string           m_hStrReason;

        public CEndConferenceResponse()
        {
            m_hStrClientId          = string.Empty;
            m_hStrRequestId         = string.Empty;
            m_hStrStatusCode        = string.Empty;
            m_hStrReason            = string.Empty;
        }

        /// <summary>
        /// Has no body, so disposing changes none of the fields.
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
