/*
 * Declares callbacks for modifying, restoring or getting a GAP code, each returning a boolean.
 */
using System;
using System.Runtime.InteropServices;

public interface IProductConfigEventListener
{
    /// <summary>
    /// U1 marshals each result as one byte instead of the default four-byte Win32 BOOL.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    bool modifyGAPCode(String f_hStrNewGAPCode);

    [return:MarshalAs(UnmanagedType.U1)]
    bool restoreDefaultGAPCode();

    [return:MarshalAs(UnmanagedType.U1)]
    bool getGAPCode();
}
