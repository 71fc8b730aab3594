// Type-library declarations of the AIM AccCore SDK that the interop files in this folder
// (DAccEvents_SinkHelper, the *Session interfaces) and the AIM plug-in (BribeDex) use but that
// no other file defines. Only the members those files use are declared; they are plain
// interfaces so the code also compiles and runs where COM is absent (e.g. under Mono).
namespace AccCoreLib
{
	/// <summary>
	/// The core session. The plug-in reads its Identity and subscribes to the DAccEvents
	/// notifications through the inherited DAccEvents_Event events.
	/// </summary>
	public interface AccSession : DAccEvents_Event
	{
		/// <summary>
		/// The interface has no setter, so code holding an AccSession can read this string but
		/// cannot change it through this type.
		/// </summary>
		string Identity { get; }
	}

	/// <summary>
	/// Base of the IM, audio/video, file-transfer, file-sharing and custom sessions. The derived
	/// interop interfaces re-declare these members with new, in this order.
	/// </summary>
	public interface IAccSecondarySession
	{
		/// <summary>
		/// Get-only. IAccImSession and IAccAvSession declare no members of their own, so when a
		/// session is seen through this base, this value and the object's runtime type are what
		/// tell the kinds apart.
		/// </summary>
		AccSecondarySessionServiceId ServiceId { get; }

		/// <summary>
		/// IndexerName makes the compiled accessors get_Property and set_Property instead of the
		/// default get_Item and set_Item. C# callers still write session[key], but reflection or
		/// late-bound callers must use the name Property.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Property")]
		object this[int Property] { get; set; }

		/// <summary>
		/// Returns nothing, so the call itself reports only whether it threw.
		/// </summary>
		void Accept();

		/// <summary>
		/// C# copies an optional parameter's default into each call site at compile time. A caller
		/// writing Reject() passes this number as written, and changing it here affects only
		/// callers that are rebuilt.
		/// </summary>
		void Reject(int reason = -2147220880);

		int Invite(string invitee, string invitation);

		void CancelProposal(string invitee);

		/// <summary>
		/// The reason default follows the same compile-time rule as in Reject: callers that omit it
		/// get the value baked in when they were built.
		/// </summary>
		int Eject(string userName, string reason = "");

		void EndSession();
	}

	/// <summary>
	/// Adds no members, so every IAccSecondarySession member is reached through it by inheritance.
	/// For example, imSession.EndSession() compiles, and an implementing class needs to supply only
	/// the base members.
	/// </summary>
	public interface IAccImSession : IAccSecondarySession
	{
	}

	/// <summary>
	/// The audio-level, sound-effect and stream-state notifications type their second argument as
	/// this interface, so their handlers get this view without a cast.
	/// </summary>
	public interface IAccAvSession : IAccSecondarySession
	{
	}

	/// <summary>
	/// Having no members, an instance can only be passed on, compared by reference or tested for
	/// its runtime type. The participant, IM and custom-data notifications hand it out.
	/// </summary>
	public interface IAccParticipant
	{
	}

	/// <summary>
	/// Also empty. The IM and custom-data notifications pass it next to the session object.
	/// </summary>
	public interface IAccIm
	{
	}

	/// <summary>
	/// The group and buddy notifications pass this. OnBuddyMoved takes two IAccGroup parameters, so
	/// a handler of that event must not assume one group per call.
	/// </summary>
	public interface IAccGroup
	{
	}

	/// <summary>
	/// Only the embed download and upload progress notifications pass this type.
	/// </summary>
	public interface IAccStream
	{
	}

	/// <summary>
	/// Only OnAvManagerChange passes this, together with an AccAvManagerProp value and an
	/// AccResult.
	/// </summary>
	public interface IAccAvManager
	{
	}

	/// <summary>
	/// Arrives as the second argument of IAccPlugin.Init and in OnPluginChange and
	/// OnPluginUninstall. Being empty, it offers only reference comparison here.
	/// </summary>
	public interface IAccPluginInfo
	{
	}

	/// <summary>
	/// OnInstanceChange passes two of these in one call, followed by an AccInstanceProp.
	/// </summary>
	public interface IAccInstance
	{
	}

	/// <summary>
	/// Only OnAlertReceived delivers this type.
	/// </summary>
	public interface IAccAlert
	{
	}

