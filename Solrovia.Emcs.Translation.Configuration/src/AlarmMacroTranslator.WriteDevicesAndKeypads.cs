/*
 * Translates alarm macro rules into entries of a binary AlarmMacro block. The rules cover
 * controllers, devices, keypads, door controllers, analogue inputs and readers. Condition methods
 * append expressions through binaryBlock.AddExpression* calls; action methods append entries
 * through addAction with a plus flag that is set when more entries follow. Most methods first
 * fetch their object with configurationReader.ReadConfigurationData using the rule's ObjectId and
 * cast the result, so an object of another type throws InvalidCastException. A controller action
 * may carry a remote action, which is sent back through the per-type action methods with remote
 * set to true. The short action overloads forward with remote false, no broadcast type and
 * controller 0.
 */
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using System;
using System.Linq;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using Solrovia.Messaging.PelnoZo;
using Solrovia.Messaging.PelnoZo.PortConfiguration;
using Solrovia.ApplicationServer.SiteManagerCommon.Contract;
using Solrovia.ApplicationServer.Contracts;
using Solrovia.ApplicationServer.LocalDatabase;
using Solrovia.ApplicationServer.LocalDatabase.NetworkTables;
using Solrovia.Cryptography;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Emits the controller's own reset entry, if any, and then the entry for its remote
        /// action, if one is present. Unlike the other action methods, it does not look up a
        /// configuration object for its own entry.
        /// </summary>
        private void getControllerAction(global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ControllerAction action, bool lastOne, bool remote, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RemoteBroadcastType? type, int controller)
        {
            // The plus flag marks that another entry follows this one. That is either the remote
            // entry added below or a later rule when lastOne is false. For example, lastOne true
            // with RemoteAlveVikType Unknown leaves it false, so the reset entry closes the macro.
            bool addPlus = false;
            if (action.RemoteAlveVikType != OpenAlveVikType.Unknown || !lastOne)
            {
                addPlus = true;
            }

            // Only the two reset categories produce an entry of their own. Any other category adds
            // nothing here but can still add a remote entry below.
            switch (action.ControllerCategory)
            {
                case ControllerActionCategory.ControllerReset:
                    // The value is 1 for Activation and 0 for every other transition, such as
                    // Deactivation. The same action code, ControllerResetOn, is used both ways.
                    if (action.StatusTransition == StatusConditionTransition.Activation)
                        addAction(binaryBlock, AlarmMacroAction.ControllerResetOn, 1, addPlus, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.ControllerResetOn, 0, addPlus, remote, type, controller);
                    break;

                case ControllerActionCategory.CellularReset:
                    if (action.StatusTransition == StatusConditionTransition.Activation)
                        addAction(binaryBlock, AlarmMacroAction.CellularResetOn, 1, addPlus, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.CellularResetOn, 0, addPlus, remote, type, controller);
                    break;
            }

            if (!lastOne)
            {
                addPlus = true;
            }
            else
            {
                addPlus = false;
            }

            // Only actions that carry a remote object produce a second entry. Their RemoteAction
            // is cast to the type that matches RemoteAlveVikType, and a mismatch throws
            // InvalidCastException. Types not listed in the switch add nothing.
            if (action.RemoteAlveVikType != OpenAlveVikType.Unknown)
            {
                // The controller number stays 0 unless the broadcast type is All and the remote
                // site lookup returns a Site. In that case SiteNumber is cast to int. A lookup
                // that yields another type leaves it at 0, because "as" gives null.
                int controllerNumber = 0;
                if (action.BroadcastType == RemoteBroadcastType.All)
                {
                    var site = this.configurationReader.ReadConfigurationData(action.RemoteSite) as Site;
                    if (site != null)
                        controllerNumber = (int)site.SiteNumber;
                }
                // Each branch passes lastOne through unchanged, so the remote entry is the final
                // one exactly when this rule is last. It also passes remote as true together with
                // this action's broadcast type and the controller number worked out above.
                switch (action.RemoteAlveVikType)
                {
                    case OpenAlveVikType.Input:
                        this.getInputAction(binaryBlock, (InputAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;    
                    case OpenAlveVikType.Output:
                        this.getOutputAction(binaryBlock, (OutputAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.Trigger:
                        this.getTriggerAction(binaryBlock, (TriggerAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.Timezone:
                        this.getTimerAction(binaryBlock, (TimerAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;     
                    case OpenAlveVikType.Area:
                        this.getAreaAction(binaryBlock, (AreaAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;     
                    case OpenAlveVikType.Reader:
                        this.getReaderAction(binaryBlock, (ReaderAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;    
                    case OpenAlveVikType.Door:
                        this.getDoorAction(binaryBlock, (DoorAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.Keypad:
                        this.getKeypadAction(binaryBlock, (KeypadAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.Counter:
                        this.getCounterAction(binaryBlock, (Counteraction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.CardType:
                        this.getCardTypeAction(binaryBlock, (CardTypeAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.SPI:
                        this.getPowerSupplyAction(binaryBlock, (PowerSupplyAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.Vault:
                        this.getVaultAction(binaryBlock, (VaultAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.Port:
                        this.getPortAction(binaryBlock, (PortAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.Controller:
                        // A remote controller action re-enters this method, so nested remote
                        // controller actions chain further entries. The chain ends at an action
                        // whose RemoteAlveVikType is Unknown.
                        this.getControllerAction(binaryBlock, (ControllerAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.Elevator:
                        getElevatorAction(binaryBlock, (ElevatorAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.CCTV:
                        this.getCameraAction(binaryBlock, (CameraAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                    case OpenAlveVikType.Device:
                        this.getDeviceAction(binaryBlock, (DeviceAction)action.RemoteAction, lastOne, true, action.BroadcastType, controllerNumber);
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a tamper, offline or point-alarm expression for a device condition. The looked-up
        /// object must be a Device, or the cast throws.
        /// </summary>
        private void getDeviceCondition(
     global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock,
     IODeviceCondition condition,
     bool lastOne)
        {
            var device = (Device)configurationReader.ReadConfigurationData(((MacroRule)condition).ObjectId);
            // The legacy address is computed for every hardware type, but only the default branch
            // below uses it.
            var deviceNumber = getLegacyPhysicalAddress(device);
            var exractOperator = AlarmMacroCondition.And;
            var inverted = false;
            // The last condition closes the expression with End; all earlier ones are joined with
            // And. A Deactivation transition sets the inverted flag, so the expression matches
            // when the status clears.
            if (lastOne)
                exractOperator = AlarmMacroCondition.End;
            if (condition.StatusTransition == StatusConditionTransition.Deactivation)
                inverted = true;


            switch (device.HardwareType)
            {
                // Inovonic wireless devices produce an expression only when their hardware is
                // DeviceSolroviaInovonic with a Receptor700 receiver. Any other receiver, or other
                // hardware, adds nothing. The expression uses the logical device number from the
                // general parameters instead of the legacy address.
                case HardwareType.InovonicWireless:
                        var newPointType = getPointTypeAlarm(condition.DeviceStatus);
                        var inovonicPoint = device.DeviceHardware as DeviceSolroviaInovonic;
                        if (inovonicPoint != null && inovonicPoint.ReceiverType == InovonicReceiverType.InovonicReceptor700)
                        {
                            binaryBlock.AddExpressionAdvanced(newPointType,inovonicPoint.InovonicsGeneralParameterSetting.LogicalDeviceNumber,exractOperator,inverted);
                        }
                    break;    
                default:
                    // For non-Inovonic hardware, DevicePowerLost maps to Offline and
                    // DevicePowerWellDone maps to Tamper, both as Input device type. Any other
                    // status adds no expression.
                    switch (condition.DeviceStatus)
                    {
                        case DeviceStatus.DevicePowerLost:
                            binaryBlock.AddExpressionTamperOffline(AlarmMacroType.Offline, AlarmMacroDeviceType.Input, deviceNumber, exractOperator, inverted);
                            break;
                        case DeviceStatus.DevicePowerWellDone:
                            binaryBlock.AddExpressionTamperOffline(AlarmMacroType.Tamper, AlarmMacroDeviceType.Input, deviceNumber, exractOperator, inverted);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// DevicePowerLost maps to SupervisoryLost. Every other status, including
        /// DevicePowerWellDone and any status not listed, maps to LowBattery.
        /// </summary>
        private static AlarmMacroPointTypeAlarm getPointTypeAlarm(DeviceStatus status)
        {
            var newPointType = AlarmMacroPointTypeAlarm.LowBattery;
            switch (status)
            {
                case DeviceStatus.DevicePowerLost:
                    newPointType = AlarmMacroPointTypeAlarm.SupervisoryLost;
                    break;
                case DeviceStatus.DevicePowerWellDone:
                    newPointType = AlarmMacroPointTypeAlarm.LowBattery;
                    break;
            }
            return newPointType;
        }

        /// <summary>
        /// Local form of the device action: no remote flag, no broadcast type and controller 0.
        /// </summary>
        private void getDeviceAction(global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DeviceAction action, bool lastOne)
        {
            this.getDeviceAction(binaryBlock, action, lastOne, false, null, 0);

        }


        /// <summary>
        /// Only lock and unlock requests on spider-lock hardware produce an entry. All other
        /// devices, and all other locker values, add nothing. The entry's value is the LogicalId of
        /// the Gpip that the lock uses, not the device's own number.
        /// </summary>
        private void getDeviceAction(global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DeviceAction action, bool lastOne, bool remote, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RemoteBroadcastType? type, int controller)
        {
            var device = (Device)this.configurationReader.ReadConfigurationData(((MacroRule)action).ObjectId);
            bool addPlus = false;
            // Here the plus flag depends only on lastOne, because device actions never append a
            // remote entry after themselves.
            if (!lastOne)
            {
                addPlus = true;
            }
            if (action.LockerStatus == LockerStatusType.Lock || action.LockerStatus == LockerStatusType.Unlock || action.LockerOperation == LockerOperation.Lock || action.LockerOperation == LockerOperation.Unlock)
            {
                var deviceSpiderLock = device.DeviceHardware as DeviceSpiderLock;
                if (deviceSpiderLock != null)
                {
                    var gpip = (Gpip)this.configurationReader.ReadConfigurationData(deviceSpiderLock.GpipUsedBySpiderLock);
                    // LockerStatus is checked before LockerOperation, so at most one entry is
                    // added. For example, status Lock with operation Unlock yields only
                    // LockSpiderLock. An operation Lock or Unlock maps to the Activation or
                    // Deactivation variant of the lock action.
                    if (action.LockerStatus == LockerStatusType.Lock)
                        addAction(binaryBlock, AlarmMacroAction.LockSpiderLock, gpip.LogicalId, addPlus, remote, type, controller);
                    else if (action.LockerStatus == LockerStatusType.Unlock)
                        addAction(binaryBlock, AlarmMacroAction.UnlockSpiderLock, gpip.LogicalId, addPlus, remote, type, controller);
                    else if (action.LockerOperation == LockerOperation.Lock)
                        addAction(binaryBlock, AlarmMacroAction.LockSpiderLockActivation, gpip.LogicalId, addPlus, remote, type, controller);
                    else if (action.LockerOperation == LockerOperation.Unlock)
                        addAction(binaryBlock, AlarmMacroAction.LockSpiderLockDeactivation, gpip.LogicalId, addPlus, remote, type, controller);
                }
            }
        }

        /// <summary>
        /// Adds an offline expression for DevicePowerLost or a tamper expression for
        /// DevicePowerWellDone on a keypad, identified by its LogicalId. Other statuses add
        /// nothing.
        /// </summary>
        private void getKeypadCondition(
  global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock,
  KeypadCondition condition,
  bool lastOne)
        {
            var keypad = (Keypad)configurationReader.ReadConfigurationData(((MacroRule)condition).ObjectId);
            var exractOperator = AlarmMacroCondition.And;
            var inverted = false;
            if (lastOne)
                exractOperator = AlarmMacroCondition.End;
            if (condition.StatusTransition == StatusConditionTransition.Deactivation)
                inverted = true;
            switch (condition.DeviceStatus)
            {
                case DeviceStatus.DevicePowerLost:
                    binaryBlock.AddExpressionTamperOffline(AlarmMacroType.Offline, AlarmMacroDeviceType.Keypad, keypad.LogicalId, exractOperator, inverted);
                    break;
                case DeviceStatus.DevicePowerWellDone:
                    binaryBlock.AddExpressionTamperOffline(AlarmMacroType.Tamper, AlarmMacroDeviceType.Keypad, keypad.LogicalId, exractOperator, inverted);
                    break;
            }
        }

        /// <summary>
        /// Local form of the keypad action: no remote flag, no broadcast type and controller 0.
        /// </summary>
        private void getKeypadAction(global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock,global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.KeypadAction action,bool lastOne)
        {
            this.getKeypadAction(binaryBlock, action, lastOne, false, null, 0);
        }
        /// <summary>
        /// The two categories address the same keypad differently. The LED actions use the keypad's
        /// LogicalId, while the buzzer actions use its legacy physical address. Any transition
        /// other than Activation selects the Off action.
        /// </summary>
        private void getKeypadAction(global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.KeypadAction action, bool lastOne, bool remote, global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RemoteBroadcastType? type, int controller)
        {
            var keypad = (Keypad)configurationReader.ReadConfigurationData(((MacroRule)action).ObjectId);
            bool addPlus = false;
            if (!lastOne)
            {
                addPlus = true;
            }

            switch (action.KeypadCategory)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.KeypadActionCategory.LED:
                    if (action.StatusTransition == StatusConditionTransition.Activation)
                        addAction(binaryBlock, AlarmMacroAction.LEDOn, keypad.LogicalId, addPlus, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.LEDOff, keypad.LogicalId, addPlus, remote, type, controller);
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.KeypadActionCategory.Buzzer:
                    if (action.StatusTransition == StatusConditionTransition.Activation)
                        addAction(binaryBlock, AlarmMacroAction.KeypadBeepOn, getLegacyPhysicalAddress(keypad), addPlus, remote, type, controller);
                    else
                        addAction(binaryBlock, AlarmMacroAction.KeypadBeepOff, getLegacyPhysicalAddress(keypad), addPlus, remote, type, controller);
                    break;
            }
        }

        /// <summary>
        /// Builds the same offline and tamper mapping as the keypad condition, but with the Door
        /// device type and the door controller's LogicalId. Other statuses add nothing.
        /// </summary>
        private void getDoorControllerCondition(
  global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock,
  DoorControllerCondition condition,
  bool lastOne)
        {
            var DoorController = (DoorController)configurationReader.ReadConfigurationData(((MacroRule)condition).ObjectId);
            var exractOperator = AlarmMacroCondition.And;
            var inverted = false;
            if (lastOne)
                exractOperator = AlarmMacroCondition.End;
            if (condition.StatusTransition == StatusConditionTransition.Deactivation)
                inverted = true;

            switch (condition.DeviceStatus)
            {
                case DeviceStatus.DevicePowerLost:
                    binaryBlock.AddExpressionTamperOffline(AlarmMacroType.Offline, AlarmMacroDeviceType.Door, DoorController.LogicalId, exractOperator, inverted);
                    break;
                case DeviceStatus.DevicePowerWellDone:
                    binaryBlock.AddExpressionTamperOffline(AlarmMacroType.Tamper, AlarmMacroDeviceType.Door, DoorController.LogicalId, exractOperator, inverted);
                    break;
            }
        }
        /// <summary>
        /// Adds a comparison between an analogue input's reading and a threshold scaled from the
        /// condition's voltage. The operator and inversion follow the same rules as the other
        /// conditions.
        /// </summary>
        private void getAnalogueInputCondition(
  global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock,
  AnalogueInputCondition condition,
  bool lastOne)
        {
            var analogueInput = (AnalogueInput)configurationReader.ReadConfigurationData(((MacroRule)condition).ObjectId);
            var exractOperator = AlarmMacroCondition.And;
            var inverted = false;
            if (lastOne)
                exractOperator = AlarmMacroCondition.End;
            if (condition.StatusTransition == StatusConditionTransition.Deactivation)
                inverted = true;
            var compareCondition = getCompareCondition(condition.Condition);
            // The full scale depends on hardware type; only SOLROVIA5000 inputs use TenVolts, and
            // every other type uses 5 V.
            var max = analogueInput.HardwareType == HardwareType.SOLROVIA5000 ? AlarmMacroTranslator.TenVolts : 5f;
            // Scales the voltage to a 0-255 range against the input's full scale, then adds one.
            // Example, assuming TenVolts is 10: 2.5 V on a SOLROVIA5000 input gives round(2.5 *
            // 255 / 10) + 1 = round(63.75) + 1 = 65; on any other hardware the full scale is 5 V,
            // so 2.5 V gives round(127.5) + 1 = 129. Math.Round rounds halves to even by default,
            // so 127.5 becomes 128, not 127.
            var voltage = (int)Math.Round(condition.Voltage * 255 / max) + 1;
            // The scaled value, not the raw voltage, is what the block stores. The comparison
            // applies to that 1-based scale.
            binaryBlock.AddExpressionAnalogInput(analogueInput.LogicalId,compareCondition,voltage,exractOperator,inverted);
        }

        /// <summary>
        /// LowerThan maps to LessOrEqual, so an equal reading also matches. HigherThan maps to a
        /// strict Greater and Equal maps to Equal. Any value not listed falls back to LessOrEqual.
        /// </summary>
        private static AlarmMacroCompareCondition getCompareCondition(AnalogueInputConditionType condition)
        {
            var compareCondition = AlarmMacroCompareCondition.LessOrEqual;
            switch (condition)
            {
                case AnalogueInputConditionType.LowerThan:
                    compareCondition = AlarmMacroCompareCondition.LessOrEqual;
                    break;
                case AnalogueInputConditionType.HigherThan:
                    compareCondition = AlarmMacroCompareCondition.Greater;
                    break;
                case AnalogueInputConditionType.Equal:
                    compareCondition = AlarmMacroCompareCondition.Equal;
                    break;
            }
            return compareCondition;
        }

        /// <summary>
        /// Local form of the reader action: no remote flag, no broadcast type and controller 0. The
        /// full overload does the work.
        /// </summary>
        private void getReaderAction(global::Solrovia.Emcs.Translation.Zendenex.Configuration.AlarmMacro binaryBlock,
            global::Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderAction action, bool lastOne)
        {
            this.getReaderAction(binaryBlock, action, lastOne, false, null, 0);

        }
    }
}
