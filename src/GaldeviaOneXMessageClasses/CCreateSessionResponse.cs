/*
 * Holds the reply to a create-session request, filled by XmlSerializer from the named elements.
 * Every field starts as an empty string. requestSucceeded reads the status code, and isOffHookCall
 * reads the remote address. cleanUp is empty, so Dispose leaves all fields as they are.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("CreateSessionResponse", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CCreateSessionResponse : IDisposable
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
        [XmlElement("remoteAddress", IsNullable = false)]
        public string           m_hStrCallPlacedTo;
        [XmlElement("remoteUserExtension", IsNullable = false)]
        public string           m_hStrRemoteUserExtension;
        [XmlElement("requestURL", IsNullable = false)]
        public string           m_hStrRequestURL;
        [XmlElement("remoteUserContactId", IsNullable = false)]
        public string           m_hStrRemoteUserContactId;

        public CCreateSessionResponse()
        {
            m_hStrClientId                  = string.Empty;
            m_hStrRequestId                 = string.Empty;
            m_hStrStatusCode                = string.Empty;
            m_hStrReason                    = string.Empty;
            m_hStrConnectionId              = string.Empty;
            m_hStrCallPlacedTo              = string.Empty;
            m_hStrRemoteUserExtension       = string.Empty;
            m_hStrRequestURL                = string.Empty;
            m_hStrRemoteUserContactId       = string.Empty;
        }

        /// <summary>
        /// Has no body: disposing this response changes nothing.
        /// </summary>
        private void cleanUp()
        {
        }

        /// <summary>
        /// True only when string.Compare with default options finds the status code equal to the
        /// success constant; the match is case-sensitive.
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

        /// <summary>
        /// True when the remote address is null or empty, for example "" gives true and "1234"
        /// gives false; the empty branch covers the case where a number is present, and the result
        /// stays false.
        /// </summary>
        public bool isOffHookCall()
        {
            bool    boResult = false;
            if ( false == string.IsNullOrEmpty(m_hStrCallPlacedTo) )
            {
            }
            else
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
