/**
    @file FWUManager.cs
    @brief Provides functionality to configure HeadSets.
 */
using System;

using FWUInterface;
using CyneRixImpl;
using NorreTro;

namespace HSUpdate
{   
    /// @brief Cross Platform Firmware Update Manager
    ///
    /// Provides functionality to configure HeadSets.
    public class CFWUManager : IDisposable
    {   
        /// <summary>
        ///  Holds an object of CFWUManager.
        /// </summary>
        private static CFWUManager m_hActiveInstance;

#region Implementation adapters
        /// <summary>
        /// Object Handle of HeadSet interface implementation Adapter.
        /// </summary>
        private CCyneRixImpl m_hCyneRix;
#endregion
        
        /// <summary>
        /// Active adapter.
        /// </summary>
        private IFWUInterface m_hCurrentAdapter;

        /// Creates and initializes all interfaces and Creates and initializes all headset adapters.
        /// initializes a handle to the headset event listener interface and 
        /// adds the supported headset adapters to the headset manager.
        ///
        /// @param [in] f_hListener a handle to the headset event listener interface
        ///
        private CFWUManager(IFWUEventListener f_hListener)
        {
            m_hCyneRix = CCyneRixImpl.getInstance(f_hListener);
            // No adapter is current until a public method selects one, so stop before any other
            // call returns false.
            m_hCurrentAdapter = null;
        }

       
        /// releases all created resources which are owned by this class.
        /// This also releases all created Headset adapters.
        ///
        private void release()
        {
            if (m_hCyneRix != null)
            {
                m_hCyneRix.Dispose();
                // Nulling the field means a second Dispose skips the adapter instead of disposing
                // it twice.
                m_hCyneRix = null;
            }

            // The current adapter pointed to the disposed object, so it is cleared as well.
            m_hCurrentAdapter = null;

            // Clearing the shared instance lets the next getInstance build a new manager and fetch
            // the adapter again, instead of handing back this disposed one.
            m_hActiveInstance = null;
        }
        

        /// static Method which implements singleton implementation of CFWUManager.
        ///
        public static CFWUManager getInstance(IFWUEventListener f_hListener)
        {
            // The listener is used only when no instance exists yet. Later calls return the
            // existing manager and ignore the listener passed in, until Dispose clears the
            // instance.
            if (null == m_hActiveInstance)
            {
                m_hActiveInstance = new CFWUManager(f_hListener);
            }
            return m_hActiveInstance;
        }   

        /// Specified adapter will start the firmware update process.
        ///
        /// While update is in progress updating.event is raised multiple time to provide update progress
        /// updated.event will be raised when firmware update process completed
        /// 
        /// @param [in] f_adapter - which adapter (Bluetoth/BHSD) is used for firmware update.
        /// @param [in] f_hUpdateInfo is the path to the firmware bundle.
        ///
        [return: System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)]
         public bool start(FWUAdapter f_eAdapter,CFWUpdateInfo f_hUpdateInfo)
        {
            // Only USB_HID selects an adapter. Any other value keeps whichever adapter an earlier
            // call selected, so the update runs there; if none was ever selected, start returns
            // false.
            if (FWUAdapter.USB_HID == f_eAdapter)
            {
                m_hCurrentAdapter = m_hCyneRix;
            }
            // After Dispose the adapter field is null, so selecting USB_HID leaves no current
            // adapter and start returns false.
            if (null == m_hCurrentAdapter)
            {
                return false;
            }
            return m_hCurrentAdapter.start(f_hUpdateInfo);
        }
       

