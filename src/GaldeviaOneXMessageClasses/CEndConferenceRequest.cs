/*
 * Holds the client, request and conference identifiers that XmlSerializer writes as the clientId,
 * requestId and conferenceId elements of an EndConferenceRequest root. Callers fill the fields
 * through the set methods. These refuse null or empty input and instead raise an error flag, which
 * errorFound reports. Dispose then nulls the three strings.
 */
using System;
using System.Xml.Serialization;

namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("EndConferenceRequest", Namespace = "http://www.galdevia.com/schemas/UISchema.xsd")]
    public class CEndConferenceRequest : IDisposable
    {
        #region Attributes

        /// <summary>
        /// These are public fields rather than properties, so XmlSerializer reads and writes them
        /// directly. With IsNullable = false, a null field is left out of the output instead of
        /// being written as a nil element.
        /// </summary>
        [XmlElement("clientId", IsNullable = false)]
        public string m_hStrClientId;

        [XmlElement("requestId", IsNullable = false)]
        public string m_hStrRequestId;

        [XmlElement("conferenceId", IsNullable = false)]
        public string m_hStrConferenceID;

        #endregion Attributes

        #region Internal private members

        /// <summary>
        /// Nothing ever sets this back to false, so one rejected setter call marks the object for
        /// the rest of its life.
        /// </summary>
        private bool m_boErrorInObject = false;

        #endregion Internal private members

        public CEndConferenceRequest()
        {
            // Starting from empty strings keeps the fields non-null, so a request serialized
            // before any setter runs still emits all three elements, empty.
            m_hStrClientId = String.Empty;
            m_hStrRequestId = String.Empty;
            m_hStrConferenceID = String.Empty;
            m_boErrorInObject = false;
        }

        private void deleteObject()
        {
            // Delete private members
            if (null != m_hStrClientId)
            {
                m_hStrClientId = null;
            }

            if (null != m_hStrRequestId)
            {
                m_hStrRequestId = null;
            }

            if (null != m_hStrConferenceID)
            {
                m_hStrConferenceID = null;
            }
        }
        #region Accessor

        public void setClientID(string f_hStrClientID)
        {
            // A rejected value keeps the previous one: setClientID("") after setClientID("c1")
            // leaves "c1" in the field, but errorFound() then returns true.
            if (String.IsNullOrEmpty(f_hStrClientID))
            {
                m_boErrorInObject = true;
                return;
            }
            m_hStrClientId = f_hStrClientID;
        }

        public void setConferenceID(string f_hStrConferenceID)
        {
            if (String.IsNullOrEmpty(f_hStrConferenceID))
            {
                m_boErrorInObject = true;
                return;
            }
            m_hStrConferenceID = f_hStrConferenceID;
        }

        public void setRequestID(string f_hStrRequestID)
        {
            if (String.IsNullOrEmpty(f_hStrRequestID))
            {
                m_boErrorInObject = true;
                return;
            }
            m_hStrRequestId = f_hStrRequestID;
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
                // Within this class, only the public Dispose passes true, so the strings are
                // nulled only on that path.
                deleteObject();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
