/*
 * Exposes a native certificate object to managed code through a read-only property indexer, a
 * chain lookup returned as a VARIANT, and verify and trust calls that return nothing. The runtime
 * generates every call stub, so a failed call surfaces as an exception rather than a return code.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Calls are bound by vtable slot, so the member order here must match the native interface.
    /// </summary>
    [Guid("27E58E07-F9C7-4D46-8CF1-AB28E36C8472")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccCertificate {
        
        [IndexerName("Property")]
        [DispId(1610743808)]
        object this[[In()] AccCertificateProp Property] {
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610743809)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetChain([In()] bool wantRoot);
        
        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Verify([In()] int usage);
        
        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Trust([In()] int trustFlags, [In()] bool permanent = false);
    }
}
