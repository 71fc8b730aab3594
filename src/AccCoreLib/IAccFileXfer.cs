/*
 * Wraps a single file transfer as a read-write property bag keyed by AccFileXferProp, and all of
 * its state is read and set through this one indexer as VARIANTs.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("87A21EAE-E923-11D7-9CFD-00E081103594")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccFileXfer {
        
        /// <summary>
        /// Values come back as object, so a caller must cast each one to the type the native side
        /// stores for that key.
        /// </summary>
        [IndexerName("Property")]
        [DispId(1610743808)]
        object this[[In()] AccFileXferProp Property] {
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610743808)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
    }
}
