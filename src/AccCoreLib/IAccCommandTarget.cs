/*
 * Lets a caller ask a target whether a numbered command is available and then execute it, passing
 * a VARIANT names argument like the one IAccCommand takes.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Unlike the other interfaces here, this one declares an InterfaceType and gives its members
    /// no DispIds, so their declared order alone fixes their vtable slots.
    /// </summary>
    [Guid("2508F89B-E84C-4D6D-B475-0F0F41F17EC3")]
    [TypeLibType(((short)(256)))]
    [ComImport()]
    [InterfaceType(((short)(1)))]
    public interface IAccCommandTarget {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool QueryStatus([In()] int command, [In()] [MarshalAs(UnmanagedType.Struct)] object names);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Exec([In()] int command, [In()] [MarshalAs(UnmanagedType.Struct)] object names);
    }
}
