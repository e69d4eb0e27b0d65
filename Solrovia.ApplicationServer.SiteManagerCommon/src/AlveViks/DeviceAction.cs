/*
 * Defines a macro action rule aimed at a device of the rule's site, with either a locker status or
 * a locker operation to apply. The two parameter properties clear each other when set to a
 * non-None value, so the grid shows at most one choice after each refresh. The nested converter
 * fills the device drop-down by asking the site's controller for node rows and keeping only one
 * hardware type. GetRuleMarkup renders the rule text, and ValidateData appends any missing-input
 * errors to Macro.ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class DeviceAction : MacroActionRule
    {
        private LockerStatusType lockerStatus;
        private LockerOperation lockerOperation;

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get { return OpenAlveVikType.Device; }
        }

        [LocDisplayName("CommandManagement_Device_ObjectId_DisplayName")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Device)]
        [TypeConverter(typeof(DeviceConverter))]
        public override long ObjectId
        {
            // The override only forwards to the base, so it can attach this rule's grid
            // attributes, including the spider-lock filtered converter.
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        [LocDisplayName("MacroRule_Display_LockerStatus")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("Macro_Enum_LockerStatusType_{0}")]
        [RefreshProperties(RefreshProperties.All)]
        public LockerStatusType LockerStatus
        {
            get { return lockerStatus; }
            // A non-None status resets the operation through its property; that setter then sees
            // None and stops, so the pair never recurses. Setting None here leaves the operation
            // as it was.
            set { lockerStatus = value; if (lockerStatus != LockerStatusType.None)LockerOperation = LockerOperation.None; }
        }

        [LocDisplayName("MacroRule_Display_LockerOperation")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("Macro_Enum_LockerOperation_{0}")]
        [RefreshProperties(RefreshProperties.All)]
        public LockerOperation LockerOperation
        {
            get { return lockerOperation; }
            // Mirrors the LockerStatus setter, so the two stay mutually exclusive whenever they
            // are edited through these properties.
            set { lockerOperation = value; if (lockerOperation != LockerOperation.None) LockerStatus = LockerStatusType.None; }
        }

        /// <summary>
        /// Supplies the device picker's standard values, which are display names mapped to device
        /// ids and rebuilt on every call.
        /// </summary>
        private class DeviceConverter : AlveVikOfSiteConverter
        {
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // Returns null, offering no list, when there is no grid context, the edited object
                // is not an IAlveVikProvider, or its AlveVik or that AlveVik's controller is
                // missing.
                if (context == null) return null;

                IAlveVikProvider owner = context.Instance as IAlveVikProvider;

                if (owner == null) return null;

                AlveVik instance = owner.GetAlveVik();

                if (instance == null || instance.Controller == null) return null;

                // The request is a binary-serialized object array holding the Device type and the
                // site id. The reply is a binary-serialized DataTable of that site's nodes.
                object[] deviceType = { OpenAlveVikType.Device, instance.SiteId };

                var detail = instance.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(deviceType));

                DataTable contentTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(detail);

                // The inherited List is emptied before refilling, so entries from an earlier call
                // or another site do not linger.
                List.Clear();

                // Keeps only rows whose HardwareType text equals the SolroviaSpiderLock enum name.
                var tableView = contentTable.AsEnumerable().Where(f => f.Field<string>("HardwareType") == HardwareType.SolroviaSpiderLock.ToString());

                foreach (DataRow row in tableView)
                {
                    // Expects LogicalId typed as int, ObjectName as string and Id as long, because
                    // the direct casts throw on any other type.
                    string name = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);
                    List.Add(name, (long)row["Id"]);
                }

                return new StandardValuesCollection(List.Values);
            }
        }

        /// <summary>
        /// Every branch uses the same start resource with two parameters: the object name, then the
        /// chosen parameter text, or null when neither is set. Status is tested first, so it wins
        /// if both fields ever held non-None values.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder sb = new StringBuilder();

            string name = GetObjectName();
            string resource = "MacroRule_Text_DeviceAction_Start";

            if (LockerStatus != LockerStatusType.None)
            {
                string status = GetPropertyString("LockerStatus");
                string str = GetResourceStringWithMarkupParameters(resource, startMarkup, endMarkup, new[] { name, status });
                sb.Append(str);
            }
            else if (LockerOperation != LockerOperation.None)
            {
                string operation = GetPropertyString("LockerOperation");
                string str = GetResourceStringWithMarkupParameters(resource, startMarkup, endMarkup, new[] { name, operation });
                sb.Append(str);
            }
            else
            {
                string str = GetResourceStringWithMarkupParameters(resource, startMarkup, endMarkup, new[] { name, null });
                sb.Append(str);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Both checks always run. A rule lacking both a device and a parameter therefore gets two
        /// lines in Macro.ErrorMessage, and the result is false if either check fails.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool result = true;

            string ruleType = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");

            if (ObjectId == 0)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectIdRequired", new[] { ruleType, order, objectType }) + Environment.NewLine;
                result = false;
            }

            if (LockerStatus == LockerStatusType.None && LockerOperation == LockerOperation.None)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneStateRequired", new[] { ruleType, order, objectType }) + Environment.NewLine;
                result = false;
            }
            return result;
        }
    }
}
