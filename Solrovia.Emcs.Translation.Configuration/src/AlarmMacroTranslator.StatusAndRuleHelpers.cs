/*
 * Helpers for translating alarm macro data into controller configuration objects. Three static
 * methods expand a bit-flag status into entries appended to a controller status collection, one
 * entry per set flag. Another decides from its conditions whether a macro rule collection counts
 * as an alarm macro. Two more strip conditions or actions of an exact type from a rule collection,
 * and a generic helper deep-copies an object by serializing it to memory and reading it back.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Each set flag appends one entry, in the order of the checks below, and existing entries
        /// are kept because the collection is not cleared first. For example, Fault|Reset appends
        /// Offline then Reset, and a zero status appends nothing.
        /// </summary>
        private static void getGraphicStatus(ControllerGraphicStatusCollection collection, AlarmMacroGraphicStatus status)
        {
            // The Fault flag maps to the controller's Offline status, not to a fault entry.
            if ((status & AlarmMacroGraphicStatus.Fault) != 0) collection.Add(ControllerGraphicStatus.Offline);
            if ((status & AlarmMacroGraphicStatus.Reset) != 0) collection.Add(ControllerGraphicStatus.Reset);
            if ((status & AlarmMacroGraphicStatus.InvalidHash) != 0) collection.Add(ControllerGraphicStatus.HashError);
            if ((status & AlarmMacroGraphicStatus.TimeSetFail) != 0) collection.Add(ControllerGraphicStatus.TimeSetFail);
            if ((status & AlarmMacroGraphicStatus.SRAMFail) != 0) collection.Add(ControllerGraphicStatus.SRAMFail);
            if ((status & AlarmMacroGraphicStatus.RAMFail) != 0) collection.Add(ControllerGraphicStatus.RAMFail);
            if ((status & AlarmMacroGraphicStatus.FLASHFail) != 0) collection.Add(ControllerGraphicStatus.FLASHFail);
            if ((status & AlarmMacroGraphicStatus.ROMFail) != 0) collection.Add(ControllerGraphicStatus.ROMFail);
        }

        /// <summary>
        /// Same scheme as the graphic status: one appended entry per set flag, and nothing for
        /// zero.
        /// </summary>
        private static void getNetworkStatus(ControllerNetworkStatusCollection collection, AlarmMacroNetworkStatus status) 
        {
            if ((status & AlarmMacroNetworkStatus.Offline) != 0) collection.Add(ControllerNetworkStatus.Offline);
            if ((status & AlarmMacroNetworkStatus.CardFault) != 0) collection.Add(ControllerNetworkStatus.CardFault);
            if ((status & AlarmMacroNetworkStatus.LinkBroken) != 0) collection.Add(ControllerNetworkStatus.LinkBroken);
            if ((status & AlarmMacroNetworkStatus.RemoteFault) != 0) collection.Add(ControllerNetworkStatus.RemoteFault);
            if ((status & AlarmMacroNetworkStatus.Reset) != 0) collection.Add(ControllerNetworkStatus.Reset);
            if ((status & AlarmMacroNetworkStatus.DialFault) != 0) collection.Add(ControllerNetworkStatus.DialFault);
            if ((status & AlarmMacroNetworkStatus.NoAnswer) != 0) collection.Add(ControllerNetworkStatus.NoAnswer);
        }

        /// <summary>
        /// Same scheme, and POWFail is checked last, so its entry comes after any other panel
        /// status.
        /// </summary>
        private static void getPanelStatus(ControllerPanelStatusCollection collection, AlarmMacroPanelStatus status) 
        {
            if ((status & AlarmMacroPanelStatus.Offline) != 0) collection.Add(ControllerPanelStatus.Offline);
            if ((status & AlarmMacroPanelStatus.InvalidHash) != 0) collection.Add(ControllerPanelStatus.HashError);
            if ((status & AlarmMacroPanelStatus.Fault) != 0) collection.Add(ControllerPanelStatus.Fault);
            if ((status & AlarmMacroPanelStatus.Reporting) != 0) collection.Add(ControllerPanelStatus.Reporting);
            if ((status & AlarmMacroPanelStatus.Reset) != 0) collection.Add(ControllerPanelStatus.Reset);
            if ((status & AlarmMacroPanelStatus.Online) != 0) collection.Add(ControllerPanelStatus.Online);
            if ((status & AlarmMacroPanelStatus.POWFail) != 0) collection.Add(ControllerPanelStatus.POWFail);
        }

        /// <summary>
        /// Returns true unless some condition carries an event: an area with any alarm events, a
        /// time schedule with its alarm event flag set, or a reader with a specified event id. The
        /// loop stops at the first such condition. Other condition types never change the result,
        /// and an empty condition list yields true.
        /// </summary>
        private static bool isAlarmMacro(MacroRuleCollection ruleCollection)
        {
            bool isAlarmMacro = true;
            for (int i = 0; i < ruleCollection.Conditions.Count && isAlarmMacro; i++)
            {
                MacroConditionRule currentCondition = ruleCollection.Conditions[i];

                switch (currentCondition.AlveVikType)
                {
                    case OpenAlveVikType.Area:
                        // Area
                        AreaCondition areaCondition = (AreaCondition)currentCondition;
                        if (areaCondition.AlarmEvents.Count > 0) isAlarmMacro = false;
                        break;
                    case OpenAlveVikType.TimeSchedule:
                        // Time Schedule
                        TimeScheduleCondition timeScheduleCondition = (TimeScheduleCondition)currentCondition;
                        if (timeScheduleCondition.AlarmEvent) isAlarmMacro = false;
                        break;
                    case OpenAlveVikType.Reader:
                        // Reader
                        ReaderCondition readerCondition = (ReaderCondition)currentCondition;
                        if (readerCondition.EventIdSpecified) isAlarmMacro = false;
                        break;
                }
            }

            return isAlarmMacro;
        }

        private static void removeCondition<T>(MacroRuleCollection ruleCollection) 
        {
            // Walks backwards so that removing an entry does not shift the indices still to be
            // visited.
            for (int i = ruleCollection.Conditions.Count - 1; i >= 0; i--)
            {
                // Matches the exact type only, so conditions of a type derived from T are kept.
                if (ruleCollection.Conditions[i].GetType() == typeof(T))
                {
                    ruleCollection.RemoveAt(i);
                }
            }
        }

        private static void removeAction<T>(MacroRuleCollection ruleCollection)
        {
            for (int i = ruleCollection.Actions.Count - 1; i >= 0; i--)
            {
                if (ruleCollection.Actions[i].GetType() == typeof(T))
                {
                    // The index is offset by the current condition count, so RemoveAt here
                    // addresses one combined sequence in which actions follow the conditions.
                    // Walking backwards keeps the lower action indices valid.
                    ruleCollection.RemoveAt(i + ruleCollection.Conditions.Count);
                }
            }
        }

        /// <summary>
        /// Both obj and everything it references must be serializable by BinaryFormatter, or
        /// Serialize throws.
        /// </summary>
        private static T deepClone<T>(T obj)
        {
            using(var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, obj);
                // Rewinds the stream, because otherwise Deserialize would start reading after the
                // data just written.
                ms.Position = 0;

                return (T) formatter.Deserialize(ms);
            }
        }
    }
}
