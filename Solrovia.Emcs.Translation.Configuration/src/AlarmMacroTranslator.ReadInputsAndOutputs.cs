/*
 * Turns alarm-macro binary blocks into macro rule conditions and actions for the input, output and
 * related object types. getMacro finds an existing alarm macro by its 1-based position, or creates
 * a new one, and strips its old conditions and actions so new ones can be added. setCondition
 * picks a condition builder from the block's macro type and adds one condition to the rule
 * collection. The action helpers come in pairs: a *Type method sets what the action does, and a
 * *Value method then fills in its target. setOutputActionValue reads the StateValue written by
 * setOutputActionType, so the type step must run first.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using System.Collections;
using System.Linq;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
	public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
	{
	    /// <summary>
	    /// Returns the macro for 1-based position macroNumber among existing alarm macros sorted by
	    /// PhysicalId, with its old conditions and actions removed. If no such macro exists, it
	    /// returns a new one. Either way, PhysicalId is set to macroNumber.
	    /// </summary>
	    private static Macro getMacro(IObjectCache objectCache, int macroNumber)
		{
		    Macro macro = null;
			// Only macros whose rules pass isAlarmMacro count. Sorting by PhysicalId makes
			// positions stable, so macroNumber 2 picks the second-lowest PhysicalId.
			var macros = (from Macro m
			             in objectCache.GetAlveVikLookup(OpenAlveVikType.MACRO).Values
			             where isAlarmMacro(m.Rules)
			             orderby m.PhysicalId
			             select m).ToArray();

		    // A macroNumber above the count of alarm macros falls through, and a new macro is
		    // created below.
		    if (macros.Length != 0 && macroNumber <= macros.Length)
		    {
                macro = macros[macroNumber - 1];
                // Clears every listed condition type so the macro's old conditions don't survive
                // next to the ones added during this translation.
                removeCondition<InputCondition>(macro.Rules);
                removeCondition<OutputCondition>(macro.Rules);
                removeCondition<TriggerCondition>(macro.Rules);
                removeCondition<AreaCondition>(macro.Rules);
                removeCondition<TimerCondition>(macro.Rules);
                removeCondition<TimeScheduleCondition>(macro.Rules);
                removeCondition<ControllerCondition>(macro.Rules);
                removeCondition<DoorControllerCondition>(macro.Rules);
                removeCondition<IODeviceCondition>(macro.Rules);
                removeCondition<KeypadCondition>(macro.Rules);
                removeCondition<AnalogueInputCondition>(macro.Rules);
                removeCondition<VaultCondition>(macro.Rules);
                removeCondition<PowerSupplyCondition>(macro.Rules);
                removeCondition<PortCondition>(macro.Rules);

                // Clears every listed action type for the same reason, leaving the macro's rules
                // ready to be refilled.
                removeAction<TriggerAction>(macro.Rules);
                removeAction<InputAction>(macro.Rules);
                removeAction<OutputAction>(macro.Rules);
                removeAction<TimerAction>(macro.Rules);
                removeAction<AreaAction>(macro.Rules);
                removeAction<ReaderAction>(macro.Rules);
                removeAction<DoorAction>(macro.Rules);
                removeAction<KeypadAction>(macro.Rules);
                removeAction<Counteraction>(macro.Rules);
                removeAction<CardTypeAction>(macro.Rules);
                removeAction<PowerSupplyAction>(macro.Rules);
                removeAction<VaultAction>(macro.Rules);
                removeAction<PortAction>(macro.Rules);
                removeAction<ControllerAction>(macro.Rules);
                removeAction<ElevatorAction>(macro.Rules);
                removeAction<CameraAction>(macro.Rules);
                removeAction<DeviceAction>(macro.Rules);

		    }

		    // Reached when no alarm macros exist or macroNumber is past the end of the sorted
		    // list.
		    if (macro == null)
		    {
		        macro = new Macro();
		        // The new LogicalId is one past the highest existing macro key, for example keys
		        // {3, 7} give 8. With no macros at all it starts at 1.
		        macro.LogicalId = objectCache.GetAlveVikLookup(OpenAlveVikType.MACRO).Count > 0
		            ? objectCache.GetAlveVikLookup(OpenAlveVikType.MACRO).Keys.Max() + 1
		            : 1;
		        macro.ParentId = objectCache.RemoteAddress.NodeId;
		    }
            // Set on both paths, so a reused macro keeps the position it was found by.
            macro.PhysicalId = macroNumber;
		    return macro;
		}

		/// <summary>
		/// Adds at most one condition for the block. Macro types not listed here, and unmatched
		/// device or object types in the nested switches, add nothing.
		/// </summary>
		private static void setCondition(MacroRuleCollection ruleCollection, AlarmMacro binaryBlock, AlarmMacroType type, IObjectCache objectCache)
		{
			switch (type)
			{
			        case AlarmMacroType.INPUT_UNLOCKED:
                    case AlarmMacroType.INPUT_FROM_RED_TO_ALARM:
                    case AlarmMacroType.POINT:
					setInputCondition(ruleCollection, type, binaryBlock);
					break;
				case AlarmMacroType.SIREN:
					setOutputCondition(ruleCollection, binaryBlock);
					break;
				case AlarmMacroType.TRIGGER:
					setTriggerCondition(ruleCollection, binaryBlock, objectCache);
					break;
				case AlarmMacroType.TIMER_DISABLED:
				case AlarmMacroType.TIMER_ENABLES:
					setTimerCondition(ruleCollection, type, binaryBlock, objectCache);
					break;
				case AlarmMacroType.TIME_SCHEDULE_ENABLED:
					setTimeScheduleCondition(ruleCollection, binaryBlock);
					break;
				case AlarmMacroType.CONTROLLER:
				case AlarmMacroType.CONTROLLER_AUX1:
				case AlarmMacroType.CONTROLLER_AUX2:
					setControllerCondition(ruleCollection, type, binaryBlock);
					break;
				case AlarmMacroType.READER:
				case AlarmMacroType.DOOR:
                    // For READER and DOOR, the block's device type decides which builder runs. Any
                    // device type other than these three adds no condition.
                    switch (binaryBlock.DeviceType)
                    {
                        case AlarmMacroDeviceType.DOOR_CONTROLLER_PIO_PROX:
                            setDoorControllerCondition(ruleCollection, type, binaryBlock);
                            break;
                        case AlarmMacroDeviceType.DEVICE:
                            setDeviceCondition(ruleCollection, type, binaryBlock, objectCache);
                            break;
                        case AlarmMacroDeviceType.KEYPAD:
                            setKeypadCondition(ruleCollection, type, binaryBlock);
                            break;
                    }
                    break;
                       
				case AlarmMacroType.ANALOGUE_INPUT:
					setAnalogueInputCondition(ruleCollection, binaryBlock, objectCache);
					break;
                case AlarmMacroType.ADVANCED:
                    // For ADVANCED, the object type derived from the point-type alarm decides the
                    // builder. Only the six listed object types produce a condition.
                    switch (getObjectType(binaryBlock.PointTypeAlarm))
                    {
                        case OpenAlveVikType.INPUT:
                            setInputCondition(ruleCollection, type, binaryBlock);
                            break;
                        case OpenAlveVikType.VAULT:
                            setVaultCondition(ruleCollection, binaryBlock);
                            break;
                        case OpenAlveVikType.POWER_SUPPLY:
                            setPowerSupplyCondition(ruleCollection, binaryBlock);
                            break;
                        case OpenAlveVikType.DEVICE:
                            setDeviceCondition(ruleCollection, binaryBlock, objectCache);
                            break;
                        case OpenAlveVikType.AREA:
                            setAreaCondition(ruleCollection, binaryBlock, objectCache);
                            break;
                        case OpenAlveVikType.PORT:
                            setPortCondition(ruleCollection, binaryBlock);
                            break;
                    }
                    break;
			}
		}

		/// <summary>
		/// Builds one InputCondition. NegateCondition selects the transition direction: true gives
		/// inactive-to-active, and false gives active-to-inactive.
		/// </summary>
		private static void setInputCondition(MacroRuleCollection ruleCollection, AlarmMacroType type,
			AlarmMacro binaryBlock)
		{
			var condition = new InputCondition();
			condition.StatusTransition = binaryBlock.NegateCondition ? StatusConditionTransition.INACTIVE_TO_ACTIVE : StatusConditionTransition.ACTIVE_TO_INACTIVE;

			// This type matches by input category instead of by a single input number, so ObjectId
			// is left unset on this path.
			if (type == AlarmMacroType.INPUT_FROM_RED_TO_ALARM)
			{

				var inputCategory = (MainCategory) binaryBlock.ExpressionValue;

				// Bit 0x80 of the expression value marks a priority-level category. For example, a
				// value with 0x80 set becomes a PRIORITY condition, and the category is taken
				// after XOR with ALARM_TYPE_PRIORITY.
				if (((int) inputCategory & 0x80) != 0)
				{
					condition.NotificationLevel = InputNotificationLevel.PRIORITY;
					condition.InputCategory = inputCategory ^ MainCategory.ALARM_TYPE_PRIORITY;
				}
				else
				{
					condition.NotificationLevel = InputNotificationLevel.ALARM;
					condition.InputCategory = inputCategory;
				}
			}
			else
			{
				// Stays 0 for any type not handled below, so such a condition gets ObjectId 0.
				int inputNo = 0;
				switch (type)
				{
					case AlarmMacroType.INPUT_UNLOCKED:
						inputNo = (int) binaryBlock.ExpressionValue;
						condition.NotificationLevel = InputNotificationLevel.PRIORITY;
						break;

					case AlarmMacroType.POINT:
						inputNo = (int) binaryBlock.ExpressionValue;
						condition.NotificationLevel = InputNotificationLevel.ALARM;
						condition.StatusCondition = StatusCondition.SHORT_CIRCUIT;
						condition.StatusAlarmCondition = StatusAlarmCondition.ALARM;
						break;
					case AlarmMacroType.ADVANCED:
						// ADVANCED blocks carry the input in PointNumber instead of
						// ExpressionValue.
						inputNo = binaryBlock.PointNumber;
						setAdvancedMacro(condition, binaryBlock);
						break;
				}
				condition.ObjectId = inputNo;
			}

			ruleCollection.Add(condition);
		}

        /// <summary>
        /// Fills in the status fields for an ADVANCED input condition and always uses the ALARM
        /// notification level.
        /// </summary>
        private static void setAdvancedMacro(InputCondition condition, AlarmMacro binaryBlock)
        {
            // Runs first, so the short-circuit rule below is added on top of the alarm condition
            // set here. The listed point types set only StatusAlarmCondition there, so nothing set
            // there is overwritten.
            setPointTypeAlarm(condition, binaryBlock.PointTypeAlarm);
            condition.NotificationLevel = InputNotificationLevel.ALARM;
            switch (binaryBlock.PointTypeAlarm)
            {

                // For normal and supervised point types, the input must also be in short circuit.
                // The PIR, glass and IDS types keep the StatusCondition that setPointTypeAlarm
                // gave them.
                case AlarmMacroPointTypeAlarm.NORMAL:
                case AlarmMacroPointTypeAlarm.WITH_SUPERVISION:
                        case AlarmMacroPointTypeAlarm.SUPERVISED_WITH_PROBLEMS:
                case AlarmMacroPointTypeAlarm.SUPERVISED_SABATEUR:
                case AlarmMacroPointTypeAlarm.SUPERVISED_NO_PROBLEMS:
                case AlarmMacroPointTypeAlarm.SUPERVISED_STICK:
                        condition.StatusCondition = StatusCondition.SHORT_CIRCUIT;
                    break;
            }
        }

        /// <summary>
        /// Maps the point type onto the condition. The first six cases set StatusAlarmCondition,
        /// and the last four set StatusCondition. Any other type leaves both unchanged.
        /// </summary>
        private static void setPointTypeAlarm(InputCondition condition, AlarmMacroPointTypeAlarm type)
        {
            switch (type)
            {
                case AlarmMacroPointTypeAlarm.NORMAL:
                    condition.StatusAlarmCondition = StatusAlarmCondition.CONDITION;
                    break;
                case AlarmMacroPointTypeAlarm.SUPERVISED_SABATEUR:
                    condition.StatusAlarmCondition = StatusAlarmCondition.ANTI_MASKING;
                    break;
                case AlarmMacroPointTypeAlarm.WITH_SUPERVISION:
                    condition.StatusAlarmCondition = StatusAlarmCondition.TAMPER;
                    break;
                case AlarmMacroPointTypeAlarm.SUPERVISED_WITH_PROBLEMS:
                    condition.StatusAlarmCondition = StatusAlarmCondition.DISCONNECTED;
                    break;
                case AlarmMacroPointTypeAlarm.SUPERVISED_NO_PROBLEMS:
                    condition.StatusAlarmCondition = StatusAlarmCondition.MASKED;
                    break;
                case AlarmMacroPointTypeAlarm.SUPERVISED_STICK:
                    condition.StatusAlarmCondition = StatusAlarmCondition.STICKY;
                    break;
                case AlarmMacroPointTypeAlarm.DELAY_QUIET_PIR:
                    condition.StatusCondition = StatusCondition.OPEN_CIRCUIT;
                    break;
                case AlarmMacroPointTypeAlarm.GLASS_ALARM:
                    condition.StatusCondition = StatusCondition.GLASS_ALARM;
                    break;
                case AlarmMacroPointTypeAlarm.PIR:
                    condition.StatusCondition = StatusCondition.PIR;
                    break;
                case AlarmMacroPointTypeAlarm.NC_IDS_PLUS_EOL:
                    condition.StatusCondition = StatusCondition.IDS_PLUS;
                    break;
            }
        }


		/// <summary>
		/// Sets what an InputAction does. Category actions set both the category and the isolation
		/// state, with ISOLATE giving LOGOFF and RESTORE giving LOGON. Single-input actions set
		/// exactly one status field. Unlisted actions leave the action unchanged.
		/// </summary>
		private static void setInputActionType(InputAction action, AlarmMacroAction macroAction)
		{
			switch (macroAction)
			{
				case AlarmMacroAction.EXIT_ISOLATE:
					action.InputCategory = MainCategory.EXIT;
					action.IsolatedStatus = IsolatedStatus.LOGOFF;
					break;
				case AlarmMacroAction.EXIT_RESTORE:
					action.InputCategory = MainCategory.EXIT;
					action.IsolatedStatus = IsolatedStatus.LOGON;
					break;
				case AlarmMacroAction.DOOR_ISOLATE:
					action.InputCategory = MainCategory.DOOR;
					action.IsolatedStatus = IsolatedStatus.LOGOFF;
					break;
				case AlarmMacroAction.DOOR_RESTORE:
					action.InputCategory = MainCategory.DOOR;
					action.IsolatedStatus = IsolatedStatus.LOGON;
					break;
				case AlarmMacroAction.SUPPLY_FAILURE_ISOLATE:
					action.InputCategory = MainCategory.SUPPLY_FAILURE;
					action.IsolatedStatus = IsolatedStatus.LOGOFF;
					break;
				case AlarmMacroAction.SUPPLY_FAILURE_RESTORE:
					action.InputCategory = MainCategory.SUPPLY_FAILURE;
					action.IsolatedStatus = IsolatedStatus.LOGON;
					break;
				case AlarmMacroAction.SUPPLY_TROUBLE_ISOLATE:
					action.InputCategory = MainCategory.SUPPLY_TROUBLE;
					action.IsolatedStatus = IsolatedStatus.LOGOFF;
					break;
				case AlarmMacroAction.SUPPLY_TROUBLE_RESTORE:
					action.InputCategory = MainCategory.SUPPLY_TROUBLE;
					action.IsolatedStatus = IsolatedStatus.LOGON;
					break;
				case AlarmMacroAction.BURGLAN_AREA_ISOLATE:
					action.InputCategory = MainCategory.BURGLARY_AREA;
					action.IsolatedStatus = IsolatedStatus.LOGOFF;
					break;
				case AlarmMacroAction.BURGLAN_AREA_RESTORE:
					action.InputCategory = MainCategory.BURGLARY_AREA;
					action.IsolatedStatus = IsolatedStatus.LOGON;
					break;
				case AlarmMacroAction.INPUT_ISOLATE:
					action.IsolatedStatus = IsolatedStatus.LOGOFF;
					break;
				case AlarmMacroAction.INPUT_RESTORE:
					action.IsolatedStatus = IsolatedStatus.LOGON;
					break;
				case AlarmMacroAction.INPUT_DISABLED:
					action.DisabledStatus = DisabledStatus.DISABLED;
					break;
				case AlarmMacroAction.INPUT_ENABLED:
					action.DisabledStatus = DisabledStatus.ENABLED;
					break;
				case AlarmMacroAction.INPUT_ACTIVE:
					action.StateValue = StatusCondition.SHORT_CIRCUIT;
					break;
				case AlarmMacroAction.INPUT_INACTIVE:
					action.StateValue = StatusCondition.OPEN_CIRCUIT;
					break;
			}
		}

		/// <summary>
		/// Fills the target of an InputAction. Category actions get a list of area ids, and
		/// single-input actions get an ObjectId. It is an instance method because it reads the
		/// useThirtyTwoAreas field. remoteSite 0 means areas are looked up on the local site.
		/// </summary>
		private void setInputActionValue(InputAction action, AlarmMacroAction macroAction, AlarmMacro binaryBlock, IObjectCache objectCache, int remoteSite = 0)
		{
			switch (macroAction)
			{
				case AlarmMacroAction.EXIT_ISOLATE:
				case AlarmMacroAction.EXIT_RESTORE:
				case AlarmMacroAction.DOOR_ISOLATE:
				case AlarmMacroAction.DOOR_RESTORE:
				case AlarmMacroAction.SUPPLY_FAILURE_ISOLATE:
				case AlarmMacroAction.SUPPLY_FAILURE_RESTORE:
				case AlarmMacroAction.SUPPLY_TROUBLE_ISOLATE:
				case AlarmMacroAction.SUPPLY_TROUBLE_RESTORE:
				case AlarmMacroAction.BURGLAN_AREA_ISOLATE:
				case AlarmMacroAction.BURGLAN_AREA_RESTORE:
						// The area selection is a bitmask in which bit i stands for area i + 1.
						BitArray bitArr = null;
				        if (useThirtyTwoAreas)
				        {
				            bitArr = binaryBlock.ThirtyTwoAreas;
				        }else                                                   
				        {                                                      
				            // Without the 32-area flag, only the low byte of ActionValue is used,
				            // giving areas 1 to 8. For example, ActionValue 5 sets bits 0 and 2,
				            // which select areas 1 and 3. ActionValue must have a value here.
				            bitArr = new BitArray(new byte[] { (byte)binaryBlock.ActionValue.Value });
                        }                                                       
                        for (int i = 0; i < bitArr.Length; i++)
					{
						if (bitArr[i])
						{
						    int areaNo = i + 1;
                            // For a remote site, the area is found by LogicalId among that site's
                            // areas. Otherwise it is fetched by number from the local cache.
                            var area = remoteSite > 0
						        ? objectCache.GetAlveVikOfAnotherSite(remoteSite, OpenAlveVikType.AREA)
						            .Where(a => a.LogicalId == areaNo)
						            .FirstOrDefault() as Area
						        : objectCache.GetAlveVik(areaNo, OpenAlveVikType.AREA) as Area;
							// Bits that point to an area missing from the cache are skipped, so
							// the Areas list may hold fewer entries than there are set bits.
							if (area != null)
								action.Areas.Add(area.LogicalId);
						}
					}
					break;
				case AlarmMacroAction.INPUT_ISOLATE:
				case AlarmMacroAction.INPUT_RESTORE:
				case AlarmMacroAction.INPUT_DISABLED:
				case AlarmMacroAction.INPUT_ENABLED:
				case AlarmMacroAction.INPUT_ACTIVE:
				case AlarmMacroAction.INPUT_INACTIVE:
					// For single-input actions, the action value is the input number itself.
					action.ObjectId = binaryBlock.ActionValue.Value;
					break;
			}
		}


		/// <summary>
		/// Builds one OutputCondition for the output number in ExpressionValue, using the same
		/// negation rule as input conditions.
		/// </summary>
		private static void setOutputCondition(MacroRuleCollection ruleCollection, AlarmMacro binaryBlock)
		{
			var condition = new OutputCondition();
			condition.StatusTransition = binaryBlock.NegateCondition ? StatusConditionTransition.INACTIVE_TO_ACTIVE : StatusConditionTransition.ACTIVE_TO_INACTIVE;
			condition.ObjectId = (int) binaryBlock.ExpressionValue;
			ruleCollection.Add(condition);
		}

		/// <summary>
		/// Sets what an OutputAction does. Isolate and restore map to LOGOFF and LOGON, disable and
		/// enable set DisabledStatus, and active and inactive set StateValue. Unlisted actions
		/// leave the action unchanged.
		/// </summary>
		private static void setOutputActionType(OutputAction action, AlarmMacroAction macroAction)
		{

			switch (macroAction)
			{
				case AlarmMacroAction.OUTPUT_ISOLATE:
					action.IsolatedStatus = IsolatedStatus.LOGOFF;
					break;
				case AlarmMacroAction.OUTPUT_RESTORE:
					action.IsolatedStatus = IsolatedStatus.LOGON;
					break;
				case AlarmMacroAction.OUTPUT_DISABLED:
					action.DisabledStatus = DisabledStatus.DISABLED;
					break;
				case AlarmMacroAction.OUTPUT_ENABLED:
					action.DisabledStatus = DisabledStatus.ENABLED;
					break;
				case AlarmMacroAction.OUTPUT_ACTIVE:
					action.StateValue = StatusCondition.ACTIVE;
					break;
				case AlarmMacroAction.OUTPUT_INACTIVE:
					action.StateValue = StatusCondition.INACTIVE;
					break;
			}
		}
		/// <summary>
		/// Sets the target output and, for activation, how long the output stays on. It depends on
		/// StateValue already being set by setOutputActionType. ActionValue must have a value.
		/// </summary>
		private static void setOutputActionValue(OutputAction action, AlarmMacro binaryBlock)
		{
			action.ObjectId = binaryBlock.ActionValue.Value;
			// Only an ACTIVE state gets a duration. Other states keep their default duration
			// settings.
			if (action.StateValue == StatusCondition.ACTIVE)
			{
				// An activation time of 0 means the output stays active with no time limit.
				if (binaryBlock.ActivationTime == 0)
				{
					action.StateDurationType = DurationType.INFINITE;
				}
				else
				{
					action.StateDurationType = DurationType.TIMED;
					// The same number is read as minutes or seconds. For example, ActivationTime 5
					// gives 5 minutes when TimeInMinutes is true, and 5 seconds when it is false.
					if (binaryBlock.TimeInMinutes)
						action.StateTime = new TimeSpan(0, binaryBlock.ActivationTime, 0);
					else
						action.StateTime = new TimeSpan(0, 0, binaryBlock.ActivationTime);
				}
			}
		}
	}
}