	/// <summary>
	/// Only OnBartItemRequestPropertyResult passes this type.
	/// </summary>
	public interface IAccBartItem
	{
	}

	/// <summary>
	/// Only OnBuddyListChange passes this type.
	/// </summary>
	public interface IAccBuddyList
	{
	}

	/// <summary>
	/// The contract a plug-in class implements: the client calls Init with its session when it
	/// loads the plug-in and Shutdown when it unloads it.
	/// </summary>
	public interface IAccPlugin
	{
		/// <summary>
		/// AccSession inherits DAccEvents_Event, so the session handed in here is itself the object
		/// a plug-in attaches its += handlers to. No separate event source is passed.
		/// </summary>
		void Init(AccSession session, IAccPluginInfo pluginInfo);

		/// <summary>
		/// No session is passed here, so a plug-in that detaches handlers on shutdown must keep the
		/// session it got in Init.
		/// </summary>
		void Shutdown();
	}

	/// <summary>
	/// Only used as parameter types here; no member names or values of these enums appear in the
	/// tree, so none are declared.
	/// </summary>
	public enum AccSessionProp
	{
	}

	/// <summary>
	/// An enum with no members still holds any int value cast to it. The OnStateChange handler
	/// receives the raw value and can compare or log it, but no named member matches.
	/// </summary>
	public enum AccSessionState
	{
	}

	/// <summary>
	/// With no names declared, calling ToString on a value of this type yields its number, for
	/// example "3". The same holds in OnUserChange and OnUserRequestPropertyResult.
	/// </summary>
	public enum AccUserProp
	{
	}

	/// <summary>
	/// Source (event) interface of the session; DAccEvents_SinkHelper implements it.
	/// </summary>
	public interface DAccEvents
	{
		/// <summary>
		/// Each method here has a delegate below with the same parameter list and an event of the
		/// same name in DAccEvents_Event, so an implementer can forward every call to the matching
		/// event unchanged.
		/// </summary>
		void OnDeleteStoredImsResult(AccSession a, int b, AccResult c);

		void OnParticipantJoined(AccSession a, IAccSecondarySession b, IAccParticipant c);

		void OnParticipantChange(AccSession a, IAccSecondarySession b, IAccParticipant c, IAccParticipant d, AccParticipantProp e);

		void OnParticipantLeft(AccSession a, IAccSecondarySession b, IAccParticipant c, AccResult d, string e, string f);

		void OnInviteResult(AccSession a, IAccSecondarySession b, string c, int d, AccResult e);

		void OnEjectResult(AccSession a, IAccSecondarySession b, string c, int d, AccResult e);

		/// <summary>
		/// BeforeImSend, OnImSent, BeforeImReceived and OnImReceived share the same four parameter
		/// types. Only the name tells them apart, so a handler attached to the wrong one still
		/// compiles.
		/// </summary>
		void BeforeImSend(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d);

		void OnImSent(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d);

		/// <summary>
		/// Same parameters as OnImSent plus an AccResult as the last argument.
		/// </summary>
		void OnImSendResult(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d, AccResult e);

		void BeforeImReceived(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d);

		void OnImReceived(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d);

		void OnLocalImReceived(AccSession a, IAccImSession b, IAccIm c);

		void OnInputStateChange(AccSession a, IAccImSession b, string c, AccImInputState d);

		void OnEmbedDownloadProgress(AccSession a, IAccImSession b, IAccIm c, string d, IAccStream e);

		void OnEmbedDownloadComplete(AccSession a, IAccImSession b, IAccIm c);

		void OnEmbedUploadProgress(AccSession a, IAccImSession b, IAccIm c, string d, IAccStream e);

		void OnEmbedUploadComplete(AccSession a, IAccImSession b, IAccIm c);

		void OnRateLimitStateChange(AccSession a, IAccImSession b, AccRateState c);

		void OnNewFileXfer(AccSession a, IAccFileXferSession b, IAccFileXfer c);

		void OnFileXferProgress(AccSession a, IAccFileXferSession b, IAccFileXfer c);

		void OnFileXferCollision(AccSession a, IAccFileXferSession b, IAccFileXfer c);

		void OnFileXferComplete(AccSession a, IAccFileXferSession b, IAccFileXfer c, AccResult d);

