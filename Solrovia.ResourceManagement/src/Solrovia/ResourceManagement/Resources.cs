/*
 * Returns localized text through static read-only string properties. Each getter passes one fixed
 * key and the shared resourceCulture to ResourceManager.GetString and returns the result
 * unchanged. No property stores what it reads, so every access does a fresh lookup, and a change
 * to resourceCulture takes effect on the next read with no reset step. The properties do not
 * depend on each other and can be read in any order. They share only ResourceManager and
 * resourceCulture, both members of this partial class. Each key literal is spelled the same as its
 * property name, and the literal, not the C# identifier, is what must match an entry in the
 * resource table.
 */
using System.Resources;

namespace Solrovia.ResourceManagement
{
    #region Resources
    namespace Properties.Resources
    {
        public partial class Resources
        {
            /// <summary>
            /// Because a nested namespace Properties.Resources wraps the class, its full name is
            /// Solrovia.ResourceManagement.Properties.Resources.Resources, and callers must qualify
            /// it or import that namespace. The Task_DisplayName_ keys start the list. There are
            /// eight of them: Region, ScheduledDate, ScheduledTime, Site, Status, TaskRepeatType,
            /// TaskSubtype and UseLocalTime. Each one follows the same get-only pattern with no
            /// setter and no backing field.
            /// </summary>
            public static string Task_DisplayName_Region 
            {
                get 
                { 
                    // GetString with an explicit culture searches that culture first, then its
                    // parent cultures, then the neutral resources. When resourceCulture is null,
                    // it uses the current thread's UI culture instead. For example, with
                    // resourceCulture set to fr-CA the search order is fr-CA, then fr, then
                    // invariant, and the first table that holds "Task_DisplayName_Region" supplies
                    // the text. If no table holds the key, the call returns null rather than
                    // throwing.
                    return ResourceManager.GetString("Task_DisplayName_Region", resourceCulture);
                }
            }

            /// <summary>
            /// The key is a string literal, so renaming the property does not change which resource
            /// entry is read. The reverse is different: if the literal is edited and no resource
            /// entry is renamed to match, this getter starts returning null, and the compiler does
            /// not catch it.
            /// </summary>
            public static string Task_DisplayName_ScheduledDate 
            {
                get 
                { 
                    // Key matching is case-sensitive unless the manager's IgnoreCase flag is set.
                    // So an entry stored as "task_displayname_scheduleddate" would not satisfy
                    // this lookup, and the getter would return null.
                    return ResourceManager.GetString("Task_DisplayName_ScheduledDate", resourceCulture);
                }
            }
            
            /// <summary>
            /// Each read is a new lookup. A caller that keeps the returned string holds the text of
            /// whatever culture was in effect at that moment. A caller that reads the property
            /// again gets the text for the current resourceCulture.
            /// </summary>
            public static string Task_DisplayName_ScheduledTime 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_DisplayName_ScheduledTime", resourceCulture);
                }
            }
            
