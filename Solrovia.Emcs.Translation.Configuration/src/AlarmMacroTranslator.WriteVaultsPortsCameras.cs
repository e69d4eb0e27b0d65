/*
 * Turns vault, port, elevator and camera settings into entries of an alarm macro's binary block,
 * and folds controller status collections into flag masks. Each action method resolves a target
 * id, either through configurationReader or from the action itself, then emits entries via
 * addAction, addActionActivationTime or addActionPresetCctv. Each entry is marked to chain to the
 * next whenever another entry follows, whether from the same method or from a later action. Timed
 * entries carry durations under two minutes as seconds, and longer ones as whole minutes with a
 * flag set. The status methods OR matching enum members into a mask.
 */
using System;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;


namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// This class handles the translation of the Alarm Macros
    /// </summary>
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {
        #region Private Methods
        /// <summary>
        /// LEGACY METHOD: Called to inject new vault system actions into the alarm macro
        /// </summary>
        /// <param name="binaryBlock">The binary block of the alarm macro</param>
        /// <param name="action">Vault action instance</param>
        /// <param name="lastOne">states if it's the last action</param>
        private void getVaultAction(AlarmMacro binaryBlock,
                                    Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultAction action,
                                    bool lastOne,
                                    bool remote,
                                    RemoteBroadcastType? type,
                                    int controller)
        {
            // mode is the id argument for whichever entry this method emits. It is the fixed value
            // 256 when the action covers all vaults, and otherwise the vault's physical id.
            int mode = 0;
            // The AllVaults test comes first, so no configuration read happens when every vault is
            // targeted.
            if (action.AllVaults)
            {
                mode = 256;
            }
            else
            {
                // The object id is read back from the configuration and cast to Vault. A result of
                // another type throws InvalidCastException here, and a null result throws
                // NullReferenceException when PhysicalId is read.
                Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Vault vault = (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Vault)configurationReader.ReadConfigurationData(action.ObjectId);
                mode = vault.PhysicalId;
            }

            // A vault action emits at most one entry, so its chaining depends only on whether
            // further actions follow this one.
            bool addAndNext = false;
            if (!lastOne)
            {
                addAndNext = true;
            }


            // Categories other than Access, Lock and Dial match no case and emit nothing, leaving
            // the block unchanged.
            switch (action.VaultCategory)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultActionCategory.Access:
                    // Access maps a Start transition to enable and any other transition to
                    // disable. Neither carries a duration.
                    if (action.StatusTransition == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusConditionTransition.Start)
                        addAction(binaryBlock, AlarmMacroAction.VaultAccessEnable, mode, addAndNext, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.VaultAccessDisable, mode, addAndNext, remote, type, controller);
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultActionCategory.Lock:
                    // On Start, the lock category emits a momentary pulse carrying a time. Any
                    // other transition emits a lock pulse with no timing.
                    if (action.StatusTransition == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusConditionTransition.Start)
                    {
                        // UntilCancelled is sent as a zero time with the minutes flag cleared.
                        if (action.StateDurationType == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DurationType.UntilCancelled)
                        {
                            addActionActivationTime(binaryBlock, AlarmMacroAction.VaultPulseMomentary, mode, 0, false, addAndNext, remote, type, controller);
                        }
                        else
                        {
                            // Durations under two minutes go as whole seconds, and longer ones as
                            // whole minutes with the flag set. For example, 90 seconds has
                            // TotalMinutes 1.5 and is sent as 90 seconds. 5 minutes 30 seconds has
                            // TotalMinutes 5.5, and the cast sends 5 minutes, dropping the 30
                            // seconds.
                            TimeSpan lockTime = action.StateTime;
                            if (lockTime.TotalMinutes < 2)
                                addActionActivationTime(binaryBlock, AlarmMacroAction.VaultPulseMomentary, mode, (int)lockTime.TotalSeconds, false, addAndNext, remote, type, controller);
                            else
                                addActionActivationTime(binaryBlock, AlarmMacroAction.VaultPulseMomentary, mode, (int)lockTime.TotalMinutes, true, addAndNext, remote, type, controller);
                        }

                    }
                    else
                        addAction(binaryBlock, AlarmMacroAction.VaultPulseLock, mode, addAndNext, remote, type, controller);
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultActionCategory.Dial:
                    // Dial mirrors the lock branch, using the dial pulse on Start and the unlock
                    // pulse for any other transition.
                    if (action.StatusTransition == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusConditionTransition.Start)
                    {
                        if (action.StateDurationType == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DurationType.UntilCancelled)
                        {
                            addActionActivationTime(binaryBlock, AlarmMacroAction.VaultPulseDial, mode, 0, false, addAndNext, remote, type, controller);
                        }
                        else
                        {
                            // The split at two minutes matches the lock branch: 119 seconds is
                            // sent as 119 seconds, while 120 seconds becomes 2 with the minutes
                            // flag set.
                            TimeSpan unlockTime = action.StateTime;
                            if (unlockTime.TotalMinutes < 2)
                                addActionActivationTime(binaryBlock, AlarmMacroAction.VaultPulseDial, mode, (int)unlockTime.TotalSeconds, false, addAndNext, remote, type, controller);
                            else
                                addActionActivationTime(binaryBlock, AlarmMacroAction.VaultPulseDial, mode, (int)unlockTime.TotalMinutes, true, addAndNext, remote, type, controller);
                        }

                    }
                    else
                        addAction(binaryBlock, AlarmMacroAction.VaultPulseUnlock, mode, addAndNext, remote, type, controller);
                    break;

            }
        }


        /// <summary>
        /// Called to get the mapping from vault system status to alaem macro point type
        /// </summary>
        /// <param name="status">Vault status</param>
        /// <returns>Alarm macro point type</returns>
        /// 
        private static AlarmMacroPointTypeAlarm getPointTypeAlarm(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultStatus status)
        {
            // Statuses with no case below fall through to AlarmDisabled, which is the same result
            // MotorRelayFault gets explicitly, so the two read alike to a caller.
            AlarmMacroPointTypeAlarm pointType = AlarmMacroPointTypeAlarm.AlarmDisabled;
            switch (status)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultStatus.AccessGranted:
                    pointType = AlarmMacroPointTypeAlarm.VaultAccess;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultStatus.Jammed:
                    pointType = AlarmMacroPointTypeAlarm.VaultJammed;
                    break;
                // The pairing is set by each case, not by matching names: PoliceLockout yields the
                // tamper type and Lockout yields anti-passback.
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultStatus.PoliceLockout:
                    pointType = AlarmMacroPointTypeAlarm.VaultTamper;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultStatus.MotorRelayFault:
                    pointType = AlarmMacroPointTypeAlarm.AlarmDisabled;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultStatus.MechanicalFault:
                    pointType = AlarmMacroPointTypeAlarm.mechanical;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.VaultStatus.Lockout:
                    pointType = AlarmMacroPointTypeAlarm.AntiPassback;
                    break;
                case VaultStatus.AntiTailgateFault:
                    pointType = AlarmMacroPointTypeAlarm.AntiTailgate;
                    break;
            }
            return pointType;
        }


        /// <summary>
        /// LEGACY METHOD: called to inject new port system conditions into the alarm macros
        /// </summary>
        /// <param name="binaryBlock">The binary block of the alarm macro</param>
        /// <param name="condition">Port condition instance</param>
        /// <param name="lastOne">states if it's the last condition</param>
        private static void getPortCondition(AlarmMacro binaryBlock,
                                             PortCondition condition,
                                             bool lastOne)
        {
            // Every condition but the final one is joined with Or, and the final one gets Last
            // instead.
            AlarmMacroCondition mode = AlarmMacroCondition.Or;
            bool not = false;
            if (lastOne)
                mode = AlarmMacroCondition.Last;


            // A Stop transition sets the not flag passed with the expression. Start and any other
            // transition leave it cleared.
            if (condition.StatusTransition == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusConditionTransition.Stop)
                not = true;


            // The ring-count point type is paired with the condition's RingCount value. No port id
            // is read, so the expression carries no reference to a particular port.
            binaryBlock.AddExpressionAdvanced(AlarmMacroPointTypeAlarm.RingCount, condition.RingCount, mode, not);
        }


        /// <summary>
        /// LEGACY METHOD: Called to inject new port system actions into an alarm macro
        /// </summary>
        /// <param name="binaryBlock">The binary block of the alarm macro</param>
        /// <param name="action">Port action instance</param>
        /// <param name="lastOne">states if it's the last action</param>
        private void getPortAction(AlarmMacro binaryBlock,
                                   PortAction action,
                                   bool lastOne)
        {
            // Forwards to the full overload as a local entry, with remote false, no broadcast type
            // and controller 0.
            getPortAction(binaryBlock, action, lastOne, false, null, 0);
        }

        /// <summary>
        /// LEGACY METHOD: Called to inject new port system actions into an alarm macro
        /// </summary>
        /// <param name="binaryBlock">The binary block of the alarm macro</param>
        /// <param name="action">Port action instance</param>
        /// <param name="lastOne">states if it's the last action</param>
        private void getPortAction(AlarmMacro binaryBlock,
                                   PortAction action,
                                   bool lastOne,
                                   bool remote,
                                   RemoteBroadcastType? type,
                                   int controller)
        {
            // The port is looked up to get its physical id. The cast expects the object id to
            // belong to a SolroviaPort.
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.SolroviaPort port = (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.SolroviaPort)configurationReader.ReadConfigurationData(action.ObjectId);
            // Up to three entries are emitted in the order test, force dial, listen-in. Each
            // entry's chaining flag comes from whether a later one in that order will be emitted,
            // or whether more actions follow.
            bool addAndNext = false;

            // The test entry chains if force dial or listen-in will follow it, or if this is not
            // the last action. For example, lastOne true with only PortTest set gives false, so
            // the lone test entry ends the chain.
            if ((action.ForceDial == true || action.ActivateListenInDevice == true) || !lastOne)
            {
                addAndNext = true;
            }

            // The test entry is added first, so when it is set it leads the port's sequence.
            if (action.PortTest)
                addAction(binaryBlock, AlarmMacroAction.PortTestEnable, port.PhysicalId, addAndNext, remote, type, controller);


            // Recomputed for the force dial entry. Only listen-in can follow it now, so ForceDial
            // drops out of the test.
            if (action.ActivateListenInDevice || !lastOne)
            {
                addAndNext = true;
            }
            else
            {
                addAndNext = false;
            }

            if (action.ForceDial)
                addAction(binaryBlock, AlarmMacroAction.PortForceDial, port.PhysicalId, addAndNext, remote, type, controller);


            // Listen-in is the last entry this method can emit, so it chains only when further
            // actions follow.
            if (!lastOne)
            {
                addAndNext = true;
            }
            else
            {
                addAndNext = false;
            }

            if (action.ActivateListenInDevice)
                addAction(binaryBlock, AlarmMacroAction.PortListenInEnable, port.PhysicalId, addAndNext, remote, type, controller);
        }
        #endregion
        #region Elevator

        /// <summary>
        /// LEGACY METHOD: Called to inject new elevator system action into an alarm macro
        /// </summary>
        /// <param name="binaryBlock">Binary block of the alarm macro</param>
        /// <param name="action">Elevator action instance</param>
        /// <param name="lastOne">states if it's the las action</param>
        private static void getElevatorAction(AlarmMacro binaryBlock,
                                              ElevatorAction action,
                                              bool lastOne)
        {
            // Forwards to the full overload as a local entry, with remote false, no broadcast type
            // and controller 0.
            getElevatorAction(binaryBlock, action, lastOne, false, null, 0);
        }

        /// <summary>
        /// Emits at most one EnableAccessFloor entry, using the floor number itself as the target
        /// id instead of a configured object. A floor of zero or below emits nothing.
        /// </summary>
        private static void getElevatorAction(AlarmMacro binaryBlock,
                                              ElevatorAction action,
                                              bool lastOne,
                                              bool remote,
                                              RemoteBroadcastType? type,
                                              int controller)
        {
            bool addAndNext = false;

            // With a single possible entry, chaining depends only on whether more actions follow.
            if (!lastOne)
            {
                addAndNext = true;
            }

            //Pulse
            if (action.AccessFloor > 0)
            {
                // Start uses the configured duration. Any other transition still enables the
                // floor, but for a fixed one second.
                if (action.StatusTransition == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusConditionTransition.Start)
                {
                    if (action.StateDurationType == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DurationType.UntilCancelled)
                    {
                        // UntilCancelled sends a zero time with the minutes flag cleared.
                        addActionActivationTime(binaryBlock, AlarmMacroAction.EnableAccessFloor, action.AccessFloor, 0, false, addAndNext, remote, type, controller);
                    }
                    else
                    {
                        // Under two minutes is sent in seconds, otherwise in whole minutes with
                        // the flag set. For example, 45 seconds is sent as 45, and 3 minutes 20
                        // seconds is sent as 3.
                        TimeSpan enableTime = action.StateTime;
                        if (enableTime.TotalMinutes < 2)
                            addActionActivationTime(binaryBlock, AlarmMacroAction.EnableAccessFloor, action.AccessFloor, (int)enableTime.TotalSeconds, false, addAndNext, remote, type, controller);
                        else
                            addActionActivationTime(binaryBlock, AlarmMacroAction.EnableAccessFloor, action.AccessFloor, (int)enableTime.TotalMinutes, true, addAndNext, remote, type, controller);
                    }
                }
                else
                {
                    // A one-second span, sent as 1 in seconds with the minutes flag cleared.
                    TimeSpan enableTime = new TimeSpan(0, 0, 1);
                    addActionActivationTime(binaryBlock, AlarmMacroAction.EnableAccessFloor, action.AccessFloor, (int)enableTime.TotalSeconds, false, addAndNext, remote, type, controller);


                }
            }
        }
        #endregion
        #region Camera


        /// <summary>
        /// LEGACY METHOD: Called to inject new camera system action into an alarm macro
        /// </summary>
        /// <param name="binaryBlock">The binary block of the alarm macro</param>
        /// <param name="action">camera action instance</param>
        /// <param name="lastOne">states if it's the last action</param>
        private void getCameraAction(AlarmMacro binaryBlock,
                                     CameraAction action,
                                     bool lastOne)
        {
            // Forwards to the full overload as a local entry, with remote false, no broadcast type
            // and controller 0.
            getCameraAction(binaryBlock, action, lastOne, false, null, 0);
        }


        /// <summary>
        /// Emits up to five entries for one camera, all addressed by its logical id, in the fixed
        /// order enable or disable, one-touch status, loop event, capture, preset. Before each
        /// group, the chaining flag is recomputed from whether any later group will emit, or
        /// whether more actions follow.
        /// </summary>
        private void getCameraAction(AlarmMacro binaryBlock,
                                     CameraAction action,
                                     bool lastOne,
                                     bool remote,
                                     RemoteBroadcastType? type,
                                     int controller)
        {
            // The object id is resolved to a Camera for its logical id. A result of another type
            // throws InvalidCastException, and a null result throws when LogicalId is first read.
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Camera camera = (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Camera)configurationReader.ReadConfigurationData(action.ObjectId);
            bool addAndNext = false;

            // The first entry chains if a later group can emit. That means a one-touch state other
            // than None, a category other than ViewOnly, event capture, a preset above zero, or
            // further actions.
            if (action.StateValue != Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusCondition.None || action.CameraCategory != Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CameraActionCategory.ViewOnly || action.CaptureEvents == true || action.PresetPosition > 0 || !lastOne)
            {
                addAndNext = true;
            }

            // DisabledStatus values other than Enable and Disable emit nothing here, and the flag
            // computed above goes unused.
            if (action.DisabledStatus == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DisabledStatus.Enable)
                addAction(binaryBlock, AlarmMacroAction.CameraEnable, camera.LogicalId, addAndNext, remote, type, controller);
            else if (action.DisabledStatus == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DisabledStatus.Disable)
                addAction(binaryBlock, AlarmMacroAction.CameraDisable, camera.LogicalId, addAndNext, remote, type, controller);


            // StateValue drops out of this test because the one-touch entry is the one this flag
            // is applied to.
            if (action.CameraCategory != Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CameraActionCategory.ViewOnly || action.CaptureEvents == true || action.PresetPosition > 0 || !lastOne)
            {
                addAndNext = true;
            }
            else
            {
                addAndNext = false;
            }

            // Start emits a one-touch on entry with a duration, and Stop emits an off entry with
            // no timing. Any other StateValue emits nothing.
            if (action.StateValue == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusCondition.Start)
            {
                if (action.StateDurationType == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DurationType.UntilCancelled)
                {
                    addActionActivationTime(binaryBlock, AlarmMacroAction.OneTouchStatusOn, camera.LogicalId, 0, false, addAndNext, remote, type, controller);
                }
                else
                {
                    TimeSpan enableTime = action.StateTime;
                    // For example, 100 seconds has TotalMinutes of about 1.67 and is sent as 100
                    // seconds, while 10 minutes is sent as 10 with the minutes flag set.
                    if (enableTime.TotalMinutes < 2)
                        addActionActivationTime(binaryBlock, AlarmMacroAction.OneTouchStatusOn, camera.LogicalId, (int)enableTime.TotalSeconds, false, addAndNext, remote, type, controller);
                    else
                        addActionActivationTime(binaryBlock, AlarmMacroAction.OneTouchStatusOn, camera.LogicalId, (int)enableTime.TotalMinutes, true, addAndNext, remote, type, controller);
                }
            }
            else if (action.StateValue == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusCondition.Stop)
                addAction(binaryBlock, AlarmMacroAction.OneTouchStatusOff, camera.LogicalId, addAndNext, remote, type, controller);


            // Only capture, a preset or further actions can follow the loop event entry.
            if (action.CaptureEvents == true || action.PresetPosition > 0 || !lastOne)
            {
                addAndNext = true;
            }
            else
            {
                addAndNext = false;
            }

            // ViewOnly, and any category other than OpenLoop and ClosedLoop, match no case and add
            // no loop entry.
            switch (action.CameraCategory)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CameraActionCategory.OpenLoop:
                    // The loop branches choose by StatusTransition, while the one-touch entry
                    // above chooses by StateValue. Start emits the duration-infinite action
                    // carrying the time, and any other transition emits the matching end action.
                    if (action.StatusTransition == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusConditionTransition.Start)
                    {
                        if (action.StateDurationType == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DurationType.UntilCancelled)
                        {
                            addActionActivationTime(binaryBlock, AlarmMacroAction.CameraEventOpenLoopDurationInfinite, camera.LogicalId, 0, false, addAndNext, remote, type, controller);
                        }
                        else
                        {
                            TimeSpan openLoopTime = action.StateTime;
                            // The duration is split at two minutes the same way as the other timed
                            // entries in this file: seconds below, whole minutes with the flag set
                            // at or above.
                            if (openLoopTime.TotalMinutes < 2)
                                addActionActivationTime(binaryBlock, AlarmMacroAction.CameraEventOpenLoopDurationInfinite, camera.LogicalId, (int)openLoopTime.TotalSeconds, false, addAndNext, remote, type, controller);
                            else
                                addActionActivationTime(binaryBlock, AlarmMacroAction.CameraEventOpenLoopDurationInfinite, camera.LogicalId, (int)openLoopTime.TotalMinutes, true, addAndNext, remote, type, controller);
                        }
                    }
                    else
                        addAction(binaryBlock, AlarmMacroAction.CameraEventOpenLoopDurationEnd, camera.LogicalId, addAndNext, remote, type, controller);

                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CameraActionCategory.ClosedLoop:
                    // Closed loop mirrors the open loop branch, using its own pair of start and
                    // end actions.
                    if (action.StatusTransition == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.StatusConditionTransition.Start)
                    {
                        if (action.StateDurationType == Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DurationType.UntilCancelled)
                        {
                            addActionActivationTime(binaryBlock, AlarmMacroAction.CameraEventClosedLoopDurationInfinite, camera.LogicalId, 0, false, addAndNext, remote, type, controller);
                        }
                        else
                        {
                            TimeSpan closedLoopTime = action.StateTime;
                            if (closedLoopTime.TotalMinutes < 2)
                                addActionActivationTime(binaryBlock, AlarmMacroAction.CameraEventClosedLoopDurationInfinite, camera.LogicalId, (int)closedLoopTime.TotalSeconds, false, addAndNext, remote, type, controller);
                            else
                                addActionActivationTime(binaryBlock, AlarmMacroAction.CameraEventClosedLoopDurationInfinite, camera.LogicalId, (int)closedLoopTime.TotalMinutes, true, addAndNext, remote, type, controller);
                        }
                    }
                    else
                        addAction(binaryBlock, AlarmMacroAction.CameraEventClosedLoopDurationEnd, camera.LogicalId, addAndNext, remote, type, controller);

                    break;
            }

            // The capture entry chains only if a preset entry or further actions follow.
            if (action.PresetPosition > 0 || !lastOne)
            {
                addAndNext = true;
            }
            else
            {
                addAndNext = false;
            }

            if (action.CaptureEvents)
                addAction(binaryBlock, AlarmMacroAction.CameraCaptureSet, camera.LogicalId, addAndNext, remote, type, controller);

            // The preset entry is the last one this method can emit, so it chains only when more
            // actions follow.
            if (!lastOne)
            {
                addAndNext = true;
            }
            else
            {
                addAndNext = false;
            }

            // A preset position of zero or below means no preset, so no positioning entry is
            // added.
            if (action.PresetPosition > 0)
                addActionPresetCctv(binaryBlock, camera.LogicalId, action.PresetPosition, addAndNext, remote, type, controller);


        }
        #endregion
        #region Controller

        /// <summary>
        /// Called to get the relevant mask from the graphic status
        /// </summary>
        /// <param name="graphicStatusCollection">Graphic status collection</param>
        /// <returns>Mask value</returns>
        /// 
        private static AlarmMacroGraphicStatus getGraphicStatus(
            ControllerGraphicStatusCollection graphicStatusCollection)
        {
            // Starts from the enum's default value and ORs in one flag for each recognised status.
            // Duplicates leave the mask unchanged, statuses with no case are skipped, and an empty
            // collection returns the default value. For example, NormalPower plus
            // BackupBatteryInUse yields those two flags combined.
            var mask = new AlarmMacroGraphicStatus();
            foreach (
                ControllerGraphicStatus status in
                    graphicStatusCollection)
            {
                switch (status)
                {
                    case
                        ControllerGraphicStatus.NormalPower:
                        mask |= AlarmMacroGraphicStatus.NormalPower;
                        break;

                    case
                        ControllerGraphicStatus.ControllerNormal:
                        mask |= AlarmMacroGraphicStatus.ControllerNormal;
                        break;

                    case
                        ControllerGraphicStatus.InitialisationMode:
                        mask |= AlarmMacroGraphicStatus.InitialisationMode;
                        break;

                    case
                        ControllerGraphicStatus.LocalAccessMode:
                        mask |= AlarmMacroGraphicStatus.LocalAccessMode;
                        break;

                    case
                        ControllerGraphicStatus.BackupBatteryInUse:
                        mask |= AlarmMacroGraphicStatus.BackupBatteryInUse;
                        break;

                    case
                        ControllerGraphicStatus.MainsPowerDisturbed:
                        mask |= AlarmMacroGraphicStatus.MainsPowerDisturbed;
                        break;

                    case
                        ControllerGraphicStatus.LocalSystemMemoryBarelyAdequate:
                        mask |= AlarmMacroGraphicStatus.LocalSystemMemoryBarelyAdequate;
                        break;

                    case
                        ControllerGraphicStatus.LocalSystemMemoryLow:
                        mask |= AlarmMacroGraphicStatus.LocalSystemMemoryLow;
                        break;
                }
            }
            return mask;
        }


        /// <summary>
        /// Called to get the relevant mask from the network status
        /// </summary>
        /// <param name="networkStatusCollection">Network status collection</param>
        /// <returns>Mask value</returns>
        /// 
        private static AlarmMacroNetworkStatus getNetworkStatus(
            ControllerNetworkStatusCollection networkStatusCollection)
        {
            // Folds network statuses with the same OR pattern. For example, NormalNetworkConnected
            // plus GlobalLockdownDisconnected yields both flags set at once, since nothing here
            // keeps a normal flag apart from a disconnection flag.
            var mask = new AlarmMacroNetworkStatus();
            foreach (
                ControllerNetworkStatus status in
                    networkStatusCollection)
            {
                switch (status)
                {
                    case
                        ControllerNetworkStatus.CardholdersDatabaseDisconnected:
                        mask |= AlarmMacroNetworkStatus.CardholdersDatabaseDisconnected;
                        break;

                    case
                        ControllerNetworkStatus.GlobalAntiPassbackDisconnected:
                        mask |= AlarmMacroNetworkStatus.GlobalAntiPassbackDisconnected;
                        break;

                    case
                        ControllerNetworkStatus.GlobalLockdownDisconnected:
                        mask |= AlarmMacroNetworkStatus.GlobalLockdownDisconnected;
                        break;

                    case
                        ControllerNetworkStatus.ControllerToSMPDisconnectedMajorAlarm:
                        mask |= AlarmMacroNetworkStatus.ControllerToSMPDisconnectedMajorAlarm;
                        break;

                    case
                        ControllerNetworkStatus.LocalAntiPassbackDisconnected:
                        mask |= AlarmMacroNetworkStatus.LocalAntiPassbackDisconnected;
                        break;

                    case
                        ControllerNetworkStatus.NormalNetworkConnected:
                        mask |= AlarmMacroNetworkStatus.NormalNetworkConnected;
                        break;

                    case
                        ControllerNetworkStatus.ControllerToControllerDisconnected:
                        mask |= AlarmMacroNetworkStatus.ControllerToControllerDisconnected;
                        break;
                }
            }
            return mask;
        }

        /// <summary>
        /// Called to get the relevant mask from the panel status
        /// </summary>
        /// <param name="panelStatusCollection">Panel status collection</param>
        /// <returns>Mask value</returns>
        /// 
        private static AlarmMacroPanelStatus getPanelStatus(
            ControllerPanelStatusCollection panelStatusCollection)
        {
            // Folds panel statuses the same way. For example, CabinetTamper listed twice still
            // sets only that one flag, and a null collection makes the foreach throw
            // NullReferenceException.
            var mask = new AlarmMacroPanelStatus();
            foreach (
                ControllerPanelStatus status in
                    panelStatusCollection)
            {
                switch (status)
                {
                    case
                        ControllerPanelStatus.InputsHardwareFault:
                        mask |= AlarmMacroPanelStatus.InputsHardwareFault;
                        break;

                    case
                        ControllerPanelStatus.OutputsHardwareFault:
                        mask |= AlarmMacroPanelStatus.OutputsHardwareFault;
                        break;

                    case
                        ControllerPanelStatus.ReaderHardwareFault:
                        mask |= AlarmMacroPanelStatus.ReaderHardwareFault;
                        break;

                    case
                        ControllerPanelStatus.ConverterHardwareFault:
                        mask |= AlarmMacroPanelStatus.ConverterHardwareFault;
                        break;

                    case
                        ControllerPanelStatus.CabinetTamper:
                        mask |= AlarmMacroPanelStatus.CabinetTamper;
                        break;

                    case
                        ControllerPanelStatus.InputsHardwareWarningLevel:
                        mask |= AlarmMacroPanelStatus.InputsHardwareWarningLevel;
                        break;

                    case
                        ControllerPanelStatus.NormalPanels:
                        mask |= AlarmMacroPanelStatus.NormalPanels;
                        break;
                }
            }
            return mask;
        }

        #endregion
    }
}