        /// Specified adapter will stop the firmware update process going on.
        ///
        /// Note that, caller may wait till receive 'stopped' or 'completed'. In case of new firmware update request caller need not wait.
        /// Internal implementation take care of disconnecting devices based on the application state.
        /// Note that, if stop is requested before 'completed' is reported,
        /// the firmware update will not be complete. In such case, caller
        /// need to re-start the firmware update.
        ///
        [return: System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool stop()
        {
            // stop takes no adapter argument and acts on whichever adapter the last start, read or
            // enable/disable call selected. It returns false if none has been selected yet.
            if (null != m_hCurrentAdapter)
            {
                return m_hCurrentAdapter.stop();
            }
            return false;
        }
       

        /// Specified adapter will provide the current version of the device.
        ///
        /// Caller, need to wait for 'firmware version.read.completed' event after invoking readFWVersion.
        /// If connect still not established, it throws back 'Null'. 
        ///
        /// @param [in] f_eAdapter - which adapter is used for firmware update.
        ///
        public CFWVersion getFWVersion(FWUAdapter f_eAdapter)
        {
            // Selecting the adapter here also changes the adapter that a later stop acts on.
            if (FWUAdapter.USB_HID == f_eAdapter)
            {
                m_hCurrentAdapter = m_hCyneRix;
            }
            if (null != m_hCurrentAdapter)
            {
                return m_hCurrentAdapter.getFWVersion();
            }

            // Null here means no adapter has been selected, not only that no device is connected.
            return null;
        }

        /// Specified adapter will provide the PIN code of the device.
        ///
        /// Caller, need to wait for 'firmware version.read.completed' event after invoking readFWVersion.
        /// If connect still not established, it throws back 'Null'. 
        ///
        /// @param [in] f_eAdapter - which adapter is used for firmware update.
        ///
        public byte[] getPIN(FWUAdapter f_eAdapter)
        {
            if (FWUAdapter.USB_HID == f_eAdapter)
            {
                m_hCurrentAdapter = m_hCyneRix;
            }
            if (null != m_hCurrentAdapter)
            {
                return m_hCurrentAdapter.getPIN();
            }

            // Null means no adapter has been selected; the same selection rule as getFWVersion
            // applies.
            return null;
        }


        /// Specified adapter shall find the first available HeadSet.
        ///
        /// Internally it will establish the connection with available headset if connection is not available.
        /// Caller need to wait for 'fwversion.read.completed' event after invoking.
        /// If connect still not established, it throws back 'False'
        /// @param f_eAdapter specified adapter
        ///
        [return: System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool initiateReadFWVersion(FWUAdapter f_eAdapter)
        {
            if (FWUAdapter.USB_HID == f_eAdapter)
            {
                m_hCurrentAdapter = m_hCyneRix;
            }
            if (null != m_hCurrentAdapter)
            {
                return m_hCurrentAdapter.initiateReadFWVersion();
            }
            // False here means no adapter has been selected; otherwise the adapter's own result is
            // returned.
            return false;
        }

        /// Specified adapter can invoke this method to receive '<c>FWVersionAvailable</c>' event
        ///
        /// 
        /// @param f_eAdapter specified adapter
        ///
        public void enableReadFWVersion(FWUAdapter f_eAdapter)
        {
            if (FWUAdapter.USB_HID == f_eAdapter)
            {
                m_hCurrentAdapter = m_hCyneRix;
            }
            // With no adapter selected, the request is dropped silently, since this method returns
            // nothing.
            if (null != m_hCurrentAdapter)
            {
                m_hCurrentAdapter.enableReadFWVersion();
            }
        }

        /// Specified adapter can invoke this method to stop receiving '<c>FWVersionAvailable</c>' event.
        ///
        /// @param f_eAdapter specified adapter
        ///
        public void disableReadFWVersion(FWUAdapter f_eAdapter)
        {
            if (FWUAdapter.USB_HID == f_eAdapter)
            {
                m_hCurrentAdapter = m_hCyneRix;
            }
            // As in enableReadFWVersion, nothing happens when no adapter has been selected.
            if (null != m_hCurrentAdapter)
            {
                m_hCurrentAdapter.disableReadFWVersion();
            }
        }
#region IDispose Pattern
        /// <summary>
        /// called for explicit relese of the object by the application.
        /// the memory occupied by the object will be released.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)] bool f_bIsDisposing)
        {
            // Release only if called from Dispose, not from Destructor.
            if (f_bIsDisposing)
            {
                // release runs only on the explicit path, so the shared instance is cleared only
                // by Dispose.
                release();
            }
        }

        /// <summary>
        /// called for explicit relese of the object by the application.
        /// the memory occupied by the object will be released.
        /// <remarks>
        /// This class explicitly controls the lifetime of the object.
        /// </remarks>
        /// </summary>
        public void Dispose()
        {   
            // Dispose of the object and request that the GC not call the finalizer
            // because cleanup has already been done.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
#endregion
    }
}
