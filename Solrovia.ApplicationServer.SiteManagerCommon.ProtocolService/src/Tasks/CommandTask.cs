/*
 * Builds a command task from the full type name of a command class and saves it through the
 * scheduler controller. The constructor stores both controllers, then creates the command object
 * and records its base type name as Subtype, then fills in a default region. The controllers must
 * be set before that last step because it reads TimeScheduleController. Save validates first, and
 * only then resets the status and error fields and hands the task to SaveTask.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Security.Permissions;
using Solrovia.ApplicationServer.Common.Enums;
using Solrovia.ApplicationServer.Common.Interfaces;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.Exceptions;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Tasks
{
    /// <summary>
    /// Command task class
    /// </summary>
    [Serializable]
    public partial class CommandTask : TaskBase
    {
        /// <summary>
        /// These assemblies are searched first when resolving a command type name. They are loaded
        /// by name once, when the class is first initialized, so a load failure surfaces as a type
        /// initialization error.
        /// </summary>
        private static readonly Assembly[] typeAssemblies = new Assembly[] { Assembly.Load("Solrovia.ApplicationServer.Common") };

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public CommandTask() : base() { }//needed for serialisation

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fullSubtypeTypeName"></param>
        /// <param name="scheduler"></param>
        /// <param name="timeScheduler"></param>
        public CommandTask(string fullSubtypeTypeName, ISchedulerController scheduler, ITimeScheduleController timeScheduler)
            : base()
        {
            this.TaskType = TaskType.Command;
            this.UseLocalTime = true;
            this.SchedulerController = scheduler;
            this.TimeScheduleController = timeScheduler;

            createParameterSource(fullSubtypeTypeName);
            commonInit();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Validates the task's parameters
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            return base.ValidateData();
        }


        /// <summary>
        /// Save the task definition
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            // Status and error fields are reset only after validation succeeds; a failed
            // validation returns false without calling SaveTask.
            bool result = this.ValidateData();
            if (result)
            {
                this.Status = TaskStatus.Normal;
                this.LastErrorMessage = string.Empty;
                this.LastException = string.Empty;
                result = this.SchedulerController.SaveTask(this);
            }
            return result;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Creates the command the task runs from its full type name, looked up among the command
        /// classes; the Subtype is the command's base type name, as for a loaded command task.
        /// </summary>
        private void createParameterSource(string fullTypeName)
        {
            // An empty name skips creation and leaves Subtype and ParameterSource as they were.
            if (fullTypeName.Length > 0)
            {
                Type t = null;
                foreach (Assembly assembly in typeAssemblies)
                {
                    // The ?? keeps the first match, so an earlier assembly wins when several
                    // define the same name.
                    t = t ?? assembly.GetType(fullTypeName);
                }

                // This is the fallback for names not found above; Type.GetType also resolves
                // assembly-qualified names.
                t = t ?? Type.GetType(fullTypeName);
                if (t == null)
                {
                    throw new SolroviaException("Unknown parameter source Type [" + fullTypeName + "] for Command Task.");
                }

                // Subtype is the immediate base class name, e.g. a class derived directly from B
                // gets Subtype "B".
                Subtype = t.BaseType.Name;
                // Activator.CreateInstance needs a public parameterless constructor, and the
                // created object must implement IParameterSource or the cast throws
                // InvalidCastException.
                ParameterSource = (IParameterSource)Activator.CreateInstance(t);
            }
        }

        private void commonInit()
        {
            // Only a task with no region yet (RegionId 0) gets a default, and only when a time
            // schedule controller is present.
            if (this.RegionId == 0)
            {
                if (TimeScheduleController != null)
                {
                    System.Data.DataTable timeSchedulerDataTable = TimeScheduleController.GetRegions();
                    // The scan starts from the first row, so the regions table must have at least
                    // one row. The loop keeps the row with the smallest Id, e.g. Ids 5, 2, 9 give
                    // RegionId 2.
                    System.Data.DataRow minIdDataRow = timeSchedulerDataTable.Rows[0];
                    foreach (System.Data.DataRow row in timeSchedulerDataTable.Rows)
                    {
                        if ((int)row["Id"] < (int)minIdDataRow["Id"])
                            minIdDataRow = row;
                    }
                    this.RegionId = (int)minIdDataRow["Id"];
                }
            }
        }
        #endregion
    }
}
