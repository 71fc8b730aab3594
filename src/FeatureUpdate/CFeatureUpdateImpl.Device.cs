using System;
using RalteRia;
using NorreTro;

namespace FeatureUpdate
{
    public partial class CFeatureUpdateImpl
    {
        #region Private methods

        /// <summary>
        /// A feature-capable device arrived; the listener is told.
        /// </summary>
        /// <param name="f_unDeviceHandle">handle of the device</param>
        /// <param name="f_unVIDPID">VID in the high and PID in the low 16 bits</param>
        private void devicePresent(uint f_unDeviceHandle, uint f_unVIDPID)
        {
            writeToLog(string.Format("devicePresent: handle {0} VID 0x{1:X4} PID 0x{2:X4}",
                                     f_unDeviceHandle, f_unVIDPID >> 16, f_unVIDPID & 0xFFFF));

            if (null != m_hListener)
            {
                m_hListener.handleFEUEvents(FEUEvents.eFEUEventDevicePresent);
            }
        }

        /// <summary>
        /// The device left; the listener is told.
        /// </summary>
        /// <param name="f_unDeviceHandle">handle of the device</param>
        private void deviceAbsent(uint f_unDeviceHandle)
        {
            writeToLog(string.Format("deviceAbsent: handle {0}", f_unDeviceHandle));

            if (null != m_hListener)
            {
                m_hListener.handleFEUEvents(FEUEvents.eFEUEventDeviceAbsent);
            }
        }

        #endregion //Private methods.

        #region Public methods

        /// <summary>
        /// Writes a line to the feature update log; the notify layer logs through it too.
        /// </summary>
        /// <param name="f_hStrMessage">the log message</param>
        public void writeToLog(string f_hStrMessage)
        {
            if (null != m_hLogManager && null != f_hStrMessage)
            {
                m_hLogManager.writeLog(LogTypes.DEVELOPER_LOG, string.Format("FeatureUpdate::CFeatureUpdateImpl: {0}", f_hStrMessage));
            }
        }

        #endregion //Public methods
    }
}
