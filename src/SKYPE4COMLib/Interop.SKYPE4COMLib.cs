/*
 * Receives events through the _ISkypeEvents interface and hands each one to a matching handler
 * stored in a public delegate field of _ISkypeEvents_SinkHelper. Code outside the class assigns
 * those fields. Each event method reads its own field and, if that field is non-null, invokes it
 * with the arguments it received, unchanged. A field left null makes its event a silent no-op, so
 * a caller can subscribe to any subset of events. The internal constructor starts with every
 * handler null and the integer cookie at zero, and the class imposes no call order of its own:
 * each event is passed on when it arrives, on the thread that called the interface method.
 */
namespace SKYPE4COMLib {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;
    using Microsoft.Win32;

    
    /// <summary>
    ///    Interop sink helper that forwards each event to the delegate registered for it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISkypeEvents_SinkHelper : _ISkypeEvents {
        /// <summary>
        /// There is one delegate field per event method. Each is public and mutable, so outside
        /// code can set, combine or clear it at any time, and the matching method below invokes
        /// exactly this field and no other. Because a delegate can hold several targets, one field
        /// can serve more than one subscriber, and the targets are called in the order they were
        /// combined.
        /// </summary>
        public _ISkypeEvents_CommandEventHandler m_CommandDelegate;
        public _ISkypeEvents_ReplyEventHandler m_ReplyDelegate;
        public _ISkypeEvents_ErrorEventHandler m_ErrorDelegate;
        public _ISkypeEvents_AttachmentStatusEventHandler m_AttachmentStatusDelegate;
        public _ISkypeEvents_ConnectionStatusEventHandler m_ConnectionStatusDelegate;
        public _ISkypeEvents_UserStatusEventHandler m_UserStatusDelegate;
        public _ISkypeEvents_OnlineStatusEventHandler m_OnlineStatusDelegate;
        public _ISkypeEvents_CallStatusEventHandler m_CallStatusDelegate;
        public _ISkypeEvents_CallHistoryEventHandler m_CallHistoryDelegate;
        public _ISkypeEvents_MuteEventHandler m_MuteDelegate;
        public _ISkypeEvents_MessageStatusEventHandler m_MessageStatusDelegate;
        public _ISkypeEvents_MessageHistoryEventHandler m_MessageHistoryDelegate;
        public _ISkypeEvents_AutoAwayEventHandler m_AutoAwayDelegate;
        public _ISkypeEvents_CallDtmfReceivedEventHandler m_CallDtmfReceivedDelegate;
        public _ISkypeEvents_VoicemailStatusEventHandler m_VoicemailStatusDelegate;
        public _ISkypeEvents_ApplicationConnectingEventHandler m_ApplicationConnectingDelegate;
        public _ISkypeEvents_ApplicationStreamsEventHandler m_ApplicationStreamsDelegate;
        public _ISkypeEvents_ApplicationDatagramEventHandler m_ApplicationDatagramDelegate;
        public _ISkypeEvents_ApplicationSendingEventHandler m_ApplicationSendingDelegate;
        public _ISkypeEvents_ApplicationReceivingEventHandler m_ApplicationReceivingDelegate;
        public _ISkypeEvents_ContactsFocusedEventHandler m_ContactsFocusedDelegate;
        public _ISkypeEvents_GroupVisibleEventHandler m_GroupVisibleDelegate;
        public _ISkypeEvents_GroupExpandedEventHandler m_GroupExpandedDelegate;
        public _ISkypeEvents_GroupUsersEventHandler m_GroupUsersDelegate;
        public _ISkypeEvents_GroupDeletedEventHandler m_GroupDeletedDelegate;
        public _ISkypeEvents_UserMoodEventHandler m_UserMoodDelegate;
        public _ISkypeEvents_SmsMessageStatusChangedEventHandler m_SmsMessageStatusChangedDelegate;
        public _ISkypeEvents_SmsTargetStatusChangedEventHandler m_SmsTargetStatusChangedDelegate;
        public _ISkypeEvents_CallInputStatusChangedEventHandler m_CallInputStatusChangedDelegate;
        public _ISkypeEvents_AsyncSearchUsersFinishedEventHandler m_AsyncSearchUsersFinishedDelegate;
        public _ISkypeEvents_CallSeenStatusChangedEventHandler m_CallSeenStatusChangedDelegate;
        public _ISkypeEvents_PluginEventClickedEventHandler m_PluginEventClickedDelegate;
        public _ISkypeEvents_PluginMenuItemClickedEventHandler m_PluginMenuItemClickedDelegate;
        public _ISkypeEvents_WallpaperChangedEventHandler m_WallpaperChangedDelegate;
        public _ISkypeEvents_FileTransferStatusChangedEventHandler m_FileTransferStatusChangedDelegate;
        
