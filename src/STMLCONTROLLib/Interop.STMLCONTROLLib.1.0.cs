/*
 * Declares ICtl, the managed view of a COM automation interface through which the program drives a
 * telephony control object: setup and teardown, line lookup and line state, call control and call
 * data, wave playback and recording on calls, phone queries and logging. Each member has no body;
 * with ComImport and InternalCall, the runtime forwards every call to the underlying COM object
 * and converts BSTR, VARIANT and SAFEARRAY values at the boundary. No InterfaceType attribute is
 * given, so the runtime treats the interface as dual. Early-bound calls bind by declaration order
 * and late-bound calls by DispId, so both must match the COM type library. None of the methods
 * sets PreserveSig, so a failing HRESULT from the object surfaces as a managed exception, and the
 * declared return type is the COM retval. Most members take a line identifier (nLineID) or a call
 * identifier (nCallID), which the object validates, not this declaration.
 */
namespace STMLCONTROLLib {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// STMLCONTROLLib.ICtl
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("89596F20-455A-419A-B8A0-A195B7949D90")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICtl {
        
        /// <summary>
        /// Returns a TAPIError rather than void, so the outcome of setup comes back two ways: a
        /// failing HRESULT throws, while a successful HRESULT still carries a TAPIError value the
        /// caller has to inspect. Whether other members work before this call is decided by the COM
        /// object, not by anything in this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        TAPIError Initialize();
        
        /// <summary>
        /// Declared void, so the only failure signal is an exception from a failing HRESULT and
        /// there is no status value to check. Nothing on this side enforces that Initialize or
        /// InitializeEx ran first or that lines were closed beforehand.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Shutdown();
        
        /// <summary>
        /// The bool result crosses as a VARIANT_BOOL, the default for bool in COM interface
        /// signatures, and zero maps to false. Callers can query this instead of tracking setup
        /// state themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsInitialized();
        
        /// <summary>
        /// A plain 32-bit count read from the object at call time; nothing is cached on this side,
        /// so two calls made around a configuration change in the object may return different
        /// counts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetLineCount();
        
        /// <summary>
        /// Marshalled as a VARIANT (UnmanagedType.Struct on an object return), so the caller gets
        /// whatever managed type that VARIANT maps to, for example null for VT_EMPTY, a
        /// System.Array for a SAFEARRAY, or a COM object for an IDispatch. Code consuming events
        /// must test the runtime type before casting, because the declaration fixes no shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetNextEvent();
        
        /// <summary>
        /// Also returned as a VARIANT, so the result arrives as an untyped object; a SAFEARRAY
        /// payload becomes a System.Array whose element type follows the array's VARTYPE. A direct
        /// cast to one array type throws InvalidCastException if the object hands back a different
        /// shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetLines();
        
        /// <summary>
        /// The address goes in as a BSTR, and a null string passes a null BSTR. The int result has
        /// the same type as nLineID in the line methods. A lookup that finds nothing is reported
        /// either by a sentinel int or by a failing HRESULT that becomes an exception, and the
        /// object decides which.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FindLineByAddress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress);
        
        /// <summary>
        /// Its parameter and the result of LineGetPermanentID are both int, so a value read there
        /// can be passed here unchanged. What comes back for an ID the object does not recognise is
        /// up to the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FindLineByPermanentID([System.Runtime.InteropServices.InAttribute()] int nPermanentID);
        
        /// <summary>
        /// Like Initialize, returns TAPIError, so opening a line can fail without an exception;
        /// callers need to check the value as well as catch COMException. The nLineID is forwarded
        /// as-is, with no range check on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        TAPIError LineOpen([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// Pairs with LineOpen on the same nLineID. This declaration keeps no record of open lines,
        /// so closing an ID that was never opened, or closing it twice, yields whatever the object
        /// returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        TAPIError LineClose([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// Lets a caller read the open state from the object instead of relying on its own
        /// bookkeeping of LineOpen and LineClose calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LineIsOpen([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// One of four per-line boolean checks (open, connected, in service, and
        /// connected-in-service). Each is a separate cross-boundary call, so reading several of
        /// them gives values taken at slightly different moments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LineIsConnected([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// A separate read from LineIsConnected; combining the two results in managed code takes
        /// two round trips.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LineIsInService([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// One call instead of calling LineIsConnected and LineIsInService in turn, so the answer
        /// cannot mix two readings taken on either side of a state change.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LineIsConnectedInService([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// The marshaller copies the returned BSTR into a managed string and frees the native one.
        /// A null BSTR comes back as null, so callers should not assume a non-null name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LineGetName([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// Marshalled the same way as LineGetName: a BSTR out, a managed string in, and null
        /// possible. FindLineByAddress and FindLineByAddressRaw take a string in the same BSTR
        /// form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LineGetAddress([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// A second int for the line, distinct from the nLineID the caller passes in.
        /// FindLineByPermanentID takes an int of this form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineGetPermanentID([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// The enum result crosses as its underlying integer, so a value with no named member in
        /// the enum still arrives; any switch over it needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ShoreTelLineType LineGetType([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// The command enum sls crosses as its integer value. The result is a raw int rather than a
        /// TAPIError, so its meaning is set by the object; a failing HRESULT still throws.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineSetStatus([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] ShoreTelLineStatusCmd sls);
        
        /// <summary>
        /// Sets the bDND flag and four targets in one call, in the fixed order unconditional, busy,
        /// no answer, busy-no-answer. All four targets are strings, so a swap compiles silently,
        /// and named arguments (bstrBusy: …) keep the order explicit. Each target crosses as a
        /// BSTR, and a null string passes a null BSTR. The four LineGetFWD getters below read the
        /// targets back one at a time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineForward([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] bool bDND, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUncond, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrBusy, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNoAnswer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrBusyNoAnswer);
        
        /// <summary>
        /// A separate query from LineIsDND below; each is its own round trip and returns a
        /// VARIANT_BOOL mapped to bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LineIsFWDDND([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// Reading both this flag and LineIsFWDDND takes two calls, and the pair is not read
        /// atomically.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LineIsDND([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// The first of four getters whose order mirrors LineForward's string parameters
        /// (bstrUncond, bstrBusy, bstrNoAnswer, bstrBusyNoAnswer). Each returns a BSTR-marshalled
        /// string that can be null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LineGetFWDUNCOND([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// Matches LineForward's bstrBusy position. Reading all four targets costs four separate
        /// calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LineGetFWDBUSY([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// Matches bstrNoAnswer. The name is spelled as declared; early binding uses vtable slot
        /// order and late binding uses DispId, so the managed member name is what compiled callers
        /// depend on.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LineGetFWDNOANSW([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// The last of the four, matching bstrBusyNoAnswer. Together with LineGetFWDUNCOND,
        /// LineGetFWDBUSY and LineGetFWDNOANSW, it gives all four strings that LineForward accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LineGetFWDBUSYNA([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// Sets a boolean on the line named by nLineID. LineSetStationMWI also takes a station
        /// extension string between the line and the flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineSetMWI([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] bool bMWI);
        
        /// <summary>
        /// The reader for LineSetMWI's flag, going by name. It takes only nLineID, so there is no
        /// reader here for the per-extension form set through LineSetStationMWI.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LineIsMWI([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// The argument order is int, string, bool. A null extension is sent as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineSetStationMWI([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrStationExtension, [System.Runtime.InteropServices.InAttribute()] bool bMWI);
        
        /// <summary>
        /// Takes the number to dial, a caller ID and a caller ID name, plus nFlags, an int whose
        /// bit meanings belong to the object, since no enum types it here. The three strings are
        /// adjacent and of one type, so a swap is a silent bug; named arguments make the order
        /// explicit.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineMakeCall([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCallerID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCallerIDName, [System.Runtime.InteropServices.InAttribute()] int nFlags);
        
        /// <summary>
        /// Shares the exact shape (nLineID, bstrNumber) -&gt; int with LineUnpark, LineBargeIn and
        /// LineSilentMonitor. Only the member's slot and DispId tell these apart at the COM
        /// boundary, so reordering them in this interface would silently call the wrong operation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LinePickup([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <summary>
        /// Same signature as LinePickup. The number crosses as a BSTR and is interpreted by the
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineUnpark([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <summary>
        /// Works from a line and a number rather than an existing call. CallConvertMonitorToBargeIn
        /// below is the method with BargeIn in its name that takes nCallID instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineBargeIn([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <summary>
        /// Returns a raw int like the other line actions. No enum types the result, so callers
        /// compare it against the object's own codes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineSilentMonitor([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <summary>
        /// From here on, most members take nCallID rather than nLineID. Both are int, so the
        /// compiler cannot catch one being passed where the other is expected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallConvertMonitorToBargeIn([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Takes only the call identifier. The int result is untyped, and a failing HRESULT throws
        /// before any result is seen.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallAnswer([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// One call ID and a destination number. CallTransfer needs two call IDs, and
        /// CallSTBlindTransfer adds user group, restriction and flags ints to this same pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallBlindTransfer([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <summary>
        /// Both parameters are int call identifiers, the consult call first and the held call
        /// second. Swapping them compiles, so the caller must keep the order nConsultCallID,
        /// nHeldCallID, which CallConference shares.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallTransfer([System.Runtime.InteropServices.InAttribute()] int nConsultCallID, [System.Runtime.InteropServices.InAttribute()] int nHeldCallID);
        
        /// <summary>
        /// Same two-ID shape and the same consult-then-held order as CallTransfer. Because the
        /// signatures match exactly, only the COM slot and DispId separate the two operations.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallConference([System.Runtime.InteropServices.InAttribute()] int nConsultCallID, [System.Runtime.InteropServices.InAttribute()] int nHeldCallID);
        
        /// <summary>
        /// The number crosses as a BSTR. LineUnpark works from a line and a number and has no
        /// nCallID parameter, so nothing in these signatures carries a call ID between the two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallPark([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <summary>
        /// Also (nCallID, bstrNumber) -&gt; int, matching CallPark and CallBlindTransfer. Any of
        /// these three can be called by mistake without a compile error, so check the method name
        /// rather than the signature when editing calls to them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallSendToMailBox([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <summary>
        /// CallUnhold is the reverse by name. CallSTHoldSilent further down is a separate hold
        /// method that also takes only nCallID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallHold([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Takes the nCallID given earlier to CallHold or CallSTHoldSilent. No state is kept on
        /// this side to check that the call is actually held.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallUnhold([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Returns a raw int. As with every member here that lacks PreserveSig, a failing HRESULT
        /// from the object is reported by an exception, not through this return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallDrop([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Both strings, bstrNumber and bstrContext, cross as BSTRs. CallRecordPersistent has
        /// exactly this signature, and CallRecordStop takes the same nCallID and bstrNumber.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallRecord([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrContext);
        
        /// <summary>
        /// One of the few call methods returning TAPIError rather than int, so digit generation
        /// reports its status through an enum. The digit string is passed as a BSTR with no check
        /// of its characters on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        TAPIError CallGenerateDigits([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDigits);
        
        /// <summary>
        /// Maps nCallID to another int. Its result is not nCallID, yet passing it where nCallID is
        /// expected still compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallGetTAPIID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The TAPICallReason enum crosses as its integer. An enum variable can hold values outside
        /// its named members, so handling them needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        TAPICallReason CallGetReason([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Independent of CallIsExternal. The declarations place no restriction on combining the
        /// two flags, and each read is its own round trip.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CallIsInbound([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// A separate boolean read. Combining it with CallIsInbound takes two calls that are not
        /// atomic.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CallIsExternal([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Returns the state as a TAPICallState enum. CallGetStateDetail next gives an extra int,
        /// and reading both takes two calls that can straddle a state change.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        TAPICallState CallGetState([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Returns a plain int rather than an enum, so its values have no names on this side. Read
        /// it together with CallGetState, keeping in mind that the two reads are not atomic.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallGetStateDetail([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Starts a run of ID/Name getter pairs: caller, called, connected, redirecting and
        /// redirection, with DNIS further down. Each half is a separate BSTR return that can be
        /// null, so a number can be present while its name is null, or the reverse.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetCallerID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The name half of the caller pair. It is fetched separately from CallGetCallerID, so the
        /// two values can come from different moments if the call changes in between.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetCallerIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Like the other string getters, this copies the BSTR into a new managed string on every
        /// call, so repeated reads allocate each time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetCalledID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The name half of the called pair, read independently of CallGetCalledID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetCalledIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// A separate getter from the called ID. Neither value is derived from the other in this
        /// interface, so they can differ.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetConnectedID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The name half of the connected pair, with the same null possibility as the other name
        /// getters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetConnectedIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Redirecting and redirection (the next pair) differ by one word and share a signature, so
        /// only the name and slot keep them apart. Check which one a caller needs before using it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetRedirectingID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The name half of the redirecting pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetRedirectingIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Same signature as CallGetRedirectingID, returning the redirection number as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetRedirectionID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The name half of the redirection pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetRedirectionIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Counterpart of CallSetData by name. A BSTR carries a length prefix and managed strings
        /// allow embedded null characters, so the text is not cut at a null character in either
        /// direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetData([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Returned as a string, not a System.Guid, so callers that need a Guid must parse it with
        /// Guid.Parse or Guid.TryParse and handle a null or malformed result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetGUID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Starts the per-party getters, which take nCallID and then nParty. nParty is a plain int
        /// whose valid values are set by the object and not checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ShoreTelPartyType CallGetPartyType([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <summary>
        /// Returns the trunk type for one party as an enum, using the same (nCallID, nParty)
        /// addressing as CallGetPartyType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ShoreTelTrunkType CallGetPartyTrunkType([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <summary>
        /// Returns an int for one party. No enum names its values on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallGetPartyCCOID([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <summary>
        /// Switch and port come from separate calls, so building one location from both takes two
        /// round trips.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallGetPartyTrunkSwitch([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <summary>
        /// The int port for one party. CallGetPartyTrunkPortName gives a string for the same
        /// (nCallID, nParty) pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallGetPartyTrunkPort([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <summary>
        /// A string alongside CallGetPartyTrunkPort's int, returned as a BSTR that can be null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetPartyTrunkPortName([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <summary>
        /// Like every per-party getter, takes nCallID first and nParty second. Both are int, so a
        /// swapped pair compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetParty([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nParty);
        
        /// <summary>
        /// Another ID/Name pair, following the same pattern as the caller and called getters above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetDNISID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The name half of the DNIS pair, fetched by its own call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetDNISIDName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Returns every property as a single string whose internal format is defined by the
        /// object, so any parsing of it is left to the caller. CallGetProperty fetches one value by
        /// name instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetAllProperties([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Both the name and the result are BSTRs, and a null result arrives as null.
        /// CallSetProperty writes with the same kind of name argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CallGetProperty([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// Writes one string for the call, read back through CallGetData with the same nCallID.
        /// Returns a raw int rather than a TAPIError.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallSetData([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrData);
        
        /// <summary>
        /// Name and value are both strings and adjacent, so named arguments keep bstrName and
        /// bstrValue from being swapped.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallSetProperty([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrValue);
        
        /// <summary>
        /// Returns an enum. Values not among its named members can still arrive, so a switch over
        /// it needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ShoreTelCallTypeGroup CallGetType([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Begins the playback members, all keyed by nCallID. Because the control methods take only
        /// nCallID, they can address only one playback per call. The int returned here is not taken
        /// as a parameter by any member of this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WavePlayGetID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// A string for the call's playback, next to WavePlayGetID's int, returned as a BSTR that
        /// can be null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string WavePlayGetName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// nMillisecondsOffset is an int, so its largest value is 2,147,483,647; read as
        /// milliseconds, that is about 24.8 days (2,147,483,647 / 86,400,000). bPaused lets
        /// playback begin paused so WavePlayResume can continue it. The outcome comes back as a
        /// ControlWaveResult enum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WavePlayStart([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] int nMillisecondsOffset, [System.Runtime.InteropServices.InAttribute()] bool bPaused);
        
        /// <summary>
        /// Extends WavePlayStart with input settings: two timeouts, a clear flag, a maximum digit
        /// count, three digit-set strings, and two int digit values for rewind and forward.
        /// nTimeout and nInterDigitTimeout are adjacent ints and the three strings are adjacent
        /// too, so named arguments are the practical guard against misordering.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WavePlayStartEx([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] int nMillisecondsOffset, [System.Runtime.InteropServices.InAttribute()] bool bPaused, [System.Runtime.InteropServices.InAttribute()] int nTimeout, [System.Runtime.InteropServices.InAttribute()] int nInterDigitTimeout, [System.Runtime.InteropServices.InAttribute()] bool bClearDigits, [System.Runtime.InteropServices.InAttribute()] int nMaxDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExitDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEscapeDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAcceptDigits, [System.Runtime.InteropServices.InAttribute()] int nRewindDigit, [System.Runtime.InteropServices.InAttribute()] int nForwardDigit);
        
        /// <summary>
        /// The file list is a ref System.Array marshalled as a SAFEARRAY. Pass a string[] so the
        /// elements cross as BSTRs. Because the parameter is ref, the argument must be a variable
        /// of type Array, not an expression.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WavePlayStartMultiple([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] ref System.Array pArrayBstrFileNames, [System.Runtime.InteropServices.InAttribute()] bool bPaused);
        
        /// <summary>
        /// Takes the same digit settings, in the same order, as WavePlayStartEx, but with the file
        /// array in place of a single file name and offset. There is no offset parameter in this
        /// form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WavePlayStartMultipleEx([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] ref System.Array pArrayBstrFileNames, [System.Runtime.InteropServices.InAttribute()] bool bPaused, [System.Runtime.InteropServices.InAttribute()] int nTimeout, [System.Runtime.InteropServices.InAttribute()] int nInterDigitTimeout, [System.Runtime.InteropServices.InAttribute()] bool bClearDigits, [System.Runtime.InteropServices.InAttribute()] int nMaxDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExitDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEscapeDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAcceptDigits, [System.Runtime.InteropServices.InAttribute()] int nRewindDigit, [System.Runtime.InteropServices.InAttribute()] int nForwardDigit);
        
        /// <summary>
        /// Returns a ControlWaveResult. WavePlayPause is the separate member whose state
        /// WavePlayResume continues.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WavePlayStop([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// nMillisecondsSkip is a signed int, so a negative value such as -5000 is representable
        /// and reaches the object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WavePlaySkip([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] int nMillisecondsSkip);
        
        /// <summary>
        /// WavePlayIsPaused reports the resulting state, and WavePlayResume is the matching call to
        /// continue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WavePlayPause([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Also returns ControlWaveResult, so a resume the object refuses is reported by the enum
        /// unless the HRESULT itself fails.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WavePlayResume([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// A separate flag from WavePlayIsPaused. Telling a running playback from a paused one
        /// takes both reads, as two calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WavePlayIsActive([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Read together with WavePlayIsActive, but not atomically with it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WavePlayIsPaused([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Position and length are both ints. A progress fraction is position / length, for example
        /// 30000 / 120000 = 0.25. Compute it in double, because integer division would give 0, and
        /// check for a zero length first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WavePlayGetPosition([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The denominator for the progress calculation described at WavePlayGetPosition. It comes
        /// from a separate call, so it is read at a slightly different moment from the position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WavePlayGetLength([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The file being played, by name, which is useful after WavePlayStartMultiple. Returned as
        /// a BSTR that can be null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string WavePlayGetCurrentFileName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// An int index into the current playback's file list. This declaration does not state
        /// whether it counts from 0 or 1; with 3 files, the last is either 2 or 3, so check the
        /// object before computing files remaining.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WavePlayGetCurrentFile([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The file count paired with WavePlayGetCurrentFile, for example 3 after a three-element
        /// array was passed to WavePlayStartMultiple.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WavePlayGetTotalFiles([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Begins the recording members, keyed by nCallID like playback, so only one recording per
        /// call can be addressed through them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WaveRecordGetID([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// A string beside WaveRecordGetID's int, returned as a BSTR that can be null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string WaveRecordGetName([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The file name is handed to the object as a BSTR and interpreted on the object's side;
        /// this process does not resolve it against its own current directory. bAppend crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WaveRecordStart([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] bool bAppend);
        
        /// <summary>
        /// Adds nTimeout, bClearDigits and two digit-set strings (exit and escape) to
        /// WaveRecordStart. Unlike WavePlayStartEx, there is no inter-digit timeout, maximum digit
        /// count or accept set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WaveRecordStartEx([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] bool bAppend, [System.Runtime.InteropServices.InAttribute()] int nTimeout, [System.Runtime.InteropServices.InAttribute()] bool bClearDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExitDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEscapeDigits);
        
        /// <summary>
        /// Returns ControlWaveResult, like the other wave control members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WaveRecordStop([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// A boolean query for the call's recording, crossing as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WaveRecordIsActive([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// There is no record-length getter, so position is the only progress figure for a
        /// recording.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WaveRecordGetPosition([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// The phone members take nLineID, not nCallID, so they work per line. This returns an int
        /// for the line's phone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int PhoneGetID([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// Takes the line and a TAPIPhoneHookSwitchDev value p_tpd and returns a
        /// TAPIPhoneHookSwitchMode. Both enums cross as integers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        TAPIPhoneHookSwitchMode PhoneGetHookSwitchMode([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] TAPIPhoneHookSwitchDev p_tpd);
        
        /// <summary>
        /// Takes no line or call ID. The version comes back only as a BSTR string, so callers
        /// compare it as text or parse it themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetVersion();
        
        /// <summary>
        /// The per-line device state as an enum, crossing as its integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ShoreTelPhoneDevState PhoneGetDevState([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// A per-line string returned as a BSTR that can be null. It is keyed by nLineID, not by a
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string PhoneGetDigits([System.Runtime.InteropServices.InAttribute()] int nLineID);
        
        /// <summary>
        /// Returns TAPIError like Initialize and is checked the same way. The object decides which
        /// of the two to use and whether calling both is allowed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        TAPIError InitializeEx([System.Runtime.InteropServices.InAttribute()] bool bSupportPhoneFeatures);
        
        /// <summary>
        /// Extends CallBlindTransfer with three ints, nUserGroupID, nRestriction and nFlags, in
        /// that order. All three are untyped ints, so swapping two of them compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallSTBlindTransfer([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber, [System.Runtime.InteropServices.InAttribute()] int nUserGroupID, [System.Runtime.InteropServices.InAttribute()] int nRestriction, [System.Runtime.InteropServices.InAttribute()] int nFlags);
        
        /// <summary>
        /// tct is a TAPICallTreatment enum passed as its integer. The result is a raw int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallSetTreatment([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] TAPICallTreatment tct);
        
        /// <summary>
        /// A single bool sets the state either way. There is no CallIsMuted here, so callers that
        /// need the current state must track the value they last sent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallMute([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] bool bMute);
        
        /// <summary>
        /// A second hold method beside CallHold. CallUnhold takes only nCallID and does not
        /// distinguish how the call was held.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallSTHoldSilent([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Takes nCallID and bstrNumber but not bstrContext, so of CallRecord's arguments, the
        /// context is not passed again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallRecordStop([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        /// <summary>
        /// LineRecord and LineRecordPersistent are the only members that take both nLineID and
        /// nCallID, in that order. Both are int, so a swap compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineRecord([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExtensionToCall, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrContext);
        
        /// <summary>
        /// Same signature as CallRecord, so the two differ only by slot and DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CallRecordPersistent([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrContext);
        
        /// <summary>
        /// Same signature as LineRecord, with the line ID first and the call ID second.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LineRecordPersistent([System.Runtime.InteropServices.InAttribute()] int nLineID, [System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExtensionToCall, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrContext);
        
        /// <summary>
        /// WaveRecordStartEx plus three silence settings: nSilenceThreshold, nSilenceTimeout and
        /// bSilenceDoNotSave. WaveRecordGetSilenceTime and WaveRecordGetSilenceLevel are the
        /// matching int readers by name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ControlWaveResult WaveRecordStartEx2([System.Runtime.InteropServices.InAttribute()] int nCallID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] bool bAppend, [System.Runtime.InteropServices.InAttribute()] int nTimeout, [System.Runtime.InteropServices.InAttribute()] bool bClearDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExitDigits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEscapeDigits, [System.Runtime.InteropServices.InAttribute()] int nSilenceThreshold, [System.Runtime.InteropServices.InAttribute()] int nSilenceTimeout, [System.Runtime.InteropServices.InAttribute()] bool bSilenceDoNotSave);
        
        /// <summary>
        /// Returns an int for the call's recording. Its unit is not stated by the declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WaveRecordGetSilenceTime([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// An int read back beside WaveRecordGetSilenceTime, taken in a separate call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WaveRecordGetSilenceLevel([System.Runtime.InteropServices.InAttribute()] int nCallID);
        
        /// <summary>
        /// Declared void, so no status comes back. The level cll is a ControlLogLevel enum, and the
        /// message crosses as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AppLog([System.Runtime.InteropServices.InAttribute()] ControlLogLevel cll, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLogMsg);
        
        /// <summary>
        /// Takes no call or line ID, only two file-name strings. Going by the names, the first is
        /// the target and the second is the file appended to it, so reversing them changes which
        /// file grows.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WaveFileAppend([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileToAppend);
        
        /// <summary>
        /// A second address lookup with the same signature as FindLineByAddress. Both take a string
        /// and return an int, so only the name tells them apart in code, and the declaration shows
        /// no difference in the expected input.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FindLineByAddressRaw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress);
    }
}
