/*
 * Helpers for sending a serialized object over a connected socket and for building the path of a
 * dump file next to the running executable. sendObject gets its bytes from serializeObject in this
 * partial class. It reports the outcome both through its return value and through the ref message
 * string.
 */
using System;

using System.Net.Sockets;
using System.Xml.Serialization;
using System.IO;
using System.Security;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

public static partial class CGaldeviaOneXUtilities
{
    #region "SERIALIZATION METHODS"
    /// <summary>
    /// Returns false with a reason in f_hStrMessage when serialization yields no stream or an empty
    /// one, or when the socket is null or not connected. The checks run in that order, so a
    /// serialization problem is reported even if the socket is also unusable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static Boolean sendObject(Socket f_hSocket, object f_hObjectToSend, Type f_hObjectType, ref string f_hStrMessage)
    {
        MemoryStream hMemoryStream = null;
        int iCounter;
        byte[] pMessageArray = null;
        Boolean boCallResult;
        Exception hObjException = null;

        hMemoryStream = serializeObject(f_hObjectToSend, f_hObjectType);

        if (null == hMemoryStream)
        {
            f_hStrMessage = "Ending as Memory Stream is invalid.";
            return (false);
        }

        if (0 >= hMemoryStream.Length)
        {
            f_hStrMessage = "Ending as Memory Stream is empty.";
            return (false);
        }

        if (null == f_hSocket)
        {
            f_hStrMessage = "Ending as Port is invalid.";
            return (false);
        }

        if (false == f_hSocket.Connected)
        {
            f_hStrMessage = "Ending as Port is not connected.";
            return (false);
        }

        boCallResult = true;
        try
        {
            hMemoryStream.Position = 0;
            // The buffer is one byte longer than the stream, so its last byte stays zero and is
            // sent after the payload. For example, a 120-byte stream sends 121 bytes, while the
            // message reports 120, the loop count.
            pMessageArray = new Byte[hMemoryStream.Length + 1];

            for (iCounter = 0; iCounter < hMemoryStream.Length; iCounter++)
            {
                pMessageArray[iCounter] = (byte)hMemoryStream.ReadByte();
            }

            if (null != f_hSocket)
            {
                f_hSocket.Send(pMessageArray);
            }
            f_hStrMessage = String.Format("Bytes sent: {0}", iCounter);
        }
        catch (Exception ex)
        {
            // Any exception from reading the stream or sending is turned into a false result
            // carrying the exception's message text.
            hObjException = ex;
            f_hStrMessage = String.Format("Error: {0}", hObjException.Message);
            boCallResult = false;
        }

        return (boCallResult);
    }

    static string getOneXDumpFileName()
    {
        string strFileName = null;
        string hStrDumpFilePath = null;

        strFileName = "";
        strFileName = Application.ExecutablePath;
        // Keeps everything up to and including the last backslash, so an executable at dir\app.exe
        // yields dir\oneXDump.txt. With no backslash the index is -1, and the result is just
        // oneXDump.txt.
        int iLastIndex = strFileName.LastIndexOf('\\');
        strFileName = strFileName.Substring(0, iLastIndex + 1);
        hStrDumpFilePath = string.Format(@"{0}oneXDump.txt", strFileName);

        return(hStrDumpFilePath);
    }

    #endregion

}
