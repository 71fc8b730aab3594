using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace GaldeviaOneXMessageClasses
{
	/// <summary>
	/// This class is a component of the Event Request Packets
	/// </summary>
	[XmlRoot(ElementName = "SessionDeniedEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CSessionDeniedEvent : IDisposable
	{
        /// <summary>
        /// XmlSerializer writes public fields in the order they are declared, so reordering them
        /// changes the element order on the wire. IsNullable=false means a null field is left out
        /// rather than written as a nil element.
        /// </summary>
        [XmlElement(ElementName = "connectionId", IsNullable=false)]
        public string m_hStrConnectionId;
		
        [XmlElement(ElementName = "denialCode", IsNullable=false)]
        public string m_hStrDenialCode;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor. Starting from empty strings
		/// means a fresh object writes empty elements, and a received message that lacks an element
		/// leaves that field empty rather than null.
		/// </summary>
		public CSessionDeniedEvent()
		{
            m_hStrConnectionId = String.Empty;
            m_hStrDenialCode = String.Empty;
		}//

		/// <summary>
		/// Sets every string field to null, so these elements are left out if the object is
		/// serialized after Dispose. Calling it a second time changes nothing.
		/// </summary>
		void vCleanUpObject()
		{
            if(null != m_hStrDenialCode)
            {
                m_hStrDenialCode = null;
            }
            if(null != m_hStrConnectionId)
            {
                m_hStrConnectionId = null;
            }
		}
		/// <summary>
		/// Virtual Dispose Function
		/// </summary>
		/// <param name="f_boDisposing"></param>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
		{
			// Only the managed path does any work; Dispose(false) leaves every field as it was.
			if (f_boDisposing)
			{
				//Dispose managed resources
				vCleanUpObject();
			}//End of if
		}

		#region IDisposable Members
		/// <summary>
		/// IDisposable.Dispose
		/// </summary>
		public void Dispose()
		{
			// invoke the protected virtual dispose function
			Dispose(true);

			// Take yourself off the Finalization queue 
			// to avoid double disposing 
			GC.SuppressFinalize(this);
		}
		#endregion
	}

    /// <summary>
    /// This class is a component of the Event Request Packets
    /// </summary>
    [XmlRoot(ElementName = "SessionEndedEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CSessionEndedEvent : IDisposable
    {
        [XmlElement(ElementName = "connectionId", IsNullable = false)]
        public string m_hStrConnectionId;

        /// <summary>
        /// A bool is a value type, so it is always written as true or false whatever IsNullable
        /// says. When reading, it expects xs:boolean text such as true, false, 1 or 0. If the
        /// element is missing, the field keeps false.
        /// </summary>
        [XmlElement(ElementName = "missed", IsNullable = false)]
        public bool m_boMissedCall;

        [XmlElement(ElementName = "cause", IsNullable = false)]
        public string m_hStrCause;

        public CSessionEndedEvent()
        {
            m_hStrConnectionId = String.Empty;
            m_boMissedCall = false;
            m_hStrCause = String.Empty;
        }//

        /// <summary>
        /// Empty, so disposing this event leaves all its fields untouched.
        /// </summary>
        void vCleanUpObject()
        {
        }
        /// <summary>
        /// Virtual Dispose Function
        /// </summary>
        /// <param name="f_boDisposing"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                //Dispose managed resources
                vCleanUpObject();
            }//End of if
        }

        #region IDisposable Members
        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            // invoke the protected virtual dispose function
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to avoid double disposing 
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// This class is a component of the Event Request Packets
    /// </summary>
    [XmlRoot(ElementName = "SessionUpdatedEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CSessionUpdatedEvent : IDisposable
    {
        [XmlElement(ElementName = "connectionId", IsNullable = false)]
        public string m_hStrConnectionId;

        [XmlElement(ElementName = "conferenceId", IsNullable = false)]
        public string m_hStrConferenceId;

        [XmlElement(ElementName = "mediaType", IsNullable = false)]
        public string m_hStrMediaType;

        [XmlElement(ElementName = "remoteAddress", IsNullable = false)]
        public string m_hStrCallPlacedTo;

        [XmlElement(ElementName = "remoteUserExtension", IsNullable = false)]
        public string m_hStrRemoteUserExtension;

        [XmlElement(ElementName = "remoteUserName", IsNullable = false)]
        public string m_hStrRemoteUserName;

        [XmlElement(ElementName = "remoteSession", IsNullable = false)]
        public string m_hStrRemoteSession;

        [XmlElement(ElementName = "subject", IsNullable = false)]
        public string m_hStrSubject;

        [XmlElement(ElementName = "propertyList", IsNullable = false)]
        public string m_hStrPropertyList;

        [XmlElement(ElementName = "inDialingState", IsNullable = false)]
        public string m_hStrInDialingState;

        /// <summary>
        /// Unlike the other messages, no field is initialised here, so each one stays null until it
        /// is set or read. An element missing from the received XML leaves its field null, and
        /// readers must check for null before use.
        /// </summary>
        public CSessionUpdatedEvent()
        {
        }//

        void vCleanUpObject()
        {
        }
        /// <summary>
        /// Virtual Dispose Function
        /// </summary>
        /// <param name="f_boDisposing"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                //Dispose managed resources
                vCleanUpObject();
            }//End of if
        }

        #region IDisposable Members
        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            // invoke the protected virtual dispose function
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to avoid double disposing 
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// This class is a component of the Event Request Packets
    /// </summary>
    [XmlRoot(ElementName = "UnheldEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CUnheldEvent : IDisposable
    {
        [XmlElement(ElementName = "connectionId", IsNullable = false)]
        public string m_hStrConnectionId;

        public CUnheldEvent()
        {
            m_hStrConnectionId = String.Empty;
        }//

        void vCleanUpObject()
        {
        }
        /// <summary>
        /// Virtual Dispose Function
        /// </summary>
        /// <param name="f_boDisposing"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                //Dispose managed resources
                vCleanUpObject();
            }//End of if
        }

        #region IDisposable Members
        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            // invoke the protected virtual dispose function
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to avoid double disposing 
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// This class is a component of the Event Request Packets
    /// </summary>
    [XmlRoot(ElementName = "UnregisterApplicationRequest", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CUnregisterApplicationRequest : IDisposable
    {
        [XmlElement(ElementName = "clientId", IsNullable = false)]
        public string m_hStrClientId;

        [XmlElement(ElementName = "requestId", IsNullable = false)]
        public string m_hStrRequestId;

        /// <summary>
        /// Private, so XmlSerializer ignores it and it never appears in the XML.
        /// </summary>
        bool m_boErrorInObject;

        public CUnregisterApplicationRequest()
		{
            m_hStrClientId = String.Empty;
            m_hStrRequestId = String.Empty;
            m_boErrorInObject = false;
		}//

		void vCleanUpObject()
		{
            if (null != m_hStrClientId)
            {
                m_hStrClientId = null;
            }
            if (null != m_hStrRequestId)
            {
                m_hStrRequestId = null;
            }
		}//End of function vCleanUpObject
		/// <summary>
		/// Populate the object with Client Initiation Information
		/// </summary>
		/// <param name="f_hStrClientID">Specified Client ID</param>
        public void setClientID(String f_hStrClientID)
		{
			// Stored without any check. A null argument makes the clientId element disappear from
			// the serialized output.
			m_hStrClientId = f_hStrClientID;
        }//End of function setClientID

		/// <summary>
		/// Populate the Request ID
		/// </summary>
		/// <param name="f_hStrRequestID">Request ID</param>
        public void setRequestID(String f_hStrRequestID)
        {
            // Stored without any check. A null argument makes the requestId element disappear from
            // the serialized output.
            m_hStrRequestId = f_hStrRequestID;
        }//End of function setRequestID

        /// <summary>
        /// Check if there any errors generated
        /// </summary>
        /// <returns>Error Indication</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool errorFound()
        {
            return m_boErrorInObject;
        }

		/// <summary>
		/// Virtual Dispose Function
		/// </summary>
		/// <param name="f_boDisposing"></param>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
		{
			if (f_boDisposing)
			{
				//Dispose managed resources
				vCleanUpObject();
			}//End of if
		}

		#region IDisposable Members
		/// <summary>
		/// IDisposable.Dispose
		/// </summary>
		public void Dispose()
		{
			// invoke the protected virtual dispose function
			Dispose(true);

			// Take yourself off the Finalization queue 
			// to avoid double disposing 
			GC.SuppressFinalize(this);
		}
		#endregion
    }

    /// <summary>
    /// This class is a component of the Event Request Packets
    /// </summary>
    [XmlRoot(ElementName = "DeliveredEvent", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CDeliveredEvent : IDisposable
    {
        [XmlElement(ElementName = "connectionId", IsNullable = false)]
        public string m_hStrConnectionId;

        [XmlElement(ElementName = "remoteUserName", IsNullable = false)]
        public string m_hStrRemoteUserName;

        public CDeliveredEvent()
        {
            m_hStrConnectionId = String.Empty;
            m_hStrRemoteUserName = String.Empty;
        }//

        void vCleanUpObject()
        {
        }
        /// <summary>
        /// Virtual Dispose Function
        /// </summary>
        /// <param name="f_boDisposing"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                //Dispose managed resources
                vCleanUpObject();
            }//End of if
        }

        #region IDisposable Members
        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            // invoke the protected virtual dispose function
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to avoid double disposing 
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// This class is a component of the Event Request Packets
    /// </summary>
    [XmlRoot(ElementName = "DenySessionResponse", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CDenySessionResponse : IDisposable
    {
        [XmlElement(ElementName = "clientId", IsNullable = false)]
        public string m_hStrClientId;

        [XmlElement(ElementName = "requestId", IsNullable = false)]
        public string m_hStrRequestId;

        [XmlElement(ElementName = "statusCode", IsNullable = false)]
        public string m_hStrStatusCode;

        [XmlElement(ElementName = "reason", IsNullable = false)]
        public string m_hStrReason;

        [XmlElement(ElementName = "connectionId", IsNullable=false)]
        public String m_hStrConnectionId;

        public CDenySessionResponse()
        {
            m_hStrClientId = String.Empty;
            m_hStrRequestId = String.Empty;
            m_hStrStatusCode = String.Empty;
            m_hStrReason = String.Empty;
            m_hStrConnectionId = String.Empty;
        }//

        void vCleanUpObject()
        {
        }//End of function vCleanUpObject

        /// <summary>
        /// Virtual Dispose Function
        /// </summary>
        /// <param name="f_boDisposing"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                //Dispose managed resources
                vCleanUpObject();
            }//End of if
        }

        #region IDisposable Members
        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            // invoke the protected virtual dispose function
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to avoid double disposing 
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// This root uses a different XML namespace from the other messages in this file. The
    /// serializer accepts the root element only when it carries exactly this namespace, and throws
    /// on a mismatch.
    /// </summary>
    [XmlRoot(ElementName = "DropParticipantRequest", Namespace = "http://www.galdevia.com/schemas/UISchema.xsd")]
    public class CDropParticipantRequest : IDisposable
    {
        [XmlElement(ElementName = "clientId", IsNullable = false)]
        public string m_hStrClientId;

        [XmlElement(ElementName = "requestId", IsNullable = false)]
        public string m_hStrRequestId;

        [XmlElement(ElementName = "conferenceId", IsNullable = false)]
        public string m_hStrConferenceID;

        [XmlElement(ElementName = "connectionId", IsNullable = false)]
        public string m_hStrConnectionID;

        [XmlElement(ElementName = "participantId", IsNullable=false)]
        public String m_hStrParticipantId;

        /// <summary>
        /// As a bool it is always serialized. No setter exists for it or for participantId, so
        /// callers assign those fields directly and the error flag never covers them.
        /// </summary>
        [XmlElement(ElementName = "endSession", IsNullable = false)]
        public bool m_boEndSession;

        /// <summary>
        /// Set by any setter that receives null or empty text and never cleared afterwards. One
        /// rejected call keeps errorFound true for the life of the object, even if a later call
        /// succeeds. Private, so it is not serialized.
        /// </summary>
        bool m_boErrorInObject;

        /// <summary>
        /// The error flag starts false. The string fields start empty, so a field whose setter
        /// rejected its input still serializes as an empty element.
        /// </summary>
        public CDropParticipantRequest()
        {
            m_hStrClientId = string.Empty;
            m_hStrRequestId = string.Empty;
            m_hStrConnectionID = string.Empty;
            m_hStrConferenceID = String.Empty;            
            m_hStrParticipantId = String.Empty;
            m_boEndSession = false;
            m_boErrorInObject = false;
        }//

        /// <summary>
        /// Sets the string fields to null, so a disposed request serializes without them. The error
        /// flag and m_boEndSession keep their values.
        /// </summary>
        void vCleanUpObject()
        {
            if (null != m_hStrClientId)
            {
                m_hStrClientId = null;
            }
            if (null != m_hStrRequestId)
            {
                m_hStrRequestId = null;
            }
            if(null != m_hStrConnectionID)
            {
                m_hStrConnectionID = null;
            }
            if (null != m_hStrConferenceID)
            {
                m_hStrConferenceID = null;
            }
            if (null != m_hStrParticipantId)
            {
                m_hStrParticipantId = null;
            }
        }//End of function vCleanUpObject

        /// <summary>
        /// Populate the object with Client Initiation Information
        /// </summary>
        /// <param name="f_hStrClientID">Specified Client ID</param>
        public void setClientID(String f_hStrClientID)
        {
            // On null or empty input the previous value is kept: the constructor's empty string
            // unless an earlier call succeeded. Only the flag records the failure.
            if (string.IsNullOrEmpty(f_hStrClientID))
            {
                m_boErrorInObject = true;
            }
            else
            {
                m_hStrClientId = f_hStrClientID;
            }
        }//End of function setClientID

        /// <summary>
        /// Set the Connection ID
        /// </summary>
        /// <param name="f_hStrConnectionID">Connection Id</param>
        public void setConnectionID(string f_hStrConnectionID)
        {
            // Same rule as setClientID: empty or null input keeps the old value and sets the error
            // flag.
            if (string.IsNullOrEmpty(f_hStrConnectionID))
            {
                m_boErrorInObject = true;
            }
            else
            {
                m_hStrConnectionID = f_hStrConnectionID;
            }

        }//End of function setConnectionID

        /// <summary>
        /// Set the Conference ID in the object
        /// </summary>
        /// <param name="f_hStrConferenceID">Conference ID</param>
        public void setConferenceID(string f_hStrConferenceID)
        {
            // Same rule as setClientID: empty or null input keeps the old value and sets the error
            // flag.
            if (string.IsNullOrEmpty(f_hStrConferenceID))
            {
                m_boErrorInObject = true;
            }
            else
            {
                m_hStrConferenceID = f_hStrConferenceID;
            }
        }//End of function setConferenceID

        /// <summary>
        /// Populate the Request ID
        /// </summary>
        /// <param name="f_hStrRequestID">Request ID</param>
        public void setRequestID(String f_hStrRequestID)
        {
            // Same rule as setClientID: empty or null input keeps the old value and sets the error
            // flag.
            if (string.IsNullOrEmpty(f_hStrRequestID))
            {
                m_boErrorInObject = true;
            }
            else
            {
                m_hStrRequestId = f_hStrRequestID;
            }
        }//End of function setRequestID

        /// <summary>
        /// Check if there any errors generated
        /// </summary>
        /// <returns>Error Indication</returns>
        [return:MarshalAs(UnmanagedType.U1)]
        public bool errorFound()
        {
            // Check this before serializing. True means at least one setter rejected its input, so
            // the matching field may still be empty.
            return m_boErrorInObject;
        }

        /// <summary>
        /// Virtual Dispose Function
        /// </summary>
        /// <param name="f_boDisposing"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                //Dispose managed resources
                vCleanUpObject();
            }//End of if
        }

        #region IDisposable Members
        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            // invoke the protected virtual dispose function
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to avoid double disposing 
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// This class is a component of the Event Request Packets
    /// </summary>
    [XmlRoot(ElementName = "UnregisterApplicationResponse", Namespace = "http://xml.galdevia.com/endpointAPI")]
    public class CUnregisterApplicationResponse : IDisposable
    {
        [XmlElement(ElementName = "clientId", IsNullable = false)]
        public String m_hStrClientId;

        [XmlElement(ElementName = "requestId", IsNullable = false)]
        public String m_hStrRequestId;

        [XmlElement(ElementName = "statusCode", IsNullable = false)]
        public string m_hStrStatusCode;

        [XmlElement(ElementName = "reason", IsNullable = false)]
        public string m_hStrReason;

        public CUnregisterApplicationResponse()
        {
            m_hStrClientId = String.Empty;
            m_hStrRequestId = String.Empty;
            m_hStrStatusCode = String.Empty;
            m_hStrReason = String.Empty;
        }//

        void vCleanUpObject()
        {
        }//End of function vCleanUpObject

        /// <summary>
        /// Virtual Dispose Function
        /// </summary>
        /// <param name="f_boDisposing"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                //Dispose managed resources
                vCleanUpObject();
            }//End of if
        }

        #region IDisposable Members
        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            // invoke the protected virtual dispose function
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to avoid double disposing 
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
