using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Table;

/// <summary>
/// Reports to the cloud tables: softphone and headset reports and exception reports are queued
/// and a thread writes them.
/// </summary>
internal partial class CAppManager
{
    private const string SP_REPORT_TABLE_NAME = "SPReport";
    private const string EXCEPTION_REPORT_TABLE_NAME = "ExceptionReport";

    /// <summary>
    /// The queue's thread: writes the queued entities to their tables until the application ends.
    /// </summary>
    private void logMessageToAzureCloud()
    {
        // The thread does not keep the program alive: it ends with it.
        Thread.CurrentThread.IsBackground = true;
        try
        {
            setAzureTablePropertiesForSPReports();
            setAzureTablePropertiesForExceptionReport();
        }
        catch (Exception l_hException)
        {
            writeToLog("CAppManager::logMessageToAzureCloud", "No cloud storage: " + l_hException.Message);
            return;
        }
        while (m_boAlive)
        {
            CloudTable l_hTable = null;
            DynamicTableEntity l_hEntity = null;
            lock (m_hCloudLoggingQueue)
            {
                if (0 < m_hCloudLoggingQueue.m_hCloudLoggingQueue.Count)
                {
                    l_hTable = (CloudTable)m_hCloudLoggingQueue.m_hCloudLoggingQueue.Dequeue();
                    l_hEntity = m_hCloudLoggingQueue.m_hDictKeyValue[l_hTable];
                    m_hCloudLoggingQueue.m_hDictKeyValue.Remove(l_hTable);
                    m_hCloudLoggingQueue.m_iCount = m_hCloudLoggingQueue.m_iCount - 1;
                }
            }
            if (null == l_hTable)
            {
                Thread.Sleep(1000);
                continue;
            }
            try
            {
                l_hTable.CreateIfNotExists();
                l_hTable.Execute(TableOperation.InsertOrReplace(l_hEntity));
            }
            catch (Exception l_hException)
            {
                writeToLog("CAppManager::logMessageToAzureCloud", l_hException.Message);
            }
        }
    }

    /// <summary>
    /// Queues the report of the installed softphones with their versions and the connected
    /// headsets.
    /// </summary>
    public void insertAzureTableData(bool f_boExpEnabled)
    {
        if (!m_hPDSData.m_boLogSPReportInCloud || (null == m_hTableClient))
        {
            return;
        }
        installedSPDetailsWithVersion(m_hlstSoftphoneDetails);
        DynamicTableEntity l_hEntity = createEntity();
        List<string> l_hlstSPs = new List<string>();
        foreach (KeyValuePair<string, string> l_hSP in m_hDictInstalledSPNameWithVersion)
        {
            l_hlstSPs.Add(l_hSP.Key + " " + l_hSP.Value);
        }
        l_hEntity.Properties["SoftphonesInstalled"] = new EntityProperty(string.Join(", ", l_hlstSPs));
        l_hEntity.Properties["HeadsetsConnected"] = new EntityProperty(getHSConnectedAndLogToCloud());
        enqueueEntity(m_hTableClient.GetTableReference(SP_REPORT_TABLE_NAME), l_hEntity);
    }

    /// <summary>
    /// Queues an exception report: the method it came from and its message.
    /// </summary>
    public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage)
    {
        if (!f_boExpEnabled || !m_hPDSData.m_boLogSPReportInCloud || (null == m_hTableClientForExceptionReport))
        {
            return;
        }
        DynamicTableEntity l_hEntity = createEntity();
        l_hEntity.Properties["MethodName"] = new EntityProperty(f_hStrMethodName);
        l_hEntity.Properties["Message"] = new EntityProperty(f_hStrMessage);
        enqueueEntity(m_hTableClientForExceptionReport.GetTableReference(EXCEPTION_REPORT_TABLE_NAME), l_hEntity);
    }

    private DynamicTableEntity createEntity()
    {
        DynamicTableEntity l_hEntity = new DynamicTableEntity(m_hStrMacID, getPseudoRandomNumber().ToString() + DateTime.UtcNow.Ticks);
        l_hEntity.Properties["OSVersion"] = new EntityProperty(m_hStrOSVersion);
        l_hEntity.Properties["ApplicationVersion"] = new EntityProperty(CCommonUtilities.getCurrentVersionFromRegistry());
        l_hEntity.Properties["TimeStamp"] = new EntityProperty(getCurrentDateTime());
        return l_hEntity;
    }

    /// <summary>
    /// One entity per table waits at a time; a newer one of the same table replaces it.
    /// </summary>
    private void enqueueEntity(CloudTable f_hTable, DynamicTableEntity f_hEntity)
    {
        lock (m_hCloudLoggingQueue)
        {
            foreach (CloudTable l_hQueued in m_hCloudLoggingQueue.m_hDictKeyValue.Keys)
            {
                if (l_hQueued.Name == f_hTable.Name)
                {
                    m_hCloudLoggingQueue.m_hDictKeyValue[l_hQueued] = f_hEntity;
                    return;
                }
            }
            m_hCloudLoggingQueue.enqueue(f_hTable, f_hEntity);
        }
    }
}
