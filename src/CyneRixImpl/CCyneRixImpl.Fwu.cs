using System;
using FWUInterface;
using NorreTro;
using FwuApi;

namespace CyneRixImpl
{
    public partial class CCyneRixImpl
    {
        /// <summary>
        /// ProgId of the firmware-update COM server (FwuApi.exe).
        /// </summary>
        public const string FWU_API_PROGID = "FwuApi.Fwu";

        /// <summary>
        /// True from the server's first progress report until it reports the device up to date or
        /// failed; a missing device then means the headset is rebooting.
        /// </summary>
        private bool m_boFirmwareUpdating;

        /// <summary>
        /// Hands the firmware files to the FWU COM server and has it update the device; its status
        /// and progress come back through onFwuStatus and onFwuProgress.
        /// </summary>
        private void startFirmwareUpdate()
        {
            writeToLog( "CyneRixImpl::CCyneRixImpl::startFirmwareUpdate" );
            try
            {
                if ( null == m_hFWUClass )
                {
                    writeToLog( "Initialize FWU COM server" );
                    m_hFWUClass = (FwuApi.IFwu) Microsoft.VisualBasic.Interaction.CreateObject( FWU_API_PROGID, "" );
                    _IFwuEvents_Event hEvents = m_hFWUClass as _IFwuEvents_Event;
                    if ( null != hEvents )
                    {
                        hEvents.Status += new _IFwuEvents_StatusEventHandler( onFwuStatus );
                        hEvents.Progress += new _IFwuEvents_ProgressEventHandler( onFwuProgress );
                    }
                }
                m_boFirmwareUpdating = true;
                m_hFWUClass.SetPath( m_hUpdateInfo.m_hStrPath );
                m_hFWUClass.SetFile( ( null != m_hStrHeadsetFile && !m_boHeadsetUpToDate ) ? m_hStrHeadsetFile : m_hStrBaseStationFile );
                m_hFWUClass.SetMode( 1 );
            }
            catch ( Exception hException )
            {
                writeToLog( "Exception: " + hException.Message );
                m_boFirmwareUpdating = false;
                m_hUpdateTimer.Stop();
                sendEvent( FWUEvents.eFWUEventTimeOut, FWU_DeviceType.EN_HOSTUSB_DEVICE, 0 );
            }
        }

        /// <summary>
        /// Progress of the server: checking, writing and verifying each count 0 to 100.
        /// </summary>
        private void onFwuProgress( uint f_unDeviceNr, DeviceProgressType f_eProgress, uint f_unPercentage )
        {
            if ( InvokeRequired )
            {
                BeginInvoke( new _IFwuEvents_ProgressEventHandler( onFwuProgress ), f_unDeviceNr, f_eProgress, f_unPercentage );
                return;
            }
            writeToLog( string.Format( "FWU progress {0} {1}%", f_eProgress, f_unPercentage ) );
            sendEvent( FWUEvents.eFWUEventInProgress, FWU_DeviceType.EN_HOSTUSB_DEVICE, toOverallPercent( f_eProgress, f_unPercentage ) );
        }

        /// <summary>
        /// The three server steps as one 0..100 range: checking 0-10, writing 10-90, verifying 90-100.
        /// </summary>
        public static uint toOverallPercent( DeviceProgressType f_eProgress, uint f_unPercentage )
        {
            uint unPercent = Math.Min( f_unPercentage, 100u );
            switch ( f_eProgress )
            {
                case DeviceProgressType.DPS_CHECKING:
                    return unPercent / 10;
                case DeviceProgressType.DPS_WRITING:
                    return 10 + ( unPercent * 80 ) / 100;
                default:
                    return 90 + unPercent / 10;
            }
        }

        /// <summary>
        /// Status of the server: up to date ends the firmware part, a lost device while updating is
        /// the reboot, the others end the update as failed.
        /// </summary>
        private void onFwuStatus( uint f_unDeviceNr, DeviceStatusType f_eStatus )
        {
            if ( InvokeRequired )
            {
                BeginInvoke( new _IFwuEvents_StatusEventHandler( onFwuStatus ), f_unDeviceNr, f_eStatus );
                return;
            }
            writeToLog( "FWU status " + f_eStatus.ToString() );
            FWUEvents eEvent = toFWUEvent( f_eStatus, m_boFirmwareUpdating );
            switch ( f_eStatus )
            {
                case DeviceStatusType.DCS_UPDATE_PENDING:
                case DeviceStatusType.DCS_UPDATE_IN_PROGRESS:
                    return;
                case DeviceStatusType.DCS_NO_DEVICE:
                    if ( m_boFirmwareUpdating )
                    {
                        sendEvent( eEvent, FWU_DeviceType.EN_HOSTUSB_DEVICE, 100 );
                        return;
                    }
                    break;
                case DeviceStatusType.DCS_UP_TO_DATE:
                    m_boFirmwareUpdating = false;
                    if ( null != m_hStrHeadsetFile && !m_boHeadsetUpToDate )
                    {
                        m_boHeadsetUpToDate = true;
                    }
                    else
                    {
                        m_boBaseUpToDate = true;
                    }
                    // The next part's file, or the feature update when all are done.
                    postUpdateFeature();
                    return;
            }
            m_boFirmwareUpdating = false;
            m_hUpdateTimer.Stop();
            sendEvent( eEvent, FWU_DeviceType.EN_HOSTUSB_DEVICE, 0 );
        }

        /// <summary>
        /// The listener's event for a server status: files that do not fit the device are a
        /// configuration mismatch, a device that does not answer a time-out.
        /// </summary>
        public static FWUEvents toFWUEvent( DeviceStatusType f_eStatus, bool f_boUpdating )
        {
            switch ( f_eStatus )
            {
                case DeviceStatusType.DCS_UP_TO_DATE:
                    return FWUEvents.eFWUEventComplete;
                case DeviceStatusType.DCS_UPDATE_PENDING:
                case DeviceStatusType.DCS_UPDATE_IN_PROGRESS:
                    return FWUEvents.eFWUEventInProgress;
                case DeviceStatusType.DCS_NO_DEVICE:
                    return f_boUpdating ? FWUEvents.EN_FWUPGRADE_DEVICEREBOOTING : FWUEvents.eFWUEventUnplugged;
                case DeviceStatusType.DCS_NO_FILES_FOUND:
                case DeviceStatusType.DCS_NO_FILES_MATCHING:
                case DeviceStatusType.DCS_NO_CAPABILITY:
                    return FWUEvents.eFWUEventFirmareConfigMismatch;
                default:
                    return FWUEvents.eFWUEventTimeOut;
            }
        }
    }
}
