/// <summary>
/// A callback contract for objects told of ZaldaLin.AUEvents values. Each bool crosses to native
/// code as one byte. It also has an error-message flag and a method taking a flag, a method name
/// and a message.
/// </summary>
public interface IAUEventListener
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    bool handleAUEvents(ZaldaLin.AUEvents f_eAUEvent);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    bool getErrorMsgStatus();

    void setErrorMsgStatus([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool f_boMsgStatus);

    void insertAzureTableData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage);
}
