namespace InTheHand.Net.Bluetooth.Widcomm
{
    /// <summary>
    /// Values are explicit because callers compare raw numeric codes; changing any number breaks
    /// that mapping.
    /// </summary>
    public enum SdpEvents
    {
        //   Events related to device inquiry
        SDP_EVENT_INQUIRY_SUCCESS = 0,
        SDP_EVENT_INQUIRY_FAILED = 1,

        //   Events related to device discovery
        SDP_EVENT_DISCOVERY_COMPLETE = 2,

        //   Status of device pairing
        SDP_EVENT_PAIR_SUCCESS = 3,
        SDP_EVENT_PAIR_FAILED = 4,

        //   Status of service discovery
        SDP_EVENT_DISCOVERY_SUCCESS = 6,
        /// <summary>
        /// Out of order on purpose: failed is 5 and success is 6, unlike pairing.
        /// </summary>
        SDP_EVENT_DISCOVERY_FAILED = 5
    };
}
