/*
 * Each of four BririRel classes and CFWUDataManager gets the same private writeToLog, which turns
 * a function name and a message into one developer-log line through that class's own
 * m_hLogManager. Each class needs its own copy because the method reads its class's field.
 */
namespace BririRel
{
    public partial class FrmHSUVersionInfo
    {
        /// <summary>
        /// Writes "function: message" to the form's log; nothing without a log manager.
        /// </summary>
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            // A missing log manager, function name or message makes the call write nothing rather
            // than throw.
            if ((null != m_hLogManager) && (null != f_hStrFuncnName) && (null != f_hStrMessage))
            {
                m_hLogManager.writeLog(RalteRia.LogTypes.DEVELOPER_LOG, string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage));
            }
        }
    }

    public partial class frmFWUpdateStatusWindow
    {
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if ((null != m_hLogManager) && (null != f_hStrFuncnName) && (null != f_hStrMessage))
            {
                // showFirmwareUpdateStatus passes the event and percent, for example
                // "eFWUEventComplete 100".
                m_hLogManager.writeLog(RalteRia.LogTypes.DEVELOPER_LOG, string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage));
            }
        }
    }

    public partial class frmProductConfigrn
    {
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if ((null != m_hLogManager) && (null != f_hStrFuncnName) && (null != f_hStrMessage))
            {
                // For example, ("frmProductConfigrn::m_hbtnChangePIN_Click()", "Start") is written
                // as "frmProductConfigrn::m_hbtnChangePIN_Click(): Start".
                m_hLogManager.writeLog(RalteRia.LogTypes.DEVELOPER_LOG, string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage));
            }
        }
    }

    public partial class frmWaitForHSUMessage
    {
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if ((null != m_hLogManager) && (null != f_hStrFuncnName) && (null != f_hStrMessage))
            {
                m_hLogManager.writeLog(RalteRia.LogTypes.DEVELOPER_LOG, string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage));
            }
        }
    }
}

namespace FWUModule
{
    public partial class CFWUDataManager
    {
        /// <summary>
        /// These are the same checks and format as the copies above, here on CFWUDataManager's own
        /// log manager.
        /// </summary>
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if ((null != m_hLogManager) && (null != f_hStrFuncnName) && (null != f_hStrMessage))
            {
                m_hLogManager.writeLog(RalteRia.LogTypes.DEVELOPER_LOG, string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage));
            }
        }
    }
}
