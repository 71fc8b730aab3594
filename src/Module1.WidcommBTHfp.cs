using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native side of the HFP handler that Module1.GetOrCreateHfpImpl builds and HandleHfpEvent
/// reaches: the cached handler, its constructor and its event dispatch.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// The one HFP handler of the process, built on first use.
	/// </summary>
	internal static unsafe CWidcommHfpImpl* SharedHfpImpl;

	/// <summary>
	/// Constructs the handler in the block given: no link, no call, no audio, the window the
	/// port's messages go to and the log flag.
	/// </summary>
	internal static unsafe CWidcommHfpImpl* ConstructHfpImpl(CWidcommHfpImpl* f_pMemory, HWND__* f_hWnd, [MarshalAs(UnmanagedType.U1)] bool f_boEnableLog)
	{
		*f_pMemory = new CWidcommHfpImpl();
		f_pMemory->m_hWnd = f_hWnd;
		f_pMemory->m_boEnableLog = (byte)(f_boEnableLog ? 1 : 0);
		f_pMemory->m_unAudioHandle = 0xFFFF;
		f_pMemory->m_nSpeakerGain = 8;
		f_pMemory->m_nMicGain = 8;
		return f_pMemory;
	}

	/// <summary>
	/// Hands an HFP event to the HfpClient that owns the handler, on the calling thread.
	/// </summary>
	internal static unsafe void ForwardHfpEvent(CWidcommHfpImpl* f_pImpl, uint f_unEvent)
	{
		if (IntPtr.Zero == f_pImpl->m_hClient)
		{
			return;
		}
		WidcommBTHfp.HfpClient hClient = GCHandle.FromIntPtr(f_pImpl->m_hClient).Target as WidcommBTHfp.HfpClient;
		if (null != hClient)
		{
			hClient.raiseHfpEvent((HfpEvents)f_unEvent);
		}
	}
}

/// <summary>
/// The Widcomm SDK's RFCOMM port calls the HFP handler needs besides those declared with the
/// module: opening and closing the link to the headset and its audio (SCO) connection.
/// </summary>
internal partial class Module1
{
	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern CRfCommPort.PORT_RETURN_CODE PortOpenClient(CRfCommPort* p0, byte p1, byte* p2, HWND__* p3);

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern CRfCommPort.PORT_RETURN_CODE PortClose(CRfCommPort* p0);

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern AUDIO_RETURN_CODE PortCreateAudioConnection(CRfCommPort* p0, int p1, ushort* p2);

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern AUDIO_RETURN_CODE PortRemoveAudioConnection(CRfCommPort* p0, ushort p1);
}
