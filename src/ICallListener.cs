using ZaldaLin;
using RalteRia;
using System;
using System.Windows.Forms;

/// <summary>
/// Interface to signal all call progress events to the DLL, which implements this interface
/// </summary>
interface ICallListener
{
    #region update_call_list
    void updateCallList(Object f_hSkypeCallImpl, CallListManager f_eCallLstMgr);
    #endregion
    #region set_Error
    void setLastError(SF_ERROR f_eSFErrors);
    #endregion
    #region write_log
    /// <summary>
    /// Called for every step of the call classes; messages are tab-separated fields.
    /// </summary>
    void writeLog(LogTypes f_eLogType, string f_hStrLogMessage);
    #endregion
}