		void OnFileXferSessionComplete(AccSession a, IAccFileXferSession b, AccResult c);

		void OnFileSharingRequestListingResult(AccSession a, IAccFileSharingSession b, IAccFileSharingItem c, int d, AccResult e);

		void OnFileSharingRequestXferResult(AccSession a, IAccFileSharingSession b, IAccFileXferSession c, int d, IAccFileXfer e);

		/// <summary>
		/// Takes two enum arguments before the AccResult. AccSecondarySessionState is the same type
		/// that OnSecondarySessionStateChange passes.
		/// </summary>
		void OnAvStreamStateChange(AccSession a, IAccAvSession b, string c, AccAvStreamType d, AccSecondarySessionState e, AccResult f);

		void OnAvManagerChange(AccSession a, IAccAvManager b, AccAvManagerProp c, AccResult d);

		void OnAudioLevelChange(AccSession a, IAccAvSession b, string c, int d);

		void OnSoundEffectReceived(AccSession a, IAccAvSession b, string c, string d);

		void OnCustomSendResult(AccSession a, IAccCustomSession b, IAccParticipant c, IAccIm d, AccResult e);

		void OnCustomDataReceived(AccSession a, IAccCustomSession b, IAccParticipant c, IAccIm d);

		/// <summary>
		/// The last argument is typed object, so its contents can only be used after a runtime type
		/// test.
		/// </summary>
		void OnRequestSummariesResult(AccSession a, int b, AccResult c, object d);

		void OnDeliverStoredImsResult(AccSession a, int b, AccResult c);

		void OnStateChange(AccSession a, AccSessionState b, AccResult c);

		void OnSessionChange(AccSession a, AccSessionProp b);

		void OnIdleStateChange(AccSession a, int b);

		void OnInstanceChange(AccSession a, IAccInstance b, IAccInstance c, AccInstanceProp d);

		/// <summary>
		/// Two arguments are typed object, the second and the last, and both need a runtime test
		/// before use.
		/// </summary>
		void OnLookupUsersResult(AccSession a, object b, int c, AccResult d, object e);

		void OnSearchDirectoryResult(AccSession a, int b, AccResult c, object d);

		void OnSendInviteMailResult(AccSession a, int b, AccResult c);

		void OnRequestServiceResult(AccSession a, int b, AccResult c, string d, int e, object f);

		void OnConfirmAccountResult(AccSession a, int b, AccResult c);

		void OnReportUserResult(AccSession a, IAccUser b, int c, AccResult d, int e, int f);

		void OnAlertReceived(AccSession a, IAccAlert b);

		void OnPreferenceResult(AccSession a, string b, int c, object d, AccResult e);

		void OnPreferenceChange(AccSession a, string b, AccResult c);

		void OnPreferenceInvalid(AccSession a, string b, AccResult c);

		void OnPluginChange(AccSession a, IAccPluginInfo b, AccPluginInfoProp c);

		void OnPluginUninstall(AccSession a, IAccPluginInfo b);

		void OnBartItemRequestPropertyResult(AccSession a, IAccBartItem b, AccBartItemProp c, int d, AccResult e, object f);

		void OnUserRequestPropertyResult(AccSession a, IAccUser b, AccUserProp c, int d, AccResult e, object f);

		void OnGroupAdded(AccSession a, IAccGroup b, int c, AccResult d);

		void OnGroupRemoved(AccSession a, IAccGroup b, AccResult c);

		void OnGroupMoved(AccSession a, IAccGroup b, int c, int d, AccResult e);

		void OnBuddyAdded(AccSession a, IAccGroup b, IAccUser c, int d, AccResult e);

		void OnBuddyRemoved(AccSession a, IAccGroup b, IAccUser c, AccResult d);

		/// <summary>
		/// Seven parameters, with IAccGroup at both c and e and int at both d and f. Swapping
		/// either pair still compiles, so argument order must be kept by hand.
		/// </summary>
		void OnBuddyMoved(AccSession a, IAccUser b, IAccGroup c, int d, IAccGroup e, int f, AccResult g);

		void OnBuddyListChange(AccSession a, IAccBuddyList b, AccBuddyListProp c);

		void OnGroupChange(AccSession a, IAccGroup b, AccGroupProp c);

