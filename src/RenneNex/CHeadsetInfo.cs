///
/// Filename		: CHeadsetInfo.cs
/// 

using System;
using ZaldaLin;

namespace RenneNex
{
    /// <summary>
    /// Structure to hold header set inforamation.
    /// </summary>
    public class CHeadsetInfo : IDisposable
    {

        /// <summary>
        /// A Bluetooth device address is six bytes. The copy and reset methods index 0..5 and rely
        /// on this length.
        /// </summary>
        public byte[] m_hpBDAddress;            //BD Address of headset(not applicable for USB Headsets)
        public string m_hStrHSName;             //Host device headset name
        public string m_hStrModel;              //model type of headset
        public bool m_boIsActiveDevice;         //Headset state (whether it is currently active or idle)
        public byte m_bSCN;                     //Server channel number 
        public bool m_boHSPaired;               //Headset Paired Status Information
        public ushort m_wPSM;                   //Headset Protocol Service Multiplexer
        public bool m_boIsUsb;                  //Is USB Headset status
        public bool m_boIsConnected;            //Is connected to DNA
        public HSAdapterInterface.IHSInterface m_hHeadset;         //object that represents the individual plugged in Fenlanix HeadSets
        public string m_hStrUSBHSPath;          //headset USB path
        public HSType m_eHSType;                // Headset Type
        public bool m_boDisconnectForVendorDefinedUsage;         //headset vendor defined usage disconnect required or not
        #region Data Members
        #endregion
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CHeadsetInfo()
        { 
            // Allocated here so op_Assign and assignDefaultValues can index it without a null
            // check. After Dispose the array is null, and assignDefaultValues would throw
            // NullReferenceException.
            m_hpBDAddress = new byte[6];
            m_hStrHSName = "";
            m_hStrModel = "";
            m_boHSPaired = false;
            m_boIsConnected = false;
            m_boIsActiveDevice = false;
            m_bSCN = 0;
            m_wPSM = 0;
            m_boIsUsb = false;
            m_hHeadset = null;
            m_hStrUSBHSPath = "";
            m_eHSType = HSType.Unknown;
            m_boDisconnectForVendorDefinedUsage = false;
        }
        #endregion
        #region Destructor
        // Destructor
        private void Delete()
        {
            m_hpBDAddress = null;                          
        }
        #endregion
        #region Operator
        /// <summary>
        /// Assignment operator overload to assign passed header set information to calling object.
        /// </summary>
        /// <param name="f_hOtherHS">Other header set object.</param>
        /// <returns>Object that represents the current object.</returns>
        public CHeadsetInfo op_Assign(CHeadsetInfo f_hOtherHS)
        {
            // For a USB source the address is not copied, so this object keeps whatever address it
            // held before.
            if (!f_hOtherHS.m_boIsUsb)
            {
                // A fresh array keeps the two objects from sharing one address buffer.
                m_hpBDAddress = new byte[6];
                for (int i = 0; i < 6; ++i)
                {
                    // The source array needs at least six elements, or this throws
                    // IndexOutOfRangeException.
                    m_hpBDAddress[i] = f_hOtherHS.m_hpBDAddress[i];
                }
            }
            m_hStrHSName = f_hOtherHS.m_hStrHSName;
            // Only the model is trimmed. A null model in the source makes Trim throw.
            m_hStrModel = f_hOtherHS.m_hStrModel.Trim();
            m_bSCN = f_hOtherHS.m_bSCN;
            m_boHSPaired = f_hOtherHS.m_boHSPaired;
            m_wPSM = f_hOtherHS.m_wPSM;
            m_boIsUsb = f_hOtherHS.m_boIsUsb;
            m_boIsConnected = f_hOtherHS.m_boIsConnected;
            // The interface reference is shared, so both objects drive the same headset.
            m_hHeadset = f_hOtherHS.m_hHeadset;
            m_hStrUSBHSPath = f_hOtherHS.m_hStrUSBHSPath;
            // m_boIsActiveDevice and m_boDisconnectForVendorDefinedUsage are not copied and keep
            // this object's values.
            m_eHSType=f_hOtherHS.m_eHSType;
            return this;
        }

        /// <summary>
        /// Resets fields in place and reuses the existing address array. The active and
        /// vendor-usage flags are left unchanged.
        /// </summary>
        public void assignDefaultValues()
        {
            for (int i = 0; i < 6; ++i)
            {
                m_hpBDAddress[i] = 0;
            }
            m_hStrHSName = "";
            m_hStrModel = "";
            m_bSCN = 0;
            m_boHSPaired = false;
            m_wPSM = 0;
            m_boIsUsb = false;
            m_boIsConnected = false;
            m_hStrUSBHSPath = "";
            m_hHeadset = null;
            m_eHSType = HSType.Unknown;
        }

        #endregion

        #region IDisposable Members

        // Release the memory
        protected virtual void Dispose(bool f_boDisposing)
        {
            // Only the address array is dropped. The m_hHeadset reference is left as it is.
            if (f_boDisposing)
            {
                Delete();
            }
        }

        // Release the memory
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared here, so this call matters only for a derived class that
            // adds one.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
