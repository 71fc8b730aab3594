/*
 * Carries the connection id, remote user name and line id from an established event, mapped to XML
 * by XmlSerializer. All three start as empty strings, and Dispose does nothing to them.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("EstablishedEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CEstablishedEvent : IDisposable
    {
        [XmlElement("connectionId", IsNullable = false)]
        public string           m_hStrConnectionId;
        [XmlElement("remoteUserName", IsNullable = false)]
        public string           m_hStrRemoteUserName;
        [XmlElement("lineId", IsNullable = false)]
        public string           m_hStrLineId;

        public CEstablishedEvent()
        {
            m_hStrConnectionId      = string.Empty;
            m_hStrRemoteUserName    = string.Empty;
            m_hStrLineId            = string.Empty;
        }

        /// <summary>
        /// Empty body; disposing only suppresses finalization.
        /// </summary>
        private void cleanUp()
        {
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
