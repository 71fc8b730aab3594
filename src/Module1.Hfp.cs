/*
 * Declares the native entry points the HFP code calls (C runtime helpers from msvcrt.dll, kernel32
 * and user32 calls, and Bluetooth RFCOMM and SDP functions from BtWdSdk.dll) along with a lazily
 * built shared CWidcommHfpImpl and small helpers that read fields out of it. GetOrCreateHfpImpl
 * allocates a 244-byte block, constructs the object in it and caches it in SharedHfpImpl, so once
 * construction succeeds every later caller gets that same object. PostLogMessage and
 * WriteHfpLogString read a logging flag at byte 240 of that block. PostLogMessage also reads a
 * window handle at byte 212 and posts incoming data to that window.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Byte offset of the logging flag inside the CWidcommHfpImpl block; a nonzero byte there turns
	/// on the log writes in PostLogMessage and WriteHfpLogString. It must stay below the 244 bytes
	/// allocated in GetOrCreateHfpImpl.
	/// </summary>
	private const int EnableLogOffset = 240;

	/// <summary>
	/// Byte offset of the HWND__* that PostLogMessage posts to. The pointer is read straight from
	/// raw memory, so this offset and the object's actual layout must agree or the post goes to a
	/// garbage handle.
	/// </summary>
	private const int WindowHandleOffset = 212;

	/// <summary>
	/// Message number posted to the stored window. 0x8002 lies in the Windows WM_APP range (0x8000
	/// to 0xBFFF), which is kept for an application's private messages, so the receiving window
	/// procedure must recognise and handle it itself.
	/// </summary>
	private const uint WM_HFP_DATA = 0x8002;

	/// <summary>
	/// Destination size passed to strcpy_s in CopyToBuffer. A source is copied only if it fits
	/// together with its zero terminator, so it can hold at most 100 characters.
	/// </summary>
	private const uint CopyBufferSize = 101;

	/// <summary>
	/// FixedAddressValueType pins each of these static value-type fields to one address for the
	/// life of the program, so native code can keep pointers to them.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitHandlerRunning;

	[FixedAddressValueType]
	internal static b.Progress.State UnloadProgress;

	[FixedAddressValueType]
	internal static bool ExitRegistered;

	[FixedAddressValueType]
	internal static b.Progress.State AppDomainProgress;

	[FixedAddressValueType]
	internal static int ExitHandlerArmed;

	[FixedAddressValueType]
	internal static b.Progress.State StartupProgress;

	[FixedAddressValueType]
	internal static b.Progress.State RegistrationProgress;

	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static ExitRecordHandle ExitRecord;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _amsg_exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void __security_init_cookie();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void Sleep(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void LogFailure(string p0, Exception p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void LogMessage(string p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ClearLog();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void LogNestedFailure(Exception p0, Exception p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void RegisterUnloadHandler(EventHandler p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _cexit();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void terminate();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int __CxxQueryExceptionSize();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Bound to the C runtime free under the C# name delete, so it releases blocks obtained from
	/// malloc or AllocateBlock and must not be given memory from any other allocator.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void delete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* malloc(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

	/// <summary>
	/// The BtWdSdk.dll imports are declared without SetLastError, so Marshal.GetLastWin32Error
	/// carries nothing from them; their outcome comes back only through their return values.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern CRfCommPort.PORT_RETURN_CODE InitPort(CRfCommPort* p0);

	/// <summary>
	/// A second binding to the C runtime malloc under another name; GetOrCreateHfpImpl uses it, and
	/// a null result means the allocation failed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* AllocateBlock(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void* AvPlugInDevice(byte* p0, byte p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int CloseHandle(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int strcat_s(sbyte* p0, uint p1, sbyte* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern uint strtoul(sbyte* p0, sbyte** p1, int p2);

	/// <summary>
	/// GetPortInterface, like CreatePort, CreateSdpService and GetBtInterface, takes and returns a
	/// pointer of the same native type.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern CRfCommIf* GetPortInterface(CRfCommIf* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void ReleasePortInterface(CRfCommIf* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern int RegisterService(CRfCommIf* p0, _GUID* p1, byte p2, sbyte* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern int ConfigureService(CRfCommIf* p0, sbyte* p1, byte p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// PostMessageW queues the message and returns without waiting for the window to process it; a
	/// nonzero result means the message was queued.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern CSdpService* CreateSdpService(CSdpService* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern SDP_RETURN_CODE SdpSelectRecord(CSdpService* p0, int p1, _GUID* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern SDP_RETURN_CODE SdpSetServiceName(CSdpService* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern SDP_RETURN_CODE SdpSetProtocol(CSdpService* p0, _GUID* p1, ushort p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern SDP_RETURN_CODE SdpSetSlot(CSdpService* p0, byte p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern SDP_RETURN_CODE SdpInit(CSdpService* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern SDP_RETURN_CODE SdpSetLevel(CSdpService* p0, byte p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern SDP_RETURN_CODE SdpClose(CSdpService* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int vsprintf_s(sbyte* p0, uint p1, sbyte* p2, sbyte* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern CBtIf* GetBtInterface(CBtIf* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern int BtInit(CBtIf* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern int BtShutdown(CBtIf* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern CRfCommPort* CreatePort(CRfCommPort* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void DestroyPort(CRfCommPort* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern CRfCommPort.PORT_RETURN_CODE PortSetParams(CRfCommPort* p0, byte p1, ushort p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern CRfCommPort.PORT_RETURN_CODE PortWriteData(CRfCommPort* p0, byte p1, byte* p2, ushort p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern int PortGetStatus(CRfCommPort* p0, PortCallbackInfo* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern CRfCommPort.PORT_RETURN_CODE PortReadData(CRfCommPort* p0, void* p1, ushort p2, ushort* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern int PortSetRole(CRfCommPort* p0, MASTER_SLAVE_ROLE p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern AUDIO_RETURN_CODE PortGetAudioState(CRfCommPort* p0, int p1, ushort* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern AUDIO_RETURN_CODE PortSetAudioGain(CRfCommPort* p0, ushort p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern AUDIO_RETURN_CODE PortSetEscoParams(CRfCommPort* p0, byte p1, tBTM_ESCO_PARAMS* p2);

	internal static unsafe void SetPortEnabled(CRfCommPort* port, int enabled)
	{
	}

	/// <summary>
	/// Returns the shared object, building it on the first call: malloc a 244-byte block, construct
	/// it in place with the window handle and log flag, then cache the result in SharedHfpImpl.
	/// Once the cache holds an object, both arguments are ignored, so a later call with a different
	/// window still posts to the first window. A null return means the allocation failed.
	/// </summary>
	internal static unsafe CWidcommHfpImpl* GetOrCreateHfpImpl(HWND__* f_hWnd, [MarshalAs(UnmanagedType.U1)] bool f_boEnableLog)
	{
		if (SharedHfpImpl == null)
		{
			// The 244 bytes must cover the fields read at EnableLogOffset (240) and
			// WindowHandleOffset (212, a pointer-sized field).
			CWidcommHfpImpl* memory = (CWidcommHfpImpl*)AllocateBlock(244u);
			CWidcommHfpImpl* instance = null;
			bool constructed = false;
			try
			{
				// With a null block the constructor is skipped and instance stays null, but
				// constructed still becomes true, so the finally has nothing to free.
				if (memory != null)
				{
					// If ConstructHfpImpl throws, constructed stays false and the finally releases
					// the block before the exception propagates; SharedHfpImpl is then left
					// unchanged.
					instance = ConstructHfpImpl(memory, f_hWnd, f_boEnableLog);
				}
				constructed = true;
			}
			finally
			{
				// Only a throw from ConstructHfpImpl reaches here with constructed still false; the raw block is
				// freed so a failing constructor does not leak it.
				if (!constructed)
				{
					delete((void*)memory);
				}
			}
			// The cache is set even when allocation returned null, so a failed allocation leaves
			// SharedHfpImpl null and the next call tries again.
			SharedHfpImpl = instance;
		}
		return SharedHfpImpl;
	}

	/// <summary>
	/// Logs incoming data when logging is on, then posts its length and address to the stored
	/// window. Example: f_data holds "OK", a zero byte, then "abc", with f_unLen 6; the log gets
	/// "OK" but wParam is still 6. Because the post is asynchronous, the window reads the buffer
	/// later through lParam, so f_data must stay valid until the message is handled.
	/// </summary>
	internal static unsafe void PostLogMessage(CWidcommHfpImpl* impl, void* f_data, ushort f_unLen)
	{
		// The flag is a single byte read directly at EnableLogOffset, and any nonzero value counts
		// as on.
		if (*((byte*)impl + EnableLogOffset) != 0)
		{
			// The text is read up to the first zero byte, limited to f_unLen bytes.
			int textLen = 0;
			// The f_unLen bound keeps the scan inside the buffer when it holds no zero byte; with
			// f_unLen 0 nothing is read and an empty string is logged.
			while (textLen < f_unLen && ((sbyte*)f_data)[textLen] != 0)
			{
				textLen++;
			}
			string text = new string((sbyte*)f_data, 0, textLen);
			// Each call looks up the log manager instance by the name "HFP" instead of keeping a
			// reference to it.
			HfpLogManager.CHfpLogManager.getInstance("HFP").writeLog(text);
		}
		// The post happens whether or not logging is on. wParam carries the full f_unLen, not the
		// logged text length, and lParam carries the data address cast to int.
		PostMessageW(*(HWND__**)((byte*)impl + WindowHandleOffset), WM_HFP_DATA, f_unLen, (int)f_data);
	}

	/// <summary>
	/// Passes the event straight to ForwardHfpEvent, with no checks or filtering here.
	/// </summary>
	internal static unsafe void HandleHfpEvent(CWidcommHfpImpl* impl, uint f_unEvent)
	{
		ForwardHfpEvent(impl, f_unEvent);
	}

	/// <summary>
	/// Logs a native string when the flag at EnableLogOffset is set. Unlike PostLogMessage, it
	/// posts nothing to the window and has no length bound, so f_cLog must end in a zero byte
	/// because the string constructor reads until it finds one.
	/// </summary>
	internal static unsafe void WriteHfpLogString(CWidcommHfpImpl* impl, sbyte* f_cLog)
	{
		if (*((byte*)impl + EnableLogOffset) != 0)
		{
			string text = new string(f_cLog);
			HfpLogManager.CHfpLogManager.getInstance("HFP").writeLog(text);
		}
	}

	/// <summary>
	/// Copies the zero-terminated source into the start of destination and returns the error code
	/// from strcpy_s, which is 0 on success. The ByteBuffer at destination must have room for
	/// CopyBufferSize bytes, because strcpy_s is told it may write that far.
	/// </summary>
	internal static unsafe int CopyToBuffer(ByteBuffer* destination, sbyte* source)
	{
		return strcpy_s((sbyte*)destination, CopyBufferSize, source);
	}
}