		void OnUserChange(AccSession a, IAccUser b, IAccUser c, AccUserProp d, AccResult e);

		/// <summary>
		/// OnChangesBegin and OnChangesEnd carry only the session. Nothing in these types ties one
		/// Begin to one End.
		/// </summary>
		void OnChangesBegin(AccSession a);

		void OnChangesEnd(AccSession a);

		/// <summary>
		/// The third argument is a bare int, as in OnSecondarySessionChange.
		/// </summary>
		void OnNewSecondarySession(AccSession a, IAccSecondarySession b, int c);

		void OnSecondarySessionStateChange(AccSession a, IAccSecondarySession b, AccSecondarySessionState c, AccResult d);

		void OnSecondarySessionChange(AccSession a, IAccSecondarySession b, int c);
	}

	/// <summary>
	/// A method attached to this event must match the parameter list exactly. For this one that is
	/// void H(AccSession a, int b, AccResult c).
	/// </summary>
	public delegate void DAccEvents_OnDeleteStoredImsResultEventHandler(AccSession a, int b, AccResult c);

	public delegate void DAccEvents_OnParticipantJoinedEventHandler(AccSession a, IAccSecondarySession b, IAccParticipant c);

	public delegate void DAccEvents_OnParticipantChangeEventHandler(AccSession a, IAccSecondarySession b, IAccParticipant c, IAccParticipant d, AccParticipantProp e);

	public delegate void DAccEvents_OnParticipantLeftEventHandler(AccSession a, IAccSecondarySession b, IAccParticipant c, AccResult d, string e, string f);

	public delegate void DAccEvents_OnInviteResultEventHandler(AccSession a, IAccSecondarySession b, string c, int d, AccResult e);

	public delegate void DAccEvents_OnEjectResultEventHandler(AccSession a, IAccSecondarySession b, string c, int d, AccResult e);

	/// <summary>
	/// The name drops "On" because it is built from the method name BeforeImSend, as is the
	/// BeforeImReceived handler.
	/// </summary>
	public delegate void DAccEvents_BeforeImSendEventHandler(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d);

	public delegate void DAccEvents_OnImSentEventHandler(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d);

	public delegate void DAccEvents_OnImSendResultEventHandler(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d, AccResult e);

	public delegate void DAccEvents_BeforeImReceivedEventHandler(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d);

	public delegate void DAccEvents_OnImReceivedEventHandler(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d);

	public delegate void DAccEvents_OnLocalImReceivedEventHandler(AccSession a, IAccImSession b, IAccIm c);

	public delegate void DAccEvents_OnInputStateChangeEventHandler(AccSession a, IAccImSession b, string c, AccImInputState d);

	public delegate void DAccEvents_OnEmbedDownloadProgressEventHandler(AccSession a, IAccImSession b, IAccIm c, string d, IAccStream e);

	public delegate void DAccEvents_OnEmbedDownloadCompleteEventHandler(AccSession a, IAccImSession b, IAccIm c);

	public delegate void DAccEvents_OnEmbedUploadProgressEventHandler(AccSession a, IAccImSession b, IAccIm c, string d, IAccStream e);

	public delegate void DAccEvents_OnEmbedUploadCompleteEventHandler(AccSession a, IAccImSession b, IAccIm c);

	public delegate void DAccEvents_OnRateLimitStateChangeEventHandler(AccSession a, IAccImSession b, AccRateState c);

	public delegate void DAccEvents_OnNewFileXferEventHandler(AccSession a, IAccFileXferSession b, IAccFileXfer c);

	public delegate void DAccEvents_OnFileXferProgressEventHandler(AccSession a, IAccFileXferSession b, IAccFileXfer c);

	public delegate void DAccEvents_OnFileXferCollisionEventHandler(AccSession a, IAccFileXferSession b, IAccFileXfer c);

	public delegate void DAccEvents_OnFileXferCompleteEventHandler(AccSession a, IAccFileXferSession b, IAccFileXfer c, AccResult d);

	public delegate void DAccEvents_OnFileXferSessionCompleteEventHandler(AccSession a, IAccFileXferSession b, AccResult c);

	public delegate void DAccEvents_OnFileSharingRequestListingResultEventHandler(AccSession a, IAccFileSharingSession b, IAccFileSharingItem c, int d, AccResult e);

