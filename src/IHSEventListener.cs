using RenneNex;

///
///* Filename             : IHSEventListener.cs
///* Description  : Applications can have their own method to listen for headset callback events.
///*                You can implement this method based on your requirement.
///

/// <summary>
/// Event Listening interface implemented by the adapter
/// </summary>
public interface IHSEventListener
{
    /// <summary>
    /// Headset events are notified to the calling application.
    /// </summary>
    /// <param name="f_eHSEvent">Actual events.</param>
    /// <param name="f_hObjHeadset">Object containing card info.</param>
    /// 
    bool handleHSEvents(PelteZaHSDefines.HSEvents f_eHSEvent, System.Object f_hObjHeadset);
    /// <summary>
    /// Lets the adapter ask whether the listener is attached to the SDK.
    /// </summary>
    bool isConnectedToSDK();
    /// <summary>
    /// The adapter passes the calling method name and a message. Whether anything is stored is up
    /// to the implementation.
    /// </summary>
    void insertAzureTableData(
    bool	f_boExpEnabled,						//<in>If expansion information is enabled
    string	f_hStrMethodName,					//<in>Method from which entity is inserted
    string	f_hStrMessage						//<in>Entity inserted
);
}
