/*
 * Provides shared members for event-based macro conditions: an event id, an optional trigger
 * object, and helpers that pick free event ids. AlarmEventIdsUsed and ReaderEventIdsUsed ask the
 * owning macro's controller for every macro of the same site. Each helper loads those macros one
 * by one and collects event ids from their conditions, skipping the current macro by LogicalId.
 * Each result maps an id to the formatted name of the first macro found using it. NextAlarmEventId
 * and NextReaderEventId return one past the highest collected id. AllowEventOnly decides from the
 * rule collection alone whether a rule set counts as a pure event macro.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.Common;
using VisualHint.SmartPropertyGrid;

using System.Linq;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    #region Macro Event Condition Rule
    /// <summary>
    /// Macro Event Condition Rule.
    /// </summary>
    [Serializable]
    public abstract class MacroEventConditionRule : MacroConditionRule
    {
        #region Properties

        /// <summary>
        /// Event number carried by the condition; zero is treated as unset, as EventIdSpecified
        /// shows.
        /// </summary>
        [LocDisplayName("MacroRule_Display_EventId")]
        [LocDescription("MacroRule_Description_EventId")]
        [LocCategory("Common_Category_Connection", 25)]
        [SortedProperty(25)]
        public virtual long EventId 
        {
            get; 
            set; 
        }

        /// <summary>
        /// Follows the XmlSerializer "Specified" convention, so EventId is omitted from the XML
        /// while it is zero.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public bool EventIdSpecified
        {
            get
            {
                return EventId != 0;
            }
        }

        /// <summary>
        /// Optional trigger object, chosen in the grid from objects of type TriggerObject on the
        /// site; zero means no trigger.
        /// </summary>
        [LocDisplayName("MacroRule_Display_TriggerId")]
        [LocDescription("MacroRule_Description_TriggerId")]
        [LocCategory("Common_Category_Connection", 27)]
        [SortedProperty(27)]
        [AlveVikType(OpenAlveVikType.TriggerObject)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        public virtual long TriggerId 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Shown in the grid as a switch: turning it off clears TriggerId to zero, while turning it
        /// on changes nothing until a trigger is chosen.
        /// </summary>
        [LocDisplayName("MacroRule_Display_TriggerSpecified")]
        [LocDescription("MacroRule_Description_TriggerSpecified")]
        [LocCategory("Common_Category_Connection", 26)]
        [SortedProperty(26)]
        [XmlIgnore()]
        public virtual bool TriggerIdSpecified 
        { 
            get 
            { 
                return TriggerId != 0; 
            }
            set
            {
                if (!value)
                {
                    TriggerId = 0;
                }
            }
        }
        #endregion

        #region Implementation

        #region Protected Methods

        /// <summary>
        /// True only when there is exactly one action and it is an event action, and the conditions
        /// are either a single condition or an area-linked pair.
        /// </summary>
        protected static bool AllowEventOnly(MacroRuleCollection rules)
        {
            bool ret = false;

            if (rules.Conditions.Count == 1)
            {
                ret = true;
            }
            else if (rules.Conditions.Count == 2)
            {
                // For a pair, the time-schedule condition may sit in either slot. If the first
                // slot holds one, the reversed layout is never tested.
                TimeScheduleCondition timeScheduleCondition = rules.Conditions[0] as TimeScheduleCondition;
                if (timeScheduleCondition != null)
                {
                    // Example: conditions [TimeSchedule with AlarmEvent set, AlarmEventType
                    // AreaCondition, AreaCondition 2; AreaCondition with Order 2] give true; a
                    // value of 3 instead of 2 gives false.
                    ret = timeScheduleCondition.AlarmEvent
                        && (timeScheduleCondition.AlarmEventType == AlarmEventType.AreaCondition)
                        && (timeScheduleCondition.AreaCondition == rules.Conditions[1].Order)
                        && (rules.Conditions[1] as AreaCondition != null);
                }
                else
                {
                    timeScheduleCondition = rules.Conditions[1] as TimeScheduleCondition;
                    if (timeScheduleCondition != null)
                    {
                        ret = timeScheduleCondition.AlarmEvent
                            && (timeScheduleCondition.AlarmEventType == AlarmEventType.AreaCondition)
                            && (timeScheduleCondition.AreaCondition == rules.Conditions[0].Order)
                            && (rules.Conditions[0] as AreaCondition != null);
                    }
                }
            }

            bool isEventAction = false;

            if ((rules.Actions.Count == 1) && rules.Actions[0].IsEventAction)
            {
                isEventAction = true;
            }

            bool result = ret && isEventAction;

            return result;
        }

        /// <summary>
        /// Collects alarm event ids used by other macros of the same site. Without an owning macro
        /// or controller, the result is an empty map.
        /// </summary>
        protected Dictionary<long, string> AlarmEventIdsUsed()
        {
            Dictionary<long, string> list = new Dictionary<long, string>();
            if (Macro == null || Macro.Controller == null)
                return list;
            //Get all Macro
            object[] paras = new object[] { OpenAlveVikType.MacroObject, Macro.SiteId };
            // The controller takes a BinaryFormatter-serialized parameter array of the object type
            // and site id, and returns a serialized DataTable of matching macros.
            byte[] macroByte = Macro.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paras));

            // Convert byte[] to Datatable
            DataTable macroDT = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(macroByte).Copy();
            //Add Rule
            foreach (System.Data.DataRow dr in macroDT.Rows)
            {
                // Each row gives only an Id, so every macro is loaded separately to read its
                // rules.
                Macro m = (Macro)Macro.Controller.GetAlveVik((long)dr["Id"]);
                // Skipping the current macro keeps its own ids from counting as taken when its
                // rules are edited.
                if (m.LogicalId == Macro.LogicalId)
                    continue;
                MacroRuleCollection rules = m.Rules;
                for (int j = 0; j < rules.Conditions.Count; j++)
                {
                    MacroConditionRule rule = rules.Conditions[j];
                    switch (rule.AlveVikType) 
                    {
                        case OpenAlveVikType.AreaCondition:
                            AreaCondition areaCondition = rule as AreaCondition;
                            if (areaCondition != null)
                            {
                                // ContainsKey guards against the ArgumentException that Add throws
                                // on duplicates, so the first macro found keeps the id.
                                foreach (Int64 ev in areaCondition.AlarmEvents)
                                    if (!list.ContainsKey(ev))
                                        list.Add(ev, CommonUtilities.FormatObjectName(m.LogicalId, m.ObjectName));
                            }
                            break;
                        case OpenAlveVikType.TimeScheduleCondition:
                            TimeScheduleCondition timeScheduleCondition = rule as TimeScheduleCondition;
                            if (timeScheduleCondition != null)
                            {
                                // A time-schedule condition counts only when it has no time
                                // schedule and fires on time of day; it then contributes its own
                                // EventId.
                                if ((!timeScheduleCondition.TimeScheduleIdSpecified)
                                    && (timeScheduleCondition.AlarmEventType == AlarmEventType.TimeOfDay))
                                {
                                    if (!list.ContainsKey(timeScheduleCondition.EventId))
                                        list.Add(timeScheduleCondition.EventId, CommonUtilities.FormatObjectName(m.LogicalId, m.ObjectName));
                                }
                            }
                            break;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same scan as AlarmEventIdsUsed, but it collects the EventId of reader conditions only.
        /// </summary>
        protected Dictionary<long, string> ReaderEventIdsUsed()
        {
            Dictionary<long, string> list = new Dictionary<long, string>();
            if (Macro == null || Macro.Controller == null)
                return list;

            //Get all Macro
            object[] paras = new object[] { OpenAlveVikType.MacroObject, Macro.SiteId };
            byte[] macroByte = Macro.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paras));

            // Convert byte[] to Datatable
            DataTable macroDT = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(macroByte).Copy();
            //Add Rule
            foreach (System.Data.DataRow dr in macroDT.Rows)
            {
                Macro m = (Macro)Macro.Controller.GetAlveVik((long)dr["Id"]);
                if (m.LogicalId == Macro.LogicalId)
                    continue;
                MacroRuleCollection rules = m.Rules;
                for (int j = 0; j < rules.Conditions.Count; j++)
                {
                    MacroConditionRule rule = rules.Conditions[j];
                    switch (rule.AlveVikType) 
                    {
                        case OpenAlveVikType.ReaderCondition:
                            ReaderCondition readerCondition = rule as ReaderCondition;
                            if (readerCondition != null)
                            {
                                if (!list.ContainsKey(readerCondition.EventId))
                                    list.Add(readerCondition.EventId, CommonUtilities.FormatObjectName(m.LogicalId, m.ObjectName));
                            }
                            break;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the highest used alarm id plus one, so the used ids {3, 7} give 8; gaps are not
        /// reused.
        /// </summary>
        protected long NextAlarmEventId()
        {
            // With no controller the scan returns nothing, so the result stays 0; with a
            // controller and no used ids, it is 1.
            long id = (Macro != null && Macro.Controller != null) ? 1 : 0;
            Dictionary<long, string> ids = AlarmEventIdsUsed();
            if (ids.Count > 0)
                id = ids.Keys.Max() + 1;
            return id;
        }

        /// <summary>
        /// Unlike the alarm variant, this starts at 1 even when no controller is available.
        /// </summary>
        protected long NextReaderEventId()
        {
            long id = 1;
            Dictionary<long, string> ids = ReaderEventIdsUsed();
            if (ids.Count > 0)
                id = ids.Keys.Max() + 1;
            return id;
        }

        #endregion

        #endregion
    }
    #endregion
}
