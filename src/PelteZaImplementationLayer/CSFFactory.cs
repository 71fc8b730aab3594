/*
 * Keeps one shared factory that finds, creates and removes softphone adapters, and loads or frees
 * the native adapter libraries. getInstance builds the factory on first use, and later calls
 * return that same object. Built-in softphone string IDs resolve through each implementation's own
 * getInstance. Any other ID is searched for in m_hlstSoftphoneAdapters among adapters whose
 * isSupportedSoftphone() is false. createAdapterForVSF adds a CVSFImpl when no adapter matches and
 * replaces it when the SDK was relaunched. removeAdapterOfThisSF takes an adapter out of the list
 * and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DorlaVel;
using ZaldaLin;
using DalvoZa;
using PelteZaSametimeAdapter;
using CalraLor;
using AlbeLor;
using ElbeVio;
using MivoMex;
using DorraNia;
using System.Windows.Forms;
using PelteZaProjectAppSharedDataExportLib;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace PelteZaImplementationLayer
{
    internal partial class CSFFactory : IDisposable
    {
        #region Private Data

        /// <summary>
        /// Shared instance; it stays null until the first getInstance call, and the arguments of
        /// later calls are ignored.
        /// </summary>
        private static CSFFactory m_hActiveInstance = null;
        /// <summary>
        /// Registry searched by both getSFInstance overloads; createAdapterForVSF and
        /// removeAdapterOfThisSF add and remove entries.
        /// </summary>
        private List<SFAdapterInterface.ISFInterface> m_hlstSoftphoneAdapters;
        private unsafe vector* m_hlstSFAdaptersNative;

        private unsafe void* _hMutexNativeSF;
        private unsafe ISFEventListenerNative* m_hEventListenerNative = null;
        private unsafe HINSTANCE__* m_hndSwyxDll = null;
        private unsafe HINSTANCE__* m_hndTelepoDll = null;
        private unsafe HINSTANCE__* _hndBroadSoftDLL = null;
        private unsafe HINSTANCE__* _hndGaldeviaEquinoxDLL = null;
        private unsafe SFFactoryWrapper* _pSFUpdaterWrapper;
        private unsafe HINSTANCE__* _hndWBSFDLL = null;

        /// <summary>
        /// Listener passed to every adapter created in this class, whether through a getInstance
        /// call or the CVSFImpl constructor.
        /// </summary>
        private object m_hEventListener;
        private CDataManager m_hDataManager = null;

        #endregion

        #region Public Interface

        /// <summary>
        /// Builds the factory with both the managed and native listeners only when none exists yet.
        /// </summary>
        public static unsafe CSFFactory getInstance(Object f_hSFEventListener, ISFEventListenerNative* f_hEvtListenerNative)
        {
            if (null == m_hActiveInstance)
            {
                m_hActiveInstance = new CSFFactory(f_hSFEventListener, f_hEvtListenerNative);
            }
            return m_hActiveInstance;
        }

        public static CSFFactory getInstance(Object f_hSFEventListener)
        {
            if (null == m_hActiveInstance)
            {
                m_hActiveInstance = new CSFFactory(f_hSFEventListener);
            }
            return m_hActiveInstance;
        }

        /// <summary>
        /// Loads the libraries in a fixed order: Swyx, Telepo, Equinox, BroadSoft, then WBCC.
        /// </summary>
        public void LoadNativeSFAdapterdlls()
        {
            LoadSwyxItDLL();
            LoadTelepoDLL();
            _LoadGaldeviaEquinoxDLL();
            _LoadBroadSoftDLL();
            _LoadWBCCDLL();
        }

        /// <summary>
        /// Each unload helper nulls its handle after freeing it, so a repeated call does nothing.
        /// </summary>
        public void UnloadNativeSFAdapterDlls()
        {
            UnloadSwyxItDLL();
            _UnloadGaldeviaEquinoxDLL();
        }

        public SFAdapterInterface.ISFInterface getSFInstance(int f_nSoftphoneID)
        {
            SFAdapterInterface.ISFInterface hSFInterface = null;
            SFAdapterInterface.ISFInterface hTempSFInterface = null;
            hSFInterface = null;
            hTempSFInterface = null;

            // A negative ID returns null without searching; for example, -1 yields null.
            if (0 > f_nSoftphoneID)
            {
                return null;
            }
            // The first adapter with isSupportedSoftphone() false and a matching vendor ID wins;
            // null is returned if none matches.
            foreach(SFAdapterInterface.ISFInterface hSF in m_hlstSoftphoneAdapters)
            {
                if (hSF.isSupportedSoftphone () == false
                    && f_nSoftphoneID == hSF.getVendorSoftphoneID())
                {
                    hTempSFInterface = hSF;
                    break;
                }
            }
            return hTempSFInterface;
        }

        public SFAdapterInterface.ISFInterface getSFInstance(String f_hStrSoftphone)
        {
            SFAdapterInterface.ISFInterface hSFInterface = null;

            bool bFound = false;
            String strSFCompanyName;
            CSoftphoneInfo hSFInfo;
            
            CSkypeImpl hSkypeSFImp = null;
            CCiscoImpl hCiscoSFImp = null;
            CGaldeviaImpl hGaldeviaSFImp = null;
            CGaldeviaOneXImpl hGaldeviaOnexSFImp = null;
            CSametimeImpl hSametimeSFImp = null;
            CShoretelImpl hShorteSFImpl = null;


            List<CSoftphoneInfo> hlstSFInfo = null;
            hSFInfo = null;
            strSFCompanyName = null;

            hSFInterface = null;
            // String.Compare here is case-sensitive and culture-aware; a null argument matches
            // none of the IDs and falls through to the list search.
            if (0 == String.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_SKYPE_ID))
            {
                hSkypeSFImp = CSkypeImpl.getInstance(m_hEventListener, f_hStrSoftphone);
                hSFInterface = hSkypeSFImp;
            }
            else if (0 == String.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_CISCO_ID))
            {
                hCiscoSFImp = CCiscoImpl.getInstance(m_hEventListener, f_hStrSoftphone);
                hSFInterface = hCiscoSFImp;
            }
            else if (0 == String.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_GALDEVIA_ID))
            {
                hGaldeviaSFImp = CGaldeviaImpl.getInstance(m_hEventListener, f_hStrSoftphone);
                hSFInterface = hGaldeviaSFImp;
            }
            else if ((0 == String.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_AVAYAONEX_ID))
                || (0 == String.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_AVAYAC_ID))
                || (0 == String.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_AVAYAONEXAGENT_ID)))
            {
                hGaldeviaOnexSFImp = CGaldeviaOneXImpl.getInstance(m_hEventListener, f_hStrSoftphone);
                hSFInterface = hGaldeviaOnexSFImp;
            }

            else if (0 == String.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_SAMETIME_ID))
            {
                hSametimeSFImp = CSametimeImpl.getInstance(m_hEventListener, f_hStrSoftphone);
                hSFInterface = hSametimeSFImp;
            }

            else if (0 == String.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_SHORETEL_ID))
            {
                hShorteSFImpl = CShoretelImpl.getInstance(m_hEventListener, f_hStrSoftphone);
                hSFInterface = hShorteSFImpl;
            }
            else
            {
                // hlstSFInfo is filled by reference before being iterated, so it must not be left
                // null.
                CCommonUtilities.getSFNameFromVSFInfo(ref hlstSFInfo);
                bFound = false;

                foreach (SFAdapterInterface.ISFInterface hSF in m_hlstSoftphoneAdapters)
                {
                    if (false == hSF.isSupportedSoftphone())
                    {
                        foreach (CSoftphoneInfo hSFinfo in hlstSFInfo)
                        {
                            // The candidate name is the unsupported prefix joined to the info's
                            // ID; with prefix P and ID "7" it is "P7". A match requires the
                            // adapter's ID to equal both this name and the requested string.
                            strSFCompanyName = String.Format("{0}{1}", CHeadSetupStrings.SF_UNSUPPORTED_SF_ID, hSFinfo.m_hStrSFID);
                            if (0 == String.Compare(hSF.getID(), f_hStrSoftphone)
                                && 0 == String.Compare(hSF.getID(), strSFCompanyName))
                            {
                                hSFInterface = hSF;
                                bFound = true;
                                break;
                            }
                        }
                    }
                    // Leaves the outer loop as soon as the inner loop finds a match; otherwise the
                    // result stays null.
                    if (true == bFound)
                    {
                        break;
                    }
                }
            }
            return hSFInterface;
        }

        public SFAdapterInterface.ISFInterface createAdapterForVSF
        
        (int f_nVSFID,
        long f_nVSFHandle,
        [MarshalAs(UnmanagedType.U1)] bool f_IsSDKRelaunched)
        {

            SFAdapterInterface.ISFInterface hSFInstance = null;
            CVSFImpl hSFObj = null;
            CVSFImpl hRelaunchedSFObj=null;

            hSFObj = null;
            hSFInstance = null;
            hRelaunchedSFObj = null;

            // Uses the same match rule as getSFInstance(int): the adapter must not be supported
            // and its vendor ID must equal f_nVSFID.
            foreach(SFAdapterInterface.ISFInterface hSF in m_hlstSoftphoneAdapters)
            {
                if (false == hSF.isSupportedSoftphone()
                    && hSF.getVendorSoftphoneID() == f_nVSFID)
                {
                    hSFInstance = hSF;
                    break;
                }
            }

            // The new adapter's ID is the decimal form of the vendor ID, for example 12 becomes
            // "12". It is connected to the SDK handle before being registered.
            if (null == hSFInstance)
            {
                string strVSFID = f_nVSFID.ToString();
                hSFObj = new CVSFImpl(this.m_hEventListener, strVSFID);
                hSFObj.connectVSFImplToSDK(f_nVSFHandle);
                hSFInstance = hSFObj;
                m_hlstSoftphoneAdapters.Add(hSFObj);
            }


            // After a relaunch, the found or newly made adapter is removed, disposed and replaced
            // by a fresh one bound to f_nVSFHandle. A brand-new adapter is therefore created twice
            // in this case.
            if ( (hSFInstance != null) && f_IsSDKRelaunched)
            {
                m_hlstSoftphoneAdapters.Remove(hSFInstance);
                IDisposable objectToDispose =hSFInstance as IDisposable;
                if (objectToDispose != null)
                {
                    objectToDispose.Dispose();
                }
                hSFInstance = null;
               
                string strRelaunchedVSFID = f_nVSFID.ToString();
                hRelaunchedSFObj = new CVSFImpl(this.m_hEventListener, strRelaunchedVSFID);
                hRelaunchedSFObj.connectVSFImplToSDK(f_nVSFHandle);
                this.m_hlstSoftphoneAdapters.Add(hRelaunchedSFObj);
                hSFInstance = hRelaunchedSFObj;
                
            }

            return hSFInstance;


        }

        /// <summary>
        /// Frees the library only when a handle is held, then clears it so a second call skips
        /// FreeLibrary.
        /// </summary>
        private unsafe void UnloadSwyxItDLL()
        {
            if (null != this.m_hndSwyxDll)
            {
                Module1.FreeLibrary(this.m_hndSwyxDll);
                this.m_hndSwyxDll = null;
            }
        }
        private unsafe void UnloadTelepoDLL(){
            if (null != this.m_hndTelepoDll)
            {
                Module1.FreeLibrary(this.m_hndTelepoDll);
                this.m_hndTelepoDll = null;
            }
        }

       
        private unsafe void _UnloadGaldeviaEquinoxDLL()
        {
            if (null != this._hndGaldeviaEquinoxDLL)
            {
                Module1.FreeLibrary(this._hndGaldeviaEquinoxDLL);
                this._hndGaldeviaEquinoxDLL = null;
            }
        }
        private unsafe void _UnloadBroadSoftDLL()
        {
            if (null != this._hndBroadSoftDLL)
            {
                Module1.FreeLibrary(this._hndBroadSoftDLL);
                this._hndBroadSoftDLL = null;
            }
        }
        private unsafe void _UnloadWBCCDLL()
        {
            if (null != this._hndWBSFDLL)
            {
                Module1.FreeLibrary(this._hndWBSFDLL);
                this._hndWBSFDLL = null;
            }
        }

        /// <summary>
        /// Returns false when the lookup fails or finds a supported softphone, so only adapters
        /// with isSupportedSoftphone() false are removed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool removeAdapterOfThisSF(String f_eSoftPhone)
        {
            SFAdapterInterface.ISFInterface hSFIntf = null;
            hSFIntf = getSFInstance(f_eSoftPhone);

            if (null == hSFIntf)
            {
                return false;
            }

            if (true == hSFIntf.isSupportedSoftphone())
            {
                return false;
            }

            // The adapter is taken out of the list before disposal, so the list never holds a
            // disposed adapter.
            m_hlstSoftphoneAdapters.Remove(hSFIntf);
            IDisposable objectToDispose = hSFIntf as IDisposable;
            if (objectToDispose != null)
            {
                objectToDispose.Dispose();
            }
            hSFIntf = null;
            return true;
        }
        

        #endregion
        #region IDisposable implementation

       
        /// <summary>
        /// Cleanup runs only when disposing is true; a false argument does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
           
            // free managed resources
            if (disposing)
            {
                freeManageResources();
            }
            
        }

        public void Dispose()
        {
            Dispose(true);
            
            // tell the GC that destructor doesn't have to run
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