        /// <summary>
        /// This integer cookie is set to 0 by the constructor. No member of this class reads or
        /// changes it afterwards, so its value is whatever the owning code stores in it.
        /// </summary>
        public int m_dwCookie;

        // Implementation of _ISkypeEvents interface.

        public void Command(SKYPE4COMLib.Command command)
        {
            // The null test turns an event with no subscriber into a no-op instead of a
            // NullReferenceException. When a handler is set, the command object is passed straight
            // through, so the handler sees the same reference the event source supplied.
            if ((m_CommandDelegate != null))
            {
                m_CommandDelegate(command);
            }
        }

        /// <summary>
        /// Reply has the same shape as Command but is routed to its own field. A subscriber to
        /// commands therefore does not receive replies, and a subscriber to replies does not
        /// receive commands, even though both events carry a Command argument.
        /// </summary>
        public void Reply(SKYPE4COMLib.Command command)
        {
            if ((m_ReplyDelegate != null))
            {
                m_ReplyDelegate(command);
            }
        }

        /// <summary>
        /// All three arguments are forwarded in order and untouched; for example, an event with
        /// number 7 reaches the handler as (command, 7, description). The method returns nothing,
        /// so the event source cannot learn whether any handler ran. An exception thrown by a
        /// handler propagates out of this method to its caller.
        /// </summary>
        public void Error(SKYPE4COMLib.Command command, System.Int32 number, System.String description)
        {
            if ((m_ErrorDelegate != null))
            {
                m_ErrorDelegate(command, number, description);
            }
        }

        /// <summary>
        /// Status-only events like this one carry a single enum value, which is forwarded without
        /// any range check. A C# enum can hold any value of its underlying type, so a number
        /// outside the named TAttachmentStatus members still reaches the handler.
        /// </summary>
        public void AttachmentStatus(TAttachmentStatus status)
        {
            if ((m_AttachmentStatusDelegate != null))
            {
                m_AttachmentStatusDelegate(status);
            }
        }

        public void ConnectionStatus(TConnectionStatus status)
        {
            if ((m_ConnectionStatusDelegate != null))
            {
                m_ConnectionStatusDelegate(status);
            }
        }

        public void UserStatus(TUserStatus status)
        {
            if ((m_UserStatusDelegate != null))
            {
                m_UserStatusDelegate(status);
            }
        }

        /// <summary>
        /// Two-argument events keep the interface's argument order: here the user comes first and
        /// the status second, matching the handler delegate's parameters.
        /// </summary>
        public void OnlineStatus(SKYPE4COMLib.User user, TOnlineStatus status)
        {
            if ((m_OnlineStatusDelegate != null))
            {
                m_OnlineStatusDelegate(user, status);
            }
        }

        public void CallStatus(SKYPE4COMLib.Call call, TCallStatus status)
        {
            if ((m_CallStatusDelegate != null))
            {
                m_CallStatusDelegate(call, status);
            }
        }

        /// <summary>
        /// This event carries no arguments, so a handler learns only that the event happened.
        /// </summary>
        public void CallHistory()
        {
            if ((m_CallHistoryDelegate != null))
            {
                m_CallHistoryDelegate();
            }
        }

        /// <summary>
        /// The boolean is passed on as received. The sink keeps no copy of the last value, so
        /// repeated events with the same value are all forwarded rather than filtered as
        /// duplicates.
        /// </summary>
        public void Mute(System.Boolean mute)
        {
            if ((m_MuteDelegate != null))
            {
                m_MuteDelegate(mute);
            }
        }

        public void MessageStatus(SKYPE4COMLib.ChatMessage message, TChatMessageStatus status)
        {
            if ((m_MessageStatusDelegate != null))
            {
                m_MessageStatusDelegate(message, status);
            }
        }

        /// <summary>
        /// String arguments are not checked for null or empty; whatever the source passes,
        /// including null, is handed to the handler.
        /// </summary>
        public void MessageHistory(System.String username)
        {
            if ((m_MessageHistoryDelegate != null))
            {
                m_MessageHistoryDelegate(username);
            }
        }

