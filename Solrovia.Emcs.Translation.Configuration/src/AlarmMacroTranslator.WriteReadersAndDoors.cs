/*
 * Translates the reader, door, counter, card type, power supply and vault parts of an alarm macro
 * into entries appended to an AlarmMacro binary block. The action handlers take the object named
 * by ObjectId from configurationReader, cast it to the expected type and emit actions keyed by its
 * LogicalId. They pass addAction an OR flag that is true while more entries of the macro follow,
 * so the caller's lastOne value decides where the chain ends. Condition handlers instead append
 * expressions joined by ConditionOr, use ConditionLator for the last one, and negate Ended
 * transitions. Short overloads delegate with remote false, a null broadcast type and controller 0.
 */
using System;
using System.Linq;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X.ConfigurationManagement.Translation.Entities;
using Solrovia.ApplicationServer.ConfigurationServer.ConfigurationManagement.Queries;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Translates 'AlarmMacro' configuration from 105X format to 1000 format.
    /// </summary>
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Emits up to three actions for one reader action, in this order: the category action, an
        /// anti-passback reset action, and a clear-passback action. The OR flag is recomputed
        /// before each step so that it is true on every emitted action except the one that closes
        /// the macro. That closing action is the last one this method emits when lastOne is true.
        /// The remote, type and controller arguments are passed through to addAction unchanged.
        /// </summary>
        private void getReaderAction(AlarmMacro binaryBlock, ReaderAction action, bool lastOne, bool remote, RemoteBroadcastType? type, int controller)
        {
            // The direct cast throws InvalidCastException if the stored object is not a
            // LegacyReader, and the reader is dereferenced on every emitting path below.
            LegacyReader reader = (LegacyReader)configurationReader.ReadConfigurationData(action.ObjectId);
            // The category action needs OR when a reset or clear-passback action will still be
            // appended after it, or when later macro entries follow. It is false only when it is
            // the final entry of the whole macro.
            bool orOperator = false;
            if (action.ResetType != ReaderResetType.None || action.ClearPassbackStatus || !lastOne)
            {
                orOperator = true;
            }
            // A category not listed here emits nothing. The reset and clear-passback steps below
            // still run.
            switch (action.ReaderCategory)
            {
                case ReaderActionCategory.CardRead:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderStartCardRead, reader.LogicalId, orOperator, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderEndCardRead, reader.LogicalId, orOperator, remote, type, controller);
                    break;
                case ReaderActionCategory.CardTimeExpired:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderStartCardTimeExpired, reader.LogicalId, orOperator, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderEndCardTimeExpired, reader.LogicalId, orOperator, remote, type, controller);
                    break;
                case ReaderActionCategory.Entry:
                    // For Entry, Exit and PersonDetected, a Start transition becomes a timed
                    // activation and any other transition becomes a plain stop action.
                    if (action.StatusTransition == StatusConditionTransition.Start)
                    {
                        // Standard duration is sent as a zero time with the minutes flag off.
                        if (action.StateDurationType == DurationType.Standard)
                        {
                            addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartEntry, reader.LogicalId, 0, false, orOperator, remote, type, controller);
                        }
                        else
                        {
                            // A custom duration is encoded as whole seconds below two minutes and
                            // as whole minutes from two minutes up, with the bool flag marking
                            // minutes. For example, 90 s is sent as 90 with false. A time of 2 min
                            // 45 s is sent as 2 with true, because the cast truncates the extra 45
                            // s.
                            TimeSpan waitTime = action.StateTime;
                            if (waitTime.TotalMinutes < 2)
                                addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartEntry, reader.LogicalId, (int)waitTime.TotalSeconds, false, orOperator, remote, type, controller);
                            else
                                addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartEntry, reader.LogicalId, (int)waitTime.TotalMinutes, true, orOperator, remote, type, controller);
                        }
                    }
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderStopEntry, reader.LogicalId, orOperator, remote, type, controller);
                    break;
                case ReaderActionCategory.Exit:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                    {
                        if (action.StateDurationType == DurationType.Standard)
                        {
                            addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartExit, reader.LogicalId, 0, false, orOperator, remote, type, controller);
                        }
                        else
                        {
                            TimeSpan waitTime = action.StateTime;
                            if (waitTime.TotalMinutes < 2)
                                addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartExit, reader.LogicalId, (int)waitTime.TotalSeconds, false, orOperator, remote, type, controller);
                            else
                                addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartExit, reader.LogicalId, (int)waitTime.TotalMinutes, true, orOperator, remote, type, controller);
                        }
                    }
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderStopExit, reader.LogicalId, orOperator, remote, type, controller);
                    break;
                case ReaderActionCategory.PersonDetected:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                    {
                        if (action.StateDurationType == DurationType.Standard)
                        {
                            addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartPersonDetected, reader.LogicalId, 0, false, orOperator, remote, type, controller);
                        }
                        else
                        {
                            TimeSpan waitTime = action.StateTime;
                            if (waitTime.TotalMinutes < 2)
                                addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartPersonDetected, reader.LogicalId, (int)waitTime.TotalSeconds, false, orOperator, remote, type, controller);
                            else
                                addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartPersonDetected, reader.LogicalId, (int)waitTime.TotalMinutes, true, orOperator, remote, type, controller);
                        }
                    }
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderStopPersonDetected, reader.LogicalId, orOperator, remote, type, controller);
                    break;
                // WandState ignores StatusTransition and always emits the timed start activation,
                // using the same duration encoding as Entry.
                case ReaderActionCategory.WandState:
                    if (action.StateDurationType == DurationType.Standard)
                    {
                        addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartWandState, reader.LogicalId, 0, false, orOperator, remote, type, controller);
                    }
                    else
                    {
                        TimeSpan waitTime = action.StateTime;
                        if (waitTime.TotalMinutes < 2)
                            addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartWandState, reader.LogicalId, (int)waitTime.TotalSeconds, false, orOperator, remote, type, controller);
                        else
                            addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartWandState, reader.LogicalId, (int)waitTime.TotalMinutes, true, orOperator, remote, type, controller);
                    }
                    break;
                // PINPadState follows the WandState rule: it gives no stop action and always sends
                // the timed start activation.
                case ReaderActionCategory.PINPadState:
                    if (action.StateDurationType == DurationType.Standard)
                    {
                        addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartPINPadState, reader.LogicalId, 0, false, orOperator, remote, type, controller);
                    }
                    else
                    {
                        TimeSpan waitTime = action.StateTime;
                        if (waitTime.TotalMinutes < 2)
                            addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartPINPadState, reader.LogicalId, (int)waitTime.TotalSeconds, false, orOperator, remote, type, controller);
                        else
                            addActionActivationTime(binaryBlock, AlarmMacroAction.ActivateActionReaderStartPINPadState, reader.LogicalId, (int)waitTime.TotalMinutes, true, orOperator, remote, type, controller);
                    }
                    break;
                // RTEState, PassForced and PassLockout carry no duration. Only the transition
                // picks the start or end action.
                case ReaderActionCategory.RTEState:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderStartRTEState, reader.LogicalId, orOperator, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderStopRTEState, reader.LogicalId, orOperator, remote, type, controller);
                    break;
                case ReaderActionCategory.PassForced:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderStartPassForced, reader.LogicalId, orOperator, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderEndPassForced, reader.LogicalId, orOperator, remote, type, controller);
                    break;
                case ReaderActionCategory.PassLockout:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderStartPassLockOut, reader.LogicalId, orOperator, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionReaderEndPassLockOut, reader.LogicalId, orOperator, remote, type, controller);
                    break;
            }
            // The reset action is followed only by a possible clear-passback action, so the
            // category action's reset condition no longer counts here.
            if (action.ClearPassbackStatus || !lastOne)
            {
                orOperator = true;
            }
            else
            {
                orOperator = false;
            }
            // A reset type other than DailyScheduled or AntiPassBackResetOutput passes this check
            // but matches no case, so no reset action is emitted.
            if (action.ResetType != ReaderResetType.None)
            {
                switch (action.ResetType)
                {
                    case ReaderResetType.DailyScheduled:
                        addAction(binaryBlock, AlarmMacroAction.ActionScheduledAntiPassBackReset, reader.LogicalId, orOperator, remote, type, controller);
                        break;
                    case ReaderResetType.AntiPassBackResetOutput:
                        addAction(binaryBlock, AlarmMacroAction.ActionPulseAntiPassBack, reader.LogicalId, orOperator, remote, type, controller);
                        break;
                }
            }
            // Clear-passback is the last step this method emits, so its OR flag depends only on
            // whether later macro entries exist.
            if (!lastOne)
            {
                orOperator = true;
            }
            else
            {
                orOperator = false;
            }
            if (action.ClearPassbackStatus)
            {
                addAction(binaryBlock, AlarmMacroAction.ActionClearPassBackData, reader.LogicalId, orOperator, remote, type, controller);
            }  
        }

        #region 'DoorAction' handling

        /// <summary>
        /// Local form: the door action is emitted with remote false, no broadcast type and
        /// controller 0.
        /// </summary>
        private void getDoorAction(AlarmMacro binaryBlock, DoorAction action, bool lastOne)
        {
            getDoorAction(binaryBlock, action, lastOne, false, null, 0);
        }

        /// <summary>
        /// Emits an optional isolate or deisolate action followed by an optional category action.
        /// When neither IsolatedStatus nor DoorCategory selects anything, no action is written.
        /// </summary>
        private void getDoorAction(AlarmMacro binaryBlock, DoorAction action, bool lastOne, bool remote, RemoteBroadcastType? type, int controller)
        {
            Door door = (Door)configurationReader.ReadConfigurationData(action.ObjectId);
            bool orOperator = false;

            // The isolation action needs OR when a category action will follow it, or when later
            // macro entries exist.
            if (action.DoorCategory != DoorActionCategory.None || !lastOne)
            {
                orOperator = true;
            }

            // Any IsolatedStatus other than Isolate or Deisolate skips this step.
            if (action.IsolatedStatus == IsolatedStatus.Isolate)
                addAction(binaryBlock, AlarmMacroAction.ActionDoorIsolate, door.LogicalId, orOperator, remote, type, controller);
            else if (action.IsolatedStatus == IsolatedStatus.Deisolate)
                addAction(binaryBlock, AlarmMacroAction.ActionDoorDeisolate, door.LogicalId, orOperator, remote, type, controller);

            // The category action is the last one this method can emit, so only lastOne decides
            // its OR flag.
            if (!lastOne)
            {
                orOperator = true;
            }
            else
            {
                orOperator = false;
            }

            // For each category, a Start transition gives the active action (unlocked, open, RTE
            // start) and any other transition gives the cleared or stop action.
            // DoorActionCategory.None and any unlisted category emit nothing.
            switch (action.DoorCategory)
            {
                case DoorActionCategory.LockUnlockState:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                        addAction(binaryBlock, AlarmMacroAction.ActionDoorUnlocked, door.LogicalId, orOperator, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionDoorLockUnlockStateCleared, door.LogicalId, orOperator, remote, type, controller);
                    break;
                case DoorActionCategory.DoorState:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                        addAction(binaryBlock, AlarmMacroAction.ActionDoorOpen, door.LogicalId, orOperator, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionDoorDoorStateCleared, door.LogicalId, orOperator, remote, type, controller);
                    break;
                case DoorActionCategory.RTEState:
                    if (action.StatusTransition == StatusConditionTransition.Start)
                        addAction(binaryBlock, AlarmMacroAction.ActionDoorStartRTEState, door.LogicalId, orOperator, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.ActionDoorStopRTEState, door.LogicalId, orOperator, remote, type, controller);
                    break;
            }
        }
        #endregion
        #region 'CounterAction' handling
        /// <summary>
        /// Local form of the counter action: remote false, no broadcast type, controller 0.
        /// </summary>
        private void getCounterAction(AlarmMacro binaryBlock, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Counteraction action, bool lastOne)
        {
            getCounterAction(binaryBlock, action, lastOne, false, null, 0);

        }

        /// <summary>
        /// The counter's only translated action is a reset. The counter is still read and cast, so
        /// a wrong stored type throws even when ResetCounter is false.
        /// </summary>
        private void getCounterAction(AlarmMacro binaryBlock, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Counteraction action, bool lastOne, bool remote, RemoteBroadcastType? type, int controller)
        {
            Counter counter = (Counter)configurationReader.ReadConfigurationData(action.ObjectId);

            // The OR flag is true only when later macro entries follow this one.
            bool orOperator = false;
            if (!lastOne)
            {
                orOperator = true;
            }

            // When ResetCounter is false, nothing is appended and the chain of OR flags is left as
            // the previous action set it.
            if (action.ResetCounter)
                addAction(binaryBlock, AlarmMacroAction.ActionCounterReset, counter.LogicalId, orOperator, remote, type, controller);
        }
        #endregion
        #region 'CardTypeAction'
        /// <summary>
        /// Local form of the card type action: remote false, no broadcast type, controller 0.
        /// </summary>
        private void getCardTypeAction(AlarmMacro binaryBlock, CardTypeAction action, bool lastOne)
        {
            getCardTypeAction(binaryBlock, action, lastOne, false, null, 0);
        }

        /// <summary>
        /// Maps the card type's add or delete status to a single action on its LogicalId. The OR
        /// flag is true unless this is the macro's final entry.
        /// </summary>
        private void getCardTypeAction(AlarmMacro binaryBlock, CardTypeAction action, bool lastOne, bool remote, RemoteBroadcastType? type, int controller)
        {
            CardType card = (CardType)configurationReader.ReadConfigurationData(action.ObjectId);
            bool orOperator = false;
            if (!lastOne)
            {
                orOperator = true;
            }
            // A CardStatus other than Add or Delete writes no action.
            if (action.CardStatus == CardStatusType.Add)
                addAction(binaryBlock, AlarmMacroAction.ActionCardTypeAdded, card.LogicalId, orOperator, remote, type, controller);
            else if (action.CardStatus == CardStatusType.Delete)
                addAction(binaryBlock, AlarmMacroAction.ActionCardTypeDeleted, card.LogicalId, orOperator, remote, type, controller);
        }
        #endregion
        #region  PowerSupplyCondition
        
        /// <summary>
        /// Appends one condition expression for a power supply point. The expression is joined to
        /// the next one with ConditionOr unless it is last, and is negated when it tests the end of
        /// the status.
        /// </summary>
        private void getPowerSupplyCondition(AlarmMacro binaryBlock, PowerSupplyCondition condition, bool lastOne)
        {
            // Non-last conditions are combined with ConditionOr. The last condition uses
            // ConditionLator.
            AlarmMacroCondition conditionOperator = AlarmMacroCondition.ConditionOr;
            bool bNot = false;
            if (lastOne)
                conditionOperator = AlarmMacroCondition.ConditionLator;

            // An Ended transition is written as the negation of the same point type, not as a
            // separate point type.
            if (condition.StatusTransition == StatusConditionTransition.Ended)
                bNot = true;                

            // The power supply is read and cast even when AnyPowerSupply is set. A stored object
            // of another type still throws here.
            PowerSupply powerSupply = (PowerSupply)configurationReader.ReadConfigurationData(condition.ObjectId);
            AlarmMacroPointTypeAlarm pointType = getPointTypeAlarm(condition.PowerSupplyStatus);
            // AnyPowerSupply replaces the object's LogicalId with 256. For example, a supply with
            // LogicalId 3 is written as 3 when the flag is off and as 256 when it is on.
            int logicalID = condition.AnyPowerSupply ? 256 : powerSupply.LogicalId;
            binaryBlock.AddExpressionAdvanced(pointType, logicalID, conditionOperator, bNot);
        }
        #endregion   
        #region 'PowerSupplyAction'
        /// <summary>
        /// Local form of the power supply action: remote false, no broadcast type, controller 0.
        /// </summary>
        private void getPowerSupplyAction(AlarmMacro binaryBlock, PowerSupplyAction action, bool lastOne)
        {
            getPowerSupplyAction(binaryBlock, action, lastOne, false, null, 0);
        }

        /// <summary>
        /// The only translated power supply action is a battery load test on the supply's
        /// LogicalId, with OR set unless this is the macro's final entry.
        /// </summary>
        private void getPowerSupplyAction(AlarmMacro binaryBlock, PowerSupplyAction action, bool lastOne, bool remote, RemoteBroadcastType? type, int controller)
        {
            PowerSupply powerSupply = (PowerSupply)configurationReader.ReadConfigurationData(action.ObjectId);

            bool orOperator = false;
            if (!lastOne)
            {
                orOperator = true;
            }
            // When PerformLoadTest is false, nothing is appended.
            if (action.PerformLoadTest)
                addAction(binaryBlock, AlarmMacroAction.ActionTestBatteryLoad, powerSupply.LogicalId, orOperator, remote, type, controller);
        }
        #endregion
        #region 'PointType'
        /// <summary>
        /// Maps a power supply status to the alarm point type used in condition expressions.
        /// </summary>
        private static AlarmMacroPointTypeAlarm getPointTypeAlarm(PowerSupplyStatus status)
        {
            // This starting value is also the result for any status without a case below. Such a
            // status therefore falls back to the external-fuses point type, just as
            // ExternalFusesFail does.
            AlarmMacroPointTypeAlarm alarmPointType = AlarmMacroPointTypeAlarm.AlarmPt_PowerSupplyExternalFusesFail;
            switch (status)
            {
                case PowerSupplyStatus.ACFailure:
                    alarmPointType = AlarmMacroPointTypeAlarm.AlarmPt_PowerSupplyPowerSupplyFail;
                    break;
                case PowerSupplyStatus.BatteryFlat:
                    alarmPointType = AlarmMacroPointTypeAlarm.AlarmPt_PowerSupplyFlatBattery;
                    break;
                case PowerSupplyStatus.ACFail:
                    alarmPointType = AlarmMacroPointTypeAlarm.AlarmPt_PowerSupplyACFailInput;
                    break;
                case PowerSupplyStatus.BatteryFail:
                    alarmPointType = AlarmMacroPointTypeAlarm.AlarmPt_PowerSupplyBatteryFailInput;
                    break;
                case PowerSupplyStatus.BatteryLoadTestFail:
                    alarmPointType = AlarmMacroPointTypeAlarm.AlarmPt_PowerSupplyBatteryLoadTestFail;
                    break;
                case PowerSupplyStatus.ExternalFusesFail:
                    alarmPointType = AlarmMacroPointTypeAlarm.AlarmPt_PowerSupplyExternalFusesFail;
                    break;
                case PowerSupplyStatus.BatteryCapacityLow:
                    alarmPointType = AlarmMacroPointTypeAlarm.AlarmPt_PowerSupplyBatteryCapacityLow;
                    break;
            }
            return alarmPointType;
        }

        #endregion
        #region 'VaultCondition'
        /// <summary>
        /// Builds one vault condition expression with the same combination rules as the power
        /// supply condition: ConditionOr between entries, ConditionLator for the last, negation for
        /// Ended, and 256 as the logical id when AnyVault is set.
        /// </summary>
        private void getVaultCondition(AlarmMacro binaryBlock, VaultCondition condition, bool lastOne)
        {
            AlarmMacroCondition conditionOperator = AlarmMacroCondition.ConditionOr;
            bool bNot = false;
            if (lastOne)
                conditionOperator = AlarmMacroCondition.ConditionLator;

            if (condition.StatusTransition == StatusConditionTransition.Ended)
                bNot = true;                

            // The vault is read and cast before the AnyVault check, so the cast runs whether or
            // not its LogicalId is used.
            Vault vault = (global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Vault)configurationReader.ReadConfigurationData(condition.ObjectId);
            // The point type comes from the getPointTypeAlarm overload that takes the vault
            // status, not from the power supply mapping above.
            AlarmMacroPointTypeAlarm pointType = getPointTypeAlarm(condition.VaultStatus);
            int logicalID = condition.AnyVault ? 256 : vault.LogicalId;
            binaryBlock.AddExpressionAdvanced(pointType, logicalID, conditionOperator, bNot);
        }
        #endregion
        #region 'VaultAction'
        /// <summary>
        /// Local form of the vault action: it delegates with remote false, no broadcast type and
        /// controller 0.
        /// </summary>
        private void getVaultAction(AlarmMacro binaryBlock, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultAction action, bool lastOne)
        {
            getVaultAction(binaryBlock, action, lastOne, false, null, 0);
        }
        #endregion
    }
}
