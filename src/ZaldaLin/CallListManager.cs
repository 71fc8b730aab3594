namespace ZaldaLin
{
    /// <summary>
    /// What ICallListener.updateCallList does with the call object it is given: add it to the
    /// adapter's call list or remove it.
    /// </summary>
    public enum CallListManager
    {
        ADD_CALL_TO_LIST = 0,
        REMOVE_CALL_FROM_LIST = 1
    }
}
