using ZaldaLin;
using SeldeTo;
using SKYPE4COMLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalreDor;

/// <summary>
/// Skype call class which implements call 
/// related functions.
/// </summary>
public partial class CSkypeCallImpl : ICall, IDisposable
{

    #region private_variables
    private CallState m_eCallStaus;
    private String m_hStrSoftPhoneID;

    //Pointer to call listener interface
    private ICallListener m_hCallListener;

    //List of Skype calls belonging to this agent call
    private List<CSkypeICall> m_hlstSkypeICall;

    //Agent call event
    private SFCallEvents m_eSFCallEvnt;
    /// <summary>
    /// Set only through setCallDueToRedial; the constructor starts it as false.
    /// </summary>
    private bool m_boRedialCall;
    #endregion
    
    /// <summary>
    /// Constructor. All Skype specific initialization are done here
    /// </summary>
    /// <param name="f_hCallListener"> Call listener</param>
    /// <param name="f_hStrSoftPhoneID"> Softphone ID</param>
    #region CSkypeCallImpl Constructor
    public CSkypeCallImpl(object f_hCallListener,  string f_hStrSoftPhoneID)
    {
        m_hCallListener = (ICallListener)f_hCallListener;

        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::CSkypeCallImpl \t Start");
        m_hlstSkypeICall = new List<CSkypeICall>();
        m_eCallStaus = CallState.ECALL_INVALID;
        m_hStrSoftPhoneID = f_hStrSoftPhoneID;
        // EUNKNOWN_CALL means the direction is not yet known; setCallDirection replaces only this
        // value.
        m_eSFCallEvnt = SFCallEvents.EUNKNOWN_CALL;
        m_boRedialCall = false;
        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::CSkypeCallImpl \t End");
    }
    #endregion 

    // dispose 
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    
    /// <summary>
    /// End the call
    /// </summary>
    /// <returns> boolean </returns>
    #region endCall 
    public virtual bool endCall()
    {
        // The requested state is stored in m_eCallStaus first, then passed to takeActionOnCall.
        bool boResult = false;
        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::endCall \t Start");

        //Get the call state
        m_eCallStaus = CallState.ECALL_HANGUP;

        //Take action on the call
        boResult = takeActionOnCall(m_eCallStaus);
        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::endCall \t Start");
        return boResult;
    }
    #endregion

    /// <summary>
    /// Reject the call
    /// </summary>
    /// <returns> boolean </returns>
    #region rejectCall
    public virtual bool rejectCall()
    {
        bool boResult = false;
        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::rejectCall \t Start");

        //Get the call state
        m_eCallStaus = CallState.ECALL_REJECT;

        //Take action on the call
        boResult = takeActionOnCall(m_eCallStaus);
        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::rejectCall \t End");
        return boResult;
    }
    #endregion

    /// <summary>
    /// Sets the volume
    /// </summary>
    /// <returns> boolean </returns>
    #region setVolume
    public virtual bool setVolume()
    {
        // Always returns false; volume is not controlled through Skype.
        bool boResult = false;

        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::setVolume \t Skype currently does not support volume control");
        return boResult;
    }
    #endregion

    /// <summary>
    /// Gets the soft phone id
    /// </summary>
    /// <returns> string </returns>
    #region getSoftphoneID
    public virtual string getSoftphoneID()
    {
        return m_hStrSoftPhoneID;
    }
    #endregion

    /// <summary>
    /// Sets the call state
    /// </summary>
    /// <returns> void </returns>
    #region setCallState
    public void setCallState(CallState f_eSFCallEvnt)
    {
        // Only records the state; unlike hold or endCall, no action is taken on the call.
        this.m_eCallStaus = f_eSFCallEvnt;
    }
    #endregion

    /// <summary>
    /// Puts the call on hold
    /// </summary>
    /// <returns> boolean </returns>
    #region hold
    public virtual bool hold(bool f_boHold)
    {
        // true stores ECALL_HOLD, false stores ECALL_RECOVER; either way the stored state goes to
        // takeActionOnCall.
        bool boResult = false;
        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::hold \t Start");

        //Get call state
        if (true == f_boHold)//Hold call
        {
            this.m_eCallStaus = CallState.ECALL_HOLD;

            //Take action on the call
            boResult = takeActionOnCall(m_eCallStaus);			
        }
        //UnHold call		
        else
        {
            this.m_eCallStaus = CallState.ECALL_RECOVER;

            //Take action on the call
            boResult = takeActionOnCall(m_eCallStaus);
        }

        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::hold \t End");

        return boResult;
    }
    #endregion
    
