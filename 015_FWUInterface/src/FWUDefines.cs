namespace NorreTro
{
    /// <summary>
    /// The part of the device that a firmware update is for.
    /// </summary>
    public enum FWUPart
    {
    }

    /// <summary>
    /// Events a firmware-update adapter reports to its listener.
    /// </summary>
    public enum FWUEvents
    {
        eFWUEventInProgress,
        eFWUEventComplete,
        eFWUEventTimeOut,
        eFWUEventPlugged,
        eFWUEventUnplugged,
        eFWUEventFirmareConfigMismatch,
        EN_FWUPGRADE_DEVICEREBOOTING
    }

    /// <summary>
    /// The device a firmware-update event is about.
    /// </summary>
    public enum FWU_DeviceType
    {
        eFWU_Base,
        EN_HOSTUSB_DEVICE
    }
}
