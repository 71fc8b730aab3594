internal unsafe partial class NativeModule
{
/// <summary>
/// Every static here is marked FixedAddressValueType, which keeps the field at a fixed address per
/// application domain so that native code can hold pointers to it. DomainUnload uses
/// Interlocked.Exchange to move this field from 0 to 1, so the unload teardown runs at most once
/// until ResetUninitialized sets it back to 0.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static int s_uninitialized;
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static Startup.Progress.State s_vtablesProgress;
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static bool s_isDefaultDomain;
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static Startup.Progress.State s_nativeProgress;
/// <summary>
/// DomainUnload does nothing while this is 0; it acts only after a nonzero value has been stored.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static int s_initialized;
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static Startup.Progress.State s_perProcessProgress;
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static Startup.Progress.State s_perAppDomainProgress;
/// <summary>
/// These three fields describe the per-domain exit list: a begin pointer, an end pointer and a slot
/// count. Begin equal to end means the list is empty.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static uint __exit_list_size_app_domain;
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static delegate*<void>* __onexitbegin_app_domain;
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static delegate*<void>* __onexitend_app_domain;
/// <summary>
/// Holds the raw GCHandle value behind the module lock, or null when there is no lock;
/// GetLockHandle turns it back into a GCHandle.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static void* s_lockHandle;
/// <summary>
/// Counts AddLockReference calls not yet matched by RemoveLockReference or TerminateLock; when it
/// falls to 0 the lock is destroyed.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static int s_lockRefCount;

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsInDllMain() {
    // The reason field holds 0xFFFFFFFF when no DllMain call is in progress, so any other value
    // means we are inside one.
    return __native_dllmain_reason != (uint)0xFFFFFFFF;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsInProcessAttach() {
    return __native_dllmain_reason == (uint)0x00000001;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsInProcessDetach() {
    return __native_dllmain_reason == (uint)0u;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsInVcclrit() {
    return __native_vcclrit_reason != (uint)0xFFFFFFFF;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsSafeForManagedCode() {
    // True outside DllMain, or inside the vcclrit path, or inside DllMain for a reason other than
    // process attach (1) or detach (0). For example, reason 1 with the vcclrit reason at
    // 0xFFFFFFFF gives false.
    return !(__native_dllmain_reason != (uint)0xFFFFFFFF) || (__native_vcclrit_reason != (uint)0xFFFFFFFF) || !(__native_dllmain_reason == (uint)1u) && !(__native_dllmain_reason == (uint)0u);
}

internal static int EmptyCallback(void* cookie)
{
	System.GC.KeepAlive(int.MaxValue);
	// Returns 0 for any cookie, null included.
	return 0;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsInitializationNeeded() {
    // Per-process work is pending when it is needed and has not run. Native work is pending only
    // when it is needed, has not run, and the native startup state is still uninitialized, so a
    // native startup already begun elsewhere is not repeated.
    return (NeedsPerProcessInitialization() && !s_initializedPerProcess || NeedsNativeInitialization() && !s_initializedNative && __native_startup_state == __enative_startup_state.__uninitialized) ? true : false;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsVtablesInitialized() {
    return s_initializedVtables;
}

internal static void ResetInitialized() {
    s_initialized = 0;
}

internal static void ResetUninitialized() {
    s_uninitialized = 0;
}

internal static void ResetIsDefaultDomain() {
    s_isDefaultDomain = false;
}

internal static void ResetPerProcessProgress() {
    s_perProcessProgress = Startup.Progress.State.NotStarted;
}

internal static void ResetNativeProgress() {
    s_nativeProgress = Startup.Progress.State.NotStarted;
}

internal static void ResetPerAppDomainProgress() {
    s_perAppDomainProgress = Startup.Progress.State.NotStarted;
}

internal static void ResetVtablesProgress() {
    s_vtablesProgress = Startup.Progress.State.NotStarted;
}

internal static void InitializeDefaultAppDomain(Startup.LanguageSupport* languageSupport) {
    // The text stored in the LanguageSupport root is the message that Initialize reports if a
    // later step throws. Storing it before each step means a failure names the stage that was
    // running.
    GcRootAssign((GcRootString*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    InitializeDefaultDomainCore();
}

[System.Diagnostics.DebuggerStepThrough]
internal static void RegisterUnloadHandler(Startup.LanguageSupport* languageSupport) {
    GcRootAssign((GcRootString*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
    // Registers DomainUnload as the handler that tears down this module's state when the domain
    // unloads.
    RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
}

internal static void AppExitCallback() {
    _app_exit_callback();
}

internal static int ExitCallback(void* cookie) {
    // Per-process teardown. The native runtime exit (_cexit) and the reset of the startup state
    // happen only when this module owned native startup, so native state that belongs to someone
    // else is left alone.
    _exit_callback();
    s_initializedPerProcess = false;
    if (s_nativeStartupOwned) {
        _cexit();
        __native_startup_state = __enative_startup_state.__uninitialized;
        s_nativeStartupOwned = false;
    }
    s_initializedNative = false;
    return 0;
}

[System.Runtime.ConstrainedExecution.ReliabilityContractAttribute(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
[System.Runtime.ConstrainedExecution.PrePrepareMethod]
internal static void DomainUnload(object source, System.EventArgs arguments) {
    // Nothing is undone for a module that never finished initialization. The exchange lets only
    // the first caller through, so a repeated unload event cannot decrement the module count
    // twice.
    if (s_initialized != 0) {
        if (0 == System.Threading.Interlocked.Exchange(ref s_uninitialized, 1)) {
            // Each module drops its own count. Only the one that takes the count to 0 runs the
            // process-wide exit callbacks after its per-domain ones.
            bool lastOneOut = System.Threading.Interlocked.Decrement(ref s_moduleCount) == 0;
            _app_exit_callback();
            if (lastOneOut) {
                ProcessExitCallback();
            }
        }
    }
}

[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
[System.Diagnostics.DebuggerStepThrough]
internal static void Cleanup(Startup.LanguageSupport* languageSupport, System.Exception innerException) {
    try {
        // Mirrors DomainUnload for a load that failed. It undoes the count increment that
        // Initialize made.
        bool lastOneOut = System.Threading.Interlocked.Decrement(ref s_moduleCount) == 0;
        AppExitCallback();
        if (lastOneOut) {
            ProcessExitCallback();
        }
    } catch (System.Exception e) {
        // An error during cleanup is wrapped together with the original load failure, so neither
        // exception is lost.
        ThrowNestedModuleLoadException(innerException, e);
    } catch {
        ThrowNestedModuleLoadException(innerException, null);
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
internal static void Initialize(Startup.LanguageSupport* languageSupport) {
    bool inException = false;
    // The empty try with a finally is a constrained region. The increment and the flag update run
    // together even if a thread abort arrives, so Cleanup runs only when the count was really
    // incremented.
    System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
    try {
        GcRootAssign((GcRootString*)languageSupport, "The C++ module failed to load.\n");
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
        } finally {
            System.Threading.Interlocked.Increment(ref s_moduleCount);
            inException = true;
        }
        // If this throws after the increment, the catch blocks undo the count through Cleanup.
        // They then report the message last stored in the root, which names the failing stage.
        InitializeModuleCore(languageSupport);
    } catch (System.Exception e) {
        if (inException) {
            Cleanup(languageSupport, e);
        }
        ThrowModuleLoadException(GcRootGetString((GcRootString*)languageSupport), e);
    } catch {
        if (inException) {
            Cleanup(languageSupport, null);
        }
        ThrowModuleLoadException(GcRootGetString((GcRootString*)languageSupport), (System.Exception)null);
    }
}

internal static Startup.LanguageSupport* LanguageSupportConstruct(Startup.LanguageSupport* languageSupport) {
    // The LanguageSupport storage is used directly as a GcRootString, so construction only
    // allocates its GCHandle.
    GcRootConstruct((GcRootString*)languageSupport);
    return languageSupport;
}

internal static void LanguageSupportDestroy(Startup.LanguageSupport* languageSupport) {
    GcRootDestroy((GcRootString*)languageSupport);
}

[System.Diagnostics.DebuggerStepThrough]
internal static GcRootString* GcRootConstruct(GcRootString* pgcHandle)
{
	// Allocates a handle with a null target and stores it in the first pointer-sized slot of the
	// struct. GcRootAssign, GcRootGetString and GcRootDestroy all read it from that slot.
	System.IntPtr ptr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
	*(void**)pgcHandle = ptr.ToPointer();
	return pgcHandle;
}

[System.Diagnostics.DebuggerStepThrough]
internal static void GcRootDestroy(GcRootString* pgcHandle)
{
	System.IntPtr ptr = new System.IntPtr(*(void**)pgcHandle);
	System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
	// Frees the handle and nulls the slot. Any later use of the same struct must go through
	// GcRootConstruct again.
	handle.Free();
	*(void**)pgcHandle = null;
}

[System.Diagnostics.DebuggerStepThrough]
internal static GcRootString* GcRootAssign(GcRootString* pgcHandle, string value)
{
	System.IntPtr ptr = new System.IntPtr(*(void**)pgcHandle);
	System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
	// Only the handle's target changes. The handle value in the struct stays the same, so the
	// string stays reachable without moving the struct.
	handle.Target = value;
	return pgcHandle;
}

internal static string GcRootGetString(GcRootString* pgcHandle)
{
	System.IntPtr ptr = new System.IntPtr(*(void**)pgcHandle);
	System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
	// Returns whatever string was last assigned, or null if nothing was assigned since
	// construction.
	string result = (string)handle.Target;
	return result;
}

[System.Diagnostics.DebuggerStepThrough]
internal static System.ValueType GetLockHandle() {
    if (s_lockHandle != null) {
        System.IntPtr ptr = new System.IntPtr(s_lockHandle);
        // Returns the GCHandle boxed as a ValueType, or null when no lock handle is stored.
        return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(ptr);
    }
    return null;
}

[System.Diagnostics.DebuggerStepThrough]
internal static void ResetLock(object value) {
    // Drops the stored handle value without freeing it, then lets SetLockObject install the new
    // object.
    s_lockHandle = null;
    SetLockObject(value);
}

[System.Diagnostics.DebuggerStepThrough]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsLockInitialized() {
    return GetLockObject() != null;
}

[System.Diagnostics.DebuggerStepThrough]
internal static void AddLockReference() {
    if (!IsLockInitialized())
    {
        // The first reference creates a fresh lock object and restarts the count at 0 before the
        // increment below, so a stale count from an earlier lock is discarded.
        object value = new object();
        s_lockHandle = null;
        SetLockObject(value);
        s_lockRefCount = 0;
    }
    s_lockRefCount++;
}

[System.Diagnostics.DebuggerStepThrough]
internal static void RemoveLockReference() {
    s_lockRefCount--;
    if (s_lockRefCount == 0) {
        DestroyLock();
    }
}

[System.Diagnostics.DebuggerStepThrough]
internal static void EnterLock() {
    // Monitor.Enter needs the object to exist, so callers must have gone through InitializeLock or
    // AddLockReference first.
    System.Threading.Monitor.Enter(GetLockObject());
}

[System.Diagnostics.DebuggerStepThrough]
internal static void ExitLock() {
    System.Threading.Monitor.Exit(GetLockObject());
}

[System.Diagnostics.DebuggerStepThrough]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool TryEnterLock() {
    bool fHeldLock = false;
    // Enters only when a lock exists. The returned flag tells the caller whether a matching exit
    // is owed.
    if (IsLockInitialized()) {
        System.Threading.Monitor.Enter(GetLockObject());
        fHeldLock = true;
    }
    return fHeldLock;
}

[System.Diagnostics.DebuggerStepThrough]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool TryExitLock() {
    bool reallyReleaseLock = false;
    // Exits only when a lock exists and reports whether it did, pairing with TryEnterLock.
    if (IsLockInitialized()) {
        System.Threading.Monitor.Exit(GetLockObject());
        reallyReleaseLock = true;
    }
    return reallyReleaseLock;
}

[System.Diagnostics.DebuggerStepThrough]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool InitializeLock() {
    AddLockReference();
    // Adds a reference, creating the lock if needed, and reports whether a lock now exists.
    return IsLockInitialized();
}

[System.Diagnostics.DebuggerStepThrough]
internal static void TerminateLock() {
    // Same reference drop as RemoveLockReference: the last reference destroys the lock.
    s_lockRefCount--;
    if (s_lockRefCount == 0) {
        DestroyLock();
    }
}

[System.Diagnostics.DebuggerStepThrough]
internal static int _initatexit_m() {
    bool bGlobalInitRunning = true;
    int res = 0;
    // The exit list is set up only when the lock exists. 128 bytes give room for the 32 slots
    // recorded below when each slot takes four bytes. The begin pointer is stored in encoded form,
    // and end equals begin because the list starts empty.
    if (InitializeLock() == bGlobalInitRunning) {
        System.IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
        s_onExitBegin = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
        s_onExitEnd = s_onExitBegin;
        s_onExitListSize = 32u;
        res = 1;
    }
    return res;
}

[System.Diagnostics.DebuggerStepThrough]
internal static int _initatexit_app_domain() {
    bool bGlobalInitRunning = true;
    // Same setup as _initatexit_m for the per-domain list, but this one returns 1 even when the
    // lock could not be created.
    if (InitializeLock() == bGlobalInitRunning) {
        System.IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
        __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
        __onexitend_app_domain = __onexitbegin_app_domain;
        __exit_list_size_app_domain = 32u;
    }
    return 1;
}

[System.Diagnostics.DebuggerStepThrough]
internal static System.ModuleHandle GetThisModuleHandle() {
    return typeof(Startup.ThisModule).Module.ModuleHandle;
}

[System.Diagnostics.DebuggerStepThrough]
internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken) {
    System.ModuleHandle mod = GetThisModuleHandle();
    // The incoming value is not called; it is read as a metadata token of this module and resolved
    // to the method's native entry point.
    System.RuntimeMethodHandle methHandle = mod.ResolveMethodHandle((int)(void*)methodToken);
    System.IntPtr ret = methHandle.GetFunctionPointer();
    return (delegate*<void*>)ret.ToPointer();
}

internal static ATL.CAtlException* CAtlExceptionConstruct(ATL.CAtlException* exception, int hr) {
    *(int*)exception = hr;
    return exception;
}

internal static int CComCriticalSectionTerm(ATL.CComCriticalSection* pcs)
{
	DeleteCriticalSection((_RTL_CRITICAL_SECTION*)pcs);
	// Always returns 0, whatever DeleteCriticalSection did.
	int fRet = 0;
	return fRet;
}

internal static int AtlSafeArrayGetActualVartype(tagSAFEARRAY* psaArray, ushort* pvtType)
{
	// Failures from SafeArrayGetVartype pass straight through, and the type is then left as that
	// call set it.
	int hr = SafeArrayGetVartype(psaArray, pvtType);
	if (hr < 0) {
		return hr;
	}
	if (pvtType != null) {
		if (*pvtType == 13) {
			// VT_UNKNOWN
			if (psaArray != null) {
				// Reads the 16-bit feature flags at offset 2 of the SAFEARRAY.
				ushort features = *(ushort*)((nint)psaArray + 2);
				// Both flag bits must be set. Flags 0x0440 turn type 13 into 9, while 0x0040 alone
				// leaves 13.
				bool fIsUnknownMappedToObject = ((features & 0x0040) != 0) && ((features & 0x0400) != 0);
				if (fIsUnknownMappedToObject) {
					*pvtType = 9;
					// VT_DISPATCH
				}
			}
		}
	}
	return hr;
}

[System.Runtime.CompilerServices.SpecialName]
internal static ATL.CComPtrT* CComPtrAssign(ATL.CComPtrT* ptr, ATL.CComPtrT* right) {
    // Delegates to the base assignment with the right side's raw interface pointer, which is the
    // first pointer-sized field.
    ComPtrAssign((ATL.CComPtrBaseT*)ptr, *(void**)right);
    return ptr;
}

[System.Runtime.CompilerServices.SpecialName]
internal static ATL.CComQIPtrUnknown* CComQIPtrUnknownAssign(ATL.CComQIPtrUnknown* ptr, ATL.CComQIPtrUnknown* right) {
    CComPtrUnknownAssignPointer((ATL.CComPtrUnknown*)ptr, *(IUnknown**)right);
    return ptr;
}

internal static void CComPtrUnknownDestroy(ATL.CComPtrUnknown* ptr) {
    ComPtrBaseUnknownRelease((ATL.CComPtrBaseUnknown*)ptr);
}

[System.Runtime.CompilerServices.SpecialName]
internal static ATL.CComBSTR* CComBSTRCopyConstruct(ATL.CComBSTR* pThis, ATL.CComBSTR* src) {
    *(char**)pThis = CComBSTRCopy(src);
    // A non-empty source with an empty copy means the allocation failed, so construction throws
    // rather than leaving a silently empty string.
    if (!CComBSTRIsEmpty(src)) {
        if (CComBSTRIsEmpty(pThis)) {
            AtlThrow(-2147024882);
        }
    }
    return pThis;
}

internal static char* CComBSTRCopy(ATL.CComBSTR* bstr) {
    char* bstrCopy;
    if (CComBSTRIsEmpty(bstr)) {
        bstrCopy = null;
    } else {
        // Copies by byte length, so the copy keeps the exact length of the source, including any
        // embedded null characters.
        bstrCopy = SysAllocStringByteLen(*(sbyte**)bstr, SysStringByteLen(*(char**)bstr));
    }
    return bstrCopy;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool CComBSTRIsEmpty(ATL.CComBSTR* bstr)
{
	// A BSTR counts as empty only when its pointer is null; a zero-length allocated string is not
	// empty by this test.
	bool result = *(void**)bstr == null;
	return result;
}

internal static void CComVariantDestroy(ATL.CComVariant* pvar) {
    CComVariantClear(pvar);
}

[System.Runtime.CompilerServices.SpecialName]
internal static ATL.CComVariant* CComVariantCopyConstruct(ATL.CComVariant* pvar, ATL.CComVariant* varSrc) {
    *(ushort*)pvar = 0;
    CComVariantInternalCopy(pvar, (tagVARIANT*)varSrc);
    return pvar;
}

internal static int CComVariantClear(ATL.CComVariant* pvar)
{
	int hr = VariantClear((tagVARIANT*)pvar);
	return hr;
}

internal static int CComVariantCopy(ATL.CComVariant* pvar, tagVARIANT* pSrc)
{
	int hr = VariantCopy((tagVARIANT*)pvar, pSrc);
	return hr;
}

internal static void CComVariantInternalCopy(ATL.CComVariant* pvar, tagVARIANT* pSrc) {
    int hr = CComVariantCopy(pvar, pSrc);
    if (hr < 0) {
        *(ushort*)pvar = 10;
        *(int*)((nint)pvar + 8) = hr;
        AtlThrow(hr);
    }
}

[System.Runtime.CompilerServices.SpecialName]
internal static ATL.CHandle* CHandleCopyConstruct(ATL.CHandle* t, ATL.CHandle* h) {
    *(void**)t = null;
    CHandleAttach(t, CHandleDetach(h));
    return t;
}

internal static void CHandleAttach(ATL.CHandle* t, void* h) {
    *(void**)t = h;
}

internal static void* CHandleDetach(ATL.CHandle* h)
{
	void* t;
	// Reads the handle and clears the source, so the source no longer owns it.
	void* a = *(void**)h;
	*(void**)h = null;
	t = a;
	return t;
}

internal static ATL.CAtlReleaseManagedClassFactories* CAtlReleaseManagedClassFactoriesConstruct(ATL.CAtlReleaseManagedClassFactories* p_this) {
    return p_this;
}

[System.Runtime.CompilerServices.SpecialName]
internal static ATL.CRegKey* CRegKeyCopyConstruct(ATL.CRegKey* t, ATL.CRegKey* key) {
    *(void**)t = null;
    *(int*)((nint)t + 4) = *(int*)((nint)key + 4);
    CRegKeyAttach(t, CRegKeyDetach(key));
    return t;
}

internal static HKEY__* CRegKeyDetach(ATL.CRegKey* h)
{
	HKEY__* t;
	// Detaching clears both the handle and the field at offset 4 in the source.
	HKEY__* a = *(HKEY__**)h;
	*(void**)h = null;
	*(int*)((nint)h + 4) = 0;
	t = a;
	return t;
}

internal static void CRegKeyAttach(ATL.CRegKey* h, HKEY__* hKey) {
    *(HKEY__**)h = hKey;
    *(int*)((nint)h + 4) = 0;
}

internal static ATL.CComSafeArrayBound* CComSafeArrayBoundConstruct(ATL.CComSafeArrayBound* p_this, uint ulCount, int lLowerBound) {
    *(int*)p_this = (int)ulCount;
    *(int*)((nint)p_this + 4) = lLowerBound;
    return p_this;
}

internal static void OnNotify(NotifyTagType Tag, NotifyDataType* pn, HidNotifyIdType* Id) {
    string Dump = null;
    // Starts as an empty string, so a tag not handled by the switch logs an empty line.
    Dump = "";
    switch (Tag) {
        case NotifyTagType.GotPresent:
            Dump = string.Format("Device present", new object[] {});
            // Posts asynchronously to the stored window with the device handle read from offset 16
            // of the notify record.
            PostMessageW(CyneRixImpl.CCyneRixImpl.m_hWnd, 32784u, (uint)*(int*)((nint)pn + 16), 0);
            break;
        case NotifyTagType.GotHandle:
            Dump = string.Format("Device present: VID={0} PID={1} Version={2}\n", *(ushort*)Id, *(ushort*)((nint)Id + 2), *(ushort*)((nint)Id + 4));
            // lParam packs VID into the high 16 bits and PID into the low 16. VID 0x1234 with PID
            // 0x5678 gives 0x12345678.
            PostMessageW(CyneRixImpl.CCyneRixImpl.m_hWnd, 32785u, (uint)*(int*)((nint)pn + 16), (*(ushort*)Id << 16) | *(ushort*)((nint)Id + 2));
            break;
        case NotifyTagType.Done:
            Dump = string.Format("Enum done.\n", new object[] {});
            break;
        case NotifyTagType.Error:
            // The error value at offset 24 appears twice in the message, filling both
            // placeholders.
            Dump = string.Format("Device error: VID={0} PID={1} Error={2}={3}\n", new object[] {*(ushort*)Id, *(ushort*)((nint)Id + 2), (uint)*(int*)((nint)pn + 24), (uint)*(int*)((nint)pn + 24)});
            break;
    }
    // Every tag, known or not, ends in one log write through the shared instance.
    CyneRixImpl.CCyneRixImpl.getInstance(null).writeToLog(Dump);
}

internal static ATL.CComPtrUnknown* CComPtrUnknownAssignPointer(ATL.CComPtrUnknown* ptr, IUnknown* lp) {
    ComPtrAssignUnknown((ATL.CComPtrBaseUnknown*)ptr, lp);
    return ptr;
}

internal static ATL.CComSafeArrayByte* CComSafeArrayConstruct(ATL.CComSafeArrayByte* p_this) {
    *(void**)p_this = null;
    return p_this;
}

internal static void CComSafeArrayDestroyInstance(ATL.CComSafeArrayByte* p_this) {
    // The result of the destroy is dropped; the caller gets no sign of failure.
    int hr = CComSafeArrayDestroy(p_this);
}

internal static tagSAFEARRAY* CComSafeArrayGetSafeArray(ATL.CComSafeArrayByte* p_this)
{
	// Returns the raw pointer without changing ownership; the instance still owns and will destroy
	// it.
	tagSAFEARRAY* result = *(tagSAFEARRAY**)p_this;
	return result;
}

internal static int CComSafeArrayAdd(ATL.CComSafeArrayByte* p_this, uint ulCount, byte* pT, int bCopy) {
    int hr;
    if (null == pT) {
        // A null source pointer is rejected before anything is created or resized.
        return unchecked((int)0x80070057);
    }
    hr = 0;
    if (null == *(void**)p_this) {
        // A missing array is created first, and a failure there is returned unchanged.
        hr = CComSafeArrayCreate(p_this, 0u, 0);
        // if the array is null, we can't operator[] till we create it
        if (hr < 0) {
            return hr;
        }
    }
    uint ulIndex = CComSafeArrayGetCount(p_this, 0u);
    uint ulNewCount = ulIndex + ulCount;
    int lOldLowerBound = CComSafeArrayGetLowerBound(p_this, 0u);
    // Grows the array in place, keeping its lower bound. A 3-element array with lower bound 0 plus
    // 2 new items becomes 5 long, and items go to indices 3 and 4.
    hr = CComSafeArrayResize(p_this, ulNewCount, lOldLowerBound);
    if (hr >= 0) {
        for (uint ulArrayIndex = 0; ulArrayIndex < ulCount; ulArrayIndex++) {
            hr = CComSafeArraySetAt(p_this, (int)ulIndex + lOldLowerBound, pT + ulArrayIndex, bCopy);
            // Stops at the first failed set, leaving the array grown but only partly filled, and
            // returns that failure.
            if (hr < 0) {
                break;
            }
            ulIndex++;
        }
    }
    return hr;
}

internal static int CComSafeArrayDestroy(ATL.CComSafeArrayByte* p_this) {
    int hr = 0;
    if (*(void**)p_this != null) {
        // Arrays are held locked while owned, so the lock is released before destroying. On any
        // failure the pointer stays set.
        hr = CComSafeArrayUnlock(p_this);
        if (hr >= 0) {
            hr = SafeArrayDestroy(*(tagSAFEARRAY**)p_this);
            if (hr >= 0) {
                *(void**)p_this = null;
            }
        }
    }
    return hr;
}

internal static int CComSafeArrayResize(ATL.CComSafeArrayByte* p_this, tagSAFEARRAYBOUND* pBound) {
    int hr;
    // Fails with a generic error when the array may not be resized.
    if (!CComSafeArrayIsSizable(p_this)) {
        return unchecked((int)0x80004005);
    }
    hr = CComSafeArrayUnlock(p_this);
    if (hr >= 0) {
        // The array is relocked even when the redim fails. The redim's failure wins over the
        // relock result; otherwise the relock result is returned.
        hr = SafeArrayRedim(*(tagSAFEARRAY**)p_this, pBound);
        int hrLock = CComSafeArrayLock(p_this);
        if (hr >= 0) {
            hr = hrLock;
        }
    }
    return hr;
}

internal static int CComSafeArrayCreate(ATL.CComSafeArrayByte* p_this, tagSAFEARRAYBOUND* pBound, uint uDims) {
    int hr;
    // Refuses to replace an array that already exists.
    if (*(void**)p_this != null) {
        return unchecked((int)0x80004005);
    }
    if ((pBound == null) || (uDims == 0)) {
        // A null bound list or a dimension count of 0 is rejected as an invalid argument.
        return unchecked((int)0x80070057);
    }
    hr = 0;
    *(tagSAFEARRAY**)p_this = SafeArrayCreate(17, uDims, pBound);
    if (null == *(void**)p_this) {
        hr = unchecked((int)0x8007000E);
    } else {
        // A new array is kept locked, matching the unlock done by Resize and Destroy.
        hr = CComSafeArrayLock(p_this);
    }
    return hr;
}

internal static int CComSafeArrayUnlock(ATL.CComSafeArrayByte* p_this)
{
	int hr = SafeArrayUnlock(*(tagSAFEARRAY**)p_this);
	return hr;
}

internal static int CComSafeArrayLock(ATL.CComSafeArrayByte* p_this)
{
	int hr = SafeArrayLock(*(tagSAFEARRAY**)p_this);
	return hr;
}

// Give the event 10 seconds to come back and complete before
// just leaving.
internal static void StopThread(ThreadContextType* pt) {
    // Each thread context holds a wake-up event at offset 16 and a thread handle at offset 8.
    // Signaling the event asks the thread to finish.
    if (*(void**)((nint)pt + 16) != null) {
        SetEvent(*(void**)((nint)pt + 16));
        if (*(void**)((nint)pt + 8) != null) {
            WaitForSingleObject(*(void**)((nint)pt + 8), 10000u);
            // The handle is closed and nulled whether or not the wait timed out.
            CloseHandle(*(void**)((nint)pt + 8));
            *(void**)((nint)pt + 8) = null;
        }
        CloseHandle(*(void**)((nint)pt + 16));
        *(void**)((nint)pt + 16) = null;
    }
}

internal static void FlushReportQueues(HidIoDeviceType* Ctx) {
    // The first member of the device context is its critical section, which guards both queues.
    EnterCriticalSection((_RTL_CRITICAL_SECTION*)Ctx);
    // Each queue is a circular doubly linked list with a sentinel head: offset 100 for output,
    // offset 68 for input. A head whose forward link points to itself is empty.
    while (!(*(void**)((nint)Ctx + 100) == (void*)((nint)Ctx + 100))) {
        // Output buffer
        HidIoEntryType* p = *(HidIoEntryType**)((nint)Ctx + 100);
        // Unlinks the first entry by joining its neighbours, then frees it.
        _ListEntryType* f = *(_ListEntryType**)p;
        _ListEntryType* b = *(_ListEntryType**)((nint)p + 4);
        *(_ListEntryType**)b = f;
        *(_ListEntryType**)((nint)f + 4) = b;
        free(p);
    }
    while (!(*(void**)((nint)Ctx + 68) == (void*)((nint)Ctx + 68))) {
        // Input buffer
        HidIoEntryType* p = *(HidIoEntryType**)((nint)Ctx + 68);
        _ListEntryType* f = *(_ListEntryType**)p;
        _ListEntryType* b = *(_ListEntryType**)((nint)p + 4);
        *(_ListEntryType**)b = f;
        *(_ListEntryType**)((nint)f + 4) = b;
        free(p);
    }
    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)Ctx);
}

internal static void HidIoTerminate(void* HidIoContext) {
    HidIoDeviceType* Ctx;
    Ctx = (HidIoDeviceType*)HidIoContext;
    if (Ctx == null) {
        return ;
    }
    // Both worker threads are stopped first so neither touches the queues or the event while they
    // are torn down. Then the output event at offset 96 is closed and the queues are flushed
    // before the critical section and the context are freed.
    StopThread((ThreadContextType*)((nint)Ctx + 48));
    StopThread((ThreadContextType*)((nint)Ctx + 76));
    if (*(void**)((nint)Ctx + 96) != null) {
        CloseHandle(*(void**)((nint)Ctx + 96));
        *(void**)((nint)Ctx + 96) = null;
    }
    FlushReportQueues(Ctx);
    DeleteCriticalSection((_RTL_CRITICAL_SECTION*)Ctx);
    free(Ctx);
}

internal static uint HidIoGetBufferInfo(void* HidIoContext, HidIoBufferInfoType* Info) {
    uint Result = 0;
    if (HidIoContext != null) {
        HidIoDeviceType* Ctx = (HidIoDeviceType*)HidIoContext;
        // Copies the 12-byte buffer-info block at offset 32. A null context returns 6 and leaves
        // Info untouched.
        memcpy(Info, (void*)((nint)Ctx + 32), 12u);
    } else {
        Result = 6u;
    }
    return Result;
}

internal static void HidIoFlush(void* HidIoContext) {
    if (HidIoContext != null) {
        HidIoDeviceType* Ctx;
        Ctx = (HidIoDeviceType*)HidIoContext;
        // Discards reports held by the driver for the device handle at offset 44, then empties
        // this module's queues.
        HidD_FlushQueue(*(void**)((nint)Ctx + 44));
        FlushReportQueues(Ctx);
    }
}

internal static void* HidIoAllocateReport(uint Size) {
    HidIoEntryType* Entry;
    void* Result;
    // Each report has a 16-byte header: self-pointing forward and back links, the payload size at
    // 8, and a consumed-bytes offset at 12. The caller gets the address just past the header.
    Entry = (HidIoEntryType*)malloc(Size + 16u);
    if (Entry != null) {
        *(void**)((nint)Entry + 4) = Entry;
        *(void**)Entry = Entry;
        *(int*)((nint)Entry + 8) = (int)Size;
        *(int*)((nint)Entry + 12) = 0;
        Result = (void*)((nint)Entry + 16);
    } else {
        Result = null;
    }
    return Result;
}

internal static uint HidIoOutputReport(void* HidIoContext, byte* Data) {
    HidIoEntryType* Entry;
    // Data must come from HidIoAllocateReport, because the header is found 16 bytes before it.
    Entry = (HidIoEntryType*)((nint)Data - 16);
    uint Result = 0;
    if (HidIoContext != null) {
        HidIoDeviceType* Ctx;
        _ListEntryType* lHead;
        _ListEntryType* Blink;
        Ctx = (HidIoDeviceType*)HidIoContext;
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)Ctx);
        // Appends at the tail, just before the sentinel head, so reports go out in submission
        // order.
        lHead = (_ListEntryType*)((nint)Ctx + 100);
        Blink = *(_ListEntryType**)((nint)lHead + 4);
        *(_ListEntryType**)Entry = lHead;
        *(_ListEntryType**)((nint)Entry + 4) = Blink;
        *(HidIoEntryType**)Blink = Entry;
        *(HidIoEntryType**)((nint)lHead + 4) = Entry;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)Ctx);
        // Signals the output event after leaving the critical section to wake the output thread.
        SetEvent(*(void**)((nint)Ctx + 96));
    } else {
        Result = 6u;
        // With no context the report is freed here; either way the caller no longer owns it.
        free(Entry);
    }
    return Result;
}

internal static uint HidIoInputReport(void* HidIoContext, uint Size, byte* Data) {
    HidIoEntryType* Entry;
    uint Result = 0;
    _ListEntryType* f;
    _ListEntryType* b;
    if (HidIoContext != null) {
        HidIoDeviceType* Ctx;
        Ctx = (HidIoDeviceType*)HidIoContext;
        // Size must equal the report length held in the first 16-bit field of the buffer info;
        // otherwise the result is 87.
        if (Size == *(ushort*)((nint)Ctx + 32)) {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)Ctx);
            if (*(void**)((nint)Ctx + 68) == (void*)((nint)Ctx + 68)) {
                // An empty input queue returns 259 without copying anything.
                Result = 259;
            } else {
                Entry = *(HidIoEntryType**)((nint)Ctx + 68);
                // Copies the next Size bytes from the front entry, starting at its consumed
                // offset.
                memcpy(Data, (void*)((nint)Entry + 16 + *(int*)((nint)Entry + 12)), Size);
                *(int*)((nint)Entry + 12) = *(int*)((nint)Entry + 12) + (int)Size;
                // An entry is freed only once it is fully consumed. A 128-byte entry read in
                // 64-byte calls is freed on the second call.
                if (*(int*)((nint)Entry + 12) == *(int*)((nint)Entry + 8)) {
                    f = *(_ListEntryType**)Entry;
                    b = *(_ListEntryType**)((nint)Entry + 4);
                    *(_ListEntryType**)b = f;
                    *(_ListEntryType**)((nint)f + 4) = b;
                    free(Entry);
                }
                if (!(*(void**)((nint)Ctx + 68) == (void*)((nint)Ctx + 68))) {
                    // Returns 234 when more queued input remains, and 0 when this read emptied the
                    // queue.
                    Result = 234;
                }
            }
            LeaveCriticalSection((_RTL_CRITICAL_SECTION*)Ctx);
        } else {
            Result = 87;
        }
    } else {
        Result = 6;
    }
    return Result;
}

internal static uint HidIoGetString(void* HidIoContext, uint Index, uint Size, byte* Data) {
    uint Result = 0;
    if (HidIoContext != null) {
        HidIoDeviceType* Ctx;
        Ctx = (HidIoDeviceType*)HidIoContext;
        if (HidD_GetIndexedString(*(void**)((nint)Ctx + 44), Index, Data, Size) == 0) {
            // A failed string query returns the system's last error code.
            Result = GetLastError();
        }
    } else {
        Result = 6;
    }
    return Result;
}

internal static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2) {
    // Byte-for-byte comparison of the two 16-byte GUIDs, giving 1 or 0.
    return memcmp(rguid1, rguid2, 16u) == 0 ? 1 : 0;
}

internal static void HidNotifyTerminate() {
    if (s_notifyContext != null) {
        NotifyTerminateEx(s_notifyContext);
        // Clearing the pointer makes a repeated call a no-op.
        s_notifyContext = null;
    }
}

internal static int DispatchMessage(tagMSG* lpMsg) {
    int Result = DispatchMessageW(lpMsg);
    return Result;
}

internal static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam) {
    int Result = SendMessageW(hWnd, Msg, wParam, lParam);
    return Result;
}

internal static NotifyCtx* NotifyCtxConstruct(NotifyCtx* Ctx) {
    for (int offset = 0; offset < 48; offset += 4) {
        *(int*)((nint)Ctx + offset) = 0;
    }
    // Zeros the bytes from 0 up to 248, then sets up the entry list head at 252.
    memset((void*)((nint)Ctx + 48), 0, 200u);
    *(int*)((nint)Ctx + 248) = 0;
    *(void**)((nint)Ctx + 256) = (void*)((nint)Ctx + 252);
    *(void**)((nint)Ctx + 252) = *(void**)((nint)Ctx + 256);
    *(sbyte*)((nint)Ctx + 260) = 0;
    *(short*)((nint)Ctx + 262) = 0;
    *(int*)((nint)Ctx + 364) = 0;
    *(void**)((nint)Ctx + 368) = null;
    *(void**)((nint)Ctx + 372) = null;
    return Ctx;
}

internal static void NotifyCtxRelease(NotifyCtx* Ctx) {
    // Zeros the fields from offset 4 through 28, then unloads the two libraries held at offsets 0
    // and 32, nulling each.
    for (int offset = 4; offset <= 28; offset += 4) {
        *(int*)((nint)Ctx + offset) = 0;
    }
    if (*(void**)Ctx != null) {
        FreeLibrary(*(HINSTANCE__**)Ctx);
        *(void**)Ctx = null;
    }
    *(int*)((nint)Ctx + 36) = 0;
    *(int*)((nint)Ctx + 40) = 0;
    if (*(void**)((nint)Ctx + 32) != null) {
        FreeLibrary(*(HINSTANCE__**)((nint)Ctx + 32));
        *(void**)((nint)Ctx + 32) = null;
    }
}

internal static NotifyDataType* FindEntryByHandle(NotifyCtx* Ctx, void* Handle) {
    NotifyDataType* I;
    // Null and -1 never match. New entries start with handle -1, so without this check a search
    // for -1 would return the first unopened entry.
    if (Handle != null && (nint)Handle != -1) {
        // Walks forward from the head's first entry until it comes back to the sentinel at 252.
        for (I = *(NotifyDataType**)((nint)Ctx + 252); (nint)I != (nint)Ctx + 252; I = *(NotifyDataType**)I) {
            if (*(void**)((nint)I + 16) == Handle) {
                return I;
            }
        }
    }
    return null;
}

internal static NotifyDataType* FindEntryByPath(NotifyCtx* Ctx, char* DevPath) {
    NotifyDataType* I;
    if (DevPath != null) {
        for (I = *(NotifyDataType**)((nint)Ctx + 252); (nint)I != (nint)Ctx + 252; I = *(NotifyDataType**)I) {
            // Device paths are compared without regard to case.
            if (lstrcmpiW(DevPath, (char*)((nint)I + 44)) == 0) {
                return I;
            }
        }
    }
    return null;
}

internal static NotifyDataType* AddEntry(NotifyCtx* Ctx, char* DevPath, char* PortName, _GUID* Guid) {
    NotifyDataType* NewEntry;
    // Each entry takes 1084 bytes from the process heap. On allocation failure it returns null and
    // adds nothing.
    NewEntry = (NotifyDataType*)HeapAlloc(GetProcessHeap(), 0u, 1084u);
    if (NewEntry != null) {
        memset(NewEntry, 0, 1084u);
        *(void**)((nint)NewEntry + 4) = NewEntry;
        *(void**)NewEntry = NewEntry;
        *(nint*)((nint)NewEntry + 16) = -1;
        memcpy((void*)((nint)NewEntry + 28), Guid, 16u);
        // The path takes 520 bytes from offset 44, and the port name takes the 520 bytes from
        // offset 564.
        lstrcpyW((char*)((nint)NewEntry + 44), DevPath);
        if (PortName != null) {
            lstrcpyW((char*)((nint)NewEntry + 564), PortName);
        } else {
            ResolvePortName(Ctx, NewEntry);
        }
        {
            // Appends at the tail of the context's list, before the sentinel.
            _ListEntryType* t = (_ListEntryType*)((nint)Ctx + 252);
            _ListEntryType* b = *(_ListEntryType**)((nint)t + 4);
            *(_ListEntryType**)NewEntry = t;
            *(_ListEntryType**)((nint)NewEntry + 4) = b;
            *(NotifyDataType**)b = NewEntry;
            *(NotifyDataType**)((nint)t + 4) = NewEntry;
        }
    }
    return NewEntry;
}

internal static int NotifyWindowProc(HWND__* hWnd, uint uMsg, uint wParam, int lParam) {
    int Retval;
    if (uMsg == 1u) {
        tagCREATESTRUCTW* cs = (tagCREATESTRUCTW*)lParam;
        // On the create message, the first field of the create parameters (the context pointer) is
        // saved in window slot -21.
        SetWindowLongW(hWnd, -21, *(int*)cs);
    }
    // We harvest our context to call the real window procedure
    NotifyCtx* Ctx = (NotifyCtx*)GetWindowLongW(hWnd, -21);
    // Every message, including the create message, is forwarded with the context read back from
    // slot -21.
    Retval = NotifyWindowProcCore(Ctx, hWnd, uMsg, wParam, lParam);
    return Retval;
}

internal static uint NotifyThreadProc(void* lpParameter) {
    NotifyCtx* Ctx;
    uint Retval;
    Ctx = (NotifyCtx*)lpParameter;
    // Thread entry point: the start parameter is the notify context.
    Retval = NotifyThreadMain(Ctx);
    return Retval;
}

internal static void NotifyStop(NotifyCtx* Ctx) {
    uint Result;
    if (*(void**)((nint)Ctx + 368) != null) {
        // Message 18 is posted to the thread id at 364, then the thread is given up to 10 seconds
        // to end before its handle is closed.
        PostThreadMessageW((uint)*(int*)((nint)Ctx + 364), 18u, 0u, 0);
        Result = WaitForSingleObject(*(void**)((nint)Ctx + 368), 10000u);
        CloseHandle(*(void**)((nint)Ctx + 368));
        *(void**)((nint)Ctx + 368) = null;
    }
    while (!(*(void**)((nint)Ctx + 252) == (void*)((nint)Ctx + 252))) {
        NotifyDataType* I = *(NotifyDataType**)((nint)Ctx + 252);
        // RemoveEntry must unlink the entry it is given; otherwise this loop never ends.
        RemoveEntry(Ctx, I, null);
    }
    NotifyCtxRelease(Ctx);
}

internal static void OnHandleOpened(NotifyCtx* Ctx, char* DevPath, void* Handle) {
    if (*(void**)((nint)Ctx + 372) != null) {
        WmHandleOpenedType* s;
        // The block holds a 520-byte path followed by the handle at offset 520. It is not freed
        // here, so the posted message carries its only reference.
        s = (WmHandleOpenedType*)HeapAlloc(GetProcessHeap(), 0u, 524u);
        if (s != null) {
            lstrcpyW((char*)s, DevPath);
            *(void**)((nint)s + 520) = Handle;
            PostMessageW(*(HWND__**)((nint)Ctx + 372), 32854u, (uint)s, 0);
        }
    }
}

internal static void OnPortOpened(NotifyCtx* Ctx, uint PortNr, void* Handle) {
    if (*(void**)((nint)Ctx + 372) != null) {
        // Posts only when a target window at offset 372 is set; the handle goes in wParam and the
        // port number in lParam.
        PostMessageW(*(HWND__**)((nint)Ctx + 372), 32855u, (uint)Handle, (int)PortNr);
    }
}

internal static void OnHandleClosed(NotifyCtx* Ctx, void* Handle) {
    if (*(void**)((nint)Ctx + 372) != null) {
        PostMessageW(*(HWND__**)((nint)Ctx + 372), 32856u, (uint)Handle, 0);
    }
}

internal static void NotifyTerminateEx(void* Context) {
    // The Ex functions only cast the opaque context to a NotifyCtx and forward to the matching
    // handler.
    NotifyCtx* Ctx = (NotifyCtx*)Context;
    NotifyStop(Ctx);
}

internal static void NotifyHandleOpenedEx(void* Context, char* DevPath, void* Handle) {
    NotifyCtx* Ctx = (NotifyCtx*)Context;
    OnHandleOpened(Ctx, DevPath, Handle);
}

internal static void NotifyPortOpenedEx(void* Context, uint PortNr, void* Handle) {
    NotifyCtx* Ctx = (NotifyCtx*)Context;
    OnPortOpened(Ctx, PortNr, Handle);
}

internal static void NotifyHandleClosedEx(void* Context, void* Handle) {
    NotifyCtx* Ctx = (NotifyCtx*)Context;
    OnHandleClosed(Ctx, Handle);
}

internal static uint NotifyFake(HWND__* hwnd, NotifyTagType Tag, _GUID* Guid, char* DevPath) {
    _DEV_BROADCAST_DEVICEINTERFACE_W* Information;
    uint wParam, RetVal, Size;
    // The wParam code is picked by tag: 0x8000 for GotHandle, 0x8004 for every other tag.
    wParam = Tag == NotifyTagType.GotHandle ? (uint)0x00008000 : (uint)0x00008004;
    // A 28-byte header plus the path and its terminator as wide characters; a 10-character path
    // gives 28 + 22 = 50 bytes.
    Size = (uint)(28 + (lstrlenW(DevPath) + 1) * sizeof(char));
    Information = (_DEV_BROADCAST_DEVICEINTERFACE_W*)HeapAlloc(GetProcessHeap(), 0u, Size);
    if (Information == null) {
        return GetLastError();
    }
    *(int*)Information = (int)Size;
    *(int*)((nint)Information + 4) = 5;
    *(int*)((nint)Information + 8) = 0;
    memcpy((void*)((nint)Information + 12), Guid, 16u);
    lstrcpyW((char*)((nint)Information + 28), DevPath);
    // Sent with SendMessage, which waits for the window to handle it, so the block can be freed
    // right after the call returns.
    RetVal = (uint)SendMessage(hwnd, 537u, wParam, (int)Information);
    HeapFree(GetProcessHeap(), 0u, Information);
    return RetVal;
}
}
