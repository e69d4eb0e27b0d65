/*
 * Translates input, output, trigger and timer conditions and actions from the configuration model
 * into entries of an AlarmMacro binary block. Condition methods each append one expression, joined
 * by AND, with EndOfExpression replacing AND on the last one. Action methods append up to three
 * actions per item, and their continuation flag stays true until the final action of the final
 * item. Most methods first resolve the referenced object through the shared configurationReader to
 * get its LogicalId, which is the number written into the block. Output, trigger and timer actions
 * encode a duration as whole seconds below two minutes and as whole minutes otherwise.
 */
using System;
using System.Collections;

using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// This class generates AlarmMacro objects.
    /// </summary>
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Encodes one category-wide input action. The category and isolated status choose the
        /// command, and the action's areas become a mask with bit LogicalId - 1 set for each area.
        /// Only that single action is added, so its continuation flag is simply the inverse of
        /// lastOne.
        /// </summary>
        private void getInputActionCategorySpecified(
                AlarmMacro binaryBlock,
                InputAction action,
                Boolean lastOne,
                Boolean remote,
                RemoteBroadcastType? type,
                Int32 controller)
        {
            // An unlisted category, or an isolated status that is neither Isolated nor
            // NotIsolated, leaves Undefined here, and that value is still passed on below.
            AlarmMacroAction command = AlarmMacroAction.Undefined;

            // Each category maps to an Isolated/NotIsolated pair of commands, for example Burglary
            // with NotIsolated gives InputCategoryBurglaryNotIsolated.
            switch (action.InputCategory)
            {
                case MainCategory.Fire:
                    if (action.IsolatedStatus == IsolatedStatus.Isolated)
                        command = AlarmMacroAction.InputCategoryFireIsolated;
                    else if (action.IsolatedStatus == IsolatedStatus.NotIsolated)
                        command = AlarmMacroAction.InputCategoryFireNotIsolated;
                    break;
                case MainCategory.Burglary:
                    if (action.IsolatedStatus == IsolatedStatus.Isolated)
                        command = AlarmMacroAction.InputCategoryBurglaryIsolated;
                    else if (action.IsolatedStatus == IsolatedStatus.NotIsolated)
                        command = AlarmMacroAction.InputCategoryBurglaryNotIsolated;
                    break;
                case MainCategory.AccessControl:
                    if (action.IsolatedStatus == IsolatedStatus.Isolated)
                        command = AlarmMacroAction.InputCategoryAccessIsolated;
                    else if (action.IsolatedStatus == IsolatedStatus.NotIsolated)
                        command = AlarmMacroAction.InputCategoryAccessNotIsolated;
                    break;
                case MainCategory.Emergency:
                    if (action.IsolatedStatus == IsolatedStatus.Isolated)
                        command = AlarmMacroAction.InputCategoryEmergencyIsolated;
                    else if (action.IsolatedStatus == IsolatedStatus.NotIsolated)
                        command = AlarmMacroAction.InputCategoryEmergencyNotIsolated;
                    break;
                case MainCategory.Technical:
                    if (action.IsolatedStatus == IsolatedStatus.Isolated)
                        command = AlarmMacroAction.InputCategoryTechnicalIsolated;
                    else if(action.IsolatedStatus == IsolatedStatus.NotIsolated)
                        command = AlarmMacroAction.InputCategoryTechnicalNotIsolated;
                    break;
                default:
                    break;
            }

            // useThirtyTwoAreas is class state shared with the rest of the translator. It selects
            // a 32-bit area mask sent through addActionEnhancedMode instead of a single byte sent
            // through addAction.
            if (useThirtyTwoAreas)
            {
                // Areas with logical ids 1 and 3 set indices 0 and 2. An empty Areas list leaves
                // every bit clear, and a LogicalId of 0 or above 32 makes BitArray.Set throw
                // ArgumentOutOfRangeException.
                BitArray mask = new BitArray(32);
                foreach (Int64 areaId in action.Areas)
                {
                    Area area = (Area)this.configurationReader.ReadConfigurationData(areaId);
                    // Logical ids are one-based, hence the minus one.
                    mask.Set(area.LogicalId - 1, true);
                }

                // lastOne ? false : true is the continuation flag: more actions follow unless this
                // is the final item.
                addActionEnhancedMode(
                        binaryBlock,
                        command,
                        mask,
                        lastOne ? false : true,
                        remote,
                        type,
                        controller);
            }
            else
            {
                // The same area-to-bit mapping as above, but accumulated into one byte, with each
                // SetBit result cast back to Byte.
                Byte zone = 0;

                foreach (Int64 areaId in action.Areas)
                {
                    Area area = (Area)this.configurationReader.ReadConfigurationData(areaId);
                    zone = (Byte)BytePacker.SetBit(zone, area.LogicalId - 1);
                }

                addAction(
                        binaryBlock,
                        command,
                        zone,
                        lastOne ? false : true,
                        remote,
                        type,
                        controller);
            }
        }

        /// <summary>
        /// Encodes an action on one specific input as up to three actions in a fixed order:
        /// isolated status, then disabled status, then state value. Any part left unspecified adds
        /// nothing. The continuation flag of each action is true when a later part of this item, or
        /// a later item, follows. For example, with lastOne true, Isolated, Disabled and StateValue
        /// Low, the first two actions get true and the Low action gets false.
        /// </summary>
        private void getInputActionCategoryNotSpecified(
                AlarmMacro binaryBlock,
                InputAction action,
                Boolean lastOne,
                Boolean remote,
                RemoteBroadcastType? type,
                Int32 controller)
        {
            // The input's LogicalId identifies the point in every action this method adds.
            Input input = (Input)this.configurationReader.ReadConfigurationData(action.ObjectId);
            
            Boolean more = false;

            // If it is the last action then the more parameter must be false,
            // but only if there are no other parameters (Isolated, DisabledStatus or StateValue).
            // Otherwise more has to be true because the other parameters will become the last action.
            if ((action.DisabledStatus != DisabledStatus.NotSpecified ||
                action.StateValue == StatusCondition.High ||
                action.StateValue == StatusCondition.Low ||
                !lastOne))
            {
                more = true;
            }

            // Any other isolated status adds no action here, and the flag computed above is then
            // unused.
            if (action.IsolatedStatus == IsolatedStatus.Isolated)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowIsolatedInput,
                        input.LogicalId,
                        more,
                        remote,
                        type,
                        controller);
            else if (action.IsolatedStatus == IsolatedStatus.NotIsolated)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowNotIsolatedInput,
                        input.LogicalId,
                        more,
                        remote,
                        type,
                        controller);

            // Once the isolated part is written, only the state value or a later item can follow
            // the disabled action.
            if ((action.StateValue == StatusCondition.High ||
                action.StateValue == StatusCondition.Low ||
                !lastOne))
            {
                more = true;
            }
            else
            {
                more = false;
            }

            // Enabled and Disabled each produce an action. Any other disabled status adds nothing.
            if (action.DisabledStatus == DisabledStatus.Disabled)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowDisabledInput,
                        input.LogicalId,
                        more,
                        remote,
                        type,
                        controller);
            else if (action.DisabledStatus == DisabledStatus.Enabled)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowEnabledInput,
                        input.LogicalId,
                        more,
                        remote,
                        type,
                        controller);

            // The state action is always the last one for this item, so only a later item keeps
            // the flag true.
            if (!lastOne)
            {
                more = true;
            }
            else
            {
                more = false;
            }

            // Only High and Low produce an action here, which matches the values tested when the
            // earlier flags were computed.
            if (action.StateValue == StatusCondition.High)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowHighInput,
                        input.LogicalId,
                        more,
                        remote,
                        type,
                        controller);
            else if (action.StateValue == StatusCondition.Low)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowLowInput,
                        input.LogicalId,
                        more,
                        remote,
                        type,
                        controller);
        }

        /// <summary>
        /// Maps an alarm condition to a point alarm type. Any value without a case, for example one
        /// falling to default, yields InputPointAlarmed, the same result as Alarm.
        /// </summary>
        private static AlarmMacroPointTypeAlarm getPointTypeAlarm(
                StatusAlarmCondition condition)
        {
            // The initial value doubles as the fallback for unmatched conditions.
            AlarmMacroPointTypeAlarm type = AlarmMacroPointTypeAlarm.InputPointAlarmed;

            switch (condition)
            {
                case StatusAlarmCondition.Alarm:
                    type = AlarmMacroPointTypeAlarm.InputPointAlarmed;
                    break;
                case StatusAlarmCondition.PrivateAlarm:
                    type = AlarmMacroPointTypeAlarm.InputPointPrivateAlarm;
                    break;
                case StatusAlarmCondition.TrblAlarm:
                    type = AlarmMacroPointTypeAlarm.InputPointFailuring;
                    break;
                case StatusAlarmCondition.MaskAlarm:
                    type = AlarmMacroPointTypeAlarm.InputPointMasked;
                    break;
                case StatusAlarmCondition.NonAlarm:
                    type = AlarmMacroPointTypeAlarm.InputPointNotAlarmed;
                    break;
                case StatusAlarmCondition.NonPrivateAlarm:
                    type = AlarmMacroPointTypeAlarm.InputPointNotPrivateAlarm;
                    break;
                default:
                    break;
            }

            return type;
        }

        /// <summary>
        /// Maps a plain status condition to a point alarm type. Only Low, NonMask, OpenCircuit and
        /// ShortCircuit have their own types, so any other value, High included, yields
        /// InputPointAlarmed.
        /// </summary>
        private static AlarmMacroPointTypeAlarm getPointTypeAlarm(
                StatusCondition condition)
        {
            AlarmMacroPointTypeAlarm type = AlarmMacroPointTypeAlarm.InputPointAlarmed;

            switch (condition)
            {
                case StatusCondition.Low:
                    type = AlarmMacroPointTypeAlarm.InputPointLow;
                    break;
                case StatusCondition.NonMask:
                    type = AlarmMacroPointTypeAlarm.InputPointNotMasked;
                    break;
                case StatusCondition.OpenCircuit:
                    type = AlarmMacroPointTypeAlarm.InputPointOpenCircuit;
                    break;
                case StatusCondition.ShortCircuit:
                    type = AlarmMacroPointTypeAlarm.InputPointShortCircuit;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Appends one output-point expression to the condition list of the macro.
        /// </summary>
        private void getOutputCondition(
                AlarmMacro binaryBlock,
                OutputCondition condition,
                Boolean lastOne)
        {
            AlarmMacroCondition logicalOperator = AlarmMacroCondition.AndOperator;
            Boolean detection = false;

            // Every condition but the last is joined to the next with AND. The last one closes the
            // expression.
            if (lastOne)
                logicalOperator = AlarmMacroCondition.EndOfExpression;

            // Only a rising-edge transition sets the detection flag. Every other transition leaves
            // it false.
            if (condition.StatusTransition == StatusConditionTransition.RisingEdge)
                detection = true;

            Output output = (Output)this.configurationReader.ReadConfigurationData(condition.ObjectId);

            // The expression refers to the output by its LogicalId under the AlarmPoint type.
            binaryBlock.AddExpression(
                        AlarmMacroType.AlarmPoint,
                        output.LogicalId,
                        logicalOperator,
                        detection);
        }

        /// <summary>
        /// Local form of the full overload: not remote, no broadcast type, controller 0.
        /// </summary>
        private void getOutputAction( AlarmMacro binaryBlock,OutputAction action,Boolean lastOne)
        {
            getOutputAction(binaryBlock, action, lastOne, false, null, 0);
        }

        /// <summary>
        /// Encodes an action on one output in three ordered parts: isolated status, disabled
        /// status, then state value. The continuation flag follows the same rule as for inputs,
        /// except that Active and Inactive are the state values that count as a later part.
        /// </summary>
        private void getOutputAction(
                AlarmMacro binaryBlock,
                OutputAction action,
                Boolean lastOne,
                Boolean remote,
                RemoteBroadcastType? type,
                Int32 controller)
        {
            Output output = (Output)this.configurationReader.ReadConfigurationData(action.ObjectId);

            Boolean more = false;

            // If it is the last action then the more parameter must be false,
            // but only if there are no other parameters (Isolated, DisabledStatus or StateValue).
            // Otherwise more has to be true because the other parameters will become the last action.
            if ((action.DisabledStatus != DisabledStatus.NotSpecified ||
                action.StateValue == StatusCondition.Active ||
                action.StateValue == StatusCondition.Inactive ||
                !lastOne))
            {
                more = true;
            }

            if (action.IsolatedStatus == IsolatedStatus.Isolated)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowIsolatedOutput,
                        output.LogicalId,
                        more,
                        remote,
                        type,
                        controller);
            else if (action.IsolatedStatus == IsolatedStatus.NotIsolated)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowNotIsolatedOutput,
                        output.LogicalId,
                        more,
                        remote,
                        type,
                        controller);

            // After the isolated part, only an Active/Inactive state or a later item keeps the
            // flag set for the disabled part.
            if ((action.StateValue == StatusCondition.Active ||
                action.StateValue == StatusCondition.Inactive ||
                !lastOne))
            {
                more = true;
            }
            else
            {
                more = false;
            }

            if (action.DisabledStatus == DisabledStatus.Disabled)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowDisabledOutput,
                        output.LogicalId,
                        more,
                        remote,
                        type,
                        controller);
            else if (action.DisabledStatus == DisabledStatus.Enabled)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.ShowEnabledOutput,
                        output.LogicalId,
                        more,
                        remote,
                        type,
                        controller);

            // The state part is final for this item.
            if (!lastOne)
            {
                more = true;
            }
            else
            {
                more = false;
            }

            // Active sets the output high, optionally for a limited time. Inactive sets it low
            // with no duration. Any other state value adds nothing.
            if (action.StateValue == StatusCondition.Active)
            {
                // Forever is sent as a time of 0 with the seconds unit.
                if (action.StateDurationType == DurationType.Forever)
                {
                    addActionActivationTime(
                            binaryBlock,
                            AlarmMacroAction.SetOutputHigh,
                            output.LogicalId,
                            0,
                            false,
                            more,
                            remote,
                            type,
                            controller);
                }
                else
                {
                    // The sm100 allows only seconds for little times,
                    // minutes for higher times and not a combination of both.
                    TimeSpan duration = action.StateTime;

                    // Trace: 90 seconds is 1.5 minutes, so 90 is sent with the unit flag false.
                    if (duration.TotalMinutes < 2)
                    {
                        addActionActivationTime(
                                binaryBlock,
                                AlarmMacroAction.SetOutputHigh,
                                output.LogicalId,
                                (Int32)duration.TotalSeconds,
                                false,
                                more,
                                remote,
                                type,
                                controller);
                    }

                    else
                    {
                        // The cast truncates, so 150 seconds (2.5 minutes) is sent as 2 with the
                        // unit flag true, and the remaining 30 seconds are dropped.
                        addActionActivationTime(
                                binaryBlock,
                                AlarmMacroAction.SetOutputHigh,
                                output.LogicalId,
                                (Int32)duration.TotalMinutes,
                                true,
                                more,
                                remote,
                                type,
                                controller);
                    }
                }
            }
            else if (action.StateValue == StatusCondition.Inactive)
                addAction(
                        binaryBlock,
                        AlarmMacroAction.SetOutputLow,
                        output.LogicalId,
                        more,
                        remote,
                        type,
                        controller);
            
            return;
        }

        /// <summary>
        /// Appends one trigger-point expression, using the same AND/EndOfExpression joining and
        /// rising-edge detection as output conditions.
        /// </summary>
        private void getTriggerCondition(AlarmMacro binaryBlock,TriggerCondition condition,Boolean lastOne)
        {
            AlarmMacroCondition logicalOperator = AlarmMacroCondition.AndOperator;
            Boolean detection = false;

            if(lastOne)
                logicalOperator = AlarmMacroCondition.EndOfExpression;

            if (condition.StatusTransition == StatusConditionTransition.RisingEdge)
                detection = true;

            Trigger trigger = (Trigger)this.configurationReader.ReadConfigurationData(condition.ObjectId);

            // The expression type is always TriggerPointHigh. The transition only changes the
            // detection flag.
            binaryBlock.AddExpression(
                AlarmMacroType.TriggerPointHigh,
                trigger.LogicalId,
                logicalOperator,
                detection);
        }

        /// <summary>
        /// Local form of the full overload: not remote, no broadcast type, controller 0.
        /// </summary>
        private void getTriggerAction(AlarmMacro binaryBlock,TriggerAction action,Boolean lastOne)
        {
            getTriggerAction(binaryBlock, action, lastOne, false, null, 0);
        }

        /// <summary>
        /// Encodes an action on one trigger. Unlike inputs and outputs, the state part comes first
        /// and the running-state part second. The state action therefore keeps the flag true
        /// whenever a running state is specified, and the running-state action is final for this
        /// item.
        /// </summary>
        private void getTriggerAction(
                AlarmMacro binaryBlock,
                TriggerAction action,
                Boolean lastOne,
                Boolean remote,
                RemoteBroadcastType? type,
                Int32 controller)
        {
            Trigger trigger = (Trigger)this.configurationReader.ReadConfigurationData(action.ObjectId);

            Boolean more = false;

            // If it is the last action then the more parameter must be false,
            // but only if there are no other parameters (RunningState or StateValue).
            // Otherwise more has to be true because the other parameters will become the last action.
            if (action.RunningState != TriggerRunningState.NotSpecified ||
                !lastOne)
                more = true;

            // Active turns the trigger on, forever or for a limited time. Inactive turns it off.
            // Other state values add nothing.
            if (action.StateValue == StatusCondition.Active)
            {
                // Forever is sent as time 0 in seconds.
                if (action.StateDurationType == DurationType.Forever)
                {
                    addActionActivationTime(
                            binaryBlock,
                            AlarmMacroAction.SetTriggerPointOn,
                            trigger.LogicalId,
                            0,
                            false,
                            more,
                            remote,
                            type,
                            controller);
                }
                else
                {
                    // The sm100 allows only seconds for little times,
                    // minutes for higher times and not a combination of both.
                    TimeSpan duration = action.StateTime;

                    // Same unit rule as outputs: for example, 45 seconds is sent as 45 seconds,
                    // and 5.9 minutes is truncated to 5 minutes.
                    if (duration.TotalMinutes < 2)
                    {
                        addActionActivationTime(
                                binaryBlock,
                                AlarmMacroAction.SetTriggerPointOn,
                                trigger.LogicalId,
                                (Int32)duration.TotalSeconds,
                                false,
                                more,
                                remote,
                                type,
                                controller);
                    }
                    else
                    {
                        addActionActivationTime(
                                binaryBlock,
                                AlarmMacroAction.SetTriggerPointOn,
                                trigger.LogicalId,
                                (Int32)duration.TotalMinutes,
                                true,
                                more,
                                remote,
                                type,
                                controller);
                    }
                }
            }
            else if (action.StateValue == StatusCondition.Inactive)
                addAction(
                binaryBlock,
                AlarmMacroAction.SetTriggerPointOff,
                trigger.LogicalId,
                more,
                remote,
                type,
                controller);

            // The running-state action comes last for this item, so only a later item keeps the
            // flag set.
            if (lastOne)
                more = false;
            else
                more = true;

            // Started and Stopped each add an action. NotSpecified, or any other value, adds
            // nothing.
            if (action.RunningState == TriggerRunningState.Started)
                addAction(
                binaryBlock,
                AlarmMacroAction.ShowRunningTrigger,
                trigger.LogicalId,
                more,
                remote,
                type,
                controller);
            else if (action.RunningState == TriggerRunningState.Stopped)
                addAction(
                binaryBlock,
                AlarmMacroAction.ShowStoppedTrigger,
                trigger.LogicalId,
                more,
                remote,
                type,
                controller);
        }

        /// <summary>
        /// Appends one timer-point expression joined with AND, or ending the expression when
        /// lastOne is set. Timer expressions carry no detection flag.
        /// </summary>
        private void getTimerCondition(AlarmMacro binaryBlock,TimerCondition condition,Boolean lastOne)
        {
            AlarmMacroCondition logicalOperator = AlarmMacroCondition.AndOperator;

            if(lastOne)
                logicalOperator = AlarmMacroCondition.EndOfExpression;

            SolroviaTimer timer = (SolroviaTimer)this.configurationReader.ReadConfigurationData(condition.ObjectId);

            // Triggered maps to TimerPointTriggered and Active to TimerPointNotTriggered. Any
            // other status adds no expression at all.
            if (condition.StatusCondition == StatusCondition.Triggered)
                binaryBlock.AddExpression(
                    AlarmMacroType.TimerPointTriggered,
                    timer.LogicalId,
                    logicalOperator);
            else if (condition.StatusCondition == StatusCondition.Active)
                binaryBlock.AddExpression(
                    AlarmMacroType.TimerPointNotTriggered,
                    timer.LogicalId,
                    logicalOperator);
        }

        /// <summary>
        /// Local form of the full overload: not remote, no broadcast type, controller 0.
        /// </summary>
        private void getTimerAction(AlarmMacro binaryBlock,TimerAction action,Boolean lastOne)
        {
            getTimerAction(binaryBlock, action, lastOne, false, null, 0);
        }

        /// <summary>
        /// Encodes a timer activation as exactly one action whose command itself names the timer,
        /// followed by the duration. Timer actions have no isolated, disabled or running parts, so
        /// the flag depends only on lastOne.
        /// </summary>
        private void getTimerAction(
                AlarmMacro binaryBlock,
                TimerAction action,
                Boolean lastOne,
                Boolean remote,
                RemoteBroadcastType? type,
                Int32 controller)
        {
            SolroviaTimer timer = (SolroviaTimer)this.configurationReader.ReadConfigurationData(action.ObjectId);

            Boolean more = false;

            // If it is the last action then the more parameter must be false.
            if (!lastOne)
                more = true;

            // The initial value is also the fallback: a LogicalId outside 1 to 10, for example 11,
            // yields ActivateTimer0, the same as timer 1.
            AlarmMacroAction alarmMacroAction = AlarmMacroAction.ActivateTimer0;

            // Logical ids are one-based while the command names are zero-based, so timer 1 maps to
            // ActivateTimer0 and timer 10 to ActivateTimer9.
            switch (timer.LogicalId)
            {
                case 1:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer0;
                    break;
                case 2:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer1;
                    break;
                case 3:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer2;
                    break;
                case 4:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer3;
                    break;
                case 5:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer4;
                    break;
                case 6:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer5;
                    break;
                case 7:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer6;
                    break;
                case 8:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer7;
                    break;
                case 9:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer8;
                    break;
                case 10:
                    alarmMacroAction = AlarmMacroAction.ActivateTimer9;
                    break;
                default:
                    break;
            }

            // The sm100 allows only seconds for little times,
            // minutes for higher times and not a combination of both.
            TimeSpan duration = action.StateTime;

            // No Forever case exists here: a zero StateTime is sent as 0 seconds, and 3.5 minutes
            // is truncated to 3 minutes.
            if (duration.TotalMinutes < 2)
            {
                // The point id argument is null because the chosen command already identifies the
                // timer.
                addActionActivationTime(
                        binaryBlock,
                        alarmMacroAction,
                        null,
                        (Int32)duration.TotalSeconds,
                        false,
                        more,
                        remote,
                        type,
                        controller);
            }
            else
            {
                addActionActivationTime(
                        binaryBlock,
                        alarmMacroAction,
                        null,
                        (Int32)duration.TotalMinutes,
                        true,
                        more,
                        remote,
                        type,
                        controller);
            }
            return;
        }
    }
}
