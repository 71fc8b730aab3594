/*
 * Declares the callback through which CWidcommSdp passes SDP events to its owner.
 */
using InTheHand.Net.Bluetooth.Widcomm;

public interface IEventListener
{
    void handleSdpEvents(SdpEvents f_eHSEvent);
}