        public void AutoAway(System.Boolean automatic)
        {
            if ((m_AutoAwayDelegate != null))
            {
                m_AutoAwayDelegate(automatic);
            }
        }

        public void CallDtmfReceived(SKYPE4COMLib.Call call, System.String code)
        {
            if ((m_CallDtmfReceivedDelegate != null))
            {
                m_CallDtmfReceivedDelegate(call, code);
            }
        }

        public void VoicemailStatus(SKYPE4COMLib.Voicemail mail, TVoicemailStatus status)
        {
            if ((m_VoicemailStatusDelegate != null))
            {
                m_VoicemailStatusDelegate(mail, status);
            }
        }

        public void ApplicationConnecting(SKYPE4COMLib.Application app, SKYPE4COMLib.UserCollection users)
        {
            if ((m_ApplicationConnectingDelegate != null))
            {
                m_ApplicationConnectingDelegate(app, users);
            }
        }

        public void ApplicationStreams(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStreamCollection streams)
        {
            if ((m_ApplicationStreamsDelegate != null))
            {
                m_ApplicationStreamsDelegate(app, streams);
            }
        }

        /// <summary>
        /// This is the only application event with three arguments. The text is forwarded together
        /// with the app and stream arguments, in that order.
        /// </summary>
        public void ApplicationDatagram(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStream stream, System.String text)
        {
            if ((m_ApplicationDatagramDelegate != null))
            {
                m_ApplicationDatagramDelegate(app, stream, text);
            }
        }

        public void ApplicationSending(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStreamCollection streams)
        {
            if ((m_ApplicationSendingDelegate != null))
            {
                m_ApplicationSendingDelegate(app, streams);
            }
        }

        public void ApplicationReceiving(SKYPE4COMLib.Application app, SKYPE4COMLib.ApplicationStreamCollection streams)
        {
            if ((m_ApplicationReceivingDelegate != null))
            {
                m_ApplicationReceivingDelegate(app, streams);
            }
        }

        public void ContactsFocused(System.String username)
        {
            if ((m_ContactsFocusedDelegate != null))
            {
                m_ContactsFocusedDelegate(username);
            }
        }

        public void GroupVisible(SKYPE4COMLib.Group group, System.Boolean visible)
        {
            if ((m_GroupVisibleDelegate != null))
            {
                m_GroupVisibleDelegate(group, visible);
            }
        }

        public void GroupExpanded(SKYPE4COMLib.Group group, System.Boolean expanded)
        {
            if ((m_GroupExpandedDelegate != null))
            {
                m_GroupExpandedDelegate(group, expanded);
            }
        }

        public void GroupUsers(SKYPE4COMLib.Group group, SKYPE4COMLib.UserCollection users)
        {
            if ((m_GroupUsersDelegate != null))
            {
                m_GroupUsersDelegate(group, users);
            }
        }

        /// <summary>
        /// Unlike the other group events, deletion carries only an integer id rather than a Group
        /// object. The handler receives the number as given (for example, 12 stays 12), and no
        /// lookup is performed here.
        /// </summary>
        public void GroupDeleted(System.Int32 groupId)
        {
            if ((m_GroupDeletedDelegate != null))
            {
                m_GroupDeletedDelegate(groupId);
            }
        }

        public void UserMood(SKYPE4COMLib.User user, System.String moodText)
        {
            if ((m_UserMoodDelegate != null))
            {
                m_UserMoodDelegate(user, moodText);
            }
        }

        public void SmsMessageStatusChanged(SKYPE4COMLib.SmsMessage message, TSmsMessageStatus status)
        {
            if ((m_SmsMessageStatusChangedDelegate != null))
            {
                m_SmsMessageStatusChangedDelegate(message, status);
            }
        }

        public void SmsTargetStatusChanged(SKYPE4COMLib.SmsTarget target, TSmsTargetStatus status)
        {
            if ((m_SmsTargetStatusChangedDelegate != null))
            {
                m_SmsTargetStatusChangedDelegate(target, status);
            }
        }

        public void CallInputStatusChanged(SKYPE4COMLib.Call call, System.Boolean active)
        {
            if ((m_CallInputStatusChangedDelegate != null))
            {
                m_CallInputStatusChangedDelegate(call, active);
            }
        }

