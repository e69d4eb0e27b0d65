/*
 * Converts alarm-panel event slots between a binary event block and macro objects, in both
 * directions. ToOpenSolrovia walks slots 1 to 16 of an EventConfigurationBase and skips empty
 * records. For each used slot it takes over or carves out a macro with getMacro, rebuilds the
 * slot's area or time-schedule condition and its output or trigger action, and stores the macro in
 * the object cache. ToPelnoZo reads the site's controller and enabled macros through the
 * configuration reader and writes their area and time-schedule conditions into one new block,
 * whose layout the controller's operating mode picks. An area condition links to a custom time
 * schedule when its Order equals the schedule's AreaCondition, and that link carries a slot's
 * operating days both ways; the first direction works only through the cache, the second only
 * through the reader.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;

using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using SolroviaLib = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Exceptions;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{   
    /// <summary>
    /// Keeps no state besides the reader. Each call builds or edits its own block and macros, and
    /// the static helpers further down serve only the block-to-macro direction.
    /// </summary>
    public sealed class EventConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// The reader is not checked here; ToPelnoZo checks it for null before use, while
        /// ToOpenSolrovia never reads it.
        /// </summary>
        public EventConfigurationTranslator(IConfigurationDataReader configurationReader)
        {            
            this.configurationReader = configurationReader;                        
        }
                
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {            
            // A direct cast, so any ObjectBase that is not an EventConfigurationBase throws
            // InvalidCastException instead of being skipped.
            EventConfigurationBase binaryBlock = (EventConfigurationBase)configuration;                       
           
            // Slots are numbered from 1, and IsUsed turns the number into a record offset, so slot
            // 1 reads the record at offset 0.
            for (int eventId = 1; eventId <= 16; eventId++)
            {
                // An empty record produces no macro, and any cached macro that refers to that slot
                // is left untouched.
                if (!IsUsed(binaryBlock, eventId)) continue;

                // getMacro must run before the rule setters: it strips this slot's old condition
                // and actions from whichever cached macro referred to it, so the setters below
                // rebuild the slot from the block rather than adding to its previous state.
                SolroviaLib.Macro macro = getMacro(objectCache, eventId, binaryBlock);                
                MacroRuleCollection ruleCollection = macro.Rules;

                // Each case builds the trigger condition first, then the action. An activation
                // type with no case here still stores the macro, holding only what getMacro left
                // in it.
                switch (binaryBlock.GetEventActivationType(eventId))
                {
                    case EventActivationType.ModeActivation:
                        setModeActivation(ruleCollection, binaryBlock, eventId, objectCache);
                        setAction(ruleCollection, binaryBlock, eventId, objectCache);
                        break;

                    case EventActivationType.ConditionActivation:
                        setConditionActivation(ruleCollection, binaryBlock, eventId, objectCache);
                        setAction(ruleCollection, binaryBlock, eventId, objectCache);
                        break;

                    case EventActivationType.EventActivation:
                        setEventActivation(ruleCollection, binaryBlock, eventId, objectCache);
                        setAction(ruleCollection, binaryBlock, eventId, objectCache);
                        break;

                    case EventActivationType.TimeDriven:
                        setTimeDriven(ruleCollection, binaryBlock, eventId);
                        setAction(ruleCollection, binaryBlock, eventId, objectCache);
                        break;
                }                               
                // Stored for every used slot, whether the macro is new or was taken over from the
                // cache.
                objectCache.StoreAlveVik(macro);
            }                    
            return;
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            Site site = configuration as Site;
            // The as-cast means a configuration that is not a Site is reported the same way as a
            // null one.
            if (site == null) { throw new ArgumentNullException("configuration"); }
            if (configurationReader == null) { throw new SolroviaException("configurationReader is null"); }

            // Only the first controller row is read, so the table must hold at least one row; the
            // panel mode of that controller selects the block layout.
            DataTable controllerTable = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);
            Controller controller = (Controller)configurationReader.ReadConfigurationData((long)controllerTable.Rows[0]["Id"]);

            EventConfigurationBase binaryBlock = null;
            // Enhanced mode gets EventConfigurationEnhancedMode; every other operating mode falls
            // to EventConfiguration.
            if (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced)
            {
                binaryBlock = new EventConfigurationEnhancedMode();
            }
            else
            {
                binaryBlock = new EventConfiguration();                 
            }
            
            // Every enabled macro of the site writes into the same block, so two macros naming the
            // same slot both write to it, with later rows writing last.
            DataTable qry = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Macro);
            foreach (DataRow row in qry.Rows)
            {
                Macro macro = (Macro)configurationReader.ReadConfigurationData((long)row["Id"]);
                // Disabled macros leave their slots as the new block created them.
                if (!macro.Enabled) continue;

                MacroRuleCollection ruleCollection = macro.Rules;

                for (int i = 0; i < ruleCollection.Conditions.Count; i++)
                {
                    MacroConditionRule rule = ruleCollection.Conditions[i];

                    // Only area and time-schedule conditions feed the block; other condition kinds
                    // are passed over.
                    switch (rule.AlveVikType)
                    {                        
                        case OpenAlveVikType.Area:
                            // Gets the whole rule collection because setRestOfArea needs both the
                            // actions and the sibling time-schedule conditions.
                            this.getAreaCondition(binaryBlock, (AreaCondition)rule, ruleCollection);
                            break;
                                
                        case OpenAlveVikType.TimeSchedule:                            
                            // Gets only the actions, since a time-driven slot has no areas or
                            // linked schedule to look up.
                            this.getTimeScheduleCondition(binaryBlock, (TimeScheduleCondition)rule, ruleCollection.Actions);
                            break;
                    }
                }                                
            }
            // The result always holds exactly one block, wrapped read-only.
            List<ObjectBase> eventConfigurations = new List<ObjectBase>();
            eventConfigurations.Add(binaryBlock);            
            return new ReadOnlyCollection<ObjectBase>(eventConfigurations);
        }      

        /// <summary>
        /// Splits one area condition into up to three slots, one per activation kind it carries:
        /// plain modes, area events, and cloud modes or events. A condition with a positive EventId
        /// writes every kind into that one slot, so a later kind overwrites the activation type set
        /// by an earlier one. Otherwise each kind present takes the next entry of AlarmEvents in
        /// this fixed order. Example: EventId 0, AlarmEvents [3, 7, 9], Modes {Armed, CloudArmed},
        /// Events {Alarm} gives slot 3 ModeActivation, slot 7 ConditionActivation and slot 9
        /// EventActivation.
        /// </summary>
        private void getAreaCondition(EventConfigurationBase binaryBlock, AreaCondition condition, MacroRuleCollection ruleCollection)
        {      
            // Conditions flagged AreaConditionOnly produce no slot at all.
            if (condition.AreaConditionOnly) return;

            // Shared cursor into AlarmEvents across the three kinds below; it moves only when a
            // kind is present, so AlarmEvents needs one entry for each kind that is written.
            int i = 0;
            ModeActivations modeActivation = 0;                     
            // CloudArmed and CloudDisarmed also sit in Modes but have no case here; they are
            // collected with the event activations further down.
            foreach (SolroviaLib.AreaMode mode in condition.Modes)
            {
                switch (mode)
                {
                    case AreaMode.Armed: 
                        modeActivation |= ModeActivations.ArmedMode;
                        break;

                    case AreaMode.Armed_Level1:
                        modeActivation |= ModeActivations.ArmedLevel1Mode;
                        break;

                    case AreaMode.Armed_Level2:
                        modeActivation |= ModeActivations.ArmedLevel2Mode;
                        break;

                    case AreaMode.DayOff:
                        modeActivation |= ModeActivations.DayOff;
                        break;

                    case AreaMode.DayOn:
                        modeActivation |= ModeActivations.DayOn;
                        break;

                    case AreaMode.Disarmed:
                        modeActivation |= ModeActivations.DisarmedMode;
                        break;                                                    
                }
            }            
            // A mask of zero means the condition has no plain modes, so no slot is spent on this
            // kind.
            if (modeActivation != 0)
            {
                int eventId = ((condition.EventId > 0) ? (int)condition.EventId : (int)(condition.AlarmEvents[i++]));
                binaryBlock.SetEventActivationType(eventId, EventActivationType.ModeActivation);
                binaryBlock.SetModeActivation(eventId, modeActivation);                
                // Called once per slot written, so each slot gets its own action, areas, days and
                // On flag.
                setRestOfArea(binaryBlock, condition, ruleCollection, eventId);                    
            }

            // setting ConditionActivation
            ConditionActivations conditionActivation = 0;
            // Cloud events have no case here for the same reason the cloud modes had none above.
            foreach (AreaEvent alarmEvent in condition.Events)
            {
                switch (alarmEvent)
                {
                    case AreaEvent.Secure:  
                        conditionActivation |= ConditionActivations.Secure;  
                        break;

                    case AreaEvent.Alarm: 
                        conditionActivation |= ConditionActivations.Alarm; 
                        break;

                    case AreaEvent.Access: 
                        conditionActivation |= ConditionActivations.Access; 
                        break;

                    case AreaEvent.Tamper: 
                        conditionActivation |= ConditionActivations.Tamper; 
                        break;

                    case AreaEvent.CertifiedSTD55131: 
                        conditionActivation |= ConditionActivations.CertifiedSTD55131; 
                        break;

                    case AreaEvent.OnCorrectOpenCloseTime: 
                        conditionActivation |= ConditionActivations.OnCorrectOpenCloseTime; 
                        break;
                }
            }            
            if (conditionActivation != 0)
            {
                int eventId = ((condition.EventId > 0) ? (int)condition.EventId : (int)(condition.AlarmEvents[i++]));
                binaryBlock.SetEventActivationType(eventId, EventActivationType.ConditionActivation);
                binaryBlock.SetConditionActivation(eventId, conditionActivation);
                setRestOfArea(binaryBlock, condition, ruleCollection, eventId);
            }

            // setting EventActivation
            EventActivations eventActivation = 0;            
            // Event activation draws from both Modes and Events, since cloud entries are kept in
            // both lists.
            foreach (AreaMode mode in condition.Modes)
            {                
                switch (mode)
                {
                    case AreaMode.CloudArmed: 
                        eventActivation |= EventActivations.GroupArmed; 
                        break;

                    case AreaMode.CloudDisarmed: 
                        eventActivation |= EventActivations.GroupDisarmed; 
                        break;
                }
            }
            foreach (AreaEvent alarmEvent in condition.Events)
            {
                switch (alarmEvent)
                {
                    case AreaEvent.CloudDay:  
                        eventActivation |= EventActivations.GroupDay; 
                        break;

                    case AreaEvent.CloudGroupAlarm:
                        eventActivation |= EventActivations.GroupAlarms;
                        break;

                    case AreaEvent.CloudGroupTamper:
                        eventActivation |= EventActivations.GroupTampers;
                        break;
                }
            }            
            if (eventActivation != 0)
            {
                int eventId = ((condition.EventId > 0) ? (int)condition.EventId : (int)(condition.AlarmEvents[i++]));
                binaryBlock.SetEventActivationType(eventId, EventActivationType.EventActivation);
                binaryBlock.SetEventActivation(eventId, eventActivation);
                setRestOfArea(binaryBlock, condition, ruleCollection, eventId);
            }
        }

        /// <summary>
        /// Fills the fields every area-driven slot shares, after its activation type and mask are
        /// set. A named trigger takes precedence over the macro's actions: the slot then points at
        /// the trigger's logical id, does not activate an output and is not latched.
        /// </summary>
        private void setRestOfArea(EventConfigurationBase binaryBlock, AreaCondition condition, MacroRuleCollection ruleCollection, int eventId)
        {            
            if (condition.TriggerIdSpecified)
            {
                binaryBlock.SetActivateOutput(eventId, false);                
                Trigger trigger = (Trigger)configurationReader.ReadConfigurationData(condition.TriggerId);
                binaryBlock.SetId(eventId, trigger.LogicalId);                
                binaryBlock.SetLatched(eventId, false);
            }
            else getActions(binaryBlock, eventId, ruleCollection.Actions);
            
            // Each area's logical id is used as the area bit number; setArea reads the bits back
            // the same way.
            foreach (long areaId in condition.Areas)
            {
                Area area = (Area)configurationReader.ReadConfigurationData(areaId);
                binaryBlock.SetArea(eventId, area.LogicalId, true);                
            }

            // Looks for the custom schedule tied to this condition through Order and
            // AreaCondition; only the first match is used.
            TimeScheduleCondition timeCondition = null;
            foreach (MacroConditionRule rule in ruleCollection.Conditions)
            {
                if (rule.AlveVikType == OpenAlveVikType.TimeSchedule)
                {
                    TimeScheduleCondition timeScheduleCondition = (TimeScheduleCondition)rule;
                    if (timeScheduleCondition.AlarmEventType == AlarmEventType.Custom && condition.Order == timeScheduleCondition.AreaCondition)
                    {
                        timeCondition = timeScheduleCondition;
                        break;
                    }
                }
            }
            // No linked schedule means the slot runs every day, the same test setDays makes in
            // reverse.
            OperationDays days = 0;
            if (timeCondition != null)
            {
                days = getDaysSet(timeCondition.Weekdays);
            }
            else
            {
                days = OperationDays.Always;
            }            
            binaryBlock.SetDays(eventId, days);
            // On is set only for an OnToOff transition; every other transition writes false, which
            // the setters further down map back to OffToOn.
            if (condition.StatusTransition == StatusConditionTransition.OnToOff) binaryBlock.SetOn(eventId, true);
            else binaryBlock.SetOn(eventId, false);
        }

        /// <summary>
        /// Writes a fixed time schedule into the slot named by its EventId as a TimeDriven event.
        /// Schedules that point at a stored schedule object, and custom ones, are skipped; custom
        /// schedules are read instead as the day mask of their linked area condition in
        /// setRestOfArea.
        /// </summary>
        private void getTimeScheduleCondition(EventConfigurationBase binaryBlock, TimeScheduleCondition condition, IList<MacroActionRule> actions)
        {
            if (condition.TimeScheduleIdSpecified || condition.AlarmEventType == AlarmEventType.Custom) return;

            int i = (int)condition.EventId;
            binaryBlock.SetEventActivationType(i, EventActivationType.TimeDriven);
            OperationDays days = 0; 
            // Same weekday mapping as getDaysSet; an empty Weekdays list leaves the mask at zero.
            foreach (DayOfWeek weekday in condition.Weekdays)
            {
                switch (weekday)
                {
                    case DayOfWeek.Monday:
                        days |= OperationDays.Monday;
                        break;

                    case DayOfWeek.Tuesday:
                        days |= OperationDays.Tuesday;
                        break;

                    case DayOfWeek.Wednesday:
                        days |= OperationDays.Wednesday;
                        break;

                    case DayOfWeek.Thursday:
                        days |= OperationDays.Thursday;
                        break;

                    case DayOfWeek.Friday:
                        days |= OperationDays.Friday;
                        break;

                    case DayOfWeek.Saturday:
                        days |= OperationDays.Saturday;
                        break;

                    case DayOfWeek.Sunday:
                        days |= OperationDays.Sunday;
                        break;
                }
            }
            binaryBlock.SetDays(i, days);
            // Only time-driven slots carry a time of day; area slots get days only.
            binaryBlock.SetTime(i, condition.AlarmTime);
            if (condition.StatusTransition == StatusConditionTransition.OnToOff) binaryBlock.SetOn(i, true);
            else binaryBlock.SetOn(i, false);

            // As for area slots, a named trigger overrides the actions, but here Latched is not
            // written.
            if (condition.TriggerIdSpecified)
            {
                binaryBlock.SetActivateOutput(i, false);                
                Trigger trigger = (Trigger)configurationReader.ReadConfigurationData(condition.TriggerId);
                binaryBlock.SetId(i, trigger.LogicalId);
            }
            else getActions(binaryBlock, i, actions);
        }

        /// <summary>
        /// Only event actions count. Each output or trigger action overwrites the slot's Id,
        /// Latched and ActivateOutput, so with several of them the last one in the list decides.
        /// Other action kinds are ignored, and a list with none leaves those fields unset.
        /// </summary>
        private void getActions(EventConfigurationBase binaryBlock, int eventId, IList<MacroActionRule> actions)
        {
            foreach (MacroActionRule action in actions)
            {
                if (!action.IsEventAction) continue;

                switch (action.AlveVikType)
                {
                    // An output action sets ActivateOutput true; setAction reads that flag to
                    // choose an OutputAction when going the other way.
                    case OpenAlveVikType.Output:
                        binaryBlock.SetActivateOutput(eventId, true); 
                        OutputAction outputAction = action as OutputAction;                        
                        this.getAction(binaryBlock, eventId, action.ObjectId, outputAction.StateDurationType);
                        break;

                    case OpenAlveVikType.Trigger:
                        binaryBlock.SetActivateOutput(eventId, false);
                        TriggerAction triggerAction = action as TriggerAction;                        
                        this.getAction(binaryBlock, eventId, action.ObjectId, triggerAction.StateDurationType); 
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the referenced object to get its logical id, which is what the slot stores.
        /// UntilSecured becomes latched; every other duration becomes unlatched, which
        /// getDurationType reads back as OneShot.
        /// </summary>
        private void getAction(EventConfigurationBase binaryBlock, int eventId, long alveVikId, DurationType duration)
        {
            AlveVik alveVik = configurationReader.ReadConfigurationData(alveVikId);
            
            binaryBlock.SetId(eventId, alveVik.LogicalId);
            if (duration == DurationType.UntilSecured) binaryBlock.SetLatched(eventId, true);
            else binaryBlock.SetLatched(eventId, false);
        }
        
        /// <summary>
        /// Folds a weekday list into OperationDays flags; duplicates are harmless because the flags
        /// are ORed, and an empty list gives zero.
        /// </summary>
        private static OperationDays getDaysSet(DayOfWeekCollection weekDays)
        {
            OperationDays days = 0;
            foreach (DayOfWeek weekday in weekDays)
            {
                switch (weekday)
                {
                    case DayOfWeek.Monday:
                        days |= OperationDays.Monday;
                        break;

                    case DayOfWeek.Tuesday:
                        days |= OperationDays.Tuesday;
                        break;

                    case DayOfWeek.Wednesday:
                        days |= OperationDays.Wednesday;
                        break;

                    case DayOfWeek.Thursday:
                        days |= OperationDays.Thursday;
                        break;

                    case DayOfWeek.Friday:
                        days |= OperationDays.Friday;
                        break;

                    case DayOfWeek.Saturday:
                        days |= OperationDays.Saturday;
                        break;

                    case DayOfWeek.Sunday:
                        days |= OperationDays.Sunday;
                        break;
                }
            }
            return days;
        }

            #region From 1.05X to OpenSolrovia

        /// <summary>
        /// Copies one record out of the block's whole binary data. Records are RecordSize bytes
        /// each and slots are 1-based, so with a RecordSize of 10, slot 3 would start at byte 20.
        /// CommonUtilities.IsUsed decides from those bytes alone.
        /// </summary>
        private static bool IsUsed(EventConfigurationBase binaryBlock, int eventId)
        {
            byte[] buffer = new byte[binaryBlock.RecordSize];                        
            Array.Copy(binaryBlock.GetBinaryData(), binaryBlock.RecordSize * (eventId - 1), buffer, 0, binaryBlock.RecordSize);
            return CommonUtilities.IsUsed(buffer);
        }

                /// <summary>
                /// Finds the macro that should describe this slot. The first cached macro with an
                /// area or time-schedule condition referring to the slot is taken. If that
                /// condition is the macro's only one, covers only this slot and names no trigger,
                /// the macro itself is reused after its actions are dropped. Otherwise the slot's
                /// part is cut out, the remaining macro is renumbered and stored, and a new macro
                /// takes over the old name and logical id. With no match, a new macro gets the next
                /// free key.
                /// </summary>
                private static SolroviaLib.Macro getMacro(IObjectCache objectCache, int eventId, EventConfigurationBase binaryBlock)
                {                   
                    SolroviaLib.Macro macro = null;
                    
                    string macroName = null;
                    int macroLogicalId = 0;
                    IDictionary<int, AlveVik> alveViks = objectCache.GetAlveVikLookup(OpenAlveVikType.Macro);
                    if (alveViks.Count > 0)
                    {
                        foreach (AlveVik alveVik in alveViks.Values)
                        {
                            // Reset for each macro; only the first macro containing the slot is
                            // ever handled, because the outer loop breaks once one is found.
                            bool foundEvent = false;
                            bool newMacroDefinition = false;

                            SolroviaLib.Macro eventMacro = alveVik as SolroviaLib.Macro;

                            MacroRuleCollection ruleCollection = eventMacro.Rules;
                            // Index loop because a matching condition is removed by position.
                            for (int i = 0; i < ruleCollection.Conditions.Count; i++)
                            {
                                MacroConditionRule conditionRule = ruleCollection.Conditions[i];
                                switch (conditionRule.AlveVikType)
                                {                               
                                    case OpenAlveVikType.Area:                                     
                                        AreaCondition areaCondition = (AreaCondition)conditionRule;
                                        // The slot is owned outright through EventId.
                                        if (areaCondition.EventId == eventId)
                                        {                                            
                                            foundEvent = true;
                                            // The linked custom schedule is removed in every case,
                                            // since setDays recreates it from the slot's day mask.
                                            removeLinkedTimeSchedule(ruleCollection, areaCondition);
                                            // The macro is reused whole only when this condition
                                            // is its last one, counted after the linked schedule
                                            // is gone, and no trigger is named; otherwise just
                                            // this condition is dropped.
                                            if (ruleCollection.Conditions.Count == 1 && 
                                                !areaCondition.TriggerIdSpecified) newMacroDefinition = true;
                                                                                        
                                            else ruleCollection.RemoveAt(i);                   
                                        }
                                        else if (areaCondition.AlarmEvents.Contains(eventId))
                                        {                                            
                                            foundEvent = true;
                                            removeLinkedTimeSchedule(ruleCollection, areaCondition);
                                            // For a shared condition the macro is reused only if
                                            // this slot is also its sole alarm event.
                                            if (ruleCollection.Conditions.Count == 1 && 
                                                areaCondition.AlarmEvents.Count == 1 &&
                                                !areaCondition.TriggerIdSpecified) newMacroDefinition = true;
                                            else
                                            {
                                                // Otherwise only the modes or events this slot's
                                                // activation type produced are cleared, judged by
                                                // the block's type for this slot, before the slot
                                                // leaves AlarmEvents.
                                                switch (binaryBlock.GetEventActivationType(eventId))
                                                { 
                                                    case EventActivationType.ModeActivation: 
                                                        clearModesForModeActivations(areaCondition, binaryBlock); 
                                                        break;

                                                    case EventActivationType.ConditionActivation: 
                                                        clearEventsForConditionActivations(areaCondition, binaryBlock); 
                                                        break;

                                                    case EventActivationType.EventActivation:
                                                        clearModesEventsForEventActivations(areaCondition, binaryBlock); 
                                                        break;
                                                }
                                                areaCondition.AlarmEvents.Remove(eventId);
                                                // A shared condition with neither modes nor events
                                                // left triggers nothing, so it is dropped.
                                                if (areaCondition.Modes.Count == 0 && areaCondition.Events.Count == 0)
                                                    ruleCollection.RemoveAt(i);   
                                            }
                                        }
                                        break;

                                    case OpenAlveVikType.TimeSchedule:
                                        TimeScheduleCondition timeScheduleCondition = (TimeScheduleCondition)conditionRule;
                                        // A time-driven slot is matched by EventId alone and is
                                        // reused or removed like an owning area condition.
                                        if (timeScheduleCondition.EventId == eventId)
                                        {
                                            foundEvent = true;
                                            if (ruleCollection.Conditions.Count == 1) newMacroDefinition = true;
                                            else ruleCollection.RemoveAt(i);                        
                                        }
                                        break;
                                }
                                if (foundEvent) { break; }                              
                            }
                            if (foundEvent)
                            {
                                if (newMacroDefinition)
                                {
                                    macro = eventMacro;
                                    // Removes actions from last to first; RemoveAt addresses
                                    // actions after the conditions, hence the Conditions.Count
                                    // offset. setAction then adds fresh ones from the slot.
                                    for (int i = ruleCollection.Actions.Count - 1; i >= 0; i--) ruleCollection.RemoveAt(i + ruleCollection.Conditions.Count);
                                }
                                else
                                {                                        
                                    // The name and logical id move to the slot's new macro, while
                                    // the macro keeping the other slots gets one more than the
                                    // largest key in the macro lookup, for example 9 when the keys
                                    // run up to 8.
                                    macroName = eventMacro.ObjectName;
                                    macroLogicalId = eventMacro.LogicalId;
                                    eventMacro.LogicalId = (objectCache.GetAlveVikLookup(OpenAlveVikType.Macro).Count > 0 ? objectCache.GetAlveVikLookup(OpenAlveVikType.Macro).Keys.Max() + 1 : 1);
                                    objectCache.StoreAlveVik(eventMacro);
                                }                                
                                break;
                            }
                        }
                    }

                    // Reached with no match or after a split; in the split case the new macro
                    // inherits the name and id saved above.
                    if (macro == null)
                    {
                        macro = new SolroviaLib.Macro();
                        if (!String.IsNullOrEmpty(macroName)) macro.ObjectName = macroName;
                        if (macroLogicalId != 0) macro.LogicalId = macroLogicalId;
                        else macro.LogicalId = (objectCache.GetAlveVikLookup(OpenAlveVikType.Macro).Count > 0 ? objectCache.GetAlveVikLookup(OpenAlveVikType.Macro).Keys.Max() + 1 : 1);
                        // ParentId is set only on new macros; a reused macro keeps its own.
                        macro.ParentId = (long)objectCache.RemoteAddress.NodeId;                        
                    }
                    // Marked as translated whether it is new or reused.
                    macro.IsTranslatedObject = true;                    
                    return macro;
                }
        
                        /// <summary>
                        /// Removes at most one custom schedule, the first whose AreaCondition
                        /// equals the condition's Order; fixed schedules are never touched.
                        /// </summary>
                        private static void removeLinkedTimeSchedule(MacroRuleCollection ruleCollection, AreaCondition condition)
                        {
                            for (int i = 0; i < ruleCollection.Conditions.Count; i++)
                            {
                                if (ruleCollection.Conditions[i].AlveVikType == OpenAlveVikType.TimeSchedule)
                                {
                                    TimeScheduleCondition timeScheduleCondition = (TimeScheduleCondition)ruleCollection.Conditions[i];
                                    if (timeScheduleCondition.AlarmEventType == AlarmEventType.Custom && condition.Order == timeScheduleCondition.AreaCondition)
                                    {
                                        ruleCollection.RemoveAt(i);
                                        return;
                                    }
                                }
                            }
                        }
        
                /// <summary>
                /// Rebuilds the mode part of an area condition from the slot's mode mask. The clear
                /// step keeps the modes this slot produced last time from lingering; then each set
                /// bit adds one AreaMode, the On flag gives the transition, and setArea and setDays
                /// fill in the areas and the linked custom days.
                /// </summary>
                private static void setModeActivation(MacroRuleCollection ruleCollection, EventConfigurationBase binaryBlock, int eventId, IObjectCache objectCache)
                {                    
                    ModeActivations modeActivation = binaryBlock.GetModeActivation(eventId);
                    
                    AreaCondition condition = getAreaCondition(ruleCollection, eventId);
                    
                    clearModesForModeActivations(condition, binaryBlock);

                    // The bit order here fixes the order of entries in Modes.
                    if ((modeActivation & ModeActivations.ArmedMode) > 0) condition.Modes.Add(AreaMode.Armed);
                    if ((modeActivation & ModeActivations.ArmedLevel1Mode) > 0) condition.Modes.Add(AreaMode.Armed_Level1);
                    if ((modeActivation & ModeActivations.DayOff) > 0) condition.Modes.Add(AreaMode.DayOff);
                    if ((modeActivation & ModeActivations.DayOn) > 0) condition.Modes.Add(AreaMode.DayOn);
                    if ((modeActivation & ModeActivations.DisarmedMode) > 0) condition.Modes.Add(AreaMode.Disarmed);
                    if ((modeActivation & ModeActivations.ArmedLevel2Mode) > 0) condition.Modes.Add(AreaMode.Armed_Level2);

                    // On true means OnToOff, the inverse of setRestOfArea.
                    condition.StatusTransition = (binaryBlock.GetOn(eventId) ? StatusConditionTransition.OnToOff : StatusConditionTransition.OffToOn);

                    setArea(binaryBlock, eventId, condition, objectCache);
                    setDays(ruleCollection, binaryBlock, eventId, condition);
                }
        
                /// <summary>
                /// Same steps as setModeActivation, applied to area events instead of modes.
                /// </summary>
                private static void setConditionActivation(MacroRuleCollection ruleCollection, EventConfigurationBase binaryBlock, int eventId, IObjectCache objectCache)
                {                    
                    ConditionActivations conditionActivation = binaryBlock.GetConditionActivation(eventId);
                    
                    AreaCondition condition = getAreaCondition(ruleCollection, eventId);

                    clearEventsForConditionActivations(condition, binaryBlock);

                    if ((conditionActivation & ConditionActivations.OnCorrectOpenCloseTime) > 0) condition.Events.Add(AreaEvent.OnCorrectOpenCloseTime);
                    if ((conditionActivation & ConditionActivations.Access) > 0) condition.Events.Add(AreaEvent.Access);
                    if ((conditionActivation & ConditionActivations.Secure) > 0) condition.Events.Add(AreaEvent.Secure);
                    if ((conditionActivation & ConditionActivations.Alarm) > 0) condition.Events.Add(AreaEvent.Alarm);
                    if ((conditionActivation & ConditionActivations.Tamper) > 0) condition.Events.Add(AreaEvent.Tamper);
                    if ((conditionActivation & ConditionActivations.CertifiedSTD55131) > 0) condition.Events.Add(AreaEvent.CertifiedSTD55131);

                    condition.StatusTransition = (binaryBlock.GetOn(eventId) ? StatusConditionTransition.OnToOff : StatusConditionTransition.OffToOn);

                    setArea(binaryBlock, eventId, condition, objectCache);
                    setDays(ruleCollection, binaryBlock, eventId, condition);                                
                }
        
                /// <summary>
                /// Cloud bits go to both lists: armed and disarmed to Modes; day, alarms and
                /// tampers to Events.
                /// </summary>
                private static void setEventActivation(MacroRuleCollection ruleCollection, EventConfigurationBase binaryBlock, int eventId, IObjectCache objectCache)
                {
                    EventActivations eventActivation = binaryBlock.GetEventActivation(eventId);
                    AreaCondition condition = getAreaCondition(ruleCollection, eventId);

                    clearModesEventsForEventActivations(condition, binaryBlock);
                                        
                    if ((eventActivation & EventActivations.GroupArmed) > 0) condition.Modes.Add(AreaMode.CloudArmed); 
                    if ((eventActivation & EventActivations.GroupDisarmed) > 0) condition.Modes.Add(AreaMode.CloudDisarmed); 
                    if ((eventActivation & EventActivations.GroupDay) > 0) condition.Events.Add(AreaEvent.CloudDay); 
                    if ((eventActivation & EventActivations.GroupAlarms) > 0) condition.Events.Add(AreaEvent.CloudGroupAlarm); 
                    if ((eventActivation & EventActivations.GroupTampers) > 0) condition.Events.Add(AreaEvent.CloudGroupTamper); 
                    
                    condition.StatusTransition = (binaryBlock.GetOn(eventId) ? StatusConditionTransition.OnToOff : StatusConditionTransition.OffToOn);

                    setArea(binaryBlock, eventId, condition, objectCache);
                    setDays(ruleCollection, binaryBlock, eventId, condition);
                }
        
                /// <summary>
                /// Rebuilds a fixed time schedule for a TimeDriven slot; getTimeScheduleCondition
                /// has already emptied a reused schedule's weekdays, so the days come only from the
                /// slot's mask.
                /// </summary>
                private static void setTimeDriven(MacroRuleCollection ruleCollection, EventConfigurationBase binaryBlock, int eventId)
                {                    
                    TimeScheduleCondition timeCondition = getTimeScheduleCondition(ruleCollection, eventId);
                    // Marking it Fixed keeps ToPelnoZo treating it as a time-driven slot rather
                    // than as the day mask of an area condition.
                    timeCondition.AlarmEvent = true;
                    timeCondition.AlarmEventType = AlarmEventType.Fixed;

                    OperationDays days = binaryBlock.GetDays(eventId);

                    if ((days & OperationDays.Monday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Monday);
                    if ((days & OperationDays.Tuesday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Tuesday);
                    if ((days & OperationDays.Wednesday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Wednesday);
                    if ((days & OperationDays.Thursday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Thursday);
                    if ((days & OperationDays.Friday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Friday);
                    if ((days & OperationDays.Saturday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Saturday);
                    if ((days & OperationDays.Sunday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Sunday);

                    timeCondition.AlarmTime = binaryBlock.GetTime(eventId);
                    timeCondition.StatusTransition = (binaryBlock.GetOn(eventId) ? StatusConditionTransition.OnToOff : StatusConditionTransition.OffToOn);                                        
                }

            /// <summary>
            /// Reuses a condition that owns this slot (its EventId) or whose AlarmEvents lists it.
            /// Otherwise it adds a new shared-style condition, leaving EventId at its default.
            /// </summary>
            private static AreaCondition getAreaCondition(MacroRuleCollection ruleCollection, long eventId)
            {                
                AreaCondition condition = null;
                foreach (MacroConditionRule rule in ruleCollection.Conditions)
                {
                    // Exact type test, so subclasses of AreaCondition are never matched.
                    if (rule.GetType() == typeof(AreaCondition))
                    {
                        AreaCondition areaCondition = (AreaCondition)rule;
                        if (areaCondition.EventId == eventId || areaCondition.AlarmEvents.Contains(eventId))
                        {
                            condition = areaCondition;
                            break;
                        }
                    }
                }
                if (condition == null)
                {
                    condition = new AreaCondition();
                    // A new condition lists the slot in AlarmEvents, so the clear helpers take
                    // their shared-condition path for it.
                    condition.AlarmEvents.Add(eventId);                    
                    ruleCollection.Add(condition);
                }
                return condition;
            }

            /// <summary>
            /// Clears the modes that mode activation produces before they are rebuilt. A condition
            /// owning its slot loses all modes. A shared one loses the plain modes, and also the
            /// cloud modes unless some listed slot is an EventActivation slot that still needs
            /// them. A condition with neither an EventId nor alarm events is left alone.
            /// </summary>
            private static void clearModesForModeActivations(AreaCondition condition, EventConfigurationBase binaryBlock)
            {
                if (condition.EventId > 0)
                {
                    condition.Modes.Clear();
                }
                else if (condition.AlarmEvents.Count > 0)
                {
                    condition.Modes.Remove(AreaMode.Armed);
                    condition.Modes.Remove(AreaMode.Armed_Level1);
                    condition.Modes.Remove(AreaMode.DayOff);
                    condition.Modes.Remove(AreaMode.DayOn);
                    condition.Modes.Remove(AreaMode.Disarmed);
                    condition.Modes.Remove(AreaMode.Armed_Level2);
                    bool found = false;
                    foreach (long eventId in condition.AlarmEvents)
                    {
                        // Only EventActivation slots keep the cloud modes in place here.
                        switch (binaryBlock.GetEventActivationType((int)eventId))
                        {
                            case EventActivationType.EventActivation: found = true; break;
                        }
                    }
                    if (!found)
                    {
                        condition.Modes.Remove(AreaMode.CloudArmed);
                        condition.Modes.Remove(AreaMode.CloudDisarmed);
                    }
                }
            }
        
            /// <summary>
            /// Counterpart for area events: an owning condition loses all events; a shared one
            /// loses the plain events, and the cloud events unless some listed slot is an
            /// EventActivation slot.
            /// </summary>
            private static void clearEventsForConditionActivations(AreaCondition condition, EventConfigurationBase binaryBlock)
            {
                if (condition.EventId > 0)
                {
                    condition.Events.Clear();
                }
                else if (condition.AlarmEvents.Count > 0)
                {
                    condition.Events.Remove(AreaEvent.OnCorrectOpenCloseTime);
                    condition.Events.Remove(AreaEvent.Access);
                    condition.Events.Remove(AreaEvent.Secure);
                    condition.Events.Remove(AreaEvent.Alarm);
                    condition.Events.Remove(AreaEvent.Tamper);
                    condition.Events.Remove(AreaEvent.CertifiedSTD55131);
                    bool found = false;
                    foreach (long eventId in condition.AlarmEvents)
                    {
                        switch (binaryBlock.GetEventActivationType((int)eventId))
                        {
                            case EventActivationType.EventActivation: found = true; break;
                        }
                    }
                    if (!found)
                    {
                        condition.Events.Remove(AreaEvent.CloudDay);
                        condition.Events.Remove(AreaEvent.CloudGroupAlarm);
                        condition.Events.Remove(AreaEvent.CloudGroupTamper);
                    }
                }
            }

            /// <summary>
            /// Clears the cloud modes and events before an event-activation slot rebuilds them. A
            /// condition owning its slot has only its Events list emptied. A shared one loses all
            /// cloud entries, then the plain modes unless some listed slot is a ModeActivation
            /// slot, and the plain events unless one is a ConditionActivation slot.
            /// </summary>
            private static void clearModesEventsForEventActivations(AreaCondition condition, EventConfigurationBase binaryBlock)
            {
                if (condition.EventId > 0)
                {
                    condition.Events.Clear();
                }
                else if (condition.AlarmEvents.Count > 0)
                {
                    condition.Modes.Remove(AreaMode.CloudArmed);
                    condition.Modes.Remove(AreaMode.CloudDisarmed);
                    condition.Events.Remove(AreaEvent.CloudDay);
                    condition.Events.Remove(AreaEvent.CloudGroupAlarm);
                    condition.Events.Remove(AreaEvent.CloudGroupTamper);
                    bool foundModeActivation = false;
                    bool foundConditionActivation = false;
                    // Example: AlarmEvents [3, 7] with slot 3 ModeActivation and slot 7
                    // EventActivation keeps the plain modes but removes the plain events.
                    foreach (long eventId in condition.AlarmEvents)
                    {
                        switch (binaryBlock.GetEventActivationType((int)eventId))
                        {
                            case EventActivationType.ModeActivation:
                                foundModeActivation = true; 
                                break;
                            case EventActivationType.ConditionActivation:
                                foundConditionActivation = true; 
                                break;
                        }
                    }
                    if (!foundModeActivation)
                    {
                        condition.Modes.Remove(AreaMode.Armed);
                        condition.Modes.Remove(AreaMode.Armed_Level1);
                        condition.Modes.Remove(AreaMode.DayOff);
                        condition.Modes.Remove(AreaMode.DayOn);
                        condition.Modes.Remove(AreaMode.Disarmed);
                        condition.Modes.Remove(AreaMode.Armed_Level2);
                    }
                    if (!foundConditionActivation)
                    {
                        condition.Events.Remove(AreaEvent.OnCorrectOpenCloseTime);
                        condition.Events.Remove(AreaEvent.Access);
                        condition.Events.Remove(AreaEvent.Secure);
                        condition.Events.Remove(AreaEvent.Alarm);
                        condition.Events.Remove(AreaEvent.Tamper);
                        condition.Events.Remove(AreaEvent.CertifiedSTD55131);
                    }
                }
            }

            /// <summary>
            /// Finds the schedule whose EventId is the slot and empties its weekdays for the caller
            /// to refill, or adds a new one carrying the slot number. Uses the same exact type test
            /// as getAreaCondition.
            /// </summary>
            private static TimeScheduleCondition getTimeScheduleCondition(MacroRuleCollection ruleCollection, long eventId)
            {                
                TimeScheduleCondition condition = null;                
                foreach (MacroConditionRule rule in ruleCollection.Conditions)
                {
                    if (rule.GetType() == typeof(TimeScheduleCondition))
                    {                        
                        TimeScheduleCondition timeCondition = (TimeScheduleCondition)rule;
                        if (timeCondition.EventId == eventId)
                        {
                            condition = timeCondition;                           
                            condition.Weekdays.Clear();                            
                            break;
                        }
                    }
                }
                if (condition == null)
                {
                    condition = new TimeScheduleCondition();
                    condition.EventId = eventId;                    
                    ruleCollection.Add(condition);
                }
                return condition;
            }

            /// <summary>
            /// Rebuilds the area list from the slot's area bits, numbered 1 to NumberOfAreas. A bit
            /// whose number has no area in the cache is dropped, so the condition can list fewer
            /// areas than there are bits set.
            /// </summary>
            private static void setArea(EventConfigurationBase binaryBlock, int eventId, AreaCondition condition, IObjectCache objectCache)
            {                
                condition.Areas.Clear();                
                for (int i = 1; i <= binaryBlock.NumberOfAreas; i++)
                {
                    if (binaryBlock.GetArea(eventId, i))
                    {
                        Area area = objectCache.GetAlveVik(i, OpenAlveVikType.Area) as Area;
                        if (area != null) condition.Areas.Add(area.LogicalId);
                    }
                }
            }
        
            /// <summary>
            /// Only a slot limited to some days gets a custom schedule, tied to the condition by
            /// copying its Order into AreaCondition. An Always mask adds nothing, which
            /// setRestOfArea reads back as Always. Example: Monday and Friday bits give Weekdays
            /// {Monday, Friday}.
            /// </summary>
            private static void setDays(MacroRuleCollection ruleCollection, EventConfigurationBase binaryBlock, int eventId, AreaCondition condition)
            {
                OperationDays days = binaryBlock.GetDays(eventId);
                if (days != OperationDays.Always)
                {
                    TimeScheduleCondition timeCondition = getCustomTime(ruleCollection, condition);
                    timeCondition.AlarmEventType = AlarmEventType.Custom;
                    timeCondition.AlarmEvent = true;
                    timeCondition.AreaCondition = condition.Order;

                    if ((days & OperationDays.Monday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Monday);
                    if ((days & OperationDays.Tuesday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Tuesday);
                    if ((days & OperationDays.Wednesday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Wednesday);
                    if ((days & OperationDays.Thursday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Thursday);
                    if ((days & OperationDays.Friday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Friday);
                    if ((days & OperationDays.Saturday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Saturday);
                    if ((days & OperationDays.Sunday) > 0) timeCondition.Weekdays.Add(DayOfWeek.Sunday);
                }
            }

            /// <summary>
            /// Reuses the custom schedule already linked to this condition, clearing its weekdays,
            /// or adds a new one; the caller sets the link fields either way.
            /// </summary>
            private static TimeScheduleCondition getCustomTime(MacroRuleCollection ruleCollection, AreaCondition condition)
            {
                TimeScheduleCondition timeCondition = null;
                foreach (MacroConditionRule rule in ruleCollection.Conditions)
                {
                    if (rule.AlveVikType == OpenAlveVikType.TimeSchedule)
                    {
                        TimeScheduleCondition operationTimeCondition = (TimeScheduleCondition)rule;
                        if (operationTimeCondition.AlarmEventType == AlarmEventType.Custom)
                        {
                            if (condition.Order == operationTimeCondition.AreaCondition)
                            {
                                timeCondition = operationTimeCondition;
                                timeCondition.Weekdays.Clear();
                                break;
                            }
                        }
                    }
                }
                if (timeCondition == null)
                {
                    timeCondition = new TimeScheduleCondition();                    
                    ruleCollection.Add(timeCondition);
                }
                return timeCondition;
            }

            /// <summary>
            /// Builds the macro's action from the slot's Id, read as an output when ActivateOutput
            /// is set and as a trigger otherwise. A matching action is updated; otherwise a new one
            /// is added, and a translated output or trigger is created in the cache when none has
            /// that logical id.
            /// </summary>
            private static void setAction(MacroRuleCollection ruleCollection, EventConfigurationBase binaryBlock, int eventId, IObjectCache objectCache)
            {
                if (binaryBlock.GetActivateOutput(eventId))
                {
                    OutputAction action = (OutputAction)getAction(ruleCollection.Actions, typeof(OutputAction), binaryBlock.GetId(eventId), OpenAlveVikType.Output, objectCache);
                    if (action == null)
                    {
                        action = new OutputAction();

                        // Looked up by the slot's Id as a logical id; a missing output is created
                        // so the new action has an object to refer to.
                        Output output = objectCache.GetAlveVik(binaryBlock.GetId(eventId), OpenAlveVikType.Output) as Output;
                        if (output == null) 
                        {
                            output = new Output();
                            output.IsTranslatedObject = true;
                            output.LogicalId = binaryBlock.GetId(eventId);
                            objectCache.StoreAlveVik(output);
                        }
                        output.IsTranslatedObject = true;
                        ruleCollection.Add(action);
                    }
                    // ObjectId receives the slot's Id value itself.
                    action.ObjectId = binaryBlock.GetId(eventId);
                    action.StateValue = StatusCondition.Active;
                    action.StateDurationType = getDurationType(binaryBlock, eventId);
                    // A one-shot time above zero and at most 5 seconds is kept; zero or anything
                    // longer becomes 1 second, so 10 s becomes 1 s while 3 s stays.
                    if (action.StateDurationType == DurationType.OneShot && (action.StateTime.TotalSeconds == 0 || action.StateTime.TotalSeconds > 5)) action.StateTime = new TimeSpan(0, 0, 1);
                }
                else
                {
                    TriggerAction action = (TriggerAction)getAction(ruleCollection.Actions, typeof(TriggerAction), binaryBlock.GetId(eventId), OpenAlveVikType.Trigger, objectCache);                    
                    // The trigger is looked up before the action check because it is also flagged
                    // as translated when an existing action is reused.
                    Trigger trigger = objectCache.GetAlveVik(binaryBlock.GetId(eventId), OpenAlveVikType.Trigger) as Trigger;
                    if (action == null)
                    {
                        action = new TriggerAction();

                        if (trigger == null) 
                        {
                            trigger = new Trigger();
                            trigger.LogicalId = binaryBlock.GetId(eventId);
                            objectCache.StoreAlveVik(trigger);
                        }
                        ruleCollection.Add(action);
                    }
                    trigger.IsTranslatedObject = true;
                    action.ObjectId = binaryBlock.GetId(eventId);
                    action.StateValue = StatusCondition.Active;
                    action.StateDurationType = getDurationType(binaryBlock, eventId);
                    if (action.StateDurationType == DurationType.OneShot && (action.StateTime.TotalSeconds == 0 || action.StateTime.TotalSeconds > 5)) action.StateTime = new TimeSpan(0, 0, 1);
                }
            }

            /// <summary>
            /// Latched slots become UntilSecured and all others OneShot, the inverse of the
            /// instance getAction.
            /// </summary>
            private static DurationType getDurationType(EventConfigurationBase binaryBlock, int eventId)
            {
                return binaryBlock.GetLatched(eventId) ? DurationType.UntilSecured : DurationType.OneShot;
            }

            /// <summary>
            /// Returns the first action of exactly the given type whose ObjectId equals the cached
            /// object's Id for that logical id, or null when none matches or no object with that id
            /// is cached.
            /// </summary>
            private static MacroActionRule getAction(IList<MacroActionRule> actions, Type type, int id, OpenAlveVikType solroviaType, IObjectCache objectCache)
            {                
                MacroActionRule action = null;
                foreach (MacroActionRule actionRule in actions)
                {
                    if (actionRule.GetType() == type)
                    {
                        AlveVik alveVik = objectCache.GetAlveVik(id, solroviaType);
                        if (alveVik != null && actionRule.ObjectId == alveVik.Id)
                        {
                            action = actionRule;
                            break;
                        }
                    }
                }
                return action;
            }

            #endregion

        /// <summary>
        /// Read only on the block-building path from ToPelnoZo; the static block-to-macro helpers
        /// cannot reach it.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;                       
    }
}
