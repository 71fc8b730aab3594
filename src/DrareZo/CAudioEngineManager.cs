/*
 * Relays audio in both directions between two headsets through one shared manager instance.
 * setDeviceHandles resolves a named headset to wave input and output indices and stores them, with
 * the headset model, in the CAudioEngineSettings singleton. createAudioTransferObjects builds two
 * CAudioTransfer objects once the two recorded models differ. startAudioTransfer wires them
 * crosswise, so device 1's input plays on device 2's output and device 2's input plays on device
 * 1's output. Two flags track whether the transfer objects exist and whether a start has run, and
 * handleHSConnectionEvent uses them to either stop the flow or dispose idle objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZaldaLin;
using RalteRia;
using RenneNex;

namespace DrareZo
{
    public partial class CAudioEngineManager : IAudioTransferListener, IDisposable
    {
        /// <summary>
        /// Nothing in this class resets this field, so getInstance keeps returning the same object
        /// even after Dispose.
        /// </summary>
        static CAudioEngineManager ms_hActiveInstance = null;
        /// <summary>
        /// Way 1 carries device 1 input to device 2 output, and way 2 the reverse; both stay null
        /// until createAudioTransferObjects runs and are set back to null when disposed.
        /// </summary>
        CAudioTransfer m_hWay1_AudioTransfer = null, m_hWay2_AudioTransfer = null;
        CLogManager m_hLogManager = null;
        Object m_hEventListener = null;
        /// <summary>
        /// The first flag is set when both transfer objects exist, the second by
        /// startAudioTransfer, and stopAudioTransfer clears both.
        /// </summary>
        bool m_boInitializedAudioObjects = false, m_boTransferringAudio = false;

        /// <summary>
        /// Lazy singleton: the listener argument is used only on the first call, and later calls
        /// return the existing instance and ignore it.
        /// </summary>
        public static CAudioEngineManager getInstance(Object f_hEventListener)
        {
            if (null == ms_hActiveInstance)
            {
                ms_hActiveInstance = new CAudioEngineManager(f_hEventListener);
            }
            return ms_hActiveInstance;
        }

        public void startAudioTransfer()
        {
            writeToLog("startAudioTransfer()", "");
            CAudioEngineSettings hEngineSettings = CAudioEngineSettings.getInstance();
            // Each direction must open its device pair with initializeWaveDevices before
            // startAudioCapturePlayback, which queues buffers on the opened input device and
            // starts capture.
            if (null != m_hWay1_AudioTransfer)
            {
                m_hWay1_AudioTransfer.initializeWaveDevices(hEngineSettings.getDevice1_IN_Handle(), hEngineSettings.getDevice2_OUT_Handle());
                m_hWay1_AudioTransfer.startAudioCapturePlayback();
            }
            if (null != m_hWay2_AudioTransfer)
            {
                m_hWay2_AudioTransfer.initializeWaveDevices(hEngineSettings.getDevice2_IN_Handle(), hEngineSettings.getDevice1_OUT_Handle());
                m_hWay2_AudioTransfer.startAudioCapturePlayback();
            }
            // This is set even when neither transfer object exists, so it records that a start was
            // requested.
            m_boTransferringAudio = true;
        }

        public void stopAudioTransfer()
        {
            writeToLog("stopAudioTransfer()", "");
            CAudioTransfer hTransfer = m_hWay1_AudioTransfer;
            if (null != hTransfer)
                hTransfer.stopAudioTransfer();
            hTransfer = m_hWay2_AudioTransfer;
            if (null != hTransfer)
                hTransfer.stopAudioTransfer();
            // Clearing both flags means a following handleHSConnectionEvent takes neither branch,
            // so stopped transfer objects are kept rather than disposed.
            m_boInitializedAudioObjects = false;
            m_boTransferringAudio = false;
        }

        public void handleHSConnectionEvent()
        {
            writeToLog("handleHSConnectionEvent()", ""); 
            // While audio is flowing, a connection event only stops it. When objects were created
            // but never started, they are disposed, way 2 before way 1, and the fields are nulled
            // so createAudioTransferObjects builds fresh ones.
            if (m_boTransferringAudio)
            {
                stopAudioTransfer();
            }
            else
            {
                if (m_boInitializedAudioObjects)
                {
                    CAudioTransfer hTransfer = m_hWay2_AudioTransfer;
                    if (null != hTransfer)
                    {
                        hTransfer.Dispose();
                        m_hWay2_AudioTransfer = null;
                    }
                    hTransfer = m_hWay1_AudioTransfer;
                    if (null != hTransfer)
                    {
                        hTransfer.Dispose();
                        m_hWay1_AudioTransfer = null;
                    }
                }
            }
        }

        public void freeAllResources()
        {
            writeToLog("freeAllResources()", "");
            // The settings singleton is disposed first, then way 1 and way 2. Its static field
            // still refers to the disposed object, so later getInstance calls return that same
            // object.
            CAudioEngineSettings hEngineSettings = CAudioEngineSettings.getInstance();
            if(null != hEngineSettings)
                hEngineSettings.Dispose();
            CAudioTransfer hTransfer = m_hWay1_AudioTransfer;
            if (null != hTransfer)
            {
                hTransfer.Dispose();
                m_hWay1_AudioTransfer = null;
            }
            hTransfer = m_hWay2_AudioTransfer;
            if (null != hTransfer)
            {
                hTransfer.Dispose();
                m_hWay2_AudioTransfer = null;
            }
        }

        #region private methods
        private CAudioEngineManager(Object f_hEventListener)
        {
            // The log manager is created before the first writeToLog, which would otherwise drop
            // the message because m_hLogManager is null.
            m_hLogManager = new CLogManager("AudioEngineManager");
            writeToLog("CAudioEngineManager()", "");
            m_hEventListener = f_hEventListener;
            m_boTransferringAudio = false;
            m_boInitializedAudioObjects = false;
        }

        /// <summary>
        /// Returns true only when the name matches a headset in the list and both an input and an
        /// output index are non-negative. On NT systems whose major version is not 5, the indices
        /// come from the headset's model. Otherwise the input and output device name lists are
        /// enumerated and searched for the device name.
        /// </summary>
        bool setDeviceHandles(String f_hStrAudioDeviceType, String f_hStrAudioDeviceName, List<CHeadsetInfo> f_hlstHeadsets)
        {
            writeToLog("setDeviceHandles()", "Start");
            int nWaveInResult, nWaveOutResult;
            List<String> hlstWaveInDevices = null, hlstWaveOutDevices = null;
            if ((!String.IsNullOrEmpty(f_hStrAudioDeviceType)) &&
                (!String.IsNullOrEmpty(f_hStrAudioDeviceName)))
            {
                writeToLog("setDeviceHandles()", "Device: " + f_hStrAudioDeviceName);
                CHeadsetInfo hHSInfo = getHeadset(f_hStrAudioDeviceName, f_hlstHeadsets);
                if (null == hHSInfo)
                {
                    return false;
                }

                if (isOSVersionGreaterThanXP())
                {
                    nWaveInResult = getWaveInIndex(hHSInfo.m_hStrModel);
                    nWaveOutResult = getWaveOutIndex(hHSInfo.m_hStrModel);
                }
                else
                {
                    hlstWaveInDevices = new List<string>();
                    hlstWaveOutDevices = new List<string>();
                    // A negative result from either enumeration aborts with false before any index
                    // is searched.
                    if ((0 > getListOfWaveInDevices(ref hlstWaveInDevices)) || (0 > getListOfWaveOutDevices(ref hlstWaveOutDevices)))
                    {
                        return false;
                    }
                    nWaveInResult = getDeviceIndex(hlstWaveInDevices, f_hStrAudioDeviceName);
                    nWaveOutResult = getDeviceIndex(hlstWaveOutDevices, f_hStrAudioDeviceName);
                }
                writeToLog("setDeviceHandles()", "INDeviceIndex: " + nWaveInResult);
                writeToLog("setDeviceHandles()", "OUTDeviceIndex: " + nWaveOutResult);
                // Index 0 is a valid device; only a negative index from a failed lookup rejects
                // the headset and leaves the settings untouched.
                if (nWaveInResult >= 0 && nWaveOutResult >= 0)
                {
                    CAudioEngineSettings hEngineSettings = CAudioEngineSettings.getInstance();
                    // CompareTo is culture-sensitive and case-sensitive, so any type string that
                    // differs from the device-1 tag, including by case, stores into device 2's
                    // slots.
                    if (f_hStrAudioDeviceType.CompareTo(CAppPDSDataStrings.XMLTAG_AUDIO_DEVICE_1) == 0)
                    {
                        hEngineSettings.setModelOfHeadset1(hHSInfo.m_hStrModel);
                        hEngineSettings.setDevice1Handles(nWaveInResult, nWaveOutResult);
                    }
                    else
                    {
                        hEngineSettings.setModelOfHeadset2(hHSInfo.m_hStrModel);
                        hEngineSettings.setDevice2Handles(nWaveInResult, nWaveOutResult);
                    }
                    writeToLog("setDeviceHandles()", "End");
                    return true;
                }
            }
            return false;
        }

        bool createAudioTransferObjects()
        {
            writeToLog("createAudioTransferObjects()", "Start");
            CAudioEngineSettings hEngineSettings = CAudioEngineSettings.getInstance();
            // Both models start as String.Empty, so if setDeviceHandles never stored either model,
            // or stored the same model twice, the comparison is 0 and no objects are created.
            if (0 == String.Compare(hEngineSettings.getModelOfHeadset1(), hEngineSettings.getModelOfHeadset2()))
            {
                // Not a valid configuration
                return false;
            }
            // Existing objects are reused. IDs 1 and 2 name the direction, and this manager is
            // passed as the listener.
            if (null == m_hWay1_AudioTransfer)
            {
                m_hWay1_AudioTransfer = new CAudioTransfer(1, this);
            }
            if (null == m_hWay2_AudioTransfer)
            {
                m_hWay2_AudioTransfer = new CAudioTransfer(2, this);
            }
            m_boInitializedAudioObjects = true;
            writeToLog("createAudioTransferObjects()", "End");
            return true;
        }

        private void writeToLog(String f_hStrFuncnName, String f_hStrMessage)
        {
            // Drops the message if the log manager or either argument is null. Otherwise it writes
            // "name: message", for example "setDeviceHandles(): End".
            if (null != m_hLogManager && null != f_hStrFuncnName && null != f_hStrMessage)
            {
                String lLogMessage = String.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.CPP_EVENT_LOG, lLogMessage);
            }
        }

        /// <summary>
        /// Returns the first index whose entry contains the name as a case-sensitive substring, or
        /// -1 for a null list, an empty name or no match. Example: for ["Speakers", "USB Headset
        /// A"] and "Headset", it returns 1.
        /// </summary>
        Int32 getDeviceIndex(List<String> f_hlstWaveDevices, String f_hStrDevice)
        {
            int nResult = -1;
            if ((null != f_hlstWaveDevices) && (!String.IsNullOrEmpty(f_hStrDevice)))
            {
                for (int nIndex = 0; nIndex < f_hlstWaveDevices.Count; nIndex++)
                {
                    if (f_hlstWaveDevices[nIndex].Contains(f_hStrDevice))
                    {
                        nResult = nIndex;
                        break;
                    }
                }
            }
            return nResult;
        }

        /// <summary>
        /// True for a Win32NT platform whose major version is anything but 5, for example 6 or 10.
        /// False for major version 5 and for any non-NT platform.
        /// </summary>
        bool isOSVersionGreaterThanXP()
        {
            OperatingSystem hOsInfo = System.Environment.OSVersion;
            bool boOSCondition = false;
            if (hOsInfo.Platform == PlatformID.Win32NT)
            {
                boOSCondition = true != (hOsInfo.Version.Major == 5);
            }
            return boOSCondition;
        }

        /// <summary>
        /// Matches the whole name case-insensitively, and the first match wins. Returns null for a
        /// null list, an empty name or no match.
        /// </summary>
        CHeadsetInfo getHeadset(String f_hStrAudioDeviceName, List<CHeadsetInfo> f_hlstHeadsets)
        {
            CHeadsetInfo hHSInfo = null;
            if ((null != f_hlstHeadsets) && (!String.IsNullOrEmpty(f_hStrAudioDeviceName)))
            {
                foreach (CHeadsetInfo hItemHSInfo in f_hlstHeadsets)
                {
                    if (0 == String.Compare(f_hStrAudioDeviceName, hItemHSInfo.m_hStrHSName, true))
                    {
                        hHSInfo = hItemHSInfo;
                        break;
                    }
                }
            }
            return hHSInfo;
        }

        /// <summary>
        /// Like getDeviceIndex, but only the model is trimmed and the list entries are not. For
        /// example, " H1 " searches for "H1", so "Speakers (H1)" matches.
        /// </summary>
        Int32 getHeadsetModelIndex(List<String> f_hlstWaveDevices, String f_hStrModel)
        {
            int nResult = -1;
            if ((null != f_hlstWaveDevices) && (!String.IsNullOrEmpty(f_hStrModel)))
            {
                for (int nIndex = 0; nIndex < f_hlstWaveDevices.Count; nIndex++)
                {
                    if (f_hlstWaveDevices[nIndex].Contains(f_hStrModel.Trim()))
                    {
                        nResult = nIndex;
                        break;
                    }
                }
            }
            return nResult;
        }
        #endregion

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // The disposing=false path does nothing here.
            if (disposing)
            {
                freeAllResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
