/*
 * Holds an alarm role's settings and its area assignments, which are kept as rows of a DataTable.
 * ValidateData runs its checks in a fixed order and stops at the first failure, putting a
 * localized message into ErrorMessage. The order is: a name is present, at least one area row
 * exists, and then rows whose areas share a parent agree on AlarmUserType and on ActivityBitMask.
 * The two agreement checks use Controller to turn each AlveVikId into an Area. When Controller is
 * null they pass without reading any rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.Common;
using System.Data;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlarmUsers
{
    [Serializable]
    public class AlarmRole
    {
        /// <summary>
        /// NonSerialized, so a deserialized role has a null controller until Controller is set
        /// again; until then both agreement checks pass.
        /// </summary>
        [NonSerialized]
        IAlveVikController controller;

        public int RoleId{get;set;}

        public String Name { get; set; }

        public String Description { get; set; }

        public bool NormalRoleType { get; set; }

        public TimeSpan TemporaryStartTime { get; set; }

        public TimeSpan TemporaryEndTime { get; set; }

        public TimeSpan TemporaryDuration { get; set; }

        public String TemporaryDays { get; set; }

        public bool TemporaryRoleDeleteAfterUse { get; set; }

        public DataTable AlarmRoleInArea { get; set; }

        public DateTime CreatedDate{ get; set; }

        public int Version { get; set; }

        public String ErrorMessage { get; set; }

        public IAlveVikController Controller { get { return controller; } set { controller = value; } }

        /// <summary>
        /// Empty table with the columns that the checks read. AlveVikId is long and
        /// ActivityBitMask Int64 because the checks unbox them with exactly those types; a DBNull
        /// there would throw.
        /// </summary>
        public static DataTable CreateRoleInAreaTable()
        {
            DataTable roleInAreaTable = new DataTable();
            roleInAreaTable.TableName = "RoleInArea";
            // Invariant culture makes string comparison and sorting on this table independent of
            // the machine's culture.
            roleInAreaTable.Locale = CultureInfo.InvariantCulture;
            roleInAreaTable.Columns.Add(new DataColumn("AlarmRoleId", typeof(int)));
            roleInAreaTable.Columns.Add(new DataColumn("AlveVikId", typeof(long)));
            roleInAreaTable.Columns.Add(new DataColumn("AlarmUserType", typeof(String)));
            roleInAreaTable.Columns.Add(new DataColumn("ActivityBitMask", typeof(Int64)));
            roleInAreaTable.Columns.Add(new DataColumn("StaffBitMask", typeof(Int64)));
            roleInAreaTable.Columns.Add(new DataColumn("VocabText", typeof(String)));
            // AcceptChanges leaves the new table with no pending row or schema changes.
            roleInAreaTable.AcceptChanges();
            return roleInAreaTable;
        }

        /// <summary>
        /// Only the first failing check sets ErrorMessage, and a passing call does not clear it.
        /// AlarmRoleInArea must be non-null whenever Name is set, or the row count throws.
        /// </summary>
        public Boolean ValidateData()
        {
            Boolean validationPass = true;
            if (String.IsNullOrEmpty(Name))
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_Error_AlarmRole_NoName");
                validationPass = false;
            }
            else if (AlarmRoleInArea.Rows.Count == 0)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_Error_AlarmRole_NoAreas");
                validationPass = false;
            }
            else if (!checkAlarmUserType())
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_Error_AlarmRole_AlarmUserTypeNotIndentical");
                validationPass = false;
            }
            else if (!checkActivity())
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_Error_AlarmRole_ActivityNotIndentical");
                validationPass = false;
            }
            return validationPass;
        }

       /// <summary>
       /// Groups rows by the parent id of their area. The first row seen for a parent fixes the
       /// expected value, and any later row under that parent with a different value fails.
       /// Example: areas 1 and 2 under parent 7 with "X" and "Y" give false. Rows under different
       /// parents may differ freely. The cast to Area throws if GetAlveVik returns another type.
       /// </summary>
       private Boolean checkAlarmUserType()
       {
            Boolean validationPass = true;
            if (Controller != null)
            {
                Dictionary<Int64, String> alarmUserType = new Dictionary<long, string>();
                foreach (DataRow alarmRole in AlarmRoleInArea.Rows)
                {
                    Area area = (Area)Controller.GetAlveVik((long)alarmRole["AlveVikId"]);
                    if (!alarmUserType.ContainsKey(area.ParentId))
                    {
                        alarmUserType.Add(area.ParentId, (String)alarmRole["AlarmUserType"]);
                    }
                    else
                    {
                        // Both sides are typed String, so this compares text values, not
                        // references.
                        if (alarmUserType[area.ParentId] != (String)alarmRole["AlarmUserType"])
                        {
                            validationPass = false;
                            break;
                        }
                    }
                }
            }
            return validationPass;
        }

        /// <summary>
        /// Same grouping as checkAlarmUserType, applied to ActivityBitMask. The Int64 unbox needs
        /// the column to hold Int64 exactly, so a DBNull or int value throws InvalidCastException.
        /// </summary>
        private Boolean checkActivity()
        {
            Boolean validationPass = true;
            if (Controller != null)
            {
                Dictionary<Int64, Int64> activityBitMask = new Dictionary<long, Int64>();
                foreach (DataRow alarmRole in AlarmRoleInArea.Rows)
                {
                    Area area = (Area)Controller.GetAlveVik((long)alarmRole["AlveVikId"]);
                    if (!activityBitMask.ContainsKey(area.ParentId))
                    {
                        activityBitMask.Add(area.ParentId, (Int64)alarmRole["ActivityBitMask"]);
                    }
                    else
                    {
                        // The whole mask must be equal. Masks 3 and 1 under the same parent fail
                        // even though they share a bit.
                        if (activityBitMask[area.ParentId] != (Int64)alarmRole["ActivityBitMask"])
                        {
                            validationPass = false;
                            break;
                        }
                    }
                }
            }
            return validationPass;
        }
       
    }
}
