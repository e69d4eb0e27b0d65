/*
 * Translates alarm macro binary blocks into rule conditions and actions that refer to triggers,
 * timers and areas. The condition builders read the referenced number from the block, look the
 * object up in the object cache, and append a finished condition to the rule collection. Missing
 * local triggers and timers get a placeholder stored in the cache, but areas do not. The action
 * setters fill in an action object the caller supplies. The type setter picks a state, mode or
 * flag from the macro action, and the value setter then resolves the target object and its timing.
 * For a remote site, targets are searched among that site's objects and nothing new is stored.
 */
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using System;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {
        #region Private Methods
        /// <summary>
        /// Builds one trigger condition from the block. NegateCondition selects the Off transition
        /// instead of On, and ExpressionValue, cast to Int32, serves as the trigger's logical id.
        /// </summary>
        private static void setTriggerCondition(MacroRuleCollection ruleCollection, AlarmMacro binaryBlock, IObjectCache objectCache)
        {
            TriggerCondition condition = new TriggerCondition();
            condition.StatusTransition = binaryBlock.NegateCondition ? StatusConditionTransition.Off : StatusConditionTransition.On;
            Int32 triggerNo = (Int32)binaryBlock.ExpressionValue;
            // A trigger missing from the local cache is created and stored under that number. The
            // condition therefore always points at a cached trigger, and later lookups of the same
            // number return this same instance.
            Trigger trigger = objectCache.GetAlveVik(triggerNo, OpenAlveVikType.Trigger) as Trigger;
            if (trigger == null)
            {
                trigger = new Trigger();
                trigger.LogicalId = triggerNo;
                objectCache.StoreAlveVik(trigger);
            }
            // The flag is set whether the trigger was found or newly created.
            trigger.IsTranslatedObject = true;
            condition.ObjectId = trigger.LogicalId;

            ruleCollection.Add(condition);
        }
        /// <summary>
        /// TriggerOn and TriggerOff set StateValue, while TriggerStart and TriggerStop set
        /// RunningState instead. Any other macro action leaves the action untouched.
        /// </summary>
        private static void setTriggerActionType(TriggerAction action, AlarmMacroAction macroAction)
        {
            switch (macroAction)
            {
                case AlarmMacroAction.TriggerOn:
                    action.StateValue = StatusCondition.Active;
                    break;
                case AlarmMacroAction.TriggerOff:
                    action.StateValue = StatusCondition.Inactive;
                    break;
                case AlarmMacroAction.TriggerStart:
                    action.RunningState = TriggerRunningState.Start;
                    break;
                case AlarmMacroAction.TriggerStop:
                    action.RunningState = TriggerRunningState.Stop;
                    break;
            }
        }
        /// <summary>
        /// Reads action.StateValue, so the duration part only applies if setTriggerActionType or
        /// other code has already set it to Active. An Inactive or Start/Stop action keeps its
        /// duration fields as they were.
        /// </summary>
        private static void setTriggerActionValue(TriggerAction action, AlarmMacro binaryBlock, IObjectCache objectCache, int remoteSite = 0)
        {
            if (action.StateValue == StatusCondition.Active)
            {
                // An ActivationTime of zero means the state is held permanently. Any other value
                // makes it temporary, with that value as its length.
                if (binaryBlock.ActivationTime == 0)
                {
                    action.StateDurationType = DurationType.Permanent;
                }
                else
                {
                    action.StateDurationType = DurationType.Temporary;

                    // Anything other than true selects seconds. For example, ActivationTime 5
                    // gives a StateTime of 5 minutes when TimeInMinutes is true, and 5 seconds
                    // otherwise.
                    if (binaryBlock.TimeInMinutes == true)
                    {
                        action.StateTime = new TimeSpan(0, binaryBlock.ActivationTime, 0);
                    }
                    else
                    {
                        action.StateTime = new TimeSpan(0, 0, binaryBlock.ActivationTime);
                    }
                }
            }
            Int32 triggerNo = binaryBlock.ActionValue.Value;

            // With a positive remoteSite, the first object of that site whose LogicalId matches is
            // taken. Otherwise the local cache is queried by number.
            var trigger = remoteSite > 0
                ? objectCache.GetAlveVikOfAnotherSite(remoteSite, OpenAlveVikType.Trigger).Where(t => t.LogicalId == triggerNo).FirstOrDefault() as Trigger
                : objectCache.GetAlveVik(triggerNo, OpenAlveVikType.Trigger) as Trigger;
            // Only the local site gets a placeholder. A remote miss leaves trigger null, so no
            // flag is set, yet the action still carries the number.
            if (trigger == null && remoteSite == 0)
            {
                trigger = new Trigger();
                trigger.LogicalId = triggerNo;
                objectCache.StoreAlveVik(trigger);
            }
            if (trigger != null)
                trigger.IsTranslatedObject = true;
            // Uses the requested number rather than trigger.LogicalId, so the id is set even when
            // no remote trigger was found.
            action.ObjectId = triggerNo;
        }
        /// <summary>
        /// Builds one timer condition. The timer is resolved, or created locally, the same way as
        /// in setTriggerCondition.
        /// </summary>
        private static void setTimerCondition(MacroRuleCollection ruleCollection, AlarmMacroType type, AlarmMacro binaryBlock, IObjectCache objectCache)
        {
            TimerCondition condition = new TimerCondition();
            Int32 timerNo = (Int32)binaryBlock.ExpressionValue;
            SolroviaTimer timer = objectCache.GetAlveVik(timerNo, OpenAlveVikType.Timer) as SolroviaTimer;
            if (timer == null)
            {
                timer = new SolroviaTimer();
                timer.LogicalId = timerNo;
                objectCache.StoreAlveVik(timer);
            }
            timer.IsTranslatedObject = true;
            condition.ObjectId = timer.LogicalId;

            // The macro type picks the base status, and NegateCondition swaps it. For
            // TimerExpiredNot, false gives Expired and true gives Active. TimerRunningNot is the
            // reverse. Any other type leaves StatusCondition at its default, but the condition is
            // still added.
            switch (type)
            {
                case AlarmMacroType.TimerExpiredNot:
                    condition.StatusCondition = binaryBlock.NegateCondition ? StatusCondition.Active : StatusCondition.Expired;
                    break;
                case AlarmMacroType.TimerRunningNot:
                    condition.StatusCondition = binaryBlock.NegateCondition ? StatusCondition.Expired : StatusCondition.Active;
                    break;
            }
            ruleCollection.Add(condition);
        }
        /// <summary>
        /// Fills a timer start action. The timer number comes from which TimerNStart value is given
        /// (1 to 10), not from the block.
        /// </summary>
        private static void setTimerActionValue(TimerAction action, AlarmMacroAction macroAction, AlarmMacro binaryBlock, IObjectCache objectCache, int remoteSite = 0)
        {
            // Stays 0 when macroAction is not one of the ten start actions. On the local site,
            // timer 0 is then looked up and, if absent, created and stored with LogicalId 0.
            Int32 timerNo = 0;
            switch (macroAction)
            {
                case AlarmMacroAction.Timer1Start:
                    timerNo = 1;
                    break;
                case AlarmMacroAction.Timer2Start:
                    timerNo = 2;
                    break;
                case AlarmMacroAction.Timer3Start:
                    timerNo = 3;
                    break;
                case AlarmMacroAction.Timer4Start:
                    timerNo = 4;
                    break;
                case AlarmMacroAction.Timer5Start:
                    timerNo = 5;
                    break;
                case AlarmMacroAction.Timer6Start:
                    timerNo = 6;
                    break;
                case AlarmMacroAction.Timer7Start:
                    timerNo = 7;
                    break;
                case AlarmMacroAction.Timer8Start:
                    timerNo = 8;
                    break;
                case AlarmMacroAction.Timer9Start:
                    timerNo = 9;
                    break;
                case AlarmMacroAction.Timer10Start:
                    timerNo = 10;
                    break;
            }
            
                // Resolves the timer like setTriggerActionValue does: a remote site is searched by
                // LogicalId, the local cache by number.
                var timer = remoteSite > 0
                ? objectCache.GetAlveVikOfAnotherSite(remoteSite, OpenAlveVikType.Timer).Where(t => t.LogicalId == timerNo).FirstOrDefault() as SolroviaTimer
                : objectCache.GetAlveVik(timerNo, OpenAlveVikType.Timer) as SolroviaTimer;
            // The placeholder is created for the local site only. A remote miss leaves the flag
            // unset, but ObjectId is still written.
            if (timer == null && remoteSite == 0)
            {
                timer = new SolroviaTimer();
                timer.LogicalId = timerNo;
                objectCache.StoreAlveVik(timer);
            }
            if (timer != null)
                timer.IsTranslatedObject = true;
            action.ObjectId = timerNo;

            // StateTime is always set here, with no permanent case. An ActivationTime of 0 yields
            // a zero TimeSpan in either unit.
            if (binaryBlock.TimeInMinutes == true)
            {
                action.StateTime = new TimeSpan(0, binaryBlock.ActivationTime, 0);
            }
            else
            {
                action.StateTime = new TimeSpan(0, 0, binaryBlock.ActivationTime);
            }
        }
        /// <summary>
        /// Builds an area condition. NegateCondition picks the Off transition, as with triggers.
        /// </summary>
        private static void setAreaCondition(MacroRuleCollection ruleCollection, AlarmMacro binaryBlock, IObjectCache objectCache)
        {
            AreaCondition condition = new AreaCondition();
            condition.StatusTransition = binaryBlock.NegateCondition ? 
                                            StatusConditionTransition.Off : StatusConditionTransition.On;
            // PointNumber 256 expands to every area held in the cache, except for
            // AlarmAreaInFiveMinutesPrior. For that type, 256 is looked up as an ordinary area
            // number in the branch below.
            if (binaryBlock.PointNumber == 256 && binaryBlock.PointTypeAlarm != AlarmMacroPointTypeAlarm.AlarmAreaInFiveMinutesPrior)
            {
                foreach (Area area in ((objectCache.GetAlveVikLookup(OpenAlveVikType.Area))).Values)
                    condition.Areas.Add(area.LogicalId);
            }
            else
            {
                // An area missing from the cache is skipped and, unlike triggers and timers, no
                // placeholder is stored.
                Area area = objectCache.GetAlveVik(binaryBlock.PointNumber, OpenAlveVikType.Area) as Area;
                if (area != null)
                    condition.Areas.Add(area.LogicalId);
            }
            // The condition is added only if at least one area was resolved. With an empty cache
            // or an unknown area number, the macro simply gets no area condition.
            if (condition.Areas.Count > 0)
            {
                // The point type fills in Events or Modes only after the areas are known, so an
                // unused condition is never configured.
                condition.AreaConditionOnly = true;
                setPointTypeAlarm(condition, binaryBlock.PointTypeAlarm);
                ruleCollection.Add(condition);
            }
        }
        /// <summary>
        /// Each listed point type adds exactly one entry, either an area event or an area mode. An
        /// unlisted type adds nothing, and the caller still adds the condition with empty Events
        /// and Modes.
        /// </summary>
        private static void setPointTypeAlarm(AreaCondition condition, AlarmMacroPointTypeAlarm type)
        {
            switch (type)
            {
                // The five-minutes-prior alarm maps to the Prealarmed event, while the command
                // variant of the same name maps to the Setting mode.
                case AlarmMacroPointTypeAlarm.AlarmAreaInFiveMinutesPrior:
                    condition.Events.Add(AreaEvent.Prealarmed);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandOff:
                    condition.Modes.Add(AreaMode.Unset);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandInFiveMinutesPrior:
                    condition.Modes.Add(AreaMode.Setting);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandOn:
                    condition.Modes.Add(AreaMode.Set);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandMultiple:
                    condition.Modes.Add(AreaMode.MultipleSetUnset);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandForcedSetAndOff:
                    condition.Modes.Add(AreaMode.ForceSetAndUnset);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandForcedOn:
                    condition.Modes.Add(AreaMode.ForceSet);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandSetAndOff:
                    condition.Modes.Add(AreaMode.SetAndUnset);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandDayOn:
                    condition.Modes.Add(AreaMode.DaySet);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandDayForceOn:
                    condition.Modes.Add(AreaMode.DayForceSet);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandDaySetAndOff:
                    condition.Modes.Add(AreaMode.DaySetAndUnset);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaEntryStarted:
                    condition.Events.Add(AreaEvent.EntryTimeStarted);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaEntryStopped:
                    condition.Events.Add(AreaEvent.EntryTimeStopped);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaExitStopped:
                    condition.Events.Add(AreaEvent.ExitTimeStopped);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaSet:
                    condition.Events.Add(AreaEvent.Set);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaUnset:
                    condition.Events.Add(AreaEvent.Unset);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaDayManipulated:
                    condition.Events.Add(AreaEvent.DayManipulated);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaExitStarted:
                    condition.Events.Add(AreaEvent.ExitTimeStarted);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaAlarmed:
                    condition.Events.Add(AreaEvent.Alarmed);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaCommandDayMultiple:
                    condition.Modes.Add(AreaMode.DayMultipleSetUnset);
                    break;
                case AlarmMacroPointTypeAlarm.AlarmAreaMultipleStarted:
                    condition.Events.Add(AreaEvent.SetUnsetMultipleTimeStarted);
                    break;
            }
        }
        /// <summary>
        /// Maps a macro area action onto mode, transition and reset flags. Paired actions share one
        /// mode and differ only in StatusTransition. For example, AreaForcedOn and AreaForcedOff
        /// both use ForceSet, with On and Off respectively.
        /// </summary>
        private static void setAreaActionType(AreaAction action, AlarmMacroAction actionType)
        {
            switch (actionType)
            {
                // These plain mode actions leave StatusTransition at whatever the action already
                // holds.
                case AlarmMacroAction.AreaOff:
                    action.Mode = AreaMode.Unset;
                    break;
                case AlarmMacroAction.AreaPreSet:
                    action.Mode = AreaMode.Setting;
                    break;
                case AlarmMacroAction.AreaOn:
                    action.Mode = AreaMode.Set;
                    break;
                case AlarmMacroAction.AreaMultiple:
                    action.Mode = AreaMode.MultipleSetUnset;
                    break;
                case AlarmMacroAction.AreaForcedOn:
                    action.Mode = AreaMode.ForceSet;
                    action.StatusTransition = StatusConditionTransition.On;
                    break;
                case AlarmMacroAction.AreaForcedOff:
                    action.Mode = AreaMode.ForceSet;
                    action.StatusTransition = StatusConditionTransition.Off;
                    break;
                // Full-off variants use the On transition and part-off variants use Off. This
                // pattern repeats for the day and forced-day set-and-unset modes below.
                case AlarmMacroAction.AreaSetAndFullOff:
                    action.Mode = AreaMode.SetAndUnset;
                    action.StatusTransition = StatusConditionTransition.On;
                    break;
                case AlarmMacroAction.AreaSetAndPartOff:
                    action.Mode = AreaMode.SetAndUnset;
                    action.StatusTransition = StatusConditionTransition.Off;
                    break;
                case AlarmMacroAction.AreaDayOn:
                    action.Mode = AreaMode.DaySet;
                    action.StatusTransition = StatusConditionTransition.On;
                    break;
                case AlarmMacroAction.AreaDayOff:
                    action.Mode = AreaMode.DaySet;
                    action.StatusTransition = StatusConditionTransition.Off;
                    break;
                case AlarmMacroAction.AreaDayForcedOn:
                    action.Mode = AreaMode.DayForceSet;
                    action.StatusTransition = StatusConditionTransition.On;
                    break;
                case AlarmMacroAction.AreaDayForcedOff:
                    action.Mode = AreaMode.DayForceSet;
                    action.StatusTransition = StatusConditionTransition.Off;
                    break;
                case AlarmMacroAction.AreaDaySetAndFullOff:
                    action.Mode = AreaMode.DaySetAndUnset;
                    action.StatusTransition = StatusConditionTransition.On;
                    break;
                case AlarmMacroAction.AreaDaySetAndPartOff:
                    action.Mode = AreaMode.DaySetAndUnset;
                    action.StatusTransition = StatusConditionTransition.Off;
                    break;
                case AlarmMacroAction.AreaDayForcedSetAndFullOff:
                    action.Mode = AreaMode.DayForceSetAndUnset;
                    action.StatusTransition = StatusConditionTransition.On;
                    break;
                case AlarmMacroAction.AreaDayForcedSetAndPartOff:
                    action.Mode = AreaMode.DayForceSetAndUnset;
                    action.StatusTransition = StatusConditionTransition.Off;
                    break;
                case AlarmMacroAction.AreaDayMultiple:
                    action.Mode = AreaMode.DayMultipleSetUnset;
                    break;
                // The two reset actions only raise a flag and leave Mode unchanged.
                case AlarmMacroAction.AreaResetAllIOs:
                    action.ResetAllIO = true;
                    break;
                // Chime off and chime on share the ChimeOff mode and are told apart solely by the
                // transition: Off for AreaChimeOff, On for AreaChimeOn.
                case AlarmMacroAction.AreaChimeOff:
                    action.Mode = AreaMode.ChimeOff;
                    action.StatusTransition = StatusConditionTransition.Off;
                    break;
                case AlarmMacroAction.AreaChimeOn:
                    action.Mode = AreaMode.ChimeOff;
                    action.StatusTransition = StatusConditionTransition.On;
                    break;
                case AlarmMacroAction.AreaResetCounter:
                    action.ResetAreaCount = true;
                    break;
                // AreaForced and the two multiple-forced actions set only the mode, so their
                // transition is not touched. An action not listed anywhere in this switch leaves
                // the AreaAction unchanged.
                case AlarmMacroAction.AreaForced:
                    action.Mode = AreaMode.ForceSetAndUnset;
                    break;
                case AlarmMacroAction.AreaMultipleForced:
                    action.Mode = AreaMode.MultipleForceSetUnset;
                    break;
                case AlarmMacroAction.AreaMultipleForcedDay:
                    action.Mode = AreaMode.DayMultipleForceSetUnset;
                    break;
            }
        }
        #endregion
    }
}