	public delegate void DAccEvents_OnFileSharingRequestXferResultEventHandler(AccSession a, IAccFileSharingSession b, IAccFileXferSession c, int d, IAccFileXfer e);

	public delegate void DAccEvents_OnAvStreamStateChangeEventHandler(AccSession a, IAccAvSession b, string c, AccAvStreamType d, AccSecondarySessionState e, AccResult f);

	public delegate void DAccEvents_OnAvManagerChangeEventHandler(AccSession a, IAccAvManager b, AccAvManagerProp c, AccResult d);

	public delegate void DAccEvents_OnAudioLevelChangeEventHandler(AccSession a, IAccAvSession b, string c, int d);

	public delegate void DAccEvents_OnSoundEffectReceivedEventHandler(AccSession a, IAccAvSession b, string c, string d);

	public delegate void DAccEvents_OnCustomSendResultEventHandler(AccSession a, IAccCustomSession b, IAccParticipant c, IAccIm d, AccResult e);

	public delegate void DAccEvents_OnCustomDataReceivedEventHandler(AccSession a, IAccCustomSession b, IAccParticipant c, IAccIm d);

	public delegate void DAccEvents_OnRequestSummariesResultEventHandler(AccSession a, int b, AccResult c, object d);

	public delegate void DAccEvents_OnDeliverStoredImsResultEventHandler(AccSession a, int b, AccResult c);

	public delegate void DAccEvents_OnStateChangeEventHandler(AccSession a, AccSessionState b, AccResult c);

	public delegate void DAccEvents_OnSessionChangeEventHandler(AccSession a, AccSessionProp b);

	public delegate void DAccEvents_OnIdleStateChangeEventHandler(AccSession a, int b);

	public delegate void DAccEvents_OnInstanceChangeEventHandler(AccSession a, IAccInstance b, IAccInstance c, AccInstanceProp d);

	public delegate void DAccEvents_OnLookupUsersResultEventHandler(AccSession a, object b, int c, AccResult d, object e);

	public delegate void DAccEvents_OnSearchDirectoryResultEventHandler(AccSession a, int b, AccResult c, object d);

	public delegate void DAccEvents_OnSendInviteMailResultEventHandler(AccSession a, int b, AccResult c);

	public delegate void DAccEvents_OnRequestServiceResultEventHandler(AccSession a, int b, AccResult c, string d, int e, object f);

	public delegate void DAccEvents_OnConfirmAccountResultEventHandler(AccSession a, int b, AccResult c);

	/// <summary>
	/// Takes three int arguments around the AccResult. Only their positions separate them when a
	/// handler reads them.
	/// </summary>
	public delegate void DAccEvents_OnReportUserResultEventHandler(AccSession a, IAccUser b, int c, AccResult d, int e, int f);

	public delegate void DAccEvents_OnAlertReceivedEventHandler(AccSession a, IAccAlert b);

	public delegate void DAccEvents_OnPreferenceResultEventHandler(AccSession a, string b, int c, object d, AccResult e);

	public delegate void DAccEvents_OnPreferenceChangeEventHandler(AccSession a, string b, AccResult c);

	public delegate void DAccEvents_OnPreferenceInvalidEventHandler(AccSession a, string b, AccResult c);

	public delegate void DAccEvents_OnPluginChangeEventHandler(AccSession a, IAccPluginInfo b, AccPluginInfoProp c);

	public delegate void DAccEvents_OnPluginUninstallEventHandler(AccSession a, IAccPluginInfo b);

	public delegate void DAccEvents_OnBartItemRequestPropertyResultEventHandler(AccSession a, IAccBartItem b, AccBartItemProp c, int d, AccResult e, object f);

	public delegate void DAccEvents_OnUserRequestPropertyResultEventHandler(AccSession a, IAccUser b, AccUserProp c, int d, AccResult e, object f);

	public delegate void DAccEvents_OnGroupAddedEventHandler(AccSession a, IAccGroup b, int c, AccResult d);

	public delegate void DAccEvents_OnGroupRemovedEventHandler(AccSession a, IAccGroup b, AccResult c);

	public delegate void DAccEvents_OnGroupMovedEventHandler(AccSession a, IAccGroup b, int c, int d, AccResult e);

