/*
 * Carries the connection id of a held event; XmlSerializer fills it from connectionId, it starts
 * empty, and Dispose does not clear it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("HeldEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CHeldEvent : IDisposable
    {
        [XmlElement("connectionId", IsNullable = false)]
        public string           m_hStrConnectionId;

        public CHeldEvent()
        {
            m_hStrConnectionId              = string.Empty;
        }

        /// <summary>
        /// Empty body, so the connection id survives Dispose.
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
