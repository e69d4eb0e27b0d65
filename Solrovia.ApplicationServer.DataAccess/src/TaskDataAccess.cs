using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using Solrovia.ApplicationServer.Common;
using Solrovia.Exceptions;
using Solrovia.ResourceManagement;
using Solrovia.Server;
using System.Configuration;
namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Provide task data access functionality.
    /// </summary>
    [CLSCompliant(false)]
    public class TaskDataAccess : DataAccessBaseMain
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TaskDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transaction">The existing transaction.</param>
        public TaskDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionString">The connection String</param>
        public TaskDataAccess(string connectionString)
            : base(connectionString)
        {
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Returns a single task
        /// </summary>
        /// <param name="key">The unique ID of the task being returned</param>
        /// <param name="temporaryTask">Return a temporary task</param>
        /// <returns>A DataSet containing the task and task parameters</returns>
        public DataSet GetTask(Guid key, bool temporaryTask)
        {
            // The null start value is never returned: the call either assigns a result or the
            // catch throws.
            DataSet task = null;

            try
            {
                // Positional arguments must match the stored procedure's parameter order: key,
                // then the temporary flag.
                task = this.ExecuteSpParamsDataSet("dbo.GetTask", key, temporaryTask);
            }
            catch (SqlException exception)
            {
                // Any SqlException is wrapped with a localized message; the original stays as the
                // inner exception.
                throw new SolroviaException(ResourceManager.GetString("Task_Error_LoadingTask"), exception);
            }

            return task;
        }

        /// <summary>
        /// Returns all the tasks from the database matching the filter criteria
        /// </summary>
        /// <param name="filterParameters">The filterParameters field contains:
        /// 1) name: the name filter
        /// 2) scheduledFromDate: the scheduled from date filter
        /// 3) scheduledToDate: the scheduled to date filter
        /// 4) regionFilter: the region filter
        /// </param>
        /// <returns>A list of tasks</returns>
        public DataTable GetTasks(object[] filterParameters)
        {
            // This empty DataSet and its Locale are replaced by the call's result, so the Locale
            // setting does not reach the returned table.
            DataSet securityDataSet = new DataSet();
            securityDataSet.Locale = CultureInfo.CurrentCulture;

            try
            {
                // The array must hold a string, two DateTimes and a bool in this order, or the
                // casts throw InvalidCastException before the database is called. A short array
                // throws IndexOutOfRangeException.
                securityDataSet = this.ExecuteSpParamsDataSet("dbo.GetTasks", (string)filterParameters[0], (DateTime)filterParameters[1], (DateTime)filterParameters[2], (bool)filterParameters[3]);
            }
            catch (SqlException exception)
            {
                throw new SolroviaException(ResourceManager.GetString("Task_Error_FilteringTasks"), exception);
            }

            // Only the first result table is returned; any further result sets from the procedure
            // are dropped.
            return securityDataSet.Tables[0];
        }

        /// <summary>
        /// Gets all tasks.
        /// </summary>
        /// <param name="includeDisabled">if set to <c>true</c> [include disabled].</param>
        /// <returns></returns>
        public DataSet GetAllTasks(Boolean includeDisabled)
        {
            // This empty DataSet is replaced by the procedure's result; only the try block's
            // assignment reaches the caller.
            DataSet securityDataSet = new DataSet();
            securityDataSet.Locale = CultureInfo.CurrentCulture;

            try
            {
                // Unlike GetTasks, the whole DataSet is returned, so callers can read every result
                // set.
                securityDataSet = this.ExecuteSpParamsDataSet("dbo.GetAllTasks", includeDisabled);
            }
            catch (SqlException exception)
            {
                throw new SolroviaException(ResourceManager.GetString("Task_Error_GetAllTasks"), exception);
            }

            return securityDataSet;
        }

        /// <summary>
        /// Saves the task.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="uniqueKey">The unique key.</param>
        /// <param name="name">The name.</param>
        /// <param name="taskType">Type of the task.</param>
        /// <param name="taskRepeatType">Type of the task repeat.</param>
        /// <param name="taskRepeatMonth">The task repeat month.</param>
        /// <param name="taskRepeatDay">The task repeat day.</param>
        /// <param name="taskRepeatDayOfWeek">The task repeat day of week.</param>
        /// <param name="selectedDayTypes">The selected day types.</param>
        /// <param name="scheduledDateTime">The scheduled date time.</param>
        /// <param name="useLocalTime">if set to <c>true</c> [use local time].</param>
        /// <param name="taskStatus">The task status.</param>
        /// <param name="regionId">The region id.</param>
        /// <param name="isDisabled">if set to <c>true</c> [is disabled].</param>
        /// <param name="lastErrorMessage">The last error message.</param>
        /// <param name="stackTrace">The stack trace.</param>
        /// <param name="parameterSourceXml">The parameter source XML.</param>
        /// <param name="version">The version.</param>
        public int SaveTask(int id, Guid uniqueKey, string name, string taskType,
            string taskRepeatType, byte taskRepeatMonth,
            byte taskRepeatDay, DayOfWeek taskRepeatDayOfWeek,
            ArrayList selectedDayTypes, DateTime scheduledDateTime, Boolean useLocalTime,
            string taskStatus, int regionId, bool isDisabled,
            string lastErrorMessage, string stackTrace, string parameterSourceXml, int version)
        {
            // Forwards with temporaryTask set to false, so this overload always saves a permanent
            // task.
            return SaveTask(id, uniqueKey, name, taskType, taskRepeatType, taskRepeatMonth,
                taskRepeatDay, taskRepeatDayOfWeek, selectedDayTypes, scheduledDateTime, useLocalTime,
                taskStatus, regionId, isDisabled, lastErrorMessage, stackTrace, parameterSourceXml, version, false);
        }

        /// <summary>
        /// Save the given task into the repository
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="uniqueKey">The unique key.</param>
        /// <param name="name">The name.</param>
        /// <param name="taskType">Type of the task.</param>
        /// <param name="taskRepeatType">Type of the task repeat.</param>
        /// <param name="taskRepeatMonth">The task repeat month.</param>
        /// <param name="taskRepeatDay">The task repeat day.</param>
        /// <param name="taskRepeatDayOfWeek">The task repeat day of week.</param>
        /// <param name="selectedDayTypes">The selected day types.</param>
        /// <param name="scheduledDateTime">The scheduled date time.</param>
        /// <param name="useLocalTime">if set to <c>true</c> [use local time].</param>
        /// <param name="taskStatus">The task status.</param>
        /// <param name="regionId">The region id.</param>
        /// <param name="isDisabled">if set to <c>true</c> [is disabled].</param>
        /// <param name="lastErrorMessage">The last error message.</param>
        /// <param name="stackTrace">The stack trace.</param>
        /// <param name="parameterSourceXml">The parameter source XML.</param>
        /// <param name="version">The version.</param>
        /// <param name="temporaryTask">if set to <c>true</c> [temporary task].</param>
        /// <returns></returns>
        public int SaveTask(int id, Guid uniqueKey, string name, string taskType,
            string taskRepeatType, byte taskRepeatMonth,
            byte taskRepeatDay, DayOfWeek taskRepeatDayOfWeek,
            ArrayList selectedDayTypes, DateTime scheduledDateTime, Boolean useLocalTime,
            string taskStatus, int regionId, bool isDisabled,
            string lastErrorMessage, string stackTrace, string parameterSourceXml, int version,
            bool temporaryTask)
        {
            int saveResult = 0;

            try
            {
                // The day type list is sent as one XML string, for example ids 1 and 3 become
                // <SelectedDayTypes><DayType><DayTypeId>1</DayTypeId></DayType><DayType><DayTypeId>3</DayTypeId></DayType></SelectedDayTypes>.
                // The last five arguments are audit data: UTC time, caller identity, two action
                // names and the object type name, all in the procedure's positional order.
                saveResult = this.ExecuteSpParamsT<int>("dbo.SaveTask",
                    id, uniqueKey, name, taskType,
                    taskRepeatType, taskRepeatMonth,
                    taskRepeatDay, taskRepeatDayOfWeek, getDayTypesXml(selectedDayTypes), scheduledDateTime, useLocalTime,
                    taskStatus, regionId, isDisabled,
                    lastErrorMessage, stackTrace, parameterSourceXml, version, temporaryTask,
                    DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.InsertUpdate),
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Saved),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Task));
            }
            catch (SqlException exception)
            {
                // Error numbers 50006, 50016, 50017 and 50022 are raised by the procedure and
                // mapped to localized messages; any other number becomes an
                // InvalidOperationException.
                if (exception.Number == 50006)
                {
                    // 50006 signals that the stored version differs from the one passed in,
                    // meaning someone else changed the task.
                    throw new SolroviaException(ResourceManager.GetString("Task_Error_ModifiedTask_Edit"), exception);
                }
                else if (exception.Number == 50016)
                {
                    throw new SolroviaException(ResourceManager.GetString("Task_Error_CantSaveRunningTask"), exception);
                }
                else if (exception.Number == 50017)
                {
                    throw new SolroviaException(ResourceManager.GetString("Task_Error_CantDeleteRunningTask"), exception);
                }
                else if (exception.Number == 50022)
                {
                    // The duplicate message template takes the task name as its only placeholder.
                    string _duplicateErrorMsg = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Task_Error_Duplicate"), name);
                    throw new SolroviaException(_duplicateErrorMsg, exception);
                }
                else
                {
                    throw new InvalidOperationException(exception.Message, exception);
                }

            }

            return saveResult;
        }

        /// <summary>
        /// Delete the given task from the repository
        /// </summary>
        /// <param name="deleteParameters">The deleteParameters field is a three element array containing:
        /// 1) The uniqueKey of the task that is to be deleted
        /// 2) The current revision number of the task that is to be deleted
        /// 3) A flag to tell us whether we should cascade delete tasks that are children of the id task
        /// </param>
        public bool DeleteTask(object[] deleteParameters)
        {
            try
            {
                // The array must hold a Guid, an int version and a bool cascade flag in this
                // order, or the casts throw before the call.
                this.ExecuteSpParamsVoid("dbo.DeleteTask",
                    (Guid)deleteParameters[0], (int)deleteParameters[1], (bool)deleteParameters[2],
                    DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Deleted),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Task));
            }
            catch (SqlException exception)
            {
                // 50006 means the version passed no longer matches; 50017 means the task is
                // running and cannot be deleted.
                if (exception.Number == 50006)
                {
                    throw new SolroviaException(ResourceManager.GetString("Task_Error_ModifiedTask_Delete"), exception);
                }
                else if (exception.Number == 50017)
                {
                    throw new SolroviaException(ResourceManager.GetString("Task_Error_CantDeleteRunningTask"), exception);
                }
                else
                {
                    throw new InvalidOperationException(exception.Message, exception);
                }
            }

            // Always true when it returns; every failure path throws instead.
            return true;
        }

        /// <summary>
        /// Sets the task status.
        /// </summary>
        /// <param name="uniqueKey">The unique key.</param>
        /// <param name="status">The status.</param>
        /// <param name="lastErrorMessage">The last error message.</param>
        /// <param name="stackTrace">The stack trace.</param>
        public void SetTaskStatus(Guid uniqueKey, string status, string lastErrorMessage, string stackTrace)
        {
            // No catch here, so SqlException reaches the caller unwrapped.
            this.ExecuteSpParamsVoid("SetTaskStatus", uniqueKey, status, lastErrorMessage, stackTrace,
                DateTime.UtcNow,
                Thread.CurrentPrincipal.Identity.Name,
                Enum.GetName(typeof(AuditActionType), AuditActionType.Saved),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Task));
        }

        /// <summary>
        /// Returns all Tasks defined in the database.
        /// </summary>
        public DataTable GetAvailableTasks()
        {
            DataSet availableTasksDataSet = null;


            // 30 is the command timeout in seconds.
            availableTasksDataSet = this.ExecuteScriptDataSet("dbo.GetAvailableTasks", 30);

            return availableTasksDataSet.Tables[0];

        }

        /// <summary>
        /// Executes the database backup.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="transactionLogOnly">if set to <c>true</c> [transaction log only].</param>
        /// <param name="overwrite">if set to <c>true</c> [overwrite].</param>
        /// <param name="userId">The user id.</param>
        /// <param name="password">The password.</param>
        public void ExecuteDatabaseBackup(string destination, bool transactionLogOnly, bool overwrite, string userId, string password)
        {
            try
            {
                // Quote the identifiers and literals used in the backup script.
                string databaseName = "[" + getDatabaseName().Replace("]", "]]") + "]";
                // Single quotes are doubled so the path stays inside the string literal; a null
                // destination becomes an empty path.
                string safeDestination = (destination ?? string.Empty).Replace("'", "''");

                // Set up the database.
                string backupString = "";
                // A full backup writes to destination plus .bak, a log backup to destination plus
                // .log.
                if(!transactionLogOnly)
                {
                    backupString += " BACKUP DATABASE " + databaseName + " TO DISK = '" + safeDestination + ".bak'";
                    if (overwrite)
                    {
                        // INIT overwrites existing backup sets in the file; NOINIT appends to
                        // them.
                        backupString += " WITH NOFORMAT, INIT";
                    }
                    else
                    {
                        backupString += " WITH NOFORMAT, NOINIT";
                    }
                }
                else
                {
                    backupString += " BACKUP LOG " + databaseName + " TO DISK = '" + safeDestination + ".log'";
                    if(overwrite)
                    {
                        backupString += " WITH INIT";
                    }
                    else
                    {
                        backupString += " WITH NOINIT";
                    }
                }


                string connectionString = string.Empty;
                // Any Integrated Security entry is forced to false so the given user id and
                // password are used instead of the process identity.
                string[] connectionParameters = this.ConnectionString.Split(';');

                for(int i = 0; i < connectionParameters.Length; i++)
                {
                    if (connectionParameters[i].Contains("Integrated Security")) connectionParameters[i] = "Integrated Security=false";

                    connectionString += connectionParameters[i] + ";";
                }

                // The builder sets user id and password as escaped keywords, so characters such as
                // ; in the password cannot split the connection string.
                SqlConnectionStringBuilder credentialBuilder = new SqlConnectionStringBuilder(connectionString);
                credentialBuilder.UserID = userId ?? string.Empty;
                credentialBuilder.Password = password ?? string.Empty;
                connectionString = credentialBuilder.ConnectionString;

                // Runs on its own connection, outside any transaction this instance holds; 600 is
                // the timeout in seconds.
                DataAccessHelpers.ExecuteScriptVoid(connectionString, backupString, 600);

            }
            catch (SqlException exception)
            {
                throw new InvalidOperationException(exception.Message, exception);
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Builds the day type XML sent to dbo.SaveTask. A null list throws; an empty list yields
        /// just the empty root element. Every element must be a boxed int or the loop cast throws.
        /// </summary>
        private static string getDayTypesXml(ArrayList selectedDayTypes)
        {
            TextWriter textWriter = new StringWriter(CultureInfo.InvariantCulture);
            XmlTextWriter writer = new XmlTextWriter(textWriter);
            writer.WriteStartElement("SelectedDayTypes");
            foreach (int dayTypeId in selectedDayTypes)
            {
                writer.WriteStartElement("DayType");
                writer.WriteElementString("DayTypeId", dayTypeId.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            // The text is read before Close, while the underlying writer is still open.
            string dayTypeXmlList = textWriter.ToString();
            writer.Close();
            return dayTypeXmlList;
        }

        /// <summary>
        /// Gets the name of the database.
        /// </summary>
        /// <returns></returns>
        private string getDatabaseName()
        {
            string databaseName = string.Empty;

            // Get the initial catalog from connection string.
            SqlConnectionStringBuilder sqlConnection = 
                new SqlConnectionStringBuilder();
            // Only the initial catalog is read; an absent catalog gives an empty name.
            sqlConnection.ConnectionString = this.ConnectionString;

            databaseName = sqlConnection.InitialCatalog;

            return databaseName;
        }
        #endregion
    }
}
