/*
 * Collects pending cloud table writes: enqueue puts the table into a FIFO queue, maps it to its
 * entity, and counts the entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Table;
using Microsoft.WindowsAzure.Storage.Auth;
using System.Collections;

namespace PelteZaProjectAppSharedDataExportLib
{
    class CCloudDataQueue : IDisposable
    {
        public Queue m_hCloudLoggingQueue;
        public Dictionary<CloudTable, DynamicTableEntity> m_hDictKeyValue;
        public int m_iCount;
        public CCloudDataQueue()
        {
            m_iCount = 0;
            m_hCloudLoggingQueue = new Queue();
            m_hDictKeyValue = new Dictionary<CloudTable, DynamicTableEntity>();
        }
        /// <summary>
        /// Resets only the count; the queue and dictionary keep their contents.
        /// </summary>
        private void freeResources()
        {
            m_iCount = 0;
        }
        public void enqueue(CloudTable f_hKey, DynamicTableEntity f_hValue)
        {
            
            // Dictionary.Add throws on a table that is already present, before the queue or count
            // change, so each table can be pending only once.
            m_hDictKeyValue.Add(f_hKey, f_hValue);
            m_hCloudLoggingQueue.Enqueue(f_hKey);
            m_iCount = m_iCount + 1;
        }
        /// <summary>
        /// Frees resources only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            
            // free managed resources
            if (disposing)
            {
                freeResources();
            }

        }
        public void Dispose()
        {
            Dispose(true);

            // tell the GC that destructor doesn't have to run
            GC.SuppressFinalize(this);
        }
    }
}
