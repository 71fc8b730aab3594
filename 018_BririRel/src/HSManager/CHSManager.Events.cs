using System;
using PelteZaHSDefines;

namespace HSManager
{
    /// <summary>
    /// Headset events from the stacks go on to the application.
    /// </summary>
    public partial class CHSManager
    {
        public bool handleHSEvents(HSEvents f_eHSEvent, object f_hObjHeadset)
        {
            return (null != m_hHSEventListener) && m_hHSEventListener.handleHSEvents(f_eHSEvent, f_hObjHeadset);
        }
    }
}
