/*
 * Represents a collection of emoticons. A caller can walk it by position using Count together with
 * GetEmoticonByIndex, or look one up by its text with GetEmoticonByText. The set also has
 * read-only properties of its own.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("1617C55E-9D33-11D8-8884-0003936CB786")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccEmoticonSet {
        
        [IndexerName("Property")]
        [DispId(1610743808)]
        object this[[In()] AccEmoticonSetProp Property] {
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610743809)]
        int Count {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The accepted range of num is set by the native implementation, and if the call fails for
        /// an index, the HRESULT surfaces as an exception.
        /// </summary>
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IAccEmoticon GetEmoticonByIndex([In()] int num);
        
        /// <summary>
        /// The text is passed as a BSTR and matched on the native side.
        /// </summary>
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IAccEmoticon GetEmoticonByText([In()] [MarshalAs(UnmanagedType.BStr)] string Text);
    }
}