	public delegate void DAccEvents_OnBuddyAddedEventHandler(AccSession a, IAccGroup b, IAccUser c, int d, AccResult e);

	public delegate void DAccEvents_OnBuddyRemovedEventHandler(AccSession a, IAccGroup b, IAccUser c, AccResult d);

	/// <summary>
	/// Its parameter order must stay identical to the OnBuddyMoved method, or forwarding from a
	/// sink no longer compiles.
	/// </summary>
	public delegate void DAccEvents_OnBuddyMovedEventHandler(AccSession a, IAccUser b, IAccGroup c, int d, IAccGroup e, int f, AccResult g);

	public delegate void DAccEvents_OnBuddyListChangeEventHandler(AccSession a, IAccBuddyList b, AccBuddyListProp c);

	public delegate void DAccEvents_OnGroupChangeEventHandler(AccSession a, IAccGroup b, AccGroupProp c);

	public delegate void DAccEvents_OnUserChangeEventHandler(AccSession a, IAccUser b, IAccUser c, AccUserProp d, AccResult e);

	public delegate void DAccEvents_OnChangesBeginEventHandler(AccSession a);

	public delegate void DAccEvents_OnChangesEndEventHandler(AccSession a);

	public delegate void DAccEvents_OnNewSecondarySessionEventHandler(AccSession a, IAccSecondarySession b, int c);

	public delegate void DAccEvents_OnSecondarySessionStateChangeEventHandler(AccSession a, IAccSecondarySession b, AccSecondarySessionState c, AccResult d);

	/// <summary>
	/// This is the last handler. Adding a notification means adding a method to DAccEvents, a
	/// delegate here and an event in DAccEvents_Event, all with one parameter list.
	/// </summary>
	public delegate void DAccEvents_OnSecondarySessionChangeEventHandler(AccSession a, IAccSecondarySession b, int c);

	/// <summary>
	/// Event view of DAccEvents: one event per notification.
	/// </summary>
	public interface DAccEvents_Event
	{
		/// <summary>
		/// Each event uses the delegate named after it. -= removes a handler only when given a
		/// delegate for the same method and target that was added with +=.
		/// </summary>
		event DAccEvents_OnDeleteStoredImsResultEventHandler OnDeleteStoredImsResult;

		event DAccEvents_OnParticipantJoinedEventHandler OnParticipantJoined;

		event DAccEvents_OnParticipantChangeEventHandler OnParticipantChange;

		event DAccEvents_OnParticipantLeftEventHandler OnParticipantLeft;

		event DAccEvents_OnInviteResultEventHandler OnInviteResult;

		event DAccEvents_OnEjectResultEventHandler OnEjectResult;

		/// <summary>
		/// Fires under the name BeforeImSend, without the "On" prefix most events here use.
		/// </summary>
		event DAccEvents_BeforeImSendEventHandler BeforeImSend;

		event DAccEvents_OnImSentEventHandler OnImSent;

		event DAccEvents_OnImSendResultEventHandler OnImSendResult;

		event DAccEvents_BeforeImReceivedEventHandler BeforeImReceived;

		event DAccEvents_OnImReceivedEventHandler OnImReceived;

		event DAccEvents_OnLocalImReceivedEventHandler OnLocalImReceived;

		event DAccEvents_OnInputStateChangeEventHandler OnInputStateChange;

		event DAccEvents_OnEmbedDownloadProgressEventHandler OnEmbedDownloadProgress;

		event DAccEvents_OnEmbedDownloadCompleteEventHandler OnEmbedDownloadComplete;

		event DAccEvents_OnEmbedUploadProgressEventHandler OnEmbedUploadProgress;

		event DAccEvents_OnEmbedUploadCompleteEventHandler OnEmbedUploadComplete;

		event DAccEvents_OnRateLimitStateChangeEventHandler OnRateLimitStateChange;

		event DAccEvents_OnNewFileXferEventHandler OnNewFileXfer;

		event DAccEvents_OnFileXferProgressEventHandler OnFileXferProgress;

		event DAccEvents_OnFileXferCollisionEventHandler OnFileXferCollision;

		event DAccEvents_OnFileXferCompleteEventHandler OnFileXferComplete;

