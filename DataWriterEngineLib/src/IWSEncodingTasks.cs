using System;
using System.Collections.Generic;
using System.Linq;
using DataWriterSelfUILib;

namespace DataWriterEngineLib
{
    /// <summary>
    /// Task contract that also takes the process and record view callbacks, so one channel carries
    /// task calls and the replies of those clients.
    /// </summary>
    public interface IWSEncodingTasks : IWSEncoding,
        IWSEncodingProcessViews_Callbacks,
        IWSEncodingProcessRecordViews_Callbacks
    {
        //A record always has a token identifier (included in the barcode)
        //activation of a task in a session  by OpenTask(taskIdentifier)  fetches the operations available on the task. 
        //preview of a record can be called from an oppossitefrom the session if currently oppened task is the one of the record
        // get with a recordIdentifier as unique identifier
        // get is controlled by the security parameter configured in the task.
        void CreateRecord(Int64 taskIdentifier, String[] fields, String[] values);
        void CreateRecordAsync(Int64 taskIdentifier, String[] fields, String[] values);
        void CreateTokenForRecordsAsync(Int64 taskIdentifier, Int64[] records,String printingTemplate);


        /// <summary>
        /// Paging by id: pass the last id received as recordIdGreaterThan and at most maxResults
        /// are returned, for example 0 then 500 with 100 per page.
        /// </summary>
        void SearchRecordsAsync(Int64 taskIdentifier, String[] fields, String[] values, Int64 recordIdGreaterThan, Int64 maxResults);
        void GetDefaultRecordFieldsAsync(Int64 taskIdentifier, Boolean write);
        void SearchInSourcesAsync(long taskIdentifier, String[] fields, String[] values);
        void GetAllRecordFieldsAsync(Int64 recordIdentifier, Boolean write);
        void GetRecordMetadataAsync(long taskIdentifier, Int64 recordIdentifier);
        void GetRecordsWithStateAsync(Int64 taskIdentifier, String state, Int64 recordIdGreaterThan, Int64 maxResults);
        void GetRecordsForTokenAsync(String token, Int64 recordIdGreaterThan, Int64 maxResults);
        void GetRecordFieldWSValueAsync(Int64 taskIdentifier, Int64 recordIdentifier, String fieldname); 

        /// <summary>
        /// forUser defaults to empty, which targets the calling user's own account; the same holds
        /// for the other forUser operations.
        /// </summary>
        void RemoveTaskAsync(Int64 groupId, Int64 taskId, string forUser="");
        void UpdateTaskAsync(Int64[] groupId, Int64 taskId, String taskName, String cardType, String param, string forUser = "");
        void CreateTaskAsync(Int64[] groupId, String taskName, String cardType, String param, string forUser = "");

        //produce 0 to N records where N is the length of the database, using params of the task. Can use API to consutl incoming records. 
        //A null taskIdentifier is reserved for seft UI
        void StartEncodingTask(Int64 taskIdentifier);
        void StartEncodingProcess(String token);
        /// <summary>
        /// applyFieldValues sets record fields before encoding on the inserted card.
        /// </summary>
        void StartEncodeOnCard(Int64 taskId, DataWriterSelfUILib.FieldValue[] applyFieldValues);
        void StartEncodeSingleCard(Int64 taskId, DataWriterSelfUILib.FieldValue[] applyFieldValues);

        void StopEncodingTask(Int64 taskIdentifier); // encodeurl ID task
        void StopEncodingProcess(string token);

        // virtual task with processId positionned
        void AttachTask(Int64 taskIdentifier);
        void DetachTask(long taskIdentifier);
        void DetachProcess(string processId);
        void GetAssociatedTasksAsync();
        void GetTemplateFieldsNamesAsync(Int64 taskId);
        void GetTaskListAsync();
        /// <summary>
        /// description chooses whether TaskInfo entries carry task descriptions.
        /// </summary>
        void GetTaskListAsyncEx(Boolean description);
        void GetTaskStatsAsync(Int64 taskIdentifier);
        
    
        //On the local reader node, each service node supports many services. Those services independantly produce input data from remote medias.
        //"read chip", "read barcode", "read number"
        // taskId, when positionned, add the services defined in the task to the services identified by the filter
        // filter, when null, list all services of the task provided.
        void GetServicesAsync(Int64 taskId, String typeFilter);

        // LocationAllocations
        void GetLocationAllocationsAsync(); //reload the configuration.

        /// <summary>
        /// Reply to NotifyBeforeRecordProducedAsync; ret false keeps the record from being
        /// produced.
        /// </summary>
        void NotifyBeforeRecordProducedCompleted(string processId, bool ret);

        //offline print and encode on card without client involvment (jam, smartcard removal... do not generate labrel)
        //poor protection measures at this time (the client can respond what he want to the protocol, and no control of firmware password ...)
        void GetPrintPreviewAsync(Int64 recordIdentifier);
        /// <summary>
        /// Previews unsaved field values with a given printing template instead of a stored record.
        /// </summary>
        void GetPrintPreviewAsync(Int64 taskIdentifier, String[] fields, String[] values, String printingTemplate);

        void RemovePrintTemplateAsync(Int64 groupId, string templateId, string forUser = "");
        void UpdatePrintTemplateAsync(Int64[] groupId, string templateId, string content, string forUser = "");
        void CreatePrintTemplateAsync(Int64[] groupId, string templateName, string content, string forUser = "");
    }
    