            /// <summary>
            /// Every key in this class is a non-null constant literal, so the null-name argument
            /// check inside GetString can never fail when called from these getters.
            /// </summary>
            public static string Task_DisplayName_Site 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_DisplayName_Site", resourceCulture);
                }
            }
            
            /// <summary>
            /// This display-name key is separate from the Task_Enum_TaskStatus_ and
            /// Task_Grid_ColTitle_TaskStatus keys further down. All three resolve independently, so
            /// changing the text of one does not change the others.
            /// </summary>
            public static string Task_DisplayName_Status 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_DisplayName_Status", resourceCulture);
                }
            }
            
            /// <summary>
            /// TaskRepeatType text can come from three separate keys in this class: this one,
            /// Task_Grid_ColTitle_TaskRepeatType, and TaskRecurrence_DisplayName_RepeatType.
            /// Changing the wording in one place leaves the other two as they are.
            /// </summary>
            public static string Task_DisplayName_TaskRepeatType 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_DisplayName_TaskRepeatType", resourceCulture);
                }
            }
            
            /// <summary>
            /// This key returns a single label for the subtype field as a whole. The individual
            /// subtype names come from the TaskSubtype_ keys near the end of the class, which are a
            /// separate set of entries.
            /// </summary>
            public static string Task_DisplayName_TaskSubtype 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_DisplayName_TaskSubtype", resourceCulture);
                }
            }
            
            /// <summary>
            /// Returns the resource text as is. The getter does not interpret or convert it, so any
            /// meaning of UseLocalTime lies entirely with the code that displays or reads the
            /// string.
            /// </summary>
            public static string Task_DisplayName_UseLocalTime 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_DisplayName_UseLocalTime", resourceCulture);
                }
            }
            
            /// <summary>
            /// The Task_Enum_ExecutionConsoleReturnCode_ group has six keys: Failed,
            /// InvalidNumberOfArguments, InvalidTemporaryTaskValue, InvalidUniqueKey, Success and
            /// UnknownError. Nothing in this class ties these properties to enum values or numeric
            /// codes. Supporting a new code therefore needs both a new property here and a new
            /// resource entry with the same key.
            /// </summary>
            public static string Task_Enum_ExecutionConsoleReturnCode_Failed 
            {
                get 
                { 
                    // If this key is missing from every culture table, the getter returns null. A
                    // caller that concatenates the result gets no text for it, while a caller that
                    // passes null as the format argument to string.Format gets an
                    // ArgumentNullException.
                    return ResourceManager.GetString("Task_Enum_ExecutionConsoleReturnCode_Failed", resourceCulture);
                }
            }
            
            public static string Task_Enum_ExecutionConsoleReturnCode_InvalidNumberOfArguments 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ExecutionConsoleReturnCode_InvalidNumberOfArguments", resourceCulture);
                }
            }
            
            public static string Task_Enum_ExecutionConsoleReturnCode_InvalidTemporaryTaskValue 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ExecutionConsoleReturnCode_InvalidTemporaryTaskValue", resourceCulture);
                }
            }
            
            public static string Task_Enum_ExecutionConsoleReturnCode_InvalidUniqueKey 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ExecutionConsoleReturnCode_InvalidUniqueKey", resourceCulture);
                }
            }
            
            /// <summary>
            /// The properties are ordered by key, case-insensitively, which is why Success comes
            /// after InvalidUniqueKey. Their position in the class has no effect at run time, so a
            /// new property can go anywhere, but keeping this order makes keys easy to find.
            /// </summary>
            public static string Task_Enum_ExecutionConsoleReturnCode_Success 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ExecutionConsoleReturnCode_Success", resourceCulture);
                }
            }
            
            /// <summary>
            /// Same lookup as the rest of the group. With no matching entry in any culture,
            /// UnknownError itself resolves to null, just like any other missing key.
            /// </summary>
            public static string Task_Enum_ExecutionConsoleReturnCode_UnknownError 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ExecutionConsoleReturnCode_UnknownError", resourceCulture);
                }
            }
            
            /// <summary>
            /// The Task_Enum_ReportOutputFilenameFilter_ group has four keys: All, Excel, Image and
            /// Pdf. The getter does not validate or build the text. Whatever syntax a consumer
            /// expects in a filter string must already be present in the resource entry.
            /// </summary>
            public static string Task_Enum_ReportOutputFilenameFilter_All 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ReportOutputFilenameFilter_All", resourceCulture);
                }
            }
            
            /// <summary>
            /// Separate key from Task_Enum_ReportOutputFormat_Excel below. The filter text and the
            /// format label can differ, and no code keeps them in step.
            /// </summary>
            public static string Task_Enum_ReportOutputFilenameFilter_Excel 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ReportOutputFilenameFilter_Excel", resourceCulture);
                }
            }
            
            public static string Task_Enum_ReportOutputFilenameFilter_Image 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ReportOutputFilenameFilter_Image", resourceCulture);
                }
            }
            
            /// <summary>
            /// The resource entry is returned exactly as stored, so changing how a Pdf filter reads
            /// means editing the resource entry, not this getter.
            /// </summary>
            public static string Task_Enum_ReportOutputFilenameFilter_Pdf 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ReportOutputFilenameFilter_Pdf", resourceCulture);
                }
            }
            
            /// <summary>
            /// The Task_Enum_ReportOutputFormat_ group has three keys: Excel, Image and Pdf. That
            /// is the filter group above minus All. No code in this class links a format to its
            /// filter entry.
            /// </summary>
            public static string Task_Enum_ReportOutputFormat_Excel 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ReportOutputFormat_Excel", resourceCulture);
                }
            }
            
            public static string Task_Enum_ReportOutputFormat_Image 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ReportOutputFormat_Image", resourceCulture);
                }
            }
            
            public static string Task_Enum_ReportOutputFormat_Pdf 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_ReportOutputFormat_Pdf", resourceCulture);
                }
            }
            
            /// <summary>
            /// The Task_Enum_TaskFilterType_ group has six keys: AllTasks, DateRange, Failed,
            /// Running, Successful and Today. The Task_FilterType_ToolTip_ group further down uses
            /// the same six suffixes under different keys, and nothing enforces that the two groups
            /// keep the same members.
            /// </summary>
            public static string Task_Enum_TaskFilterType_AllTasks 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskFilterType_AllTasks", resourceCulture);
                }
            }
            
            /// <summary>
            /// A label only. It is not tied to Task_Error_Filter_ToDateFromDate; the two are
            /// independent resource entries.
            /// </summary>
            public static string Task_Enum_TaskFilterType_DateRange 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskFilterType_DateRange", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskFilterType_Failed 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskFilterType_Failed", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskFilterType_Running 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskFilterType_Running", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskFilterType_Successful 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskFilterType_Successful", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskFilterType_Today 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskFilterType_Today", resourceCulture);
                }
            }
            
            /// <summary>
            /// The Task_Enum_TaskRepeatType_ group has seven keys: Daily, DayType, Monthly,
            /// OnceOnly, TimeSpan, Weekly and Yearly. They are listed alphabetically, not in any
            /// enum order, so this sequence says nothing about the values of any related enum.
            /// </summary>
            public static string Task_Enum_TaskRepeatType_Daily 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskRepeatType_Daily", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskRepeatType_DayType 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskRepeatType_DayType", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskRepeatType_Monthly 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskRepeatType_Monthly", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskRepeatType_OnceOnly 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskRepeatType_OnceOnly", resourceCulture);
                }
            }
            
            /// <summary>
            /// The suffix TimeSpan here is only part of a key string. The getter returns text and
            /// does not create or parse a System.TimeSpan.
            /// </summary>
            public static string Task_Enum_TaskRepeatType_TimeSpan 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskRepeatType_TimeSpan", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskRepeatType_Weekly 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskRepeatType_Weekly", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskRepeatType_Yearly 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskRepeatType_Yearly", resourceCulture);
                }
            }
            
            /// <summary>
            /// The Task_Enum_TaskStatus_ group has five keys: Canceled, Failed, None, Running and
            /// Successful. The Task_Execute_ group further down uses the same five suffixes under
            /// its own keys, so the two sets of text can be worded differently.
            /// </summary>
            public static string Task_Enum_TaskStatus_Canceled 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskStatus_Canceled", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskStatus_Failed 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskStatus_Failed", resourceCulture);
                }
            }
            
            /// <summary>
            /// Like every key here, None is looked up as an entry. If the entry is missing, the
            /// getter returns null rather than an empty string.
            /// </summary>
            public static string Task_Enum_TaskStatus_None 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskStatus_None", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskStatus_Running 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskStatus_Running", resourceCulture);
                }
            }
            
            public static string Task_Enum_TaskStatus_Successful 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Enum_TaskStatus_Successful", resourceCulture);
                }
            }
            
            /// <summary>
            /// Task_Error_ keys return message text only, never an exception object. If an entry
            /// contains placeholders, the caller must fill them. Passing a null result from a
            /// missing key to string.Format as the format throws ArgumentNullException, so a new
            /// error key needs its resource entry added at the same time.
            /// </summary>
            public static string Task_Error_AlreadyRunning 
            {
                get 
                { 
                    // No formatting or trimming is applied. The caller receives exactly the text
                    // stored for the resolved culture, including any leading or trailing
                    // whitespace.
                    return ResourceManager.GetString("Task_Error_AlreadyRunning", resourceCulture);
                }
            }
            
            public static string Task_Error_BlankName 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_BlankName", resourceCulture);
                }
            }
            
            public static string Task_Error_BlankRdlcFilename 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_BlankRdlcFilename", resourceCulture);
                }
            }
            
            public static string Task_Error_BlankSender 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_BlankSender", resourceCulture);
                }
            }
            
            public static string Task_Error_BlankSmtpServer 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_BlankSmtpServer", resourceCulture);
                }
            }
            
            public static string Task_Error_CantDeleteRunningTask 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_CantDeleteRunningTask", resourceCulture);
                }
            }
            
            public static string Task_Error_CantSaveRunningTask 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_CantSaveRunningTask", resourceCulture);
                }
            }
            
            public static string Task_Error_DeletingTask 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_DeletingTask", resourceCulture);
                }
            }
            
            /// <summary>
            /// Duplicate is a single fixed key. It carries no count or name, so any detail about
            /// which item is duplicated must be added by the caller.
            /// </summary>
            public static string Task_Error_Duplicate 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_Duplicate", resourceCulture);
                }
            }
            
            public static string Task_Error_ErrorsFound 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_ErrorsFound", resourceCulture);
                }
            }
            
            /// <summary>
            /// The ordering is case-insensitive by key. Filter_ToDateFromDate comes before
            /// FilteringTasks because '_' sorts before 'i'. Both are separate entries.
            /// </summary>
            public static string Task_Error_Filter_ToDateFromDate 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_Filter_ToDateFromDate", resourceCulture);
                }
            }
            
            public static string Task_Error_FilteringTasks 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_FilteringTasks", resourceCulture);
                }
            }
            
            public static string Task_Error_GetAllTasks 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_GetAllTasks", resourceCulture);
                }
            }
            
            public static string Task_Error_InvalidAppServerRdlcFilename 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_InvalidAppServerRdlcFilename", resourceCulture);
                }
            }
            
            public static string Task_Error_InvalidEmailList 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_InvalidEmailList", resourceCulture);
                }
            }
            
            public static string Task_Error_InvalidFileNameFormat 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_InvalidFileNameFormat", resourceCulture);
                }
            }
            
            public static string Task_Error_InvalidPrinter 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_InvalidPrinter", resourceCulture);
                }
            }
            
            public static string Task_Error_InvalidTaskId 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_InvalidTaskId", resourceCulture);
                }
            }
            
            public static string Task_Error_InvalidTaskVersionNumber 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_InvalidTaskVersionNumber", resourceCulture);
                }
            }
            
            public static string Task_Error_LoadingTask 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_LoadingTask", resourceCulture);
                }
            }
            
            public static string Task_Error_MissingFileNameExtension 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_MissingFileNameExtension", resourceCulture);
                }
            }
            
            /// <summary>
            /// ModifiedTask_Delete and ModifiedTask_Edit are two keys that differ only in their
            /// final segment. Each resolves on its own, so one can be present for a culture while
            /// the other falls back to a parent culture.
            /// </summary>
            public static string Task_Error_ModifiedTask_Delete 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_ModifiedTask_Delete", resourceCulture);
                }
            }
            
            public static string Task_Error_ModifiedTask_Edit 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_ModifiedTask_Edit", resourceCulture);
                }
            }
            
            /// <summary>
            /// The case-insensitive order puts NoDayTypes before NonUncOutputFilename and
            /// NonUncRdlcFilename, and NoRegion after them, because d, n and r sort in that order
            /// once case is ignored. Task_Info_NoDayTypes further down is a different key with the
            /// same final segment.
            /// </summary>
            public static string Task_Error_NoDayTypes 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_NoDayTypes", resourceCulture);
                }
            }
            
            /// <summary>
            /// The two NonUnc keys differ only in OutputFilename versus RdlcFilename. Each needs
            /// its own resource entry, and filling one does not supply the other.
            /// </summary>
            public static string Task_Error_NonUncOutputFilename 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_NonUncOutputFilename", resourceCulture);
                }
            }
            
            public static string Task_Error_NonUncRdlcFilename 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_NonUncRdlcFilename", resourceCulture);
                }
            }
            
            public static string Task_Error_NoRegion 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_NoRegion", resourceCulture);
                }
            }
            
            /// <summary>
            /// ScheduledDate appears as the final segment of three keys: Task_DisplayName_,
            /// Task_Error_ and Task_Grid_ColTitle_. Each getter reads only its own entry.
            /// </summary>
            public static string Task_Error_ScheduledDate 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_ScheduledDate", resourceCulture);
                }
            }
            
            public static string Task_Error_SiteNumber 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_SiteNumber", resourceCulture);
                }
            }
            
            public static string Task_Error_UnknownCommandType 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Error_UnknownCommandType", resourceCulture);
                }
            }
            
            /// <summary>
            /// The Task_Execute_ group has five keys: Canceled, Failed, None, Running and
            /// Successful. They mirror the Task_Enum_TaskStatus_ suffixes, but the keys are
            /// distinct, so a culture table can translate one group and leave the other to fall
            /// back.
            /// </summary>
            public static string Task_Execute_Canceled 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Execute_Canceled", resourceCulture);
                }
            }
            
            public static string Task_Execute_Failed 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Execute_Failed", resourceCulture);
                }
            }
            
            public static string Task_Execute_None 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Execute_None", resourceCulture);
                }
            }
            
            public static string Task_Execute_Running 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Execute_Running", resourceCulture);
                }
            }
            
            public static string Task_Execute_Successful 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Execute_Successful", resourceCulture);
                }
            }
            
            /// <summary>
            /// The Task_FilterType_ToolTip_ group has six keys matching the
            /// Task_Enum_TaskFilterType_ suffixes. If a filter type is added to one group without
            /// the other, the missing key returns null for every culture.
            /// </summary>
            public static string Task_FilterType_ToolTip_AllTasks 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_FilterType_ToolTip_AllTasks", resourceCulture);
                }
            }
            
            public static string Task_FilterType_ToolTip_DateRange 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_FilterType_ToolTip_DateRange", resourceCulture);
                }
            }
            
            public static string Task_FilterType_ToolTip_Failed 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_FilterType_ToolTip_Failed", resourceCulture);
                }
            }
            
            public static string Task_FilterType_ToolTip_Running 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_FilterType_ToolTip_Running", resourceCulture);
                }
            }
            
            public static string Task_FilterType_ToolTip_Successful 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_FilterType_ToolTip_Successful", resourceCulture);
                }
            }
            
            public static string Task_FilterType_ToolTip_Today 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_FilterType_ToolTip_Today", resourceCulture);
                }
            }
            
            /// <summary>
            /// Task_Grid_ColFormat_Date and Task_Grid_ColFormat_Time return their entries as
            /// stored. The getter does not check that the text is a usable format pattern, so an
            /// invalid pattern only shows up where a caller applies it.
            /// </summary>
            public static string Task_Grid_ColFormat_Date 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColFormat_Date", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColFormat_Time 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColFormat_Time", resourceCulture);
                }
            }
            
            /// <summary>
            /// The Task_Grid_ColTitle_ group has fourteen keys: Id, IsDisabled, LastErrorMessage,
            /// PropertyObject, RegionId, ScheduledDate, ScheduledTime, TaskName, TaskRepeatType,
            /// TaskStatus, TaskType, TimeZoneName, UniqueKey and Version. Each is a plain lookup
            /// with no link to any column index or data field.
            /// </summary>
            public static string Task_Grid_ColTitle_Id 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_Id", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_IsDisabled 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_IsDisabled", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_LastErrorMessage 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_LastErrorMessage", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_PropertyObject 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_PropertyObject", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_RegionId 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_RegionId", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_ScheduledDate 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_ScheduledDate", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_ScheduledTime 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_ScheduledTime", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_TaskName 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_TaskName", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_TaskRepeatType 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_TaskRepeatType", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_TaskStatus 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_TaskStatus", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_TaskType 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_TaskType", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_TimeZoneName 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_TimeZoneName", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_UniqueKey 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_UniqueKey", resourceCulture);
                }
            }
            
            public static string Task_Grid_ColTitle_Version 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_ColTitle_Version", resourceCulture);
                }
            }
            
            /// <summary>
            /// A single key, read the same way as the column titles. The getter applies no
            /// per-culture logic beyond the manager's fallback search.
            /// </summary>
            public static string Task_Grid_FormTitle 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Grid_FormTitle", resourceCulture);
                }
            }
            
            /// <summary>
            /// Separate from Task_Error_NoDayTypes. The two can hold different text, and a caller
            /// chooses which one to read.
            /// </summary>
            public static string Task_Info_NoDayTypes 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Info_NoDayTypes", resourceCulture);
                }
            }
            
            /// <summary>
            /// Returns the question text only. Whether it contains a placeholder for the item being
            /// deleted depends on the resource entry, and any substitution is left to the caller.
            /// </summary>
            public static string Task_Question_ConfirmDelete 
            {
                get 
                { 
                    return ResourceManager.GetString("Task_Question_ConfirmDelete", resourceCulture);
                }
            }
            
            /// <summary>
            /// TaskRecurrence_ keys begin here. Category_Recurrence is a single entry. The
            /// Description_ and DisplayName_ sets that follow each have five keys with the same
            /// suffixes: Day, DayOfWeek, DayTypes, Month and RepeatType.
            /// </summary>
            public static string TaskRecurrence_Category_Recurrence 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_Category_Recurrence", resourceCulture);
                }
            }
            
            /// <summary>
            /// Description and display-name entries for the same suffix are separate keys. If
            /// TaskRecurrence_DisplayName_Day is present and TaskRecurrence_Description_Day is
            /// missing, the description getter returns null while the display-name getter still
            /// returns text.
            /// </summary>
            public static string TaskRecurrence_Description_Day 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_Description_Day", resourceCulture);
                }
            }
            
            public static string TaskRecurrence_Description_DayOfWeek 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_Description_DayOfWeek", resourceCulture);
                }
            }
            
            public static string TaskRecurrence_Description_DayTypes 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_Description_DayTypes", resourceCulture);
                }
            }
            
            public static string TaskRecurrence_Description_Month 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_Description_Month", resourceCulture);
                }
            }
            
            public static string TaskRecurrence_Description_RepeatType 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_Description_RepeatType", resourceCulture);
                }
            }
            
            /// <summary>
            /// This starts the five TaskRecurrence_DisplayName_ keys. Each pairs by suffix with a
            /// TaskRecurrence_Description_ key above, and the pairing exists only in the names.
            /// </summary>
            public static string TaskRecurrence_DisplayName_Day 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_DisplayName_Day", resourceCulture);
                }
            }
            
            public static string TaskRecurrence_DisplayName_DayOfWeek 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_DisplayName_DayOfWeek", resourceCulture);
                }
            }
            
            public static string TaskRecurrence_DisplayName_DayTypes 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_DisplayName_DayTypes", resourceCulture);
                }
            }
            
            public static string TaskRecurrence_DisplayName_Month 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_DisplayName_Month", resourceCulture);
                }
            }
            
            public static string TaskRecurrence_DisplayName_RepeatType 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskRecurrence_DisplayName_RepeatType", resourceCulture);
                }
            }
            
            /// <summary>
            /// The TaskSubtype_ group runs from AlarmEventReport to VaultCommand. Each property
            /// returns the text for one subtype name. Nothing here maps a subtype value to its
            /// property, so adding a subtype needs a property, a resource entry and whatever caller
            /// code picks the property.
            /// </summary>
            public static string TaskSubtype_AlarmEventReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_AlarmEventReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_AlarmModeChangeReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_AlarmModeChangeReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_AreaCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_AreaCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardAccessReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardAccessReport", resourceCulture);
                }
            }
            
            /// <summary>
            /// CardBlockedExpiredNotProgrammedReport is its own key, separate from
            /// CardBlockedReport, CardExpiredReport and CardNotProgrammedReport. Its text does not
            /// come from combining those three.
            /// </summary>
            public static string TaskSubtype_CardBlockedExpiredNotProgrammedReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardBlockedExpiredNotProgrammedReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardBlockedReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardBlockedReport", resourceCulture);
                }
            }
            
            /// <summary>
            /// CardDuplicatedPrintedNumberReport and DuplicatedPrintedNoReport are two unrelated
            /// keys. Editing the text of one leaves the other unchanged.
            /// </summary>
            public static string TaskSubtype_CardDuplicatedPrintedNumberReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardDuplicatedPrintedNumberReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardExpiredInXDaysReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardExpiredInXDaysReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardExpiredReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardExpiredReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardholderDetailReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardholderDetailReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardholderInfoReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardholderInfoReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardholderLostStolenReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardholderLostStolenReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardholderValidDateReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardholderValidDateReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardNotProgrammedReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardNotProgrammedReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CardTempAccessInfoReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CardTempAccessInfoReport", resourceCulture);
                }
            }
            
            /// <summary>
            /// CommandInput here and InputCommand further down are different keys. Likewise,
            /// CommandOutput and OutputCommand are different keys and resolve separately.
            /// </summary>
            public static string TaskSubtype_CommandInput 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CommandInput", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CommandOutput 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CommandOutput", resourceCulture);
                }
            }
            
            public static string TaskSubtype_CommsAlarmReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_CommsAlarmReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_ControllerCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_ControllerCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_DatabaseBackup 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_DatabaseBackup", resourceCulture);
                }
            }
            
            public static string TaskSubtype_DatabaseTask 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_DatabaseTask", resourceCulture);
                }
            }
            
            public static string TaskSubtype_DeviceCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_DeviceCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_DoorCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_DoorCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_DoorControllerCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_DoorControllerCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_DuplicatedPrintedNoReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_DuplicatedPrintedNoReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_EgressCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_EgressCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_EventManagementReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_EventManagementReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_EventRealizedByOperatorReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_EventRealizedByOperatorReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_ExternalAlarmReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_ExternalAlarmReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_ExternalInternalCommsAlarmReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_ExternalInternalCommsAlarmReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_ExternalIsolateReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_ExternalIsolateReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_FloorGroupConfigurationReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_FloorGroupConfigurationReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_GlobalAccessGroupsReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_GlobalAccessGroupsReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_GlobalReaderGroupsReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_GlobalReaderGroupsReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_InputCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_InputCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_InternalAlarmReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_InternalAlarmReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_InternalIsolateReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_InternalIsolateReport", resourceCulture);
                }
            }
            
            /// <summary>
            /// IsolateReport is separate from ExternalIsolateReport and InternalIsolateReport. Each
            /// of the three reads only its own entry.
            /// </summary>
            public static string TaskSubtype_IsolateReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_IsolateReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_KeypadCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_KeypadCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_OperationBreakdownReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_OperationBreakdownReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_OperationLogReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_OperationLogReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_OperationStatisticReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_OperationStatisticReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_OutputAlarmReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_OutputAlarmReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_OutputCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_OutputCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_PoliceBookReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_PoliceBookReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_PoliceWarningReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_PoliceWarningReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_ReaderCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_ReaderCommand", resourceCulture);
                }
            }
            
            public static string TaskSubtype_RealEventReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_RealEventReport", resourceCulture);
                }
            }
            
            /// <summary>
            /// The five RemoteMaintenance keys are AllSitesReport, ExceptionReport,
            /// PeriodSummaryReport, SiteSummaryReport and TestSummaryReport. They share a prefix
            /// but nothing else, and each follows the same lookup and fallback rules.
            /// </summary>
            public static string TaskSubtype_RemoteMaintenanceAllSitesReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_RemoteMaintenanceAllSitesReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_RemoteMaintenanceExceptionReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_RemoteMaintenanceExceptionReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_RemoteMaintenancePeriodSummaryReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_RemoteMaintenancePeriodSummaryReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_RemoteMaintenanceSiteSummaryReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_RemoteMaintenanceSiteSummaryReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_RemoteMaintenanceTestSummaryReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_RemoteMaintenanceTestSummaryReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_ReplacedCardReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_ReplacedCardReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_SiteDetailReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_SiteDetailReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_SiteEventReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_SiteEventReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_SiteOutOfServiceReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_SiteOutOfServiceReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_SiteProvinceReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_SiteProvinceReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_StateCauseReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_StateCauseReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_StatisticByTerritoryReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_StatisticByTerritoryReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_SummaryAlarmFrequencyReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_SummaryAlarmFrequencyReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_TimeZoneReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_TimeZoneReport", resourceCulture);
                }
            }
            
            public static string TaskSubtype_TurnOperationReport 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_TurnOperationReport", resourceCulture);
                }
            }
            
            /// <summary>
            /// The last TaskSubtype_ key in sort order. A new subtype whose name sorts after
            /// VaultCommand would go here, although position has no effect on behavior.
            /// </summary>
            public static string TaskSubtype_VaultCommand 
            {
                get 
                { 
                    return ResourceManager.GetString("TaskSubtype_VaultCommand", resourceCulture);
                }
            }
            
            /// <summary>
            /// The TcpParameter_Description_ group has five keys: DefaultDataRetransPeriod,
            /// DefaultIdleTimeout, EmptyAckPacketSentTime, InitialRetransPeriod and
            /// NumberOfConnectionEstablishmentAttemps. These getters return description text only;
            /// they read no TCP settings or values.
            /// </summary>
            public static string TcpParameter_Description_DefaultDataRetransPeriod 
            {
                get 
                { 
                    return ResourceManager.GetString("TcpParameter_Description_DefaultDataRetransPeriod", resourceCulture);
                }
            }
            
            public static string TcpParameter_Description_DefaultIdleTimeout 
            {
                get 
                { 
                    return ResourceManager.GetString("TcpParameter_Description_DefaultIdleTimeout", resourceCulture);
                }
            }
            
            public static string TcpParameter_Description_EmptyAckPacketSentTime 
            {
                get 
                { 
                    return ResourceManager.GetString("TcpParameter_Description_EmptyAckPacketSentTime", resourceCulture);
                }
            }
            
            public static string TcpParameter_Description_InitialRetransPeriod 
            {
                get 
                { 
                    return ResourceManager.GetString("TcpParameter_Description_InitialRetransPeriod", resourceCulture);
                }
            }
            
            public static string TcpParameter_Description_NumberOfConnectionEstablishmentAttemps 
            {
                get 
                { 
                    // The key literal must match the resource entry character for character,
                    // including its exact spelling. Changing the spelling here or in the resource
                    // table alone makes the lookup miss, and the getter then returns null.
                    return ResourceManager.GetString("TcpParameter_Description_NumberOfConnectionEstablishmentAttemps", resourceCulture);
                }
            }
        }
    }
    #endregion
}
