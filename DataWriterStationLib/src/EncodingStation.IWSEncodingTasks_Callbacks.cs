/*
 * Handles replies on the tasks and crypto channels. A task list reply is broadcast through
 * ServerContextChanged, releases waitTasks for a blocked RefreshTasks, and triggers a query for
 * the associated task, whose reply becomes currentTaskIdentifier. Location allocations are cached
 * in a property. Crypto requests and replies are passed between callers and events. Object-array
 * overloads convert untyped payloads and delegate to the typed overloads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DataWriterReaderLib;
using DataWriterEngineLib;
using DataWriterSelfUILib;

namespace DataWriterStationLib
{
    public partial class EncodingStation
    {
        #region IWSEncodingTasks_Callbacks Members
        public void GetAssociatedTasksCompleted(long[] tasks)
        {
            // Keeps only the first associated task. Null or empty means no task, recorded as 0,
            // which ChangeTask and CleanupTask treat as having no current task.
            currentTaskIdentifier = tasks != null && tasks.Length >= 1 ? tasks[0] : 0;
        }

        public void GetAssociatedTasksCompleted(object[] tasks)
        {
            GetAssociatedTasksCompleted(WSProxy.ObjectArrayToInt64Array(tasks));
        }

        public void GetTaskListCompleted(TaskInfo[] tasks)
        {
            //Notify interested parties of the context
            //Refresh UI as a result
            OnServerContextChanged(tasks);

            // Set after subscribers have been notified, so a RefreshTasks(wait: true) caller
            // resumes only once the handlers have run.
            waitTasks.Set();

            //Refresh associated task
            if (wsTasks != null) wsTasks.GetAssociatedTasksAsync();
        }

        public void GetTaskListCompleted(object[] tasks)
        {
            var tinfos = DWWebSocketMessage.Convert<TaskInfo>(tasks);
            GetTaskListCompleted(tinfos);
        }

        public void AttachTaskCompleted(string processId)
        {

        }

        /// <summary>
        /// Does nothing until authenticated. The result arrives later in
        /// GetLocationAllocationsCompleted, and until then LocationAllocations keeps its previous
        /// value, which is null before any reply.
        /// </summary>
        public void RefreshLocationAllocations()
        {
            if (wsTasks != null && IsAuthenticated)
                wsTasks.GetLocationAllocationsAsync();
        }

        public IDictionary<string, string> LocationAllocations { get; private set; }

        public void GetLocationAllocationsCompleted(IDictionary<string, string> map)
        {
            LocationAllocations = map;
        }

        public void GetLocationAllocationsCompleted(IDictionary<string, object> map)
        {
            // Values are converted to strings with ToString so the typed overload can store them.
            var ref_map = new Dictionary<string, string>();
            foreach (var pair in map)
            {
                ref_map.Add(pair.Key, pair.Value.ToString());
            }

            GetLocationAllocationsCompleted(ref_map);
        }

        #endregion

        #region Crypto 
        private void RefreshCryptoOperations()
        {
            if (wsSessions != null && wsCrypto != null && IsAuthenticated)
                wsCrypto.GetOperationListAsync();
        }

        public void GetOperationListCompleted(object[] operations)
        {
            GetOperationListCompleted(WSProxy.ObjectArrayToStringArray(operations));
        }

        public void GetOperationListCompleted(string[] operations)
        {
            OnServerCryptoOperationListChanged(operations);
        }

        /// <summary>
        /// The result is not returned: it comes back through ComputeOperationCompleted and
        /// ServerComputeOperationCompleted. Nothing is sent when the crypto channel is not set up.
        /// </summary>
        public void ComputeOperation(string operationName, byte[] data, byte[] uniqueId)
        {
            if (wsCrypto != null)
                wsCrypto.ComputeOperationAsync(operationName, data, uniqueId);
        }

        public void ComputeOperationCompleted(object[] cdata)
        {
            ComputeOperationCompleted(WSProxy.ObjectArrayToByteArray(cdata));
        }

        public void ComputeOperationCompleted(byte[] cdata)
        {
            OnServerComputeOperationCompleted(cdata);
        }

        #endregion
    }
}
