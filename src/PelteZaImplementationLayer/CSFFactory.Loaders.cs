using System;
using System.Collections.Generic;
using ZaldaLin;

namespace PelteZaImplementationLayer
{
    /// <summary>
    /// The factory's construction, the native softphone adapter DLLs and their release.
    /// </summary>
    internal partial class CSFFactory
    {
        private unsafe CSFFactory(object f_hSFEventListener, ISFEventListenerNative* f_hEvtListenerNative)
            : this(f_hSFEventListener)
        {
            m_hEventListenerNative = f_hEvtListenerNative;
        }

        /// <summary>
        /// Keeps the listener and starts the adapter of every installed softphone the application
        /// supports, so that each watches its softphone and reports it to the listener.
        /// </summary>
        private CSFFactory(object f_hSFEventListener)
        {
            List<string> hlstNames = null;
            List<string> hlstIds = null;
            List<string> hlstSupported = null;

            m_hEventListener = f_hSFEventListener;
            m_hlstSoftphoneAdapters = new List<SFAdapterInterface.ISFInterface>();
            m_hDataManager = CDataManager.getInstance();
            LoadNativeSFAdapterdlls();

            CCommonUtilities.getListOfInstalledSoftphones(ref hlstNames, ref hlstIds, ref hlstSupported);
            foreach (string hStrSFID in hlstIds)
            {
                try
                {
                    getSFInstance(hStrSFID);
                }
                catch (Exception hException)
                {
                    m_hDataManager.logMessage("CSFFactory::CSFFactory", hStrSFID + ": " + hException.Message);
                }
            }
        }

        /// <summary>
        /// The native adapter of a vendor softphone. Native adapters register in the native list
        /// from their own DLLs; the managed side creates none, so it finds none.
        /// </summary>
        public unsafe SFAdapterInterfaceNative.ISFInterfaceNative* getSFInstanceNative(int f_nSoftphoneID)
        {
            return null;
        }

        private unsafe HINSTANCE__* loadAdapterDLL(string f_hStrDLLName)
        {
            HINSTANCE__* hDLL = null;
            try
            {
                hDLL = Module1.LoadLibraryW(CCommonUtilities.getApplicationExecutablePath() + f_hStrDLLName);
            }
            catch (Exception hException)
            {
                m_hDataManager.logMessage("CSFFactory::loadAdapterDLL", f_hStrDLLName + ": " + hException.Message);
            }
            return hDLL;
        }

        private unsafe void LoadSwyxItDLL()
        {
            m_hndSwyxDll = loadAdapterDLL(CHeadSetupStrings.SF_SWYX_ADAPTER_DLL);
        }

        private unsafe void LoadTelepoDLL()
        {
            m_hndTelepoDll = loadAdapterDLL(CHeadSetupStrings.SF_TELEPO_ADAPTER_DLL);
        }

        private unsafe void _LoadGaldeviaEquinoxDLL()
        {
            _hndGaldeviaEquinoxDLL = loadAdapterDLL(CHeadSetupStrings.SF_GALDEVIA_EQUINOX_ADAPTER_DLL);
        }

        private unsafe void _LoadBroadSoftDLL()
        {
            _hndBroadSoftDLL = loadAdapterDLL(CHeadSetupStrings.SF_BROADSOFT_ADAPTER_DLL);
        }

        private unsafe void _LoadWBCCDLL()
        {
            _hndWBSFDLL = loadAdapterDLL(CHeadSetupStrings.SF_WBCC_ADAPTER_DLL);
        }

        /// <summary>
        /// Disposes the vendor adapters and frees the adapter DLLs.
        /// </summary>
        private void freeManageResources()
        {
            foreach (SFAdapterInterface.ISFInterface hSF in m_hlstSoftphoneAdapters)
            {
                IDisposable hDisposable = hSF as IDisposable;
                if (null != hDisposable)
                {
                    hDisposable.Dispose();
                }
            }
            m_hlstSoftphoneAdapters.Clear();
            UnloadSwyxItDLL();
            UnloadTelepoDLL();
            _UnloadGaldeviaEquinoxDLL();
            _UnloadBroadSoftDLL();
            _UnloadWBCCDLL();
            m_hActiveInstance = null;
        }
    }
}
