/*
 * Contract for writing log lines, reporting an ended connection and supplying request IDs.
 */
using System;

interface IGaldeviaOneXCallInterface
{
    void writeToLogFile(String f_hStrFuncnName, String f_hStrMessage, String f_hStrConnecnID);
    void callEnded(String f_hStrConnecnID);
    String getNextRequestID();
}
