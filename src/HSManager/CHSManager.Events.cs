using System;
using PelteZaHSDefines;
using RenneNex;

namespace HSManager
{
    /// <summary>
    /// Headset events from the stacks go on to the application; the USB headsets plugged in or
    /// out are kept in the manager's list.
    /// </summary>
    public partial class CHSManager
    {
        public bool handleHSEvents(HSEvents f_eHSEvent, object f_hObjHeadset)
        {
            CHeadsetInfo hHeadset = f_hObjHeadset as CHeadsetInfo;
            if ((null != hHeadset) && hHeadset.m_boIsUsb)
            {
                int nIndex = CCommonUtilities.isHeadsetInThisList(hHeadset, m_hlstUSBHS);
                if ((HSEvents.ADAPTER_HFP_CONNECTED == f_eHSEvent) && (0 > nIndex))
                {
                    m_hlstUSBHS.Add(hHeadset);
                }
                else if ((HSEvents.ADAPTER_HFP_DISCONNECTED == f_eHSEvent) && (0 <= nIndex))
                {
                    m_hlstUSBHS.RemoveAt(nIndex);
                }
            }
            return (null != m_hHSEventListener) && m_hHSEventListener.handleHSEvents(f_eHSEvent, f_hObjHeadset);
        }
    }
}
