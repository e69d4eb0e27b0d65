/*
 * Pairs the process-level notifications a client receives with its replies. These cover start with
 * the last record index, end, cancel, messages and access rights. Cancel confirmation and the
 * unlock password are asked asynchronously and answered through the Completed calls in the
 * callback interface.
 */
using System;

using DataWriterSelfUILib;
using DataWriterReaderLib.Printing;

namespace DataWriterEngineLib
{
    public interface IWSEncodingProcessViews
    {
        //processId is positionned when attached
        //ProcessClient
        void NotifyEncodingProcessStarted(String processId, String taskName, long lastRecordIndex);
        void NotifyEncodingProcessEnded(String processId);
        void NotifyEncodingProcessCanceled(String processId);
        void NotifyEncodingMessageNotified(String processId, EncodingStateView state, EncodingMessageType msgType, String message);
        void AskCancelProcessAsync(string processId);
        void SetUIAccess(string processId, bool canControlRecords, bool canControlTasks, bool canAdministrate);

        void SetEncodingProcessConfiguration(string processId, PrintingEngineConfig printingEngineConfig, string cardType);
        /// <summary>
        /// Unlike the other members, returns its result directly instead of through a callback.
        /// </summary>
        PrintingEngineConfig GetEncodingProcessConfiguration(string processId);

        void GetUnlockPasswordAsync(string processId); 
    }
    public interface IWSEncodingProcessViews_Callbacks: IWSEncoding
    {
        void AskCancelProcessCompleted(string processId, bool cancel);
        void GetUnlockPasswordCompleted(string processId, string password);
    }
}
