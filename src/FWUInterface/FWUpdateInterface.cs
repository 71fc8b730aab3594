using System;
using System.Runtime.InteropServices;
using NorreTro;

namespace FWUInterface
{
    /// <summary>
    /// Class To Hold Version Info
    /// </summary>
    public class CFWVersion : IDisposable
    {
        public String m_hStrBaseStation;
        public String m_hStrHeadset;
        public String m_hStrInterfaceBoard;

        public CFWVersion()
        {
            // Each version starts as "0.0" rather than null, so readers get a non-null string
            // before any version has been read.
            m_hStrBaseStation = "0.0";
            m_hStrHeadset = "0.0";
            m_hStrInterfaceBoard = "0.0";
        }

        /// <summary>
        /// This is an ordinary method with an empty body, so disposing this class changes none of
        /// its fields.
        /// </summary>
        void Finalizer()
        {

        }

        protected virtual void Dispose(bool t)
        {
            if (t == true)
            {
                Finalizer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Class To Hold the current Info of the Update request
    /// </summary>
    public class CFWUpdateInfo : IDisposable
    {
        public FWUPart   m_ePart;                       // Which Part to Update? Headset, Interface board, Base Station or Base + Headset?
        public String    m_hStrPath;                    // FW File Path
        public String    m_hStrPID;                     // PID 
        public Byte[]    m_hStrPIN;                     // PIN String
        public Byte[]    m_hStrRegion;                  // Region String
        public String    m_hStrHeadsetPrefix;           // Headset Platform Type - ALS or HiFi
        public String    m_hStrBaseStationPrefix;       // Base Station Platform Type - ALS or HiFi
        public int       m_nTimer;                      // Update interval to scan for devices

        /// <summary>
        /// Both arrays are stored by reference, not copied, so later changes the caller makes to
        /// the PIN or region bytes show here. No argument is checked for null.
        /// </summary>
        public CFWUpdateInfo(FWUPart   f_ePart, 
                             String    f_hStrPath, 
                             String    f_hStrPID, 
                             Byte[]    f_hStrPIN, 
                             Byte[]    f_hStrRegion, 
                             String    f_hStrHeadsetPrefix, 
                             String    f_hStrBaseStationPrefix, 
                             int       f_nTimer )
        {
            m_ePart                 = f_ePart;
            m_hStrPath              = f_hStrPath;
            m_hStrPID               = f_hStrPID;
            m_hStrPIN               = f_hStrPIN;
            m_hStrRegion            = f_hStrRegion;
            m_hStrHeadsetPrefix     = f_hStrHeadsetPrefix;
            m_hStrBaseStationPrefix = f_hStrBaseStationPrefix;
            m_nTimer                = f_nTimer;
        }

        /// <summary>
        /// Despite its name this is an ordinary method, reached only through Dispose(true). It
        /// drops the PIN and region references and leaves every other field as it was.
        /// </summary>
        private void Finalizer()
        {
            if (m_hStrPIN != null)
            {
                m_hStrPIN = null;
            }

            if (m_hStrRegion != null)
            {
                m_hStrRegion = null;
            }
        }

        protected virtual void Dispose(bool t)
        {
            // With false nothing is released. Only the public Dispose passes true.
            if (t == true)
            {
                Finalizer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Disposing twice is harmless, since the second pass finds both arrays already null.
            GC.SuppressFinalize(this);
        }
    }
}

namespace FWUInterface {
/// <summary>
/// Interface to have multiple callbacks
/// </summary>
public interface IFWUEventListener
{
    /// <summary>
    /// The callback to notify the app to inform about the various events that are occuring
    /// </summary>
    /// <param name="f_eFWUEvents">The Event that needs to be processed by the app</param>
    /// <param name="f_eDeviceType">The Device type for which the Event is generated</param>
    /// <param name="f_unPercentComplete">1 - 99% the progress of the Update process </param>
    void handleFWUEvents(FWUEvents f_eFWUEvents, FWU_DeviceType f_eDeviceType, UInt32 f_unPercentComplete);
}
}

namespace FWUInterface
{
    /// <summary>
    /// Firmware Update TP Class
    /// </summary>
    public interface IFWUInterface
    {
        /// <summary>
        /// Starts Firmware Update Process
        /// </summary>
        /// <param name="f_hUpdateInfo">Structure holding the update info</param>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean start(CFWUpdateInfo f_hUpdateInfo);

        /// <summary>
        /// Stops Firmware Update Process
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean stop();

        /// <summary>
        /// Returns CFWVersion Class - On HIDApi Event
        /// </summary>
        CFWVersion getFWVersion();

        /// <summary>
        /// Returns PIN String - On HIDApi Event
        /// </summary>
        Byte[] getPIN();

        /// <summary>
        /// Request Version of connected devices
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean initiateReadFWVersion();

        /// <summary>
        /// Enable the UX State to call the Version Read function.
        /// This call is only required when Part Type is NONE, Thus
        /// UX will call this function first and then call initiateReadFWVersion
        /// and then setPart functions
        /// </summary>
        void enableReadFWVersion();

        /// <summary>
        /// Disable the UX State to call the Version Read 
        /// function, Change the state so as to call the Firmware Update functions.
        /// Note: This call must be done as soon as one of the device has been
        /// disallowed to update their Firmware
        /// </summary>
        void disableReadFWVersion();
    }
}
