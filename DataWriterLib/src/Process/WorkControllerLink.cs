/*
 * Holds a stored link that ties a work controller to a task identifier and a trigger. By default
 * it fires after a successful record encode and overwrites state. Cloning copies the settings and
 * clones the controller. FormatTaskName expands placeholders in a task name from field values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DataWriter.DbLayer;
using DataWriterSelfUILib;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataWriterLib.Process
{
    [DataContract]
    public class WorkControllerLink : DWObject<WorkControllerLink>
    {
        public WorkControllerLink()
            : base(null)
        {
            Trigger = WorkControllerLinkTrigger.AfterRecordEncodeSuccess;
            StateBehavior = WorkControllerStateBehavior.Overwrite;
        }

        [DataMember]
        public WorkControllerLinkTrigger Trigger { get; set; }
        [DataMember]
        public WorkControllerStateBehavior StateBehavior { get; set; }
        [DataMember]
        public virtual WorkController WorkController { get; set; }
        [DataMember]
        public long TaskIdentifier { get; set; }
        [DataMember]
        public string ClientTaskName { get; set; }

        public override string ToString()
        {
            // For example, a local controller linked to task 5 shows "Local (5 -
            // AfterRecordEncodeSuccess)". ClientTaskName and StateBehavior are not shown.
            var s = "Not configured";
            if (WorkController != null)
            {
                s = WorkController.ToString();
                s += string.Format(" ({0} - {1})", TaskIdentifier,
                Trigger);
            }
            return s;
        }

        #region Clone
        /// <summary>
        /// For a local controller, the cloned controller is an uninitialized instance, as
        /// LocalWorkController.Clone shows.
        /// </summary>
        public override object Clone()
        {
            var c = new WorkControllerLink();
            Clone(c);
            return c;
        }

        /// <summary>
        /// Copies the link settings and a clone of the work controller, if one is set.
        /// </summary>
        public override void Clone(object copy)
        {
            (copy as WorkControllerLink).Trigger = Trigger;
            (copy as WorkControllerLink).StateBehavior = StateBehavior;
            (copy as WorkControllerLink).TaskIdentifier = TaskIdentifier;
            (copy as WorkControllerLink).ClientTaskName = ClientTaskName;
            (copy as WorkControllerLink).WorkController = WorkController == null ? null : WorkController.Clone() as WorkController;
        }

        /// <summary>
        /// Returns one or two names. The first replaces both %key% and $key$ placeholders. The
        /// second first strips every %letters-or-digits% token and then replaces $key$.
        /// Placeholders with no matching key stay in the first name.
        /// </summary>
        public static string[] FormatTaskName(string taskName, IDictionary<string, object> kvfields)
        {
            var sc = new List<string>();
            var staskName = taskName;
            // Stripping happens on the raw name, before values are inserted, so values are never
            // stripped.
            var srtaskName = Regex.Replace(taskName, @"\%[0-9a-zA-Z]*\%", "");
            if (kvfields != null)
                foreach (var kv in kvfields)
                {
                    staskName = staskName.Replace(string.Format("%{0}%", kv.Key),
                        FieldHelper.GetFieldStringValue(kv.Value));
                    staskName = staskName.Replace(string.Format("${0}$", kv.Key),
                        FieldHelper.GetFieldStringValue(kv.Value));
                    srtaskName = srtaskName.Replace(string.Format("${0}$", kv.Key),
                        FieldHelper.GetFieldStringValue(kv.Value));
                }
            sc.Add(staskName);
            // For example, "T-%id%-$site$" with values whose strings are 7 and A gives "T-7-A" and
            // "T--A". When both names are equal, only one is returned.
            if (staskName != srtaskName)
            {
                sc.Add(srtaskName);
            }
            return sc.ToArray();
        }
        #endregion //clone

    }
}
