/*
 * Holds one process-wide set of PCM wave format values, together with the device indices and
 * headset models chosen for the two headsets. The setters recompute the derived fields: block
 * align from bits per sample and channel count, then average bytes per second from block align and
 * sample rate. The per-frame buffer size is computed on demand. The manager writes device indices
 * and models here, and the transfer objects read the buffer size.
 */
using System;

namespace DrareZo
{
    class CAudioEngineSettings : IDisposable
    {
        /// <summary>
        /// Lazily created by getInstance and never reset by this class.
        /// </summary>
        static CAudioEngineSettings ms_hActiveInstance = null;

        /// <summary>
        /// getBufferSize uses this value as milliseconds, dividing sample rate times frame size by
        /// 1000.
        /// </summary>
        Int32 m_nAudioFrameSize;
        Int32 m_nChannelCount;
        Int32 m_nSampleRate;
        Int32 m_nBitsPerSample;
        Int32 m_nAvgBytesPerSec;
        Int32 m_nBlockAlign;
        /// <summary>
        /// Indices into the wave device lists; they stay 0 until setDevice1Handles or
        /// setDevice2Handles is called, with no range check.
        /// </summary>
        Int32 m_nDevice1_INHandle_Index, m_nDevice1_OUTHandle_Index, m_nDevice2_INHandle_Index, m_nDevice2_OUTHandle_Index;
        /// <summary>
        /// Both start empty, and the setters ignore null or empty input, so once a model is set it
        /// can only be replaced by another non-empty model.
        /// </summary>
        String m_hStrHeadset1Model = null, m_hStrHeadset2Model = null;

        public static CAudioEngineSettings getInstance()
        {
            if (null == ms_hActiveInstance)
            {
                ms_hActiveInstance = new CAudioEngineSettings();
            }
            return ms_hActiveInstance;
        }

        /// <summary>
        /// Defaults to 8000 Hz mono 16-bit with 20 ms frames, giving block align 2, 16000 average
        /// bytes per second and a 320-byte buffer.
        /// </summary>
        private CAudioEngineSettings()
        {
            m_nChannelCount = 1;
            m_nSampleRate = 8000;
            m_nBitsPerSample = 16;
            m_nAudioFrameSize = 20;
            m_hStrHeadset1Model = String.Empty;
            m_hStrHeadset2Model = String.Empty;
            calculateBlockAlign();
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                releaseSettings();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region private methods
        void releaseSettings()
        {

        }

        void calculateBlockAlign()
        {
            // Integer division truncates, so for example 12 bits counts as 1 byte per sample. This
            // step always chains into the average-rate update, so both derived values stay
            // consistent.
            m_nBlockAlign = (m_nBitsPerSample / 8) * m_nChannelCount;
            calculateAvgBytesPerSec();
        }

        void calculateAvgBytesPerSec()
        {
            m_nAvgBytesPerSec = m_nBlockAlign * m_nSampleRate;
        }
        #endregion

        #region public methods

        public void setChannelCount(int f_nChannelCount)
        {
            m_nChannelCount = f_nChannelCount;
            calculateBlockAlign();
        }

        public Int32 getChannelCount()
        {
            return m_nChannelCount;
        }

        public void setSampleRate(int f_nSampleRate)
        {
            m_nSampleRate = f_nSampleRate;
            // Block align does not depend on the rate, so only the byte rate needs refreshing.
            calculateAvgBytesPerSec();
        }

        public Int32 getSampleRate()
        {
            return m_nSampleRate;
        }

        public void setBitsPerSample(int f_nBitsPerSample)
        {
            m_nBitsPerSample = f_nBitsPerSample;
            calculateBlockAlign();
        }

        public int getBitsPerSample()
        {
            return m_nBitsPerSample;
        }

        public void setAudioFrameSize(int f_nAudioFrameSize)
        {
            // Nothing is cached from this value, because getBufferSize reads it on every call.
            m_nAudioFrameSize = f_nAudioFrameSize;
        }

        public int getAudioFrameSize()
        {
            return m_nAudioFrameSize;
        }

        public Int32 getBlockAlign()
        {
            return m_nBlockAlign;
        }

        public Int32 getAvgBytesPerSec()
        {
            return m_nAvgBytesPerSec;
        }

        public Int32 getBufferSize()
        {
            // Worked example: 8000 × 20 = 160000, divided by 1000 gives 160 samples, times block
            // align 2 gives 320 bytes. At 11025 Hz the division gives 220 (220.5 truncated), so
            // the result is 440.
            return (((int)(m_nSampleRate * m_nAudioFrameSize)/1000) * (m_nBlockAlign));
        }

        public void setDevice1Handles(Int32 f_nInHandleIndex, Int32 f_nOutHandleIndex)
        {
            m_nDevice1_INHandle_Index = f_nInHandleIndex;
            m_nDevice1_OUTHandle_Index = f_nOutHandleIndex;
        }

        public void setDevice2Handles(Int32 f_nInHandleIndex, Int32 f_nOutHandleIndex)
        {
            m_nDevice2_INHandle_Index = f_nInHandleIndex;
            m_nDevice2_OUTHandle_Index = f_nOutHandleIndex;
        }

        public Int32 getDevice1_IN_Handle()
        {
            return m_nDevice1_INHandle_Index;
        }

        public Int32 getDevice1_OUT_Handle()
        {
            return m_nDevice1_OUTHandle_Index;
        }

        public Int32 getDevice2_IN_Handle()
        {
            return m_nDevice2_INHandle_Index;
        }

        public Int32 getDevice2_OUT_Handle()
        {
            return m_nDevice2_OUTHandle_Index;
        }

        public String getModelOfHeadset1()
        {
            return m_hStrHeadset1Model;
        }

        public void setModelOfHeadset1(String f_hStrHS1Model)
        {
            if (!String.IsNullOrEmpty(f_hStrHS1Model))
            {
                m_hStrHeadset1Model = f_hStrHS1Model;
            }
        }

        public String getModelOfHeadset2()
        {
            return m_hStrHeadset2Model;
        }

        public void setModelOfHeadset2(String f_hStrHS2Model)
        {
            if (!String.IsNullOrEmpty(f_hStrHS2Model))
            {
                m_hStrHeadset2Model = f_hStrHS2Model;
            }
        }
        #endregion
    }
}
