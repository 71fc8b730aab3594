// Type-library declarations (SKYPE4COMLib) that the interop files in this folder use but do not
// declare: the _ISkypeEvents source interface, the _ISkypeEvents_Event interface with its delegates,
// and the enums and object interfaces named in the event signatures. Only used members are declared.
namespace SKYPE4COMLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ComImport and Guid attributes make the runtime identify this dispatch interface by that
    /// IID, so the Guid must stay as written for the COM object's events to reach it. Each method
    /// here has an event of the same name in _ISkypeEvents_Event and a delegate with the same
    /// parameters, so a signature changed here must change in all three places.
    /// </summary>
    [ComImport]
    [Guid("F4F90CDD-C620-4118-945E-CAA1BBEBA435")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISkypeEvents
    {
        void Command(SKYPE4COMLib.Command command);
        void Reply(SKYPE4COMLib.Command command);
        void Error(SKYPE4COMLib.Command command, System.Int32 number, System.String description);
        void AttachmentStatus(TAttachmentStatus status);
        void ConnectionStatus(TConnectionStatus status);
        void UserStatus(TUserStatus status);
        void OnlineStatus(SKYPE4COMLib.User user, TOnlineStatus status);
        /// <summary>
        /// Receives the call object together with its new status; TCallStatus below lists the
        /// numbers that can arrive, and a number not declared there still arrives as that enum
        /// type.
        /// </summary>
        void CallStatus(SKYPE4COMLib.Call call, TCallStatus status);
        void CallHistory();
        /// <summary>
        /// Carries the new mute setting as a bool. ISkype also has a Mute property, which is read
        /// or set rather than raised as an event.
        /// </summary>
        void Mute(System.Boolean mute);
        void MessageStatus(SKYPE4COMLib.ChatMessage message, TChatMessageStatus status);
        void MessageHistory(System.String username);
        void AutoAway(System.Boolean automatic);
        void CallDtmfReceived(SKYPE4COMLib.Call call, System.String code);
        void VoicemailStatus(SKYPE4COMLib.Voicemail mail, TVoicemailStatus status);
        void ApplicationConnecting(SKYPE4COMLib.Application app, SKYPE4COMLib.UserCollection users);
        void ApplicationStreams(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStreamCollection streams);
        void ApplicationDatagram(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStream stream, System.String text);
        void ApplicationSending(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStreamCollection streams);
        void ApplicationReceiving(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStreamCollection streams);
        void ContactsFocused(System.String username);
        void GroupVisible(SKYPE4COMLib.Group group, System.Boolean visible);
        void GroupExpanded(SKYPE4COMLib.Group group, System.Boolean expanded);
        void GroupUsers(SKYPE4COMLib.Group group, SKYPE4COMLib.UserCollection users);
        void GroupDeleted(System.Int32 groupId);
        void UserMood(SKYPE4COMLib.User user, System.String moodText);
        void SmsMessageStatusChanged(SKYPE4COMLib.SmsMessage message, TSmsMessageStatus status);
        void SmsTargetStatusChanged(SKYPE4COMLib.SmsTarget target, TSmsTargetStatus status);
        void CallInputStatusChanged(SKYPE4COMLib.Call call, System.Boolean active);
        void AsyncSearchUsersFinished(System.Int32 cookie, SKYPE4COMLib.UserCollection users);
        void CallSeenStatusChanged(SKYPE4COMLib.Call call, System.Boolean seen);
        void PluginEventClicked(SKYPE4COMLib.PluginEvent pluginEvent);
        void PluginMenuItemClicked(SKYPE4COMLib.PluginMenuItem menuItem, SKYPE4COMLib.UserCollection users, TPluginContext pluginContext, System.String contextId);
        void WallpaperChanged(System.String path);
        void FileTransferStatusChanged(SKYPE4COMLib.IFileTransfer transfer, TFileTransferStatus status);
    }

    /// <summary>
    /// Exposes the source interface's methods as .NET events, one per method and in the same order,
    /// so handlers can be attached with += on any object that implements it, such as one typed as
    /// Skype.
    /// </summary>
    public interface _ISkypeEvents_Event
    {
        event _ISkypeEvents_CommandEventHandler Command;
        event _ISkypeEvents_ReplyEventHandler Reply;
        event _ISkypeEvents_ErrorEventHandler Error;
        event _ISkypeEvents_AttachmentStatusEventHandler AttachmentStatus;
        event _ISkypeEvents_ConnectionStatusEventHandler ConnectionStatus;
        event _ISkypeEvents_UserStatusEventHandler UserStatus;
        event _ISkypeEvents_OnlineStatusEventHandler OnlineStatus;
        /// <summary>
        /// Handlers for this event must match _ISkypeEvents_CallStatusEventHandler, taking the Call
        /// and its TCallStatus.
        /// </summary>
        event _ISkypeEvents_CallStatusEventHandler CallStatus;
        event _ISkypeEvents_CallHistoryEventHandler CallHistory;
        event _ISkypeEvents_MuteEventHandler Mute;
        event _ISkypeEvents_MessageStatusEventHandler MessageStatus;
        event _ISkypeEvents_MessageHistoryEventHandler MessageHistory;
        event _ISkypeEvents_AutoAwayEventHandler AutoAway;
        event _ISkypeEvents_CallDtmfReceivedEventHandler CallDtmfReceived;
        event _ISkypeEvents_VoicemailStatusEventHandler VoicemailStatus;
        event _ISkypeEvents_ApplicationConnectingEventHandler ApplicationConnecting;
        event _ISkypeEvents_ApplicationStreamsEventHandler ApplicationStreams;
        event _ISkypeEvents_ApplicationDatagramEventHandler ApplicationDatagram;
        event _ISkypeEvents_ApplicationSendingEventHandler ApplicationSending;
        event _ISkypeEvents_ApplicationReceivingEventHandler ApplicationReceiving;
        event _ISkypeEvents_ContactsFocusedEventHandler ContactsFocused;
        event _ISkypeEvents_GroupVisibleEventHandler GroupVisible;
        event _ISkypeEvents_GroupExpandedEventHandler GroupExpanded;
        event _ISkypeEvents_GroupUsersEventHandler GroupUsers;
        event _ISkypeEvents_GroupDeletedEventHandler GroupDeleted;
        event _ISkypeEvents_UserMoodEventHandler UserMood;
        event _ISkypeEvents_SmsMessageStatusChangedEventHandler SmsMessageStatusChanged;
        event _ISkypeEvents_SmsTargetStatusChangedEventHandler SmsTargetStatusChanged;
        event _ISkypeEvents_CallInputStatusChangedEventHandler CallInputStatusChanged;
        event _ISkypeEvents_AsyncSearchUsersFinishedEventHandler AsyncSearchUsersFinished;
        event _ISkypeEvents_CallSeenStatusChangedEventHandler CallSeenStatusChanged;
        event _ISkypeEvents_PluginEventClickedEventHandler PluginEventClicked;
        event _ISkypeEvents_PluginMenuItemClickedEventHandler PluginMenuItemClicked;
        event _ISkypeEvents_WallpaperChangedEventHandler WallpaperChanged;
        event _ISkypeEvents_FileTransferStatusChangedEventHandler FileTransferStatusChanged;
    }

    /// <summary>
    /// Each delegate repeats the parameter list of the _ISkypeEvents method with the same name, and
    /// gives the type of the event of that name in _ISkypeEvents_Event.
    /// </summary>
    public delegate void _ISkypeEvents_CommandEventHandler(SKYPE4COMLib.Command command);
    public delegate void _ISkypeEvents_ReplyEventHandler(SKYPE4COMLib.Command command);
    public delegate void _ISkypeEvents_ErrorEventHandler(SKYPE4COMLib.Command command, System.Int32 number, System.String description);
    public delegate void _ISkypeEvents_AttachmentStatusEventHandler(TAttachmentStatus status);
    public delegate void _ISkypeEvents_ConnectionStatusEventHandler(TConnectionStatus status);
    public delegate void _ISkypeEvents_UserStatusEventHandler(TUserStatus status);
    public delegate void _ISkypeEvents_OnlineStatusEventHandler(SKYPE4COMLib.User user, TOnlineStatus status);
    public delegate void _ISkypeEvents_CallStatusEventHandler(SKYPE4COMLib.Call call, TCallStatus status);
    public delegate void _ISkypeEvents_CallHistoryEventHandler();
    public delegate void _ISkypeEvents_MuteEventHandler(System.Boolean mute);
    public delegate void _ISkypeEvents_MessageStatusEventHandler(SKYPE4COMLib.ChatMessage message, TChatMessageStatus status);
    public delegate void _ISkypeEvents_MessageHistoryEventHandler(System.String username);
    public delegate void _ISkypeEvents_AutoAwayEventHandler(System.Boolean automatic);
    public delegate void _ISkypeEvents_CallDtmfReceivedEventHandler(SKYPE4COMLib.Call call, System.String code);
    public delegate void _ISkypeEvents_VoicemailStatusEventHandler(SKYPE4COMLib.Voicemail mail, TVoicemailStatus status);
    public delegate void _ISkypeEvents_ApplicationConnectingEventHandler(SKYPE4COMLib.Application app, SKYPE4COMLib.UserCollection users);
    public delegate void _ISkypeEvents_ApplicationStreamsEventHandler(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStreamCollection streams);
    public delegate void _ISkypeEvents_ApplicationDatagramEventHandler(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStream stream, System.String text);
    public delegate void _ISkypeEvents_ApplicationSendingEventHandler(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStreamCollection streams);
    public delegate void _ISkypeEvents_ApplicationReceivingEventHandler(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStreamCollection streams);
    public delegate void _ISkypeEvents_ContactsFocusedEventHandler(System.String username);
    public delegate void _ISkypeEvents_GroupVisibleEventHandler(SKYPE4COMLib.Group group, System.Boolean visible);
    public delegate void _ISkypeEvents_GroupExpandedEventHandler(SKYPE4COMLib.Group group, System.Boolean expanded);
    public delegate void _ISkypeEvents_GroupUsersEventHandler(SKYPE4COMLib.Group group, SKYPE4COMLib.UserCollection users);
    public delegate void _ISkypeEvents_GroupDeletedEventHandler(System.Int32 groupId);
    public delegate void _ISkypeEvents_UserMoodEventHandler(SKYPE4COMLib.User user, System.String moodText);
    public delegate void _ISkypeEvents_SmsMessageStatusChangedEventHandler(SKYPE4COMLib.SmsMessage message, TSmsMessageStatus status);
    public delegate void _ISkypeEvents_SmsTargetStatusChangedEventHandler(SKYPE4COMLib.SmsTarget target, TSmsTargetStatus status);
    public delegate void _ISkypeEvents_CallInputStatusChangedEventHandler(SKYPE4COMLib.Call call, System.Boolean active);
    public delegate void _ISkypeEvents_AsyncSearchUsersFinishedEventHandler(System.Int32 cookie, SKYPE4COMLib.UserCollection users);
    public delegate void _ISkypeEvents_CallSeenStatusChangedEventHandler(SKYPE4COMLib.Call call, System.Boolean seen);
    public delegate void _ISkypeEvents_PluginEventClickedEventHandler(SKYPE4COMLib.PluginEvent pluginEvent);
    public delegate void _ISkypeEvents_PluginMenuItemClickedEventHandler(SKYPE4COMLib.PluginMenuItem menuItem, SKYPE4COMLib.UserCollection users, TPluginContext pluginContext, System.String contextId);
    public delegate void _ISkypeEvents_WallpaperChangedEventHandler(System.String path);
    public delegate void _ISkypeEvents_FileTransferStatusChangedEventHandler(SKYPE4COMLib.IFileTransfer transfer, TFileTransferStatus status);

    /// <summary>
    /// Only the values used are declared, and 1 is skipped. A C# enum can hold any value of its
    /// underlying int, so an undeclared status still arrives and simply matches no member.
    /// </summary>
    public enum TAttachmentStatus
    {
        apiAttachSuccess = 0,
        apiAttachRefused = 2,
        apiAttachNotAvailable = 3,
        /// <summary>
        /// Written in hexadecimal; as an int it is 32769, so a switch over this enum needs this
        /// exact constant, not a small number.
        /// </summary>
        apiAttachAvailable = 0x8001
    }
    /// <summary>
    /// The numbers run without gaps from 0 to 13. Code that sorts statuses into ringing, active,
    /// held or ended groups has to place every member, and a default branch still catches numbers
    /// outside this range.
    /// </summary>
    public enum TCallStatus
    {
        clsUnplaced = 0,
        clsRouting = 1,
        clsEarlyMedia = 2,
        clsFailed = 3,
        clsRinging = 4,
        clsInProgress = 5,
        clsOnHold = 6,
        clsFinished = 7,
        clsMissed = 8,
        clsRefused = 9,
        clsBusy = 10,
        clsCancelled = 11,
        clsLocalHold = 12,
        clsRemoteHold = 13
    }
    /// <summary>
    /// Starting at -1 keeps the underlying type a signed int. The incoming/outgoing split is by
    /// name: 0 and 2 are incoming, 1 and 3 outgoing.
    /// </summary>
    public enum TCallType
    {
        cltUnknown = -1,
        cltIncomingPSTN = 0,
        cltOutgoingPSTN = 1,
        cltIncomingP2P = 2,
        cltOutgoingP2P = 3
    }
    /// <summary>
    /// These enums declare no members and are kept only so the event signatures compile; a value of
    /// any of them is still an int, with 0 as its default.
    /// </summary>
    public enum TChatMessageStatus { }
    public enum TConnectionStatus { }
    public enum TFileTransferStatus { }
    public enum TOnlineStatus { }
    public enum TPluginContext { }
    public enum TSmsMessageStatus { }
    public enum TSmsTargetStatus { }
    public enum TUserStatus { }
    public enum TVoicemailStatus { }

    /// <summary>
    /// Interfaces with no members act only as parameter types in the event signatures; nothing can
    /// be called on them through these declarations.
    /// </summary>
    public interface Application { }
    public interface ApplicationStream { }
    public interface ApplicationStreamCollection { }
    /// <summary>
    /// Status and Type return the enums declared above, and ConferenceId gives a number for the
    /// call's conference.
    /// </summary>
    public interface Call
    {
        int Id { get; }
        TCallStatus Status { get; }
        TCallType Type { get; }
        string PartnerHandle { get; }
        int ConferenceId { get; }
        /// <summary>
        /// These four methods act on the call itself; the client object reports the change through
        /// a CallStatus event.
        /// </summary>
        void Answer();
        void Finish();
        void Hold();
        void Resume();
    }
    /// <summary>
    /// The calls of the client, enumerated with foreach.
    /// </summary>
    public interface CallCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Count can be read without enumerating, so a check for zero active calls needs no loop.
        /// </summary>
        int Count { get; }
    }
    /// <summary>
    /// The Skype client object (ProgId "Skype4COM.Skype"). Its events come through _ISkypeEvents_Event.
    /// </summary>
    public interface ISkype
    {
        /// <summary>
        /// Optional parameters are compiled into each call site, so Attach() sends Protocol 5 and
        /// Wait true; if these defaults change, callers keep the old values until they are
        /// recompiled.
        /// </summary>
        void Attach(int Protocol = 5, bool Wait = true);
        /// <summary>
        /// Skype also inherits an event named AttachmentStatus, so through a Skype reference this
        /// name is ambiguous and the reference must first be cast to ISkype to read the property.
        /// </summary>
        TAttachmentStatus AttachmentStatus { get; }
        CallCollection ActiveCalls { get; }
        /// <summary>
        /// As with AttachmentStatus, Skype also inherits a Mute event, so the property is reached
        /// through an ISkype-typed reference.
        /// </summary>
        bool Mute { get; set; }
        /// <summary>
        /// Only Target is required; the other three targets are optional parameters whose defaults
        /// are compiled into each caller. The returned Call is the object that later CallStatus
        /// events pass back.
        /// </summary>
        Call PlaceCall(string Target, string Target2 = "", string Target3 = "", string Target4 = "");
    }
    /// <summary>
    /// Joins the client's members and its events in one type, so a single reference can both call
    /// methods and attach handlers, with the AttachmentStatus and Mute name clashes settled by
    /// casting to the base interface.
    /// </summary>
    public interface Skype : ISkype, _ISkypeEvents_Event { }
    public interface ChatMessage { }
    public interface Command { }
    public interface Group { }
    public interface IFileTransfer { }
    public interface PluginEvent { }
    public interface PluginMenuItem { }
    public interface SmsMessage { }
    public interface SmsTarget { }
    public interface User { }
    public interface UserCollection { }
    public interface Voicemail { }
}
