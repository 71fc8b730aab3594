/*
 * Declares the native functions this class calls (C runtime, C++ runtime exports, Win32 windowing,
 * synchronization and HID APIs) and implements the module plumbing around them. That plumbing
 * covers start and unload bookkeeping guarded by a reference count and a one-shot flag, a GCHandle
 * kept in raw memory that carries the current failure message, a reference-counted lock, exit
 * lists, and a facet list emptied at module exit. Below that, hand-laid-out structures are read
 * and written by byte offset: a sentinel-headed circular list with checked iterators, a HID I/O
 * context with two report queues under a critical section, and a notification context holding a
 * list of device entries. Device events reach windows either posted by OnHidNotify and the Post
 * helpers or sent synchronously by NotifyFake. Pointers are stored and read as 32-bit ints
 * throughout, so every offset assumes 4-byte pointers.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
  /// <summary>
  /// [FixedAddressValueType] keeps each of these statics at one fixed address for its lifetime.
  /// domainUnloadEntered stays 0 until DomainUnload swaps it to 1, and only
  /// ResetDomainUnloadEntered puts it back.
  /// </summary>
  [FixedAddressValueType]
  internal static int domainUnloadEntered;
  /// <summary>
  /// Within this class the b.Progress.State fields are written only by the Reset methods, which set
  /// them to Uninitialized.
  /// </summary>
  [FixedAddressValueType]
  internal static b.Progress.State processState;
  [FixedAddressValueType]
  internal static bool moduleInitialized;
  [FixedAddressValueType]
  internal static b.Progress.State vtableState;
  /// <summary>
  /// DomainUnload returns at once while this is 0, so unload work runs only after something sets it
  /// nonzero; ResetNativeInitialized clears it.
  /// </summary>
  [FixedAddressValueType]
  internal static int nativeInitialized;
  [FixedAddressValueType]
  internal static b.Progress.State appDomainState;
  [FixedAddressValueType]
  internal static b.Progress.State nativeState;
  /// <summary>
  /// Set to 32 by _initatexit_app_domain, together with the begin and end pointers below, after a
  /// 128-byte block is allocated.
  /// </summary>
  [FixedAddressValueType]
  internal static uint __exit_list_size_app_domain;
  /// <summary>
  /// Holds the value returned by _encode_pointer, not the raw block address; the end pointer starts
  /// equal to it, which marks the list as empty.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitbegin_app_domain;
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitend_app_domain;
  /// <summary>
  /// Raw GCHandle value for the lock object, or null when none; GetLockHandle rebuilds a GCHandle
  /// from it and SetLockObject and AddLockReference null it before calling ol.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void* lockHandle;
  /// <summary>
  /// Counts references taken through AddLockReference and AcquireLock; when a release brings it to
  /// exactly 0, oo is called.
  /// </summary>
  [FixedAddressValueType]
  internal static int lockRefCount;

  /// <summary>
  /// Each extern below is a native entry point called directly by the methods in this class, with
  /// raw pointers and 32-bit integers passed as they are, without marshalling of structures.
  /// </summary>
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* _getFiberPtrId();

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void _amsg_exit(int p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void __security_init_cookie();

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void Sleep(uint p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void ua(string p0, Exception p1);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void ua(string p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void ub();

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void uc(Exception p0, Exception p1);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void ud(EventHandler p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void _cexit();

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void terminate();

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* _encode_pointer(void* p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* _decode_pointer(void* p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* _encoded_null();

  /// <summary>
  /// The C++ runtime members below are bound by exact linker names in EntryPoint, so each string
  /// must match the native export character for character; overloads such as StringAssign and
  /// ExceptionCtor share a C# name but bind different entry points.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0facet@locale@std@@QAE@ABV012@@Z", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.locale.facet* FacetCtor(std.locale.facet* p0);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?assign@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV12@ABV12@@Z", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.ac* StringAssign(std.ac* p0, std.ac* p1);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?_Tidy@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEXXZ", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void StringTidy(std.ac* p0);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe sbyte* StringCStr(std.ac* p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??2@YAPAXI@Z", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* @new(uint p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??3@YAXPAX@Z", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void delete(void* p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??_V@YAXPAX@Z", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void DeleteArray(void* p0);

  /// <summary>
  /// _Fac_tidy_m brackets its list walk with LockitCtor and LockitDtor, passing the same int
  /// argument, 0, to both.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_Lockit_ctor", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void LockitCtor(int p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_Lockit_dtor", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void LockitDtor(int p0);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0exception@std@@QAE@ABV01@@Z", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.exception* ExceptionCtor(std.exception* p0, std.exception* p1);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1exception@std@@UAE@XZ", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void ExceptionDtor(std.exception* p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "abort", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void abort();

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV01@PBD@Z", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.ac* StringAssign(std.ac* p0, sbyte* p1);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@ABV01@@Z", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.ds* StringCopyCtor(std.ds* p0, std.ds* p1);

  /// <summary>
  /// The HID functions that return byte report success as nonzero, which is how HidIoGetString
  /// tests HidD_GetIndexedString.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "HidD_GetPreparsedData", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe byte HidD_GetPreparsedData(void* p0, _HIDP_PREPARSED_DATA** p1);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern int __CxxQueryExceptionSize();

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int __CxxDetectRethrow(void* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int HidP_GetSpecificValueCaps(_HIDP_REPORT_TYPE p0, ushort p1, ushort p2, ushort p3, _HIDP_VALUE_CAPS* p4, ushort* p5, _HIDP_PREPARSED_DATA* p6);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* memset(void* p0, int p1, uint p2);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void _invalid_parameter_noinfo();

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe byte HidD_SetFeature(void* p0, void* p1, uint p2);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int HidP_GetSpecificButtonCaps(_HIDP_REPORT_TYPE p0, ushort p1, ushort p2, ushort p3, _HIDP_BUTTON_CAPS* p4, ushort* p5, _HIDP_PREPARSED_DATA* p6);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* up(uint p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe byte HidD_FreePreparsedData(_HIDP_PREPARSED_DATA* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe byte HidD_GetFeature(void* p0, void* p1, uint p2);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int HidP_GetCaps(_HIDP_PREPARSED_DATA* p0, _HIDP_CAPS* p1);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0exception@std@@QAE@ABQBD@Z", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.exception* ExceptionCtor(std.exception* p0, sbyte** p1);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0exception@std@@QAE@XZ", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.exception* ExceptionCtor(std.exception* p0);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?what@exception@std@@UBEPBDXZ", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe sbyte* ExceptionWhat(std.exception* p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memcpy", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int CloseHandle(void* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe byte HidD_GetIndexedString(void* p0, uint p1, void* p2, uint p3);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int CancelIo(void* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe uint WaitForMultipleObjects(uint p0, void** p1, int p2, uint p3);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int ResetEvent(void* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe byte HidD_SetNumInputBuffers(void* p0, uint p1);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void SetLastError(uint p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern uint GetLastError();

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int SetThreadPriority(void* p0, int p1);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int GetOverlappedResult(void* p0, _OVERLAPPED* p1, uint* p2, int p3);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe byte HidD_GetNumInputBuffers(void* p0, uint* p1);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* GetCurrentThread();

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int SetEvent(void* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe uint WaitForSingleObject(void* p0, uint p1);

  /// <summary>
  /// HID report entries and the HID I/O context are taken from malloc and must be released with
  /// free, never with delete or HeapFree.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* malloc(uint p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void free(void* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe byte HidD_FlushQueue(void* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void HidD_GetHidGuid(_GUID* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe byte HidD_GetAttributes(void* p0, _HIDD_ATTRIBUTES* p1);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

  /// <summary>
  /// Notification entries, the opened-handle message block and the NotifyFake buffer all come from
  /// the process heap, so they pair with HeapFree on the same heap.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* GetProcessHeap();

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int HeapFree(void* p0, uint p1, void* p2);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* HeapAlloc(void* p0, uint p1, uint p2);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int memcmp(void* p0, void* p1, uint p2);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe char* lstrcpyW(char* p0, char* p1);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe uint ResumeThread(void* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int DestroyWindow(HWND__* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int RegCloseKey(HKEY__* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int lstrcmpiW(char* p0, char* p1);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int UnregisterClassW(char* p0, HINSTANCE__* p1);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int lstrlenW(char* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe ushort RegisterClassExW(tagWNDCLASSEXW* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int GetVersionExW(_OSVERSIONINFOW* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int GetWindowLongW(HWND__* p0, int p1);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int PeekMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int SetWindowLongW(HWND__* p0, int p1, int p2);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe uint MsgWaitForMultipleObjectsEx(uint p0, void** p1, uint p2, uint p3, uint p4);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern int PostThreadMessageW(uint p0, uint p1, uint p2, int p3);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int FreeLibrary(HINSTANCE__* p0);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int DefWindowProcW(HWND__* p0, uint p1, uint p2, int p3);

  [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int DispatchMessageW(tagMSG* p0);

  /// <summary>
  /// uint.MaxValue marks the reason as not yet set; any other value, 0 and 1 included, counts as
  /// known.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsDllMainReasonKnown()
  {
    int num;
    if (Module1.__native_dllmain_reason == uint.MaxValue)
    {
      num = 0;
    }
    else
    {
      num = 1;
    }
    return (byte) num != 0;
  }

  /// <summary>
  /// True only when the stored reason is exactly 1.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsDllMainAttach()
  {
    return (byte) (Module1.__native_dllmain_reason == 1U ? 1 : 0) != 0;
  }

  /// <summary>
  /// True only when the stored reason is exactly 0.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsDllMainDetach()
  {
    return (byte) (Module1.__native_dllmain_reason == 0U ? 1 : 0) != 0;
  }

  /// <summary>
  /// Same test as IsDllMainReasonKnown, applied to __native_vcclrit_reason.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsVcclritReasonKnown()
  {
    int num;
    if (Module1.__native_vcclrit_reason == uint.MaxValue)
    {
      num = 0;
    }
    else
    {
      num = 1;
    }
    return (byte) num != 0;
  }

  /// <summary>
  /// Decides in three steps: an unset DllMain reason allows initialization, a set vcclrit reason
  /// also allows it, and otherwise only a DllMain reason other than 0 and 1 allows it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsSafeToInitialize()
  {
    int num1;
    if (Module1.__native_dllmain_reason == uint.MaxValue)
    {
      num1 = 0;
    }
    else
    {
      num1 = 1;
    }
    // DllMain reason is uint.MaxValue, so the remaining checks are skipped and the answer is true.
    if ((byte) num1 == (byte) 0)
    {
      return true;
    }
    int num2;
    if (Module1.__native_vcclrit_reason == uint.MaxValue)
    {
      num2 = 0;
    }
    else
    {
      num2 = 1;
    }
    // Any vcclrit reason other than uint.MaxValue also returns true, whatever the DllMain reason
    // is.
    if ((byte) num2 != (byte) 0)
    {
      return true;
    }
    int num3;
    // Reached with a set DllMain reason and an unset vcclrit reason: reason 1 or 0 yields false,
    // while reason 2, for example, yields true.
    if ((byte) (Module1.__native_dllmain_reason == 1U ? 1 : 0) == (byte) 0 && (byte) (Module1.__native_dllmain_reason == 0U ? 1 : 0) == (byte) 0)
    {
      num3 = 1;
    }
    else
    {
      num3 = 0;
    }
    return (byte) num3 != 0;
  }

  /// <summary>
  /// Ignores the cookie and always returns 0; its shape, a void pointer in and an int out, matches
  /// NativeExitCallback.
  /// </summary>
  internal static unsafe int KeepAliveCallback(void* cookie)
  {
    GC.KeepAlive((object) int.MaxValue);
    return 0;
  }

  /// <summary>
  /// Because &amp;&amp; binds tighter than ||, this reads as (nd() and not gp) or (ne() and not gr
  /// and the startup state is __uninitialized); either group alone makes it true.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsNativeInitPending()
  {
    int num;
    if (Module1.nd() && !Module1.gp || Module1.ne() && !Module1.gr && Module1.__native_startup_state == __enative_startup_state.__uninitialized)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }
    return (byte) num != 0;
  }

  /// <summary>
  /// Returns gq unchanged.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsDefaultDomainInitialized() => Module1.gq;

  /// <summary>
  /// Each Reset method writes one field back to 0, false or Uninitialized without taking any lock,
  /// so callers must avoid racing them with DomainUnload.
  /// </summary>
  internal static void ResetNativeInitialized() => Module1.nativeInitialized = 0;

  internal static void ResetDomainUnloadEntered() => Module1.domainUnloadEntered = 0;

  internal static void ResetModuleInitialized() => Module1.moduleInitialized = false;

  internal static void ResetAppDomainState() => Module1.appDomainState = b.Progress.State.Uninitialized;

  internal static void ResetVtableState() => Module1.vtableState = b.Progress.State.Uninitialized;

  internal static void ResetNativeState() => Module1.nativeState = b.Progress.State.Uninitialized;

  internal static void ResetProcessState() => Module1.processState = b.Progress.State.Uninitialized;

  /// <summary>
  /// The message is stored in the handle before nh runs, so a catch that later reads the handle
  /// with GetHandleTarget, as Initialize does, reports this phase.
  /// </summary>
  internal static unsafe void InitializeDefaultDomain(b.LanguageSupport* h)
  {
    Module1.SetHandleTarget((e*) h, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    Module1.nh();
  }

  /// <summary>
  /// Stores its own failure message first, then passes ud a delegate bound to DomainUnload.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* h)
  {
    Module1.SetHandleTarget((e*) h, "The C++ module failed to load during registration for the unload events.\n");
    Module1.ud(new EventHandler(Module1.DomainUnload));
  }

  internal static void RunAppExitCallback() => Module1._app_exit_callback();

  /// <summary>
  /// Runs _exit_callback and clears gp; _cexit runs only while ha is set, and ha is cleared right
  /// after together with the startup state, so a second call skips _cexit. gr is cleared last and 0
  /// is always returned.
  /// </summary>
  internal static unsafe int NativeExitCallback(void* cookie)
  {
    Module1._exit_callback();
    Module1.gp = false;
    if (Module1.ha)
    {
      Module1._cexit();
      Module1.__native_startup_state = __enative_startup_state.__uninitialized;
      Module1.ha = false;
    }
    Module1.gr = false;
    return 0;
  }

  /// <summary>
  /// Marked for preparation ahead of time and given a reliability contract so it can run during
  /// unload without being cut short by preparation failures.
  /// </summary>
  [PrePrepareMethod]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static void DomainUnload(object source, EventArgs arguments)
  {
    // Skips all work if native init never happened; Interlocked.Exchange returns the old value, so
    // only the first caller after a reset sees 0 and goes on, and later unload notifications
    // return here.
    if (Module1.nativeInitialized == 0 || Interlocked.Exchange(ref Module1.domainUnloadEntered, 1) != 0)
      return;
    // The decrement and the zero test happen in one atomic step: with gs at 1 this yields 0 and
    // flag is true; with gs at 2 the result is 1 and flag is false.
    bool flag = Interlocked.Decrement(ref Module1.gs) == 0;
    Module1._app_exit_callback();
    // _app_exit_callback has already run for every caller; ny runs only for the caller that
    // brought gs to 0.
    if ((byte) (flag ? 1 : 0) == 0)
      return;
    Module1.ny();
  }

  /// <summary>
  /// Undoes the gs increment taken in Initialize with the same last-count test as DomainUnload, but
  /// without the nativeInitialized and one-shot guards.
  /// </summary>
  [DebuggerStepThrough]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static unsafe void Cleanup(b.LanguageSupport* h, Exception innerException)
  {
    try
    {
      // True when this decrement took gs to 0, for example from 1.
      bool flag = (byte) (Interlocked.Decrement(ref Module1.gs) == 0 ? 1 : 0) != 0;
      Module1.RunAppExitCallback();
      if (!flag)
        return;
      Module1.ny();
    }
    catch (Exception ex)
    {
      Module1.uc(innerException, ex);
    }
    catch
    {
      Module1.uc(innerException, (Exception) null);
    }
  }

  /// <summary>
  /// Bumps gs, then runs nv; on any failure it undoes the bump through Cleanup and hands ua the
  /// last message stored in the handle.
  /// </summary>
  [DebuggerStepThrough]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static unsafe void Initialize(b.LanguageSupport* h)
  {
    bool flag = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      // Sets the generic load-failure text; later phases may overwrite it, and the catch reports
      // whichever string was stored last.
      Module1.SetHandleTarget((e*) h, "The C++ module failed to load.\n");
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
      }
      finally
      {
        // The increment and the flag are set inside the finally of an empty try within a
        // constrained region, so a thread abort cannot separate them and the catch always knows
        // whether the count must be undone.
        Interlocked.Increment(ref Module1.gs);
        flag = true;
      }
      // Any exception from nv reaches the catch clauses below with flag already true, so Cleanup
      // always runs for it.
      Module1.nv(h);
    }
    catch (Exception ex)
    {
      // Cleanup runs only when the increment happened; otherwise decrementing would drive gs below
      // its true value.
      if (flag)
        Module1.Cleanup(h, ex);
      Module1.ua(Module1.GetHandleTarget((e*) h), ex);
    }
    catch
    {
      if (flag)
        Module1.Cleanup(h, (Exception) null);
      Module1.ua(Module1.GetHandleTarget((e*) h), (Exception) null);
    }
  }

  /// <summary>
  /// Puts a fresh GCHandle value in the first 4 bytes of h; DestructLanguageSupport must run once
  /// per construction to free it.
  /// </summary>
  internal static unsafe b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* h)
  {
    Module1.AllocateHandle((e*) h);
    return h;
  }

  internal static unsafe void DestructLanguageSupport(b.LanguageSupport* h) => Module1.FreeHandle((e*) h);

  [DebuggerStepThrough]
  internal static unsafe e* AllocateHandle(e* h)
  {
    // Allocates a normal handle with no target yet; its value is truncated to a 32-bit int, so
    // this slot layout holds only where pointers are 4 bytes.
    IntPtr ptr = (IntPtr) GCHandle.Alloc((object) null);
    *(int*) h = (int) ptr.ToPointer();
    return h;
  }

  [DebuggerStepThrough]
  internal static unsafe void FreeHandle(e* h)
  {
    // Rebuilds the GCHandle from the stored int and frees it, then zeroes the slot so it no longer
    // holds the freed value.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(int*) h);
    gcHandle.Free();
    *(int*) h = 0;
  }

  [DebuggerStepThrough]
  internal static unsafe e* SetHandleTarget(e* h, string value)
  {
    // Replaces the handle's target with the given string and returns h unchanged.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(int*) h);
    gcHandle.Target = (object) value;
    return h;
  }

  internal static unsafe string GetHandleTarget(e* h)
  {
    // The cast works because SetHandleTarget only ever stores strings; a handle with no target
    // yields null.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(int*) h);
    return (string) gcHandle.Target;
  }

  [DebuggerStepThrough]
  internal static unsafe ValueType GetLockHandle()
  {
    // Returns a boxed GCHandle rebuilt from lockHandle, or a null reference when lockHandle is
    // null.
    return Module1.lockHandle != null ? (ValueType) GCHandle.FromIntPtr(new IntPtr(Module1.lockHandle)) : (ValueType) null;
  }

  [DebuggerStepThrough]
  internal static unsafe void SetLockObject(object value)
  {
    // lockHandle is nulled before ol is called with the new value.
    Module1.lockHandle = null;
    Module1.ol(value);
  }

  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsLockCreated() => Module1.om() != null;

  /// <summary>
  /// The first call creates a new lock object, resets the count to 0 and then increments it to 1;
  /// three calls in a row leave the count at 3.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void AddLockReference()
  {
    if (!Module1.IsLockCreated())
    {
      object obj = new object();
      Module1.lockHandle = null;
      Module1.ol(obj);
      Module1.lockRefCount = 0;
    }
    ++Module1.lockRefCount;
  }

  /// <summary>
  /// oo is called only when the decrement lands exactly on 0; decrementing from 0 gives -1, which
  /// does not call oo.
  /// </summary>
  [DebuggerStepThrough]
  internal static void RemoveLockReference()
  {
    --Module1.lockRefCount;
    if (Module1.lockRefCount != 0)
      return;
    Module1.oo();
  }

  /// <summary>
  /// Neither method checks that the lock exists; Monitor.Enter and Monitor.Exit are handed whatever
  /// om returns.
  /// </summary>
  [DebuggerStepThrough]
  internal static void EnterLock() => Monitor.Enter(Module1.om());

  [DebuggerStepThrough]
  internal static void ExitLock() => Monitor.Exit(Module1.om());

  /// <summary>
  /// Enters only when IsLockCreated is true and reports whether it did, so a caller should exit
  /// only after a true result.
  /// </summary>
  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryEnterLock()
  {
    bool flag = false;
    if (Module1.IsLockCreated())
    {
      Monitor.Enter(Module1.om());
      flag = true;
    }
    return flag;
  }

  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryExitLock()
  {
    bool flag = false;
    if (Module1.IsLockCreated())
    {
      Monitor.Exit(Module1.om());
      flag = true;
    }
    return flag;
  }

  /// <summary>
  /// Always takes a reference first, creating the lock object if needed, then reports whether a
  /// lock object exists.
  /// </summary>
  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool AcquireLock()
  {
    Module1.AddLockReference();
    return Module1.IsLockCreated();
  }

  /// <summary>
  /// Same steps as RemoveLockReference: decrement, and call oo only when the count reaches exactly
  /// 0.
  /// </summary>
  [DebuggerStepThrough]
  internal static void ReleaseLock()
  {
    --Module1.lockRefCount;
    if (Module1.lockRefCount != 0)
      return;
    Module1.oo();
  }

  /// <summary>
  /// Returns 1 after setting up the list and 0 if AcquireLock reports no lock object; hf and hg
  /// start equal, which marks the list as empty.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe int _initatexit_m()
  {
    bool flag = true;
    int num = 0;
    if (Module1.AcquireLock() == flag)
    {
      // Allocates 128 bytes of unmanaged memory and stores the value from _encode_pointer, not the
      // raw address; he records a size of 32.
      Module1.hf = (delegate*<void>*) Module1._encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
      Module1.hg = Module1.hf;
      Module1.he = 32U;
      num = 1;
    }
    return num;
  }

  /// <summary>
  /// Same setup for the app-domain list, but it returns 1 whether or not AcquireLock succeeded, and
  /// the fields are left untouched when it fails.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe int _initatexit_app_domain()
  {
    if (Module1.AcquireLock() == true)
    {
      Module1.__onexitbegin_app_domain = (delegate*<void>*) Module1._encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
      Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
      Module1.__exit_list_size_app_domain = 32U;
    }
    return 1;
  }

  /// <summary>
  /// Returns h itself and ignores result.
  /// </summary>
  [SpecialName]
  internal static unsafe std._Container_base_aux* GetContainerBase(std._Container_base_aux* h, std._Container_base_aux* result) => h;

  /// <summary>
  /// Both what-style readers take the string object that begins 12 bytes into the error object and
  /// return its C string pointer, which stays valid only while that object lives.
  /// </summary>
  internal static unsafe sbyte* LogicErrorWhat(std.logic_error* h) => Module1.StringCStr((std.ac*) ((byte*) h + 12));

  internal static unsafe sbyte* RuntimeErrorWhat(std.runtime_error* h) => Module1.StringCStr((std.ac*) ((byte*) h + 12));

  /// <summary>
  /// A nonzero result from _atexit_m_appdomain leads to abort, which ends the process; zero returns
  /// normally.
  /// </summary>
  internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
  {
    if (Module1._atexit_m_appdomain(pf) == 0)
      return;
    Module1.abort();
  }

  /// <summary>
  /// A facet node is 8 bytes, with the next-node pointer at offset 0 and the facet pointer at
  /// offset 4, matching the 8-byte allocation in RegisterFacet.
  /// </summary>
  internal static unsafe std._Fac_node* InitFacetNode(std._Fac_node* h, std._Fac_node* _Nextarg, std.locale.facet* _Facptrarg)
  {
    *(int*) h = (int) _Nextarg;
    *(int*) ((byte*) h + 4) = (int) _Facptrarg;
    return h;
  }

  /// <summary>
  /// Empties the facet list headed by jf under the lock taken by LockitCtor, destroying each node
  /// as it is popped.
  /// </summary>
  internal static unsafe void _Fac_tidy_m()
  {
    std._Fac_node* _Pnode;
    int p0 = 0;
    bool flag = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
      }
      finally
      {
        // The lock is taken in a finally together with setting the flag, so the outer finally
        // releases it exactly when it was taken.
        Module1.LockitCtor(p0);
        flag = true;
      }
      // jf is advanced to the next node before the old head is destroyed, so jf never points at
      // freed memory, and the loop ends when jf is null.
      while (Module1.jf != null)
      {
        _Pnode = Module1.jf;
        Module1.jf = *(std._Fac_node**) Module1.jf;
        Module1.DestroyFacetNode(_Pnode, 1U);
      }
    }
    finally
    {
      // LockitDtor runs only if LockitCtor completed, using the same argument, 0.
      if (flag)
        Module1.LockitDtor(p0);
    }
  }

  /// <summary>
  /// Calls pu on the node, then deletes it when bit 0 of __flags is set (_Fac_tidy_m passes 1); the
  /// returned pointer is only an address once the node has been deleted.
  /// </summary>
  internal static unsafe void* DestroyFacetNode(std._Fac_node* h, uint __flags)
  {
    Module1.pu(h);
    if (((int) __flags & 1) != 0)
      Module1.delete((void*) h);
    return (void*) h;
  }

  internal static unsafe void RegisterFacet(std.locale.facet* p)
  {
    // The first registration onto an empty list schedules _Fac_tidy_m for module exit; since tidy
    // leaves jf null, the next registration after a tidy schedules it again.
    if (Module1.jf == null)
      Module1._AtModuleExit_m(&Module1._Fac_tidy_m);
    // 8 bytes hold the next pointer and the facet pointer, the layout InitFacetNode also writes.
    std._Fac_node* _Fac_nodePtr = (std._Fac_node*) Module1.@new(8U);
    bool flag = false;
    std._Fac_node* _Fac_nodePtr1;
    try
    {
      // Pushes the node at the front: its next field takes the old jf and its facet field takes p.
      if (_Fac_nodePtr != null)
      {
        *(int*) _Fac_nodePtr = (int) Module1.jf;
        *(int*) ((byte*) _Fac_nodePtr + 4) = (int) p;
        _Fac_nodePtr1 = _Fac_nodePtr;
        flag = true;
      }
      else
      {
        _Fac_nodePtr1 = null;
        flag = true;
      }
    }
    finally
    {
      // The node is deleted only if an exception left the try before flag was set; in normal paths
      // ownership passes to the list.
      if (!flag)
        Module1.delete((void*) _Fac_nodePtr);
    }
    Module1.jf = _Fac_nodePtr1;
  }

  [SpecialName]
  internal static unsafe std.ax* GetAxSelf(std.ax* h, std.ax* result) => h;

  /// <summary>
  /// Returns the handle of the module that defines b.ThisModule, which ResolveFunctionPointer uses
  /// to resolve tokens.
  /// </summary>
  [DebuggerStepThrough]
  internal static ModuleHandle GetThisModuleHandle() => typeof (b.ThisModule).Module.ModuleHandle;

  /// <summary>
  /// Treats the value of methodToken as a metadata token of this module rather than as an address,
  /// resolves it to a method handle, and returns that method's native entry point.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
  {
    ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
    RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int) methodToken);
    IntPtr functionPointer = methodHandle.GetFunctionPointer();
    return (delegate*<void*>) functionPointer.ToPointer();
  }

  /// <summary>
  /// Allocates nothing and returns _Where, so the caller builds its object in memory it already
  /// owns, as ConstructPointer does.
  /// </summary>
  internal static unsafe void* @new(uint __unnamed000, void* _Where)
  {
    void* voidPtr1 = _Where;
    return voidPtr1;
  }

  internal static unsafe void delete(void* _Obj, void* _Where)
  {
  }

  /// <summary>
  /// An aux container is one 32-bit field holding the container pointer; GetAuxContainer reads it
  /// back.
  /// </summary>
  internal static unsafe std._Aux_cont* InitAuxContainer(std._Aux_cont* h, std._Container_base_aux* _Pcont)
  {
    *(int*) h = (int) _Pcont;
    return h;
  }

  internal static unsafe std._Container_base_aux* GetAuxContainer(std._Aux_cont* h)
  {
    std._Container_base_aux* containerBaseAuxPtr1 = *(std._Container_base_aux**) h;
    return containerBaseAuxPtr1;
  }

  /// <summary>
  /// Returns h unchanged.
  /// </summary>
  internal static unsafe std._Container_base_aux* GetContainerBase(std._Container_base_aux* h) => h;

  internal static unsafe void DestroyContainerBase(std._Container_base_aux* h)
  {
  }

  /// <summary>
  /// Offset 0 of an iterator base is the container tag; 0 means not attached, which HasContainer
  /// reports as false.
  /// </summary>
  internal static unsafe std._Iterator_base_aux* InitIteratorBase(std._Iterator_base_aux* h)
  {
    *(int*) h = 0;
    return h;
  }

  /// <summary>
  /// Copies the container's first 32-bit field, not the container's address, into the iterator;
  /// HasSameContainer compares these copied values.
  /// </summary>
  internal static unsafe void AdoptContainer(std._Iterator_base_aux* h, std._Container_base_aux* _Pcont)
  {
    *(int*) h = *(int*) _Pcont;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasSameContainer(std._Iterator_base_aux* h, std._Iterator_base_aux* _Other)
  {
    int num;
    if (*(int*) h == *(int*) _Other)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }
    return num != 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasContainer(std._Iterator_base_aux* h)
  {
    int num;
    if (*(int*) h != 0)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }
    return num != 0;
  }

  /// <summary>
  /// Turns a device notification into a log line and, for arrival and removal, a message posted to
  /// CFeatureUpdateImpl.m_hWnd.
  /// </summary>
  internal static unsafe void OnHidNotify(
    NotifyTagType Tag,
    NotifyDataType* pn,
    HidNotifyIdType* Id)
  {
    // A tag outside the four handled cases leaves the string empty, and the empty string is still
    // written to the log.
    string str = "";
    switch (Tag)
    {
      case NotifyTagType.Absent:
        str = string.Format("Device Absent", (object[]) new object[0]);
        // wParam is the 32-bit value at offset 16 of the notification data, the same field
        // FindNotifyDataByHandle compares; lParam is 0.
        Module1.PostMessageW(FeatureUpdate.CFeatureUpdateImpl.m_hWnd, 32785U, (uint) *(int*) ((byte*) pn + 16), 0);
        break;
      case NotifyTagType.Present:
        // Id holds three 16-bit values at offsets 0, 2 and 4, printed in that order.
        str = string.Format("Device present: VID={0} PID={1} Version={2}\n", (object) *(ushort*) Id, (object) *(ushort*) ((byte*) Id + 2), (object) *(ushort*) ((byte*) Id + 4));
        // lParam packs the first value into the high 16 bits and the second into the low 16 bits:
        // 0x1234 and 0x5678 give 0x12345678.
        Module1.PostMessageW(FeatureUpdate.CFeatureUpdateImpl.m_hWnd, 32784U, (uint) *(int*) ((byte*) pn + 16), *(ushort*) Id << 16 | *(ushort*) ((byte*) Id + 2));
        break;
      case NotifyTagType.DoneEnum:
        str = string.Format("Enum done", (object[]) new object[0]);
        break;
      case NotifyTagType.ErrorDev:
        object[] objArray = new object[4];
        objArray[0] = (object) *(ushort*) Id;
        objArray[1] = (object) *(ushort*) ((byte*) Id + 2);
        // The same 32-bit value, read at offset 24 of the notification data, fills both Error
        // placeholders.
        objArray[2] = (object) (uint) *(int*) ((byte*) pn + 24);
        objArray[3] = (object) (uint) *(int*) ((byte*) pn + 24);
        str = string.Format("Device error: VID={0} PID={1} Error={2}={3}\n", objArray);
        break;
    }
    // Every tag, handled or not, ends with one log write through the CFeatureUpdateImpl instance.
    FeatureUpdate.CFeatureUpdateImpl.getInstance().writeToLog(str);
  }

  /// <summary>
  /// The container keeps its head node pointer at offset 20; the first element is the head's
  /// offset-0 link, so for an empty container this is the head itself and begin equals end.
  /// </summary>
  internal static unsafe std.cp.cr* TreeBegin(std.cp* h, std.cp.cr* result)
  {
    Module1.InitUncheckedIterator(result, *Module1.NodeLeft(*(std.dm._Node**) ((byte*) h + 20)), h);
    std.cp.cr* iteratorPtr = result;
    return iteratorPtr;
  }

  /// <summary>
  /// End is the head node itself; a walk stops when it returns there.
  /// </summary>
  internal static unsafe std.cp.cr* TreeEnd(std.cp* h, std.cp.cr* result)
  {
    Module1.InitUncheckedIterator(result, *(std.dm._Node**) ((byte*) h + 20), h);
    std.cp.cr* iteratorPtr = result;
    return iteratorPtr;
  }

  /// <summary>
  /// The element count lives at offset 24 and is read without any check.
  /// </summary>
  internal static unsafe uint TreeSize(std.cp* h) => (uint) *(int*) ((byte*) h + 24);

  /// <summary>
  /// Empties the list: it saves the first node, relinks the head to itself and zeroes the count,
  /// then frees the detached nodes.
  /// </summary>
  internal static unsafe void TreeClear(std.cp* h)
  {
    // The first node must be saved before the head is reset, because the reset overwrites the only
    // link to it.
    std.dm._Node* node = *Module1.NodeLeft(*(std.dm._Node**) ((byte*) h + 20));
    *Module1.NodeLeft(*(std.dm._Node**) ((byte*) h + 20)) = *(std.dm._Node**) ((byte*) h + 20);
    *Module1.NodeParent(*(std.dm._Node**) ((byte*) h + 20)) = *(std.dm._Node**) ((byte*) h + 20);
    *(int*) ((byte*) h + 24) = 0;
    // Each node's next link is read before the node is freed; the walk ends on reaching the head,
    // which the last node links back to.
    while (node != *(std.dm._Node**) ((byte*) h + 20))
    {
      std.dm._Node* next = *Module1.NodeLeft(node);
      Module1.DestroyNodeValue((std.dr*) ((byte*) h + 8), node);
      Module1.DeallocateNode((std.dr*) ((byte*) h + 8), node, 1U);
      node = next;
    }
  }

  /// <summary>
  /// Leaves both the container tag and the node at 0, so dereferencing or advancing it calls
  /// _invalid_parameter_noinfo until it is reinitialised.
  /// </summary>
  internal static unsafe std.cp.cr* InitUncheckedIterator(std.cp.cr* h)
  {
    Module1.InitConstIterator((std.cp.cq*) h);
    return h;
  }

  /// <summary>
  /// Delegates to the checked dereference, so the same container and end checks apply.
  /// </summary>
  internal static unsafe FeatureInfoType* UncheckedIteratorDeref(std.cp.cr* h)
  {
    return Module1.ConstIteratorDeref((std.cp.cq*) h);
  }

  internal static unsafe FeatureInfoType* UncheckedIteratorArrow(std.cp.cr* h)
  {
    return Module1.UncheckedIteratorDeref(h);
  }

  /// <summary>
  /// Runs the checks in ConstIteratorEquals and negates the result.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ConstIteratorNotEqual(std.cp.cq* h, std.cp.cq* _Right) => !Module1.ConstIteratorEquals(h, _Right);

  /// <summary>
  /// Destruction passes down this chain of casts and ends in rk.
  /// </summary>
  internal static unsafe void DestroyTreeNod(std.dk* h) => Module1.DestroyTreeVal((std.dl*) h);

  internal static unsafe void DestroyTreeVal(std.dl* h) => Module1.DestroyTreeAllocator((std.dm*) h);

  internal static unsafe void DestroyTreeAllocator(std.dm* h) => Module1.rk((std.dq*) h);

  /// <summary>
  /// Offset 0 of a node is the link every traversal here follows to the next node.
  /// </summary>
  internal static unsafe std.dm._Node** NodeLeft(std.dm._Node* _Pnode)
  {
    std.dm._Node** treeNodePtr = (std.dm._Node**) _Pnode;
    return treeNodePtr;
  }

  /// <summary>
  /// Offset 4 holds the second link; TreeClear points it back at the head and TreeDestroy passes
  /// its address to DestroyNodePointer.
  /// </summary>
  internal static unsafe std.dm._Node** NodeParent(std.dm._Node* _Pnode)
  {
    std.dm._Node** treeNodePtr = (std.dm._Node**) ((byte*) _Pnode + 4);
    return treeNodePtr;
  }

  /// <summary>
  /// Frees the elements, then the head node itself, and zeroes the head pointer, so the container
  /// must not be used again without reinitialisation.
  /// </summary>
  internal static unsafe void TreeDestroy(std.cp* h)
  {
    Module1.TreeClear(h);
    // DestroyNodePointer does nothing, so these two calls leave both head links unchanged before
    // the head is freed.
    Module1.DestroyNodePointer((std.dy*) ((byte*) h + 12), Module1.NodeLeft(*(std.dm._Node**) ((byte*) h + 20)));
    Module1.DestroyNodePointer((std.dy*) ((byte*) h + 12), Module1.NodeParent(*(std.dm._Node**) ((byte*) h + 20)));
    Module1.DeallocateNode((std.dr*) ((byte*) h + 8), *(std.dm._Node**) ((byte*) h + 20), 1U);
    *(int*) ((byte*) h + 20) = 0;
  }

  /// <summary>
  /// Both overloads return h unchanged.
  /// </summary>
  internal static unsafe std.df* GetAllocatorSelf(std.df* h) => h;

  [SpecialName]
  internal static unsafe std.df* GetAllocatorSelf(std.df* h, std.df* result) => h;

  /// <summary>
  /// The count argument is ignored; one node is freed per call.
  /// </summary>
  internal static unsafe void DeallocateNode(std.dr* h, std.dm._Node* _Ptr, uint __unnamed001)
  {
    Module1.delete((void*) _Ptr);
  }

  /// <summary>
  /// DestroyNode is empty, so freeing a node releases only its memory and runs no cleanup on the
  /// stored value.
  /// </summary>
  internal static unsafe void DestroyNodeValue(std.dr* h, std.dm._Node* _Ptr) => Module1.DestroyNode(_Ptr);

  internal static unsafe std.cp.cr* InitUncheckedIterator(
    std.cp.cr* h,
    std.dm._Node* _Pnode,
    std.cp* _Plist)
  {
    Module1.InitConstIterator((std.cp.cq*) h, _Pnode, _Plist);
    return h;
  }

  /// <summary>
  /// Advances in place through the checked increment and returns the same iterator.
  /// </summary>
  internal static unsafe std.cp.cr* UncheckedIteratorIncrement(std.cp.cr* h)
  {
    Module1.ConstIteratorIncrement((std.cp.cq*) h);
    std.cp.cr* iteratorConstIteratorPtr = h;
    return iteratorConstIteratorPtr;
  }

  /// <summary>
  /// Clears the container tag through the base chain and sets the node at offset 4 to 0.
  /// </summary>
  internal static unsafe std.cp.cq* InitConstIterator(std.cp.cq* h)
  {
    Module1.InitIteratorWithDataParent((std.du*) h);
    *(int*) ((byte*) h + 4) = 0;
    return h;
  }

  /// <summary>
  /// Rejects an iterator with no container or one that sits on the head node, then returns the
  /// element that starts 8 bytes into the node.
  /// </summary>
  internal static unsafe FeatureInfoType* ConstIteratorDeref(std.cp.cq* h)
  {
    if (!Module1.HasContainer((std._Iterator_base_aux*) h))
      Module1._invalid_parameter_noinfo();
    // Compares the iterator's node with the pointer stored at offset 20 of what qg returns, the
    // same offset where the container keeps its head, so end cannot be dereferenced.
    if (*(int*) ((byte*) h + 4) == *(int*) ((byte*) Module1.qg((std._Iterator_base_aux*) h) + 20))
      Module1._invalid_parameter_noinfo();
    return Module1.NodeValue(*(std.dm._Node**) ((byte*) h + 4));
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ConstIteratorEquals(
    std.cp.cq* h,
    std.cp.cq* _Right)
  {
    // Comparing an unattached iterator, or iterators with different container tags, calls
    // _invalid_parameter_noinfo; then node pointers at offset 4 decide equality.
    if (!Module1.HasContainer((std._Iterator_base_aux*) h) || !Module1.HasSameContainer((std._Iterator_base_aux*) h, (std._Iterator_base_aux*) _Right))
      Module1._invalid_parameter_noinfo();
    return *(int*) ((byte*) h + 4) == *(int*) ((byte*) _Right + 4);
  }

  /// <summary>
  /// Both Init methods pass down to InitIteratorBase, which only zeroes the tag at offset 0.
  /// </summary>
  internal static unsafe std.du* InitIteratorWithDataParent(std.du* h)
  {
    Module1.InitIteratorWithData((std.dv*) h);
    return h;
  }

  internal static unsafe std.dv* InitIteratorWithData(std.dv* h)
  {
    Module1.InitIteratorBase((std._Iterator_base_aux*) h);
    return h;
  }

  /// <summary>
  /// The element begins 8 bytes into the node, right after the two links.
  /// </summary>
  internal static unsafe FeatureInfoType* NodeValue(std.dm._Node* _Pnode) => (FeatureInfoType*) ((byte*) _Pnode + 8);

  internal static unsafe void DeallocateAuxContainer(std.dx* h, std._Aux_cont* _Ptr, uint __unnamed001)
  {
    Module1.delete((void*) _Ptr);
  }

  /// <summary>
  /// Passes the count to sk along with 0.
  /// </summary>
  internal static unsafe std.dm._Node* AllocateNode(std.dr* h, uint _Count) => Module1.sk(_Count, 0);

  internal static unsafe void ConstructNodePointer(std.dy* h, std.dm._Node** _Ptr, std.dm._Node** _Val)
  {
    Module1.ConstructPointer(_Ptr, _Val);
  }

  internal static unsafe void DestroyNodePointer(std.dy* h, std.dm._Node** _Ptr) => Module1.DestroyPointer(_Ptr);

  /// <summary>
  /// Stores the node at offset 4 and then takes the container tag from the list; a null list calls
  /// _invalid_parameter_noinfo before AdoptContainer reads through it.
  /// </summary>
  internal static unsafe std.cp.cq* InitConstIterator(std.cp.cq* h, std.dm._Node* _Pnode, std.cp* _Plist)
  {
    Module1.InitIteratorWithDataParent((std.du*) h);
    *(int*) ((byte*) h + 4) = (int) _Pnode;
    if (_Plist == null)
      Module1._invalid_parameter_noinfo();
    Module1.AdoptContainer((std._Iterator_base_aux*) h, (std._Container_base_aux*) _Plist);
    return h;
  }

  /// <summary>
  /// Moving past end is rejected, as in ConstIteratorDeref; otherwise the node is replaced by its
  /// offset-0 link.
  /// </summary>
  internal static unsafe std.cp.cq* ConstIteratorIncrement(std.cp.cq* h)
  {
    if (!Module1.HasContainer((std._Iterator_base_aux*) h))
      Module1._invalid_parameter_noinfo();
    if (*(int*) ((byte*) h + 4) == *(int*) ((byte*) Module1.qg((std._Iterator_base_aux*) h) + 20))
      Module1._invalid_parameter_noinfo();
    *(int*) ((byte*) h + 4) = *(int*) Module1.NodeLeft(*(std.dm._Node**) ((byte*) h + 4));
    std.cp.cq* constIteratorPtr = h;
    return constIteratorPtr;
  }

  internal static unsafe std.dm._Node* ConstIteratorNode(std.cp.cq* h)
  {
    std.dm._Node* treeNodePtr1 = *(std.dm._Node**) ((byte*) h + 4);
    return treeNodePtr1;
  }

  /// <summary>
  /// Reads the limit from the allocator object 16 bytes into the container.
  /// </summary>
  internal static unsafe uint TreeMaxSize(std.cp* h)
  {
    uint num = Module1.AllocatorMaxSize((std.df*) ((byte*) h + 16));
    return num;
  }

  internal static unsafe void ConstructFeatureInfo(std.df* h, FeatureInfoType* _Ptr, FeatureInfoType* _Val)
  {
    Module1.so(_Ptr, _Val);
  }

  /// <summary>
  /// The constant is positive, so the else branch never runs and 357913941 is always returned.
  /// </summary>
  internal static unsafe uint AllocatorMaxSize(std.df* h)
  {
    uint count = 357913941U;
    uint result;
    if (0U < count)
    {
      result = count;
    }
    else
    {
      result = 1U;
    }
    return result;
  }

  internal static unsafe std._Aux_cont* AllocateAuxContainer(std.dx* h, uint _Count)
  {
    return Module1.sq(_Count, 0);
  }

  internal static unsafe void DestroyNode(std.dm._Node* _Ptr)
  {
  }

  internal static unsafe std.dy* InitTreeVal(std.dy* h, std.df* allocator) => h;

  internal static unsafe void ConstructPointer(std.dm._Node** _Ptr, std.dm._Node** _Val)
  {
    std.dm._Node** target = (std.dm._Node**) Module1.@new(4U, (void*) _Ptr);
    if (target != null)
      *target = *_Val;
  }

  internal static unsafe void DestroyPointer(std.dm._Node** _Ptr)
  {
  }

  internal static unsafe std.dr* InitTreeBase(std.dr* h, std.df* allocator) => h;

  internal static unsafe std.dx* InitContainerBase(std.dx* h, std.df* allocator) => h;

  /// <summary>
  /// Stops one worker described by a thread context: the event handle is at offset 16 and the
  /// thread handle at offset 8.
  /// </summary>
  internal static unsafe void StopThread(ThreadContextType* pt)
  {
    // A zero event means the worker never started or was already stopped, so a second call returns
    // here and does nothing.
    if (*(int*) ((byte*) pt + 16) == 0)
      return;
    // The event is signalled before the wait so the thread can see it and exit.
    Module1.SetEvent(*(void**) ((byte*) pt + 16));
    if (*(int*) ((byte*) pt + 8) != 0)
    {
      // Waits at most 10000 ms; the wait result is ignored, and the handle is closed and zeroed
      // either way.
      Module1.WaitForSingleObject(*(void**) ((byte*) pt + 8), 10000U);
      Module1.CloseHandle(*(void**) ((byte*) pt + 8));
      *(int*) ((byte*) pt + 8) = 0;
    }
    Module1.CloseHandle(*(void**) ((byte*) pt + 16));
    *(int*) ((byte*) pt + 16) = 0;
  }

  /// <summary>
  /// Drains both report queues, at offsets 100 and 68, under the critical section that starts at
  /// offset 0 of the context.
  /// </summary>
  internal static unsafe void FreeQueuedReports(HidIoDeviceType* Ctx)
  {
    Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*) Ctx);
    // A queue is empty when the head's forward link points back at the head itself.
    while (*(byte**) ((byte*) Ctx + 100) != (byte*) Ctx + 100)
    {
      HidIoEntryType* entry = *(HidIoEntryType**) ((byte*) Ctx + 100);
      // Unlinks the first entry by joining its neighbours: the previous entry's forward link takes
      // the next entry, and the next entry's back link takes the previous one.
      _ListEntryType* flink = *(_ListEntryType**) entry;
      _ListEntryType* blink = *(_ListEntryType**) ((byte*) entry + 4);
      *(_ListEntryType**) blink = flink;
      *(_ListEntryType**) ((byte*) flink + 4) = blink;
      Module1.free((void*) entry);
    }
    // Same drain for the queue whose head is at offset 68, the one HidIoInputReport reads from.
    while (*(byte**) ((byte*) Ctx + 68) != (byte*) Ctx + 68)
    {
      HidIoEntryType* entry = *(HidIoEntryType**) ((byte*) Ctx + 68);
      _ListEntryType* flink = *(_ListEntryType**) entry;
      _ListEntryType* blink = *(_ListEntryType**) ((byte*) entry + 4);
      *(_ListEntryType**) blink = flink;
      *(_ListEntryType**) ((byte*) flink + 4) = blink;
      Module1.free((void*) entry);
    }
    Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*) Ctx);
  }

  /// <summary>
  /// Tears down a context in a fixed order: both workers, the handle at offset 96, the queued
  /// reports, the critical section, then the memory itself; a null context is ignored.
  /// </summary>
  internal static unsafe void HidIoTerminate(void* HidIoContext)
  {
    HidIoDeviceType* hidIoDeviceTypePtr = (HidIoDeviceType*) HidIoContext;
    if (hidIoDeviceTypePtr == null)
      return;
    // Worker contexts are at offsets 48 and 76; each is signalled and waited for, up to 10 s,
    // before any shared state is released.
    Module1.StopThread((ThreadContextType*) ((byte*) hidIoDeviceTypePtr + 48));
    Module1.StopThread((ThreadContextType*) ((byte*) hidIoDeviceTypePtr + 76));
    // Offset 96 also holds the event HidIoOutputReport signals; it is closed and zeroed here.
    if (*(int*) ((byte*) hidIoDeviceTypePtr + 96) != 0)
    {
      Module1.CloseHandle(*(void**) ((byte*) hidIoDeviceTypePtr + 96));
      *(int*) ((byte*) hidIoDeviceTypePtr + 96) = 0;
    }
    // FreeQueuedReports enters the critical section, so it must run before DeleteCriticalSection.
    Module1.FreeQueuedReports(hidIoDeviceTypePtr);
    Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*) hidIoDeviceTypePtr);
    Module1.free((void*) hidIoDeviceTypePtr);
  }

  /// <summary>
  /// Copies the 12-byte block at offset 32 into Info and returns 0, or returns 6 for a null
  /// context; the first 16-bit field of that block is the size HidIoInputReport demands.
  /// </summary>
  internal static unsafe uint HidIoGetBufferInfo(
    void* HidIoContext,
    HidIoBufferInfoType* Info)
  {
    uint num;
    if (HidIoContext != null)
    {
      HidIoDeviceType* ptr = (HidIoDeviceType*) HidIoContext;
      Module1.memcpy((void*) Info, (void*) ((byte*) ptr + 32), 12U);
      num = 0U;
    }
    else
      num = 6U;
    return num;
  }

  /// <summary>
  /// Flushes the driver queue for the device handle at offset 44, then discards both software
  /// queues, pending output reports included.
  /// </summary>
  internal static unsafe void HidIoFlush(void* HidIoContext)
  {
    if (HidIoContext == null)
      return;
    HidIoDeviceType* hidIoDeviceTypePtr1 = (HidIoDeviceType*) HidIoContext;
    Module1.HidD_FlushQueue(*(void**) ((byte*) hidIoDeviceTypePtr1 + 44));
    Module1.FreeQueuedReports(hidIoDeviceTypePtr1);
  }

  /// <summary>
  /// Allocates a 16-byte header ahead of the caller's data: Size 64 makes a 80-byte block and
  /// returns the block address plus 16; null is returned if malloc fails.
  /// </summary>
  internal static unsafe void* HidIoAllocateReport(uint Size)
  {
    HidIoEntryType* hidIoEntryTypePtr1 = (HidIoEntryType*) Module1.malloc(Size + 16U);
    void* voidPtr;
    // The header links to itself until queued, stores the data size at offset 8 and a read
    // position of 0 at offset 12.
    if (hidIoEntryTypePtr1 != null)
    {
      *(HidIoEntryType**) ((byte*) hidIoEntryTypePtr1 + 4) = hidIoEntryTypePtr1;
      *(HidIoEntryType**) hidIoEntryTypePtr1 = hidIoEntryTypePtr1;
      *(int*) ((byte*) hidIoEntryTypePtr1 + 8) = (int) Size;
      *(int*) ((byte*) hidIoEntryTypePtr1 + 12) = 0;
      voidPtr = (void*) ((byte*) hidIoEntryTypePtr1 + 16);
    }
    else
      voidPtr = null;
    return voidPtr;
  }

  /// <summary>
  /// Data must come from HidIoAllocateReport, because the header is found 16 bytes before it;
  /// either way the caller gives up the buffer.
  /// </summary>
  internal static unsafe uint HidIoOutputReport(void* HidIoContext, byte* Data)
  {
    HidIoEntryType* ptr = (HidIoEntryType*) (Data - 16);
    uint num;
    if (HidIoContext != null)
    {
      HidIoDeviceType* typePtr = (HidIoDeviceType*) HidIoContext;
      Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*) typePtr);
      // Appends at the tail: the entry links forward to the head and back to the old tail, and
      // both neighbours are pointed at it.
      _ListEntryType* entryType1 = (_ListEntryType*) ((byte*) typePtr + 100);
      _ListEntryType* entryType2 = *(_ListEntryType**) ((byte*) entryType1 + 4);
      *(_ListEntryType**) ptr = entryType1;
      *(_ListEntryType**) ((byte*) ptr + 4) = entryType2;
      *(HidIoEntryType**) entryType2 = ptr;
      *(HidIoEntryType**) ((byte*) entryType1 + 4) = ptr;
      Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*) typePtr);
      // The event at offset 96 is signalled after the lock is released.
      Module1.SetEvent(*(void**) ((byte*) typePtr + 96));
      num = 0U;
    }
    else
    {
      // With no context the entry is freed here and 6 is returned, so the buffer is never leaked.
      num = 6U;
      Module1.free((void*) ptr);
    }
    return num;
  }

  /// <summary>
  /// Copies one report of exactly Size bytes from the first queued input entry into Data.
  /// </summary>
  internal static unsafe uint HidIoInputReport(void* HidIoContext, uint Size, byte* Data)
  {
    uint num = 0U;
    if (HidIoContext != null)
    {
      HidIoDeviceType* ptr1 = (HidIoDeviceType*) HidIoContext;
      // Size must equal the 16-bit value at offset 32; any other size returns 87 without touching
      // the queue.
      if (Size == *(ushort*) ((byte*) ptr1 + 32))
      {
        Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*) ptr1);
        // An empty queue returns 259 and copies nothing.
        if (*(byte**) ((byte*) ptr1 + 68) != (byte*) ptr1 + 68)
        {
          HidIoEntryType* ptr2 = *(HidIoEntryType**) ((byte*) ptr1 + 68);
          // Copies from the entry's current read position, so one entry can hold several reports
          // back to back.
          Module1.memcpy((void*) Data, (void*) ((byte*) ptr2 + 16 + *(int*) ((byte*) ptr2 + 12)), Size);
          *(int*) ((byte*) ptr2 + 12) = *(int*) ((byte*) ptr2 + 12) + (int) Size;
          // When the read position reaches the stored size, the entry is unlinked and freed: a
          // 192-byte entry read 64 bytes at a time is freed on the third call.
          if (*(int*) ((byte*) ptr2 + 12) == *(int*) ((byte*) ptr2 + 8))
          {
            _ListEntryType* entryType1 = *(_ListEntryType**) ptr2;
            _ListEntryType* entryType2 = *(_ListEntryType**) ((byte*) ptr2 + 4);
            *(_ListEntryType**) entryType2 = entryType1;
            *(_ListEntryType**) ((byte*) entryType1 + 4) = entryType2;
            Module1.free((void*) ptr2);
          }
          // Returns 234 when more queued data remains after this copy, and 0 when the queue is now
          // empty.
          if (*(byte**) ((byte*) ptr1 + 68) != (byte*) ptr1 + 68)
            num = 234U;
        }
        else
          num = 259U;
        Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*) ptr1);
      }
      else
        num = 87U;
    }
    else
      num = 6U;
    return num;
  }

  /// <summary>
  /// Reads string Index from the device handle at offset 44 into a Data buffer of Size bytes;
  /// returns 0 on success, GetLastError on failure, or 6 for a null context.
  /// </summary>
  internal static unsafe uint HidIoGetString(
    void* HidIoContext,
    uint Index,
    uint Size,
    byte* Data)
  {
    uint num;
    if (HidIoContext != null)
    {
      HidIoDeviceType* ptr = (HidIoDeviceType*) HidIoContext;
      num = Module1.HidD_GetIndexedString(*(void**) ((byte*) ptr + 44), Index, (void*) Data, Size) != (byte) 0 ? 0U : Module1.GetLastError();
    }
    else
      num = 6U;
    return num;
  }

  /// <summary>
  /// Returns 1 when all 16 bytes match and 0 otherwise.
  /// </summary>
  internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2) => Module1.memcmp((void*) rguid1, (void*) rguid2, 16U) != 0 ? 0 : 1;

  /// <summary>
  /// Terminates through ma only when it is not null, then clears it, so repeated calls do nothing.
  /// </summary>
  internal static unsafe void HidNotifyTerminate()
  {
    if (Module1.ma == null)
      return;
    Module1.NotifyTerminateEx(Module1.ma);
    Module1.ma = null;
  }

  /// <summary>
  /// Both methods are thin wrappers that pass their arguments to the wide-character Win32 calls and
  /// return the result.
  /// </summary>
  internal static unsafe int DispatchMessage(tagMSG* lpMsg)
  {
    int num = Module1.DispatchMessageW(lpMsg);
    return num;
  }

  internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
  {
    int num = Module1.SendMessageW(hWnd, Msg, wParam, lParam);
    return num;
  }

  /// <summary>
  /// Zeroes the fields a fresh notification context relies on; the list head at offset 252 is left
  /// linked to itself, which is the empty-list state every list walk here tests for.
  /// </summary>
  internal static unsafe NotifyCtx* InitNotifyCtx(NotifyCtx* h)
  {
    *(int*) h = 0;
    *(int*) ((byte*) h + 4) = 0;
    *(int*) ((byte*) h + 8) = 0;
    *(int*) ((byte*) h + 12) = 0;
    *(int*) ((byte*) h + 16) = 0;
    *(int*) ((byte*) h + 20) = 0;
    *(int*) ((byte*) h + 24) = 0;
    *(int*) ((byte*) h + 28) = 0;
    *(int*) ((byte*) h + 32) = 0;
    *(int*) ((byte*) h + 36) = 0;
    *(int*) ((byte*) h + 40) = 0;
    *(int*) ((byte*) h + 44) = 0;
    // 200 bytes from offset 48 are cleared; the following lines point both links of the list head
    // at 252 to the head.
    Module1.memset((void*) ((byte*) h + 48), 0, 200U);
    *(int*) ((byte*) h + 248) = 0;
    *(int*) ((byte*) h + 256) = (int) ((byte*) h + 252);
    *(int*) ((byte*) h + 252) = *(int*) ((byte*) h + 256);
    *(sbyte*) ((byte*) h + 260) = (sbyte) 0;
    *(short*) ((byte*) h + 262) = (short) 0;
    *(int*) ((byte*) h + 364) = 0;
    *(int*) ((byte*) h + 368) = 0;
    *(int*) ((byte*) h + 372) = 0;
    return h;
  }

  /// <summary>
  /// Clears offsets 4 to 28 before freeing the module at offset 0, and offsets 36 and 40 before
  /// freeing the module at offset 32; each module slot is zeroed after FreeLibrary, so a repeat
  /// call frees nothing twice.
  /// </summary>
  internal static unsafe void ReleaseNotifyLibraries(NotifyCtx* h)
  {
    *(int*) ((byte*) h + 4) = 0;
    *(int*) ((byte*) h + 8) = 0;
    *(int*) ((byte*) h + 12) = 0;
    *(int*) ((byte*) h + 16) = 0;
    *(int*) ((byte*) h + 20) = 0;
    *(int*) ((byte*) h + 24) = 0;
    *(int*) ((byte*) h + 28) = 0;
    if (*(int*) h != 0)
    {
      Module1.FreeLibrary(*(HINSTANCE__**) h);
      *(int*) h = 0;
    }
    *(int*) ((byte*) h + 36) = 0;
    *(int*) ((byte*) h + 40) = 0;
    if (*(int*) ((byte*) h + 32) != 0)
    {
      Module1.FreeLibrary(*(HINSTANCE__**) ((byte*) h + 32));
      *(int*) ((byte*) h + 32) = 0;
    }
  }

  internal static unsafe NotifyDataType* FindNotifyDataByHandle(NotifyCtx* h, void* Handle)
  {
    // Null and -1 never match; -1 is the value AddNotifyData puts in a new entry's handle field.
    if (Handle != null && (int) Handle != -1)
    {
      // Walks the circular list from its first entry until the head at offset 252 comes round
      // again, comparing the handle at offset 16 of each entry.
      for (NotifyDataType* ptr = *(NotifyDataType**) ((byte*) h + 252); ptr != (byte*) h + 252; ptr = *(NotifyDataType**) ptr)
      {
        if (*(void**) ((byte*) ptr + 16) == Handle)
          return ptr;
      }
    }
    return null;
  }

  internal static unsafe NotifyDataType* FindNotifyDataByPath(NotifyCtx* h, char* DevPath)
  {
    if (DevPath != null)
    {
      for (NotifyDataType* ptr = *(NotifyDataType**) ((byte*) h + 252); ptr != (byte*) h + 252; ptr = *(NotifyDataType**) ptr)
      {
        // The path at offset 44 is compared without regard to case, and the first match wins.
        if (Module1.lstrcmpiW(DevPath, (char*) ((byte*) ptr + 44)) == 0)
          return ptr;
      }
    }
    return null;
  }

  /// <summary>
  /// Creates a zeroed 1084-byte entry with no handle, copies the GUID and path, fills the port
  /// name, and appends the entry to the list at offset 252.
  /// </summary>
  internal static unsafe NotifyDataType* AddNotifyData(
    NotifyCtx* h,
    char* DevPath,
    char* PortName,
    _GUID* Guid)
  {
    // The path starts at offset 44 and the port name at 564, and each area is 520 bytes, so each
    // string must fit in 260 wide characters including the terminator, since lstrcpyW takes no
    // length.
    NotifyDataType* notifyDataTypePtr = (NotifyDataType*) Module1.HeapAlloc(Module1.GetProcessHeap(), 0U, 1084U);
    if (notifyDataTypePtr != null)
    {
      // Zeroing first means unfilled fields read as 0; the handle at offset 16 is then set to -1.
      Module1.memset((void*) notifyDataTypePtr, 0, 1084U);
      *(NotifyDataType**) ((byte*) notifyDataTypePtr + 4) = notifyDataTypePtr;
      *(NotifyDataType**) notifyDataTypePtr = notifyDataTypePtr;
      *(int*) ((byte*) notifyDataTypePtr + 16) = -1;
      Module1.memcpy((void*) ((byte*) notifyDataTypePtr + 28), (void*) Guid, 16U);
      Module1.lstrcpyW((char*) ((byte*) notifyDataTypePtr + 44), DevPath);
      // Without a PortName the port field is left to tj, called before the entry is linked into
      // the list.
      if (PortName != null)
        Module1.lstrcpyW((char*) ((byte*) notifyDataTypePtr + 564), PortName);
      else
        Module1.tj(h, notifyDataTypePtr);
      // Appends at the tail, the same way HidIoOutputReport does; on allocation failure null is
      // returned and the list is left unchanged.
      _ListEntryType* entryType1 = (_ListEntryType*) ((byte*) h + 252);
      _ListEntryType* entryType2 = *(_ListEntryType**) ((byte*) entryType1 + 4);
      *(_ListEntryType**) notifyDataTypePtr = entryType1;
      *(_ListEntryType**) ((byte*) notifyDataTypePtr + 4) = entryType2;
      *(NotifyDataType**) entryType2 = notifyDataTypePtr;
      *(NotifyDataType**) ((byte*) entryType1 + 4) = notifyDataTypePtr;
    }
    return notifyDataTypePtr;
  }

  internal static unsafe int NotifyWindowProc(HWND__* hWnd, uint uMsg, uint wParam, int lParam)
  {
    // For message 1, lParam is read as a creation struct and its first field is saved in the
    // window's -21 slot.
    if (uMsg == 1U)
    {
      tagCREATESTRUCTW* createStruct = (tagCREATESTRUCTW*) lParam;
      Module1.SetWindowLongW(hWnd, -21, *(int*) createStruct);
    }
    // Every message, message 1 included, reads the context back from that slot and passes it to
    // `to`, whose result is returned.
    NotifyCtx* context = (NotifyCtx*) Module1.GetWindowLongW(hWnd, -21);
    int num = Module1.to(context, hWnd, uMsg, wParam, lParam);
    return num;
  }

  /// <summary>
  /// Casts the thread parameter to the context and returns what tt returns.
  /// </summary>
  internal static unsafe uint NotifyThreadProc(void* lpParameter) => Module1.tt((NotifyCtx*) lpParameter);

  internal static unsafe void TerminateNotify(NotifyCtx* h)
  {
    // The thread handle at offset 368 and thread id at 364 are used together: message 18 is posted
    // to the thread, then it is waited for up to 10 s, closed and zeroed.
    if (*(int*) ((byte*) h + 368) != 0)
    {
      Module1.PostThreadMessageW((uint) *(int*) ((byte*) h + 364), 18U, 0U, 0);
      Module1.WaitForSingleObject(*(void**) ((byte*) h + 368), 10000U);
      Module1.CloseHandle(*(void**) ((byte*) h + 368));
      *(int*) ((byte*) h + 368) = 0;
    }
    // Always passes tl the current first entry, so the loop ends only when each call unlinks the
    // entry it is given.
    while (*(byte**) ((byte*) h + 252) != (byte*) h + 252)
      Module1.tl(h, *(NotifyDataType**) ((byte*) h + 252), 0);
    // Libraries are released last, after the thread and every entry are gone.
    Module1.ReleaseNotifyLibraries(h);
  }

  /// <summary>
  /// Does nothing unless a window is stored at offset 372.
  /// </summary>
  internal static unsafe void PostHandleOpened(NotifyCtx* t, char* DevPath, void* h)
  {
    if (*(int*) ((byte*) t + 372) == 0)
      return;
    // The 524-byte block holds the path in its first 520 bytes, 260 wide characters at most, and
    // the handle at offset 520.
    WmHandleOpenedType* whandleOpenedTypePtr = (WmHandleOpenedType*) Module1.HeapAlloc(Module1.GetProcessHeap(), 0U, 524U);
    if (whandleOpenedTypePtr == null)
      return;
    Module1.lstrcpyW((char*) whandleOpenedTypePtr, DevPath);
    *(void**) ((byte*) whandleOpenedTypePtr + 520) = h;
    // Posting does not wait for the window, so the block is not freed here; if PostMessageW fails,
    // nothing frees it.
    Module1.PostMessageW(*(HWND__**) ((byte*) t + 372), 32854U, (uint) whandleOpenedTypePtr, 0);
  }

  internal static unsafe void PostPortOpened(NotifyCtx* t, uint PortNr, void* h)
  {
    if (*(int*) ((byte*) t + 372) == 0)
      return;
    // The handle goes in wParam and the port number in lParam.
    Module1.PostMessageW(*(HWND__**) ((byte*) t + 372), 32855U, (uint) h, (int) PortNr);
  }

  internal static unsafe void PostHandleClosed(NotifyCtx* t, void* h)
  {
    if (*(int*) ((byte*) t + 372) == 0)
      return;
    // The handle goes in wParam with lParam 0.
    Module1.PostMessageW(*(HWND__**) ((byte*) t + 372), 32856U, (uint) h, 0);
  }

  /// <summary>
  /// Each Ex method casts the opaque context to NotifyCtx and forwards to the matching method.
  /// </summary>
  internal static unsafe void NotifyTerminateEx(void* Context)
  {
    NotifyCtx* h = (NotifyCtx*) Context;
    Module1.TerminateNotify(h);
  }

  internal static unsafe void NotifyHandleOpenedEx(void* Context, char* DevPath, void* h)
  {
    NotifyCtx* t = (NotifyCtx*) Context;
    Module1.PostHandleOpened(t, DevPath, h);
  }

  internal static unsafe void NotifyPortOpenedEx(void* Context, uint PortNr, void* h)
  {
    NotifyCtx* t = (NotifyCtx*) Context;
    Module1.PostPortOpened(t, PortNr, h);
  }

  internal static unsafe void NotifyHandleClosedEx(void* Context, void* h)
  {
    NotifyCtx* t = (NotifyCtx*) Context;
    Module1.PostHandleClosed(t, h);
  }

  /// <summary>
  /// Builds a device-interface record in memory and sends it to hwnd as if the device had arrived
  /// or gone, returning the window's answer or GetLastError if allocation fails.
  /// </summary>
  internal static unsafe uint NotifyFake(
    HWND__* hwnd,
    NotifyTagType Tag,
    _GUID* Guid,
    char* DevPath)
  {
    // The Present tag selects 32768 and every other tag selects 32772.
    int num = Tag == NotifyTagType.Present ? 32768 : 32772;
    uint uMsg = (uint) num;
    // Header of 28 bytes plus the path as wide characters with terminator: a 10-character path
    // needs 22 + 28 = 50 bytes.
    uint num1 = (uint) ((Module1.lstrlenW(DevPath) + 1) * 2 + 28);
    _DEV_BROADCAST_DEVICEINTERFACE_W* deviceInterfaceWPtr = (_DEV_BROADCAST_DEVICEINTERFACE_W*) Module1.HeapAlloc(Module1.GetProcessHeap(), 0U, num1);
    uint num2;
    if (deviceInterfaceWPtr != null)
    {
      *(int*) deviceInterfaceWPtr = (int) num1;
      *(int*) ((byte*) deviceInterfaceWPtr + 4) = 5;
      *(int*) ((byte*) deviceInterfaceWPtr + 8) = 0;
      // Three 32-bit fields come first (size, the value 5, and 0), then the GUID at offset 12 and
      // the path at offset 28.
      Module1.memcpy((void*) ((byte*) deviceInterfaceWPtr + 12), (void*) Guid, 16U);
      Module1.lstrcpyW((char*) ((byte*) deviceInterfaceWPtr + 28), DevPath);
      // SendMessage returns only after the window has processed the message, so the buffer can be
      // freed right after, unlike the posted block in PostHandleOpened.
      uint num3 = (uint) Module1.SendMessage(hwnd, 537U, uMsg, (int) deviceInterfaceWPtr);
      Module1.HeapFree(Module1.GetProcessHeap(), 0U, (void*) deviceInterfaceWPtr);
      num2 = num3;
    }
    else
      num2 = Module1.GetLastError();
    return num2;
  }
}
