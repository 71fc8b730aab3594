using System;
using System.Runtime.InteropServices;
using System.Threading;
using FWUInterface;
using NorreTro;
using FeatureUpdate;
using RalteRia;

namespace CyneRixImpl
{
    public partial class CCyneRixImpl
    {
        /// <summary>
        /// Set by start while the feature update waits for a feature-capable device.
        /// </summary>
        private bool m_boUpdateWaitingForDevice;

        private CCyneRixImpl( object f_hListener )
        {
            bool boObjIsValid = false;

            try
            {
                m_hLogManager = new RalteRia.CLogManager( "CyneRixImpl" );
                writeToLog( "CyneRixImpl::CCyneRixImpl::CCyneRixImpl" );

                m_hListener = f_hListener as FWUInterface.IFWUEventListener;

                // The window receives the device and update messages (0x8010 + DWMessages).
                m_hWnd = Handle;

                m_hFWUClass = null;
                m_hUpdateInfo = null;
                m_hFWVersion = new FWUInterface.CFWVersion();
                m_hPIN = null;
                m_boReadFWVersion = false;
                m_boFEDevicePresent = false;
                m_boHeadsetUpToDate = false;
                m_boBaseUpToDate = false;
                m_boUpdateWaitingForDevice = false;

                // The access code, region and version workers of the device feature layer wait on
                // these; that layer is native and not in this program, so no worker waits here and
                // the locked flags stay false.
                m_hACUpdateLock = new Semaphore( 0, 1 );
                m_hDECTUpdateLock = new Semaphore( 0, 1 );
                m_hFWVersionLock = new Semaphore( 0, 1 );
                m_boACUpdateLocked = false;
                m_boDECTUpdateLocked = false;
                m_boFWVersionLocked = false;

                m_hUpdateTimer = new System.Windows.Forms.Timer();
                m_hUpdateTimer.Tick += new EventHandler( timerEventProcessor );

                Module1.DeviceHandle = (IntPtr) (-1);

                // Feature-capable devices are reported through handleFEUEvents.
                m_hFeatureUpdate = FeatureUpdate.CFeatureUpdateImpl.getInstance();
                m_hFeatureUpdate.m_hListener = this;

                boObjIsValid = true;
            }
            finally
            {
                if ( !boObjIsValid )
                {
                    base.Dispose( true );
                }
            }
        }

        /// <summary>
        /// Starts an update: the firmware files are looked up by their prefixes in the update
        /// folder, and the feature update (access code, then region) runs as soon as a
        /// feature-capable device is present. m_nTimer (ms) bounds the whole update.
        /// </summary>
        public virtual bool start( CFWUpdateInfo f_hUpdateInfo )
        {
            writeToLog( "CyneRixImpl::CCyneRixImpl::start" );

            if ( null == f_hUpdateInfo )
            {
                writeToLog( "Ending as no update information" );
                return false;
            }

            if ( null != m_hUpdateInfo && f_hUpdateInfo != m_hUpdateInfo )
            {
                m_hUpdateInfo.Dispose();
            }
            m_hUpdateInfo = f_hUpdateInfo;

            m_hStrHeadsetFile = null;
            m_hStrBaseStationFile = null;

            try
            {
                if ( !string.IsNullOrEmpty( m_hUpdateInfo.m_hStrPath ) )
                {
                    if ( !string.IsNullOrEmpty( m_hUpdateInfo.m_hStrHeadsetPrefix ) )
                    {
                        m_hStrHeadsetFile = findFile( m_hUpdateInfo.m_hStrHeadsetPrefix, m_hUpdateInfo.m_hStrPath );
                    }
                    if ( !string.IsNullOrEmpty( m_hUpdateInfo.m_hStrBaseStationPrefix ) )
                    {
                        m_hStrBaseStationFile = findFile( m_hUpdateInfo.m_hStrBaseStationPrefix, m_hUpdateInfo.m_hStrPath );
                    }
                }
            }
            catch ( Exception hException )
            {
                writeToLog( "Exception: " + hException.Message );
                return false;
            }

            // A part without a firmware file has nothing to update.
            m_boHeadsetUpToDate = ( null == m_hStrHeadsetFile );
            m_boBaseUpToDate = ( null == m_hStrBaseStationFile );
            writeToLog( string.Format( "Headset file: {0}, base station file: {1}", m_hStrHeadsetFile, m_hStrBaseStationFile ) );

            m_hUpdateTimer.Stop();
            if ( m_hUpdateInfo.m_nTimer > 0 )
            {
                m_hUpdateTimer.Interval = m_hUpdateInfo.m_nTimer;
                m_hUpdateTimer.Start();
            }

            m_boUpdateWaitingForDevice = true;
            if ( !m_boFEDevicePresent )
            {
                // Asks the feature layer whether the headset is already there; it answers through
                // handleFEUEvents, which starts the update.
                m_hFeatureUpdate.findDevice();
            }
            else
            {
                postUpdateFeature();
            }
            if ( m_boUpdateWaitingForDevice )
            {
                writeToLog( "Waiting for the device" );
            }

            return true;
        }

