/*
 * XML-serializable accept-session request. Callers fill in the client, request and connection IDs
 * through the setters before the object is serialized under the AcceptSessionRequest root element
 * in the endpoint API namespace. The error flag stays outside the serialized form, and Dispose
 * clears the IDs.
 */
using System;

using System.Xml.Serialization;
using System.Runtime.InteropServices;
using GaldeviaOneXDefines;

namespace GaldeviaOneXMessageClasses
{
     [XmlRoot("AcceptSessionRequest",
              Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CAcceptSessionRequest : IDisposable
    {
        #region "PUBLIC MEMBERS"
        /// <summary>
        /// IsNullable=false makes XmlSerializer leave out the element for a null field instead of
        /// writing it as nil. Since the constructor sets no IDs, any ID left unset is missing from
        /// the output.
        /// </summary>
        [XmlElement("clientId", IsNullable = false)]
        public string m_hStrClientId;

        [XmlElement("requestId", IsNullable = false)]
        public string m_hStrRequestId;

        [XmlElement("connectionId", IsNullable = false)]
        public string m_hStrConnectionID;
        #endregion

        #region "PRIVATE MEMBERS"
        /// <summary>
        /// Private, so XmlSerializer ignores it. It starts false and is read through errorFound.
        /// </summary>
        Boolean m_boErrorInObject;
        #endregion

        #region "CONSTRUCTORS"
        public CAcceptSessionRequest()
        {
            m_boErrorInObject = false;
        }
        #endregion

        #region "DESTRUCTORS"
        /// <summary>
        /// Run by Dispose(true). Once the IDs are null, serializing the object writes none of the
        /// three elements.
        /// </summary>
        private void releaseMembers()
        {
            if (null != m_hStrRequestId)
            {
                m_hStrRequestId = null;
            }
            if (null != m_hStrClientId)
            {
                m_hStrClientId = null;
            }

            if (null != m_hStrConnectionID)
            {
                m_hStrConnectionID = null;
            }
        }
        #endregion

        #region "PUBLIC METHODS"
        public void setClientID(string f_hStrClientID)
        {
            m_hStrClientId = f_hStrClientID;
        }

        public void setConnectionID(string f_hStrConnectionID)
        {
            m_hStrConnectionID = f_hStrConnectionID;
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
