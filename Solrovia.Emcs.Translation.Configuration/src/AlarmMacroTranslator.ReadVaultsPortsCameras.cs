/*
 * Turns one binary alarm macro block into rule objects added to a MacroRuleCollection. setAction
 * asks getObjectType which kind of object the block's Action targets, builds a matching action
 * object, fills it with a type setter and then a value setter, and adds it to the collection. The
 * type setters turn the macro action into a category, a status transition or flags. The value
 * setters fill in the target object, and for opening actions a duration. Vault and port targets
 * are looked up through IObjectCache by their physical number; camera and elevator values are
 * copied straight from the block.
 */
using System;
using System.Linq;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration.ZendenexConfiguration;
using Solrovia.Messaging;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {

        #region Vault Action
        /// <summary>
        /// Each vault action pairs a category with a transition: Pulse gives VaultUserDefined, Perm
        /// gives VaultOpenClosed and Lock gives VaultUnlockedLocked. Open gives Activate and Close
        /// gives Normalize. Any other action value leaves both properties as they were.
        /// </summary>
        private static void setVaultActionType(VaultAction action, AlarmMacroAction actionType)
        {
            switch (actionType)
            {
                case AlarmMacroAction.VaultPulseOpen:
                    action.VaultCategory = VaultActionCategory.VaultUserDefined;
                    action.StatusTransition = StatusConditionTransition.Activate;
                    break;
                case AlarmMacroAction.VaultPulseClose:
                    action.VaultCategory = VaultActionCategory.VaultUserDefined;
                    action.StatusTransition = StatusConditionTransition.Normalize;
                    break;
                case AlarmMacroAction.VaultPermOpen:
                    action.VaultCategory = VaultActionCategory.VaultOpenClosed;
                    action.StatusTransition = StatusConditionTransition.Activate;
                    break;
                case AlarmMacroAction.VaultPermClose:
                    action.VaultCategory = VaultActionCategory.VaultOpenClosed;
                    action.StatusTransition = StatusConditionTransition.Normalize;
                    break;
                case AlarmMacroAction.VaultLockOpen:
                    action.VaultCategory = VaultActionCategory.VaultUnlockedLocked;
                    action.StatusTransition = StatusConditionTransition.Activate;
                    break;
                case AlarmMacroAction.VaultLockClose:
                    action.VaultCategory = VaultActionCategory.VaultUnlockedLocked;
                    action.StatusTransition = StatusConditionTransition.Normalize;
                    break;
            }
        }

        /// <summary>
        /// Fills in the vault target and, for permanent or lock opens, how long the state lasts.
        /// With remoteSite at its default of 0 the vault is found in the local lookup; a positive
        /// remoteSite searches that site's objects instead.
        /// </summary>
        private static void setVaultActionValue(VaultAction action, AlarmMacroAction actionType, AlarmMacro binaryBlock, IObjectCache objectCache, int remoteSite = 0)
        {
            // ActionValue holds the vault's physical number, not its logical id; the lookup below
            // translates it.
            int vaultNo = binaryBlock.ActionValue.Value;

            // The value 256 targets every vault, so no lookup is done and ObjectId is left unset.
            if (vaultNo == 256)
            {
                action.AllVaults = true;
            }
            else
            {
                // Remote results take the first match by PhysicalId. The local lookup uses
                // SingleOrDefault, which throws if two vaults share the same PhysicalId. Casting
                // through object and then using 'as Vault' gives null when the match is not a
                // Vault.
                Vault vault = (remoteSite > 0 ? (object)objectCache.GetAlveVikOfAnotherSite(remoteSite, OpenAlveVikType.Vault).Where(v => v.PhysicalId == vaultNo).FirstOrDefault()
                    : (object)objectCache.GetAlveVikLookup(OpenAlveVikType.Vault).Values.Where(v => v.PhysicalId == vaultNo).SingleOrDefault()) as Vault;
                // If no vault matches, ObjectId keeps its default and the action is still added by
                // the caller.
                if (vault != null)
                    action.ObjectId = vault.LogicalId;
            }
            // Only the two open actions that hold a state get a duration; pulse and close actions
            // keep the default duration fields.
            if (actionType == AlarmMacroAction.VaultPermOpen || actionType == AlarmMacroAction.VaultLockOpen)
            {
                // An ActivationTime of zero means the state lasts until something else changes it.
                if (binaryBlock.ActivationTime == 0)
                {
                    action.StateDurationType = DurationType.Forever;
                }
                else
                {
                    // TimeInMinutes chooses the unit, because TimeSpan's three-int constructor
                    // takes hours, minutes and seconds. For example, ActivationTime 90 gives 1 h
                    // 30 min in minutes mode and 1 min 30 s in seconds mode.
                    action.StateDurationType = DurationType.TimePeriod;
                    if (binaryBlock.TimeInMinutes)
                    {
                        action.StateTime = new TimeSpan(0, binaryBlock.ActivationTime, 0);
                    }
                    else
                    {
                        action.StateTime = new TimeSpan(0, 0, binaryBlock.ActivationTime);
                    }
                }
            }
        }
        #endregion

        #region Port Conditions
        /// <summary>
        /// Adds a port condition straight into the rule collection, unlike the action setters,
        /// which fill in an object that the caller adds.
        /// </summary>
        private static void setPortCondition(MacroRuleCollection ruleCollection, AlarmMacro binaryBlock)
        {
            PortCondition pc = new PortCondition();
            // A negated condition fires when the port returns to normal; any NegateCondition value
            // other than true fires on activation.
            pc.StatusTransition = (binaryBlock.NegateCondition == true) ? StatusConditionTransition.Normalize : StatusConditionTransition.Activate;
            // The block's PointNumber field is reused here as the ring count.
            pc.RingCount = binaryBlock.PointNumber;
            ruleCollection.Add(pc);
        }
        #endregion
        #region Port Action
        /// <summary>
        /// Sets exactly one flag for each of the three port actions. Other action values set no
        /// flag, which leaves a PortAction with no operation selected.
        /// </summary>
        private static void setPortActionType(PortAction action, AlarmMacroAction actionType)
        {
            switch (actionType)
            {
                case AlarmMacroAction.PortTest:
                    action.PortTest = true;
                    break;
                case AlarmMacroAction.PortDial:
                    action.ForceDial = true;
                    break;
                case AlarmMacroAction.PortListen:
                    action.ActivateListenInDevice = true;
                    break;
            }
        }
        /// <summary>
        /// Resolves the port from the block's physical number. A positive remoteSite searches that
        /// site's port managers; otherwise the number is passed directly to GetAlveVik.
        /// </summary>
        private static void setPortActionValue(PortAction action, AlarmMacro binaryBlock, IObjectCache objectCache, int remoteSite = 0)
        {
            int portNo = binaryBlock.ActionValue.Value;

            SolroviaPort port = (remoteSite > 0
                ? (object)(objectCache.GetAlveVikOfAnotherSite(remoteSite, OpenAlveVikType.PortManager).Where(p => p.PhysicalId == portNo).FirstOrDefault())
                : (object)objectCache.GetAlveVik(portNo, Messaging.OpenAlveVikType.PortManager)) as SolroviaPort;

            // ObjectId takes the port's PhysicalId rather than a logical id as in the vault case.
            // It stays unset when the lookup returns null or something that is not a SolroviaPort.
            if (port != null)
                action.ObjectId = port.PhysicalId;
        }
        #endregion

        /// <summary>
        /// Only ElevatorAccessFloor fills anything in; any other elevator action produces an
        /// ElevatorAction with default values.
        /// </summary>
        private static void setElevatorActionValue(ElevatorAction action, AlarmMacroAction macroAction, AlarmMacro binaryBlock)
        {
            if (macroAction == AlarmMacroAction.ElevatorAccessFloor)
            {
                // The floor number is copied straight from ActionValue, with no cache lookup or
                // range check.
                action.AccessFloor = binaryBlock.ActionValue.Value;
                // Uses the same duration rule as the vault and camera setters: zero means Forever,
                // otherwise TimeInMinutes sets the unit.
                if (binaryBlock.ActivationTime == 0)
                {
                    action.StateDurationType = DurationType.Forever;
                }
                else
                {
                    action.StateDurationType = DurationType.TimePeriod;
                    if (binaryBlock.TimeInMinutes)
                    {
                        action.StateTime = new TimeSpan(0, binaryBlock.ActivationTime, 0);
                    }
                    else
                    {
                        action.StateTime = new TimeSpan(0, 0, binaryBlock.ActivationTime);
                    }
                }
            }
        }
        #region Camera Action
        /// <summary>
        /// Each camera action sets a single aspect of the CameraAction: PTZ disabled status, key
        /// state, category with transition, or event capture.
        /// </summary>
        private static void setCameraActionType(CameraAction action, AlarmMacroAction actionType)
        {
            switch (actionType)
            {
                case AlarmMacroAction.CameraPTZDisable:
                    action.DisabledStatus = DisabledStatus.Disable;
                    break;
                case AlarmMacroAction.CameraPTZEnable:
                    action.DisabledStatus = DisabledStatus.Enable;
                    break;
                // EnableKeys maps to StatusCondition.Off and DisableKeys to OnNormal; keep this
                // pairing when changing either case.
                case AlarmMacroAction.EnableKeys:
                    action.StateValue = StatusCondition.Off;
                    break;
                case AlarmMacroAction.DisableKeys:
                    action.StateValue = StatusCondition.OnNormal;
                    break;
                // The category and transition pairing follows the same pattern as the vault
                // setter: Pulse gives UserDefined, Perm gives OnOff, Open gives Activate and Close
                // gives Normalize.
                case AlarmMacroAction.CameraPulseOpen:
                    action.CameraCategory = CameraActionCategory.CameraUserDefined;
                    action.StatusTransition = StatusConditionTransition.Activate;
                    break;
                case AlarmMacroAction.CameraPulseClose:
                    action.CameraCategory = CameraActionCategory.CameraUserDefined;
                    action.StatusTransition = StatusConditionTransition.Normalize;
                    break;
                case AlarmMacroAction.CameraPermOpen:
                    action.CameraCategory = CameraActionCategory.CameraOnOff;
                    action.StatusTransition = StatusConditionTransition.Activate;
                    break;
                case AlarmMacroAction.CameraPermClose:
                    action.CameraCategory = CameraActionCategory.CameraOnOff;
                    action.StatusTransition = StatusConditionTransition.Normalize;
                    break;
                case AlarmMacroAction.CameraCapture:
                    action.CaptureEvents = true;
                    break;
                // These five actions are listed but set nothing, so the resulting CameraAction
                // carries only what setCameraActionValue adds. That is the same outcome as an
                // action that is not listed at all.
                case AlarmMacroAction.Ignore:
                    break;
                case AlarmMacroAction.LogMessage:
                    break;
                case AlarmMacroAction.CapturePrevent:
                    break;
                case AlarmMacroAction.LightsOn:
                    break;
                case AlarmMacroAction.LightsOff:
                    break;
            }
        }
        /// <summary>
        /// Unlike vault and port, the camera ObjectId is taken directly from ActionValue with no
        /// cache lookup, so it holds whatever number the block carries.
        /// </summary>
        private static void setCameraActionValue(CameraAction action, AlarmMacroAction actionType, AlarmMacro binaryBlock)
        {
            action.ObjectId = binaryBlock.ActionValue.Value;

            // Camera pulse open gets a duration here, while vault pulse open does not. The opening
            // key action, EnableKeys, is included as well.
            if (actionType == AlarmMacroAction.EnableKeys || actionType == AlarmMacroAction.CameraPulseOpen
                 || actionType == AlarmMacroAction.CameraPermOpen)
            {
                if (binaryBlock.ActivationTime == 0)
                {
                    action.StateDurationType = DurationType.Forever;
                }
                else
                {
                    action.StateDurationType = DurationType.TimePeriod;
                    if (binaryBlock.TimeInMinutes)
                    {
                        action.StateTime = new TimeSpan(0, binaryBlock.ActivationTime, 0);
                    }
                    else
                    {
                        action.StateTime = new TimeSpan(0, 0, binaryBlock.ActivationTime);
                    }
                }
            }
            // PresetNumber is read only for CameraGotoPreset; other actions leave PresetPosition
            // at its default.
            if (actionType == AlarmMacroAction.CameraGotoPreset)
                action.PresetPosition = binaryBlock.PresetNumber;
        }
        #endregion

        /// <summary>
        /// Appends actions to ruleCollection by the object kind that getObjectType reports for the
        /// block's Action. An object kind with no case below adds nothing for that pass.
        /// </summary>
        private void setAction(MacroRuleCollection ruleCollection, AlarmMacro binaryBlock, IObjectCache objectCache)
        {
            // A do-while loop runs the body at least once and repeats while
            // binaryBlock.MoreActionToFollow is true. Each pass reads Action from the same
            // binaryBlock and adds at most one action.
            do
            {
                AlarmMacroAction actionType = binaryBlock.Action;

                switch (getObjectType(actionType))
                {
                    case OpenAlveVikType.InputManager:
                        // Every case follows the same pattern: create the action, run the type
                        // setter and then the value setter, then add it. The action is added only
                        // once it is filled in.
                        InputAction inputAction = new InputAction();
                        setInputActionType(inputAction, actionType);
                        setInputActionValue(inputAction, actionType, binaryBlock, objectCache);
                        ruleCollection.Add(inputAction);
                        break;
                    case OpenAlveVikType.OutputManager:
                        OutputAction outputAction = new OutputAction();
                        setOutputActionType(outputAction, actionType);
                        setOutputActionValue(outputAction, binaryBlock);
                        ruleCollection.Add(outputAction);
                        break;

                    case OpenAlveVikType.Trigger:
                        TriggerAction triggerAction = new TriggerAction();
                        setTriggerActionType(triggerAction, actionType);
                        setTriggerActionValue(triggerAction, binaryBlock, objectCache);
                        ruleCollection.Add(triggerAction);
                        break;
                    case OpenAlveVikType.Timer:
                        // Timer, counter, power supply and elevator have no type setter; their
                        // value setter receives actionType and handles it itself.
                        TimerAction timerAction = new TimerAction();
                        setTimerActionValue(timerAction, actionType, binaryBlock, objectCache);
                        ruleCollection.Add(timerAction);
                        break;
                    case OpenAlveVikType.Area:
                        AreaAction areaAction = new AreaAction();
                        setAreaActionType(areaAction, actionType);
                        setAreaActionValue(areaAction, actionType, binaryBlock, objectCache);
                        ruleCollection.Add(areaAction);
                        break;
                    case OpenAlveVikType.Reader:
                        ReaderAction readerAction = new ReaderAction();
                        setReaderActionType(readerAction, actionType);
                        setReaderActionValue(readerAction, actionType, binaryBlock);
                        ruleCollection.Add(readerAction);
                        break;
                    case OpenAlveVikType.Door:
                        DoorAction doorAction = new DoorAction();
                        setDoorActionType(doorAction, actionType);
                        setDoorActionValue(doorAction, binaryBlock);
                        ruleCollection.Add(doorAction);
                        break;
                    case OpenAlveVikType.Keypad:
                        KeypadAction kpAction = new KeypadAction();
                        setKeypadActionType(kpAction, actionType);
                        setKeypadActionValue(kpAction, binaryBlock, objectCache);
                        ruleCollection.Add(kpAction);
                        break;
                    case OpenAlveVikType.Counter:
                        Counteraction countAction = new Counteraction();
                        setCounterActionValue(countAction, actionType, binaryBlock);
                        ruleCollection.Add(countAction);
                        break;
                    case OpenAlveVikType.CardType:
                        CardTypeAction cardTypeAction = new CardTypeAction();
                        setCardTypeActionType(cardTypeAction, actionType);
                        setCardTypeActionValue(cardTypeAction, binaryBlock);
                        ruleCollection.Add(cardTypeAction);
                        break;
                    case OpenAlveVikType.PowerSupply:
                        PowerSupplyAction powerSupplyAction = new PowerSupplyAction();
                        setPowerSupplyActionValue(powerSupplyAction, actionType, binaryBlock);
                        ruleCollection.Add(powerSupplyAction);
                        break;
                    case OpenAlveVikType.Vault:
                        VaultAction vaultAction = new VaultAction();
                        setVaultActionType(vaultAction, actionType);
                        // No remoteSite is passed, so this vault lookup always uses the local
                        // site.
                        setVaultActionValue(vaultAction, actionType, binaryBlock, objectCache);
                        ruleCollection.Add(vaultAction);
                        break;
                    case OpenAlveVikType.PortManager:
                        PortAction portAction = new PortAction();
                        setPortActionType(portAction, actionType);
                        // As with vaults, no remoteSite is passed, so the port is looked up
                        // locally.
                        setPortActionValue(portAction, binaryBlock, objectCache);
                        ruleCollection.Add(portAction);
                        break;
                    case OpenAlveVikType.Controller:
                        ControllerAction controllerAction = new ControllerAction();
                        setControllerActionType(controllerAction, actionType);
                        setControllerActionValue(controllerAction, actionType, binaryBlock);
                        // Only EnableExtenderControl adds remote details. This is done after the
                        // type and value setters and before the action is added.
                        if (actionType == AlarmMacroAction.EnableExtenderControl) setRemoteAction(controllerAction, binaryBlock, objectCache);
                        ruleCollection.Add(controllerAction);
                        break;
                    case OpenAlveVikType.Elevator:
                        ElevatorAction elevatorAction = new ElevatorAction();
                        setElevatorActionValue(elevatorAction, actionType, binaryBlock);
                        ruleCollection.Add(elevatorAction);
                        break;
                    case OpenAlveVikType.Cctv:
                        CameraAction cameraAction = new CameraAction();
                        setCameraActionType(cameraAction, actionType);
                        // The camera value setter needs actionType because it decides on the
                        // duration and preset from it.
                        setCameraActionValue(cameraAction, actionType, binaryBlock);
                        ruleCollection.Add(cameraAction);
                        break;
                    case OpenAlveVikType.Device:
                        DeviceAction deviceAction = new DeviceAction();
                        setDeviceActionType(deviceAction, actionType);
                        // The device value setter gets objectCache and actionType, so its target
                        // can be resolved through the cache like vaults and ports.
                        setDeviceActionValue(deviceAction, actionType, binaryBlock, objectCache);
                        ruleCollection.Add(deviceAction);
                        break;
                }
            } while (binaryBlock.MoreActionToFollow);
        }
    }
}
