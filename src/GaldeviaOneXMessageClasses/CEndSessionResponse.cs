/*
 * Holds the reply to an end-session request as five string fields mapped to XML by XmlSerializer,
 * all starting as empty strings. requestSucceeded tests the status code against the shared success
 * constant, and Dispose leaves the fields untouched because cleanUp is empty.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("EndSessionResponse", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CEndSessionResponse : IDisposable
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
        public CEndSessionResponse()
        {
            m_hStrClientId          = string.Empty;
            m_hStrRequestId         = string.Empty;
            m_hStrStatusCode        = string.Empty;
            m_hStrReason            = string.Empty;
            m_hStrConnectionId      = string.Empty;
        }

        /// <summary>
        /// Empty, so the fields keep their values after Dispose.
        /// </summary>
        private void cleanUp()
        {
        }

        /// <summary>
        /// Case-sensitive, culture-based comparison through string.Compare; any other status,
        /// including an empty one left by the constructor when the reply had no status element,
        /// yields false unless it equals the constant.
        /// </summary>
        public bool requestSucceeded()
        {
            bool    boResult = false;
            if ( 0 == string.Compare(m_hStrStatusCode, GaldeviaOneXDefines.COneXAdapterDefines.ONEX_REQUEST_SUCCEEDED) )
            {
                boResult = true;
            }
            return boResult;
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