        /// <summary>
        /// A feature-capable device arrived or left: the listener is told, and an update waiting for
        /// the device starts.
        /// </summary>
        public virtual void handleFEUEvents( FEUEvents f_eFEUEvents )
        {
            writeToLog( "CyneRixImpl::CCyneRixImpl::handleFEUEvents " + f_eFEUEvents.ToString() );

            switch ( f_eFEUEvents )
            {
                case FEUEvents.eFEUEventDevicePresent:
                    m_boFEDevicePresent = true;
                    sendEvent( FWUEvents.eFWUEventPlugged, FWU_DeviceType.eFWU_Base, 0 );
                    if ( m_boUpdateWaitingForDevice )
                    {
                        postUpdateFeature();
                    }
                    break;

                case FEUEvents.eFEUEventDeviceAbsent:
                    m_boFEDevicePresent = false;
                    sendEvent( FWUEvents.eFWUEventUnplugged, FWU_DeviceType.eFWU_Base, 0 );
                    break;
            }
        }

        public void writeToLog( string f_hStrMessage )
        {
            if ( null != m_hLogManager && null != f_hStrMessage )
            {
                m_hLogManager.writeLog( LogTypes.DEVELOPER_LOG, f_hStrMessage );
            }
        }

        /// <summary>
        /// A device arrived: it is counted and its handle kept. f_unId holds VID in the high and PID
        /// in the low 16 bits.
        /// </summary>
        private void devicePresent( IntPtr f_hHandle, uint f_unId )
        {
            writeToLog( string.Format( "CyneRixImpl::CCyneRixImpl::devicePresent VID=0x{0:X4} PID=0x{1:X4}", f_unId >> 16, f_unId & 0xFFFF ) );

            Module1.DeviceCount = Module1.DeviceCount + 1;
            Module1.DeviceHandle = f_hHandle;
        }

        /// <summary>
        /// A whole report has arrived (it ends at Module1.RxWritePos): it goes to the firmware update
        /// server, and the next report is received into the same place.
        /// </summary>
        private void RxProcess()
        {
            unsafe
            {
                int nReportSize = Module1.RxReportSize;
                if ( 0 == nReportSize || null == Module1.RxWritePos )
                {
                    writeToLog( "RxProcess: no receive channel" );
                    return;
                }

                byte* pReport = Module1.RxWritePos - nReportSize;
                byte[] hReport = new byte[ nReportSize ];
                Marshal.Copy( (IntPtr) pReport, hReport, 0, nReportSize );

                Module1.RxWritePos = pReport;
                Module1.RxBytesMissing = (ushort) nReportSize;

                if ( null != m_hFWUClass )
                {
                    m_hFWUClass.RxReport( hReport );
                }
            }
        }

        /// <summary>
        /// The feature update runs from the window's message loop (DWMessages.UpdateFeature).
        /// </summary>
        private void postUpdateFeature()
        {
            m_boUpdateWaitingForDevice = false;
            // Firmware files come first; the feature update follows when the device is up to date.
            if ( !m_boHeadsetUpToDate || !m_boBaseUpToDate )
            {
                startFirmwareUpdate();
                return;
            }
            writeToLog( "Start feature update" );
            Module1.PostMessageW( m_hWnd, (uint) ( 0x00008010 + (int) DWMessages.UpdateFeature ), 0u, 0 );
        }
    }
}
