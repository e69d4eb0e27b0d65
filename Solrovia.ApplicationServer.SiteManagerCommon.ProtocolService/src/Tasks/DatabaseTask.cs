/*
 * Defines a database task that builds its parameter source from a type name, picks a default
 * region and saves itself through the scheduler controller, plus three type converters used when
 * task properties are edited. Each converter keeps a dictionary from localized display text, read
 * from ResourceManager, to the value that is stored, and GetStandardValues rebuilds it on every
 * call. ConvertTo searches that dictionary by value to get the text, and ConvertFrom indexes it by
 * text to get the value. ConvertTo fills an empty dictionary itself but ConvertFrom does not, so
 * one of the first two must already have run on the same converter instance. Errors caught by the
 * converters go to the DisplayProvider of the edited object, which is cast to IPropertyObject for
 * that.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Tasks
{
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.Common.Enums;
    using Solrovia.ApplicationServer.Common.Interfaces;
    using Solrovia.ResourceManagement;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Cryptography;
    using Solrovia.Exceptions;

    /// <summary>
    /// Database Task derived from Time Scheduled Task
    /// </summary>
    [Serializable]
    public class DatabaseTask : TaskBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseTask() //required for default serialisation
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fullSubtypeTypeName"></param>
        /// <param name="scheduler"></param>
        /// <param name="timeScheduler"></param>
        public DatabaseTask(string fullSubtypeTypeName, ISchedulerController scheduler, ITimeScheduleController timeScheduler)
        {
            // New instances start as a single task evaluated in local time. The parameterless
            // constructor leaves these and every other member at their defaults.
            TaskType = TaskType.SingleTask;
            UseLocalTime = true;
            // The controllers must be assigned before commonInit runs, because commonInit reads
            // TimeScheduleController to choose the default region.
            SchedulerController = scheduler;
            TimeScheduleController = timeScheduler;
            createParameterSource(fullSubtypeTypeName);
            commonInit();
        }

        /// <summary>
        /// Validate the Task for correctness
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            // Adds no checks of its own, so the result is exactly the base validation, which Save
            // uses as its gate.
            bool valid = base.ValidateData();

            return valid;
        }
        /// <summary>
        /// Save the Task
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            // Only a valid task is written. On failure the method returns false without touching
            // the status or calling the scheduler.
            bool result = ValidateData();
            if (result)
                {
                // Resets the run state so that a saved task shows as never run, with no error text
                // carried over from an earlier run.
                Status = TaskStatus.NeverRun;
                LastErrorMessage = string.Empty;
                LastException = string.Empty;
                //call the scheduler to store the data
                result = SchedulerController.SaveTask((Solrovia.Attributes.ITask)this);
            }

            // False when validation failed, otherwise whatever SaveTask reported.
            return result;
        }

        /// <summary>
        /// Create the ParameterSource from the full type name
        /// </summary>
        /// <param name="fullTypeName"></param>
        private void createParameterSource(string fullTypeName)
        {
            // An empty name leaves Subtype and ParameterSource unset. A null name fails here when
            // Length is read.
            if (fullTypeName.Length > 0)
            {
                // Type.GetType returns null for a name it cannot resolve; that case is turned into
                // a SolroviaException naming the type.
                Type t = Type.GetType(fullTypeName);

                if (t == null)
                {
                    throw new SolroviaException(
                        "Unknown parameter source Type [" +
                        fullTypeName +
                        "] for Database Task.");
                }
                // Subtype keeps only the short type name. For example, a resolved type
                // Some.Namespace.DatabaseBackup gives "DatabaseBackup". Type.GetType finds a name
                // without an assembly only in the calling assembly or the core library.
                Subtype = t.Name;
                // Activator.CreateInstance needs a public parameterless constructor. The cast
                // throws InvalidCastException when the resolved type is not a DatabaseBackup.
                ParameterSource = (DatabaseBackup)Activator.CreateInstance(t);
            }
        }

        /// <summary>
        /// Initial data for creating a new instance of this Task type
        /// </summary>
        private void commonInit()
        {
            // A default is chosen only while RegionId is still 0, so a nonzero region is kept.
            // Without a time schedule controller the region stays 0.
            if (RegionId == 0)
            {
                if (TimeScheduleController != null)
                {
                    // -- Get Default region id as the lowest id
                    DataTable regions = TimeScheduleController.GetRegions();
                    // The table must have at least one row, because Rows[0] is read before the
                    // loop. Each Id is unboxed as int, so the column must hold int values.
                    DataRow firstRow = regions.Rows[0];
                    // Keeps the row with the smallest Id. For example, with Ids 5, 2 and 9 the
                    // start is 5, then 2 replaces it and 9 does not, so RegionId becomes 2. On a
                    // tie the earlier row stays.
                    foreach (DataRow row in regions.Rows)
                    {
                        if ((int)row["Id"] < (int)firstRow["Id"])
                            firstRow = row;
                    }

                    RegionId = (int)firstRow["Id"];
                }
            }
        }

#region Public Properties
        /// <summary>
        /// Gets the name of the class type
        /// </summary>
        static public string TypeName
        {
            // Returns fixed text that does not depend on the Subtype set by createParameterSource.
            get { return "DatabaseBackup"; }
        }
#endregion
    }

    /// <summary>
    /// Class to convert task type to string
    /// </summary>
    public class TaskTypeConverter : StringConverter
    {
        /// <summary>
        /// Maps the localized display text of each subtype to its short type name. It lives as long
        /// as the converter instance, and GetStandardValues clears and refills it.
        /// </summary>
        private Dictionary<string, string> list = new Dictionary<string, string>();

        /// <summary>
        /// Get standard values supported 
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Tells the property editor to offer the list built by GetStandardValues.
            return true;
        }

        /// <summary>
        /// Get standard values 
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection collection = null;
            // context.Instance must be a TaskBase with a SchedulerController set. Otherwise the
            // dereference inside the try block fails and the general handler below catches it.
            TaskBase task = context.Instance as TaskBase;
            try
            {
                //always clear and rebuild the tasks list - used when editing local values
                list.Clear();
                //Get all the task subtypes in the scheduler
                SortedList<string, Type> processorList = task.SchedulerController.GetAllTaskSubtypes();
                // The key is the localized text for "TaskSubtype_" plus the short type name. When
                // two subtypes resolve to the same text, only the first is kept, so no duplicate
                // key exception is raised.
                foreach (KeyValuePair<string, Type> entry in processorList)
                {
                    string keyName = ResourceManager.GetString("TaskSubtype_" + entry.Value.Name);
                    if (!list.ContainsKey(keyName))
                    {
                        list.Add(ResourceManager.GetString("TaskSubtype_" + entry.Value.Name), entry.Value.Name);
                    }
                }

                // The standard values are the short type names, the dictionary values, and not the
                // display text. ConvertTo turns each one into its text for display.
                collection = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            
            // Null when building the list failed, after the error has been shown.
            return collection;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the editor accepts only the listed values, so free text is not
            // offered for storing.
            return true;
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // A string destination is always reported as supported. Any other destination is
                // left to StringConverter.
                if (destinationType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string saveValue = string.Empty;
            try
            {
                // The branch depends on the type of the value, not on destinationType. A string
                // value is treated as a short type name and translated to its display text.
                if (value is string)
                {
                    // Builds the table on the first conversion, so values can be shown before the
                    // dropdown has ever been opened.
                    if (list.Count == 0 )GetStandardValues(context);
                    foreach (KeyValuePair<string, string> item in list)
                    {
                        // CompareTo is a culture-sensitive comparison, and the first match wins.
                        // For example, "DatabaseBackup" returns the text stored under
                        // "TaskSubtype_DatabaseBackup". A name with no entry leaves string.Empty.
                        if (item.Value.CompareTo(value as string) == 0)
                        {
                            saveValue = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // A value that is not a string goes through StringConverter, and its result is
                    // cast to string.
                    saveValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            // Only NotSupportedException is caught in this method. Other exceptions reach the
            // caller.
            return saveValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // Strings are accepted as input. ConvertFrom reads them as display text.
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;

        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {

                if (value is string)
                {
                    // Reverse lookup from display text to short type name. The table is not
                    // rebuilt here, so GetStandardValues or ConvertTo must have filled it first.
                    // Unknown or empty-table text throws KeyNotFoundException, which this handler
                    // does not catch.
                    result = list[value as string];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            // Null only when the base converter raised NotSupportedException.
            return result;


        }

    }    

    /// <summary>
    /// Class to convert status to string
    /// </summary>
    public class TaskStatusConverter : EnumConverter
    {
        /// <summary>
        /// Maps the localized display text of each status to its TaskStatus value, and
        /// GetStandardValues rebuilds it.
        /// </summary>
        Dictionary<string, TaskStatus> list = new Dictionary<string, TaskStatus>();

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="type"></param>
        public TaskStatusConverter(Type type) : base(type) { }
        /// <summary>
        /// GetStandardValuesSupported
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Get possible standard values
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection collection = null;
            try
            {
                //always clear and rebuild the tasks list - used when editing local values
                list.Clear();

                // The resource key joins the prefix with the enum name, for example
                // "Task_Enum_TaskStatus_NeverRun". If two statuses resolve to the same text,
                // Dictionary.Add throws, the general handler shows the error and the method
                // returns null.
                list.Add(ResourceManager.GetString("Task_Enum_TaskStatus_" + TaskStatus.NeverRun), TaskStatus.NeverRun);
                list.Add(ResourceManager.GetString("Task_Enum_TaskStatus_" + TaskStatus.Incomplete), TaskStatus.Incomplete);
                list.Add(ResourceManager.GetString("Task_Enum_TaskStatus_" + TaskStatus.InProgress), TaskStatus.InProgress);
                list.Add(ResourceManager.GetString("Task_Enum_TaskStatus_" + TaskStatus.Complete), TaskStatus.Complete);
                
                // The standard values are the four enum values themselves. The display text is
                // produced later by ConvertTo.
                collection = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return collection;
        }

        /// <summary>
        /// GetExclusive.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Restricts the editor to the four listed statuses.
            return true;
        }

        /// <summary>
        /// Can convert to a string from TaskStatus.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // Returns true for TaskStatus itself. Every other destination, string included, is
                // decided by the base EnumConverter.
                if (destinationType == typeof(TaskStatus))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        /// <summary>
        /// Convert from a TaskStatus to Path string.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string saveValue = string.Empty;
            try
            {
                // Only a string destination with a TaskStatus value uses the localized table.
                // Anything else goes to EnumConverter, and the result is cast to string.
                if (destinationType == typeof(string) && value is TaskStatus)
                {
                    // Fills the table on demand, so a status can be displayed before the list has
                    // been requested.
                    if (list.Count == 0) GetStandardValues(context);
                    foreach (KeyValuePair<string, TaskStatus> item in list)
                    {
                        // Enum equality picks the entry. For example, Complete returns the text
                        // stored under "Task_Enum_TaskStatus_Complete". A status that is not one
                        // of the four listed returns string.Empty.
                        if (item.Value == (TaskStatus)value)
                        {
                            saveValue = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    saveValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return saveValue;
        }

        /// <summary>
        /// Can convert from a string.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // Strings are accepted as input and read as localized status text by ConvertFrom.
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        /// <summary>
        /// Convert from a string to a TaskStatus.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                if (value is string)
                {
                    // Looks up the boxed TaskStatus for the display text without refilling the
                    // table. The table must already be built, and unknown text throws
                    // KeyNotFoundException, which is not caught here.
                    result = list[value as string];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

    }

    /// <summary>
    /// Class to convert repeat type to string
    /// </summary>
    public class TaskRepeatTypeConverter : EnumConverter
    {
        /// <summary>
        /// Maps the localized display text of each repeat type to its TaskRepeatType value, and
        /// GetStandardValues rebuilds it.
        /// </summary>
        Dictionary<string, TaskRepeatType> list = new Dictionary<string,TaskRepeatType>();

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="type"></param>
        public TaskRepeatTypeConverter(Type type) : base(type) { }
        /// <summary>
        /// GetStandardValuesSupported
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Get Possible standard Values
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection collection = null;
            try
            {
                //always clear and rebuild the tasks list - used when editing local values
                list.Clear();

                // Six entries are added, with keys such as "Task_Enum_TaskRepeatType_Hour". Text
                // shared by two repeat types makes Add throw, and the handler then shows the error
                // and returns null.
                list.Add(ResourceManager.GetString("Task_Enum_TaskRepeatType_" + TaskRepeatType.Hour), TaskRepeatType.Hour);
                list.Add(ResourceManager.GetString("Task_Enum_TaskRepeatType_" + TaskRepeatType.Daily), TaskRepeatType.Daily);
                list.Add(ResourceManager.GetString("Task_Enum_TaskRepeatType_" + TaskRepeatType.Weekly), TaskRepeatType.Weekly);
                list.Add(ResourceManager.GetString("Task_Enum_TaskRepeatType_" + TaskRepeatType.Monthly), TaskRepeatType.Monthly);
                list.Add(ResourceManager.GetString("Task_Enum_TaskRepeatType_" + TaskRepeatType.Yearly), TaskRepeatType.Yearly);
                list.Add(ResourceManager.GetString("Task_Enum_TaskRepeatType_" + TaskRepeatType.None), TaskRepeatType.None);
                
                // The standard values are the enum values. ConvertTo supplies their text.
                collection = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return collection;
        }

        /// <summary>
        /// GetExclusive
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Limits the editor to the six listed repeat types.
            return true;
        }


        /// <summary>
        /// Can convert to a string from TaskRepeatType.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // Returns true only for TaskRepeatType itself. String and all other destinations
                // defer to EnumConverter.
                if (destinationType == typeof(TaskRepeatType))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        /// <summary>
        /// Convert from a TaskRepeatType to Path string.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string saveValue = string.Empty;
            try
            {
                // Localized text is used only when converting a TaskRepeatType to string. Other
                // combinations use the base converter, and its result is cast to string.
                if (destinationType == typeof(string) && value is TaskRepeatType)
            {
                    // Fills the table on first use, in the same way as the status converter.
                    if (list.Count == 0) GetStandardValues(context);
                    foreach (KeyValuePair<string, TaskRepeatType> item in list)
                    {
                        // For example, Weekly returns the text stored under
                        // "Task_Enum_TaskRepeatType_Weekly". With no match the method returns
                        // string.Empty.
                        if (item.Value == (TaskRepeatType)value)
                        {
                            saveValue = item.Key;
                            break;
                        }
                    }
            }
            else
            {
                    saveValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return saveValue;
        }

        /// <summary>
        /// Can convert from a string.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // String input is accepted and translated by ConvertFrom.
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        /// <summary>
        /// Convert from a string to a TaskRepeatType.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                if (value is string)
                {
                    // Text to TaskRepeatType lookup that does not rebuild the table. It needs an
                    // earlier GetStandardValues or ConvertTo on this instance, and unknown text
                    // throws KeyNotFoundException past this handler.
                    result = list[value as string];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

    }


}
