/*
 * Receives COM event callbacks through the DAccEvents interface and forwards each one to a .NET
 * delegate stored in a matching public field. Each interface method checks its own field and, if a
 * handler is set, calls it with the arguments in the same order; otherwise the callback does
 * nothing and returns. The fields are the only state, and the methods never read any field but
 * their own, so handlers can be set or cleared one at a time without affecting the others. The
 * integer cookie field is stored alongside the handlers so the code that creates the helper can
 * keep it with the sink.
 */
using System.Runtime.InteropServices;

namespace AccCoreLib
{
	/// <summary>
	/// FHidden marks the type as hidden in the type library, and ClassInterfaceType.None stops a
	/// class interface from being generated, so COM sees this object only through the DAccEvents
	/// interface it implements.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class DAccEvents_SinkHelper : DAccEvents
	{
		/// <summary>
		/// Every handler field starts as null, meaning the matching event is ignored, and is public
		/// so outside code can set it directly: assigning with = replaces any earlier handler,
		/// while += builds a multicast delegate that calls each subscriber in order.
		/// </summary>
		public DAccEvents_OnDeleteStoredImsResultEventHandler m_OnDeleteStoredImsResultDelegate = null;

		/// <summary>
		/// Used only by OnParticipantJoined below; the same one-field-per-method pairing holds for
		/// every handler field in this class.
		/// </summary>
		public DAccEvents_OnParticipantJoinedEventHandler m_OnParticipantJoinedDelegate = null;

		public DAccEvents_OnParticipantChangeEventHandler m_OnParticipantChangeDelegate = null;

		public DAccEvents_OnParticipantLeftEventHandler m_OnParticipantLeftDelegate = null;

		public DAccEvents_OnInviteResultEventHandler m_OnInviteResultDelegate = null;

		public DAccEvents_OnEjectResultEventHandler m_OnEjectResultDelegate = null;

		public DAccEvents_BeforeImSendEventHandler m_BeforeImSendDelegate = null;

		public DAccEvents_OnImSentEventHandler m_OnImSentDelegate = null;

		public DAccEvents_OnImSendResultEventHandler m_OnImSendResultDelegate = null;

		public DAccEvents_BeforeImReceivedEventHandler m_BeforeImReceivedDelegate = null;

		public DAccEvents_OnImReceivedEventHandler m_OnImReceivedDelegate = null;

		public DAccEvents_OnLocalImReceivedEventHandler m_OnLocalImReceivedDelegate = null;

		public DAccEvents_OnInputStateChangeEventHandler m_OnInputStateChangeDelegate = null;

		public DAccEvents_OnEmbedDownloadProgressEventHandler m_OnEmbedDownloadProgressDelegate = null;

		public DAccEvents_OnEmbedDownloadCompleteEventHandler m_OnEmbedDownloadCompleteDelegate = null;

		public DAccEvents_OnEmbedUploadProgressEventHandler m_OnEmbedUploadProgressDelegate = null;

		public DAccEvents_OnEmbedUploadCompleteEventHandler m_OnEmbedUploadCompleteDelegate = null;

		public DAccEvents_OnRateLimitStateChangeEventHandler m_OnRateLimitStateChangeDelegate = null;

		public DAccEvents_OnNewFileXferEventHandler m_OnNewFileXferDelegate = null;

		public DAccEvents_OnFileXferProgressEventHandler m_OnFileXferProgressDelegate = null;

		public DAccEvents_OnFileXferCollisionEventHandler m_OnFileXferCollisionDelegate = null;

		public DAccEvents_OnFileXferCompleteEventHandler m_OnFileXferCompleteDelegate = null;

		public DAccEvents_OnFileXferSessionCompleteEventHandler m_OnFileXferSessionCompleteDelegate = null;

		/// <summary>
		/// Used by OnFileSharingRequestListingResult; each callback has its own delegate type, so a
		/// handler must match that callback's exact parameter list.
		/// </summary>
		public DAccEvents_OnFileSharingRequestListingResultEventHandler m_OnFileSharingRequestListingResultDelegate = null;

		public DAccEvents_OnFileSharingRequestXferResultEventHandler m_OnFileSharingRequestXferResultDelegate = null;

		public DAccEvents_OnAvStreamStateChangeEventHandler m_OnAvStreamStateChangeDelegate = null;

		public DAccEvents_OnAvManagerChangeEventHandler m_OnAvManagerChangeDelegate = null;

		public DAccEvents_OnAudioLevelChangeEventHandler m_OnAudioLevelChangeDelegate = null;

		public DAccEvents_OnSoundEffectReceivedEventHandler m_OnSoundEffectReceivedDelegate = null;

		public DAccEvents_OnCustomSendResultEventHandler m_OnCustomSendResultDelegate = null;

		public DAccEvents_OnCustomDataReceivedEventHandler m_OnCustomDataReceivedDelegate = null;

		public DAccEvents_OnRequestSummariesResultEventHandler m_OnRequestSummariesResultDelegate = null;

		public DAccEvents_OnDeliverStoredImsResultEventHandler m_OnDeliverStoredImsResultDelegate = null;

		/// <summary>
		/// Used by OnStateChange, which forwards the session, its new AccSessionState and an
		/// AccResult.
		/// </summary>
		public DAccEvents_OnStateChangeEventHandler m_OnStateChangeDelegate = null;

		public DAccEvents_OnSessionChangeEventHandler m_OnSessionChangeDelegate = null;

		public DAccEvents_OnIdleStateChangeEventHandler m_OnIdleStateChangeDelegate = null;

		public DAccEvents_OnInstanceChangeEventHandler m_OnInstanceChangeDelegate = null;

		public DAccEvents_OnLookupUsersResultEventHandler m_OnLookupUsersResultDelegate = null;

		public DAccEvents_OnSearchDirectoryResultEventHandler m_OnSearchDirectoryResultDelegate = null;

		public DAccEvents_OnSendInviteMailResultEventHandler m_OnSendInviteMailResultDelegate = null;

		public DAccEvents_OnRequestServiceResultEventHandler m_OnRequestServiceResultDelegate = null;

		public DAccEvents_OnConfirmAccountResultEventHandler m_OnConfirmAccountResultDelegate = null;

		public DAccEvents_OnReportUserResultEventHandler m_OnReportUserResultDelegate = null;

		public DAccEvents_OnAlertReceivedEventHandler m_OnAlertReceivedDelegate = null;

		public DAccEvents_OnPreferenceResultEventHandler m_OnPreferenceResultDelegate = null;

		public DAccEvents_OnPreferenceChangeEventHandler m_OnPreferenceChangeDelegate = null;

		public DAccEvents_OnPreferenceInvalidEventHandler m_OnPreferenceInvalidDelegate = null;

		public DAccEvents_OnPluginChangeEventHandler m_OnPluginChangeDelegate = null;

		public DAccEvents_OnPluginUninstallEventHandler m_OnPluginUninstallDelegate = null;

		public DAccEvents_OnBartItemRequestPropertyResultEventHandler m_OnBartItemRequestPropertyResultDelegate = null;

		public DAccEvents_OnUserRequestPropertyResultEventHandler m_OnUserRequestPropertyResultDelegate = null;

		public DAccEvents_OnGroupAddedEventHandler m_OnGroupAddedDelegate = null;

		public DAccEvents_OnGroupRemovedEventHandler m_OnGroupRemovedDelegate = null;

		public DAccEvents_OnGroupMovedEventHandler m_OnGroupMovedDelegate = null;

		public DAccEvents_OnBuddyAddedEventHandler m_OnBuddyAddedDelegate = null;

		public DAccEvents_OnBuddyRemovedEventHandler m_OnBuddyRemovedDelegate = null;

		public DAccEvents_OnBuddyMovedEventHandler m_OnBuddyMovedDelegate = null;

		public DAccEvents_OnBuddyListChangeEventHandler m_OnBuddyListChangeDelegate = null;

		public DAccEvents_OnGroupChangeEventHandler m_OnGroupChangeDelegate = null;

		public DAccEvents_OnUserChangeEventHandler m_OnUserChangeDelegate = null;

		/// <summary>
		/// The begin and end handlers are kept in separate fields and are set and called
		/// independently of each other.
		/// </summary>
		public DAccEvents_OnChangesBeginEventHandler m_OnChangesBeginDelegate = null;

		public DAccEvents_OnChangesEndEventHandler m_OnChangesEndDelegate = null;

		public DAccEvents_OnNewSecondarySessionEventHandler m_OnNewSecondarySessionDelegate = null;

		public DAccEvents_OnSecondarySessionStateChangeEventHandler m_OnSecondarySessionStateChangeDelegate = null;

		public DAccEvents_OnSecondarySessionChangeEventHandler m_OnSecondarySessionChangeDelegate = null;

		/// <summary>
		/// Starts at 0; no method of this class reads or changes it, so any value here is set and
		/// used by outside code.
		/// </summary>
		public int m_dwCookie = 0;

		/// <summary>
		/// Every forwarding method follows this pattern: when the field is null the call returns at
		/// once and the event is dropped; otherwise the delegate runs on the caller's thread before
		/// this method returns, and any exception it throws propagates back to the caller.
		/// </summary>
		public void OnDeleteStoredImsResult(AccSession a, int b, AccResult c)
		{
			if (m_OnDeleteStoredImsResultDelegate != null)
			{
				m_OnDeleteStoredImsResultDelegate(a, b, c);
			}
		}

		public void OnParticipantJoined(AccSession a, IAccSecondarySession b, IAccParticipant c)
		{
			if (m_OnParticipantJoinedDelegate != null)
			{
				m_OnParticipantJoinedDelegate(a, b, c);
			}
		}

		/// <summary>
		/// Both IAccParticipant arguments are passed on in their original order as c and d, so the
		/// handler must tell them apart by position.
		/// </summary>
		public void OnParticipantChange(AccSession a, IAccSecondarySession b, IAccParticipant c, IAccParticipant d, AccParticipantProp e)
		{
			if (m_OnParticipantChangeDelegate != null)
			{
				m_OnParticipantChangeDelegate(a, b, c, d, e);
			}
		}

		/// <summary>
		/// The AccResult and the two strings are forwarded unchanged; nothing here checks the
		/// strings for null or empty.
		/// </summary>
		public void OnParticipantLeft(AccSession a, IAccSecondarySession b, IAccParticipant c, AccResult d, string e, string f)
		{
			if (m_OnParticipantLeftDelegate != null)
			{
				m_OnParticipantLeftDelegate(a, b, c, d, e, f);
			}
		}

		/// <summary>
		/// The string and int arguments pass straight through; no lookup or conversion happens
		/// here.
		/// </summary>
		public void OnInviteResult(AccSession a, IAccSecondarySession b, string c, int d, AccResult e)
		{
			if (m_OnInviteResultDelegate != null)
			{
				m_OnInviteResultDelegate(a, b, c, d, e);
			}
		}

		public void OnEjectResult(AccSession a, IAccSecondarySession b, string c, int d, AccResult e)
		{
			if (m_OnEjectResultDelegate != null)
			{
				m_OnEjectResultDelegate(a, b, c, d, e);
			}
		}

		/// <summary>
		/// The IAccIm reference reaches the handler as the same object the caller passed, not a
		/// copy made here, and the method returns only after the handler has finished.
		/// </summary>
		public void BeforeImSend(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d)
		{
			if (m_BeforeImSendDelegate != null)
			{
				m_BeforeImSendDelegate(a, b, c, d);
			}
		}

		public void OnImSent(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d)
		{
			if (m_OnImSentDelegate != null)
			{
				m_OnImSentDelegate(a, b, c, d);
			}
		}

		public void OnImSendResult(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d, AccResult e)
		{
			if (m_OnImSendResultDelegate != null)
			{
				m_OnImSendResultDelegate(a, b, c, d, e);
			}
		}

		/// <summary>
		/// Same pass-through as BeforeImSend; this method and OnImReceived use separate fields, so
		/// a handler may be attached to one without the other.
		/// </summary>
		public void BeforeImReceived(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d)
		{
			if (m_BeforeImReceivedDelegate != null)
			{
				m_BeforeImReceivedDelegate(a, b, c, d);
			}
		}

		public void OnImReceived(AccSession a, IAccImSession b, IAccParticipant c, IAccIm d)
		{
			if (m_OnImReceivedDelegate != null)
			{
				m_OnImReceivedDelegate(a, b, c, d);
			}
		}

		/// <summary>
		/// Takes three arguments, with no participant, and forwards exactly those three.
		/// </summary>
		public void OnLocalImReceived(AccSession a, IAccImSession b, IAccIm c)
		{
			if (m_OnLocalImReceivedDelegate != null)
			{
				m_OnLocalImReceivedDelegate(a, b, c);
			}
		}

		public void OnInputStateChange(AccSession a, IAccImSession b, string c, AccImInputState d)
		{
			if (m_OnInputStateChangeDelegate != null)
			{
				m_OnInputStateChangeDelegate(a, b, c, d);
			}
		}

		/// <summary>
		/// The IAccStream argument is handed on as received; this helper does not read from it or
		/// track download progress itself.
		/// </summary>
		public void OnEmbedDownloadProgress(AccSession a, IAccImSession b, IAccIm c, string d, IAccStream e)
		{
			if (m_OnEmbedDownloadProgressDelegate != null)
			{
				m_OnEmbedDownloadProgressDelegate(a, b, c, d, e);
			}
		}

		public void OnEmbedDownloadComplete(AccSession a, IAccImSession b, IAccIm c)
		{
			if (m_OnEmbedDownloadCompleteDelegate != null)
			{
				m_OnEmbedDownloadCompleteDelegate(a, b, c);
			}
		}

		/// <summary>
		/// Upload progress uses the same five parameters as download progress but is dispatched
		/// through its own separate field.
		/// </summary>
		public void OnEmbedUploadProgress(AccSession a, IAccImSession b, IAccIm c, string d, IAccStream e)
		{
			if (m_OnEmbedUploadProgressDelegate != null)
			{
				m_OnEmbedUploadProgressDelegate(a, b, c, d, e);
			}
		}

		public void OnEmbedUploadComplete(AccSession a, IAccImSession b, IAccIm c)
		{
			if (m_OnEmbedUploadCompleteDelegate != null)
			{
				m_OnEmbedUploadCompleteDelegate(a, b, c);
			}
		}

		/// <summary>
		/// The AccRateState value passes through unchanged; no rate state is kept in this helper.
		/// </summary>
		public void OnRateLimitStateChange(AccSession a, IAccImSession b, AccRateState c)
		{
			if (m_OnRateLimitStateChangeDelegate != null)
			{
				m_OnRateLimitStateChangeDelegate(a, b, c);
			}
		}

		public void OnNewFileXfer(AccSession a, IAccFileXferSession b, IAccFileXfer c)
		{
			if (m_OnNewFileXferDelegate != null)
			{
				m_OnNewFileXferDelegate(a, b, c);
			}
		}

		public void OnFileXferProgress(AccSession a, IAccFileXferSession b, IAccFileXfer c)
		{
			if (m_OnFileXferProgressDelegate != null)
			{
				m_OnFileXferProgressDelegate(a, b, c);
			}
		}

		public void OnFileXferCollision(AccSession a, IAccFileXferSession b, IAccFileXfer c)
		{
			if (m_OnFileXferCollisionDelegate != null)
			{
				m_OnFileXferCollisionDelegate(a, b, c);
			}
		}

		/// <summary>
		/// Per-transfer completion, carrying the IAccFileXfer and its AccResult; session-wide
		/// completion arrives separately through OnFileXferSessionComplete.
		/// </summary>
		public void OnFileXferComplete(AccSession a, IAccFileXferSession b, IAccFileXfer c, AccResult d)
		{
			if (m_OnFileXferCompleteDelegate != null)
			{
				m_OnFileXferCompleteDelegate(a, b, c, d);
			}
		}

		/// <summary>
		/// Has no IAccFileXfer argument, only the session and an AccResult, and fires a different
		/// field from per-file completion.
		/// </summary>
		public void OnFileXferSessionComplete(AccSession a, IAccFileXferSession b, AccResult c)
		{
			if (m_OnFileXferSessionCompleteDelegate != null)
			{
				m_OnFileXferSessionCompleteDelegate(a, b, c);
			}
		}

		public void OnFileSharingRequestListingResult(AccSession a, IAccFileSharingSession b, IAccFileSharingItem c, int d, AccResult e)
		{
			if (m_OnFileSharingRequestListingResultDelegate != null)
			{
				m_OnFileSharingRequestListingResultDelegate(a, b, c, d, e);
			}
		}

		/// <summary>
		/// The file-sharing session, the transfer session, the int and the transfer object are
		/// forwarded as positions b through e.
		/// </summary>
		public void OnFileSharingRequestXferResult(AccSession a, IAccFileSharingSession b, IAccFileXferSession c, int d, IAccFileXfer e)
		{
			if (m_OnFileSharingRequestXferResultDelegate != null)
			{
				m_OnFileSharingRequestXferResultDelegate(a, b, c, d, e);
			}
		}

		/// <summary>
		/// Six arguments, two of them enums, are forwarded unchanged; this method does no filtering
		/// by stream type or state.
		/// </summary>
		public void OnAvStreamStateChange(AccSession a, IAccAvSession b, string c, AccAvStreamType d, AccSecondarySessionState e, AccResult f)
		{
			if (m_OnAvStreamStateChangeDelegate != null)
			{
				m_OnAvStreamStateChangeDelegate(a, b, c, d, e, f);
			}
		}

		public void OnAvManagerChange(AccSession a, IAccAvManager b, AccAvManagerProp c, AccResult d)
		{
			if (m_OnAvManagerChangeDelegate != null)
			{
				m_OnAvManagerChangeDelegate(a, b, c, d);
			}
		}

		/// <summary>
		/// The int level is passed on as is, with no scaling or range check.
		/// </summary>
		public void OnAudioLevelChange(AccSession a, IAccAvSession b, string c, int d)
		{
			if (m_OnAudioLevelChangeDelegate != null)
			{
				m_OnAudioLevelChangeDelegate(a, b, c, d);
			}
		}

		public void OnSoundEffectReceived(AccSession a, IAccAvSession b, string c, string d)
		{
			if (m_OnSoundEffectReceivedDelegate != null)
			{
				m_OnSoundEffectReceivedDelegate(a, b, c, d);
			}
		}

		public void OnCustomSendResult(AccSession a, IAccCustomSession b, IAccParticipant c, IAccIm d, AccResult e)
		{
			if (m_OnCustomSendResultDelegate != null)
			{
				m_OnCustomSendResultDelegate(a, b, c, d, e);
			}
		}

		public void OnCustomDataReceived(AccSession a, IAccCustomSession b, IAccParticipant c, IAccIm d)
		{
			if (m_OnCustomDataReceivedDelegate != null)
			{
				m_OnCustomDataReceivedDelegate(a, b, c, d);
			}
		}

		/// <summary>
		/// The object argument d is passed on without being cast or inspected, so the handler must
		/// handle whatever runtime type arrives, including null.
		/// </summary>
		public void OnRequestSummariesResult(AccSession a, int b, AccResult c, object d)
		{
			if (m_OnRequestSummariesResultDelegate != null)
			{
				m_OnRequestSummariesResultDelegate(a, b, c, d);
			}
		}

		public void OnDeliverStoredImsResult(AccSession a, int b, AccResult c)
		{
			if (m_OnDeliverStoredImsResultDelegate != null)
			{
				m_OnDeliverStoredImsResultDelegate(a, b, c);
			}
		}

		/// <summary>
		/// Passes the AccSessionState and AccResult together so a handler sees both in one call.
		/// </summary>
		public void OnStateChange(AccSession a, AccSessionState b, AccResult c)
		{
			if (m_OnStateChangeDelegate != null)
			{
				m_OnStateChangeDelegate(a, b, c);
			}
		}

		public void OnSessionChange(AccSession a, AccSessionProp b)
		{
			if (m_OnSessionChangeDelegate != null)
			{
				m_OnSessionChangeDelegate(a, b);
			}
		}

		/// <summary>
		/// The int b passes straight through; its meaning is left to the handler.
		/// </summary>
		public void OnIdleStateChange(AccSession a, int b)
		{
			if (m_OnIdleStateChangeDelegate != null)
			{
				m_OnIdleStateChangeDelegate(a, b);
			}
		}

		public void OnInstanceChange(AccSession a, IAccInstance b, IAccInstance c, AccInstanceProp d)
		{
			if (m_OnInstanceChangeDelegate != null)
			{
				m_OnInstanceChangeDelegate(a, b, c, d);
			}
		}

		/// <summary>
		/// Both object arguments, b and e, are forwarded untouched in their original positions,
		/// with the int and AccResult between them.
		/// </summary>
		public void OnLookupUsersResult(AccSession a, object b, int c, AccResult d, object e)
		{
			if (m_OnLookupUsersResultDelegate != null)
			{
				m_OnLookupUsersResultDelegate(a, b, c, d, e);
			}
		}

		public void OnSearchDirectoryResult(AccSession a, int b, AccResult c, object d)
		{
			if (m_OnSearchDirectoryResultDelegate != null)
			{
				m_OnSearchDirectoryResultDelegate(a, b, c, d);
			}
		}

		public void OnSendInviteMailResult(AccSession a, int b, AccResult c)
		{
			if (m_OnSendInviteMailResultDelegate != null)
			{
				m_OnSendInviteMailResultDelegate(a, b, c);
			}
		}

		/// <summary>
		/// Forwards six arguments, ending with an object passed on uncast, in the same order as
		/// received.
		/// </summary>
		public void OnRequestServiceResult(AccSession a, int b, AccResult c, string d, int e, object f)
		{
			if (m_OnRequestServiceResultDelegate != null)
			{
				m_OnRequestServiceResultDelegate(a, b, c, d, e, f);
			}
		}

		public void OnConfirmAccountResult(AccSession a, int b, AccResult c)
		{
			if (m_OnConfirmAccountResultDelegate != null)
			{
				m_OnConfirmAccountResultDelegate(a, b, c);
			}
		}

		/// <summary>
		/// The three trailing int and AccResult values keep their positions, so swapping parameters
		/// in the handler type would silently mismatch them.
		/// </summary>
		public void OnReportUserResult(AccSession a, IAccUser b, int c, AccResult d, int e, int f)
		{
			if (m_OnReportUserResultDelegate != null)
			{
				m_OnReportUserResultDelegate(a, b, c, d, e, f);
			}
		}

		public void OnAlertReceived(AccSession a, IAccAlert b)
		{
			if (m_OnAlertReceivedDelegate != null)
			{
				m_OnAlertReceivedDelegate(a, b);
			}
		}

		/// <summary>
		/// Takes a string, an int and an object; the object value is forwarded without conversion.
		/// </summary>
		public void OnPreferenceResult(AccSession a, string b, int c, object d, AccResult e)
		{
			if (m_OnPreferenceResultDelegate != null)
			{
				m_OnPreferenceResultDelegate(a, b, c, d, e);
			}
		}

		public void OnPreferenceChange(AccSession a, string b, AccResult c)
		{
			if (m_OnPreferenceChangeDelegate != null)
			{
				m_OnPreferenceChangeDelegate(a, b, c);
			}
		}

		public void OnPreferenceInvalid(AccSession a, string b, AccResult c)
		{
			if (m_OnPreferenceInvalidDelegate != null)
			{
				m_OnPreferenceInvalidDelegate(a, b, c);
			}
		}

		/// <summary>
		/// IAccPluginInfo and the property enum pass through; uninstall notices use a separate
		/// field and method.
		/// </summary>
		public void OnPluginChange(AccSession a, IAccPluginInfo b, AccPluginInfoProp c)
		{
			if (m_OnPluginChangeDelegate != null)
			{
				m_OnPluginChangeDelegate(a, b, c);
			}
		}

		public void OnPluginUninstall(AccSession a, IAccPluginInfo b)
		{
			if (m_OnPluginUninstallDelegate != null)
			{
				m_OnPluginUninstallDelegate(a, b);
			}
		}

		/// <summary>
		/// Mirrors OnUserRequestPropertyResult below in shape, but for an IAccBartItem and its own
		/// property enum, and uses its own field.
		/// </summary>
		public void OnBartItemRequestPropertyResult(AccSession a, IAccBartItem b, AccBartItemProp c, int d, AccResult e, object f)
		{
			if (m_OnBartItemRequestPropertyResultDelegate != null)
			{
				m_OnBartItemRequestPropertyResultDelegate(a, b, c, d, e, f);
			}
		}

		public void OnUserRequestPropertyResult(AccSession a, IAccUser b, AccUserProp c, int d, AccResult e, object f)
		{
			if (m_OnUserRequestPropertyResultDelegate != null)
			{
				m_OnUserRequestPropertyResultDelegate(a, b, c, d, e, f);
			}
		}

		/// <summary>
		/// The group and its int argument are forwarded together with the AccResult; no list of
		/// groups is kept here.
		/// </summary>
		public void OnGroupAdded(AccSession a, IAccGroup b, int c, AccResult d)
		{
			if (m_OnGroupAddedDelegate != null)
			{
				m_OnGroupAddedDelegate(a, b, c, d);
			}
		}

		public void OnGroupRemoved(AccSession a, IAccGroup b, AccResult c)
		{
			if (m_OnGroupRemovedDelegate != null)
			{
				m_OnGroupRemovedDelegate(a, b, c);
			}
		}

		public void OnGroupMoved(AccSession a, IAccGroup b, int c, int d, AccResult e)
		{
			if (m_OnGroupMovedDelegate != null)
			{
				m_OnGroupMovedDelegate(a, b, c, d, e);
			}
		}

		public void OnBuddyAdded(AccSession a, IAccGroup b, IAccUser c, int d, AccResult e)
		{
			if (m_OnBuddyAddedDelegate != null)
			{
				m_OnBuddyAddedDelegate(a, b, c, d, e);
			}
		}

		public void OnBuddyRemoved(AccSession a, IAccGroup b, IAccUser c, AccResult d)
		{
			if (m_OnBuddyRemovedDelegate != null)
			{
				m_OnBuddyRemovedDelegate(a, b, c, d);
			}
		}

		/// <summary>
		/// The largest callback, with seven arguments: a user, two group-and-int pairs and a
		/// result, forwarded strictly by position.
		/// </summary>
		public void OnBuddyMoved(AccSession a, IAccUser b, IAccGroup c, int d, IAccGroup e, int f, AccResult g)
		{
			if (m_OnBuddyMovedDelegate != null)
			{
				m_OnBuddyMovedDelegate(a, b, c, d, e, f, g);
			}
		}

		/// <summary>
		/// Forwards the IAccBuddyList and the changed property; nothing here reads the list.
		/// </summary>
		public void OnBuddyListChange(AccSession a, IAccBuddyList b, AccBuddyListProp c)
		{
			if (m_OnBuddyListChangeDelegate != null)
			{
				m_OnBuddyListChangeDelegate(a, b, c);
			}
		}

		public void OnGroupChange(AccSession a, IAccGroup b, AccGroupProp c)
		{
			if (m_OnGroupChangeDelegate != null)
			{
				m_OnGroupChangeDelegate(a, b, c);
			}
		}

		/// <summary>
		/// Like OnParticipantChange, this passes two objects of the same type in positions b and c.
		/// </summary>
		public void OnUserChange(AccSession a, IAccUser b, IAccUser c, AccUserProp d, AccResult e)
		{
			if (m_OnUserChangeDelegate != null)
			{
				m_OnUserChangeDelegate(a, b, c, d, e);
			}
		}

		/// <summary>
		/// OnChangesBegin and OnChangesEnd are independent: this helper keeps no state between
		/// them, so nothing here checks that an end follows a begin or that the two are balanced.
		/// </summary>
		public void OnChangesBegin(AccSession a)
		{
			if (m_OnChangesBeginDelegate != null)
			{
				m_OnChangesBeginDelegate(a);
			}
		}

		public void OnChangesEnd(AccSession a)
		{
			if (m_OnChangesEndDelegate != null)
			{
				m_OnChangesEndDelegate(a);
			}
		}

		/// <summary>
		/// Hands on the new secondary session and its int argument; the session is not stored or
		/// tracked here.
		/// </summary>
		public void OnNewSecondarySession(AccSession a, IAccSecondarySession b, int c)
		{
			if (m_OnNewSecondarySessionDelegate != null)
			{
				m_OnNewSecondarySessionDelegate(a, b, c);
			}
		}

		/// <summary>
		/// State changes for secondary sessions forward the session, its new
		/// AccSecondarySessionState and an AccResult.
		/// </summary>
		public void OnSecondarySessionStateChange(AccSession a, IAccSecondarySession b, AccSecondarySessionState c, AccResult d)
		{
			if (m_OnSecondarySessionStateChangeDelegate != null)
			{
				m_OnSecondarySessionStateChangeDelegate(a, b, c, d);
			}
		}

		/// <summary>
		/// Same argument shape as OnNewSecondarySession but dispatched through its own field.
		/// </summary>
		public void OnSecondarySessionChange(AccSession a, IAccSecondarySession b, int c)
		{
			if (m_OnSecondarySessionChangeDelegate != null)
			{
				m_OnSecondarySessionChangeDelegate(a, b, c);
			}
		}

		/// <summary>
		/// Internal, so only code in the same assembly can create the helper; it starts with every
		/// handler null and the cookie at 0.
		/// </summary>
		internal DAccEvents_SinkHelper()
		{
		}
	}
}
