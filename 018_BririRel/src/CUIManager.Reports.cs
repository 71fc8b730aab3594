using PelteZaHSDefines;

/// <summary>
/// Headset results the discover-and-pair wizard shows.
/// </summary>
partial class CUIManager
{
    public void reportHSErrorState(HSEvents f_eHSEvent)
    {
        writeToLog("CUIManager::reportHSErrorState", f_eHSEvent.ToString());
        if (null == m_hfrmDiscoverAndPairHS)
        {
            return;
        }
        if (HSEvents.HANDSET_NOT_DISCOVERED == f_eHSEvent)
        {
            m_hfrmDiscoverAndPairHS.reportDiscoverFailed();
        }
        else if (HSEvents.PAIRING_FAILED == f_eHSEvent)
        {
            m_hfrmDiscoverAndPairHS.reportPairingFailed();
        }
    }

    public void reportHSSuccessEvents(HSEvents f_eHSEvent)
    {
        writeToLog("CUIManager::reportHSSuccessEvents", f_eHSEvent.ToString());
        if (null != m_hfrmDiscoverAndPairHS)
        {
            m_hfrmDiscoverAndPairHS.reportPairingDone();
        }
    }
}

partial class CCallCollection
{
    /// <summary>
    /// Number of outgoing calls still connecting, not yet answered by the far end.
    /// </summary>
    public int isThereAnActiveOutgoingCall()
    {
        int nCallCount = 0;
        foreach (SeldeTo.ICall hCall in InnerList)
        {
            if ((ZaldaLin.SFCallEvents.CALL_OUTGOING == hCall.getCallDirection()) && (ZaldaLin.CallState.CALL_RINGING == hCall.getCallState()))
            {
                ++nCallCount;
            }
        }
        return nCallCount;
    }
}

partial class CUIManager
{
    /// <summary>
    /// A headset's firmware is not updated while a call is going on.
    /// </summary>
    public bool canUpdateFirmware()
    {
        return (null != m_hUIEventListener) && (false == m_hUIEventListener.IfAnyCallPresent());
    }

    public void updateFirmwareOfThisHeadset(string f_hStrHeadsetName)
    {
        writeToLog("CUIManager::updateFirmwareOfThisHeadset", f_hStrHeadsetName);
    }
}
