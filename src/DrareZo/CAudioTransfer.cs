/*
 * Moves audio for one direction from a wave input device to a wave output device through native
 * waveIn and waveOut calls. Ten input headers are prepared and queued when capture starts. A
 * worker thread drains a list of recorded packets, copying each into the next of ten output
 * headers in a ring and writing it to the output device. The playback-done callback returns
 * buffers to a free count guarded by its own mutex, while the packet list is read under a separate
 * mutex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalteRia;
using System.Threading;
using System.Runtime.InteropServices;

namespace DrareZo
{
    unsafe partial class CAudioTransfer : IDisposable
    {
        /// <summary>
        /// Count of headers used in both the input and output arrays, and the cap on the
        /// free-buffer count.
        /// </summary>
        const int NoOfBuffers = 10;
        /// <summary>
        /// Header size passed to every prepare, unprepare, add and write call.
        /// </summary>
        const int WaveHeaderSize = 32;
        const uint WOM_DONE = 0x3BD;
        const uint WHDR_PREPARED = 0x00000002;

        private CLogManager m_hLogManager = null;

        /// <summary>
        /// The GCHandle keeps the delegate reachable, so the function pointer taken from it stays
        /// valid while native code may call it.
        /// </summary>
        private GCHandle m_hRecordCallback;
        private IntPtr m_hRecordCallbackPtr;

        private GCHandle m_hPlayCallback;
        private IntPtr m_hPlayCallbackPtr;

        private int m_nAudioTransferID;

        private OnRecordAudioCallback m_hRecordAudioDelegate = null;
        private OnPlayAudioCallback m_hPlayAudioDelegate = null; 

        private IAudioTransferListener m_hListener = null;

        int m_nWaveINDeviceIndex = 0;
        int m_nWaveOUTDeviceIndex = 0;

        /// <summary>
        /// Pointers to the device handles; every native call dereferences them.
        /// </summary>
        HWAVEIN__** m_hWaveIn = null;
        HWAVEOUT__** m_hWaveOut = null;
        wavehdr_tag* m_arrInputWaveHdr = null;
        wavehdr_tag* m_arrOutputWaveHdr = null;
        bool m_boTerminateAudio = false, m_boCallMade = false, m_boCallActive = false;
        /// <summary>
        /// The playback index cycles from 0 to 9. The free count is changed only under
        /// m_hFreeBufferCountMutex, by the playback callback and by putAudioData.
        /// </summary>
        int m_nNextPlaybackBufferIndex = 0, m_nFreeBufferCount = 0, m_nWaveInIndex = 0;
        bool m_boWaveDeviceOpen = false;
        Mutex m_hAudioCaptureMutex = null;
        Mutex m_hFreeBufferCountMutex = null;
        Thread m_hProcessAudioThread = null;

        List<CAudioPacket> m_hlstRecordedAudio = null;

        public CAudioTransfer(int f_nAudioTransferID, IAudioTransferListener f_hListener)
        {
            m_nAudioTransferID = f_nAudioTransferID;
            m_hListener = f_hListener;
            m_hLogManager = new CLogManager(String.Format("AT_{0}_", f_nAudioTransferID));
            m_boWaveDeviceOpen = false;
            // Both delegates are created and held before their function pointers are taken, so
            // each pointer refers to a delegate kept alive by its GCHandle.
            m_hRecordAudioDelegate = new OnRecordAudioCallback(OnRecordAudioCallbackFuncn);
            m_hPlayAudioDelegate = new OnPlayAudioCallback(OnPlayAudioCallbackFuncn);
            m_hRecordCallback = GCHandle.Alloc(m_hRecordAudioDelegate);
            m_hRecordCallbackPtr = Marshal.GetFunctionPointerForDelegate(m_hRecordAudioDelegate);
            m_hPlayCallback = GCHandle.Alloc(m_hPlayAudioDelegate);
            m_hPlayCallbackPtr = Marshal.GetFunctionPointerForDelegate(m_hPlayAudioDelegate);

            // Created here so the worker thread finds a non-null packet list from its first pass.
            m_hlstRecordedAudio = new List<CAudioPacket>();
        }

        #region IDisposable Members

        ~CAudioTransfer()
        {
            Dispose(false);
        }

        #endregion

        public int startAudioCapturePlayback()
        {
            // This check only logs and does not stop the start; the message is logged under the
            // putAudioData() name.
            if (null == m_arrOutputWaveHdr[m_nNextPlaybackBufferIndex].lpData)
            {
                writeToLog("putAudioData()", "Buffer is null");
            }
            m_boCallActive = true;
            // The worker thread starts before the input headers are queued and capture begins, and
            // the method always returns 0.
            m_hProcessAudioThread = new Thread(new ThreadStart(this.processRecordedAudio));
            m_hProcessAudioThread.Start();
            initializeWaveHeaders();
            Module1.waveInStart(*m_hWaveIn);
            return 0;
        }

        public void stopAudioTransfer()
        {
            freeAllResources();
        }

        #region private methods

        void releaseTransfer()
        {
            writeToLog("~CAudioTransfer()", "Freeing resources");
            finalizeTransfer();
        }

        void initializeWaveHeaders()
        {
            // Each of the ten input headers that has a buffer gets the settings buffer length (320
            // bytes by default) and cleared flags, then is prepared and queued. Headers without
            // data are skipped, and the first failing prepare or add ends the loop, leaving the
            // later headers unqueued.
            int nIndex = 0, npHeadersize = WaveHeaderSize;
            int nBufferSize = CAudioEngineSettings.getInstance().getBufferSize();
            for (nIndex = 0; nIndex < NoOfBuffers; nIndex++)
            {
                wavehdr_tag* pWaveHdr = m_arrInputWaveHdr + nIndex;
                if (null != pWaveHdr->lpData)
                {
                    pWaveHdr->dwBufferLength = (uint)nBufferSize;
                    pWaveHdr->dwFlags = 0;
                    if ((0 != Module1.waveInPrepareHeader(*m_hWaveIn, (m_arrInputWaveHdr + nIndex), (uint)npHeadersize)) ||
                        ((0 != Module1.waveInAddBuffer(*m_hWaveIn, (m_arrInputWaveHdr + nIndex), (uint)npHeadersize))))
                        break;
                }
            }
        }

        private void OnPlayAudioCallbackFuncn(HWAVEOUT__* f_hWaveOut, uint f_nMsg, uint f_dwInstance, uint f_dwParam1, uint f_dwParam2)
        {
            // Only WOM_DONE counts, and only while not terminating. The count is capped at
            // NoOfBuffers, so a completion arriving at 10 leaves it at 10.
            if ((!m_boTerminateAudio) && (WOM_DONE == f_nMsg))
            {
                m_hFreeBufferCountMutex.WaitOne();
                int nValue = m_nFreeBufferCount;
                if (NoOfBuffers > nValue)
                    m_nFreeBufferCount = (nValue + 1);
                m_hFreeBufferCountMutex.ReleaseMutex();
            }
        }

        void processRecordedAudio()
        {
            // Loops until m_boTerminateAudio is set, checking again right after the list empties.
            // Each packet is taken from the front under m_hAudioCaptureMutex, and the mutex is
            // released before putAudioData so device calls run without holding it.
            if (!m_boTerminateAudio)
            {
                do
                {
                    List<CAudioPacket> hlstSamples = m_hlstRecordedAudio;
                    if (null != hlstSamples)
                    {
                        do
                        {
                            if (0 < hlstSamples.Count)
                            {
                                m_hAudioCaptureMutex.WaitOne();
                                hlstSamples = m_hlstRecordedAudio;
                                if (null != hlstSamples)
                                {
                                    CAudioPacket hPacket = hlstSamples[0];
                                    // Only a non-null packet is removed, played and then disposed.
                                    if (null != hPacket)
                                    {
                                        m_hlstRecordedAudio.RemoveAt(0);
                                    }
                                    Int32 nSize = m_hlstRecordedAudio.Count;
                                    m_hAudioCaptureMutex.ReleaseMutex();
                                    if (null != hPacket)
                                    {
                                        putAudioData(hPacket);
                                        hPacket.Dispose();
                                    }
                                    hlstSamples = m_hlstRecordedAudio;
                                }
                                else
                                {
                                    m_hAudioCaptureMutex.ReleaseMutex();
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        } while (null != hlstSamples);
                    }
                } while (!m_boTerminateAudio);
            }
        }

        void makeAudioSettings(int f_nAudioFrameSize, int f_nChannelCount, int f_nSampleRate, int f_nBitsPerSample)
        {
            // Each setter recomputes the derived fields, so block align and byte rate end
            // consistent with the final values whatever the call order.
            CAudioEngineSettings hEngineSettings = CAudioEngineSettings.getInstance();
            hEngineSettings.setAudioFrameSize(f_nAudioFrameSize);
            hEngineSettings.setChannelCount(f_nChannelCount);
            hEngineSettings.setBitsPerSample(f_nBitsPerSample);
            hEngineSettings.setSampleRate(f_nSampleRate);
        }

        void playAudio()
        {

        }

        unsafe void putAudioData(CAudioPacket f_pAudioPkt)
        {
            // Nothing is written once termination is flagged.
            if (!m_boTerminateAudio)
            {
                wavehdr_tag* wavepointer = (m_arrOutputWaveHdr + m_nNextPlaybackBufferIndex);
                // A header still prepared from its previous use is unprepared before its buffer is
                // overwritten.
                if ((0 != (wavepointer->dwFlags & WHDR_PREPARED)))
                {
                    Module1.waveOutUnprepareHeader(*m_hWaveOut, wavepointer, (uint)WaveHeaderSize);
                }
                int nSize = f_pAudioPkt.getPacketLength();
                // copyPacket receives the buffer address cast to int, and the header length is
                // then set to the packet's length.
                f_pAudioPkt.copyPacket((int)(m_arrOutputWaveHdr[m_nNextPlaybackBufferIndex].lpData) );
                m_arrOutputWaveHdr[m_nNextPlaybackBufferIndex].dwBufferLength = (uint)nSize;
                uint nRet = Module1.waveOutPrepareHeader(*m_hWaveOut, (m_arrOutputWaveHdr + (m_nNextPlaybackBufferIndex)), (uint)WaveHeaderSize);

                // On a prepare failure the index does not advance, so the next packet reuses the
                // same slot.
                if (0 != nRet)
                {
                    writeToLog("putAudioData()", "Error: " + nRet);
                    writeToLog("putAudioData()", "m_nNextPlaybackBufferIndex: " + m_nNextPlaybackBufferIndex);
                    writeToLog("putAudioData()", "m_nWaveOUTDeviceIndex: " + m_nWaveOUTDeviceIndex);
                    writeToLog("putAudioData()", "m_nWaveOUTDeviceIndex size: " + WaveHeaderSize);
                    if (null == m_arrOutputWaveHdr[m_nNextPlaybackBufferIndex].lpData)
                    {
                        writeToLog("putAudioData()", "Buffer is null");
                    }
                    return;
                }
                else
                {
                    nRet = Module1.waveOutWrite(*m_hWaveOut, (m_arrOutputWaveHdr + (m_nNextPlaybackBufferIndex)), (uint)WaveHeaderSize);
                }
                // A write failure unprepares that slot and also keeps the index.
                if (0 != nRet)
                {
                    writeToLog("putAudioData()", "Error in writing wave out header." + nRet);
                    wavehdr_tag* wavepointer1 = m_arrOutputWaveHdr;
                    if (IntPtr.Zero != (IntPtr)wavepointer1)
                    {
                        Module1.waveOutUnprepareHeader(*m_hWaveOut, (wavepointer1 + (m_nNextPlaybackBufferIndex)), (uint)WaveHeaderSize);
                    }
                }
                else
                {
                    // A successful write advances the ring and consumes one free buffer. For
                    // example, index 9 becomes 10 and wraps to 0.
                    m_nNextPlaybackBufferIndex++;
                    m_hFreeBufferCountMutex.WaitOne();
                    m_nFreeBufferCount--;
                    m_hFreeBufferCountMutex.ReleaseMutex();
                    if (NoOfBuffers == m_nNextPlaybackBufferIndex)
                        m_nNextPlaybackBufferIndex = 0;
                }
            }
        }

        void writeToLog(String f_hStrFuncnName, sbyte* f_pcMessage)
        {
            // new string(sbyte*) reads up to the terminating zero byte, and a null pointer is
            // skipped.
            if (IntPtr.Zero != (IntPtr)f_pcMessage)
            {
                sbyte* pCpyStr = f_pcMessage;
                String strMessage = new string(pCpyStr);
                writeToLog(f_hStrFuncnName, strMessage);
            }
        }

        void writeToLog(String f_hStrFuncnName, String f_hStrMessage)
        {
            // Drops the message if the log manager or either argument is null; otherwise it writes
            // "name: message".
            if (null != m_hLogManager && null != f_hStrFuncnName && null != f_hStrMessage)
            {
                String lLogMessage = String.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.CPP_EVENT_LOG, lLogMessage);
            }
        }
        #endregion

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Both paths reach finalizeTransfer; the disposing path goes through releaseTransfer,
            // which logs first.
            if (disposing)
            {
                releaseTransfer();
            }
            else
            {
                finalizeTransfer();
            }
        }

        public void Dispose()
        {
            // Suppressing finalization means an explicit Dispose runs the cleanup once, without a
            // second pass from the finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
