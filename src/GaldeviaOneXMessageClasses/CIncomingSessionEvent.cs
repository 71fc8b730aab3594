/*
 * Holds an incoming-session event that XmlSerializer fills from its named elements, with every
 * string starting empty and both flags false. isAudioCall decides the media kind from the media
 * type alone. cleanUp is empty, so Dispose leaves all fields in place.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("IncomingSessionEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CIncomingSessionEvent : IDisposable
    {
        [XmlElement("connectionId", IsNullable = false)]
        public string           m_hStrConnectionId;
        [XmlElement("mediaType", IsNullable = false)]
        public string           m_hStrMediaType;
        /// <summary>
        /// Read from remoteAddress; this is the address the session comes from.
        /// </summary>
        [XmlElement("remoteAddress", IsNullable = false)]
        public string           m_hStrCallRecvdFrom;
        [XmlElement("remoteUserExtension", IsNullable = false)]
        public string           m_hStrRemoteUserExtension;
        [XmlElement("remoteUserName", IsNullable = false)]
        public string           m_hStrRemoteUserName;
        [XmlElement("subject", IsNullable = false)]
        public string           m_hStrSubject;
        [XmlElement("remoteSession", IsNullable = false)]
        public bool             m_boRemoteSession;
        [XmlElement("idPrivacySet", IsNullable = false)]
        public bool             m_boIdPrivacySet;
        [XmlElement("lineAppearanceId", IsNullable = false)]
        public string           m_hStrLineAppearanceId;
        [XmlElement("lineAppearanceOwner", IsNullable = false)]
        public string           m_hStrLineAppearanceOwner;
        [XmlElement("redirectName", IsNullable = false)]
        public string           m_hStrRedirectName;
        [XmlElement("redirectNumber", IsNullable = false)]
        public string           m_hStrRedirectNumber;
        /// <summary>
        /// Kept as one raw string; no parsing into separate properties happens here.
        /// </summary>
        [XmlElement("propertyList", IsNullable = false)]
        public string           m_hStrPropertyList;

        public CIncomingSessionEvent()
        {
            m_hStrConnectionId                  = string.Empty;
            m_hStrMediaType                     = string.Empty;
            m_hStrCallRecvdFrom                 = string.Empty;
            m_hStrRemoteUserExtension           = string.Empty;
            m_hStrRemoteUserName                = string.Empty;
            m_hStrSubject                       = string.Empty;
            m_boRemoteSession                   = false;
            m_boIdPrivacySet                    = false;
            m_hStrLineAppearanceId              = string.Empty;
            m_hStrLineAppearanceOwner           = string.Empty;
            m_hStrRedirectName                  = string.Empty;
            m_hStrRedirectNumber                = string.Empty;
            m_hStrPropertyList                  = string.Empty;
        }

        private void cleanUp()
        {
        }

        /// <summary>
        /// Treats a missing media type as audio, so an event without the element counts as an audio
        /// call.
        /// </summary>
        public bool isAudioCall()
        {
            // This start value is overwritten in every branch below.
            bool    boResult = true;
            if ( true == string.IsNullOrEmpty(m_hStrMediaType) )
            {
                // Null or empty media type: for example "" gives true.
                boResult = true;
            }
            else if ( 0 == string.Compare(m_hStrMediaType, GaldeviaOneXDefines.COneXAdapterDefines.ONEX_INCOMING_CALL_MEDIA_TYPE_AUDIO, true) )
            {
                // The third argument makes this comparison ignore case, so the audio constant in
                // any letter case also gives true.
                boResult = true;
            }
            else
            {
                // Any other media type, such as a video value, gives false.
                boResult = false;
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
