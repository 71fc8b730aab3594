/*
 * Declares a COM dual interface whose members are implemented outside .NET. Managed code uses it
 * to read a user's name and groups, to get or set values keyed by AccUserProp, and to call two
 * methods. The runtime forwards each call to the COM object by its DispId.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The GUID must match the interface's IID in the type library. ComImport makes the runtime
    /// route calls to a COM object rather than to any managed body.
    /// </summary>
    [Guid("82047114-BED0-11D6-9157-001083341CF5")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAccUser
    {
        /// <summary>
        /// DispId 0 makes Name the default member, which a late-bound caller reads when it uses the
        /// object itself as a value.
        /// </summary>
        [DispId(0)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The value is marshaled as a VARIANT, so callers must check the runtime type of the
        /// returned object.
        /// </summary>
        [DispId(1610743809)]
        object Groups { [return: MarshalAs(UnmanagedType.Struct)] [DispId(1610743809)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// IndexerName exposes this indexer to COM as a property named Property, keyed by
        /// AccUserProp. Values cross as VARIANTs in both directions.
        /// </summary>
        [IndexerName("Property")]
        [DispId(1610743810)]
        object this[[In()] AccUserProp Property] { [return: MarshalAs(UnmanagedType.Struct)] [DispId(1610743810)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(1610743810)] [param: In()] [param: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RequestProperty([In()] AccUserProp Property);
        /// <summary>
        /// Both parameters are optional. When omitted, notify is false and reason is an empty BSTR.
        /// </summary>
        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Report([In()] [Optional()] [DefaultParameterValue(false)] bool notify, [In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string reason);
    }
}
