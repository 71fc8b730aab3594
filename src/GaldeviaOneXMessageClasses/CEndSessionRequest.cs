/*
 * Models the EndSessionRequest message, whose client, request and connection identifiers
 * XmlSerializer writes as clientId, requestId and connectionId elements under its own XML
 * namespace. The set methods store whatever they are given and raise a flag on null or empty
 * input, which errorFound reports.
 */
using System;
using System.Xml.Serialization;


namespace GaldeviaOneXMessageClasses
{
    //Root Element of EndSessionRequest
    [XmlRoot("EndSessionRequest", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CEndSessionRequest : IDisposable
    {
        #region Attributes

        /// <summary>
        /// As public fields these are what XmlSerializer maps. With IsNullable = false, a null
        /// value, which a setter can store, drops the element from the output.
        /// </summary>
        [XmlElement("clientId", IsNullable = false)]
        public string m_hStrClientId;

        [XmlElement("requestId", IsNullable = false)]
        public string m_hStrRequestId;

        [XmlElement("connectionId", IsNullable = false)]
        public string m_hStrConnectionID;

        #endregion Attributes

        #region Internal private members

        /// <summary>
        /// The flag never goes back to false, so errorFound reflects every setter call made since
        /// construction.
        /// </summary>
        private bool m_boErrorInObject = false;

        #endregion Internal private members

        public CEndSessionRequest()
        {
            m_hStrClientId = String.Empty;
            m_hStrRequestId = String.Empty;
            m_hStrConnectionID = String.Empty;
            m_boErrorInObject = false;
        }

        private void deleteObject()
        {
        }

        #region Accessor

        public void setClientID(string f_hStrClientID)
        {
            // The value is stored as given; a null or empty value marks the object as in error.
            m_hStrClientId = f_hStrClientID;
            if (String.IsNullOrEmpty(f_hStrClientID)) m_boErrorInObject = true;
        }

        public void setConnectionID(string f_hStrConnectionID)
        {
            m_hStrConnectionID = f_hStrConnectionID;
            // A null here replaces the earlier value, so setConnectionID(null) after
            // setConnectionID("k7") leaves the field null and errorFound() true.
            if (String.IsNullOrEmpty(f_hStrConnectionID)) m_boErrorInObject = true;
        }

        public void setRequestID(string f_hStrRequestID)
        {
            m_hStrRequestId = f_hStrRequestID;
            if (String.IsNullOrEmpty(f_hStrRequestID)) m_boErrorInObject = true;
        }

        #endregion

        public bool errorFound()
        {
            return m_boErrorInObject;
        }

        protected virtual void Dispose(bool bDisposing)
        {
            // Really delete the stuff
            if (bDisposing)
            {
                deleteObject();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize after Dispose(true) tells the runtime that it need not run a
            // finalizer for this instance.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
