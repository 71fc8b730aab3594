/*
 * Holds the reply to an accept-session request as public string fields that XmlSerializer maps to
 * the named child elements of the root element. The constructor puts an empty string in every
 * field, so a reply object that is serialized before being filled writes empty elements instead of
 * leaving them out. requestSucceeded reads only the status code. Dispose runs cleanUp, which nulls
 * the fields that carry text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("AcceptSessionResponse", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CAcceptSessionResponse : IDisposable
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
        public string           m_hStrConnectionID;

        public CAcceptSessionResponse()
        {
            m_hStrClientId          = string.Empty;
            m_hStrRequestId         = string.Empty;
            m_hStrStatusCode        = string.Empty;
            m_hStrReason            = string.Empty;
            m_hStrConnectionID      = string.Empty;
        }

        /// <summary>
        /// Only fields holding text are set to null; a field that is already null or still empty
        /// keeps its value, so an untouched instance still has empty strings after Dispose.
        /// </summary>
        private void cleanUp()
        {
            if (( null != m_hStrClientId ) && ( string.Empty != m_hStrClientId ))
            {
                m_hStrClientId = null;
            }
            if (( null != m_hStrRequestId ) && ( string.Empty != m_hStrRequestId ))
            {
                m_hStrRequestId = null;
            }
            if (( null != m_hStrStatusCode ) && ( string.Empty != m_hStrStatusCode ))
            {
                m_hStrStatusCode = null;
            }
            if (( null != m_hStrReason ) && ( string.Empty != m_hStrReason ))
            {
                m_hStrReason = null;
            }
            if (( null != m_hStrConnectionID ) && ( string.Empty != m_hStrConnectionID ))
            {
                m_hStrConnectionID = null;
            }
        }

        /// <summary>
        /// Uses the default string.Compare, which is culture-sensitive and case-sensitive, so a
        /// status that differs from the success constant only in letter case counts as a failure;
        /// after Dispose the status may be null and is compared as null.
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
        /// All the work happens on the disposing path; with false nothing is touched, and
        /// subclasses can override this to release their own state.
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
