/*
 * Adapts firmware-update work to a singleton that is driven by window messages. WndProc subtracts
 * an offset from each message number and dispatches it: device arrival and removal, received HID
 * data, update-stage notices and bad-firmware notices are all turned into FWU events. Those events
 * go to the listener through sendEvent. The update path runs AC, then DECT, then completion, and
 * the update info decides which of these steps run. Each step releases one of three semaphores
 * only while that semaphore's locked flag is set. Device count, HID IO context, device handle and
 * the receive buffer cursor are shared with Module1, so stop, deviceAbsent and RxReport all change
 * the same global state.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using FWUInterface;
using NorreTro;
using FeatureUpdate;
using RalteRia;


namespace CyneRixImpl
{
    public partial class CCyneRixImpl : DWEventListener, IFWUInterface, IFEUEventListener
    {
        public static IntPtr m_hWnd;
        /// <summary>
        /// Update COM object; stop and deviceAbsent dispose it only when it implements IDisposable,
        /// and always drop the reference.
        /// </summary>
        private FwuApi.IFwu m_hFWUClass;
        /// <summary>
        /// One shared instance: getInstance creates it and releaseResources clears it when this
        /// object is the active one.
        /// </summary>
        private static CCyneRixImpl m_hActiveInstance;
        private RalteRia.CLogManager m_hLogManager;

        /// <summary>
        /// Its m_hStrPIN and m_hStrRegion decide whether the AC and DECT steps run; stop disposes
        /// it and sets it to null.
        /// </summary>
        private FWUInterface.CFWUpdateInfo m_hUpdateInfo;
        private FWUInterface.IFWUEventListener m_hListener;
        /// <summary>
        /// Static like the instance pointer, so these paths are shared by every instance, and stop
        /// sets them back to null.
        /// </summary>
        private static string m_hStrHeadsetFile;
        private static string m_hStrBaseStationFile;
        private FeatureUpdate.CFeatureUpdateImpl m_hFeatureUpdate;
        /// <summary>
        /// Stopped by updateComplete, by the timeout message and by timerEventProcessor, so after
        /// any of these no further timer tick follows until it is started again.
        /// </summary>
        private System.Windows.Forms.Timer m_hUpdateTimer;
        private bool m_boHeadsetUpToDate;
        private bool m_boBaseUpToDate;

        private System.Threading.Thread m_hACUpdateThread;
        private System.Threading.Thread m_hDECTUpdateThread;
        private System.Threading.Thread m_hFWVersionThread;
        /// <summary>
        /// Each semaphore below is released only while its matching m_bo...Locked flag is true;
        /// with the flag false, the stage that would release it does nothing to the lock.
        /// </summary>
        private System.Threading.Semaphore m_hACUpdateLock;
        private System.Threading.Semaphore m_hDECTUpdateLock;
        private System.Threading.Semaphore m_hFWVersionLock;
        private bool m_boACUpdateLocked;
        private bool m_boDECTUpdateLocked;
        private bool m_boFWVersionLocked;
        /// <summary>
        /// initiateReadFWVersion can only succeed while this is true.
        /// </summary>
        private bool m_boFEDevicePresent;
        
        /// <summary>
        /// Handed back as-is by getFWVersion and getPIN; m_boReadFWVersion is toggled by
        /// enableReadFWVersion and disableReadFWVersion.
        /// </summary>
        private FWUInterface.CFWVersion m_hFWVersion;
        private byte[] m_hPIN;
        private bool m_boReadFWVersion;

        #region private

        /// <summary>
        /// Called only from Dispose(true); it disposes the log manager, update info and
        /// feature-update object, then aborts whichever worker threads exist.
        /// </summary>
        private void releaseResources()
        {
            if ( null != m_hLogManager )
            {
                m_hLogManager.Dispose();
            }

            if ( null != m_hUpdateInfo )
            {
                m_hUpdateInfo.Dispose();
            }


            if ( null != m_hFeatureUpdate )
            {
                m_hFeatureUpdate.Dispose();
            }

            // The worker threads that were started are aborted after the objects they use have been
            // disposed.
            if ( null != m_hACUpdateThread )
            {
                m_hACUpdateThread.Abort();
            }
            if ( null != m_hDECTUpdateThread )
            {
                m_hDECTUpdateThread.Abort();
            }
            if ( null != m_hFWVersionThread )
            {
                m_hFWVersionThread.Abort();
            }

            // The next getInstance builds a new adapter instead of handing back this disposed one.
            if ( this == m_hActiveInstance )
            {
                m_hActiveInstance = null;
            }
        }
        #endregion private
        /// <summary>
        /// Lazy singleton: the listener argument is used only on the call that creates the
        /// instance, and later calls return the existing object and ignore it.
        /// </summary>
        public static CCyneRixImpl getInstance(object f_hListener)
        {
            if ( null == m_hActiveInstance )
            {
                m_hActiveInstance = new CCyneRixImpl( f_hListener );
            }
            return m_hActiveInstance;
        }

        #region public
        /// <summary>
        /// Teardown order: COM object, file paths, update info, HID IO and notification, then the
        /// helper process. The method returns true in every case, because killFWUApiProcess catches
        /// its own exceptions.
        /// </summary>
        public virtual bool stop()
        {
            bool boReturn = true;

            writeToLog( "CyneRixImpl::CCyneRixImpl::stop" );

            if ( null != m_hFWUClass )
            {
                writeToLog( "Deinitialize FWU COM server" );
                // The as cast yields null for objects that don't implement IDisposable, and then
                // only the reference is dropped.
                IDisposable hDisposable = m_hFWUClass as IDisposable;
                if ( null != hDisposable )
                {
                    hDisposable.Dispose();
                }
                m_hFWUClass = null;
            }

            if ( null != m_hStrHeadsetFile )
            {
                m_hStrHeadsetFile = null;
            }

            if ( null != m_hStrBaseStationFile )
            {
                m_hStrBaseStationFile = null;
            }

            if ( null != m_hUpdateInfo )
            {
                m_hUpdateInfo.Dispose();
                m_hUpdateInfo = null;
            }

            // Terminate HID IO and Notify
            writeToLog( "Terminate HID IO and Notify" );
            Module1.HidIoTerminate( Module1.HidIoContext );
            // Setting the context to zero clears the shared HID IO context that deviceAbsent and
            // RxReport also use.
            Module1.HidIoContext = 0;
            Module1.HidNotifyTerminate();

            killFWUApiProcess();

            return boReturn;
        }

        public virtual CFWVersion getFWVersion()
        {
            writeToLog( "CyneRixImpl::CCyneRixImpl::getFWVersion" );
            return m_hFWVersion;
        }

        public virtual byte[] getPIN()
        {
            writeToLog( "CyneRixImpl::CCyneRixImpl::getPIN" );
            return m_hPIN;
        }

        /// <summary>
        /// Returns true only when the device supports features and the FW-version lock flag is set,
        /// and in that case it releases the lock; in every other case it returns false and leaves
        /// the lock untouched.
        /// </summary>
        public virtual bool initiateReadFWVersion()
        {
            bool boReturn = false;

            writeToLog( "Initiate Read" );
            if ( m_boFEDevicePresent )
            {
                writeToLog( "Device supports features" );
                // Device supports features
                if ( m_boFWVersionLocked )
                {
                    writeToLog( "Release FW version semaphore" );
                    // Release the semaphore
                    m_hFWVersionLock.Release( );
                    boReturn = true;
                }
            }

            return boReturn;
        }

        public virtual void enableReadFWVersion()
        {
            m_boReadFWVersion = true;
        }

        public virtual void disableReadFWVersion()
        {
            m_boReadFWVersion = false;
        }
        #endregion public

        #region private
        /// <summary>
        /// Every FWU event in this class passes through here; with no listener the event is dropped
        /// after being logged.
        /// </summary>
        public void sendEvent(FWUEvents f_eEvent, FWU_DeviceType f_eDeviceType, uint f_unPercentComplete)
        {
            writeToLog( "CyneRixImpl::CCyneRixImpl::sendEvent" );
            if ( null != m_hListener )
            {
                m_hListener.handleFWUEvents( f_eEvent, f_eDeviceType, f_unPercentComplete );
            }
        }

        private void transmitReport( object f_oVariant )
        {
        }

        /// <summary>
        /// Acts only while Module1.DeviceCount is nonzero, so a removal message at a count of zero
        /// changes nothing; otherwise it lowers the count by one, ends HID IO, marks the handle as
        /// -1 and releases the COM object.
        /// </summary>
        private void deviceAbsent( IntPtr f_hHandle )
        {
            writeToLog( "CyneRixImpl::CCyneRixImpl::deviceAbsent" );

            // Remove the device
            if ( Module1.DeviceCount != 0 )
            {
                writeToLog( "Device disconnected" );
                Module1.DeviceCount = Module1.DeviceCount - 1;
                // Terminate HID IO
                Module1.HidIoTerminate( Module1.HidIoContext );
                Module1.HidIoContext = 0;

                // No device
                Module1.DeviceHandle = (IntPtr) (-1);

                // Disconnect the FWU class
                if ( null != m_hFWUClass )
                {
                    IDisposable hDisposable = m_hFWUClass as IDisposable;
                    if ( null != hDisposable )
                    {
                        hDisposable.Dispose();
                    }
                    m_hFWUClass = null;
                }
	        }
        }

        /// <summary>
        /// Data arrives through the WParam pointer with its length in LParam. The buffer is freed
        /// once all of it has been consumed, even when size is zero and the loop never runs, so it
        /// must not be used after this call.
        /// </summary>
        private void RxReport( IntPtr buffer, uint size )
        {
            unsafe
            {
                ushort cb;
                byte *pSrc = (byte *) buffer;

                // Incoming data may span several reports; each pass copies at most the bytes still
                // expected (Module1.RxBytesMissing), so a chunk never overruns the pending report. For
                // example, with RxBytesMissing at 10 and size 25, the first pass copies 10 and completes a
                // report, and the rest is handled on later passes against the new RxBytesMissing.
                while ( size > 0 )
                {
                    if ( size < Module1.RxBytesMissing )
                    {
                        // The remaining size is below RxBytesMissing here, so it fits in the range of RxBytesMissing.
                        cb = (ushort) size;
                    }
                    else
                    {
                        cb = Module1.RxBytesMissing;
                    }

                    Module1.memcpy( Module1.RxWritePos, pSrc, cb );
                    Module1.RxWritePos += cb;
                    // Because cb never exceeds RxBytesMissing, the subtraction can't go below
                    // zero; in the example above, 10 minus 10 leaves 0 and triggers RxProcess.
                    Module1.RxBytesMissing = (ushort) ( Module1.RxBytesMissing - cb );

                    // The report is handed to RxProcess only once every expected byte has arrived,
                    // which happens when RxBytesMissing reaches zero.
                    if ( Module1.RxBytesMissing == 0 )
                    {
                        RxProcess();
                    }

                    // Advancing the source by cb makes the next pass start at the first byte not
                    // yet copied.
                    pSrc += cb;
                    size -= cb;
                }
                Module1.free( (void *) buffer );
            }
        }

        /// <summary>
        /// Builds the pattern prefix*.fwu (prefix ab gives ab*.fwu) and returns the full path of
        /// the first match in the directory, or null when nothing matches. Which match comes first
        /// depends on the order GetFiles returns.
        /// </summary>
        private string findFile( string f_hStrPrefix, string f_hStrDir )
        {
            string hStrFile = null;

            System.IO.FileInfo[] oFiles = null;
            System.Collections.IEnumerator hEnum = null;
            System.IO.FileInfo hFile = null;
            hStrFile = "";

    // The Entire path is not given, output path is just a directory.
    // Search for file using a pattern match
            hStrFile = string.Format( "{0}*.fwu", f_hStrPrefix );
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo( f_hStrDir );

    // Get an array of FileInfo objects.
            oFiles = dir.GetFiles( hStrFile );

    // Initialize an enumerator using GetEnumerator.
            hEnum = oFiles.GetEnumerator();

    // Get the first file matching the specified pattern.
            if ( hEnum.MoveNext() )
            {
                hFile = (System.IO.FileInfo) hEnum.Current;
                hStrFile = hFile.FullName;
            }
            else
            {
                hStrFile = null;
            }

            return hStrFile;
        }
        /// <summary>
        /// The PIN takes precedence over the region. With both set, the AC step runs first, and the
        /// UpdateComplete2 message then moves on to DECT; with neither set, the update completes
        /// straight away.
        /// </summary>
        private void updateFeature()
        {
            writeToLog( "CyneRixImpl::CCyneRixImpl::updateFeature" );

            if ( null != m_hUpdateInfo.m_hStrPIN )
            {
                updateAC();
            }
            else if ( null != m_hUpdateInfo.m_hStrRegion )
            {
                updateDECT();
            }
            else
            {
                updateComplete();
            }
        }

        /// <summary>
        /// Reports 0 percent in progress for the base, then lets the AC step proceed if its lock is
        /// held.
        /// </summary>
        private void updateAC()
        {
			writeToLog( "CyneRixImpl::CCyneRixImpl::updateAC" );
            sendEvent( FWUEvents.eFWUEventInProgress, FWU_DeviceType.eFWU_Base, 0 );
            if ( m_boACUpdateLocked )
            {
                m_hACUpdateLock.Release( );
            }
        }
        private void updateDECT()
        {
			writeToLog( "CyneRixImpl::CCyneRixImpl::updateDECT" );
            sendEvent( FWUEvents.eFWUEventInProgress, FWU_DeviceType.eFWU_Base, 0 );
            if ( m_boDECTUpdateLocked )
            {
                m_hDECTUpdateLock.Release( );
            }
        }

        /// <summary>
        /// Stops the timer so no timeout follows, reports 100 percent complete, then releases the
        /// FW-version lock so a version read can follow.
        /// </summary>
        private void updateComplete()
        {
            m_hUpdateTimer.Stop();
            sendEvent( FWUEvents.eFWUEventComplete, FWU_DeviceType.eFWU_Base, 100 );
            writeToLog( "Release FW version semaphore" );
            if ( m_boFWVersionLocked )
            {
                m_hFWVersionLock.Release( );
            }
        }

        /// <summary>
        /// Stopping the timer first means one start produces at most one timeout event.
        /// </summary>
        private void timerEventProcessor( Object f_hObject, EventArgs f_hEventArgs )
        {
            m_hUpdateTimer.Stop();
            writeToLog( "Timer expired" );

            sendEvent( FWUEvents.eFWUEventTimeOut, FWU_DeviceType.eFWU_Base, 100 );
        }

        /// <summary>
        /// Kills every running process with the configured FwuApi name. An exception ends the loop
        /// early, leaves any later processes running and is only logged, so callers never see it.
        /// </summary>
        private void killFWUApiProcess()
        {
            Process[] procs = null;
            Process cur_proc = null;
            Exception acException = null;
            writeToLog( "Killing FwuApi.exe" );
            try
            {
                procs = Process.GetProcessesByName( NorreTro.CFWUpdateStrings.FWU_API_PROCESS_NAME );
                for ( int i = 0; i < procs.Length; ++i )
                {
                    cur_proc = procs[ i ];
                    cur_proc.Kill();
                }
            }
            catch ( Exception hException )
            {
                acException = hException;
                writeToLog( "Exception: " + acException.Message );
            }
        }
        #endregion private
        #region disable

        /// <summary>
        /// The attribute demands unmanaged-code permission. Device and update notices arrive 0x8010
        /// above their DWMessages values, so subtracting that offset maps message 0x8010 + n to
        /// value n; anything unmatched goes to the base handler.
        /// </summary>
        [
            SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode ) 
        ]
        protected override void WndProc(ref Message f_mMsg)
        {
            int iMsg;
            int nSize;
            IntPtr hHandle = f_mMsg.WParam;
            // For device messages WParam carries the device token and LParam the size; the
            // token is dispatched at full width and the size is narrowed to 32 bits.
            IntPtr hLparam = f_mMsg.LParam;
            // On 64-bit, ToInt64 followed by the int cast keeps only the low 32 bits of LParam.
            nSize = (int) hLparam.ToInt64();
            iMsg = f_mMsg.Msg;

            iMsg -= 0x00008010;

            switch ( iMsg )
            {
                case (int) DWMessages.DeviceRemoval: // Device removal
                    deviceAbsent( hHandle );
                    break;

                case (int) DWMessages.DeviceArrival: // Device arrival
                    devicePresent( hHandle, (uint) nSize );
                    break;

                case (int) DWMessages.IoReturn: // RX Event
                    RxReport( hHandle, (uint) nSize );
                    break;

                case (int)DWMessages.UpdateFeature:
                    updateFeature();
                    break;

                case (int) DWMessages.UpdateInProgress: // Progress
                    // UpdateInProgress is reported to the listener as Plugged and UpdateComplete
                    // as Unplugged, both at 100 percent.
                    sendEvent( FWUEvents.eFWUEventPlugged, FWU_DeviceType.eFWU_Base, 100 );
                    break;


                case (int)DWMessages.UpdateComplete: // Complete
                    sendEvent( FWUEvents.eFWUEventUnplugged, FWU_DeviceType.eFWU_Base, 100 );
                    break;

                case (int)DWMessages.UpdateTimeout: // Timeout
                    // Same outcome as timer expiry: the timer stops and a TimeOut event is sent.
                    m_hUpdateTimer.Stop();
                    sendEvent( FWUEvents.eFWUEventTimeOut, FWU_DeviceType.eFWU_Base, 100 );
                    break;

                // End of the AC step: DECT runs next if a region is set, otherwise the update
                // completes.
                case (int)DWMessages.UpdateComplete2:
                    if ( null != m_hUpdateInfo.m_hStrRegion )
                    {
                        updateDECT();
                    }
                    else
                    {
                        updateComplete();
                    }
                    break;

                // End of the DECT step, which completes the update.
                case (int)DWMessages.UpdateComplete3:
                    updateComplete();
                    break;

                // Reports a firmware/config mismatch at 0 percent and leaves the timer running.
                case (int) DWMessages.BadFirmware:
                    sendEvent( FWUEvents.eFWUEventFirmareConfigMismatch, FWU_DeviceType.eFWU_Base, 0 );
                    break;

                default:
                    base.WndProc(ref f_mMsg);
                    break;
            }
        }

        /// <summary>
        /// releaseResources runs only for explicit disposal, and finally makes sure base disposal
        /// happens even if it throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                try
                {
                    releaseResources();
                }
                finally
                {
                    base.Dispose(f_boDisposing);
                }		
            }
            else
            {
                base.Dispose(f_boDisposing);
            }
        }
        #endregion disable
    }
}
