namespace FeatureUpdate
{
    /// <summary>
    /// Base of the device notification messages the HID notify layer posts to the feature update
    /// window. Its value is that of WM_APP (0x8000), so that WM_USER + dev_present is 0x8010 and
    /// WM_USER + dev_absent is 0x8011, the numbers the notify layer posts.
    /// </summary>
    public enum window_messages
    {
        WM_USER = 0x8000
    }
}

namespace HIDParserLib
{
    /// <summary>
    /// Offsets of the device notification messages from window_messages.WM_USER: a device arrived
    /// (wParam its handle, lParam VID in the high and PID in the low 16 bits) or left (wParam its
    /// handle).
    /// </summary>
    public enum connection_notification_message
    {
        dev_present = 0x10,
        dev_absent = 0x11
    }
}