    /// <summary>
    /// Results for IWSEncodingTasks, matched by method name without the Async suffix. The same channel carries
    /// the process and record view calls to the client, as IWSEncodingTasks carries its replies.
    /// </summary>
    public interface IWSEncodingTasks_Callbacks : IWS_Client,
        IWSEncodingProcessViews,
        IWSEncodingProcessRecordViews
    {
        
        // get with a recordIdentifier as unique identifier
        // get is controlled by the security parameter configured in the task.
        void CreateRecordCompleted(Int64 recordId);

        void CreateTokenForRecordCompleted(string token);
        void CreateTokenForRecordsCompleted(string token);

        void SearchRecordsCompleted(Int64[] records);
        void GetDefaultRecordFieldsCompleted(String[] fields, WSValue[] values);
        void SearchInSourcesCompleted(String[] fields, WSValue[] values);
        void GetAllRecordFieldsCompleted(String[] fields, WSValue[] values);
        void GetRecordMetadataCompleted(String[] fields, String[] values);
        void GetRecordsWithStateCompleted(Int64[] records);
        void GetRecordsForTokenCompleted(Int64[] records);
        void GetRecordFieldWSValueCompleted(WSValue value);
        void GetAssociatedTasksCompleted(Int64[] tasks);
        void GetTaskListCompleted(TaskInfo[] tasks);
        /// <summary>
        /// keys and stats are parallel arrays, so keys[i] names stats[i].
        /// </summary>
        void GetTaskStatsCompleted(String[] keys, Int64[] stats);
        void GetTemplateFieldsNamesCompleted(object[] fields);
        void GetServicesCompleted(ServiceInfo[] services);

        /// <summary>
        /// The returned processId is the one later passed in the process and record view calls.
        /// </summary>
        void AttachTaskCompleted(String processId);

        void GetLocationAllocationsCompleted(IDictionary<String, String> map);

        void CreateTaskCompleted(Int64 taskId);
        void UpdateTaskCompleted(Int64 taskId);
        void RemoveTaskCompleted(Boolean removed);

        /// <summary>
        /// The preview image comes as a Base64 string, not raw bytes.
        /// </summary>
        void GetPrintPreviewCompleted(String b64picture);


        void RemovePrintTemplateCompleted(Boolean removed);
        void UpdatePrintTemplateCompleted(string templateId);
        void CreatePrintTemplateCompleted(string templateId);
    }
}
