/*
 * Builds an outgoing create-session request that XmlSerializer writes from its public fields. The
 * constructor gives every string field an empty value except the media type, which starts as the
 * audio constant, and sets all flags to false. The caller then fills the client id, request id and
 * dialled address through the setters or the public fields before the object is serialized. The
 * private error flag is not serialized and is only read through errorFound. Dispose nulls every
 * string field that holds text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("CreateSessionRequest", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CCreateSessionRequest : IDisposable
    {
        [XmlElement("clientId", IsNullable = false)]
        public string           m_hStrClientId;
        [XmlElement("requestId", IsNullable = false)]
        public string           m_hStrRequestId;
        [XmlElement("mediaType", IsNullable = false)]
        public string           m_hStrMediaType;
        /// <summary>
        /// Serialized as remoteAddress; setCallerName writes here, so its argument becomes the
        /// dialled address.
        /// </summary>
        [XmlElement("remoteAddress", IsNullable = false)]
        public string           m_hStrCallPlacedTo;
        [XmlElement("remoteUserExtension", IsNullable = false)]
        public string           m_hStrRemoteUserExtension;
        [XmlElement("subject", IsNullable = false)]
        public string           m_hStrSubject;
        [XmlElement("requestURL", IsNullable = false)]
        public string           m_hStrRequestURL;
        [XmlElement("lineAppearanceOwner", IsNullable = false)]
        public string           m_hStrLineAppearanceOwner;
        [XmlElement("mediaState", IsNullable = false)]
        public string           m_hStrMediaState;

        [XmlElement("reuseDialingSession", IsNullable = false)]
        public bool             m_boReuseDialingSession;
        [XmlElement("emergency", IsNullable = false)]
        public bool             m_boEmergency;
        /// <summary>
        /// A string here, while the editDialing element of the session-created event is read into a
        /// bool.
        /// </summary>
        [XmlElement("editDialing", IsNullable = false)]
        public string           m_hStrEditDialing;
        [XmlElement("onhookDialing", IsNullable = false)]
        public bool             m_boOnhookDialing;

        /// <summary>
        /// Private, so XmlSerializer leaves it out of the message; the constructor sets it to
        /// false.
        /// </summary>
        private bool            m_boErrorInObject;

        public CCreateSessionRequest()
        {
            m_hStrClientId                  = string.Empty;
            m_hStrRequestId                 = string.Empty;
            // A request that never sets the media type therefore asks for an audio session.
            m_hStrMediaType                 = GaldeviaOneXDefines.COneXAdapterDefines.ONEX_INCOMING_CALL_MEDIA_TYPE_AUDIO;
            m_hStrCallPlacedTo              = string.Empty;
            m_hStrRemoteUserExtension       = string.Empty;
            m_hStrSubject                   = string.Empty;
            m_hStrRequestURL                = string.Empty;
            m_hStrLineAppearanceOwner       = string.Empty;
            m_hStrMediaState                = string.Empty;
            m_boReuseDialingSession         = false;
            m_boEmergency                   = false;
            m_hStrEditDialing               = string.Empty;
            m_boOnhookDialing               = false;

            m_boErrorInObject               = false;
        }

        /// <summary>
        /// Also nulls the media type, because it starts as the audio constant and so holds text
        /// unless it was set to an empty string.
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
            if (( null != m_hStrMediaType ) && ( string.Empty != m_hStrMediaType ))
            {
                m_hStrMediaType = null;
            }
            if (( null != m_hStrCallPlacedTo ) && ( string.Empty != m_hStrCallPlacedTo ))
            {
                m_hStrCallPlacedTo = null;
            }
            if (( null != m_hStrRemoteUserExtension ) && ( string.Empty != m_hStrRemoteUserExtension ))
            {
                m_hStrRemoteUserExtension = null;
            }
            if (( null != m_hStrSubject ) && ( string.Empty != m_hStrSubject ))
            {
                m_hStrSubject = null;
            }
            if (( null != m_hStrRequestURL ) && ( string.Empty != m_hStrRequestURL ))
            {
                m_hStrRequestURL = null;
            }
            if (( null != m_hStrLineAppearanceOwner ) && ( string.Empty != m_hStrLineAppearanceOwner ))
            {
                m_hStrLineAppearanceOwner = null;
            }
            if (( null != m_hStrMediaState ) && ( string.Empty != m_hStrMediaState ))
            {
                m_hStrMediaState = null;
            }
            if (( null != m_hStrEditDialing ) && ( string.Empty != m_hStrEditDialing ))
            {
                m_hStrEditDialing = null;
            }
        }

        /// <summary>
        /// Stores the argument as given, with no check; a null value makes XmlSerializer drop the
        /// clientId element, because it is declared not nullable.
        /// </summary>
        public void setClientID( string f_hStrClientID )
        {
            m_hStrClientId = f_hStrClientID;
        }

        public void setRequestID( string f_hStrRequestID )
        {
            m_hStrRequestId = f_hStrRequestID;
        }

        /// <summary>
        /// The argument goes to the remoteAddress field, not to a name field.
        /// </summary>
        public void setCallerName( string f_hStrCallerName )
        {
            m_hStrCallPlacedTo = f_hStrCallerName;
        }

        /// <summary>
        /// Returns the private flag unchanged; in this class only the constructor writes it.
        /// </summary>
        public bool errorFound()
        {
            bool     boResult = false;
            boResult = m_boErrorInObject;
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