        /// <summary>
        /// The cookie argument is forwarded as is and has no link to m_dwCookie. The sink does not
        /// match it against anything, so pairing a finished search with the request that started it
        /// is left to the handler.
        /// </summary>
        public void AsyncSearchUsersFinished(System.Int32 cookie, SKYPE4COMLib.UserCollection users)
        {
            if ((m_AsyncSearchUsersFinishedDelegate != null))
            {
                m_AsyncSearchUsersFinishedDelegate(cookie, users);
            }
        }

        public void CallSeenStatusChanged(SKYPE4COMLib.Call call, System.Boolean seen)
        {
            if ((m_CallSeenStatusChangedDelegate != null))
            {
                m_CallSeenStatusChangedDelegate(call, seen);
            }
        }

        public void PluginEventClicked(SKYPE4COMLib.PluginEvent pluginEvent)
        {
            if ((m_PluginEventClickedDelegate != null))
            {
                m_PluginEventClickedDelegate(pluginEvent);
            }
        }

        /// <summary>
        /// This is the widest event, with four arguments, all forwarded by position. The order
        /// menuItem, users, pluginContext, contextId must match the handler delegate's parameter
        /// order.
        /// </summary>
        public void PluginMenuItemClicked(SKYPE4COMLib.PluginMenuItem menuItem, SKYPE4COMLib.UserCollection users, TPluginContext pluginContext, System.String contextId)
        {
            if ((m_PluginMenuItemClickedDelegate != null))
            {
                m_PluginMenuItemClickedDelegate(menuItem, users, pluginContext, contextId);
            }
        }

        public void WallpaperChanged(System.String path)
        {
            if ((m_WallpaperChangedDelegate != null))
            {
                m_WallpaperChangedDelegate(path);
            }
        }

        /// <summary>
        /// This is the last event method. The transfer is typed as the IFileTransfer interface
        /// rather than a class, and it is passed on unchanged together with its status.
        /// </summary>
        public void FileTransferStatusChanged(SKYPE4COMLib.IFileTransfer transfer, TFileTransferStatus status)
        {
            if ((m_FileTransferStatusChangedDelegate != null))
            {
                m_FileTransferStatusChangedDelegate(transfer, status);
            }
        }

        // Constructor.

        internal _ISkypeEvents_SinkHelper()
        {
            // The constructor is internal, so only code in this assembly can create the sink. It
            // sets the cookie to zero and then every delegate field to null. These values match
            // the defaults the runtime already gives such fields, so the starting state is the
            // same either way.
            m_dwCookie = 0;
            m_CommandDelegate = null;
            m_ReplyDelegate = null;
            m_ErrorDelegate = null;
            m_AttachmentStatusDelegate = null;
            m_ConnectionStatusDelegate = null;
            m_UserStatusDelegate = null;
            m_OnlineStatusDelegate = null;
            m_CallStatusDelegate = null;
            m_CallHistoryDelegate = null;
            m_MuteDelegate = null;
            m_MessageStatusDelegate = null;
            m_MessageHistoryDelegate = null;
            m_AutoAwayDelegate = null;
            m_CallDtmfReceivedDelegate = null;
            m_VoicemailStatusDelegate = null;
            m_ApplicationConnectingDelegate = null;
            m_ApplicationStreamsDelegate = null;
            m_ApplicationDatagramDelegate = null;
            m_ApplicationSendingDelegate = null;
            m_ApplicationReceivingDelegate = null;
            m_ContactsFocusedDelegate = null;
            m_GroupVisibleDelegate = null;
            m_GroupExpandedDelegate = null;
            m_GroupUsersDelegate = null;
            m_GroupDeletedDelegate = null;
            m_UserMoodDelegate = null;
            m_SmsMessageStatusChangedDelegate = null;
            m_SmsTargetStatusChangedDelegate = null;
            m_CallInputStatusChangedDelegate = null;
            m_AsyncSearchUsersFinishedDelegate = null;
            m_CallSeenStatusChangedDelegate = null;
            m_PluginEventClickedDelegate = null;
            m_PluginMenuItemClickedDelegate = null;
            m_WallpaperChangedDelegate = null;
            // After this last assignment, no event is forwarded until outside code sets at least
            // one handler field.
            m_FileTransferStatusChangedDelegate = null;
        }
    }
}
