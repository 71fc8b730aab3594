/*
 * Wraps a native client-info object whose only member is a read-write property bag keyed by
 * AccClientInfoProp, with values marshaled as VARIANTs.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("F9447410-FA9F-4AC3-987B-AAE41C1756CE")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccClientInfo {
        
        /// <summary>
        /// IndexerName gives the accessors the metadata names get_Property and set_Property, while
        /// managed callers still write info[prop].
        /// </summary>
        [IndexerName("Property")]
        [DispId(1610743808)]
        object this[[In()] AccClientInfoProp Property] {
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
