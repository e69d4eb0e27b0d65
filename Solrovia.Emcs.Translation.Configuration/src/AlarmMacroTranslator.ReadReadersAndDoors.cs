/*
 * Static helpers that turn the fields of one legacy binary alarm macro record into macro rule
 * objects: condition builders create a condition, fill it from the record and append it to the
 * supplied rule collection, while action helpers fill properties on an action object created
 * elsewhere. Where an action kind has both a Type and a Value helper, the two write different
 * properties, so either can run first. Only keypad and analogue input handling read the object
 * cache; every other helper copies record numbers straight into ObjectId. Conditions share one
 * convention: NegateCondition true selects UpTransitions and false selects DownTransitions.
 */
using System;
using System.Linq;
using Object = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using Configuration = Solrovia.Emcs.Translation.Zendenex.Configuration;

    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<Configuration.ObjectBase>
    {
        /// <summary>
        ///     Sets the keypad action value.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="binaryBlock">The binary block.</param>
        /// <param name="objectCache">The object cache.</param>
        /// <param name="remoteSite">The remote site.</param>
        private static void setKeypadActionValue(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.KeypadAction action, Configuration.AlarmMacro binaryBlock, IObjectCache objectCache, int remoteSite = 0)
        {
            // ActionValue is read through .Value before any branch, so a record without an action
            // value fails here for both keypad categories rather than leaving the action
            // untouched.
            int keypadNo = binaryBlock.ActionValue.Value;

            // Only the Keypad category treats the action value as a legacy address to be resolved
            // to a logical id; every other category stores the number unchanged as the object id.
            if (action.KeypadCategory == Object.KeypadActionCategory.Keypad)
            {
                // For a remote site the first keypad with a matching address wins. For the local
                // site the first matching keypad wins as well, so two local keypads with the same
                // legacy address do not throw.
                Object.Keypad keypad = remoteSite > 0 ?
                    (from d in objectCache.GetAlveVikOfAnotherSite(remoteSite, Messaging.OpenAlveVikType.Keypad).OfType<Object.Keypad>() where getLegacyPhysicalAddress(d) == keypadNo select d).FirstOrDefault() :
                    (from Object.Keypad d in objectCache.GetAlveVikLookup(Messaging.OpenAlveVikType.Keypad).Values where getLegacyPhysicalAddress(d) == keypadNo select d).FirstOrDefault();

                // When no keypad matches, ObjectId keeps whatever value it already had, so an
                // unresolved address does not overwrite the target. For example, action value 3
                // with no keypad at address 3 leaves the action pointing where it was.
                if (keypad != null)
                    action.ObjectId = (long)keypad.LogicalId;
            }
            else
            {
                // Non-keypad categories use the raw action value, so a value of 7 becomes ObjectId
                // 7 with no cache lookup and no check that such an object exists.
                action.ObjectId = keypadNo;
            }
        }

        /// <summary>
        ///     Gets the physical address of the legacy keypad.
        /// </summary>
        private static int getLegacyPhysicalAddress(Object.Keypad keypad)
        {
            // Starting at 1 means a keypad of any other hardware type, or one whose DeviceHardware
            // is not the expected device class, reports address 1. A keypad action value of 1 can
            // therefore match such a keypad before one that really has address 1, since the lookup
            // takes the first hit.
            int physicalAddress = 1;
            // Only the two hardware types below carry a device address; the is-check guards each
            // cast, so a mismatched hardware object falls back to the default rather than
            // throwing.
            switch (keypad.HardwareType)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.HardwareType.Solrovia1061:
                    if (keypad.DeviceHardware is Object.DeviceSolrovia1061)
                        physicalAddress =
                            (keypad.DeviceHardware as Object.DeviceSolrovia1061).Address;

                    // Ends the first hardware case so it does not fall into the second; the
                    // address stays at 1 when the type check above failed.
                    break;
                // Same lookup as the previous case, but against the second device class; each case
                // reads only its own class.
                case Solrovia.ApplicationServer.SiteManagerCommon.HardwareType.Solrovia1062:
                    if (keypad.DeviceHardware is Object.DeviceSolrovia1062)
                        physicalAddress =
                            (keypad.DeviceHardware as Object.DeviceSolrovia1062).Address;
                    // The switch has no default, so an unlisted hardware type also falls through
                    // to the default address.
                    break;
            }

            // The result is compared against the macro's keypad number by the lookup queries in
            // setKeypadActionValue.
            return physicalAddress;
        }

        /// <summary>
        ///     Sets the door controller condition.
        /// </summary>
        /// <param name="ruleCollection">The rule collection.</param>
        /// <param name="type">The type.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void setDoorControllerCondition(Object.MacroRuleCollection ruleCollection, Configuration.AlarmMacroType type, Configuration.AlarmMacro binaryBlock)
        {
            // DeviceAddress is used directly as the target object id; there is no cache lookup to
            // confirm a door controller exists at that address.
            Object.DoorControllerCondition condition = new Object.DoorControllerCondition
            {
                StatusTransition = binaryBlock.NegateCondition
                    ? Object.StatusConditionTransition.UpTransitions
                    : Object.StatusConditionTransition.DownTransitions,
                ObjectId = binaryBlock.DeviceAddress
            };
            // Only the offline and online macro types set DeviceStatus. Any other type passed here
            // leaves DeviceStatus at the condition's default, yet the condition is still added.
            switch (type)
            {
                // Offline and online are independent settings here; negation is expressed only
                // through StatusTransition, not by swapping the status.
                case Configuration.AlarmMacroType.DoorControllerOffline:
                    condition.DeviceStatus = Object.DeviceStatus.Offline;
                    break;
                case Configuration.AlarmMacroType.DoorControllerOnline:
                    condition.DeviceStatus = Object.DeviceStatus.Online;
                    break;
            }

            // The condition is appended, not merged, so calling this twice for one record adds two
            // conditions.
            ruleCollection.Add(condition);
        }

        /// <summary>
        ///     Sets the analogue input condition.
        /// </summary>
        /// <param name="ruleCollection">The rule collection.</param>
        /// <param name="binaryBlock">The binary block.</param>
        /// <param name="objectCache">The object cache.</param>
        private static void setAnalogueInputCondition(Object.MacroRuleCollection ruleCollection, Configuration.AlarmMacro binaryBlock, IObjectCache objectCache)
        {
            // The transition follows the shared NegateCondition rule; the remaining properties are
            // set after the cache lookup below.
            Object.AnalogueInputCondition condition = new Object.AnalogueInputCondition
            {
                StatusTransition = binaryBlock.NegateCondition
                    ? Object.StatusConditionTransition.UpTransitions
                    : Object.StatusConditionTransition.DownTransitions
            };

            // The input is looked up by InputNumber only to decide voltage scaling; a failed
            // lookup or a non-AnalogueInput result yields null, which falls back to the 5 scale
            // below.
            Object.AnalogueInput input = objectCache.GetAlveVik(binaryBlock.InputNumber, Messaging.OpenAlveVikType.AnalogueInput) as Object.AnalogueInput;
            // ObjectId takes the raw input number whether or not the cache knew the input.
            condition.ObjectId = binaryBlock.InputNumber;
            // Unrecognised compare codes come back as Less (see getCompareCondition), so a
            // malformed record still yields a usable condition.
            condition.Condition = getCompareCondition(binaryBlock.InputCompareCondition);
            // Analogue inputs on Solrovia1064 hardware are scaled to TenVolts full scale; every
            // other input, including one not found in the cache, is scaled to 5.
            var maxVoltageLevel = input != null && input.HardwareType == Solrovia.ApplicationServer.SiteManagerCommon.HardwareType.Solrovia1064 ? TenVolts : 5;
            // The legacy level is an 8-bit style step count offset by one. With the 5 scale, an
            // InputLevel of 128 gives (127 * 5) / 255 = 2.4902, rounded to 2.49; an InputLevel of
            // 1 gives 0. Dividing by 255f forces float division after the multiplication, and the
            // result is rounded to two decimal places.
            condition.Voltage = (float)Math.Round((binaryBlock.InputLevel - 1) * maxVoltageLevel / 255f, 2);
            // The condition is appended even when the cache lookup failed; only the scaling
            // differs in that case.
            ruleCollection.Add(condition);
        }

        /// <summary>
        ///     Gets the compare condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        private static Object.AnalogueInputConditionType getCompareCondition(Configuration.AlarmMacroCompareCondition condition)
        {
            // Less is both the initial value and the result for any compare code not handled by
            // the switch.
            Object.AnalogueInputConditionType conditionType = Object.AnalogueInputConditionType.Less;

            // Each legacy compare code maps one-to-one onto the analogue condition type of the
            // same name.
            switch (condition)
            {
                case Configuration.AlarmMacroCompareCondition.Less:
                    conditionType = Object.AnalogueInputConditionType.Less;
                    break;
                case Configuration.AlarmMacroCompareCondition.Greater:
                    conditionType = Object.AnalogueInputConditionType.Greater;
                    break;
                case Configuration.AlarmMacroCompareCondition.Equal:
                    conditionType = Object.AnalogueInputConditionType.Equal;
                    break;
            }

            // Always returns a defined value; the method never throws for unknown input.
            return conditionType;
        }

        /// <summary>
        ///     Sets the type of the reader action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="actionType">Type of the action.</param>
        private static void setReaderActionType(Object.ReaderAction action, Configuration.AlarmMacroAction actionType)
        {
            // Most reader actions come in pairs that share a category. The first member, On,
            // Enable or Granted, takes DownTransitions and the second takes UpTransitions, except
            // the Arm and KeypadFacilityCode pairs, where Off takes DownTransitions and On takes
            // UpTransitions.
            switch (actionType)
            {
                case Configuration.AlarmMacroAction.ReaderAntiPassbackControlEnable:
                    action.ReaderCategory = Object.ReaderActionCategory.AntiPassback;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderAntiPassbackControlDisable:
                    action.ReaderCategory = Object.ReaderActionCategory.AntiPassback;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderLockControlEnable:
                    action.ReaderCategory = Object.ReaderActionCategory.Lock;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderLockControlDisable:
                    action.ReaderCategory = Object.ReaderActionCategory.Lock;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderMomentaryLevelControlOn:
                    action.ReaderCategory = Object.ReaderActionCategory.Momentary;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderMomentaryLevelControlOff:
                    action.ReaderCategory = Object.ReaderActionCategory.Momentary;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderControlAccessGranted:
                    action.ReaderCategory = Object.ReaderActionCategory.AccessGranted;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                // Access denied is expressed as the AccessGranted category with the opposite
                // transition, not as a separate category.
                case Configuration.AlarmMacroAction.ReaderControlAccessDenied:
                    action.ReaderCategory = Object.ReaderActionCategory.AccessGranted;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderOfflineLevelControlOn:
                    action.ReaderCategory = Object.ReaderActionCategory.Offline;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderOfflineLevelControlOff:
                    action.ReaderCategory = Object.ReaderActionCategory.Offline;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderTimeLevelControlOn:
                    action.ReaderCategory = Object.ReaderActionCategory.Timed;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderTimeLevelControlOff:
                    action.ReaderCategory = Object.ReaderActionCategory.Timed;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                // The arm pair is ordered Off before On, and Off is the one given DownTransitions.
                case Configuration.AlarmMacroAction.ReaderArmControlOff:
                    action.ReaderCategory = Object.ReaderActionCategory.Armed;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderArmControlOn:
                    action.ReaderCategory = Object.ReaderActionCategory.Armed;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                // Like the arm pair, Off takes DownTransitions here and On takes UpTransitions.
                case Configuration.AlarmMacroAction.ReaderKeypadFacilityCodeControlOff:
                    action.ReaderCategory = Object.ReaderActionCategory.KeypadFacilityCode;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.ReaderKeypadFacilityCodeControlOn:
                    action.ReaderCategory = Object.ReaderActionCategory.KeypadFacilityCode;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                // The two pulse actions set only the category; no transition is chosen. Their
                // timing comes from setReaderActionValue, which treats both as timed commands.
                case Configuration.AlarmMacroAction.ReaderControlNumberOfNoHeldPulses:
                    action.ReaderCategory = Object.ReaderActionCategory.RequestToExit;
                    break;
                case Configuration.AlarmMacroAction.ReaderControlNumberOfHeldPulses:
                    action.ReaderCategory = Object.ReaderActionCategory.RequestToExitHeld;
                    break;
                // The reset and clear actions set neither category nor transition, only their own
                // flag or reset type, leaving the other properties at their defaults.
                case Configuration.AlarmMacroAction.ReaderResetPasscodeCount:
                    action.ResetType = Object.ReaderResetType.PasscodeCount;
                    break;
                case Configuration.AlarmMacroAction.ReaderSetLockOut:
                    action.ResetType = Object.ReaderResetType.LockOut;
                    break;
                case Configuration.AlarmMacroAction.ReaderClearPassbackStatus:
                    action.ClearPassbackStatus = true;
                    // Action codes not listed in this switch leave the reader action untouched.
                    break;
            }
        }

        /// <summary>
        ///     Sets the reader action value.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="actionType">Type of the action.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void setReaderActionValue(Object.ReaderAction action, Configuration.AlarmMacroAction actionType, Configuration.AlarmMacro binaryBlock)
        {
            // Every reader action takes the action value as its target id, including the reset and
            // clear actions that have no category.
            action.ObjectId = binaryBlock.ActionValue.Value;

            // if timed command then set up state
            if (actionType == Configuration.AlarmMacroAction.ReaderMomentaryLevelControlOn ||
                actionType == Configuration.AlarmMacroAction.ReaderControlAccessGranted ||
                actionType == Configuration.AlarmMacroAction.ReaderOfflineLevelControlOn ||
                actionType == Configuration.AlarmMacroAction.ReaderControlNumberOfNoHeldPulses ||
                actionType == Configuration.AlarmMacroAction.ReaderControlNumberOfHeldPulses)
            {
                // An activation time of zero means the state holds with Normal duration and
                // StateTime is never assigned.
                if (binaryBlock.ActivationTime == 0)
                {
                    // Only the five timed commands listed above reach this check; all other reader
                    // actions keep their existing duration settings.
                    action.StateDurationType = Object.DurationType.Normal;
                }
                else
                {
                    // A non-zero time makes the state Transitory, lasting StateTime before it
                    // reverts.
                    action.StateDurationType = Object.DurationType.Transitory;
                    // TimeInMinutes picks the unit. An ActivationTime of 5 gives a five-minute
                    // TimeSpan when the flag is set and a five-second TimeSpan otherwise.
                    if (binaryBlock.TimeInMinutes)
                        action.StateTime = new TimeSpan(0, binaryBlock.ActivationTime, 0);
                    else
                        action.StateTime = new TimeSpan(0, 0, binaryBlock.ActivationTime);
                }
            }
        }

        /// <summary>
        ///     Sets the type of the door action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="actionType">Type of the action.</param>
        private static void setDoorActionType(Object.DoorAction action, Configuration.AlarmMacroAction actionType)
        {
            // Isolation actions set only IsolatedStatus; lock-down and momentary actions set
            // category and transition instead, so one action never carries both.
            switch (actionType)
            {
                // Enable maps to Isolated and Disable to Deisolated; no transition is set for
                // either.
                case Configuration.AlarmMacroAction.DoorControlIsolateEnable:
                    action.IsolatedStatus = Object.IsolatedStatus.Isolated;
                    break;
                case Configuration.AlarmMacroAction.DoorControlIsolateDisable:
                    action.IsolatedStatus = Object.IsolatedStatus.Deisolated;
                    break;
                // In each pair the Secure or LevelOn member takes DownTransitions and the Unsecure
                // or LevelOff member takes UpTransitions.
                case Configuration.AlarmMacroAction.DoorControlLockDown_Secure:
                    action.DoorCategory = Object.DoorActionCategory.LockDown;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.DoorControlLockDown_Unsecure:
                    action.DoorCategory = Object.DoorActionCategory.LockDown;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                case Configuration.AlarmMacroAction.DoorControlLockDownAlarm_Secure:
                    action.DoorCategory = Object.DoorActionCategory.LockDownAlarm;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.DoorControlLockDownAlarm_Unsecure:
                    action.DoorCategory = Object.DoorActionCategory.LockDownAlarm;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    break;
                // Momentary door control follows the same down-for-on, up-for-off pattern as the
                // reader momentary actions.
                case Configuration.AlarmMacroAction.DoorControlMomentaryLevelOn:
                    action.DoorCategory = Object.DoorActionCategory.Momentary;
                    action.StatusTransition = Object.StatusConditionTransition.DownTransitions;
                    break;
                case Configuration.AlarmMacroAction.DoorControlMomentaryLevelOff:
                    action.DoorCategory = Object.DoorActionCategory.Momentary;
                    action.StatusTransition = Object.StatusConditionTransition.UpTransitions;
                    // Door action codes not listed here leave the action unchanged.
                    break;
            }
        }

        /// <summary>
        ///     Sets the door action value.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void setDoorActionValue(Object.DoorAction action, Configuration.AlarmMacro binaryBlock)
        {
            // The action value is copied as the door id without resolving it through the cache.
            action.ObjectId = binaryBlock.ActionValue.Value;
        }

        /// <summary>
        ///     Sets the counter action value.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="macroAction">The macro action.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void setCounterActionValue(Object.Counteraction action, Configuration.AlarmMacroAction macroAction, Configuration.AlarmMacro binaryBlock)
        {
            // Only ResetCounter is handled; any other action code leaves both ResetCounter and
            // ObjectId unset on the counter action.
            switch (macroAction)
            {
                case Configuration.AlarmMacroAction.ResetCounter:
                    action.ResetCounter = true;
                    // The target id is set only inside the handled case, so it is assigned
                    // together with the reset flag.
                    action.ObjectId = binaryBlock.ActionValue.Value;
                    break;
            }
        }

        /// <summary>
        ///     Sets the type of the card type action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="actionType">Type of the action.</param>
        private static void setCardTypeActionType(Object.CardTypeAction action, Configuration.AlarmMacroAction actionType)
        {
            // Card loan actions map onto card status: going on loan becomes a long check-out, and
            // returning becomes a check-in.
            switch (actionType)
            {
                case Configuration.AlarmMacroAction.OnLoanCard:
                    action.CardStatus = Object.CardStatusType.LongCheckOut;
                    break;
                case Configuration.AlarmMacroAction.ReturnFromLoanCard:
                    action.CardStatus = Object.CardStatusType.CheckIn;
                    // Any other action code leaves CardStatus at its existing value.
                    break;
            }
        }

        /// <summary>
        ///     Sets the card type action value.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void setCardTypeActionValue(Object.CardTypeAction action, Configuration.AlarmMacro binaryBlock)
        {
            // The action value is the target card-type id, copied unchanged.
            action.ObjectId = binaryBlock.ActionValue.Value;
        }

        /// <summary>
        ///     Sets the power supply condition.
        /// </summary>
        /// <param name="ruleCollection">The rule collection.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void setPowerSupplyCondition(Object.MacroRuleCollection ruleCollection, Configuration.AlarmMacro binaryBlock)
        {
            // The transition follows the shared NegateCondition convention used by every condition
            // builder in this class.
            Object.PowerSupplyCondition condition = new Object.PowerSupplyCondition
            {
                StatusTransition = binaryBlock.NegateCondition ? Object.StatusConditionTransition.UpTransitions : Object.StatusConditionTransition.DownTransitions
            };

            // A PointNumber of 0x100 sets AnyPowerSupply and leaves ObjectId unset; any other
            // number becomes the id of one specific supply.
            if (binaryBlock.PointNumber == 0x100)
                condition.AnyPowerSupply = true;
            else
                condition.ObjectId = binaryBlock.PointNumber;

            // Overload resolution on the condition type picks the power supply mapping, not the
            // vault one.
            setPointTypeAlarm(condition, binaryBlock.PointTypeAlarm);

            // The condition is appended whatever the alarm type was, even if the mapping below set
            // no status.
            ruleCollection.Add(condition);
        }

        /// <summary>
        ///     Sets the type of the point.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="type">The type.</param>
        private static void setPointTypeAlarm(Object.PowerSupplyCondition condition, Configuration.AlarmMacroPointTypeAlarm type)
        {
            // Each power supply alarm code maps to one PowerSupplyStatus value. Codes outside this
            // list, including vault codes, leave the status at its default.
            switch (type)
            {
                case Configuration.AlarmMacroPointTypeAlarm.PowerSupplyLowBattery:
                    condition.PowerSupplyStatus = Object.PowerSupplyStatus.LowBatteries;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.PowerSupplyMainBatteryFail:
                    condition.PowerSupplyStatus = Object.PowerSupplyStatus.MainBatteryFailure;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.PowerSupplyLowVoltage:
                    condition.PowerSupplyStatus = Object.PowerSupplyStatus.LowVoltage;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.PowerSupplyMainsFail:
                    condition.PowerSupplyStatus = Object.PowerSupplyStatus.MainSupplyFailed;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.PowerSupplyTamper:
                    condition.PowerSupplyStatus = Object.PowerSupplyStatus.Tamper;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.PowerSupplyMainsOn:
                    condition.PowerSupplyStatus = Object.PowerSupplyStatus.MainOn;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.PowerSupplyCPUFail:
                    condition.PowerSupplyStatus = Object.PowerSupplyStatus.CpuFail;
                    break;
            }
        }

        /// <summary>
        ///     Sets the power supply action value.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="macroAction">The macro action.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void setPowerSupplyActionValue(Object.PowerSupplyAction action, Configuration.AlarmMacroAction macroAction, Configuration.AlarmMacro binaryBlock)
        {
            // Only the load test request is handled; other codes leave PerformLoadTest and
            // ObjectId unchanged.
            switch (macroAction)
            {
                case Configuration.AlarmMacroAction.PowerSupplyLoadTestRequest:
                    action.PerformLoadTest = true;
                    action.ObjectId = binaryBlock.ActionValue.Value;
                    break;
            }
        }

        /// <summary>
        ///     Sets the vault condition.
        /// </summary>
        /// <param name="ruleCollection">The rule collection.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void setVaultCondition(Object.MacroRuleCollection ruleCollection, Configuration.AlarmMacro binaryBlock)
        {
            // Builds the vault condition with the same negation rule as the power supply
            // condition.
            Object.VaultCondition condition = new Object.VaultCondition
            {
                StatusTransition = binaryBlock.NegateCondition ? Object.StatusConditionTransition.UpTransitions : Object.StatusConditionTransition.DownTransitions
            };

            // 0x100 again selects every vault through AnyVault instead of one ObjectId, mirroring
            // the power supply builder.
            if (binaryBlock.PointNumber == 0x100)
                condition.AnyVault = true;
            else
                condition.ObjectId = binaryBlock.PointNumber;

            // Resolves to the VaultCondition overload of setPointTypeAlarm, so only vault alarm
            // codes have effect here.
            setPointTypeAlarm(condition, binaryBlock.PointTypeAlarm);

            // Appended unconditionally, matching the other condition builders.
            ruleCollection.Add(condition);
        }

        /// <summary>
        ///     Sets the type of the point.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="type">The type.</param>
        private static void setPointTypeAlarm(Object.VaultCondition condition, Configuration.AlarmMacroPointTypeAlarm type)
        {
            // Each vault alarm code maps to the matching VaultStatus. Codes not listed, such as
            // power supply codes, leave VaultStatus unchanged while the condition is still added
            // by the caller.
            switch (type)
            {
                case Configuration.AlarmMacroPointTypeAlarm.VaultOpen:
                    condition.VaultStatus = Object.VaultStatus.Open;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.VaultForcedOpen:
                    condition.VaultStatus = Object.VaultStatus.ForcedOpen;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.VaultInvalidSecure:
                    condition.VaultStatus = Object.VaultStatus.InvalidSecure;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.VaultSecure:
                    condition.VaultStatus = Object.VaultStatus.Secure;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.VaultSecureOverDue:
                    condition.VaultStatus = Object.VaultStatus.SecureOverdue;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.VaultOpenOverDue:
                    condition.VaultStatus = Object.VaultStatus.OpenOverdue;
                    break;
                case Configuration.AlarmMacroPointTypeAlarm.VaultMemoryTampered:
                    condition.VaultStatus = Object.VaultStatus.MemoryTampered;
                    break;
            }
        }
    }
}
