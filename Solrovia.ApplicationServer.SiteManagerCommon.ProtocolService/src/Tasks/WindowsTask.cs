/*
 * A task that runs a Windows command, built on TaskBase. The constructor marks the type and local
 * time, keeps the two controllers, creates the WindowsCommand parameter source from a type name,
 * and then picks a default region. Save validates first. On success it resets the status to
 * pending, clears the last error fields and passes the task to the scheduler controller.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.Interfaces;
using Solrovia.ApplicationServer.Common.Enums;
using Solrovia.Attributes;
using Solrovia.Exceptions;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Tasks
{
    [Serializable]

    public class WindowsTask : TaskBase
    {
        #region --- Construction ---
        /// <summary>
        /// Sets nothing, so both controllers and the parameter source stay unset until they are
        /// assigned.
        /// </summary>
        public WindowsTask()
        {
            // Used by deserialization
        }

        public WindowsTask(string fullSubtypeTypeName, 
            ISchedulerController scheduler, 
            ITimeScheduleController timeScheduler)
        {
            TaskType                = TaskType.WindowsTask;
            UseLocalTime            = true;

            SchedulerController     = scheduler;
            TimeScheduleController  = timeScheduler;

            // The parameter source is created before commonInit, which only touches the region.
            createParameterSource(fullSubtypeTypeName);
            commonInit();
        }
        #endregion


        #region --- IPropertyObject ---

        public override bool ValidateData()
        {
            return base.ValidateData();
        }
        #endregion --- IPropertyObject ---

        #region --- ISaveObject ---
        /// <summary>
        /// If validation fails it returns false and leaves the status and error fields as they
        /// were.
        /// </summary>
        public override bool Save()
        {
            bool saveOk = ValidateData();
            if (saveOk)
            {
                Status           = TaskStatus.Pending;  // Always start off in pending
                LastErrorMessage = string.Empty;        // Clear out the last error message
                LastException    = string.Empty;
                saveOk = SchedulerController.SaveTask(this);
            }
            return saveOk;
        }


        #endregion

        #region --- Methods ---

        private void createParameterSource(String fullTypeName)
        {
            // An empty name creates no parameter source and leaves Subtype unset.
            if (fullTypeName.Length > 0)
            {
                // Type.GetType resolves a name without an assembly only within the calling
                // assembly or mscorlib; an unknown name throws a SolroviaException.
                Type t = Type.GetType(fullTypeName);
                if (t == null)
                {
                    throw new SolroviaException("Unknown parameter source Type [" + fullTypeName + "] for Database Task.");
                }
                // Subtype gets the short type name, such as "WindowsCommand".
                Subtype = t.Name;
                // The resolved type must be WindowsCommand or derive from it, or the cast throws
                // InvalidCastException.
                ParameterSource = (WindowsCommand)Activator.CreateInstance(t);
            }
        }

        void commonInit()
        {
            // Picks a default only when no region is set and a time schedule controller is
            // available.
            if (RegionId == 0)
            {
                if (TimeScheduleController != null)
                {
                    DataTable   regionTable = TimeScheduleController.GetRegions(); 
                    // The region table must have at least one row, because row 0 is read before
                    // the loop.
                    DataRow     selectedRow = regionTable.Rows[0];
                    foreach (DataRow rw in regionTable.Rows)
                    {
                        // Keeps the row with the lowest Id; for example, ids 3, 1 and 7 give
                        // RegionId 1.
                        if ((int)rw["Id"] < (int)selectedRow["Id"])
                            selectedRow = rw;
                    }
                    RegionId = (int)selectedRow["Id"] ;
                }
            }
        }


        #endregion



        #region --- Properties ---

        /// <summary>
        /// Static name of the task type, readable without an instance.
        /// </summary>
        public static string TypeName { get { return "WindowsTask"; } }
        #endregion --- Properties ---
    }
}
