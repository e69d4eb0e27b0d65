using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.PortalManagement;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Macro = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Macro;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
	/// <summary>
	/// Translates AlarmMacro's between a 1.0.5.x OpenConfigurationObject and V1000 binary format.
	/// </summary>
	public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
	{
		#region Member Variables

		private readonly IConfigurationDataReader configurationReader;
		private bool useThirtyTwoAreas;

		#endregion

		/// <summary>
		/// Constructor for the Alarm Macro translator. Defines the configuration reader that should be used.
		/// </summary>
		/// <param name="configurationReader">The configuration reader that should be used.</param>
		public AlarmMacroTranslator(IConfigurationDataReader configurationReader)
		{
			this.configurationReader = configurationReader;
		}

		#region IConfigurationTranslator<ObjectBase> Members

		/// <summary>
		/// Converts the contents of a object into a versions of the object present in the Portal container, represented by a collection of ObjectBase objects inside the Portal dictionary.<br/>
		/// Since the opc object and Portal object are similar in structure, we go through the Opc object snippits by snippits, converting the logid Ids into Portal Ids as we go along.<br/>
		/// </summary>
		/// <param name="configuration">A Solrovia object.</param>
		/// <param name="objectCache">The object cache helper that is used to lookup or store Solrovia modules with respect to a Solrovia object.</param>
		public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
		{
			AlarmMacro opc = (AlarmMacro)configuration;

			//Set the operating mode
			useThirtyTwoAreas = opc.IsEnhancedMode;

			//Check if there is anything to do at all
			AlarmMacroType expressionType = opc.GetFirstExpression;

			// Macro addresses are numbered from 1 and increase by one for every macro this
			// translation produces, including split ones.
			int addr = 1;

			//Getting the relavent macro for this configuration
			Macro macro = getMacro(objectCache, addr++);

			//Define a local variable for storing extended expressions
			Collection<Macro> multipleMacro = new Collection<Macro>();
			bool extended = false;

			while (expressionType != AlarmMacroType.NoData)
			{
				//Check Run Continuously
				if (opc.RunContinuously)
					macro.Occurrence = MacroOccurrence.Continuous;
				else
					macro.Occurrence = MacroOccurrence.Once;

				//Getting the rules for this macro
				MacroRuleCollection rules = macro.Rules;

				//Getting next expression and add it to the macro
				setCondition(rules, opc, expressionType, objectCache);

				Macro next = null;

				//Special processing for multi conditions
				if (opc.ExpressionCondition == AlarmMacroCondition.Or)
				{
					extended = true;

					// Every condition joined by "or" to the next one gets a macro of its own in
					// multipleMacro. The inner loop ends only once an "and" closes the group,
					// which marks the point where actions follow.
					do
					{
						// This is read before GetNextExpression advances the cursor. A new macro
						// is created only when the expression just fetched was itself joined by
						// "or" to the previous one.
						bool createNewLocalMacro = opc.ExpressionCondition == AlarmMacroCondition.Or;

						expressionType = opc.GetNextExpression;

						if (createNewLocalMacro)
						{
							//Getting the relavent macro for this configuration
							next = new Macro();

							//Add new macro to the local collection
							multipleMacro.Add(next);

							if (opc.RunContinuously)
								next.Occurrence = MacroOccurrence.Continuous;
							else
								next.Occurrence = MacroOccurrence.Once;
						}

						//Getting the rules for this local macro
						setCondition(next.Rules, opc, expressionType, objectCache);
					}
					while (opc.ExpressionCondition != AlarmMacroCondition.And);
				}

				//Check if the next condition is an action
				//Only then do we have a valid piece of config to currently translrate into open config
				if (opc.ExpressionCondition == AlarmMacroCondition.And)
				{
					// Actions are attached only to the macro that holds the first condition of an
					// "or" group. The split macros below get copies of these same actions.
					setAction(rules, opc, objectCache);

					//Store the object in the cache
					macro.IsTranslatedObject = true;
					objectCache.StoreAlveVik(macro);

					//Hold the actions for this macro until all the macro condition
					//rules have been completed
					IList<MacroActionRule> actions = macro.Rules.Actions;

					//Get next macro
					macro = getMacro(objectCache, addr++);

					if (extended)
					{
						// Macros produced after an "or" split are blanked so they carry no name or
						// description copied from the cache entry.
						macro.ObjectName = string.Empty;
						macro.Description = string.Empty;
					}

					//If there are any multi conditions for this macro, we must
					//copy all the conditions and actions into the final macro
					foreach (Macro m in multipleMacro)
					{
						//Transfer the occurrence settings from the last macro
						macro.Occurrence = m.Occurrence;

						//Transfer the conditions to the final macro
						foreach (MacroConditionRule rule in m.Rules.Conditions)
							macro.Rules.Add(deepClone(rule));

						//Transfer the actions to the final macro
						foreach (MacroActionRule rule in actions)
							macro.Rules.Add(deepClone(rule));

						//Store the macro and get a new one
						macro.IsTranslatedObject = true;
						objectCache.StoreAlveVik(macro);
						// Each split macro takes the next address. Example: a first macro at
						// address 1 and two "or" branches fill addresses 2 and 3, and the
						// following expression starts at 4.
						macro = getMacro(objectCache, addr++);

						//Make sure that these fields are blanked out as
						//they can cause issues at Portal 2.0 manager level
						if (extended)
						{
							macro.ObjectName = string.Empty;
							macro.Description = string.Empty;
						}
					}

					//Clear the collection
					multipleMacro.Clear();
				}

				//Get the next expression
				expressionType = opc.GetNextExpression;
			}
		}

		/// <summary>
		/// Converts the contents of a Portal object into a version of the object present in the OPC, represented by a dictionary of open configuration with its corresponding TranslationDelta. <br/>
		/// Since the opc objects and Portal object are similar in structure, we go through the Portal object snippits by snippits, converting the portal Ids into opc Ids as we go along.<br/>
		/// </summary>
		/// <param name="configuration">A configuration object.</param>
		/// <returns>Returns a list of converted open configurations.</returns>
		/// <exception cref="ArgumentNullException">Thrown if the configuration is not a site.</exception>
		/// <exception cref="SolroviaException">Thrown if configurationReader is null.</exception>
		public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
		{
			Site site = configuration as Site;
			if (site == null)
				throw new ArgumentNullException("configuration");

			if (this.configurationReader == null)
				throw new SolroviaException("configurationReader is null");

			//Read in all the controllers so we can work out the operating mode
			DataTable dt = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);

			//The first controller in the site defines the operating mode
			Controller controller = (Controller)configurationReader.ReadConfigurationData((long)dt.Rows[0]["Id"]);
			useThirtyTwoAreas = (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.ThirtyTwoAreaMode);

			//Create the default alarm macro
			AlarmMacro opc = new AlarmMacro(useThirtyTwoAreas);

			//Read all the alarm macro
			DataTable configuration105X = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Macro);
			// Sorting by PhysicalId writes macros in address order, so the output does not depend
			// on database row order.
			configuration105X.DefaultView.Sort = "PhysicalId"; // this will sort the table view by macro address, so 105x->v1000->bootp generates the same output as v1000->bootp

			foreach (DataRowView dataRowView in configuration105X.DefaultView)
			{
				Macro macro = (Macro)configurationReader.ReadConfigurationData((long)dataRowView["Id"]);

				// Disabled macros produce nothing in the binary block.
				if (macro.Enabled == false)
					continue; //throw away disabled macros

				//Get the continuous occurrence
				if (macro.Occurrence == MacroOccurrence.Continuous)
					opc.RunContinuously = true;
				else
					opc.RunContinuously = false;

				//Getting the rules for this macro
				MacroRuleCollection rules = macro.Rules;

				// Actions are written only when at least one condition was written. Otherwise the
				// block would hold actions with no condition to trigger them.
				if (getCondition(opc, rules, site.SiteNumber))
					getAction(opc, rules);
			}

			//Create the return collection
			var regions = new List<ObjectBase> {opc};

			return new ReadOnlyCollection<ObjectBase>(regions);
		}

		#endregion

		#region Constants

		/// <summary>
		/// The voltage limits and the 0–255 Range are used by analogue scaling elsewhere in this
		/// class.
		/// </summary>
		private const float FiveVolts = 5.0f;
		private const float TenVolts = 10.0f;
		private const int Range = 255;

		#endregion

		#region Private Methods

		/// <summary>
		/// Checks whether the provided index within the conditions list is the last one.<br/> 
		/// This is determined by the following algorithm:<br/>
		/// - If the index is the last one then return true.<br/>
		/// - If the index is not the last one, then from the index position to the end of the list:<br/>
		/// - If it contains anything else other than time schedule/area condition then it is not the last one.<br/>
		/// - If it contains only time schedule/area condition then we can say it is the last one.<br/>
		/// </summary>
		/// <param name="index">The index of the object in the conditions list that needs to be evaluated.</param>
		/// <param name="conditions">The collection of conditions.</param>
		/// <returns>Returns true if the provided index is the last condition within the collection.</returns>
		private static bool isLastCondition(int index, IList<MacroConditionRule> conditions)
		{
			//If this is not the last one
			bool lastOne = index + 1 == conditions.Count;

			if (!lastOne)
			{
				// Reader conditions, area conditions and time schedules that are not tied to a disarmed area count
				// as qualifiers only. If every rule after the index is one of these, the current
				// rule is treated as the last real condition.
				bool isTimeScheduleAAreaOnly = true;

				//Now need to check if the other conditions are being used as qualifiers only
				for (int n = (index + 1); n < conditions.Count; n++)
				{
					MacroConditionRule rule = conditions[n];

					//Only Time Schedule needs to be checked, the rest is parked with their OpenAlveVikType
					if (rule.AlveVikType == OpenAlveVikType.TimeSchedule)
					{
						TimeScheduleCondition timeScheduleRule = (TimeScheduleCondition)rule;
						// A time schedule that is tied to an area condition (its order number, 0 for none) is a
						// real condition, so the rule at the index is not last.
						if (timeScheduleRule.TimeScheduleIdSpecified &&
						    timeScheduleRule.AreaCondition != 0)
						{
							isTimeScheduleAAreaOnly = false;
							break;
						}
					}
					else
					if (rule.AlveVikType != OpenAlveVikType.Reader &&
					    rule.AlveVikType != OpenAlveVikType.Area)
					{
						isTimeScheduleAAreaOnly = false;
						break;
					}
				}

				if (isTimeScheduleAAreaOnly)
					lastOne = true;
			}

			return lastOne;
		}
		
		#region Get Condition Methods

		/// <summary>
		/// Gets the conditions from the ruleCollection and uses add methods on the binaryBlock to add them into the binary structure.
		/// Every condition uses its own method to obtain the data requireed.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="ruleCollection">The rule collection to get the condition rules data from.</param>
		/// <param name="siteNumber">The site number for the area action (if required).</param>
		/// <returns>Returns true, if there is a valid condition in the rule collection.</returns>
		private bool getCondition(AlarmMacro binaryBlock, MacroRuleCollection ruleCollection, long siteNumber)
		{
			bool hasValidCondition = false;

			for (int index = 0; index < ruleCollection.Conditions.Count; index++)
			{
				MacroConditionRule rule = ruleCollection.Conditions[index];
				// lastOne decides whether the expression is closed with "and", which tells the
				// controller that actions come next.
				bool lastOne = isLastCondition(index, ruleCollection.Conditions);

				switch (rule.AlveVikType)
				{
					case OpenAlveVikType.Input:
						hasValidCondition = true;
						getInputCondition(binaryBlock, (InputCondition)rule, lastOne);
						break;
					case OpenAlveVikType.Output:
						hasValidCondition = true;
						getOutputCondition(binaryBlock, (OutputCondition)rule, lastOne);
						break;
					case OpenAlveVikType.Trigger:
						hasValidCondition = true;
						getTriggerCondition(binaryBlock, (TriggerCondition)rule, lastOne);
						break;
					case OpenAlveVikType.Timer:
						hasValidCondition = true;
						getTimerCondition(binaryBlock, (TimerCondition)rule, lastOne);
						break;
					case OpenAlveVikType.Area:
						// Area and time schedule conditions count only when their helper reports
						// that it wrote something. For example, a macro whose only conditions are
						// these two kinds can be rejected.
						if (getAreaCondition(binaryBlock, (AreaCondition)rule, lastOne, siteNumber))
							hasValidCondition = true;
						break;
					case OpenAlveVikType.TimeSchedule:
						if (getTimeScheduleCondition(binaryBlock, (TimeScheduleCondition)rule, lastOne, siteNumber))
							hasValidCondition = true;
						break;
					case OpenAlveVikType.Controller:
						hasValidCondition = true;
						getControllerCondition(binaryBlock, (ControllerCondition)rule, lastOne);
						break;
					case OpenAlveVikType.IODevice:
						hasValidCondition = true;
						getDeviceCondition(binaryBlock, (IODeviceCondition)rule, lastOne);
						break;
					case OpenAlveVikType.Keypad:
						hasValidCondition = true;
						getKeypadCondition(binaryBlock, (KeypadCondition)rule, lastOne);
						break;
					case OpenAlveVikType.Door:
						hasValidCondition = true;
						getDoorControllerCondition(binaryBlock, (DoorControllerCondition)rule, lastOne);
						break;
					case OpenAlveVikType.AnalogInput:
						hasValidCondition = true;
						getAnalogueInputCondition(binaryBlock, (AnalogueInputCondition)rule, lastOne);
						break;
					case OpenAlveVikType.NamedRange:
						hasValidCondition = true;
						getVaultCondition(binaryBlock, (VaultCondition)rule, lastOne);
						break;
					case OpenAlveVikType.UPS:
						hasValidCondition = true;
						getPowerSupplyCondition(binaryBlock, (PowerSupplyCondition)rule, lastOne);
						break;
					case OpenAlveVikType.Port:
						hasValidCondition = true;
						getPortCondition(binaryBlock, (PortCondition)rule, lastOne);
						break;
				}
			}

			return hasValidCondition;
		}

		#endregion

		#region Get Action Methods

		/// <summary>
		/// Gets the actions from the ruleCollection and uses add methods on the binaryBlock to add them into the binary structure.
		/// Every action uses its own method to obtain the data requireed.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="ruleCollection">The rule collection to get the action rules data from.</param>
		private void getAction(AlarmMacro binaryBlock, MacroRuleCollection ruleCollection)
		{
			for (int index = 0; index < ruleCollection.Actions.Count; index++)
			{
				MacroActionRule rule = ruleCollection.Actions[index];
				// Unlike conditions, actions have no qualifier rule, so only the final list
				// position counts as last. Action types not listed here are skipped without being
				// written.
				bool lastOne = (index + 1) == ruleCollection.Actions.Count;

				switch (rule.AlveVikType)
				{
					case OpenAlveVikType.Input:
						getInputAction(binaryBlock, (InputAction)rule, lastOne);
						break;
					case OpenAlveVikType.Output:
						getOutputAction(binaryBlock, (OutputAction)rule, lastOne);
						break;
					case OpenAlveVikType.Trigger:
						getTriggerAction(binaryBlock, (TriggerAction)rule, lastOne);
						break;
					case OpenAlveVikType.Timer:
						getTimerAction(binaryBlock, (TimerAction)rule, lastOne);
						break;
					case OpenAlveVikType.Area:
						getAreaAction(binaryBlock, (AreaAction)rule, lastOne);
						break;
					case OpenAlveVikType.Reader:
						getReaderAction(binaryBlock, (ReaderAction)rule, lastOne);
						break;
					case OpenAlveVikType.Alarm:
						getDoorAction(binaryBlock, (DoorAction)rule, lastOne);
						break;
					case OpenAlveVikType.Keypad:
						getKeypadAction(binaryBlock, (KeypadAction)rule, lastOne);
						break;
					case OpenAlveVikType.Counter:
						getCounterAction(binaryBlock, (Counteraction)rule, lastOne);
						break;
					case OpenAlveVikType.CardType:
						getCardTypeAction(binaryBlock, (CardTypeAction)rule, lastOne);
						break;
					case OpenAlveVikType.UPS:
						getPowerSupplyAction(binaryBlock, (PowerSupplyAction)rule, lastOne);
						break;
					case OpenAlveVikType.NamedRange:
						getVaultAction(binaryBlock, (VaultAction)rule, lastOne);
						break;
					case OpenAlveVikType.Port:
						getPortAction(binaryBlock, (PortAction)rule, lastOne);
						break;
					case OpenAlveVikType.Controller:
						getControllerAction(binaryBlock, (ControllerAction)rule, lastOne);
						break;
					case OpenAlveVikType.Lift:
						getElevatorAction(binaryBlock, (ElevatorAction)rule, lastOne);
						break;
					case OpenAlveVikType.Surveillance:
						getCameraAction(binaryBlock, (CameraAction)rule, lastOne);
						break;
					case OpenAlveVikType.IODevice:
						getDeviceAction(binaryBlock, (DeviceAction)rule, lastOne);
						break;
				}
			}
		}

		#endregion

		#region Conversion Methods

		/// <summary>
		/// Gets the equivalent controller broadcast type for the OPC enum.
		/// </summary>
		/// <param name="broadcastType">The OPC object to use.</param>
		/// <returns>Returns the equivalent controller broadcast type.</returns>
		private static ControllerBroadcastType getControllerBroadcastType(RemoteBroadcastType broadcastType)
		{
			// An unrecognised broadcast type falls back to Single.
			ControllerBroadcastType type = ControllerBroadcastType.Single;

			switch (broadcastType)
			{
				case RemoteBroadcastType.Single:
					type = ControllerBroadcastType.Single;
					break;
				case RemoteBroadcastType.Group:
					type = ControllerBroadcastType.Group;
					break;
				case RemoteBroadcastType.All:
					type = ControllerBroadcastType.All;
					break;
			}

			return type;
		}

		#endregion

		#region Add Action Methods

		/// <summary>
		/// Handles both the regular and the remote commands to add an action into the AlarmMacro.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="action">The action to use.</param>
		/// <param name="value">The value for the action.</param>
		/// <param name="moreActionToFollow">Defines whether there are more actions to follow.</param>
		/// <param name="remote">Defines whether it is a remote action or not.</param>
		/// <param name="broadcastType">The broadcast type to use for remote actions.</param>
		/// <param name="controller">The controller to use for remote actions.</param>
		private static void addAction(AlarmMacro binaryBlock, AlarmMacroAction action, int value, 
			bool moreActionToFollow, bool remote, RemoteBroadcastType? broadcastType, int controller)
		{
			if (remote)
			{
				// The cast requires broadcastType to have a value whenever remote is true. The
				// same holds for every add-action helper below.
				ControllerBroadcastType type = getControllerBroadcastType((RemoteBroadcastType)broadcastType);
				binaryBlock.AddActionRemoteCommand(action, value, type, controller, moreActionToFollow);
			}
			else
			{
				binaryBlock.AddAction(action, value, moreActionToFollow);
			}
		}

		/// <summary>
		/// Handles both the regular and the remote commands to add an action with a time into the AlarmMacro.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="action">The action to use.</param>
		/// <param name="value">The value for the action.</param>
		/// <param name="time">The time to use for the timed actions.</param>
		/// <param name="minutes">True if the time is in minutes, false if in seconds.</param>
		/// <param name="moreActionToFollow">Defines whether there are more actions to follow.</param>
		/// <param name="remote">Defines whether it is a remote action or not.</param>
		/// <param name="broadcastType">The broadcast type to use for remote actions.</param>
		/// <param name="controller">The controller to use for remote actions.</param>
		private static void addActionActivationTime(AlarmMacro binaryBlock, AlarmMacroAction action, int? value, int time, 
			bool minutes, bool moreActionToFollow, bool remote, RemoteBroadcastType? broadcastType, int controller)
		{
			if (remote)
			{
				ControllerBroadcastType type = getControllerBroadcastType((RemoteBroadcastType)broadcastType);
				binaryBlock.AddActionRemoteCommandActivationTime(action, value, time, minutes, type, controller, moreActionToFollow);
			}
			else
			{
				binaryBlock.AddActionActivationTime(action, value, time, minutes, moreActionToFollow);
			}
		}

		/// <summary>
		/// Handles both the regular and the remote commands to add an action in enhanced mode into the AlarmMacro.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="action">The action to use.</param>
		/// <param name="bitArray">The array of bits to use for the enhanced mode.</param>
		/// <param name="moreActionToFollow">Defines whether there are more actions to follow.</param>
		/// <param name="remote">Defines whether it is a remote action or not.</param>
		/// <param name="broadcastType">The broadcast type to use for remote actions.</param>
		/// <param name="controller">The controller to use for remote actions.</param>
		private static void addActionEnhancedMode(AlarmMacro binaryBlock, AlarmMacroAction action, BitArray bitArray, 
			bool moreActionToFollow, bool remote, RemoteBroadcastType? broadcastType, int controller)
		{
			if (remote)
			{
				ControllerBroadcastType type = getControllerBroadcastType((RemoteBroadcastType)broadcastType);
				binaryBlock.AddActionRemoteCommandEnhancedMode(action, bitArray, type, controller, moreActionToFollow);
			}
			else
			{
				binaryBlock.AddActionEnhancedMode(action, bitArray, moreActionToFollow);
			}
		}

		/// <summary>
		/// Handles both the regular and the remote commands to add an action to set a security level into the AlarmMacro.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="value">The value for the action.</param>
		/// <param name="securityLevel">The new security level to use.</param>
		/// <param name="moreActionToFollow">Defines whether there are more actions to follow.</param>
		/// <param name="remote">Defines whether it is a remote action or not.</param>
		/// <param name="broadcastType">The broadcast type to use for remote actions.</param>
		/// <param name="controller">The controller to use for remote actions.</param>
		private static void addActionSetSecurityLevel(AlarmMacro binaryBlock, int value, int securityLevel, 
			bool moreActionToFollow, bool remote, RemoteBroadcastType? broadcastType, int controller)
		{
			if (remote)
			{
				ControllerBroadcastType type = getControllerBroadcastType((RemoteBroadcastType)broadcastType);
				binaryBlock.AddActionRemoteCommandSetSecurityLevel(value, securityLevel, type, controller, moreActionToFollow);
			}
			else
			{
				binaryBlock.AddActionSetSecurityLevel(value, securityLevel, moreActionToFollow);
			}
		}

		/// <summary>
		/// Handles both the regular and the remote commands to add an action to preset a CCTV camera into the AlarmMacro.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="cctv">The CCTV camera to use.</param>
		/// <param name="preset">The preset number to use.</param>
		/// <param name="moreActionToFollow">Defines whether there are more actions to follow.</param>
		/// <param name="remote">Defines whether it is a remote action or not.</param>
		/// <param name="broadcastType">The broadcast type to use for remote actions.</param>
		/// <param name="controller">The controller to use for remote actions.</param>
		private static void addActionPresetCctv(AlarmMacro binaryBlock, int cctv, int preset,
			bool moreActionToFollow, bool remote, RemoteBroadcastType? broadcastType, int controller)
		{
			if (remote)
			{
				ControllerBroadcastType type = getControllerBroadcastType((RemoteBroadcastType)broadcastType);
				binaryBlock.AddActionRemoteCommandPresetCctv(cctv, preset, type, controller, moreActionToFollow);
			}
			else
			{
				binaryBlock.AddActionPresetCctv(cctv, preset, moreActionToFollow);
			}
		}

		#endregion

		#region Input

		/// <summary>
		/// Binds input condition inside the binary structure. Used by getCondition.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="condition">The IO condition to use.</param>
		/// <param name="lastOne">True if this is the last one of the conditions to get.</param>
		private void getInputCondition(AlarmMacro binaryBlock, InputCondition condition, bool lastOne)
		{
			//Do we have to look for the last condition or not
			AlarmMacroCondition addCondition = AlarmMacroCondition.NoCondition;
			bool normalOutput = false;

			// Without "and", the expression is written with no joining condition, and the next
			// condition continues the same group.
			if (lastOne)
				addCondition = AlarmMacroCondition.And;

			// NotOccurred is encoded by setting the inverted-output flag on the expression rather
			// than by a separate expression type.
			if (condition.StatusTransition == StatusConditionTransition.NotOccurred)
				normalOutput = true;

			if (condition.InputCategorySpecified)
			{
				if (condition.NotificationLevel == InputNotificationLevel.Normal)
					condition.InputCategory = condition.InputCategory | MainCategory.PriorityCopy;

				binaryBlock.AddExpression(AlarmMacroType.InCategory, condition.InputCategory, addCondition, normalOutput);
			}
			else
			{
				Input input = (Input)configurationReader.ReadConfigurationData(condition.ObjectId);

				if (condition.NotificationLevel == InputNotificationLevel.Normal)
				{
					binaryBlock.AddExpression(AlarmMacroType.InNormal, input.LogicalId, addCondition, normalOutput);
				}
				else if (condition.NotificationLevel == InputNotificationLevel.Alarm && 
					condition.StatusCondition == StatusCondition.Alarmed &&
					condition.StatusAlarmCondition == StatusAlarmCondition.Alarmed)
				{
					binaryBlock.AddExpression(AlarmMacroType.InAlarm, input.LogicalId, addCondition, normalOutput);
				}
				else if (condition.NotificationLevel == InputNotificationLevel.Alarm &&
					condition.StatusCondition == StatusCondition.Alarmed &&
					condition.StatusAlarmCondition != StatusAlarmCondition.Alarmed)
				{
					AlarmMacroPointTypeAlarm type = getPointTypeAlarm(condition.StatusAlarmCondition);
					binaryBlock.AddExpressionAdvanced(type, input.LogicalId, addCondition, normalOutput);
				}
				else if (condition.NotificationLevel == InputNotificationLevel.Alarm && 
					condition.StatusCondition != StatusCondition.Alarmed)
				{
					AlarmMacroPointTypeAlarm type = getPointTypeAlarm(condition.StatusCondition);
					binaryBlock.AddExpressionAdvanced(type, input.LogicalId, addCondition, normalOutput);
				}
			}
		}

		/// <summary>
		/// Binds input action inside the binary structure. Used by getAction.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="action">The IO action to use.</param>
		/// <param name="lastOne">True if this is the last one of the actions to get.</param>
		private void getInputAction(AlarmMacro binaryBlock, InputAction action, bool lastOne)
		{
			// A local action is the remote form with remote off, so the broadcast type and
			// controller are never used.
			getInputAction(binaryBlock, action, lastOne, false, null, 0);
		}

		/// <summary>
		/// Binds input action inside the binary structure. Used by getAction.
		/// </summary>
		/// <param name="binaryBlock">The binary block to add the data to.</param>
		/// <param name="action">The IO action to use.</param>
		/// <param name="lastOne">True if this is the last one of the actions to get.</param>
		/// <param name="remote">Defines whether it is a remote action or not.</param>
		/// <param name="type">The broadcast type to use for remote actions.</param>
		/// <param name="controller">The controller to use for remote actions.</param>
		private void getInputAction(AlarmMacro binaryBlock, InputAction action, bool lastOne,
			bool remote, RemoteBroadcastType? type, int controller)
		{
			if (action.InputCategorySpecified)
			{
				getInputActionCategorySpecified(binaryBlock, action, lastOne, remote, type, controller);
			}
			else
			{
				getInputActionCategoryNotSpecified(binaryBlock, action, lastOne, remote, type, controller);
			}
		}

		#endregion

		#endregion
	}
}
