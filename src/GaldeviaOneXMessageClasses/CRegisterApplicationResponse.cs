/*
 * Holds the registration reply that XmlSerializer fills from clientId, requestId, statusCode and
 * reason, all starting empty. requestSucceeded compares the status code with the success constant,
 * and Dispose changes nothing.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("RegisterApplicationResponse", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CRegisterApplicationResponse : IDisposable
    {
        [XmlElement("clientId", IsNullable = false)]
        public string           m_hStrClientId;
        [XmlElement("requestId", IsNullable = false)]
        public string           m_hStrRequestId;
        [XmlElement("statusCode", IsNullable = false)]
        public string           m_hStrStatusCode;
        /// <summary>
        /// Without IsNullable this still takes the attribute's default of false, so it behaves like
        /// the other fields.
        /// </summary>
        [XmlElement("reason")]
        public string           m_hStrReason;

        public CRegisterApplicationResponse()
        {
            m_hStrClientId          = string.Empty;
            m_hStrRequestId         = string.Empty;
            m_hStrStatusCode        = string.Empty;
            m_hStrReason            = string.Empty;
        }

        private void cleanUp()
        {
        }

        /// <summary>
        /// Case-sensitive, culture-based match; an empty status left by the constructor yields true
        /// only if the constant is also empty.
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
