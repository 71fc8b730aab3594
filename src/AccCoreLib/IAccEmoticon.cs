/*
 * Gives read-only access to one emoticon: its Data as a VARIANT, its Text as a BSTR, and other
 * attributes through an indexer keyed by AccEmoticonProp. IAccEmoticonSet returns objects of this
 * interface from both of its lookups.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("0B951410-9D33-11D8-89B5-0003936CB786")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccEmoticon {
        
        /// <summary>
        /// Data is marshaled as a VARIANT, so its managed type depends on what the native object
        /// stores.
        /// </summary>
        [DispId(1610743808)]
        object Data {
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610743809)]
        string Text {
            [DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [IndexerName("Property")]
        [DispId(1610743810)]
        object this[[In()] AccEmoticonProp Property] {
            [DispId(1610743810)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