		event DAccEvents_OnFileXferSessionCompleteEventHandler OnFileXferSessionComplete;

		event DAccEvents_OnFileSharingRequestListingResultEventHandler OnFileSharingRequestListingResult;

		event DAccEvents_OnFileSharingRequestXferResultEventHandler OnFileSharingRequestXferResult;

		event DAccEvents_OnAvStreamStateChangeEventHandler OnAvStreamStateChange;

		event DAccEvents_OnAvManagerChangeEventHandler OnAvManagerChange;

		event DAccEvents_OnAudioLevelChangeEventHandler OnAudioLevelChange;

		event DAccEvents_OnSoundEffectReceivedEventHandler OnSoundEffectReceived;

		event DAccEvents_OnCustomSendResultEventHandler OnCustomSendResult;

		event DAccEvents_OnCustomDataReceivedEventHandler OnCustomDataReceived;

		event DAccEvents_OnRequestSummariesResultEventHandler OnRequestSummariesResult;

		event DAccEvents_OnDeliverStoredImsResultEventHandler OnDeliverStoredImsResult;

		/// <summary>
		/// Delivers an AccSessionState, whose values have no names here, so handlers compare raw
		/// numbers.
		/// </summary>
		event DAccEvents_OnStateChangeEventHandler OnStateChange;

		event DAccEvents_OnSessionChangeEventHandler OnSessionChange;

		event DAccEvents_OnIdleStateChangeEventHandler OnIdleStateChange;

		event DAccEvents_OnInstanceChangeEventHandler OnInstanceChange;

		event DAccEvents_OnLookupUsersResultEventHandler OnLookupUsersResult;

		event DAccEvents_OnSearchDirectoryResultEventHandler OnSearchDirectoryResult;

		event DAccEvents_OnSendInviteMailResultEventHandler OnSendInviteMailResult;

		event DAccEvents_OnRequestServiceResultEventHandler OnRequestServiceResult;

		event DAccEvents_OnConfirmAccountResultEventHandler OnConfirmAccountResult;

		event DAccEvents_OnReportUserResultEventHandler OnReportUserResult;

		event DAccEvents_OnAlertReceivedEventHandler OnAlertReceived;

		event DAccEvents_OnPreferenceResultEventHandler OnPreferenceResult;

		event DAccEvents_OnPreferenceChangeEventHandler OnPreferenceChange;

		event DAccEvents_OnPreferenceInvalidEventHandler OnPreferenceInvalid;

		event DAccEvents_OnPluginChangeEventHandler OnPluginChange;

		event DAccEvents_OnPluginUninstallEventHandler OnPluginUninstall;

		event DAccEvents_OnBartItemRequestPropertyResultEventHandler OnBartItemRequestPropertyResult;

		event DAccEvents_OnUserRequestPropertyResultEventHandler OnUserRequestPropertyResult;

		event DAccEvents_OnGroupAddedEventHandler OnGroupAdded;

		event DAccEvents_OnGroupRemovedEventHandler OnGroupRemoved;

		event DAccEvents_OnGroupMovedEventHandler OnGroupMoved;

		event DAccEvents_OnBuddyAddedEventHandler OnBuddyAdded;

		event DAccEvents_OnBuddyRemovedEventHandler OnBuddyRemoved;

		event DAccEvents_OnBuddyMovedEventHandler OnBuddyMoved;

		event DAccEvents_OnBuddyListChangeEventHandler OnBuddyListChange;

		event DAccEvents_OnGroupChangeEventHandler OnGroupChange;

		event DAccEvents_OnUserChangeEventHandler OnUserChange;

		/// <summary>
		/// OnChangesBegin and OnChangesEnd take handlers with the session as their only argument.
		/// </summary>
		event DAccEvents_OnChangesBeginEventHandler OnChangesBegin;

		event DAccEvents_OnChangesEndEventHandler OnChangesEnd;

		event DAccEvents_OnNewSecondarySessionEventHandler OnNewSecondarySession;

		event DAccEvents_OnSecondarySessionStateChangeEventHandler OnSecondarySessionStateChange;

		/// <summary>
		/// The last event here, matching the last method of DAccEvents.
		/// </summary>
		event DAccEvents_OnSecondarySessionChangeEventHandler OnSecondarySessionChange;
	}
}
