using System;
using System.IO;
using System.Reflection;
using HSStackInterface;
using RenneNex;

namespace HSManager
{
    /// <summary>
    /// Loading the Bluetooth stack adapters and connecting a headset.
    /// </summary>
    public partial class CHSManager
    {
        /// <summary>
        /// Loads the stack adapter library of the given name from the application folder and
        /// creates its adapter: the class that implements IStackInterface, through its static
        /// getInstance() when it has one. Null when the library or the adapter is not there.
        /// </summary>
        private object initializeHSStackInstance(string f_hStrDLLName)
        {
            string hStrPath = getApplicationExecutablePath() + f_hStrDLLName;
            writeToLog("HSManager::CHSManager::initializeHSStackInstance", hStrPath);
            try
            {
                if (false == File.Exists(hStrPath))
                {
                    return null;
                }
                foreach (Type hType in Assembly.LoadFrom(hStrPath).GetTypes())
                {
                    if (typeof(IStackInterface).IsAssignableFrom(hType) && hType.IsClass && !hType.IsAbstract)
                    {
                        MethodInfo hGetInstance = hType.GetMethod("getInstance", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                        return (null != hGetInstance) ? hGetInstance.Invoke(null, null) : Activator.CreateInstance(hType);
                    }
                }
            }
            catch (Exception hException)
            {
                writeToLog("HSManager::CHSManager::initializeHSStackInstance", hException.Message);
            }
            return null;
        }

        /// <summary>
        /// Connects the headset. A USB headset is connected once plugged in; a Bluetooth headset
        /// is connected through the stack in use, and retried by the connect timer until the
        /// reconnect duration has passed.
        /// </summary>
        public Int32 connectHeadset(CHeadsetInfo f_hHeadset, bool f_boSetAsDefaultHS)
        {
            Int32 nRetVal = 0;
            writeToLog("HSManager::CHSManager::connectHeadset", "Start");
            if (null == f_hHeadset)
            {
                return 0;
            }
            if (f_hHeadset.m_boIsUsb)
            {
                if (f_boSetAsDefaultHS)
                {
                    m_hDefaultHeadset = f_hHeadset;
                }
                return 1;
            }
            if (null == m_hBTStackInUse)
            {
                return 0;
            }
            if (new DateTime(0L) == m_ConnectStartTime)
            {
                m_ConnectStartTime = DateTime.Now;
            }
            nRetVal = m_hBTStackInUse.connectHeadset(f_hHeadset);
            if (0 != nRetVal)
            {
                if (f_boSetAsDefaultHS)
                {
                    m_hDefaultHeadset = f_hHeadset;
                }
                stopConnectTimer();
            }
            else if ((DateTime.Now - m_ConnectStartTime).TotalMilliseconds < m_lHSReconnectDuration)
            {
                m_hReconnectHeadset = f_hHeadset;
                m_boSetAsDefaultHS = f_boSetAsDefaultHS;
                startConnectTimer();
            }
            else
            {
                stopConnectTimer();
            }
            writeToLog("HSManager::CHSManager::connectHeadset", "End");
            return nRetVal;
        }
    }
}
