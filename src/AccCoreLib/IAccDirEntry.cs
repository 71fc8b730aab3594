/*
 * Wraps a directory entry as a read-write property bag keyed by AccDirEntryProp. It also reports
 * the largest length the native side allows for a given property, which a caller can check before
 * assigning a value through the indexer.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("54FAA38F-F5D0-42D7-9998-E6B52F1C1B1D")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccDirEntry {
        
        [IndexerName("Property")]
        [DispId(1610743808)]
        object this[[In()] AccDirEntryProp Property] {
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
        
        /// <summary>
        /// This takes the same enum as the indexer, so one key serves both the length check and the
        /// write.
        /// </summary>
        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMaxPropertyLen([In()] AccDirEntryProp Property);
    }
}
