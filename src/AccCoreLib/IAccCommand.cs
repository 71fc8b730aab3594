/*
 * Represents one native command identified by an integer Id, with its other attributes in a
 * VARIANT property bag keyed by AccCommandProp. QueryStatus returns a bool and Exec returns
 * nothing, and both take a names argument marshaled as a VARIANT.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("C7C8C8B2-EBE6-42A7-B225-29D5C403E498")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccCommand {
        
        /// <summary>
        /// DispId 0 makes Id the default member for late-bound callers.
        /// </summary>
        [DispId(0)]
        int Id {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [IndexerName("Property")]
        [DispId(1610743809)]
        object this[[In()] AccCommandProp Property] {
            [DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610743809)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// A false result is an ordinary return value, while a failed call surfaces as an exception
        /// instead.
        /// </summary>
        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool QueryStatus([In()] [MarshalAs(UnmanagedType.Struct)] object names);
        
        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Exec([In()] [MarshalAs(UnmanagedType.Struct)] object names);
    }
}
