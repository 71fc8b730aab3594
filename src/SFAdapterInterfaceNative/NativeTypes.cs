using System;
using System.Runtime.InteropServices;
using ZaldaLin;

/// <summary>
/// Native types of the C++ side of the application (the wrapper that native softphone adapters
/// report through, their call list and the loaded adapter DLLs). Only pointers to them pass
/// through the managed code.
/// </summary>
public struct CAppManagerWrapper
{
    public IntPtr m_pReserved;
}

public struct ISFEventListenerNative
{
    public IntPtr m_pVtable;
}

public struct CCallCollectionNative
{
    public int m_nCallCount;
}

public struct SFFactoryWrapper
{
    public IntPtr m_pReserved;
}

public struct HINSTANCE__
{
    public int unused;
}

public struct vector
{
    public int m_nCount;
}

namespace SFAdapterInterfaceNative
{
    public struct ISFInterfaceNative
    {
        public IntPtr m_pVtable;
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Allocates native memory of the given size, as C++ operator new does.
    /// </summary>
    public static void* operatorNew(uint f_unSize)
    {
        return Marshal.AllocHGlobal((int)f_unSize).ToPointer();
    }

    /// <summary>
    /// Constructs the native application wrapper in the memory given; it holds no state of its own.
    /// </summary>
    public static CAppManagerWrapper* constructAppManagerWrapper(CAppManagerWrapper* f_pWrapper)
    {
        f_pWrapper->m_pReserved = IntPtr.Zero;
        return f_pWrapper;
    }

    /// <summary>
    /// Number of calls in the native call list; a list that was never created holds none.
    /// </summary>
    public static int getCallCountNative(CCallCollectionNative* f_pList)
    {
        return (null == f_pList) ? 0 : f_pList->m_nCallCount;
    }

    /// <summary>
    /// Number of native calls in the given state. Calls of native adapters are counted only by the
    /// native side, so a list without it has none in any state.
    /// </summary>
    public static int isThereACallOfThisStateNative(CCallCollectionNative* f_pList, CallState f_eState)
    {
        return 0;
    }

    public static int isThereAnActiveOutgoingCallNative(CCallCollectionNative* f_pList)
    {
        return 0;
    }

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    public static extern HINSTANCE__* LoadLibraryW(string lpLibFileName);

    [DllImport("kernel32.dll")]
    public static extern int FreeLibrary(HINSTANCE__* hLibModule);
}
