namespace SKYPE4COMLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Threading;
  
  internal sealed partial class _ISkypeEvents_EventProvider : _ISkypeEvents_Event, IDisposable
  {
      // Private variables
      private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
      /// <summary>
      /// Holds one sink helper per subscribed handler, shared across every event. It is null before
      /// the first add and again after the last remove, and Init allocates it only after
      /// FindConnectionPoint returns.
      /// </summary>
      private ArrayList m_aEventSinkHelpers;
      /// <summary>
      /// Non-null exactly while the provider is connected to the event source. Every add tests it
      /// to decide whether Init must run first.
      /// </summary>
      private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

      // Constructor.
      public _ISkypeEvents_EventProvider(Object RCWObject)
      {
          // The cast runs here, at construction, so an RCW that does not implement
          // IConnectionPointContainer throws InvalidCastException now rather than at the first
          // subscription.
          m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWObject;
      }

      // Set up the connection point.
      private void Init()
      {
          // Declare locals.
          System.Runtime.InteropServices.ComTypes.IConnectionPoint ConnectionPoint = null;
          Guid guid;
          // Guid(byte[]) requires exactly 16 bytes and throws ArgumentException otherwise. It
          // reads bytes 0-3 as a little-endian int and bytes 4-5 and 6-7 as little-endian shorts,
          // so the string form of the resulting Guid does not list these bytes in array order.
          byte[] tmpByteArray = new byte[16];
          
          // These bytes are the IID handed to FindConnectionPoint. Changing any one of them makes
          // the lookup fail, and then no handler for any event can be added.
          tmpByteArray[0] = 221;
          tmpByteArray[1] = 12;
          tmpByteArray[2] = 249;
          tmpByteArray[3] = 244;
          tmpByteArray[4] = 32;
          tmpByteArray[5] = 198;
          tmpByteArray[6] = 24;
          tmpByteArray[7] = 65;
          tmpByteArray[8] = 148;
          tmpByteArray[9] = 94;
          tmpByteArray[10] = 202;
          tmpByteArray[11] = 161;
          tmpByteArray[12] = 187;
          tmpByteArray[13] = 235;
          tmpByteArray[14] = 164;
          tmpByteArray[15] = 53;

          // Get the IID of the current source interface.
          guid = new Guid(tmpByteArray);

          // Find the connection point for the current source interface.
          m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ConnectionPoint);

          // Cast the connection point object to the correct COM interface.
          m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)ConnectionPoint;

          // Allocate the array that will hold the event sink helpers
          m_aEventSinkHelpers = new ArrayList();
      }

      // Add / remove methods for each method on the current source interface.
      public event _ISkypeEvents_CommandEventHandler Command { add
      {
          _ISkypeEvents_CommandEventHandler handler = value;
          // Every add and remove on this provider locks on the instance itself, including the lazy
          // Init, so two first subscriptions racing each other cannot both create a connection
          // point. Outside code that locks on the same instance blocks them as well.
          Monitor.Enter(this);
          // The matching Exit sits in finally, so an exception from Init or Advise never leaves
          // the lock held.
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Each handler gets its own sink helper and its own Advise call, so N handlers mean
              // N connections and N cookies. Adding the same handler twice makes two connections,
              // and each needs its own remove.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_CommandDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              // Runs on both the normal path and the exception path, so a failed subscription
              // never leaves the provider locked.
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes at most one helper whose m_CommandDelegate equals handler, the first one found in
      /// list order. Removing a handler that was never added, or removing before any add, leaves
      /// everything unchanged.
      /// </summary>
      remove
      {
          _ISkypeEvents_CommandEventHandler handler = value;
          // Takes the same lock as every add, so the list and the connection point are never
          // changed halfway through by another thread.
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // One list holds the helpers for every event, so the null test on
                  // m_CommandDelegate skips helpers created by the other add methods. Delegate
                  // Equals compares target and method, so a new delegate for the same method and
                  // target still matches. count is read once, and that stays valid only because
                  // the loop breaks right after RemoveAt.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_CommandDelegate != null && EvHelper.m_CommandDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // count == 1 means the helper just removed was the last one for any
                              // event. The connection point is released only after that helper's
                              // own Unadvise, and the next add of any event runs Init again.
                              m_ConnectionPoint = null;
                              // With the list null, later removes return straight away until an
                              // add runs Init again.
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
                      }
                  }
              }
          }
          finally
          {
              // Releases the lock even when Unadvise or ReleaseComObject throws.
              Monitor.Exit(this);
          }
      }
      }
      /// <summary>
      /// Subscribes handler to Reply through a new helper with only m_ReplyDelegate set.
      /// </summary>
      public event _ISkypeEvents_ReplyEventHandler Reply { add
      {
          _ISkypeEvents_ReplyEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // If Advise throws, nothing is added to the list, though a connection point that
              // Init has just created stays in place.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_ReplyDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes one matching Reply helper. A handler that is not found is ignored.
      /// </summary>
      remove
      {
          _ISkypeEvents_ReplyEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The null test on m_ReplyDelegate limits the match to helpers created by
                  // add_Reply.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_ReplyDelegate != null && EvHelper.m_ReplyDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // This runs only when the Reply helper was the last helper for any
                              // event.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to Error. Each call opens a separate connection, even for a handler
      /// that is already subscribed.
      /// </summary>
      public event _ISkypeEvents_ErrorEventHandler Error { add
      {
          _ISkypeEvents_ErrorEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The cookie returned here is the only handle remove_Error has for closing this
              // connection.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_ErrorDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first helper whose m_ErrorDelegate equals handler. If none matches, it does
      /// nothing.
      /// </summary>
      remove
      {
          _ISkypeEvents_ErrorEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Helpers for other events keep m_ErrorDelegate null, so the null test skips
                  // them.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_ErrorDelegate != null && EvHelper.m_ErrorDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The connection point is dropped only after the last helper, of any
                              // event, is gone.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to AttachmentStatus. Init runs only if no connection point exists yet.
      /// </summary>
      public event _ISkypeEvents_AttachmentStatusEventHandler AttachmentStatus { add
      {
          _ISkypeEvents_AttachmentStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Advise comes before the helper is stored, so a failed Advise adds no entry to the
              // list.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_AttachmentStatusDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes one AttachmentStatus subscription per call, even when the same handler was added
      /// more than once.
      /// </summary>
      remove
      {
          _ISkypeEvents_AttachmentStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Breaking after the first match keeps the cached count from indexing past the
                  // shortened list.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_AttachmentStatusDelegate != null && EvHelper.m_AttachmentStatusDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // After this, the next add for any event runs Init again and looks
                              // up a new connection point.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to ConnectionStatus through its own sink helper and cookie.
      /// </summary>
      public event _ISkypeEvents_ConnectionStatusEventHandler ConnectionStatus { add
      {
          _ISkypeEvents_ConnectionStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // On failure nothing has been stored in the list yet, and the lock is released in
              // finally.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_ConnectionStatusDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Unsubscribes one ConnectionStatus handler. Calling it when the list is null does nothing.
      /// </summary>
      remove
      {
          _ISkypeEvents_ConnectionStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Only helpers with m_ConnectionStatusDelegate set can match, since the list is
                  // shared by every event.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_ConnectionStatusDelegate != null && EvHelper.m_ConnectionStatusDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Unadvise for this helper has already run, so releasing the
                              // connection point here strands no cookie.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to UserStatus. A handler added twice needs two removes.
      /// </summary>
      public event _ISkypeEvents_UserStatusEventHandler UserStatus { add
      {
          _ISkypeEvents_UserStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // A failure here leaves the list unchanged.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_UserStatusDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first UserStatus helper whose delegate equals handler.
      /// </summary>
      remove
      {
          _ISkypeEvents_UserStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The loop stops at the first match, so duplicate registrations of the same
                  // handler are removed one per call.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_UserStatusDelegate != null && EvHelper.m_UserStatusDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // count == 1 here means the whole shared list is now empty, not just
                              // the UserStatus entries.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to OnlineStatus with a dedicated sink helper.
      /// </summary>
      public event _ISkypeEvents_OnlineStatusEventHandler OnlineStatus { add
      {
          _ISkypeEvents_OnlineStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The connection point hands back a cookie that stays with this helper until it is
              // removed.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_OnlineStatusDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes one OnlineStatus subscription, or nothing if handler is not found.
      /// </summary>
      remove
      {
          _ISkypeEvents_OnlineStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The null test keeps helpers of other events out of the comparison.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_OnlineStatusDelegate != null && EvHelper.m_OnlineStatusDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The list is nulled together with the connection point, so both are
                              // rebuilt by the next Init.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to CallStatus. Init is skipped while a connection point already exists.
      /// </summary>
      public event _ISkypeEvents_CallStatusEventHandler CallStatus { add
      {
          _ISkypeEvents_CallStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Each CallStatus subscription gets a separate connection on the event source.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_CallStatusDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes at most one CallStatus helper per call.
      /// </summary>
      remove
      {
          _ISkypeEvents_CallStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Only entries with m_CallStatusDelegate set are compared against handler.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_CallStatusDelegate != null && EvHelper.m_CallStatusDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Releasing here happens only after every event's handlers have been
                              // removed.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to CallHistory through a new sink helper.
      /// </summary>
      public event _ISkypeEvents_CallHistoryEventHandler CallHistory { add
      {
          _ISkypeEvents_CallHistoryEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // If this throws, no helper is listed and finally still releases the lock.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_CallHistoryDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first CallHistory helper that matches. Unknown handlers are ignored.
      /// </summary>
      remove
      {
          _ISkypeEvents_CallHistoryEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // count is fixed before the loop, which is safe only because of the break after
                  // RemoveAt.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_CallHistoryDelegate != null && EvHelper.m_CallHistoryDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The last removal for any event tears down the connection point.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to Mute. Adding it twice yields two independent connections.
      /// </summary>
      public event _ISkypeEvents_MuteEventHandler Mute { add
      {
          _ISkypeEvents_MuteEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The cookie ties this helper to its own connection.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_MuteDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Unsubscribes one Mute handler. A null list means nothing is subscribed, and the call
      /// returns.
      /// </summary>
      remove
      {
          _ISkypeEvents_MuteEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Helpers for other events carry a null m_MuteDelegate and are skipped.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_MuteDelegate != null && EvHelper.m_MuteDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Only reached when this Mute helper was the final entry in the
                              // shared list.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to MessageStatus with its own sink helper and cookie.
      /// </summary>
      public event _ISkypeEvents_MessageStatusEventHandler MessageStatus { add
      {
          _ISkypeEvents_MessageStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Nothing is listed unless Advise succeeds.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_MessageStatusDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes one MessageStatus subscription per call.
      /// </summary>
      remove
      {
          _ISkypeEvents_MessageStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The match uses delegate equality, so an equivalent delegate removes the stored
                  // one.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_MessageStatusDelegate != null && EvHelper.m_MessageStatusDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The next add of any event looks the connection point up again.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to MessageHistory. Init runs on the first add of any event.
      /// </summary>
      public event _ISkypeEvents_MessageHistoryEventHandler MessageHistory { add
      {
          _ISkypeEvents_MessageHistoryEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The connection point issues a separate cookie for every helper.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_MessageHistoryDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first matching MessageHistory helper, if there is one.
      /// </summary>
      remove
      {
          _ISkypeEvents_MessageHistoryEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The null test confines the search to MessageHistory helpers.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_MessageHistoryDelegate != null && EvHelper.m_MessageHistoryDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The connection point is released only when no helper of any event
                              // remains.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to AutoAway through a dedicated helper.
      /// </summary>
      public event _ISkypeEvents_AutoAwayEventHandler AutoAway { add
      {
          _ISkypeEvents_AutoAwayEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // If Advise fails, the list keeps its previous contents.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_AutoAwayDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes one AutoAway subscription. A handler that is not found changes nothing.
      /// </summary>
      remove
      {
          _ISkypeEvents_AutoAwayEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The loop stops after the first match, so only one duplicate goes per call.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_AutoAwayDelegate != null && EvHelper.m_AutoAwayDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The list and the connection point are cleared together here.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to CallDtmfReceived with its own connection.
      /// </summary>
      public event _ISkypeEvents_CallDtmfReceivedEventHandler CallDtmfReceived { add
      {
          _ISkypeEvents_CallDtmfReceivedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The cookie stored below is what remove_CallDtmfReceived passes to Unadvise.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_CallDtmfReceivedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first CallDtmfReceived helper equal to handler.
      /// </summary>
      remove
      {
          _ISkypeEvents_CallDtmfReceivedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Helpers for other events are skipped because this delegate field is null on
                  // them.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_CallDtmfReceivedDelegate != null && EvHelper.m_CallDtmfReceivedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Reached only when this was the last helper across all events.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to VoicemailStatus. Repeated adds of the same handler stack up.
      /// </summary>
      public event _ISkypeEvents_VoicemailStatusEventHandler VoicemailStatus { add
      {
          _ISkypeEvents_VoicemailStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // A failure here leaves no entry in the list.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_VoicemailStatusDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Unsubscribes one VoicemailStatus handler, or does nothing if none matches.
      /// </summary>
      remove
      {
          _ISkypeEvents_VoicemailStatusEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The break after RemoveAt keeps the cached count from running past the end.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_VoicemailStatusDelegate != null && EvHelper.m_VoicemailStatusDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The next subscription of any event starts from Init again.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to ApplicationConnecting with a fresh sink helper.
      /// </summary>
      public event _ISkypeEvents_ApplicationConnectingEventHandler ApplicationConnecting { add
      {
          _ISkypeEvents_ApplicationConnectingEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Each ApplicationConnecting subscription opens its own connection.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_ApplicationConnectingDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes at most one ApplicationConnecting helper per call.
      /// </summary>
      remove
      {
          _ISkypeEvents_ApplicationConnectingEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The null test skips helpers that belong to other events.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_ApplicationConnectingDelegate != null && EvHelper.m_ApplicationConnectingDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The connection point is dropped only once every helper is gone.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to ApplicationStreams. Init runs only when no connection point exists.
      /// </summary>
      public event _ISkypeEvents_ApplicationStreamsEventHandler ApplicationStreams { add
      {
          _ISkypeEvents_ApplicationStreamsEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The helper is listed only after Advise succeeds.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_ApplicationStreamsDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first ApplicationStreams helper that matches handler.
      /// </summary>
      remove
      {
          _ISkypeEvents_ApplicationStreamsEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Delegate equality lets an equivalent delegate instance match the stored one.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_ApplicationStreamsDelegate != null && EvHelper.m_ApplicationStreamsDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Only reached when the shared list held just this helper.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to ApplicationDatagram through its own helper and cookie.
      /// </summary>
      public event _ISkypeEvents_ApplicationDatagramEventHandler ApplicationDatagram { add
      {
          _ISkypeEvents_ApplicationDatagramEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // If this throws, the lock is still released and no helper is listed.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_ApplicationDatagramDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Unsubscribes one ApplicationDatagram handler. A handler that is not found is ignored.
      /// </summary>
      remove
      {
          _ISkypeEvents_ApplicationDatagramEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Only entries with m_ApplicationDatagramDelegate set are compared.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_ApplicationDatagramDelegate != null && EvHelper.m_ApplicationDatagramDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The list and the connection point are rebuilt together by the next
                              // Init.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to ApplicationSending. A duplicate add makes a second connection.
      /// </summary>
      public event _ISkypeEvents_ApplicationSendingEventHandler ApplicationSending { add
      {
          _ISkypeEvents_ApplicationSendingEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The cookie from this call identifies the connection to close on removal.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_ApplicationSendingDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes one ApplicationSending subscription per call.
      /// </summary>
      remove
      {
          _ISkypeEvents_ApplicationSendingEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The loop exits on the first match, so the stale count is never used after
                  // RemoveAt.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_ApplicationSendingDelegate != null && EvHelper.m_ApplicationSendingDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The connection point is torn down only after the last helper of
                              // any event is removed.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to ApplicationReceiving with a dedicated sink helper.
      /// </summary>
      public event _ISkypeEvents_ApplicationReceivingEventHandler ApplicationReceiving { add
      {
          _ISkypeEvents_ApplicationReceivingEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // A failed Advise leaves the list as it was.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_ApplicationReceivingDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first matching ApplicationReceiving helper, if there is one.
      /// </summary>
      remove
      {
          _ISkypeEvents_ApplicationReceivingEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The null test restricts matching to ApplicationReceiving helpers.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_ApplicationReceivingDelegate != null && EvHelper.m_ApplicationReceivingDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Later removes return at once until an add runs Init again.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to ContactsFocused. Each call opens its own connection.
      /// </summary>
      public event _ISkypeEvents_ContactsFocusedEventHandler ContactsFocused { add
      {
          _ISkypeEvents_ContactsFocusedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The helper keeps this cookie so that exactly this connection can be closed later.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_ContactsFocusedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Unsubscribes one ContactsFocused handler. A null list means there is nothing to do.
      /// </summary>
      remove
      {
          _ISkypeEvents_ContactsFocusedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Helpers for other events have this field null and never match.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_ContactsFocusedDelegate != null && EvHelper.m_ContactsFocusedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Runs only when the removed helper was the last in the shared list.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to GroupVisible through a fresh helper.
      /// </summary>
      public event _ISkypeEvents_GroupVisibleEventHandler GroupVisible { add
      {
          _ISkypeEvents_GroupVisibleEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Nothing is added to the list unless this succeeds.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_GroupVisibleDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes at most one GroupVisible helper equal to handler.
      /// </summary>
      remove
      {
          _ISkypeEvents_GroupVisibleEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The break right after RemoveAt keeps the cached count valid.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_GroupVisibleDelegate != null && EvHelper.m_GroupVisibleDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The next add of any event looks the connection point up again.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to GroupExpanded. A second add of the same handler stacks up.
      /// </summary>
      public event _ISkypeEvents_GroupExpandedEventHandler GroupExpanded { add
      {
          _ISkypeEvents_GroupExpandedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Each GroupExpanded helper gets its own cookie from the connection point.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_GroupExpandedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first GroupExpanded helper that matches. Otherwise it does nothing.
      /// </summary>
      remove
      {
          _ISkypeEvents_GroupExpandedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Only entries with m_GroupExpandedDelegate set take part in the comparison.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_GroupExpandedDelegate != null && EvHelper.m_GroupExpandedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The connection point is released only when no helpers of any event
                              // remain.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to GroupUsers with its own connection.
      /// </summary>
      public event _ISkypeEvents_GroupUsersEventHandler GroupUsers { add
      {
          _ISkypeEvents_GroupUsersEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // A failure here leaves no GroupUsers entry behind in the list.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_GroupUsersDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Unsubscribes one GroupUsers handler per call.
      /// </summary>
      remove
      {
          _ISkypeEvents_GroupUsersEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The null test skips helpers that belong to other events.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_GroupUsersDelegate != null && EvHelper.m_GroupUsersDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The list and the connection point are cleared together when the
                              // last helper goes.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to GroupDeleted. Init runs on the very first subscription.
      /// </summary>
      public event _ISkypeEvents_GroupDeletedEventHandler GroupDeleted { add
      {
          _ISkypeEvents_GroupDeletedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The cookie stored with the helper is what removal passes to Unadvise.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_GroupDeletedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first GroupDeleted helper equal to handler.
      /// </summary>
      remove
      {
          _ISkypeEvents_GroupDeletedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Delegate equality matches a separately created delegate with the same target
                  // and method.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_GroupDeletedDelegate != null && EvHelper.m_GroupDeletedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Reached only when this helper was the final one in the list.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to UserMood through a dedicated sink helper.
      /// </summary>
      public event _ISkypeEvents_UserMoodEventHandler UserMood { add
      {
          _ISkypeEvents_UserMoodEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The helper is listed only if Advise succeeds.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_UserMoodDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes one UserMood subscription. A handler that is not found is ignored.
      /// </summary>
      remove
      {
          _ISkypeEvents_UserMoodEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Helpers for other events are skipped because this field is null on them.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_UserMoodDelegate != null && EvHelper.m_UserMoodDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The next add for any event runs Init again.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to SmsMessageStatusChanged with its own helper and cookie.
      /// </summary>
      public event _ISkypeEvents_SmsMessageStatusChangedEventHandler SmsMessageStatusChanged { add
      {
          _ISkypeEvents_SmsMessageStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Each subscription, including a repeated one, opens a separate connection.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_SmsMessageStatusChangedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes at most one SmsMessageStatusChanged helper per call.
      /// </summary>
      remove
      {
          _ISkypeEvents_SmsMessageStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The loop stops at the first match, so the count read beforehand stays in
                  // bounds.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_SmsMessageStatusChangedDelegate != null && EvHelper.m_SmsMessageStatusChangedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The connection point is dropped only after the last helper of any
                              // event is removed.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to SmsTargetStatusChanged. Init runs only if it is not connected yet.
      /// </summary>
      public event _ISkypeEvents_SmsTargetStatusChangedEventHandler SmsTargetStatusChanged { add
      {
          _ISkypeEvents_SmsTargetStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // On failure the list is left unchanged and the lock is released in finally.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_SmsTargetStatusChangedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Unsubscribes one SmsTargetStatusChanged handler, or does nothing if none matches.
      /// </summary>
      remove
      {
          _ISkypeEvents_SmsTargetStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The null test confines matching to SmsTargetStatusChanged helpers.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_SmsTargetStatusChangedDelegate != null && EvHelper.m_SmsTargetStatusChangedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Only reached when the shared list held just this one helper.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to CallInputStatusChanged through a new sink helper.
      /// </summary>
      public event _ISkypeEvents_CallInputStatusChangedEventHandler CallInputStatusChanged { add
      {
          _ISkypeEvents_CallInputStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The cookie identifies this helper's connection for the later Unadvise.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_CallInputStatusChangedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first CallInputStatusChanged helper equal to handler.
      /// </summary>
      remove
      {
          _ISkypeEvents_CallInputStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Only entries with m_CallInputStatusChangedDelegate set are compared.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_CallInputStatusChangedDelegate != null && EvHelper.m_CallInputStatusChangedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The list and the connection point are rebuilt together by the next
                              // Init.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to AsyncSearchUsersFinished. Duplicate adds create duplicate
      /// connections.
      /// </summary>
      public event _ISkypeEvents_AsyncSearchUsersFinishedEventHandler AsyncSearchUsersFinished { add
      {
          _ISkypeEvents_AsyncSearchUsersFinishedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Nothing is listed unless this call succeeds.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_AsyncSearchUsersFinishedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes one AsyncSearchUsersFinished subscription per call.
      /// </summary>
      remove
      {
          _ISkypeEvents_AsyncSearchUsersFinishedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The break after RemoveAt keeps the precomputed count from overrunning the
                  // list.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_AsyncSearchUsersFinishedDelegate != null && EvHelper.m_AsyncSearchUsersFinishedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The connection point is released only when every event's helpers
                              // are gone.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to CallSeenStatusChanged with its own connection.
      /// </summary>
      public event _ISkypeEvents_CallSeenStatusChangedEventHandler CallSeenStatusChanged { add
      {
          _ISkypeEvents_CallSeenStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // A failed Advise leaves the list as it was.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_CallSeenStatusChangedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first matching CallSeenStatusChanged helper, if there is one.
      /// </summary>
      remove
      {
          _ISkypeEvents_CallSeenStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Helpers for other events have this delegate field null and are skipped.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_CallSeenStatusChangedDelegate != null && EvHelper.m_CallSeenStatusChangedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Later removes return immediately until the next add runs Init.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to PluginEventClicked through a fresh helper.
      /// </summary>
      public event _ISkypeEvents_PluginEventClickedEventHandler PluginEventClicked { add
      {
          _ISkypeEvents_PluginEventClickedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // Each helper receives its own cookie from the connection point.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_PluginEventClickedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Unsubscribes one PluginEventClicked handler per call.
      /// </summary>
      remove
      {
          _ISkypeEvents_PluginEventClickedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Delegate equality lets an equivalent delegate remove the stored one.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_PluginEventClickedDelegate != null && EvHelper.m_PluginEventClickedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // Runs only when the removed helper was the last one across all
                              // events.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to PluginMenuItemClicked. Init runs on the first subscription of any
      /// event.
      /// </summary>
      public event _ISkypeEvents_PluginMenuItemClickedEventHandler PluginMenuItemClicked { add
      {
          _ISkypeEvents_PluginMenuItemClickedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // A failure here stores no helper in the list.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_PluginMenuItemClickedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes at most one PluginMenuItemClicked helper equal to handler.
      /// </summary>
      remove
      {
          _ISkypeEvents_PluginMenuItemClickedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // The null test skips helpers added by the other add methods.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_PluginMenuItemClickedDelegate != null && EvHelper.m_PluginMenuItemClickedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The next add of any event looks the connection point up again.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to WallpaperChanged with a dedicated sink helper.
      /// </summary>
      public event _ISkypeEvents_WallpaperChangedEventHandler WallpaperChanged { add
      {
          _ISkypeEvents_WallpaperChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // The cookie returned here is what closes this connection later.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_WallpaperChangedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes one WallpaperChanged subscription. A handler that is not found changes nothing.
      /// </summary>
      remove
      {
          _ISkypeEvents_WallpaperChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Stopping at the first match means duplicates are removed one per call.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_WallpaperChangedDelegate != null && EvHelper.m_WallpaperChangedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The connection point is torn down only after the final helper is
                              // removed.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      /// Subscribes handler to FileTransferStatusChanged through its own helper and cookie.
      /// </summary>
      public event _ISkypeEvents_FileTransferStatusChangedEventHandler FileTransferStatusChanged { add
      {
          _ISkypeEvents_FileTransferStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Init the event sinks if it is not initialized already.
              if (m_ConnectionPoint == null)
                  Init();

              // Create the event sink helper.
              _ISkypeEvents_SinkHelper EvHelper = new _ISkypeEvents_SinkHelper();

              // Advise the connection point to let it know about our sink.
              int dwCookie;
              // If this throws, the list is untouched and finally releases the lock.
              m_ConnectionPoint.Advise(EvHelper, out dwCookie);

              // Set the event sink helper cookie to the value returned by the connection point.
              EvHelper.m_dwCookie = dwCookie;

              // Set the Delegate to add.
              EvHelper.m_FileTransferStatusChangedDelegate = handler;

              // Add that event sink helper to our array list.
              m_aEventSinkHelpers.Add(EvHelper);
          }
          finally
          {
              Monitor.Exit(this);
          }
      }
      /// <summary>
      /// Removes the first FileTransferStatusChanged helper that matches handler.
      /// </summary>
      remove
      {
          _ISkypeEvents_FileTransferStatusChangedEventHandler handler = value;
          Monitor.Enter(this);
          try
          {
              // Check to see if the array list is initialized.
              if (m_aEventSinkHelpers != null)
              {
                  // Loop through the contents of the array list.
                  int count = m_aEventSinkHelpers.Count;
                  // Only helpers with m_FileTransferStatusChangedDelegate set are compared.
                  for (int i = 0; i < count; i++)
                  {
                      // Retrieve the current EventSinkHelper object.
                      _ISkypeEvents_SinkHelper EvHelper = (_ISkypeEvents_SinkHelper)m_aEventSinkHelpers[i];

                      // Check to see if we found the delegate to remove.
                      if (EvHelper.m_FileTransferStatusChangedDelegate != null && EvHelper.m_FileTransferStatusChangedDelegate.Equals(handler))
                      {
                          // Remove the event sink from the array list.
                          m_aEventSinkHelpers.RemoveAt(i);

                          // Unadvise the connection point as we are no longer
                          // interested in receiving the events we sinked to.
                          m_ConnectionPoint.Unadvise(EvHelper.m_dwCookie);

                          // If there are no more event sinks then cleanup and NULL
                          // everything out.
                          if (count == 1)
                          {
                              // Cleanup the connection point.
                              Marshal.ReleaseComObject(m_ConnectionPoint);
                              // The list and the connection point are cleared together, ready for
                              // a later Init.
                              m_ConnectionPoint = null;
                              m_aEventSinkHelpers = null;
                          }

                          // Found the delegate so no need to keep going.
                          break;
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
      public void Dispose()
      {
          // Finalize(); -- C# forbids this call; with no finalizer declared here it ran the empty object.Finalize, so it is dropped.
          // This runs after the call above, so if that call throws, the object stays registered
          // for finalization.
          GC.SuppressFinalize(this);
      }
  }
}