    #region addSkypeCall(SKYPE4COMLib.Call f_hSkypeCall, int f_lCallID, int f_lConferenceID)

    /// <summary>
    /// Each call adds a new wrapper and existing ids are not checked, so the same id can appear
    /// twice in the list.
    /// </summary>
    public void addSkypeCall(SKYPE4COMLib.Call f_hSkypeCall, int f_lCallID, int f_lConferenceID)
    {
        CSkypeICall hSkypeICall = null;
        hSkypeICall = new CSkypeICall(m_hCallListener);
        hSkypeICall.setSkypeICall(f_hSkypeCall, f_lCallID, f_lConferenceID);
        m_hlstSkypeICall.Add(hSkypeICall);     
    }
    
    #endregion

    /// <summary>
    /// Checks whether the call is in the list
    /// </summary>
    /// <param name="f_lCallID"> Agent call ID</param>
    /// <returns>
    /// boolean true if the call is valid
    /// </returns>
    #region checkCallPresence

    public bool checkCallPresence(int f_lCallID)
    {
        // Linear scan that stops at the first match; an empty list gives false.
        int nCounter = 0;
        int iCallCount = m_hlstSkypeICall.Count;

        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::checkCallPresence \t Current call = " +  f_lCallID);
        bool boResult = false;

        for (nCounter = 0; nCounter < iCallCount; ++nCounter)
        {
            int lCurCallId = -1;
            lCurCallId = m_hlstSkypeICall[nCounter].getCallID();
            m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::checkCallPresence \t call in list = " + lCurCallId);
            if (lCurCallId == f_lCallID)
            {
                m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::checkCallPresence \t Call is in list yahoo...");
                boResult = true;
                break;
            }
        }
        return boResult;
    }
    #endregion

    /// <summary>
    /// Check whther the call event is valid
    /// </summary>
    /// <param name="f_lCallID"> Call Id</param>
    /// <returns> boolean</returns>
    #region eventRequiresSending
    public bool eventRequiresSending(int f_lCallID)
    {
        // Removes at most one entry with this id, then returns true only when the list is empty.
        // Example: ids [5, 7] with 5 gives [7] and false; a later 7 gives [] and true. An id not
        // in the list removes nothing and gives true only if the list was already empty.
        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::eventRequiresSending \t start");

        int nCounter = 0;
        bool boResult = false;
        int iCallCount = m_hlstSkypeICall.Count;

        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::eventRequiresSending \t Total call in list = " + iCallCount);
        for (nCounter = 0; nCounter < iCallCount; ++nCounter)
        {
            int lCurCallId = -1;
            lCurCallId = m_hlstSkypeICall[nCounter].getCallID();
            m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::eventRequiresSending \t Call ID in list = " + iCallCount + " Call ID to match  = " + f_lCallID);
            if (lCurCallId == f_lCallID)
            {
                m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::eventRequiresSending \t call ID matches");
                // Safe inside the loop only because break follows; going on would skip the shifted
                // element and pass the end of the list.
                m_hlstSkypeICall.RemoveAt(nCounter);
                break;
            }
        }
        iCallCount = m_hlstSkypeICall.Count;
        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::eventRequiresSending \t New Total call in list = " + iCallCount);
        // The list is read again here because an entry may have just been removed.
        if (0 == m_hlstSkypeICall.Count)
        {
            boResult = true;
        }
        m_hCallListener.writeLog(LogTypes.LOGINFO, "\t SF \t CSkypeCallImpl::eventRequiresSending \t end");

        return boResult;
    }
    #endregion

    /// <summary>
    /// An index outside the list gives 0, which a caller cannot tell apart from a stored id of 0.
    /// </summary>
    public int getCallID(int f_nCallIndex)
    {
        int iCallID=1;

        if(f_nCallIndex < 0 || f_nCallIndex >= m_hlstSkypeICall.Count)
        {
            iCallID = 0;
        }
        else
        {
            iCallID = m_hlstSkypeICall[f_nCallIndex].getCallID();
        }

        return iCallID;
    }


    public void setCallDirection(SFCallEvents f_eSFCallEvnt)
    {
         // Only the first direction other than EUNKNOWN_CALL is kept; later values are ignored,
         // and passing EUNKNOWN_CALL leaves the direction open.
         if(SFCallEvents.EUNKNOWN_CALL == this.m_eSFCallEvnt)
         {
             this.m_eSFCallEvnt = f_eSFCallEvnt;
         }
    }

    public bool getCallDueToRedial()
    {
        return m_boRedialCall;
    }
    
    public void setCallDueToRedial(bool f_boCallRedial)
    {
        m_boRedialCall = f_boCallRedial;
    }

}
