namespace STMLCONTROLLib {
    
    
    /// <summary>
    /// The class exposing the CoClass CtlClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("538B0C4A-DAD7-4C70-B138-4E06B8478B69")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("STMLCONTROLLib._ICtlEvents\0\0")]
    public class CtlClass : STMLCONTROLLib.ICtl, STMLCONTROLLib.Ctl, STMLCONTROLLib._ICtlEvents_Event {
        /// <remarks/>
        public virtual extern bool LogFile { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <remarks/>
        public virtual extern STMLCONTROLLib.ControlLogLevel LogLevel { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <remarks/>
        public virtual extern string LogFileName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        // Методы
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.TAPIError Initialize();
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsInitialized();
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetLineCount();
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetNextEvent();
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetLines();
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FindLineByAddress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FindLineByPermanentID([System.Runtime.InteropServices.InAttribute()] int nPermanentID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.TAPIError LineOpen([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.TAPIError LineClose([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LineIsOpen([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LineIsConnected([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LineIsInService([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LineIsConnectedInService([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LineGetName([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LineGetAddress([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineGetPermanentID([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ShoreTelLineType LineGetType([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineSetStatus([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] STMLCONTROLLib.ShoreTelLineStatusCmd sls);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineForward([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] bool bDND, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUncond, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrBusy, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNoAnswer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrBusyNoAnswer);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LineIsFWDDND([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LineIsDND([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LineGetFWDUNCOND([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LineGetFWDBUSY([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LineGetFWDNOANSW([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LineGetFWDBUSYNA([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineSetMWI([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] bool bMWI);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LineIsMWI([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineSetStationMWI([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrStationExtension, [System.Runtime.InteropServices.InAttribute()] bool bMWI);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineMakeCall([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCallerID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCallerIDName, [System.Runtime.InteropServices.InAttribute()] int nFlags);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LinePickup([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineUnpark([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineBargeIn([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineSilentMonitor([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallConvertMonitorToBargeIn([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallAnswer([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallBlindTransfer([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallTransfer([System.Runtime.InteropServices.InAttribute()] int nConsultCallID, [System.Runtime.InteropServices.InAttribute()] int nHeldCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallConference([System.Runtime.InteropServices.InAttribute()] int nConsultCallID, [System.Runtime.InteropServices.InAttribute()] int nHeldCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallPark([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallSendToMailBox([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallHold([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallUnhold([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallDrop([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallRecord([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrContext);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.TAPIError CallGenerateDigits([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDigits);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallGetTAPIID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.TAPICallReason CallGetReason([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CallIsInbound([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CallIsExternal([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.TAPICallState CallGetState([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallGetStateDetail([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetCallerID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetCallerIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetCalledID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetCalledIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetConnectedID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetConnectedIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetRedirectingID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetRedirectingIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetRedirectionID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetRedirectionIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetData([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetGUID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ShoreTelPartyType CallGetPartyType([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ShoreTelTrunkType CallGetPartyTrunkType([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallGetPartyCCOID([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallGetPartyTrunkSwitch([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallGetPartyTrunkPort([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetPartyTrunkPortName([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetParty([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetDNISID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetDNISIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetAllProperties([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CallGetProperty([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallSetData([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrData);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallSetProperty([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrValue);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ShoreTelCallTypeGroup CallGetType([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WavePlayGetID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string WavePlayGetName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WavePlayStart([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] int nMillisecondsOffset, [System.Runtime.InteropServices.InAttribute()] bool bPaused);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WavePlayStartEx([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] int nMillisecondsOffset, [System.Runtime.InteropServices.InAttribute()] bool bPaused, [System.Runtime.InteropServices.InAttribute()] int nTimeout, [System.Runtime.InteropServices.InAttribute()] int nInterDigitTimeout, [System.Runtime.InteropServices.InAttribute()] bool bClearDigits, [System.Runtime.InteropServices.InAttribute()] int nMaxDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExitDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEscapeDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAcceptDigits, [System.Runtime.InteropServices.InAttribute()] int nRewindDigit, [System.Runtime.InteropServices.InAttribute()] int nForwardDigit);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WavePlayStartMultiple([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] ref System.Array pArrayBstrFileNames, [System.Runtime.InteropServices.InAttribute()] bool bPaused);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WavePlayStartMultipleEx([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] ref System.Array pArrayBstrFileNames, [System.Runtime.InteropServices.InAttribute()] bool bPaused, [System.Runtime.InteropServices.InAttribute()] int nTimeout, [System.Runtime.InteropServices.InAttribute()] int nInterDigitTimeout, [System.Runtime.InteropServices.InAttribute()] bool bClearDigits, [System.Runtime.InteropServices.InAttribute()] int nMaxDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExitDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEscapeDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAcceptDigits, [System.Runtime.InteropServices.InAttribute()] int nRewindDigit, [System.Runtime.InteropServices.InAttribute()] int nForwardDigit);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WavePlayStop([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WavePlaySkip([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nMillisecondsSkip);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WavePlayPause([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WavePlayResume([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool WavePlayIsActive([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool WavePlayIsPaused([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WavePlayGetPosition([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WavePlayGetLength([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string WavePlayGetCurrentFileName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WavePlayGetCurrentFile([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WavePlayGetTotalFiles([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WaveRecordGetID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string WaveRecordGetName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WaveRecordStart([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] bool bAppend);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WaveRecordStartEx([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] bool bAppend, [System.Runtime.InteropServices.InAttribute()] int nTimeout, [System.Runtime.InteropServices.InAttribute()] bool bClearDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExitDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEscapeDigits);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WaveRecordStop([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool WaveRecordIsActive([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WaveRecordGetPosition([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int PhoneGetID([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.TAPIPhoneHookSwitchMode PhoneGetHookSwitchMode([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] STMLCONTROLLib.TAPIPhoneHookSwitchDev p_tpd);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetVersion();
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ShoreTelPhoneDevState PhoneGetDevState([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string PhoneGetDigits([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.TAPIError InitializeEx([System.Runtime.InteropServices.InAttribute()] bool bSupportPhoneFeatures);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallSTBlindTransfer([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber, [System.Runtime.InteropServices.InAttribute()] int nUserGroupID, [System.Runtime.InteropServices.InAttribute()] int nRestriction, [System.Runtime.InteropServices.InAttribute()] int nFlags);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallSetTreatment([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] STMLCONTROLLib.TAPICallTreatment tct);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallMute([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] bool bMute);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallSTHoldSilent([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallRecordStop([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineRecord([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExtensionToCall, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrContext);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CallRecordPersistent([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrContext);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LineRecordPersistent([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExtensionToCall, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrContext);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern STMLCONTROLLib.ControlWaveResult WaveRecordStartEx2([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] bool bAppend, [System.Runtime.InteropServices.InAttribute()] int nTimeout, [System.Runtime.InteropServices.InAttribute()] bool bClearDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExitDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEscapeDigits, [System.Runtime.InteropServices.InAttribute()] int nSilenceThreshold, [System.Runtime.InteropServices.InAttribute()] int nSilenceTimeout, [System.Runtime.InteropServices.InAttribute()] bool bSilenceDoNotSave);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WaveRecordGetSilenceTime([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WaveRecordGetSilenceLevel([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AppLog([System.Runtime.InteropServices.InAttribute()] STMLCONTROLLib.ControlLogLevel cll, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLogMsg);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WaveFileAppend([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileToAppend);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FindLineByAddressRaw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress);
        
        /// <remarks/>
        public virtual extern event STMLCONTROLLib._ICtlEvents_EventReadyEventHandler EventReady;
    }
}
