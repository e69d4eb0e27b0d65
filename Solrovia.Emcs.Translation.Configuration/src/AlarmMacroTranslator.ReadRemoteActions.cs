/*
 * Turns the remote-command part of an alarm macro binary block into the remote fields of a
 * controller action: the broadcast scope, the remote site number, the kind of object acted on, and
 * a typed action object filled from the block. setRemoteAction drives this. It converts the
 * broadcast type with getRemoteBroadcastType, then uses that result to pick the site number. It
 * classifies the command code with the AlarmMacroAction overload of getObjectType and switches on
 * that category to build and fill the matching action object. The AlarmMacroPointTypeAlarm
 * overload of getObjectType classifies alarm point types into the same category enum. The only
 * state is the ControllerAction passed in, which is filled in place. Its steps run in a fixed
 * order, because the site number reads the broadcast type written just before it.
 */
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using System;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// RULES FOR TRANSLATION
    /// </summary>
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {
    #region Private
    #region Methods
        /// <summary>
        /// Fills controllerAction in place and returns nothing. After BroadcastType, RemoteSite and
        /// RemoteAlveVikType are set, it builds one action object for the category and stores it in
        /// RemoteAction. Most categories call a type setter and then a value setter. Timer,
        /// Counter, PowerSupply and Elevator call only a value setter, which receives the raw
        /// command code instead. Only the Input, Trigger, Timer, Area, Keypad, Storage, Port and
        /// Device cases pass objectCache and the remote site number; the other cases get only the
        /// binary block.
        /// </summary>
        private void setRemoteAction(ControllerAction controllerAction, AlarmMacro binaryBlock,IObjectCache objectCache)
        {
            // Must run before the next line, which reads the converted value. A broadcast value
            // outside the three mapped ones comes back as System, so it is treated like
            // AllControllers.
            controllerAction.BroadcastType = getRemoteBroadcastType(binaryBlock.BroadcastType);
            // The controller number is kept only for a specific-controller broadcast; every other
            // scope stores zero. For example, a block with SpecificController and ControllerNumber
            // 12 gives RemoteSite 12. The same block with AllControllers gives 0, even though
            // ControllerNumber is still 12.
            controllerAction.RemoteSite = controllerAction.BroadcastType.Equals(RemoteBroadcastType.Specific) ? binaryBlock.ControllerNumber : (ushort)0;
            // One command code decides both the object category and, through the type and value
            // setters, what the action does.
            AlarmMacroAction remoteAction = binaryBlock.RemoteCommand;
            // The overload is chosen by the argument type AlarmMacroAction. A code that the
            // mapping does not list yields OpenAlveVikType.None.
            controllerAction.RemoteAlveVikType = getObjectType(remoteAction);
            // There is no default branch. For None, or any category without a case here,
            // RemoteAction keeps whatever value it had before the call, while BroadcastType,
            // RemoteSite and RemoteAlveVikType are still updated.
            switch (controllerAction.RemoteAlveVikType)
            {
                #region Input
                // Input actions set their type from the command code first, then their value. The
                // value setter gets the cache and the site number, cast from ushort to int.
                case OpenAlveVikType.Input:
                    var inputAction = new InputAction();
                    setInputActionType(inputAction, remoteAction);
                    setInputActionValue(inputAction, remoteAction, binaryBlock,objectCache,(int)controllerAction.RemoteSite);
                    // The action is attached only after it has been fully filled, so RemoteAction
                    // never refers to a half-built object from this method.
                    controllerAction.RemoteAction = inputAction;
                    break;
                #endregion

                #region Output
                // Output takes its type from the command code, but its value comes from the binary
                // block alone, without the cache or the site.
                case OpenAlveVikType.Output:
                    var outputAction = new OutputAction();
                    setOutputActionType(outputAction, remoteAction);
                    setOutputActionValue(outputAction, binaryBlock);
                    controllerAction.RemoteAction = outputAction;
                    break;
                #endregion

                #region Trigger
                // Trigger has no command code in its value step, but it does look at the cache and
                // the remote site.
                case OpenAlveVikType.Trigger:
                    var triggerAction = new TriggerAction();
                    setTriggerActionType(triggerAction, remoteAction);
                    setTriggerActionValue(triggerAction, binaryBlock, objectCache, (int)controllerAction.RemoteSite);
                    controllerAction.RemoteAction = triggerAction;
                    break;
                #endregion

                #region Timer
                // Timer has no separate type setter. The command code goes straight to the value
                // setter along with the cache and the site.
                case OpenAlveVikType.Timer:
                    var timerAction = new TimerAction();
                    setTimerActionValue(timerAction, remoteAction, binaryBlock, objectCache, (int)controllerAction.RemoteSite);
                    controllerAction.RemoteAction = timerAction;
                    break;
                #endregion

                #region Area
                // Area follows the full pattern: the type comes from the code, and the value uses
                // the code, the block, the cache and the site.
                case OpenAlveVikType.Area:
                    var areaAction = new AreaAction();
                    setAreaActionType(areaAction, remoteAction);
                    setAreaActionValue(areaAction, remoteAction, binaryBlock, objectCache, (int)controllerAction.RemoteSite);
                    controllerAction.RemoteAction = areaAction;
                    break;
                #endregion

                #region Reader
                // Reader's value setter gets the command code and the block, but not the cache.
                case OpenAlveVikType.Reader:
                    var readerAction = new ReaderAction();
                    setReaderActionType(readerAction, remoteAction);
                    setReaderActionValue(readerAction, remoteAction, binaryBlock);
                    controllerAction.RemoteAction = readerAction;
                    break;
                #endregion

                #region Door
                // Door's value comes from the block alone, after its type is set from the code.
                case OpenAlveVikType.Door:
                    var doorAction = new DoorAction();
                    setDoorActionType(doorAction, remoteAction);
                    setDoorActionValue(doorAction, binaryBlock);
                    controllerAction.RemoteAction = doorAction;
                    break;
                #endregion

                #region Keypad
                // Keypad's value setter gets the cache and the site but not the command code,
                // which is used only by the type setter.
                case OpenAlveVikType.Keypad:
                    var keypadAction = new KeypadAction();
                    setKeypadActionType(keypadAction, remoteAction);
                    setKeypadActionValue(keypadAction, binaryBlock, objectCache, (int)controllerAction.RemoteSite);
                    controllerAction.RemoteAction = keypadAction;
                    break;
                #endregion

                #region Counter
                case OpenAlveVikType.Counter:
                    // The type is written with its full namespace, and the name Counteraction is
                    // spelled with a lower-case a. Counter has no type setter, so the command code
                    // goes to the value setter.
                    var counteraction = new Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Counteraction();
                    setCounterActionValue(counteraction, remoteAction, binaryBlock);
                    controllerAction.RemoteAction = counteraction;
                    break;
                #endregion

                #region CardTypeAction
                case OpenAlveVikType.CardTypeAction:
                    // The card type action's value comes only from the block; the command code is
                    // used by the type setter alone.
                    var cardTypeAction = new CardTypeAction();
                    setCardTypeActionType(cardTypeAction, remoteAction);
                    setCardTypeActionValue(cardTypeAction, binaryBlock);
                    controllerAction.RemoteAction = cardTypeAction;
                    break;
                #endregion

                #region PowerSupplyAction
                case OpenAlveVikType.PowerSupply:
                    // Power supply actions are filled by one value call that takes the command
                    // code and the block, with no separate type step.
                    var powerSupplyAction = new PowerSupplyAction();
                    setPowerSupplyActionValue(powerSupplyAction, remoteAction, binaryBlock);
                    controllerAction.RemoteAction = powerSupplyAction;
                    break;
                #endregion

                #region Storage
                case OpenAlveVikType.Storage:
                    // The Storage category builds a VaultAction, so the type and value setters
                    // used here are the vault ones.
                    var storageAction = new VaultAction();
                    setVaultActionType(storageAction, remoteAction);
                    setVaultActionValue(storageAction, remoteAction, binaryBlock, objectCache, (int)controllerAction.RemoteSite);                               
                    controllerAction.RemoteAction = storageAction;
                    break;
                #endregion

                #region Port
                case OpenAlveVikType.Port:
                    // Port's value setter uses the cache and the site but not the command code.
                    var portAction = new PortAction();
                    setPortActionType(portAction, remoteAction);
                    setPortActionValue(portAction, binaryBlock, objectCache, (int)controllerAction.RemoteSite);
                    controllerAction.RemoteAction = portAction;
                    break;
                #endregion

                #region Controller
                case OpenAlveVikType.Controller:
                    // This is a second, separate ControllerAction used as the remote action. It is
                    // stored inside the outer one's RemoteAction, and its own broadcast and site
                    // fields are not set by this method.
                    var controllerActn = new ControllerAction();
                    setControllerActionType(controllerActn, remoteAction);
                    setControllerActionValue(controllerActn, remoteAction, binaryBlock);
                    controllerAction.RemoteAction = controllerActn;
                    break;
                #endregion

                #region Elevator
                case OpenAlveVikType.Elevator:
                    // Elevator has no type setter; its value call receives the command code
                    // directly.
                    var elevatorAction = new ElevatorAction();
                    setElevatorActionValue(elevatorAction, remoteAction, binaryBlock);
                    controllerAction.RemoteAction = elevatorAction;
                    break;
                #endregion

                #region Camera
                case OpenAlveVikType.Camera:
                    // Camera takes its type from the code, then fills its value from the code and
                    // the block, without the cache.
                    var cameraAction = new CameraAction();
                    setCameraActionType(cameraAction, remoteAction);
                    setCameraActionValue(cameraAction, remoteAction, binaryBlock);
                    controllerAction.RemoteAction = cameraAction;
                    break;
                #endregion

                #region Device
                case OpenAlveVikType.Device:
                    // Device follows the full pattern and is the last case. Any category after it
                    // in the enum gets no action here.
                    var deviceAction = new DeviceAction();
                    setDeviceActionType(deviceAction, remoteAction);
                    setDeviceActionValue(deviceAction, remoteAction, binaryBlock,objectCache,(int)controllerAction.RemoteSite);
                    controllerAction.RemoteAction = deviceAction;
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Maps an alarm point type to an object category. It produces only Input, Storage,
        /// PowerSupply, Device, Area or Port. Any point type it does not list returns None.
        /// </summary>
        private static OpenAlveVikType getObjectType(AlarmMacroPointTypeAlarm pointType)
        {
            // Starts as None, so a value with no matching case falls through to the return
            // unchanged.
            var type = OpenAlveVikType.None;
            switch (pointType)
            {
                #region Inputs
                case AlarmMacroPointTypeAlarm.Alarm:
                case AlarmMacroPointTypeAlarm.Tamper:
                case AlarmMacroPointTypeAlarm.Fault:
                case AlarmMacroPointTypeAlarm.Doors:
                case AlarmMacroPointTypeAlarm.Device:
                // The point types Device, Power and Trigger belong to the Input group here, not to
                // the Device, PowerSupply or Trigger categories.
                case AlarmMacroPointTypeAlarm.Power:
                case AlarmMacroPointTypeAlarm.Trigger:
                case AlarmMacroPointTypeAlarm.Cad:
                case AlarmMacroPointTypeAlarm.NoShow:
                case AlarmMacroPointTypeAlarm.Intrusion:
                    type = OpenAlveVikType.Input;
                    break;
                #endregion

                #region Vault

                // These vault and timing point types map to Storage, the same category the command
                // switch uses for VaultAction.
                case AlarmMacroPointTypeAlarm.OpenPecTime:
                case AlarmMacroPointTypeAlarm.AccessPecTime:
                case AlarmMacroPointTypeAlarm.ClosePecTime:
                case AlarmMacroPointTypeAlarm.BankVault:
                case AlarmMacroPointTypeAlarm.VaultAccess:                              
                case AlarmMacroPointTypeAlarm.DecoyTamper:
                case AlarmMacroPointTypeAlarm.VaultHeld:
                    type = OpenAlveVikType.Storage;
                    break;

                #endregion

                #region Power Supply
                // The numbered power point types, together with the power, transformer and DC
                // alarms, map to PowerSupply. The plain Power type stays in the Input group above.
                case AlarmMacroPointTypeAlarm.Power1:
                case AlarmMacroPointTypeAlarm.Power2:
                case AlarmMacroPointTypeAlarm.Power3:
                case AlarmMacroPointTypeAlarm.Power4:
                case AlarmMacroPointTypeAlarm.PowerAlarm:
                case AlarmMacroPointTypeAlarm.TransformerAlarm:
                case AlarmMacroPointTypeAlarm.DCPower1:
                    type = OpenAlveVikType.PowerSupply;
                    break;
                #endregion

                #region Device
                // Only the two speed-dial point types map to Device.
                case AlarmMacroPointTypeAlarm.SpeedDialA:
                case AlarmMacroPointTypeAlarm.SpeedDialB:
                    type = OpenAlveVikType.Device;
                    break;
                #endregion

                #region Area
                // This is the largest group. Besides panel and intrusion states, it also puts
                // door-related point types such as Request2Exit, AntiPassback, DoorAlarm and
                // EgressDevice under Area.
                case AlarmMacroPointTypeAlarm.CodedAlarm:
                case AlarmMacroPointTypeAlarm.OpenAlarm:
                case AlarmMacroPointTypeAlarm.ForgottenAlarm:
                case AlarmMacroPointTypeAlarm.Coercion:
                case AlarmMacroPointTypeAlarm.Normal:
                case AlarmMacroPointTypeAlarm.WalkTest:
                case AlarmMacroPointTypeAlarm.OpeningAndClosingReport:
                case AlarmMacroPointTypeAlarm.PanelFault:
                case AlarmMacroPointTypeAlarm.BypassChange:
                case AlarmMacroPointTypeAlarm.PanelTamper:
                case AlarmMacroPointTypeAlarm.LogIn:
                case AlarmMacroPointTypeAlarm.IntrusionZone:
                case AlarmMacroPointTypeAlarm.IntrusionMod:
                case AlarmMacroPointTypeAlarm.PanelTestMode:
                case AlarmMacroPointTypeAlarm.FiveBadLogIns:
                case AlarmMacroPointTypeAlarm.AnimalTamper:
                case AlarmMacroPointTypeAlarm.BadCardOrPin:
                case AlarmMacroPointTypeAlarm.Request2Exit:
                case AlarmMacroPointTypeAlarm.AntiPassback:
                case AlarmMacroPointTypeAlarm.DoorAlarm:
                case AlarmMacroPointTypeAlarm.EgressDevice:
                    type = OpenAlveVikType.Area;
                    break;
                #endregion

                #region Port
                // ACU is the only point type that maps to Port.
                case AlarmMacroPointTypeAlarm.ACU:
                    type = OpenAlveVikType.Port;
                    break;
                #endregion
            }
            return type;
        }

        /// <summary>
        /// Maps a command code to the category used by the switch in setRemoteAction. C# rejects
        /// duplicate case labels in one switch, so each code can sit in only one group. To move a
        /// code, it must be removed from its current group.
        /// </summary>
        private static OpenAlveVikType getObjectType(AlarmMacroAction action)
        {
            var type = OpenAlveVikType.None;
            switch (action)
            {
                #region Input
                // Direct on and off, return-to-state, timed, enable, disable and mask commands for
                // inputs all make an InputAction.
                case AlarmMacroAction.KB_INPUT_ON_NOW:
                case AlarmMacroAction.KB_INPUT_OFF_NOW:
                case AlarmMacroAction.KB_NORMAL_RETURN:
                case AlarmMacroAction.KB_ALARM_RETURN:
                case AlarmMacroAction.KB_TAMPER_RETURN:
                case AlarmMacroAction.KB_FAULT_RETURN:
                case AlarmMacroAction.KB_INPUT_ON_TIMER:
                case AlarmMacroAction.KB_INPUT_OFF_TIMER:
                case AlarmMacroAction.KB_INPUT_ENABLE:
                case AlarmMacroAction.KB_INPUT_DISABLE:
                case AlarmMacroAction.TOGGLE_KB_INPUT:
                // TOGGLE_KB_OUTPUT is grouped with the input commands, so it produces an
                // InputAction rather than an OutputAction.
                case AlarmMacroAction.TOGGLE_KB_OUTPUT:
                case AlarmMacroAction.KB_FORCED_OVERRIDE_RETURN:
                case AlarmMacroAction.KB_MASK_INPUT:
                case AlarmMacroAction.KB_UNMASK_INPUT:
                    type = OpenAlveVikType.Input;
                    break;
                #endregion

                #region Output
                // The output mask command is here, but there is no matching unmask-output code in
                // any group, so an unlisted code like that would yield None.
                case AlarmMacroAction.KB_OUTPUT_ON_NOW:
                case AlarmMacroAction.KB_OUTPUT_OFF_NOW:
                case AlarmMacroAction.KB_OUTPUT_ON_TIMER:
                case AlarmMacroAction.KB_OUTPUT_OFF_TIMER:
                case AlarmMacroAction.KB_OUTPUT_TO_TIMER:
                case AlarmMacroAction.KB_MASK_OUTPUT:
                    type = OpenAlveVikType.Output;
                    break;
                #endregion

                #region Trigger
                // KBD_SNAPSHOT is classed as a trigger command alongside trigger on, off and
                // return.
                case AlarmMacroAction.KB_TRIGGER_STATE_RETURN:
                case AlarmMacroAction.KB_TRIGGER_OFF:
                case AlarmMacroAction.KBD_SNAPSHOT:
                case AlarmMacroAction.KB_TRIGGER_ON:
                    type = OpenAlveVikType.Trigger;
                    break;
                #endregion

                #region Timer
                // These are timer commands for now or on a timer, return, enable and disable. They
                // all reach the Timer case, which has no type setter.
                case AlarmMacroAction.KB_TIMER_ON_NOW:
                case AlarmMacroAction.KB_TIMER_OFF_NOW:
                case AlarmMacroAction.KB_TIMER_TO_NOW:
                case AlarmMacroAction.KB_TIMER_ON_TIMER:
                case AlarmMacroAction.KB_TIMER_OFF_TIMER:
                case AlarmMacroAction.KB_TIMER_TO_TIMER:
                case AlarmMacroAction.KB_TIMER_NORMAL_RETURN:
                case AlarmMacroAction.KB_TIMER_ALARM_RETURN:
                case AlarmMacroAction.KB_TIMER_ENABLE:
                case AlarmMacroAction.KB_TIMER_DISABLE:
                    type = OpenAlveVikType.Timer;
                    break;
                #endregion

                #region Area
                // Grade arming and disarming for grades 1 to 5 sit here, along with arm, disarm,
                // bypass, enable, hold-warning and open-return commands.
                case AlarmMacroAction.KB_AREA_GRADE1_ARMING:
                case AlarmMacroAction.KB_AREA_GRADE2_ARMING:
                case AlarmMacroAction.KB_AREA_GRADE3_ARMING:
                case AlarmMacroAction.KB_AREA_GRADE4_ARMING:
                case AlarmMacroAction.KB_AREA_GRADE5_ARMING:
                case AlarmMacroAction.KB_AREA_GRADE1_DISARMING:
                case AlarmMacroAction.KB_AREA_GRADE2_DISARMING:
                case AlarmMacroAction.KB_AREA_GRADE3_DISARMING:
                case AlarmMacroAction.KB_AREA_GRADE4_DISARMING:
                case AlarmMacroAction.KB_AREA_GRADE5_DISARMING:
                case AlarmMacroAction.KB_AREA_RESET_ARMING:
                case AlarmMacroAction.KB_AREA_RETURN_GRADE:
                case AlarmMacroAction.KB_AREA_ARM:
                case AlarmMacroAction.KB_AREA_DE_ARM:
                case AlarmMacroAction.KB_AREA_BYPASS_INPUTS:
                case AlarmMacroAction.KB_AREA_UN_BYPASS_INPUTS:
                case AlarmMacroAction.KB_AREA_ENABLE:
                case AlarmMacroAction.KB_AREA_DISABLE:
                case AlarmMacroAction.KB_AREA_HOLD_WARNING_OFF:
                case AlarmMacroAction.KB_AREA_HOLD_WARNING_ON:
                case AlarmMacroAction.KB_AREA_TRIGGER_O_N_U_N_L_O_C_K:
                case AlarmMacroAction.KB_AREA_TRIGGER_O_N_U_N_L_O_C_K_RE_ARM:
                case AlarmMacroAction.KB_AREA_OPEN_RETURN:
                case AlarmMacroAction.KB_AREA_TWO_HOURS_OPEN_RETURN:
                case AlarmMacroAction.KB_L_I_S_A_R_M_USERS:
                    type = OpenAlveVikType.Area;
                    break;
                #endregion

                #region Port
                // Only these two port-control codes make a PortAction.
                case AlarmMacroAction.KB_PORT_CONTROL_ON:
                case AlarmMacroAction.KB_PORT_CONTROL_OFF:
                    type = OpenAlveVikType.Port;
                    break;
                #endregion

                #region Reader
                // Port door open and close and port online and offline codes are grouped under
                // Reader, not Port, so they build a ReaderAction.
                case AlarmMacroAction.KB_PORT_DOOR_CLOSE:
                case AlarmMacroAction.KB_PORT_DOOR_OPEN:
                case AlarmMacroAction.KB_PORT_OFFLINE:
                case AlarmMacroAction.KB_PORT_ONLINE:
                // Reader door access on and off are Reader commands, while reader door lock,
                // unlock and normal below belong to Door.
                case AlarmMacroAction.KB_READER_DOOR_ACCESS_OFF:
                case AlarmMacroAction.KB_READER_DOOR_ACCESS_ON:
                case AlarmMacroAction.KB_READER_READER_OFFLINE:
                case AlarmMacroAction.KB_READER_READER_ONLINE:
                case AlarmMacroAction.KB_READER_ENABLE:
                case AlarmMacroAction.KB_READER_DISABLE:
                case AlarmMacroAction.KB_READER_OPEN:
                case AlarmMacroAction.KB_READER_MASK_INPUT:
                case AlarmMacroAction.KB_UNMASK_INPUT_READER:
                case AlarmMacroAction.KB_READER_2_BAD_CARD_OR_ETC:
                case AlarmMacroAction.KB_READER_4_BAD_CARD_OR_ETC:
                case AlarmMacroAction.SET_ANTI_PASSBACK:
                case AlarmMacroAction.RESET_ANTI_PASSBACK:
                case AlarmMacroAction.KB_READER_BECOME_SLAVE_READER:
                case AlarmMacroAction.KB_READER_BECOME_MASTER_READER:
                case AlarmMacroAction.KB_PRELIM_INIT_UNLOCK:
                case AlarmMacroAction.KB_SECURE_DOOR:
                    type = OpenAlveVikType.Reader;
                    break;
                #endregion

                #region Door
                // Door group: plain door lock, access and normal commands plus the reader-door
                // lock, unlock and normal commands.
                case AlarmMacroAction.KB_DOOR_LOCK:
                case AlarmMacroAction.KB_DOOR_ACCESS_ON:
                case AlarmMacroAction.KB_DOOR_ACCESS_OFF:
                case AlarmMacroAction.KB_DOOR_NORMAL:
                case AlarmMacroAction.KB_DOOR_UNLOCK:
                case AlarmMacroAction.KB_READER_DOOR_UNLOCK:
                case AlarmMacroAction.KB_READER_DOOR_LOCK:
                case AlarmMacroAction.KB_READER_DOOR_NORMAL:
                    type = OpenAlveVikType.Door;
                    break;
                #endregion

                #region KeyPad
                // Writing a new PIN and allowing a user both build a KeypadAction.
                case AlarmMacroAction.WRITE_NEW_PIN:
                case AlarmMacroAction.USER_ALLOWED:
                    type = OpenAlveVikType.Keypad;
                    break;
                #endregion

                #region Counter
                // Counter has a single code, the greater-than comparison.
                case AlarmMacroAction.KB_COUNTER_GREATER_THAN:
                    type = OpenAlveVikType.Counter;
                    break;

                #endregion

                #region CardTypeAction
                // Enable and disable of a card type build a CardTypeAction.
                case AlarmMacroAction.KB_CARD_TYPE_ENABLE:
                case AlarmMacroAction.KB_CARD_TYPE_DISABLE:
                    type = OpenAlveVikType.CardTypeAction;
                    break;
                #endregion

                #region PowerSupply
                // Restarting power supplies is the only command code that maps to PowerSupply.
                case AlarmMacroAction.RESTART_POWER_SUPPLIES:
                    type = OpenAlveVikType.PowerSupply;
                    break;
                #endregion

                #region Storage
                // Storage commands build a VaultAction in setRemoteAction.
                case AlarmMacroAction.KB_STORAGE_ENABLE:
                case AlarmMacroAction.KB_STORAGE_DISABLE:
                case AlarmMacroAction.KB_STORAGE_OPEN:
                case AlarmMacroAction.KB_STORAGE_RESET:
                case AlarmMacroAction.KB_STORAGE_CLOSE:
                case AlarmMacroAction.KB_STORAGE_DECOY_VAULT:
                    type = OpenAlveVikType.Storage;
                    break;
                #endregion

                #region Controller
                // Controller reset, RAM clear and reset of all timers build a nested
                // ControllerAction.
                case AlarmMacroAction.KB_CONTROLLER_RESET:
                case AlarmMacroAction.KB_CLEAR_RAM_MEMORY:
                case AlarmMacroAction.KB_ALL_TIMER_RESET:
                    type = OpenAlveVikType.Controller;
                    break;
                #endregion

                #region Elevator
                // The single elevator code builds an ElevatorAction.
                case AlarmMacroAction.KB_ELEVATOR:
                    type = OpenAlveVikType.Elevator;
                    break;
                #endregion

                #region Camera
                // Camera group: restart, colour and monochrome mode, manual override start and
                // cancel, preset move, auto pan and scan, and recording on and off.
                case AlarmMacroAction.RESTART_CAMERA:
                case AlarmMacroAction.CHANGE_TO_MONOCHROME_MODE:
                case AlarmMacroAction.CHANGE_TO_COLOUR_MODE:
                case AlarmMacroAction.MANUAL_CAMERA_OVERRIDE_CANCEL:
                case AlarmMacroAction.MOVE_CAMERA_PRESET_POSITION:
                case AlarmMacroAction.AUTO_PAN_ON:
                case AlarmMacroAction.AUTO_SCAN_ON:
                case AlarmMacroAction.MANUAL_CAMERA_OVERRIDE_START:
                case AlarmMacroAction.DISABLE_RECORDING:
                case AlarmMacroAction.ENABLE_RECORDING:
                    type = OpenAlveVikType.Camera;
                    break;
                #endregion

                #region Device
                // Device and ALP enable and disable commands build a DeviceAction.
                case AlarmMacroAction.KB_DEVICE_ENABLE:
                case AlarmMacroAction.KB_DEVICE_DISABLE:
                case AlarmMacroAction.KB_ALP_ENABLE:
                case AlarmMacroAction.KB_ALP_DISABLE:
                    type = OpenAlveVikType.Device;
                    break;
                    #endregion
            }

            // None here makes setRemoteAction match no case, so no remote action is created.
            return type;
        }

        /// <summary>
        /// Converts the block's three broadcast scopes to the remote broadcast enum. Any other
        /// value returns System.
        /// </summary>
        private static RemoteBroadcastType getRemoteBroadcastType(ControllerBroadcastType broadcastType)
        {
            // System is both the default and the result for AllControllers, so an unexpected value
            // behaves like a broadcast to all controllers.
            var remotebroadcastType = RemoteBroadcastType.System;

            switch (broadcastType)
            {
                case ControllerBroadcastType.ThisControllerOnly:
                    remotebroadcastType = RemoteBroadcastType.ThisController;
                    break;
                case ControllerBroadcastType.AllControllers:
                    remotebroadcastType = RemoteBroadcastType.System;
                    break;
                // Only this result makes setRemoteAction keep the block's controller number as the
                // remote site.
                case ControllerBroadcastType.SpecificController:
                    remotebroadcastType = RemoteBroadcastType.Specific;
                    break;
            }
            return remotebroadcastType;
        }
        #endregion
        #endregion
    }
}
