/*
 * Holds a session-created event that XmlSerializer fills from its named elements. Every string
 * starts empty, and every flag starts false except outgoing, which starts true. isAudioCall tests
 * the media type, and isOffHookCall tests the remote address. cleanUp is empty, so Dispose leaves
 * the fields intact.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("SessionCreatedEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CSessionCreatedEvent : IDisposable
    {
        [XmlElement("connectionId", IsNullable = false)]
        public string           m_hStrConnectionId;
        [XmlElement("mediaType", IsNullable = false)]
        public string           m_hStrMediaType;
        [XmlElement("remoteAddress", IsNullable = false)]
        public string           m_hStrRemoteAddress;
        [XmlElement("remoteUserExtension", IsNullable = false)]
        public string           m_hStrRemoteUserExtension;
        [XmlElement("remoteUserName", IsNullable = false)]
        public string           m_hStrRemoteUserName;
        [XmlElement("subject", IsNullable = false)]
        public string           m_hStrSubject;
        [XmlElement("lineAppearanceId", IsNullable = false)]
        public string           m_hStrLineAppearanceId;
        [XmlElement("lineAppearanceOwner", IsNullable = false)]
        public string           m_hStrLineAppearanceOwner;
        [XmlElement("remoteSession", IsNullable = false)]
        public bool             m_boRemoteSession;
        [XmlElement("redirectName", IsNullable = false)]
        public string           m_hStrRedirectName;
        [XmlElement("redirectNumber", IsNullable = false)]
        public string           m_hStrRedirectNumber;
        [XmlElement("propertyList", IsNullable = false)]
        public string           m_hStrPropertyList;
        [XmlElement("emergencyCall", IsNullable = false)]
        public bool             m_boEmergencyCall;
        /// <summary>
        /// A bool here, although the create-session request sends editDialing as a string.
        /// </summary>
        [XmlElement("editDialing", IsNullable = false)]
        public bool             m_boEditDialing;
        /// <summary>
        /// Starts as true, so the session is treated as outgoing unless the event's XML sets it to
        /// false.
        /// </summary>
        [XmlElement("outgoing", IsNullable = false)]
        public bool             m_boOutgoing;

        public CSessionCreatedEvent()
        {
            m_hStrConnectionId              = string.Empty;
            m_hStrMediaType                 = string.Empty;
            m_hStrRemoteAddress             = string.Empty;
            m_hStrRemoteUserExtension       = string.Empty;
            m_hStrRemoteUserName            = string.Empty;
            m_hStrSubject                   = string.Empty;
            m_hStrLineAppearanceId          = string.Empty;
            m_hStrLineAppearanceOwner       = string.Empty;
            m_boRemoteSession               = false;
            m_hStrRedirectName              = string.Empty;
            m_hStrRedirectNumber            = string.Empty;
            m_hStrPropertyList              = string.Empty;
            m_boEmergencyCall               = false;
            m_boEditDialing                 = false;
            m_boOutgoing                    = true;
        }

        private void cleanUp()
        {
        }

        /// <summary>
        /// Unlike the incoming-session check, this one is case-sensitive and has no special case
        /// for a missing media type, so it is true only on an exact match with the audio constant.
        /// </summary>
        public bool isAudioCall()
        {
            bool    boResult = false;
            if ( 0 == string.Compare(m_hStrMediaType, GaldeviaOneXDefines.COneXAdapterDefines.ONEX_INCOMING_CALL_MEDIA_TYPE_AUDIO) )
            {
                boResult = true;
            }
            return boResult;
        }

        /// <summary>
        /// True when the remote address is null or empty: "" gives true and "5678" gives false. The
        /// empty first branch leaves the result false when an address is present.
        /// </summary>
        public bool isOffHookCall()
        {
            bool    boResult = false;
            if ( false == string.IsNullOrEmpty(m_hStrRemoteAddress) )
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
