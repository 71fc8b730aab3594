using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native SDP and discovery handler of CWidcommSdp (CWidcommSdpImpl) over the Widcomm SDK's
/// Bluetooth interface: inquiry and its results, bonding, and the discovery of a headset's
/// Hands-Free service. The SDK posts its inquiry and discovery results to the handler's window
/// as message 0x8001 with the SdpEvents code in wParam.
/// </summary>
internal partial class Module1
{
	private const uint WM_SDP_EVENT = 0x8001;
	private const ushort UUID_HANDSFREE = 0x111E;

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern int BtStartInquiry(CBtIf* p0, HWND__* p1, uint p2);

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern int BtStopInquiry(CBtIf* p0);

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern int BtGetInquiryResult(CBtIf* p0, int p1, CBdInfo* p2);

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern CBtIf.BOND_RETURN_CODE BtBond(CBtIf* p0, byte* p1, sbyte* p2);

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern int BtUnBond(CBtIf* p0, byte* p1);

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern int BtStartDiscovery(CBtIf* p0, byte* p1, _GUID* p2, HWND__* p3, uint p4);

	[DllImport("BtWdSdk.dll", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern int BtReadDiscoveryRecord(CBtIf* p0, byte* p1, _GUID* p2, byte* p3);

	/// <summary>
	/// Creates the handler for the window given, with its Bluetooth interface.
	/// </summary>
	internal static unsafe CWidcommSdpImpl* CreateSdpImpl(HWND__* f_hWnd, [MarshalAs(UnmanagedType.U1)] bool f_boEnableLog)
	{
		CWidcommSdpImpl* pImpl = (CWidcommSdpImpl*)AllocateBlock((uint)sizeof(CWidcommSdpImpl));
		if (null == pImpl)
		{
			return null;
		}
		*pImpl = new CWidcommSdpImpl();
		pImpl->m_hWnd = f_hWnd;
		pImpl->m_boEnableLog = (byte)(f_boEnableLog ? 1 : 0);
		pImpl->m_pBtIf = GetBtInterface((CBtIf*)AllocateBlock((uint)sizeof(CBtIf)));
		if (null == pImpl->m_pBtIf)
		{
			delete((void*)pImpl);
			return null;
		}
		return pImpl;
	}

	/// <summary>
	/// Starts the Bluetooth interface; false when no Bluetooth device is ready.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool InitSdp(CWidcommSdpImpl* f_pImpl)
	{
		if (0 == f_pImpl->m_boInitialised)
		{
			f_pImpl->m_boInitialised = (byte)((0 != BtInit(f_pImpl->m_pBtIf)) ? 1 : 0);
		}
		return (0 != f_pImpl->m_boInitialised);
	}

	/// <summary>
	/// Starts an inquiry; the devices found so far are forgotten.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StartInquiry(CWidcommSdpImpl* f_pImpl)
	{
		f_pImpl->m_hList.m_nCount = 0;
		return (0 != BtStartInquiry(f_pImpl->m_pBtIf, f_pImpl->m_hWnd, WM_SDP_EVENT));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StopInquiry(CWidcommSdpImpl* f_pImpl)
	{
		return (0 != BtStopInquiry(f_pImpl->m_pBtIf));
	}

	/// <summary>
	/// The devices the inquiry found, read from the SDK.
	/// </summary>
	internal static unsafe CHSList* ReadInquiryResults(CWidcommSdpImpl* f_pImpl)
	{
		CHSList* pList = &f_pImpl->m_hList;
		int nCount = 0;
		while ((nCount < CHSList.MAX_DEVICES) && (0 != BtGetInquiryResult(f_pImpl->m_pBtIf, nCount, GetDeviceAt(pList, nCount))))
		{
			++nCount;
		}
		pList->m_nCount = nCount;
		return pList;
	}

	internal static unsafe int GetDeviceCount(CHSList* f_pList)
	{
		return f_pList->m_nCount;
	}

	internal static unsafe CBdInfo* GetDeviceAt(CHSList* f_pList, int f_nIndex)
	{
		return &f_pList->m_hFirst + f_nIndex;
	}

	/// <summary>
	/// Bonds with the device using the passkey.
	/// </summary>
	internal static unsafe CBtIf.BOND_RETURN_CODE BondDevice(CWidcommSdpImpl* f_pImpl, byte* f_pbBDAddress, sbyte* f_pPasskey)
	{
		return BtBond(f_pImpl->m_pBtIf, f_pbBDAddress, f_pPasskey);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool UnbondDevice(CWidcommSdpImpl* f_pImpl, byte* f_pbBDAddress)
	{
		return (0 != BtUnBond(f_pImpl->m_pBtIf, f_pbBDAddress));
	}

	/// <summary>
	/// Starts the discovery of the device's Hands-Free service; its end comes as
	/// SDP_EVENT_DISCOVERY_COMPLETE.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StartServiceDiscovery(CWidcommSdpImpl* f_pImpl, byte* f_pbBDAddress)
	{
		_GUID hService = _GUID.fromUuid16(UUID_HANDSFREE);
		return (0 != BtStartDiscovery(f_pImpl->m_pBtIf, f_pbBDAddress, &hService, f_pImpl->m_hWnd, WM_SDP_EVENT));
	}

	/// <summary>
	/// The RFCOMM channel of the Hands-Free service the discovery found; false when none was
	/// found.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadServiceChannel(CWidcommSdpImpl* f_pImpl, byte* f_pbBDAddress, byte* f_pbScn)
	{
		_GUID hService = _GUID.fromUuid16(UUID_HANDSFREE);
		return (0 != BtReadDiscoveryRecord(f_pImpl->m_pBtIf, f_pbBDAddress, &hService, f_pbScn));
	}

	internal static unsafe void DestroySdpImpl(CWidcommSdpImpl* f_pImpl)
	{
		if (null != f_pImpl->m_pBtIf)
		{
			BtShutdown(f_pImpl->m_pBtIf);
			delete((void*)f_pImpl->m_pBtIf);
		}
		delete((void*)f_pImpl);
	}
}
