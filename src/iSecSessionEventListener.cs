/// <summary>
/// Receives per-call notifications: a new call state, or a failed call action.
/// </summary>
public interface ISecSessionEventListener
{
	void callStateChanged(int f_lCallID, SyveDorDefs.AIMSecondarySessionStates f_eCallState);
    void callActionFailed(int f_lCallID);
}
