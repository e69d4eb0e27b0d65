/*
 * Turns area, time-schedule and controller conditions and area actions from the configuration
 * model into expressions and actions appended to an AlarmMacro binary block. Each method reads the
 * objects it references through configurationReader and joins its output with And, or with Or when
 * lastOne is set. getAreaAction writes a fixed chain of actions (mode, reset IO, reset counts,
 * security level) and sets a "next" flag on each so the chain continues while anything follows.
 * Areas affected by an action are packed into an 8-bit byte or a 32-bit BitArray, depending on
 * useThirtyTwoAreas.
 */
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration.Core;
using AlveViks = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Encoding;
using System.Collections;
using System.Collections.Generic;
using Solrovia.Messaging;


namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {
        #region Private Methods
        /// <summary>
        /// Returns true only when an expression was appended. The branches are tried in a fixed
        /// order, and only the first that applies runs: a trigger, then an Armed event on an area,
        /// then an area-mode condition.
        /// </summary>
        private bool getAreaCondition(AlarmMacro binaryBlock, AlveViks.AreaCondition condition, bool lastOne, long siteNumber)
        {
            bool bRet = false;

            // An Armed event with no trigger and AreaConditionOnly false is rejected here, before
            // the event list is ever checked.
            if (condition.TriggerIdSpecified == false && (condition.AreaConditionOnly == false)) return false;

            // Each expression is joined with And, except the last condition of the macro, which is
            // joined with Or.
            var icond = AlarmMacroCondition.And;
            if (lastOne) icond = AlarmMacroCondition.Or;

            //trigger condition
            if (condition.TriggerIdSpecified == true)
            {
                // Because of the 'as' cast, a missing record or one of another type adds no
                // expression, and the method returns false.
                var trigger = this.configurationReader.ReadConfigurationData(condition.TriggerId) as AlveViks.Trigger;
                if (trigger != null)
                {
                    binaryBlock.AddExpression(AlarmMacroType.InputPoint,
                                              trigger.LogicalId,
                                              icond
                                            );
                    bRet = true;
                }
            }
            else if (condition.Events.Contains(AlveViks.AreaEvent.Armed) == true)// arm state
            {
                if (condition.Areas.Count > 0)
                {
                    // Only the first listed area is used for the armed check; any other areas are
                    // ignored.
                    var area = this.configurationReader.ReadConfigurationData(condition.Areas[0]) as AlveViks.Area;
                    if (area != null)
                    {
                        // The armed flag passed to the expression is true only when the transition
                        // is Exit.
                        var armed = (condition.StatusTransition == AlveViks.StatusConditionTransition.Exit);
                        binaryBlock.AddExpressionAdvanced(AlarmMacroPointTypeAlarm.AreaArmed,
                                                          area.LogicalId,
                                                          icond,
                                                          armed
                                                         );
                        bRet = true;
                    }
                }
            }
            else if (condition.AreaConditionOnly == true)    // area mode condition
            {
                if (condition.Areas.Count > 0)
                {
                    // check for 'any area'
                    var areaTable = this.configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber,OpenAlveVikType.Area);
                    // The row count is the number of areas configured for the whole site. It is
                    // compared against the condition's area list to detect "every area".
                    int areaCount = areaTable.Rows.Count;

                    AlveViks.Area area = this.configurationReader.ReadConfigurationData(condition.Areas[0]) as AlveViks.Area;
                    int areaId = 0;
                    // Example: a site with 3 areas and a condition listing all 3 gives 0x100. A
                    // site with only 1 area never takes this path, so its single area's LogicalId
                    // is used.
                    if (areaCount > 1 && areaCount == condition.Areas.Count)  areaId = 0x100;  // any area
                    else if (area != null) areaId = area.LogicalId;

                    // areaId stays 0 when the area could not be read and "any area" did not apply;
                    // no expression is added, and the method returns false.
                    if (areaId != 0)
                    {
                        AlarmMacroPointTypeAlarm mode = AlarmMacroPointTypeAlarm.AreaAllOff;
                        var state = (condition.StatusTransition == AlveViks.StatusConditionTransition.Exit);
                        // A listed mode takes priority over a listed event, and only the first
                        // entry of either is used. With neither, the condition defaults to
                        // AreaAllOff.
                        if (condition.Modes.Count > 0)
                        {
                            mode = getPointTypeAlarm(condition.Modes[0]);
                        }
                        else if (condition.Events.Count > 0)
                        {
                            mode = getPointTypeAlarm(condition.Events[0]);
                        }
                        binaryBlock.AddExpressionAdvanced(mode, areaId, icond, state);
                        bRet = true;
                    }
                }
            }
            return bRet;

        }
        /// <summary>
        /// AreaMode values without a case here, such as NoChange, Panic, Veto, Clear or Cancel,
        /// fall through to AreaAllOff.
        /// </summary>
        private static AlarmMacroPointTypeAlarm getPointTypeAlarm(AlveViks.AreaMode mode)
        {
            AlarmMacroPointTypeAlarm retVal = AlarmMacroPointTypeAlarm.AreaAllOff;
            switch (mode)
            {
                case AlveViks.AreaMode.AllOff:
                    retVal = AlarmMacroPointTypeAlarm.AreaAllOff;
                    break;
                case AlveViks.AreaMode.Stay:
                    retVal = AlarmMacroPointTypeAlarm.AreaStay;
                    break;
                case AlveViks.AreaMode.AllOn:
                    retVal = AlarmMacroPointTypeAlarm.AreaAllOn;
                    break;
                case AlveViks.AreaMode.SchedulerOn:
                    retVal = AlarmMacroPointTypeAlarm.AreaAutoOn;
                    break;
                case AlveViks.AreaMode.SchedulerOff:
                    retVal = AlarmMacroPointTypeAlarm.AreaAutoOff;
                    break;
                case AlveViks.AreaMode.Latchkey:
                    retVal = AlarmMacroPointTypeAlarm.AreaLatchkey;
                    break;
                case AlveViks.AreaMode.Alarm:
                    retVal = AlarmMacroPointTypeAlarm.AreaAlarm;
                    break;
                case AlveViks.AreaMode.Hold_Up:
                    retVal = AlarmMacroPointTypeAlarm.AreaHoldUp;
                    break;
                case AlveViks.AreaMode.Manual:
                    retVal = AlarmMacroPointTypeAlarm.AreaManual;
                    break;
                case AlveViks.AreaMode.Fire:
                    retVal = AlarmMacroPointTypeAlarm.AreaFire;
                    break;
                case AlveViks.AreaMode.Burglar_Alarm:
                    retVal = AlarmMacroPointTypeAlarm.AreaBurgularyAlarm;
                    break;

            }
            return retVal;
        }

        /// <summary>
        /// AreaEvent values without a case here, such as Armed, fall through to AreaIdle.
        /// </summary>
        private static AlarmMacroPointTypeAlarm getPointTypeAlarm(AlveViks.AreaEvent areaEvent)
        {
            AlarmMacroPointTypeAlarm retVal = AlarmMacroPointTypeAlarm.AreaIdle;
            switch (areaEvent)
            {
                case AlveViks.AreaEvent.Idle:
                    retVal = AlarmMacroPointTypeAlarm.AreaIdle;
                    break;
                case AlveViks.AreaEvent.AlarmActive:
                    retVal = AlarmMacroPointTypeAlarm.AreaAlarmActive;
                    break;
                case AlveViks.AreaEvent.CancelRequired:
                    retVal = AlarmMacroPointTypeAlarm.AreaCancelRequired;
                    break;
                case AlveViks.AreaEvent.DoorOpen:
                    retVal = AlarmMacroPointTypeAlarm.AreaDoorOpen;
                    break;
                case AlveViks.AreaEvent.DoorClosed:
                    retVal = AlarmMacroPointTypeAlarm.AreaDoorClosed;
                    break;
                case AlveViks.AreaEvent.ExitTimerActive:
                    retVal = AlarmMacroPointTypeAlarm.AreaExitTimerActive;
                    break;
                case AlveViks.AreaEvent.DealarmUser:
                    retVal = AlarmMacroPointTypeAlarm.AreaDealarmUser;
                    break;
                case AlveViks.AreaEvent.Plugin:
                    retVal = AlarmMacroPointTypeAlarm.AreaPluginEvent;
                    break;
                case AlveViks.AreaEvent.Transition:
                    retVal = AlarmMacroPointTypeAlarm.AreaOnTransitionEvent;
                    break;

            }
            return retVal;
        }

        /// <summary>
        /// Local form: not remote, no broadcast type, controller 0.
        /// </summary>
        private void getAreaAction(AlarmMacro binaryBlock, AlveViks.AreaAction action, bool lastOne)
        {
           this.getAreaAction(binaryBlock, action, lastOne, false, null, 0);
        }

         /// <summary>
         /// Emits up to four kinds of action in this order: mode, reset IO, one reset-counts action
         /// per area, and one security-level action per area. Before each kind, bNext is recomputed
         /// to be true when any later kind will still be emitted or when this is not the macro's
         /// last action. The final emitted action therefore carries false only when lastOne is
         /// true.
         /// </summary>
         private void getAreaAction(AlarmMacro binaryBlock, AlveViks.AreaAction action, bool lastOne, bool remote, AlveViks.RemoteBroadcastType? type, int controller)
        {
            bool bNext = false;

            //
            // AND if this is not the last action going to be performed
            //

            if (action.ResetAllIO == true || action.ResetAreaCount == true || action.SecurityLevel !=(AlveViks.AreaSecurityLevel) 0
            || lastOne == false)
            {
                // The mode action is followed by something if reset IO, reset counts or a security
                // level is requested, or if more actions follow in the macro.
                bNext = true;
            }

            // build a bit mask of areas to be effected by this action
            byte bits = 0;

            // The mask is 32 bits wide in thirty-two-area mode and 8 bits wide otherwise. In
            // 8-area mode it is held in the byte 'bits', and BitArray only in 32-area mode.
            var bitMask = (this.useThirtyTwoAreas == true) == true ? 32 : 8;
            
            BitArray bits2 = new BitArray(bitMask);

            if (this.useThirtyTwoAreas == true)
            {
                // LogicalId is used 1-based, so area 1 sets bit 0 and area 32 sets bit 31. The
                // direct cast throws if the referenced record is not an Area.
                foreach (var areaNumber in action.Areas)
                {
                    var area = (AlveViks.Area)this.configurationReader.ReadConfigurationData(areaNumber);
                    bits2.Set(area.LogicalId - 1, true);
                }
            }
            else
            {
                foreach (var areaNumber in action.Areas)
                {
                    var area = (AlveViks.Area)this.configurationReader.ReadConfigurationData(areaNumber);
                    // The bit position is LogicalId - 1. Example: areas with LogicalId 1 and 3
                    // pass positions 0 and 2 to BytePacker.SetBit.
                    bits = (byte)BytePacker.SetBit(bits, area.LogicalId - 1);
                }
            }


            // first, do mode
            if (action.Mode != AlveViks.AreaMode.NoChange)
            {
                //Note: Names require "Scheduler" rather than "Automatic" due to change in the underlying model
                //so that they can be translated back

                AlarmMacroAction mode = (AlarmMacroAction)(-1);
                // Several modes pick a "Reverse" variant whenever the transition is not Enter.
                // Example: SchedulerOn with an Exit transition gives AreaSchedulerOnReverse. Veto
                // chooses IncreaseVeto on Enter and DecreaseVeto otherwise.
                switch (action.Mode)
                {
                    case AlveViks.AreaMode.AllOff:
                        mode = AlarmMacroAction.AreaAllOff;
                        break;

                    case AlveViks.AreaMode.Stay:
                        mode = AlarmMacroAction.AreaStay;
                        break;

                    case AlveViks.AreaMode.AllOn:
                        mode = AlarmMacroAction.AreaAllOn;
                        break;

                    case AlveViks.AreaMode.Manual:
                        mode = AlarmMacroAction.AreaManual;
                        break;

                    case AlveViks.AreaMode.SchedulerOn:
                        if (action.StatusTransition == AlveViks.StatusConditionTransition.Enter) mode = AlarmMacroAction.AreaSchedulerOn;
                        else mode = AlarmMacroAction.AreaSchedulerOnReverse;
                        break;

                    case AlveViks.AreaMode.SchedulerOff:
                        if (action.StatusTransition == AlveViks.StatusConditionTransition.Enter) mode = AlarmMacroAction.AreaSchedulerOff;
                        else mode = AlarmMacroAction.AreaSchedulerOffReverse;
                        break;

                    case AlveViks.AreaMode.Alarm:
                        if (action.StatusTransition == AlveViks.StatusConditionTransition.Enter) mode = AlarmMacroAction.AreaAlarm;
                        else mode = AlarmMacroAction.AreaAlarmReverse;
                        break;

                    case AlveViks.AreaMode.Hold_Up:
                        if (action.StatusTransition == AlveViks.StatusConditionTransition.Enter) mode = AlarmMacroAction.AreaHoldUp;
                        else mode = AlarmMacroAction.AreaHoldUpReverse;
                        break;

                    case AlveViks.AreaMode.Latchkey:
                        if (action.StatusTransition == AlveViks.StatusConditionTransition.Enter) mode = AlarmMacroAction.AreaLatchkey;
                        else mode = AlarmMacroAction.AreaLatchkeyReverse;
                        break;

                    case AlveViks.AreaMode.Fire:
                        mode = AlarmMacroAction.AreaFire;
                        break;

                    case AlveViks.AreaMode.Burglar_Alarm:
                        mode = AlarmMacroAction.AreaBurglary;
                        break;

                    case AlveViks.AreaMode.Panic:
                        if (action.StatusTransition == AlveViks.StatusConditionTransition.Enter) mode = AlarmMacroAction.AreaPanicAlarm;
                        else mode = AlarmMacroAction.AreaPanicAlarmReverse;
                        break;
                    
                    case AlveViks.AreaMode.Veto:
                        if (action.StatusTransition == AlveViks.StatusConditionTransition.Enter) mode = AlarmMacroAction.IncreaseVeto;
                        else mode = AlarmMacroAction.DecreaseVeto;
                        break;

                    case AlveViks.AreaMode.Clear:
                        mode = AlarmMacroAction.ClearAllAreas;
                        break;

                    case AlveViks.AreaMode.Cancel:
                        mode = AlarmMacroAction.Cancel;
                        break;

                }

                // now do the actions
                if (this.useThirtyTwoAreas == true)
                {
                    // The same mode action is sent to all selected areas at once, as a BitArray in
                    // 32-area mode or as the byte mask otherwise.
                    addActionEnhancedMode(binaryBlock, mode, bits2, bNext, remote, type, controller);
                }
                else
                {
                    addAction(binaryBlock, mode, bits, bNext, remote, type, controller);
                }
            }

            //
            // AND if this is not the last action going to be performed
            //
            if (action.ResetAreaCount == true || action.SecurityLevel !=(AlveViks.AreaSecurityLevel) 0
            || lastOne == false)
            {
                // Reset IO is no longer followed by itself, so only reset counts, a security level
                // or more macro actions keep the chain open.
                bNext = true;
            }
            else
            {
                bNext = false;
            }

            // now do the reset IO - not as a bitmask
            if (action.ResetAllIO == true)
            {
                // Reset IO reuses the area mask built above, in whichever width the area mode
                // selects.
                if (this.useThirtyTwoAreas == true)
                {
                    addActionEnhancedMode(binaryBlock, AlarmMacroAction.ResetIO, bits2, bNext, remote, type, controller);
                }
                else
                {
                    addAction(binaryBlock, AlarmMacroAction.ResetIO, bits, bNext, remote, type, controller);
                }
            }

            //
            // AND if this is not the last action going to be performed
            //

            if (action.SecurityLevel !=(AlveViks.AreaSecurityLevel) 0 || lastOne == false)
            {
                // After reset counts, only a security level or further macro actions keep the
                // chain open.
                bNext = true;
            }
            else
            {
                bNext = false;
            }
            if (action.ResetAreaCount == true)
            {
                // One action is written per area, and only the final one uses bNext; earlier ones
                // always pass true because another reset follows. Example: 3 areas, lastOne true,
                // no security level gives true, true, false.
                for (int i = 0; i < action.Areas.Count; i++)
                {
                    var area = (AlveViks.Area)this.configurationReader.ReadConfigurationData(action.Areas[i]);
                    // Reset counts always goes through addAction with a single LogicalId, even in
                    // thirty-two-area mode.
                    if (i + 1 == action.Areas.Count) // last one
                        addAction(binaryBlock, AlarmMacroAction.AreaResetCounts, area.LogicalId, bNext, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.AreaResetCounts, area.LogicalId, true, remote, type, controller);
                }
            }

            // now set the access level
            if (lastOne == false)
            {
                // The security level is the last kind in the chain, so only lastOne decides
                // whether anything follows it.
                bNext = true;
            }
            else
            {
                bNext = false;
            }
            // A zero security level means none is requested. Otherwise each area gets its own
            // set-security-level action, and the last one carries bNext.
            if ((int)action.SecurityLevel != 0)
            {
                for (int i = 0; i < action.Areas.Count; i++)
                {
                    var area = (AlveViks.Area)this.configurationReader.ReadConfigurationData(action.Areas[i]);
                    // set the access level if required
                    if (i + 1 == action.Areas.Count) // last one
                        addActionSetSecurityLevel(binaryBlock, area.LogicalId, (int)action.SecurityLevel, bNext, remote, type, controller);
                    else
                        addActionSetSecurityLevel(binaryBlock, area.LogicalId, (int)action.SecurityLevel, true, remote, type, controller);
                }   

                
            }

        }

        /// <summary>
        /// Appends one time-schedule expression and returns true, or returns false without
        /// appending when no schedule id is specified or an area condition is present.
        /// </summary>
        private bool getTimeScheduleCondition(AlarmMacro binaryBlock, AlveViks.TimeScheduleCondition condition, bool lastOne, long siteNumber)
        {
            /*
             * Notes: Time Schedules should not reference an area.
             *  Solrovia 10x did not support this and hence AreaCondition was always 0.
             *  A non-zero area condition would be mistranslated, so false is
             *  returned if an area condition with non-zero id is used.
             */

            if (condition.TimeScheduleIdSpecified == false) return false;
            if (condition.AreaCondition > 0) return false;

            AlarmMacroCondition cond = AlarmMacroCondition.And;
            bool onTransition = false;
            if (lastOne) cond = AlarmMacroCondition.Or;
            // The onTransition flag is set only for an Exit transition, matching how the area
            // conditions treat Exit.
            if (condition.StatusTransition == AlveViks.StatusConditionTransition.Exit) onTransition = true;

            // Schedules are referenced by their position in the list of schedules used by the
            // site's alarm macros, not by their own id.
            IList<long> scheduleList = CommonUtilities.TimeSchedulesUsedByAlarmMacros(siteNumber, this.configurationReader);
            
            // The position is made 1-based: the first listed schedule gives 1. An ObjectId missing
            // from the list gives IndexOf -1, so the value written is 0.
            binaryBlock.AddExpression(AlarmMacroType.TimeSchedule, scheduleList.IndexOf(condition.ObjectId) + 1, cond, onTransition);
            return true;
        }


        /// <summary>
        /// Adds exactly one expression for a Graphic, Network or CardReader status type. Any other
        /// status type adds nothing, and nothing is returned to show it.
        /// </summary>
        private static void getControllerCondition(AlarmMacro binaryBlock, AlveViks.ControllerCondition condition, bool lastOne)
        {
            // status is either graphic, network (state), or card reader panel
            AlarmMacroCondition cond = AlarmMacroCondition.And;
            bool onTransition = false;
            if (lastOne) cond = AlarmMacroCondition.Or;
            // As in the other condition methods, an Exit transition sets onTransition, and lastOne
            // switches the join from And to Or.
            if (condition.StatusTransition == AlveViks.StatusConditionTransition.Exit) onTransition = true;

            switch (condition.StatusType)
            {
                case AlveViks.ControllerStatusType.Graphic:
                    {
                        // The model's graphic status is converted to the macro's own status enum
                        // before being written.
                        AlarmMacroGraphicStatus status = getGraphicStatus(condition.GraphicStatus);
                        binaryBlock.AddExpression(AlarmMacroType.GraphicStatus, status, cond, onTransition);
                    }
                    break;

                case AlveViks.ControllerStatusType.Network:
                    {
                        // The network status goes through its own conversion and is written as a
                        // NetworkStatus expression.
                        AlarmMacroNetworkStatus status = getNetworkStatus(condition.NetworkStatus);
                        binaryBlock.AddExpression(AlarmMacroType.NetworkStatus, status, cond, onTransition);
                    }
                    break;

                case AlveViks.ControllerStatusType.CardReader:
                    {
                        // A card-reader status is converted to, and written as, a panel status.
                        AlarmMacroPanelStatus status = getPanelStatus(condition.PanelStatus);
                        binaryBlock.AddExpression(AlarmMacroType.PanelStatus, status, cond, onTransition);
                    }
                    break;
            }

        }

        /// <summary>
        /// Local form of the controller action: not remote, no broadcast type, controller 0.
        /// </summary>
        private void getControllerAction(AlarmMacro binaryBlock, AlveViks.ControllerAction action, bool lastOne)
        {
            this.getControllerAction(binaryBlock, action, lastOne, false, null, 0);
        }


        #endregion
    }
}
