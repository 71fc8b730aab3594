/*
 * Declares a COM-imported call-control class and the managed plumbing that turns its
 * connection-point callbacks into .NET events. Calls on GaldeviaHeadsetInterfaceClass go to the
 * COM object through bodies the runtime supplies. Callbacks travel the other way: the COM source
 * calls an _IGaldeviaHeadsetInterfaceEvents_SinkHelper, which forwards to whatever delegate it
 * holds. _IGaldeviaHeadsetInterfaceEvents_EventProvider owns those sinks, making and advising one
 * per added handler on a connection point it looks up on the first add, and keeping them all in
 * one list shared by its ten events. Removing the last sink of any kind releases the connection
 * point, so the next add looks it up again; all provider state is changed under a lock on the
 * provider instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace HeadSetInterfaceLib
{
	/// <summary>
	/// ComImport with the Guid makes constructing this class create the COM object registered under
	/// that class id. ComSourceInterfaces names the outgoing interface whose callbacks surface as
	/// the events below. ClassInterface None means no extra class interface is generated for it.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("HeadSetInterfaceLib._IGaldeviaHeadsetInterfaceEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("DBF9752A-B1DA-40D4-9C8D-C7CC9D4196E1")]
	public class GaldeviaHeadsetInterfaceClass : IGaldeviaHeadsetInterface, GaldeviaHeadsetInterface, _IGaldeviaHeadsetInterfaceEvents_Event
	{
		/// <summary>
		/// Each extern InternalCall method has no managed body; the runtime forwards the call to
		/// the matching member of the COM object. DispId gives the dispatch number used when the
		/// member is reached late-bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern void Register();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		public virtual extern void Unregister();

		/// <summary>
		/// The number is marshaled in as a BSTR, and the connection id comes back through the out
		/// parameter; the call methods below and most callbacks use a short id of the same type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		public virtual extern void MakeCall([In, MarshalAs(UnmanagedType.BStr)] string sNumber, out short nConnectionId);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		public virtual extern void AnswerCall([In] short nConnectionId);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		public virtual extern void HangupCall([In] short nConnectionId);

		/// <summary>
		/// The denial code is passed through as an unsigned 16-bit value, alongside the connection
		/// id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		public virtual extern void IgnoreCall([In] short nConnectionId, [In] ushort nDenialCode);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern void HoldCall([In] short nConnectionId);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		public virtual extern void UnholdCall([In] short nConnectionId);

		/// <summary>
		/// Audio and video are passed as two separate unsigned shorts, both to MuteCall and to
		/// UnmuteCall.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		public virtual extern void MuteCall([In] ushort nAudio, [In] ushort nVideo);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		public virtual extern void UnmuteCall([In] ushort nAudio, [In] ushort nVideo);

		/// <summary>
		/// The event name travels as a BSTR, like the number in MakeCall.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
		public virtual extern void BlacklistEvent([In, MarshalAs(UnmanagedType.BStr)] string sEventName);

		/// <summary>
		/// The events are extern as well; the runtime supplies their add and remove, and handlers
		/// attached here receive the callbacks of the source interface named on the class.
		/// </summary>
		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventEventHandler SessionCreatedEvent;

		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_EstablishedEventEventHandler EstablishedEvent;

		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventEventHandler IncomingSessionEvent;

		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_SessionEndedEventEventHandler SessionEndedEvent;

		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_HeldEventEventHandler HeldEvent;

		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_UnheldEventEventHandler UnheldEvent;

		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_MuteStateEventEventHandler MuteStateEvent;

		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_SessionUpdatedEventEventHandler SessionUpdatedEvent;

		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventExEventHandler SessionCreatedEventEx;

		public virtual extern event _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventExEventHandler IncomingSessionEventEx;
	}
	/// <summary>
	/// One instance backs exactly one attached handler: the provider advises it on the connection
	/// point, then fills its cookie and a single delegate field. The COM source then calls every
	/// method on every advised sink, and each sink ignores the events it holds no delegate for.
	/// FHidden keeps the type out of type-library browsers.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class _IGaldeviaHeadsetInterfaceEvents_SinkHelper : _IGaldeviaHeadsetInterfaceEvents
	{
		/// <summary>
		/// At most one of these ten delegate fields is set by the provider on a given sink; the
		/// value may itself be a multicast chain.
		/// </summary>
		public _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventEventHandler m_SessionCreatedEventDelegate;

		public _IGaldeviaHeadsetInterfaceEvents_EstablishedEventEventHandler m_EstablishedEventDelegate;

		public _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventEventHandler m_IncomingSessionEventDelegate;

		public _IGaldeviaHeadsetInterfaceEvents_SessionEndedEventEventHandler m_SessionEndedEventDelegate;

		public _IGaldeviaHeadsetInterfaceEvents_HeldEventEventHandler m_HeldEventDelegate;

		public _IGaldeviaHeadsetInterfaceEvents_UnheldEventEventHandler m_UnheldEventDelegate;

		public _IGaldeviaHeadsetInterfaceEvents_MuteStateEventEventHandler m_MuteStateEventDelegate;

		public _IGaldeviaHeadsetInterfaceEvents_SessionUpdatedEventEventHandler m_SessionUpdatedEventDelegate;

		public _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventExEventHandler m_SessionCreatedEventExDelegate;

		public _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventExEventHandler m_IncomingSessionEventExDelegate;

		/// <summary>
		/// Cookie returned by IConnectionPoint.Advise for this sink; the provider hands it back to
		/// Unadvise to detach exactly this sink. It stays 0 until Advise returns.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Called by the COM source for each session-created callback. It forwards the id to the
		/// stored delegate and does nothing when this sink was made for another event.
		/// </summary>
		public void SessionCreatedEvent(short connectionId)
		{
			if (m_SessionCreatedEventDelegate != null)
			{
				m_SessionCreatedEventDelegate(connectionId);
				return;
			}
		}

		/// <summary>
		/// Same forwarding as SessionCreatedEvent, through the established delegate.
		/// </summary>
		public void EstablishedEvent(short connectionId)
		{
			if (m_EstablishedEventDelegate != null)
			{
				m_EstablishedEventDelegate(connectionId);
				return;
			}
		}

		/// <summary>
		/// Same forwarding, through the incoming-session delegate.
		/// </summary>
		public void IncomingSessionEvent(short connectionId)
		{
			if (m_IncomingSessionEventDelegate != null)
			{
				m_IncomingSessionEventDelegate(connectionId);
				return;
			}
		}

		/// <summary>
		/// Same forwarding, through the session-ended delegate.
		/// </summary>
		public void SessionEndedEvent(short connectionId)
		{
			if (m_SessionEndedEventDelegate != null)
			{
				m_SessionEndedEventDelegate(connectionId);
				return;
			}
		}

		/// <summary>
		/// Same forwarding, through the held delegate.
		/// </summary>
		public void HeldEvent(short connectionId)
		{
			if (m_HeldEventDelegate != null)
			{
				m_HeldEventDelegate(connectionId);
				return;
			}
		}

		/// <summary>
		/// Same forwarding, through the unheld delegate.
		/// </summary>
		public void UnheldEvent(short connectionId)
		{
			if (m_UnheldEventDelegate != null)
			{
				m_UnheldEventDelegate(connectionId);
				return;
			}
		}

		/// <summary>
		/// The only callback that carries a mute state value instead of a connection id; it is
		/// handed on unchanged.
		/// </summary>
		public void MuteStateEvent(ushort muteState)
		{
			if (m_MuteStateEventDelegate != null)
			{
				m_MuteStateEventDelegate(muteState);
				return;
			}
		}

		/// <summary>
		/// Same forwarding, through the session-updated delegate.
		/// </summary>
		public void SessionUpdatedEvent(short connectionId)
		{
			if (m_SessionUpdatedEventDelegate != null)
			{
				m_SessionUpdatedEventDelegate(connectionId);
				return;
			}
		}

		/// <summary>
		/// The Ex callbacks add a bool to the connection id, and both are handed on unchanged.
		/// </summary>
		public void SessionCreatedEventEx(short connectionId, bool flag)
		{
			if (m_SessionCreatedEventExDelegate != null)
			{
				m_SessionCreatedEventExDelegate(connectionId, flag);
				return;
			}
		}

		/// <summary>
		/// Same two-argument forwarding as SessionCreatedEventEx, through the incoming-session Ex
		/// delegate.
		/// </summary>
		public void IncomingSessionEventEx(short connectionId, bool flag)
		{
			if (m_IncomingSessionEventExDelegate != null)
			{
				m_IncomingSessionEventExDelegate(connectionId, flag);
				return;
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly, namely the provider, creates sinks. Every field
		/// starts cleared, so a new sink ignores all callbacks until the provider fills one
		/// delegate.
		/// </summary>
		internal _IGaldeviaHeadsetInterfaceEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SessionCreatedEventDelegate = null;
			m_EstablishedEventDelegate = null;
			m_IncomingSessionEventDelegate = null;
			m_SessionEndedEventDelegate = null;
			m_HeldEventDelegate = null;
			m_UnheldEventDelegate = null;
			m_MuteStateEventDelegate = null;
			m_SessionUpdatedEventDelegate = null;
			m_SessionCreatedEventExDelegate = null;
			m_IncomingSessionEventExDelegate = null;
		}
	}

	/// <summary>
	/// Implements the ten events by managing connection-point sinks. Handlers added to any event
	/// share one connection point and one sink list, so the point is released only when the list
	/// becomes empty across all events, not per event.
	/// </summary>
	internal sealed class _IGaldeviaHeadsetInterfaceEvents_EventProvider : _IGaldeviaHeadsetInterfaceEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and used only by Init to look up the connection point.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Sinks currently advised, in the order their handlers were added; null before the first
		/// add and again after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null until the first add and after the last remove. The add accessors use null as the
		/// signal to call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point and starts a fresh sink list. If FindConnectionPoint
		/// fails, the exception leaves both fields as they were, so the next add tries again.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// The IID of the outgoing interface, built from raw bytes and passed by ref as
			// FindConnectionPoint requires.
			Guid riid = new Guid(new byte[16]
			{
				86, 132, 8, 7, 249, 112, 62, 68, 185, 96,
				229, 1, 111, 100, 78, 123
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			// A new list is made on each Init, replacing the null left behind by the last remove.
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventEventHandler SessionCreatedEvent
		{
			add
			{
				// Locking the provider serializes every add and remove of every event, so Init,
				// Advise and the list update happen as one step.
				Monitor.Enter(this);
				try
				{
					// Looks up the connection point on the first handler, or again after the last
					// one was removed.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// A new sink is made for each add, even when the same delegate is added twice,
					// so each add needs its own remove.
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					// Advise registers the sink with the COM source. If it throws, the sink is not
					// added to the list, but a connection point found by Init stays set.
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_SessionCreatedEventDelegate = value;
					// Keeping the sink in the list is what lets remove find its cookie later.
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					// A null list means no handler is attached, so the remove does nothing.
					if (m_aEventSinkHelpers != null)
					{
						// Count is read before any removal; the check after RemoveAt relies on
						// this value.
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								// The list only ever holds sinks, so the cast matches what add
								// stores.
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Delegate.Equals matches the same target and method, so a fresh
								// delegate built from the same method and target finds the sink.
								// Sinks made for other events hold null here and are skipped.
								if (sinkHelper.m_SessionCreatedEventDelegate != null && sinkHelper.m_SessionCreatedEventDelegate.Equals(value))
								{
									// Only the first match is removed. Example: a handler added
									// twice leaves two sinks, and one remove drops just the first.
									m_aEventSinkHelpers.RemoveAt(index);
									// Unadvise with the stored cookie tells the COM source to stop
									// calling this sink.
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									// Count was taken before RemoveAt, so count <= 1 means the
									// list is now empty. Example: SessionCreated and Held handlers
									// give a count of 2; removing Held keeps the point, and
									// removing SessionCreated next sees 1 and releases it.
									if (count <= 1)
									{
										// Releasing the runtime wrapper and nulling both fields
										// makes the next add run Init from scratch.
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								// Advances while no match is found; ending the loop without a
								// match leaves everything unchanged and throws nothing.
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same add and remove pattern as SessionCreatedEvent; these sinks carry only the
		/// established delegate.
		/// </summary>
		public event _IGaldeviaHeadsetInterfaceEvents_EstablishedEventEventHandler EstablishedEvent
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_EstablishedEventDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only sinks made for the established event can match here.
								if (sinkHelper.m_EstablishedEventDelegate != null && sinkHelper.m_EstablishedEventDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern; these sinks carry only the incoming-session delegate.
		/// </summary>
		public event _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventEventHandler IncomingSessionEvent
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_IncomingSessionEventDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only sinks made for the incoming-session event can match here.
								if (sinkHelper.m_IncomingSessionEventDelegate != null && sinkHelper.m_IncomingSessionEventDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern; these sinks carry only the session-ended delegate.
		/// </summary>
		public event _IGaldeviaHeadsetInterfaceEvents_SessionEndedEventEventHandler SessionEndedEvent
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_SessionEndedEventDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only sinks made for the session-ended event can match here.
								if (sinkHelper.m_SessionEndedEventDelegate != null && sinkHelper.m_SessionEndedEventDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern; these sinks carry only the held delegate.
		/// </summary>
		public event _IGaldeviaHeadsetInterfaceEvents_HeldEventEventHandler HeldEvent
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_HeldEventDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only sinks made for the held event can match here.
								if (sinkHelper.m_HeldEventDelegate != null && sinkHelper.m_HeldEventDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern; these sinks carry only the unheld delegate.
		/// </summary>
		public event _IGaldeviaHeadsetInterfaceEvents_UnheldEventEventHandler UnheldEvent
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_UnheldEventDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only sinks made for the unheld event can match here.
								if (sinkHelper.m_UnheldEventDelegate != null && sinkHelper.m_UnheldEventDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern for the ushort mute-state callback.
		/// </summary>
		public event _IGaldeviaHeadsetInterfaceEvents_MuteStateEventEventHandler MuteStateEvent
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_MuteStateEventDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only sinks made for the mute-state event can match here.
								if (sinkHelper.m_MuteStateEventDelegate != null && sinkHelper.m_MuteStateEventDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern; these sinks carry only the session-updated delegate.
		/// </summary>
		public event _IGaldeviaHeadsetInterfaceEvents_SessionUpdatedEventEventHandler SessionUpdatedEvent
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_SessionUpdatedEventDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only sinks made for the session-updated event can match here.
								if (sinkHelper.m_SessionUpdatedEventDelegate != null && sinkHelper.m_SessionUpdatedEventDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern for the two-argument Ex callback.
		/// </summary>
		public event _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventExEventHandler SessionCreatedEventEx
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_SessionCreatedEventExDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only sinks made for the session-created Ex event can match here.
								if (sinkHelper.m_SessionCreatedEventExDelegate != null && sinkHelper.m_SessionCreatedEventExDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern for the incoming-session Ex callback.
		/// </summary>
		public event _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventExEventHandler IncomingSessionEventEx
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = new _IGaldeviaHeadsetInterfaceEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_IncomingSessionEventExDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (index < count)
						{
							while (true)
							{
								_IGaldeviaHeadsetInterfaceEvents_SinkHelper sinkHelper = (_IGaldeviaHeadsetInterfaceEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only sinks made for the incoming-session Ex event can match
								// here; the last such removal may release the shared point.
								if (sinkHelper.m_IncomingSessionEventExDelegate != null && sinkHelper.m_IncomingSessionEventExDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The argument must implement IConnectionPointContainer, or the cast throws
		/// InvalidCastException. No lookup happens here; the first add does it.
		/// </summary>
		public _IGaldeviaHeadsetInterfaceEvents_EventProvider(object connectionPointContainer)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
		}

		/// <summary>
		/// Only suppresses finalization. Advised sinks and the connection point stay in place until
		/// their handlers are removed.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
