namespace Solrovia.ApplicationServer.Common.Interfaces
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.ApplicationServer.Common.Enums;
    using Solrovia.Threading;
    using IO = System.IO;
    using Attributes;
    using Reporting.Core.Enums;

    /// <summary>
    /// Abstraction of all the SchedulerController classes
    /// </summary>
    /// <example>
    /// This example shows how to create an implementation.
    /// <code lang="C#">
    /// public class SampleClass : ISchedulerController
    /// {
    ///   public event EventHandler&lt;GenericEventArgs&lt;System.Guid&gt;&gt; TaskExecuted;
    /// 
    ///   public ICollection&lt;string&gt; TaskFilterTypes
    ///   {
    ///     get { return null; }
    ///   }
    /// 
    ///   public DateTime EarliestFilterDate
    ///   {
    ///     get { return DateTime.Now; }
    ///   }
    /// 
    ///   public DateTime LatestFilterDate
    ///   {
    ///     get { return DateTime.Now; }
    ///   }
    /// 
    ///   public ITask CreateNewTask(TaskType type, string fullSubtypeTypeName)
    ///   {
    ///     return null;
    ///   }
    /// 
    ///   public ITask GetTask(System.Guid key)
    ///   {
    ///     return null;
    ///   }
    /// 
    ///   public DataTable GetTasks(TaskFilterType filterType, DateTime dateFrom, DateTime? dateTo)
    ///   {
    ///     return null;
    ///   }
    /// 
    ///   public bool SaveTask(ITask task)
    ///   {
    ///     return true;
    ///   }
    /// 
    ///   public bool DeleteTask(System.Guid key, int version)
    ///   {
    ///     return true;
    ///   }
    /// 
    ///   public void ExecuteTask(ITask task)
    ///   {
    ///   }
    /// 
    ///   public void ExecuteTask(System.Guid uniqueKey)
    ///   {
    ///   }
    /// 
    ///   public void CancelTask(System.Guid key)
    ///   {
    ///   }
    /// 
    ///   public SortedList&lt;string, Type&gt; GetReportTaskSubtypes()
    ///   {
    ///     return null;
    ///   }
    /// 
    /// 
    ///   public SortedList&lt;string, Type&gt; GetCommandTaskParentTypes()
    ///   {
    ///     return null;
    ///   }
    /// 
    /// 
    ///   public SortedList&lt;string, Type&gt; GetDatabaseTaskSubtypes()
    ///   {
    ///     return null;
    ///   }
    /// 
    /// 
    ///   public SortedList&lt;string, Type&gt; GetAllTaskSubtypes()
    ///   {
    ///     return null;
    ///   }
    /// 
    ///   public SortedList&lt;string, string&gt; GetNetworkComputerNames()
    ///   {
    ///     return null;
    ///   }
    /// 
    /// 
    ///   public SortedList&lt;string, string&gt; GetMachineShares(string machine)
    ///   {
    ///     return null;
    ///   }
    /// 
    /// 
    ///   public SortedList&lt;string, FileSystemInfo&gt; GetDirectoryContents(string path)
    ///   {
    ///     return null;
    ///   }
    /// 
    /// 
    ///   public Dictionary&lt;string, SortedList&lt;string, FileSystemInfo&gt;&gt; GetFilteredDirectoryContents(string path, ReportOutputFilenameFilter filter, bool singleDirectory)
    ///   {
    ///     return null;
    ///   }
    /// 
    /// 
    ///   public SortedList&lt;string, string&gt; GetPrinters()
    ///   {
    ///     return null;
    ///   }
    /// 
    /// 
    ///   public bool IsPrinterValid(string printer)
    ///   {
    ///     return true;
    ///   }
    /// 
    ///   public DataTable GetModeList()
    ///   {
    ///     return null;
    ///   }
    /// 
    ///   public DataTable GetAlarmCategoryList()
    ///   {
    ///     return null;
    ///   }
    /// 
    ///   public DataTable GetCardStatusList()
    ///   {
    ///     return null;
    ///   }
    /// 
    ///   public DataTable GetCardTransactionStatusList()
    ///   {
    ///     return null;
    ///   }
    /// 
    ///   public DataTable GetSiteGroupList()
    ///   {
    ///     return null;
    ///   }
    /// }
    /// </code>
    /// </example>
    [CLSCompliant(true)]
    public interface ISchedulerController
    {
        /// <summary>
        /// Occurs when a task has been executed.
        /// </summary>
        event EventHandler<GenericEventArgs<Guid>> TaskExecuted;

        /// <summary>
        /// Gets a list of available task filtering types
        /// </summary>
        ICollection<string> TaskFilterTypes { get; }

        /// <summary>
        /// Gets a date time object that represents the earliest date for filtering added tasks on the task manager.
        /// </summary>
        /// <value>
        /// The workstation date time object.
        /// </value>
        DateTime EarliestFilterDate { get; }

        /// <summary>
        /// Gets a date time object that represents the latest date for filtering added tasks on the task manager.
        /// </summary>
        /// <value>
        /// The workstation later date time object.
        /// </value>
        DateTime LatestFilterDate { get; }

        /// <summary>
        /// Creates a new task of specified type
        /// </summary>
        /// <param name="type">The type of task to create</param>
        /// <param name="fullSubtypeTypeName">Full type name of the subtype task</param>
        /// <returns>Returns an ITask instance of the specified type</returns>
        ITask CreateNewTask(TaskType type, string fullSubtypeTypeName);

        /// <summary>
        /// Gets a task from the specified unique key
        /// </summary>
        /// <param name="key">The unique key of the task</param>
        /// <returns>An ITask instance if successful else null</returns>
        ITask GetTask(Guid key);

        /// <summary>
        /// Retrieves all tasks matching the specified filter
        /// </summary>
        /// <param name="filterType">The type of filtering required</param>
        /// <param name="dateFrom">The start date for date range filtering</param>
        /// <param name="dateTo">The to date for date range filtering.
        /// Set to null if no end date required for date range filtering</param>
        /// <returns>A DataTable containing a list of tasks</returns>
        DataTable GetTasks(TaskFilterType filterType, DateTime dateFrom, DateTime? dateTo);

        /// <summary>
        /// Saves the specified task to the database
        /// </summary>
        /// <param name="task">The task to save</param>
        /// <returns>True if successful else false</returns>
        bool SaveTask(ITask task);

        /// <summary>
        /// Deletes the specified task from the database
        /// </summary>
        /// <param name="key">The unique key of the task to delete</param>
        /// <param name="version">The version of the task to delete</param>
        /// <returns>True if successful else false</returns>
        bool DeleteTask(Guid key, int version);

        /// <summary>
        /// Executes the specified task asynchronously
        /// </summary>
        /// <param name="task">The task that should be executed</param>
        void ExecuteTask(ITask task);

        /// <summary>
        /// Executes a task in the database in sender workflow
        /// </summary>
        /// <param name="uniqueKey">The unique Id of the task</param>
        void ExecuteTask(Guid uniqueKey);

        /// <summary>
        /// Cancels the specified task
        /// </summary>
        /// <param name="key">The unique key of the task to cancel</param>
        void CancelTask(Guid key);

        /// <summary>
        /// Scans the loaded assemblies for report task classes
        /// </summary>
        /// <returns>A list of the report task types to appear in the gui</returns>
        SortedList<string, Type> GetReportTaskSubtypes();

        /// <summary>
        /// Scans the loaded assemblies for command task classes
        /// </summary>
        /// <returns>A list of the command task types to appear in the gui</returns>
        SortedList<string, Type> GetCommandTaskParentTypes();

        /// <summary>
        /// Scans the loaded assemblies for database task classes
        /// </summary>
        /// <returns>A list of the database task types to appear in the gui</returns>
        SortedList<string, Type> GetDatabaseTaskSubtypes();

        /// <summary>
        /// Scans the loaded assemblies for all types which are assignable from ISchedulerTask
        /// </summary>
        /// <returns>A list of the task types to appear in the gui</returns>
        SortedList<string, Type> GetAllTaskSubtypes();

        /// <summary>
        /// Gets the network computer names.
        /// </summary>
        /// <returns>
        /// The computer names of all computers on the network
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        SortedList<string, string> GetNetworkComputerNames();
        
        /// <summary>
        /// Gets the machine shares.
        /// </summary>
        /// <param name="machine">The machine.</param>
        /// <returns>
        /// The names of all the shares for the machine
        /// </returns>
        SortedList<string, string> GetMachineShares(string machine);
        
        /// <summary>
        /// Gets the directory contents.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>
        /// All directories and files for the specified path
        /// </returns>
        SortedList<string, IO.FileSystemInfo> GetDirectoryContents(string path);

        /// <summary>
        /// Gets the filtered directory contents.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="singleDirectory">if set to <c>true</c> [single directory].</param>
        /// <returns>A collection of files filtered by output type</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        Dictionary<string, SortedList<string, IO.FileSystemInfo>> GetFilteredDirectoryContents(
            string path,
            ReportOutputFilenameFilter filter,
            bool singleDirectory);

        /// <summary>
        /// Gets a list with available printers
        /// </summary>
        /// <returns>A list with printer names</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        SortedList<string, string> GetPrinters();

        /// <summary>
        /// Determines whether the specified printer is valid printer.
        /// </summary>
        /// <param name="printer">The printer.</param>
        /// <returns>
        ///   <c>true</c> if the specified printer is valid; otherwise, <c>false</c>.
        /// </returns>
        bool IsPrinterValid(string printer);

        /// <summary>
        /// Gets the mode list.
        /// </summary>
        /// <returns>
        /// list of different modes
        /// </returns>
        DataTable GetModeList();

        /// <summary>
        /// Gets the alarm category list.
        /// </summary>
        /// <returns>
        /// list of different alarm categories
        /// </returns>
        DataTable GetAlarmCategoryList();

        /// <summary>
        /// Gets the card status list.
        /// </summary>
        /// <returns>
        /// list of different card statuses
        /// </returns>
        DataTable GetCardStatusList();

        /// <summary>
        /// Gets the card transaction status list.
        /// </summary>
        /// <returns>
        /// list of different card transaction statuses
        /// </returns>
        DataTable GetCardTransactionStatusList();

        /// <summary>
        /// Gets the site group list.
        /// </summary>
        /// <returns>
        /// list of different site groups
        /// </returns>
        DataTable GetSiteGroupList();
    }
}
