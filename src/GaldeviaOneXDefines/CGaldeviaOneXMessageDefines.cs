/*
 * Holds the string names of the XML messages exchanged with the communicator: requests and their
 * responses, session events, call events and conference events. Each value is the same text as a
 * root element name a message class declares in its XmlRoot attribute. For example, the accept and
 * deny session request names match the roots of CAcceptSessionRequest and CDenySessionRequest.
 */
namespace GaldeviaOneXDefines
{
    static class CGaldeviaOneXMessageDefines
    {
        #region "MESSAGE DEFINES - Communicator => Adapter"
        /// <summary>
        /// Requests and responses come in pairs whose names differ only in the Request or Response
        /// suffix.
        /// </summary>
        public static string ONEX_REGISTER_REQUEST = "RegisterApplicationRequest";
        public static string ONEX_REGISTER_RESPONSE = "RegisterApplicationResponse";

        public static string ONEX_UNREGISTER_REQUEST = "UnregisterApplicationRequest";
        public static string ONEX_UNREGISTER_RESPONSE = "UnregisterApplicationResponse";

        public static string ONEX_CREATESESSION_REQUEST = "CreateSessionRequest";
        public static string ONEX_CREATESESSION_RESPONSE = "CreateSessionResponse";

        public static string ONEX_ACCEPTSESSION_REQUEST = "AcceptSessionRequest";
        public static string ONEX_ACCEPTSESSION_RESPONSE = "AcceptSessionResponse";

        public static string ONEX_DENYSESSION_REQUEST = "DenySessionRequest";
        public static string ONEX_DENYSESSION_RESPONSE = "DenySessionResponse";

        public static string ONEX_ENDSESSION_REQUEST = "EndSessionRequest";
        public static string ONEX_ENDSESSION_RESPONSE = "EndSessionResponse";

        /// <summary>
        /// Session event names end in Event rather than Request or Response.
        /// </summary>
        public static string ONEX_SESSION_CREATED_EVENT = "SessionCreatedEvent";
        public static string ONEX_SESSION_DENIED_EVENT = "SessionDeniedEvent";
        public static string ONEX_SESSION_UPDATED_EVENT = "SessionUpdatedEvent";
        public static string ONEX_SESSION_ENDED_EVENT = "SessionEndedEvent";
        public static string ONEX_INCOMING_SESSION_EVENT = "IncomingSessionEvent";

        /*CALL EVENTS */
        public static string ONEX_DELIVERED_EVENT = "DeliveredEvent";
        /// <summary>
        /// Call hold events have conference counterparts below that carry a Conference prefix.
        /// </summary>
        public static string ONEX_ESTABLISHED_EVENT = "EstablishedEvent";
        public static string ONEX_HELD_EVENT = "HeldEvent";
        public static string ONEX_UNHELD_EVENT = "UnheldEvent";

        public static string ONEX_CONFERENCE_CREATED_EVENT = "ConferenceCreatedEvent";
        public static string ONEX_CONFERENCE_ENDED_EVENT = "ConferenceEndedEvent";
        public static string ONEX_CONFERENCE_HELD_EVENT = "ConferenceHeldEvent";
        public static string ONEX_CONFERENCE_UNHELD_EVENT = "ConferenceUnheldEvent";

        /// <summary>
        /// Conference management uses request/response pairs named the same way as the session
        /// pairs above.
        /// </summary>
        public static string ONEX_DROP_PARTICIPANT_REQUEST = "DropParticipantRequest";
        public static string ONEX_DROP_PARTICIPANT_RESPONSE = "DropParticipantResponse";

        public static string ONEX_END_CONFERENCE_REQUEST = "EndConferenceRequest";
        public static string ONEX_END_CONFERENCE_RESPONSE = "EndConferenceResponse";

        public static string ONEX_FAILED_EVENT = "FailedEvent";

        /*ERROR EVENTS */
        public static string ONEX_SHUTDOWN_REQUEST = "ShutdownRequest";
        #endregion
    }
}
