/*
 * Builds the application-registration request that XmlSerializer writes from its public fields,
 * under a different XML namespace from the registration response. The constructor fixes the
 * application name and turns on session reflection, and setRequestID supplies the request id
 * before serialization. The private error flag is not serialized and is read through errorFound.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldeviaOneXMessageClasses
{
    [XmlRoot("RegisterApplicationRequest", Namespace = "http://www.galdevia.com/schemas/UISchema.xsd")]
    public class CRegisterApplicationRequest : IDisposable
    {
        /// <summary>
        /// Not set by the constructor, so it is null until setRequestID runs; XmlSerializer then
        /// leaves the element out, since it is declared not nullable.
        /// </summary>
        [XmlElement("requestId", IsNullable = false)]
        public string           m_hStrRequestId;
        [XmlElement("applicationName", IsNullable = false)]
        public string           m_hStrApplicationName;
        /// <summary>
        /// The constructor sets this to true, so a request announces session-reflection support
        /// unless the caller clears it.
        /// </summary>
        [XmlElement("supportsSessionReflection", IsNullable = false)]
        public bool             m_boSupportsSessionReflection;

        /// <summary>
        /// Private, so it never appears in the XML; the constructor sets it to false.
        /// </summary>
        private bool            m_boErrorInObject;

        public CRegisterApplicationRequest()
        {
            m_hStrApplicationName   = "HeadSetup";
            m_boSupportsSessionReflection = true;

            m_boErrorInObject   = false;
        }

        private void cleanUp()
        {
        }

        public void setRequestID( string f_hStrRequestID )
        {
            m_hStrRequestId = f_hStrRequestID;
        }

        /// <summary>
        /// Returns the private flag as it stands; in this class only the constructor assigns it.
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
