/*
 * XML-serializable deny-session request carrying client, request and connection IDs plus a denial
 * code, written under the DenySessionRequest root element. Unlike the accept request, every field
 * starts with a value, so all four elements are written even if a setter is never called.
 */
using System;

using System.Xml.Serialization;
using System.Runtime.InteropServices;
using GaldeviaOneXDefines;

namespace GaldeviaOneXMessageClasses
{
     [XmlRoot("DenySessionRequest",
              Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CDenySessionRequest : IDisposable
    {
        #region "PUBLIC MEMBERS"
        [XmlElement("clientId", IsNullable = false)]
        public string m_hStrClientId;

        [XmlElement("requestId", IsNullable = false)]
        public string m_hStrRequestId;

        [XmlElement("connectionId", IsNullable = false)]
        public string m_hStrConnectionId;

        [XmlElement("denialCode", IsNullable = false)]
        public string m_hStrDenialCode;
        #endregion

        #region "PRIVATE MEMBERS"
        /// <summary>
        /// Private, so it is not serialized; errorFound reports it.
        /// </summary>
        Boolean m_boErrorInObject;
        #endregion

        #region "CONSTRUCTORS"
        public CDenySessionRequest()
        {             
            // Empty strings rather than null, so each ID is serialized as an empty element when
            // left unset.
            m_hStrClientId = String.Empty;
            m_hStrRequestId = String.Empty;
            m_hStrConnectionId = String.Empty;
            // "0" is the same text as ONEX_REQUEST_SUCCEEDED. No setter changes the denial code,
            // so a different code must be assigned to the public field directly.
            m_hStrDenialCode = "0";

            m_boErrorInObject = false;
        }
        #endregion

        #region "DESTRUCTORS"
        private void releaseMembers()
        {
        }
        #endregion

        #region "PUBLIC METHODS"
        public void setClientID(string f_hStrClientID)
        {
            m_hStrClientId = f_hStrClientID;
        }

        public void setConnectionID(string f_hStrConnectionID)
        {
            m_hStrConnectionId = f_hStrConnectionID;
        }

        public void setRequestID(string f_hStrRequestID)
        {
            m_hStrRequestId = f_hStrRequestID;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean errorFound()
        {
            Boolean boReturn; //Return Parameter
            boReturn = m_boErrorInObject;
            return (boReturn);
        }

        /// <summary>
        /// Dispose(true) calls releaseMembers, whose body is empty, so the fields keep their values
        /// after disposal.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean boDisposing)
        {
            if (true == boDisposing)
            {
                releaseMembers();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
