#region Using Directives

using Solrovia.Emcs.Translation.Encoding;
using System;
using System.Collections;
using MainCategory = Solrovia.Emcs.Translation.Zendenex.Configuration.MainCategory;

#endregion

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Handles the configuration of alarm macros.
	/// </summary>
	/// <remarks>
	/// Alarm macros are conditional command scripts which are activated by alarm events.
	/// Multiple commands can be chained together.
	/// </remarks>
	public sealed class AlarmMacro : ObjectBase
	{
		/// <summary>
		/// Value indicating the first extended command index.
		/// </summary>
		private const int ExtendedAction = 127;

		/// <summary>
		/// Size of the alarm macro configuration data in bytes.
		/// </summary>
		private const int DataSize = 2048;

		#region Variables

		/// <summary>
		/// Flag indicating whether the controller has 32 areas.
		/// </summary>
		private bool useThirtyTwoAreas;


		#region Addition variables

		/// <summary>
		/// Number of bytes added to the data array.
		/// </summary>
		private int bytesAdded = 0;

		#endregion

		#region Retrieve variables

		/// <summary>
		/// Stores the current index of the byte being read in the data array.
		/// </summary>
		private int retrieveIndex = 0;

		/// <summary>
		/// Indicates whether the run continuously flag is read from the next expression.
		/// </summary>
		private bool getRunCondition = true;

		#endregion

		#region Conditional variables

		/// <summary>
		/// Stores the index at which the current macro line starts.
		/// </summary>
		private int currentMacro = 0;

		#endregion

		#region Limiting expressions

		/// <summary>
		/// Indicates whether to keep running the macro.
		/// </summary>
		private bool runContinuously = false;

		#endregion

		#region Expression

		/// <summary>
		/// If the type of expression is AdvancedMacro: indicates the input, output, or state to check.
		/// </summary>
		private AlarmMacroPointTypeAlarm pointTypeAlarm;

		/// <summary>
		/// If the type of expression is AdvancedMacro: indicates the point number to check.
		/// </summary>
		private int pointNumber = 0;

		/// <summary>
		/// If the type of expression is TamperStatus or OfflineStatus: dictates the type of device.
		/// </summary>
		private AlarmMacroDeviceType deviceType;

		/// <summary>
		/// If the type of expression is TamperStatus or OfflineStatus: dictates the device address.
		/// </summary>
		private int deviceAddress = 0;

		/// <summary>
		/// If the type of expression is AnalogInput: indicates the input number.
		/// </summary>
		private int inputNumber = 0;

		/// <summary>
		/// If the type of expression is AnalogInput: indicates the comparison to be made.
		/// </summary>
		private AlarmMacroCompareCondition inputCompareCondition;

		/// <summary>
		/// If the type of expression is AnalogInput: indicates the level to be compared to.
		/// </summary>
		private int inputLevel = 0;

		/// <summary>
		/// Holds the value of the evaluated expression details.
		/// </summary>
		private object expressionValue;

		/// <summary>
		/// Represents the condition of the expression.
		/// </summary>
		private AlarmMacroCondition expressionCondition;

		/// <summary>
		/// Indicates whether to negate the expression.
		/// </summary>
		private bool negateCondition = false;

		#endregion

		#region Result

		/// <summary>
		/// If the action to be performed requires a value.
		/// </summary>
		private int? actionValue;

		/// <summary>
		/// Indicates whether another action is following.
		/// </summary>
		private bool moreActionToFollow = false;

		/// <summary>
		/// The activation time of the action.
		/// </summary>
		private int activationTime = 0;

		/// <summary>
		/// Indicates whether the activation time is in minutes.
		/// </summary>
		private bool timeInMinutes = false;

		/// <summary>
		/// The security level to be set.
		/// </summary>
		private int securityLevel = 0;

		/// <summary>
		/// The CCTV preset position.
		/// </summary>
		private int presetNumber = 0;

		/// <summary>
		/// If the action is send remote command: indicates the action should be executed on a local broadcast, a global broadcast, or one controller specific.
		/// </summary>
		private ControllerBroadcastType broadcastType;

		/// <summary>
		/// If the action is send remote command: indicates the controller address to target if broadcast mode is specific.
		/// </summary>
		private int controllerNumber = 0;

		/// <summary>
		/// If the action is send remote command: indicates the action to carryout on the target controller.
		/// </summary>
		private AlarmMacroAction remoteCommand;

		#endregion

		#region New Firmware

		/// <summary>
		/// The areas affected by the action when the controller has 32 areas.
		/// </summary>
		private System.Collections.BitArray thirtyTwoAreas;

		#endregion

		#endregion

		#region Field masks

		/// <summary>
		/// Masks of the fields packed into the macro bytes.
		/// </summary>
		private enum FieldMasks : int
		{
			MacroType = 0x0F,
			MacroCondition = 0x30,
			NegateCondition = 0x40,
			RunContinuously = 0x80,
			DevicePhysicalAddress = 0x3F,
			DeviceType = 0xC0,
			AnalogInputNumber = 0x3F,
			InputCompareCondition = 0xC0,
			Action = 0x7F,
			MoreAction = 0x80
		}

		#endregion

		#region Constructors and destructors

		/// <summary>
		/// Creates an instance of the <see cref="AlarmMacro"/> class.
		/// </summary>
		/// <param name="useThirtyTwoAreas"><b>True</b> to use thirty two areas.</param>
		public AlarmMacro(bool useThirtyTwoAreas)
			: this(new byte[DataSize], useThirtyTwoAreas)
		{
		}

		/// <summary>
		/// Creates an instance of the <see cref="AlarmMacro"/> class.
		/// </summary>
		/// <param name="configurationData">Array containing the configuration information.</param>
		/// <param name="useThirtyTwoAreas"><b>True</b> to use thirty two areas.</param>
		public AlarmMacro(byte[] configurationData, bool useThirtyTwoAreas)
			: base(ConfigurationType.AlarmMacro, 0, configurationData)
		{
			// The block must be exactly DataSize bytes, because all offsets assume the full
			// configuration area.
			if (configurationData == null)
				throw new System.ArgumentNullException("configurationData");
			if (configurationData.Length != DataSize)
				throw new System.ArgumentOutOfRangeException("configurationData", DataSize.ToString() + " bytes are expected");

			// This decides whether area actions carry a 32-area mask when read.
			this.useThirtyTwoAreas = useThirtyTwoAreas;
		}
		#endregion

		#region Configuration

		private Byte getField(int index)
		{
			return GetField(index);
		}

		private Byte getField(int index, FieldMasks mask)
		{
			return GetField(index, (byte)mask);
		}

		private Boolean getBoolField(int index, FieldMasks mask)
		{
			return GetBooleanField(index, (byte)mask);
		}

		private void setField(int index, Byte value)
		{
			SetField(index, value);
		}

		private void setField(int index, Byte value, FieldMasks mask)
		{
			SetField(index, value, (byte)mask);
		}

		private void setBoolField(int index, Boolean value, FieldMasks mask)
		{
			SetBooleanField(index, value, (byte)mask);
		}

		private void setBit(int index, bool value, int offset)
		{
			SetBit(index, value, offset);
		}

		/// <summary>
		/// Adds detail describing the expression.
		/// </summary>
		/// <param name="type">The type of expression to be evaluated.</param>
		/// <param name="value">The value to be use in the evaluation.</param>
		private void addExpressionValue(AlarmMacroType type, object value)
		{
			switch (type)
			{
				case AlarmMacroType.PseudoState:
				case AlarmMacroType.Input:
				case AlarmMacroType.Output:
				case AlarmMacroType.TimerExpired:
				case AlarmMacroType.TimerActivated:
				case AlarmMacroType.UnmaskedInput:
				case AlarmMacroType.TamperStatus:
				case AlarmMacroType.OfflineStatus:
				case AlarmMacroType.TimeZoneMacro:
					// Numeric expression values are 1-based and stored minus one, so value 1
					// becomes byte 0. value must be a boxed int.
					setField(bytesAdded++, (byte)((int)value - 1));
					break;
				// Status and category values are enum members stored as their raw codes, with no
				// offset.
				case AlarmMacroType.GraphicStatus:
					setField(bytesAdded++, (byte)(AlarmMacroGraphicStatus)value);
					break;
				case AlarmMacroType.NetworkStatus:
					setField(bytesAdded++, (byte)(AlarmMacroNetworkStatus)value);
					break;
				case AlarmMacroType.PanelStatus:
					setField(bytesAdded++, (byte)(AlarmMacroPanelStatus)value);
					break;
				case AlarmMacroType.InputCategory:
					setField(bytesAdded++, (byte)(MainCategory)value);
					break;
			}
		}

		/// <summary>
		/// Gets the value of the expression being evaluated.
		/// </summary>
		/// <param name="type">The type of expression being evaluated.</param>
		/// <returns>Boxed structure representing the detail of the expression.</returns>
		private object getExpressionValue(AlarmMacroType type)
		{
			// Analog, advanced and device expressions return null. Their detail is exposed through
			// dedicated properties instead.
			object value = null;

			switch (type)
			{
				case AlarmMacroType.PseudoState:
				case AlarmMacroType.Input:
				case AlarmMacroType.Output:
				case AlarmMacroType.TimerExpired:
				case AlarmMacroType.TimerActivated:
				case AlarmMacroType.UnmaskedInput:
				case AlarmMacroType.TimeZoneMacro:
					// These expression values are stored minus one, so 1 is added back to give the
					// 1-based number.
					value = getField(retrieveIndex++) + 1;
					break;
				case AlarmMacroType.GraphicStatus:
					value = (AlarmMacroGraphicStatus)getField(retrieveIndex++);
					break;
				case AlarmMacroType.NetworkStatus:
					value = (AlarmMacroNetworkStatus)getField(retrieveIndex++);
					break;
				case AlarmMacroType.PanelStatus:
					value = (AlarmMacroPanelStatus)getField(retrieveIndex++);
					break;
				case AlarmMacroType.InputCategory:
					value = (MainCategory)getField(retrieveIndex++);
					break;
				case AlarmMacroType.AnalogInput:
					getAnalogInputValues();
					break;
				case AlarmMacroType.AdvancedMacro:
					getAdvancedValues();
					break;
				case AlarmMacroType.TamperStatus:
				case AlarmMacroType.OfflineStatus:
					// One byte carries both fields: device type in the top two bits and address
					// minus one in the low six. The address range 1-64 therefore fits exactly.
					// Example: address 64 is stored as 0x3F.
					deviceType = (AlarmMacroDeviceType)getField(retrieveIndex, FieldMasks.DeviceType);
					deviceAddress = getField(retrieveIndex, FieldMasks.DevicePhysicalAddress) + 1;
					// Both masks read the same byte, so the index advances only once.
					retrieveIndex++;
					break;
			}

			return value;
		}

		/// <summary>
		/// Retrieves information describing an expression to evaluate an analog input value.
		/// </summary>
		private void getAnalogInputValues()
		{
			// Analog inputs reuse the device masks: input number in the low six bits, compare
			// condition in the top two. The level is in the following byte.
			inputNumber = getField(retrieveIndex, FieldMasks.DevicePhysicalAddress) + 1;
			inputCompareCondition = (AlarmMacroCompareCondition)getField(retrieveIndex++, FieldMasks.DeviceType);
			// Levels 1-256 are stored as 0-255.
			inputLevel = getField(retrieveIndex++) + 1;
		}

		/// <summary>
		/// Retrieves information describing an advanced expression.
		/// </summary>
		private void getAdvancedValues()
		{
			pointTypeAlarm = (AlarmMacroPointTypeAlarm)getField(retrieveIndex++);
			// Point numbers 1-256 are stored as 0-255.
			pointNumber = getField(retrieveIndex++) + 1;
		}

		/// <summary>
		/// Retrieves activation time information.
		/// </summary>
		private void getActivationTimeValues()
		{
			// This is reset first so a value from an earlier action never carries over.
			timeInMinutes = false;
			activationTime = getField(retrieveIndex++);
			// Bit 7 of the time byte flags minutes, and the low seven bits hold the time, so 0 to
			// 127. Example: 0x85 means 5 minutes, and 0x05 means 5 in the other unit.
			if (BytePacker.IsBitSet((byte)activationTime, Bitmasks.Bit7))
			{
				timeInMinutes = true;
				activationTime = BytePacker.ResetBit((byte)activationTime, Bitmasks.Bit7);
			}
		}

		/// <summary>
		/// Retrieves CCTV preset information.
		/// </summary>
		private void getCctvPresetValues()
		{
			// The CCTV number and preset are both stored 1-based minus one, matching
			// AddActionPresetCctv.
			actionValue = getField(retrieveIndex++) + 1;
			presetNumber = getField(retrieveIndex++) + 1;
		}

		/// <summary>
		/// Retrieves information describing a remote peer RTU command.
		/// </summary>
		private void getRemoteCommandValues()
		{
			// The controller target is a 16-bit big-endian value. 0 means local broadcast, 0xFFFF
			// means global broadcast, and anything else is a controller address. Example: bytes
			// 0x01,0x2C give controller 300.
			int controller = getField(retrieveIndex++) << 8;
			controller |= getField(retrieveIndex++);

			if (controller == 0)
			{
				broadcastType = ControllerBroadcastType.LocalBroadcast;
			}
			else if (controller == 0xFFFF)
			{
				broadcastType = ControllerBroadcastType.GlobalBroadcast;
			}
			else
			{
				// controllerNumber is updated only for specific targets. For broadcasts it keeps
				// its previous value.
				broadcastType = ControllerBroadcastType.ControllerSpecific;
				controllerNumber = controller;
			}

			remoteCommand = (AlarmMacroAction)getField(retrieveIndex++);
			// The same 127 escape as for local actions applies to the remote command code.
			if ((int)remoteCommand == ExtendedAction)
				remoteCommand = (AlarmMacroAction)(getField(retrieveIndex++) + ExtendedAction);

			// The decoding of the remote command mirrors getActionValues. Fields are read in the
			// same order as addRemoteController and the remote Add methods write them.
			switch (remoteCommand)
			{
				case AlarmMacroAction.SetTimer1:
				case AlarmMacroAction.SetTimer2:
				case AlarmMacroAction.SetTimer3:
				case AlarmMacroAction.SetTimer4:
				case AlarmMacroAction.SetTimer5:
				case AlarmMacroAction.SetTimer6:
				case AlarmMacroAction.SetTimer7:
				case AlarmMacroAction.SetTimer8:
				case AlarmMacroAction.SetTimer9:
				case AlarmMacroAction.SetTimer10:
				case AlarmMacroAction.RemotePeerRtuCommand:
				case AlarmMacroAction.MoveToPresetPosition:
					actionValue = null;
					break;
				case AlarmMacroAction.InhibitZoneFromSending:
				case AlarmMacroAction.AllowZone:
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.DeactivateOutput:
				case AlarmMacroAction.ActivateCctvOutput:
				case AlarmMacroAction.DeactivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.SetPseudoStateToFalse:
				case AlarmMacroAction.ForceSetAlarmInput:
				case AlarmMacroAction.ForceResetAlarmInput:
				case AlarmMacroAction.LockoutKeypad:
				case AlarmMacroAction.ResetLockoutKeypad:
				case AlarmMacroAction.StartKeypadSonalert:
				case AlarmMacroAction.StopKeypadSonalert:
				case AlarmMacroAction.LockReader:
				case AlarmMacroAction.UnlockReader:
				case AlarmMacroAction.AccessReader:
				case AlarmMacroAction.RestoreReader:
				case AlarmMacroAction.DisableEgress:
				case AlarmMacroAction.DisableContact:
				case AlarmMacroAction.EnableEgress:
				case AlarmMacroAction.EnableContact:
				case AlarmMacroAction.ResetPassback:
				case AlarmMacroAction.ResetAreaCounts:
				case AlarmMacroAction.InhibitOutput:
				case AlarmMacroAction.AllowOutput:
				case AlarmMacroAction.InhibitCctvOutput:
				case AlarmMacroAction.AllowCctvOutput:
				case AlarmMacroAction.SendDialAlarmsImmediately:
				case AlarmMacroAction.AccessFloors:
				case AlarmMacroAction.SetLocalCctvOutput:
				case AlarmMacroAction.ResetLocalCctvOutput:
				case AlarmMacroAction.WriteCctvDataToDisk:
				case AlarmMacroAction.StopWriteCctvDataToDisk:
				case AlarmMacroAction.CaptureCctvDataEvent:
				case AlarmMacroAction.ResetReaderLatchedAlarms:
				case AlarmMacroAction.ActivateReaderBuzzer:
				case AlarmMacroAction.DeactivateReaderBuzzer:
				case AlarmMacroAction.ActivateReaderValidLed:
				case AlarmMacroAction.DeactivateReaderValidLed:
				case AlarmMacroAction.ActivateReaderInvalidLed:
				case AlarmMacroAction.DeactivateReaderInvalidLed:
				case AlarmMacroAction.IsolateInputPoint:
				case AlarmMacroAction.DeisolateInputPoint:
				case AlarmMacroAction.IsolateOutputPoint:
				case AlarmMacroAction.DeisolateOutputPoint:
				case AlarmMacroAction.IsolateDoorPoints:
				case AlarmMacroAction.DeisolateDoorPoints:
				case AlarmMacroAction.EnablePassbackOnReader:
				case AlarmMacroAction.DisablePassbackOnReader:
				case AlarmMacroAction.BlockCardType:
				case AlarmMacroAction.UnblockCardType:
				case AlarmMacroAction.ForceInterlockDoor:
				case AlarmMacroAction.ForceResetInterlockDoor:
				case AlarmMacroAction.SetSecurityLevel:
				case AlarmMacroAction.SetReaderToSystemId:
				case AlarmMacroAction.ResetReaderToSystemId:
				case AlarmMacroAction.EnableTimeZoneOverrideForReader:
				case AlarmMacroAction.DisableTimeZoneOverrideForReader:
				case AlarmMacroAction.ClearDailyPassback:
				case AlarmMacroAction.ResetPulseCounterValue:
				case AlarmMacroAction.PerformBatteryTest:
				case AlarmMacroAction.AccessControlPinOverride:
				case AlarmMacroAction.ExtendReaderAccess:
				case AlarmMacroAction.SetVaultControllerWaitTime:
				case AlarmMacroAction.ResetVaultControllerWaitTime:
				case AlarmMacroAction.PortTest:
				case AlarmMacroAction.ActivateListenDevice:
				case AlarmMacroAction.ActivateVaultInterlock:
				case AlarmMacroAction.DeactivateVaultInterlock:
				case AlarmMacroAction.StartVaultTimer:
				case AlarmMacroAction.AbortVaultTimer:
				case AlarmMacroAction.PauseTrigger:
				case AlarmMacroAction.ResumeTrigger:
				case AlarmMacroAction.RemoveLockerDelay:
				case AlarmMacroAction.BlockLocker:
				case AlarmMacroAction.UnblockLocker:
				case AlarmMacroAction.BeginOpeningLocker:
					actionValue = getField(retrieveIndex++) + 1;
					break;
				default:
					actionValue = getField(retrieveIndex++);
					break;
			}

			switch (remoteCommand)
			{
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.ActivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.SetTimer1:
				case AlarmMacroAction.SetTimer2:
				case AlarmMacroAction.SetTimer3:
				case AlarmMacroAction.SetTimer4:
				case AlarmMacroAction.SetTimer5:
				case AlarmMacroAction.SetTimer6:
				case AlarmMacroAction.SetTimer7:
				case AlarmMacroAction.SetTimer8:
				case AlarmMacroAction.SetTimer9:
				case AlarmMacroAction.SetTimer10:
				case AlarmMacroAction.AccessFloors:
				case AlarmMacroAction.SetLocalCctvOutput:
				case AlarmMacroAction.WriteCctvDataToDisk:
				case AlarmMacroAction.ActivateReaderBuzzer:
				case AlarmMacroAction.ActivateReaderValidLed:
				case AlarmMacroAction.ActivateReaderInvalidLed:
				case AlarmMacroAction.AccessControlPinOverride:
				case AlarmMacroAction.ExtendReaderAccess:
				case AlarmMacroAction.SetVaultControllerWaitTime:
				case AlarmMacroAction.ActivateVaultInterlock:
				case AlarmMacroAction.ForceBlockReaderIn:
				case AlarmMacroAction.ForceBlockReaderOut:
				case AlarmMacroAction.ForceCardPlusPinReaderIn:
				case AlarmMacroAction.ForceCardPlusPinReaderOut:
				case AlarmMacroAction.ForceCardOnlyReaderIn:
				case AlarmMacroAction.ForceCardOnlyReaderOut:
				case AlarmMacroAction.ForceGinReaderIn:
				case AlarmMacroAction.ForceGinReaderOut:
				case AlarmMacroAction.ForceUnlockReaderIn:
				case AlarmMacroAction.ForceUnlockReaderOut:
				case AlarmMacroAction.ForceEgressReaderIn:
				case AlarmMacroAction.ForceEgressReaderOut:
				case AlarmMacroAction.DoorAccess:
				case AlarmMacroAction.DoorAccessExtended:
				case AlarmMacroAction.SpareOutputActivateInReader:
				case AlarmMacroAction.SpareOutputActivateOutReader:
				case AlarmMacroAction.EnableAlarms:
				case AlarmMacroAction.EnableEgressOnDoor:
				case AlarmMacroAction.EnableInterlock:
					getActivationTimeValues();
					break;
				case AlarmMacroAction.SetSecurityLevel:
					securityLevel = getField(retrieveIndex++);
					break;
				case AlarmMacroAction.MoveToPresetPosition:
					getCctvPresetValues();
					break;
				// Reached only through a nested remote command. It decodes a further controller
				// header in place.
				case AlarmMacroAction.RemotePeerRtuCommand:
					getRemoteCommandValues();
					break;
				case AlarmMacroAction.StartLiveTransmissionCctv:
					retrieveIndex++;
					break;
			}

			// The mask is read here only when the controller has 32 areas, the same as for local
			// actions.
			if (useThirtyTwoAreas)
			{
				switch (remoteCommand)
				{
					case AlarmMacroAction.ModeChangeToNight:
					case AlarmMacroAction.ModeChangeToDay:
					case AlarmMacroAction.ModeChangeToRestricted:
					case AlarmMacroAction.CleanerEntry:
					case AlarmMacroAction.CleanerExit:
					case AlarmMacroAction.AtmEntry:
					case AlarmMacroAction.AtmExit:
					case AlarmMacroAction.GuardEntry:
					case AlarmMacroAction.GuardExit:
					case AlarmMacroAction.Auxiliary1Entry:
					case AlarmMacroAction.Auxiliary1Exit:
					case AlarmMacroAction.Auxiliary2Entry:
					case AlarmMacroAction.Auxiliary2Exit:
					case AlarmMacroAction.ModeChangeToEngineering:
					case AlarmMacroAction.ResetInputsAndOutputs:
					case AlarmMacroAction.IsolatePirs:
					case AlarmMacroAction.DeisolatePirs:
					case AlarmMacroAction.IsolatePerimeterPirs:
					case AlarmMacroAction.DeisolatePerimeterPirs:
					case AlarmMacroAction.IsolatePerimeter:
					case AlarmMacroAction.DeisolatePerimeter:
					case AlarmMacroAction.IsolateVibration:
					case AlarmMacroAction.DeisolateVibration:
					case AlarmMacroAction.IsolateVault:
					case AlarmMacroAction.DeisolateVault:
					case AlarmMacroAction.StartLiveTransmissionCctv:
					case AlarmMacroAction.StartExitTimer:
					case AlarmMacroAction.StopExitTimer:
					case AlarmMacroAction.SelectLateWorkOnArea:
					case AlarmMacroAction.DisableAlarmConfirmation:
					case AlarmMacroAction.EnableAlarmConfirmation:
					case AlarmMacroAction.TestMode:
					case AlarmMacroAction.PerformSelfTest:
					case AlarmMacroAction.ForceModeToNight:
						getAreasEnhancedMode();
						break;
				}
			}
		}

		/// <summary>
		/// Adds a remote controller command.
		/// </summary>
		/// <param name="moreActionsToFollow">True if more actions to follow.</param>
		/// <param name="command">The alarm macro action.</param>
		/// <param name="type">The controller broadcast type.</param>
		/// <param name="controller">The controller to broadcast to.</param>
		private void addRemoteController(bool moreActionsToFollow, AlarmMacroAction command, ControllerBroadcastType type, int controller)
		{
			// A remote command is wrapped in a RemotePeerRtuCommand action byte. That byte carries
			// the more-actions flag, then the 16-bit target, then the command code.
			setField(bytesAdded, (byte)AlarmMacroAction.RemotePeerRtuCommand, FieldMasks.Action);
			setBoolField(bytesAdded++, moreActionsToFollow, FieldMasks.RunContinuously);

			switch (type)
			{
				// 0x0000 and 0xFFFF are reserved for the broadcasts, which is how the reader tells
				// them from a specific address.
				case ControllerBroadcastType.LocalBroadcast:
					setField(bytesAdded++, (byte)0);
					setField(bytesAdded++, (byte)0);
					break;
				case ControllerBroadcastType.GlobalBroadcast:
					setField(bytesAdded++, (byte)0xFF);
					setField(bytesAdded++, (byte)0xFF);
					break;
				case ControllerBroadcastType.ControllerSpecific:
					// The high byte is written first (big-endian), matching the reader.
					setField(bytesAdded++, (byte)(controller >> 8));
					setField(bytesAdded++, (byte)(controller & 0xFF));
					break;
			}

			// Codes of 127 and above use the escape byte plus the offset, like local actions.
			if ((int)command >= ExtendedAction)
			{
				setField(bytesAdded++, (byte)ExtendedAction);
				setField(bytesAdded++, (byte)((int)command - ExtendedAction));
			}
			else
			{
				setField(bytesAdded++, (byte)command);
			}
		}

		/// <summary>
		/// Gets the action values.
		/// </summary>
		/// <param name="action">The action performed.</param>
		private void getActionValues(AlarmMacroAction action)
		{
			// The first switch reads the single value byte that every action except timers, remote
			// commands and preset moves carries. The listed actions are stored 1-based on write,
			// so 1 is added back. Example: stored 4 gives 5.
			switch (action)
			{
				case AlarmMacroAction.SetTimer1:
				case AlarmMacroAction.SetTimer2:
				case AlarmMacroAction.SetTimer3:
				case AlarmMacroAction.SetTimer4:
				case AlarmMacroAction.SetTimer5:
				case AlarmMacroAction.SetTimer6:
				case AlarmMacroAction.SetTimer7:
				case AlarmMacroAction.SetTimer8:
				case AlarmMacroAction.SetTimer9:
				case AlarmMacroAction.SetTimer10:
				case AlarmMacroAction.RemotePeerRtuCommand:
				case AlarmMacroAction.MoveToPresetPosition:
					actionValue = null;
					break;
				case AlarmMacroAction.InhibitZoneFromSending:
				case AlarmMacroAction.AllowZone:
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.DeactivateOutput:
				case AlarmMacroAction.ActivateCctvOutput:
				case AlarmMacroAction.DeactivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.SetPseudoStateToFalse:
				case AlarmMacroAction.ForceSetAlarmInput:
				case AlarmMacroAction.ForceResetAlarmInput:
				case AlarmMacroAction.LockoutKeypad:
				case AlarmMacroAction.ResetLockoutKeypad:
				case AlarmMacroAction.StartKeypadSonalert:
				case AlarmMacroAction.StopKeypadSonalert:
				case AlarmMacroAction.LockReader:
				case AlarmMacroAction.UnlockReader:
				case AlarmMacroAction.AccessReader:
				case AlarmMacroAction.RestoreReader:
				case AlarmMacroAction.DisableEgress:
				case AlarmMacroAction.DisableContact:
				case AlarmMacroAction.EnableEgress:
				case AlarmMacroAction.EnableContact:
				case AlarmMacroAction.ResetPassback:
				case AlarmMacroAction.ResetAreaCounts:
				case AlarmMacroAction.InhibitOutput:
				case AlarmMacroAction.AllowOutput:
				case AlarmMacroAction.InhibitCctvOutput:
				case AlarmMacroAction.AllowCctvOutput:
				case AlarmMacroAction.SendDialAlarmsImmediately:
				case AlarmMacroAction.AccessFloors:
				case AlarmMacroAction.SetLocalCctvOutput:
				case AlarmMacroAction.ResetLocalCctvOutput:
				case AlarmMacroAction.WriteCctvDataToDisk:
				case AlarmMacroAction.StopWriteCctvDataToDisk:
				case AlarmMacroAction.CaptureCctvDataEvent:
				case AlarmMacroAction.ResetReaderLatchedAlarms:
				case AlarmMacroAction.ActivateReaderBuzzer:
				case AlarmMacroAction.DeactivateReaderBuzzer:
				case AlarmMacroAction.ActivateReaderValidLed:
				case AlarmMacroAction.DeactivateReaderValidLed:
				case AlarmMacroAction.ActivateReaderInvalidLed:
				case AlarmMacroAction.DeactivateReaderInvalidLed:
				case AlarmMacroAction.IsolateInputPoint:
				case AlarmMacroAction.DeisolateInputPoint:
				case AlarmMacroAction.IsolateOutputPoint:
				case AlarmMacroAction.DeisolateOutputPoint:
				case AlarmMacroAction.IsolateDoorPoints:
				case AlarmMacroAction.DeisolateDoorPoints:
				case AlarmMacroAction.EnablePassbackOnReader:
				case AlarmMacroAction.DisablePassbackOnReader:
				case AlarmMacroAction.BlockCardType:
				case AlarmMacroAction.UnblockCardType:
				case AlarmMacroAction.ForceInterlockDoor:
				case AlarmMacroAction.ForceResetInterlockDoor:
				case AlarmMacroAction.SetSecurityLevel:
				case AlarmMacroAction.SetReaderToSystemId:
				case AlarmMacroAction.ResetReaderToSystemId:
				case AlarmMacroAction.EnableTimeZoneOverrideForReader:
				case AlarmMacroAction.DisableTimeZoneOverrideForReader:
				case AlarmMacroAction.ClearDailyPassback:
				case AlarmMacroAction.ResetPulseCounterValue:
				case AlarmMacroAction.PerformBatteryTest:
				case AlarmMacroAction.AccessControlPinOverride:
				case AlarmMacroAction.ExtendReaderAccess:
				case AlarmMacroAction.SetVaultControllerWaitTime:
				case AlarmMacroAction.ResetVaultControllerWaitTime:
				case AlarmMacroAction.PortTest:
				case AlarmMacroAction.ActivateListenDevice:
				case AlarmMacroAction.ActivateVaultInterlock:
				case AlarmMacroAction.DeactivateVaultInterlock:
				case AlarmMacroAction.StartVaultTimer:
				case AlarmMacroAction.AbortVaultTimer:
				case AlarmMacroAction.PauseTrigger:
				case AlarmMacroAction.ResumeTrigger:
				case AlarmMacroAction.RemoveLockerDelay:
				case AlarmMacroAction.BlockLocker:
				case AlarmMacroAction.UnblockLocker:
				case AlarmMacroAction.BeginOpeningLocker:
				case AlarmMacroAction.StopListenDevice:
					actionValue = getField(retrieveIndex++) + 1;
					break;
				// Actions not listed keep the raw byte. This includes area actions, whose byte is
				// the first byte of the area mask.
				default:
					actionValue = getField(retrieveIndex++);
					break;
			}

			// The second switch reads fields that follow the value byte. Its order must match the
			// order the Add methods write them in, or every later field is misread.
			switch (action)
			{
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.ActivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.SetTimer1:
				case AlarmMacroAction.SetTimer2:
				case AlarmMacroAction.SetTimer3:
				case AlarmMacroAction.SetTimer4:
				case AlarmMacroAction.SetTimer5:
				case AlarmMacroAction.SetTimer6:
				case AlarmMacroAction.SetTimer7:
				case AlarmMacroAction.SetTimer8:
				case AlarmMacroAction.SetTimer9:
				case AlarmMacroAction.SetTimer10:
				case AlarmMacroAction.AccessFloors:
				case AlarmMacroAction.SetLocalCctvOutput:
				case AlarmMacroAction.WriteCctvDataToDisk:
				case AlarmMacroAction.ActivateReaderBuzzer:
				case AlarmMacroAction.ActivateReaderValidLed:
				case AlarmMacroAction.ActivateReaderInvalidLed:
				case AlarmMacroAction.AccessControlPinOverride:
				case AlarmMacroAction.ExtendReaderAccess:
				case AlarmMacroAction.SetVaultControllerWaitTime:
				case AlarmMacroAction.ActivateVaultInterlock:
				case AlarmMacroAction.ForceBlockReaderIn:
				case AlarmMacroAction.ForceBlockReaderOut:
				case AlarmMacroAction.ForceCardPlusPinReaderIn:
				case AlarmMacroAction.ForceCardPlusPinReaderOut:
				case AlarmMacroAction.ForceCardOnlyReaderIn:
				case AlarmMacroAction.ForceCardOnlyReaderOut:
				case AlarmMacroAction.ForceGinReaderIn:
				case AlarmMacroAction.ForceGinReaderOut:
				case AlarmMacroAction.ForceUnlockReaderIn:
				case AlarmMacroAction.ForceUnlockReaderOut:
				case AlarmMacroAction.ForceEgressReaderIn:
				case AlarmMacroAction.ForceEgressReaderOut:
				case AlarmMacroAction.DoorAccess:
				case AlarmMacroAction.DoorAccessExtended:
				case AlarmMacroAction.SpareOutputActivateInReader:
				case AlarmMacroAction.SpareOutputActivateOutReader:
				case AlarmMacroAction.EnableAlarms:
				case AlarmMacroAction.EnableEgressOnDoor:
				case AlarmMacroAction.EnableInterlock:
					getActivationTimeValues();
					break;
				case AlarmMacroAction.SetSecurityLevel:
					securityLevel = getField(retrieveIndex++);
					break;
				case AlarmMacroAction.MoveToPresetPosition:
					getCctvPresetValues();
					break;
				case AlarmMacroAction.RemotePeerRtuCommand:
					getRemoteCommandValues();
					break;
				// This action's byte after the value is skipped without being kept.
				case AlarmMacroAction.StartLiveTransmissionCctv:
					retrieveIndex++;
					break;
			}

			// Area-mask bytes exist only for controllers with 32 areas. On other controllers these
			// actions end after the value byte.
			if (useThirtyTwoAreas)
			{
				switch (action)
				{
					case AlarmMacroAction.ModeChangeToNight:
					case AlarmMacroAction.ModeChangeToDay:
					case AlarmMacroAction.ModeChangeToRestricted:
					case AlarmMacroAction.CleanerEntry:
					case AlarmMacroAction.CleanerExit:
					case AlarmMacroAction.AtmEntry:
					case AlarmMacroAction.AtmExit:
					case AlarmMacroAction.GuardEntry:
					case AlarmMacroAction.GuardExit:
					case AlarmMacroAction.Auxiliary1Entry:
					case AlarmMacroAction.Auxiliary1Exit:
					case AlarmMacroAction.Auxiliary2Entry:
					case AlarmMacroAction.Auxiliary2Exit:
					case AlarmMacroAction.ModeChangeToEngineering:
					case AlarmMacroAction.ResetInputsAndOutputs:
					case AlarmMacroAction.IsolatePirs:
					case AlarmMacroAction.DeisolatePirs:
					case AlarmMacroAction.IsolatePerimeterPirs:
					case AlarmMacroAction.DeisolatePerimeterPirs:
					case AlarmMacroAction.IsolatePerimeter:
					case AlarmMacroAction.DeisolatePerimeter:
					case AlarmMacroAction.IsolateVibration:
					case AlarmMacroAction.DeisolateVibration:
					case AlarmMacroAction.IsolateVault:
					case AlarmMacroAction.DeisolateVault:
					case AlarmMacroAction.StartLiveTransmissionCctv:
					case AlarmMacroAction.StartExitTimer:
					case AlarmMacroAction.StopExitTimer:
					case AlarmMacroAction.SelectLateWorkOnArea:
					case AlarmMacroAction.DisableAlarmConfirmation:
					case AlarmMacroAction.EnableAlarmConfirmation:
					case AlarmMacroAction.TestMode:
					case AlarmMacroAction.PerformSelfTest:
					case AlarmMacroAction.ForceModeToNight:
						getAreasEnhancedMode();
						break;
				}
			}
		}

		/// <summary>
		/// Gets areas being used in enhanced mode.
		/// </summary>
		private void getAreasEnhancedMode()
		{
			// The first byte of the 32-area mask is the action value byte, which was already read
			// into actionValue. The default branch of the value switch stores it as the raw byte
			// with no +1, so it holds the raw mask bits. The other three bytes follow in the data.
			// BitArray takes bit 0 of the first byte as index 0, so bytes 0x05,0x00,0x00,0x00 give
			// a mask with indexes 0 and 2 set.
			thirtyTwoAreas = new System.Collections.BitArray(new byte[]
			{
				(byte)actionValue.Value,
				getField(retrieveIndex++),
				getField(retrieveIndex++),
				getField(retrieveIndex++)
			});
		}

		/// <summary>
		/// Removes the current macro being created.
		/// </summary>
		private void removeCurrentMacro()
		{
			// Zeroing undoes a partially written line so that a failed add leaves no half line in
			// the block. Bytes before currentMacro, which are completed lines, are kept.
			for (int index = currentMacro; index < bytesAdded; index++)
				setField(index, (byte)0);

			// Writing resumes at the start of the abandoned line.
			bytesAdded = currentMacro;
		}
		#endregion

		#region Macro configuration

		/// <summary>
		/// Adds an expression to the macro.
		/// </summary>
		/// <param name="type">The type of alarm macro expression.</param>
		/// <param name="value">Value for the expression.</param>
		/// <param name="condition">Condition of the expression.</param>
		/// <param name="negate"><b>True</b> to negate the expression (apply a 'NOT').</param>
		/// <returns><b>True</b> if the expression is added.</returns>
		public bool AddExpression(AlarmMacroType type, object value, AlarmMacroCondition condition, bool negate)
		{
			// When the block is full, the whole unfinished line is rolled back, not just this
			// expression, and the caller gets false. The check counts the header and its value
			// byte.
			if (bytesAdded + 1 >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			// These types have extra detail layouts and must use their dedicated Add methods.
			switch (type)
			{
				case AlarmMacroType.TamperStatus:
				case AlarmMacroType.OfflineStatus:
				case AlarmMacroType.AdvancedMacro:
				case AlarmMacroType.AnalogInput:
					throw new System.NotSupportedException(type.ToString() + " is not supported with this method.");
			}

			setField(bytesAdded, (byte)type, FieldMasks.MacroType);
			setField(bytesAdded, (byte)condition, FieldMasks.MacroCondition);
			// Every expression header stores the current RunContinuously setting. The reader uses
			// only the first one of each line.
			setBoolField(bytesAdded, runContinuously, FieldMasks.RunContinuously);
			setBoolField(bytesAdded++, negate, FieldMasks.NegateCondition);
			addExpressionValue(type, value);
			return true;
		}

		/// <summary>
		/// Adds an expression to the macro.
		/// </summary>
		/// <param name="type">The type of alarm macro expression.</param>
		/// <param name="value">Value for the expression.</param>
		/// <param name="condition">Condition of the expression.</param>
		/// <returns><b>True</b> if the expression is added.</returns>
		public bool AddExpression(AlarmMacroType type, object value, AlarmMacroCondition condition)
		{
			return AddExpression(type, value, condition, false);
		}

		/// <summary>
		/// Adds an expression to the macro.
		/// </summary>
		/// <param name="type">The type of alarm macro expression.</param>
		/// <param name="device">Indicates the device type.</param>
		/// <param name="address">The address of the device.</param>
		/// <param name="condition">Condition of the expression.</param>
		/// <param name="negate"><b>True</b> to negate the expression (apply a 'NOT').</param>
		/// <returns><b>True</b> if the expression is added.</returns>
		public bool AddExpressionTamperOffline(AlarmMacroType type, AlarmMacroDeviceType device, int address, AlarmMacroCondition condition, bool negate)
		{
			if (bytesAdded + 1 >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			// The address must fit the six-bit field, so 1-64 is stored as 0-63.
			if (type != AlarmMacroType.TamperStatus && type != AlarmMacroType.OfflineStatus)
				throw new System.NotSupportedException(type.ToString() + " is not supported with this method.");
			if (address < 1 || address > 64)
				throw new System.ArgumentOutOfRangeException("address", address.ToString() + " is not a valid value.");

			setField(bytesAdded, (byte)type, FieldMasks.MacroType);
			setField(bytesAdded, (byte)condition, FieldMasks.MacroCondition);
			setBoolField(bytesAdded, runContinuously, FieldMasks.RunContinuously);
			setBoolField(bytesAdded++, negate, FieldMasks.NegateCondition);
			setField(bytesAdded, (byte)device, FieldMasks.DeviceType);
			setField(bytesAdded++, (byte)(address - 1), FieldMasks.DevicePhysicalAddress);
			return true;
		}

		/// <summary>
		/// Adds an expression to the macro.
		/// </summary>
		/// <param name="type">The type of alarm macro expression.</param>
		/// <param name="device">Indicates the device type.</param>
		/// <param name="address">The address of the device.</param>
		/// <param name="condition">Condition of the expression.</param>
		/// <returns><b>True</b> if the expression is added.</returns>
		public bool AddExpressionTamperOffline(AlarmMacroType type, AlarmMacroDeviceType device, int address, AlarmMacroCondition condition)
		{
			return AddExpressionTamperOffline(type, device, address, condition, false);
		}

		/// <summary>
		/// Adds an expression to the macro.
		/// </summary>
		/// <param name="input">The analog input number.</param>
		/// <param name="compare">The comparision type.</param>
		/// <param name="level">The level to compare to.</param>
		/// <param name="condition">Condition of the expression.</param>
		/// <param name="negate"><b>True</b> to negate the expression (apply a 'NOT').</param>
		/// <returns><b>True</b> if the expression is added.</returns>
		public bool AddExpressionAnalogInput(int input, AlarmMacroCompareCondition compare, int level, AlarmMacroCondition condition, bool negate)
		{
			// An analog expression takes three bytes: header, input/compare byte and level.
			if (bytesAdded + 2 >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			// The input number shares a byte with the compare condition, so it is limited to six
			// bits.
			if (input < 1 || input > 64)
				throw new System.ArgumentOutOfRangeException("input", input.ToString() + " is not a valid value.");
			if (level < 1 || level > 256)
				throw new System.ArgumentOutOfRangeException("level", level.ToString() + " is not a valid value.");

			setField(bytesAdded, (byte)AlarmMacroType.AnalogInput, FieldMasks.MacroType);
			setField(bytesAdded, (byte)condition, FieldMasks.MacroCondition);
			setBoolField(bytesAdded, runContinuously, FieldMasks.RunContinuously);
			setBoolField(bytesAdded++, negate, FieldMasks.NegateCondition);
			setField(bytesAdded, (byte)(input - 1), FieldMasks.DevicePhysicalAddress);
			setField(bytesAdded++, (byte)compare, FieldMasks.DeviceType);
			setField(bytesAdded++, (byte)(level - 1));
			return true;
		}

		/// <summary>
		/// Adds an expression to the macro.
		/// </summary>
		/// <param name="input">The analog input number.</param>
		/// <param name="compare">The comparision type.</param>
		/// <param name="level">The level to compare to.</param>
		/// <param name="condition">Condition of the expression.</param>
		/// <returns><b>True</b> if the expression is added.</returns>
		public bool AddExpressionAnalogInput(int input, AlarmMacroCompareCondition compare, int level, AlarmMacroCondition condition)
		{
			return AddExpressionAnalogInput(input, compare, level, condition, false);
		}

		/// <summary>
		/// Adds an advanced expression to the macro.
		/// </summary>
		/// <param name="alarm">Advanced expression data to check.</param>
		/// <param name="point">The advanced expression point.</param>
		/// <param name="condition">Condition of the expression.</param>
		/// <param name="negate"><b>True</b> to negate the expression (apply a 'NOT').</param>
		/// <returns><b>True</b> if the expression is added.</returns>
		public bool AddExpressionAdvanced(AlarmMacroPointTypeAlarm alarm, int point, AlarmMacroCondition condition, bool negate)
		{
			// An advanced expression takes three bytes: header, point type and point.
			if (bytesAdded + 2 >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			if (point < 1 || point > 256)
				throw new System.ArgumentOutOfRangeException("point", point.ToString() + " is not a valid value.");

			setField(bytesAdded, (byte)AlarmMacroType.AdvancedMacro, FieldMasks.MacroType);
			setField(bytesAdded, (byte)condition, FieldMasks.MacroCondition);
			setBoolField(bytesAdded, runContinuously, FieldMasks.RunContinuously);
			setBoolField(bytesAdded++, negate, FieldMasks.NegateCondition);
			setField(bytesAdded++, (byte)alarm);
			setField(bytesAdded++, (byte)(point - 1));
			return true;
		}

		/// <summary>
		/// Adds an advanced expression to the macro.
		/// </summary>
		/// <param name="alarm">Advanced expression data to check.</param>
		/// <param name="point">The advanced expression point.</param>
		/// <param name="condition">Condition of the expression.</param>
		/// <returns><b>True</b> if the expression is added.</returns>
		public bool AddExpressionAdvanced(AlarmMacroPointTypeAlarm alarm, int point, AlarmMacroCondition condition)
		{
			return AddExpressionAdvanced(alarm, point, condition, false);
		}

		/// <summary>
		/// Adds an action to the macro.
		/// </summary>
		/// <param name="action">The action to perform.</param>
		/// <param name="value">Action value depending on the action chosen.</param>
		/// <param name="moreActionsToFollow"><b>True</b> if there are more actions to follow the line.</param>
		/// <returns><b>True</b> if the action is added.</returns>
		public bool AddAction(AlarmMacroAction action, int value, bool moreActionsToFollow)
		{
			// These actions need extra fields such as a time, preset or level. They must go
			// through their dedicated Add methods so that the layout the reader expects is
			// produced.
			switch (action)
			{
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.ActivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.SetTimer1:
				case AlarmMacroAction.SetTimer2:
				case AlarmMacroAction.SetTimer3:
				case AlarmMacroAction.SetTimer4:
				case AlarmMacroAction.SetTimer5:
				case AlarmMacroAction.SetTimer6:
				case AlarmMacroAction.SetTimer7:
				case AlarmMacroAction.SetTimer8:
				case AlarmMacroAction.SetTimer9:
				case AlarmMacroAction.SetTimer10:
				case AlarmMacroAction.SetLocalCctvOutput:
				case AlarmMacroAction.WriteCctvDataToDisk:
				case AlarmMacroAction.MoveToPresetPosition:
				case AlarmMacroAction.ActivateReaderBuzzer:
				case AlarmMacroAction.ActivateReaderValidLed:
				case AlarmMacroAction.ActivateReaderInvalidLed:
				case AlarmMacroAction.SetSecurityLevel:
					throw new System.NotSupportedException(action.ToString() + " is not supported with this method.");
			}

			// Extended actions take an escape byte plus the code byte.
			int requiredBytes = (int)action >= ExtendedAction ? 2 : 1;
			if (bytesAdded + requiredBytes >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			if ((int)action >= ExtendedAction)
			{
				// The more-actions flag is on the escape byte. The reader takes it from the first
				// action byte, before following the escape.
				setField(bytesAdded, (byte)ExtendedAction, FieldMasks.Action);
				setBoolField(bytesAdded++, moreActionsToFollow, FieldMasks.RunContinuously);
				setField(bytesAdded++, (byte)((int)action - ExtendedAction), FieldMasks.Action);
			}
			else
			{
				setField(bytesAdded, (byte)action, FieldMasks.Action);
				setBoolField(bytesAdded++, moreActionsToFollow, FieldMasks.RunContinuously);
			}

			switch (action)
			{
				case AlarmMacroAction.InhibitZoneFromSending:
				case AlarmMacroAction.AllowZone:
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.DeactivateOutput:
				case AlarmMacroAction.DeactivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.SetPseudoStateToFalse:
				case AlarmMacroAction.ForceSetAlarmInput:
				case AlarmMacroAction.ForceResetAlarmInput:
				case AlarmMacroAction.LockoutKeypad:
				case AlarmMacroAction.ResetLockoutKeypad:
				case AlarmMacroAction.StartKeypadSonalert:
				case AlarmMacroAction.StopKeypadSonalert:
				case AlarmMacroAction.LockReader:
				case AlarmMacroAction.UnlockReader:
				case AlarmMacroAction.AccessReader:
				case AlarmMacroAction.RestoreReader:
				case AlarmMacroAction.DisableEgress:
				case AlarmMacroAction.DisableContact:
				case AlarmMacroAction.EnableEgress:
				case AlarmMacroAction.EnableContact:
				case AlarmMacroAction.ResetPassback:
				case AlarmMacroAction.ResetAreaCounts:
				case AlarmMacroAction.InhibitOutput:
				case AlarmMacroAction.AllowOutput:
				case AlarmMacroAction.InhibitCctvOutput:
				case AlarmMacroAction.AllowCctvOutput:
				case AlarmMacroAction.SendDialAlarmsImmediately:
				case AlarmMacroAction.ResetLocalCctvOutput:
				case AlarmMacroAction.StopWriteCctvDataToDisk:
				case AlarmMacroAction.CaptureCctvDataEvent:
				case AlarmMacroAction.ResetReaderLatchedAlarms:
				case AlarmMacroAction.DeactivateReaderBuzzer:
				case AlarmMacroAction.DeactivateReaderValidLed:
				case AlarmMacroAction.DeactivateReaderInvalidLed:
				case AlarmMacroAction.IsolateInputPoint:
				case AlarmMacroAction.DeisolateInputPoint:
				case AlarmMacroAction.IsolateOutputPoint:
				case AlarmMacroAction.DeisolateOutputPoint:
				case AlarmMacroAction.IsolateDoorPoints:
				case AlarmMacroAction.DeisolateDoorPoints:
				case AlarmMacroAction.EnablePassbackOnReader:
				case AlarmMacroAction.DisablePassbackOnReader:
				case AlarmMacroAction.BlockCardType:
				case AlarmMacroAction.UnblockCardType:
				case AlarmMacroAction.ForceInterlockDoor:
				case AlarmMacroAction.ForceResetInterlockDoor:
				case AlarmMacroAction.SetReaderToSystemId:
				case AlarmMacroAction.ResetReaderToSystemId:
				case AlarmMacroAction.EnableTimeZoneOverrideForReader:
				case AlarmMacroAction.DisableTimeZoneOverrideForReader:
				case AlarmMacroAction.ClearDailyPassback:
				case AlarmMacroAction.ResetPulseCounterValue:
				case AlarmMacroAction.PerformBatteryTest:
				case AlarmMacroAction.SetVaultControllerWaitTime:
				case AlarmMacroAction.ResetVaultControllerWaitTime:
				case AlarmMacroAction.PortTest:
				case AlarmMacroAction.ActivateListenDevice:
				case AlarmMacroAction.ActivateVaultInterlock:
				case AlarmMacroAction.DeactivateVaultInterlock:
				case AlarmMacroAction.StartVaultTimer:
				case AlarmMacroAction.AbortVaultTimer:
				case AlarmMacroAction.PauseTrigger:
				case AlarmMacroAction.ResumeTrigger:
				case AlarmMacroAction.RemoveLockerDelay:
				case AlarmMacroAction.BlockLocker:
				case AlarmMacroAction.UnblockLocker:
				case AlarmMacroAction.BeginOpeningLocker:
				case AlarmMacroAction.StopListenDevice:
					// These actions are written 1-based minus one. When value is 0, no value byte
					// is written at all.
					if (value > 0)
						setField(bytesAdded++, (byte)(value - 1));
					break;
				default:
					// All other actions store the value unchanged. For area actions on controllers
					// without 32 areas, this is the area byte.
					setField(bytesAdded++, (byte)value);
					break;
			}

			// currentMacro moves past the line only when its last action is written. A later
			// rollback therefore removes the whole unfinished line, including its expressions and
			// earlier actions.
			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		/// <summary>
		/// Adds an action affecting a set of areas when the controller has 32 areas.
		/// </summary>
		/// <param name="action">The action to perform.</param>
		/// <param name="value">The areas affected by the action.</param>
		/// <param name="moreActionsToFollow"><c>True</c> if there are more actions to follow the line.</param>
		/// <returns><c>True</c> if the action is added.</returns>
		public bool AddActionEnhancedMode(AlarmMacroAction action, System.Collections.BitArray value, bool moreActionsToFollow)
		{
			// Only area actions carry the 32-area mask.
			switch (action)
			{
				case AlarmMacroAction.ModeChangeToNight:
				case AlarmMacroAction.ModeChangeToDay:
				case AlarmMacroAction.ModeChangeToRestricted:
				case AlarmMacroAction.CleanerEntry:
				case AlarmMacroAction.CleanerExit:
				case AlarmMacroAction.AtmEntry:
				case AlarmMacroAction.AtmExit:
				case AlarmMacroAction.GuardEntry:
				case AlarmMacroAction.GuardExit:
				case AlarmMacroAction.Auxiliary1Entry:
				case AlarmMacroAction.Auxiliary1Exit:
				case AlarmMacroAction.Auxiliary2Entry:
				case AlarmMacroAction.Auxiliary2Exit:
				case AlarmMacroAction.ModeChangeToEngineering:
				case AlarmMacroAction.ResetInputsAndOutputs:
				case AlarmMacroAction.IsolatePirs:
				case AlarmMacroAction.DeisolatePirs:
				case AlarmMacroAction.IsolatePerimeterPirs:
				case AlarmMacroAction.DeisolatePerimeterPirs:
				case AlarmMacroAction.IsolatePerimeter:
				case AlarmMacroAction.DeisolatePerimeter:
				case AlarmMacroAction.IsolateVibration:
				case AlarmMacroAction.DeisolateVibration:
				case AlarmMacroAction.IsolateVault:
				case AlarmMacroAction.DeisolateVault:
				case AlarmMacroAction.ResetAreaCounts:
				case AlarmMacroAction.StartExitTimer:
				case AlarmMacroAction.StopExitTimer:
				case AlarmMacroAction.SelectLateWorkOnArea:
				case AlarmMacroAction.DisableAlarmConfirmation:
				case AlarmMacroAction.EnableAlarmConfirmation:
				case AlarmMacroAction.TestMode:
				case AlarmMacroAction.PerformSelfTest:
				case AlarmMacroAction.ForceModeToNight:
					break;
				default:
					throw new System.NotSupportedException(action.ToString() + " is not supported with this method.");
			}

			int requiredBytes = (int)action >= ExtendedAction ? 4 : 3;
			if (bytesAdded + requiredBytes >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			if ((int)action >= ExtendedAction)
			{
				setField(bytesAdded, (byte)ExtendedAction, FieldMasks.Action);
				setBoolField(bytesAdded++, moreActionsToFollow, FieldMasks.RunContinuously);
				setField(bytesAdded++, (byte)((int)action - ExtendedAction), FieldMasks.Action);
			}
			else
			{
				setField(bytesAdded, (byte)action, FieldMasks.Action);
				setBoolField(bytesAdded++, moreActionsToFollow, FieldMasks.RunContinuously);
			}

			for (int index = 0; index < value.Length; index++)
				setBit(index, value.Get(index), bytesAdded);

			// The mask always occupies four bytes, one bit per area, whatever the length of value.
			bytesAdded += 4;

			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		/// <summary>
		/// Adds an action to be performed with an activation time.
		/// </summary>
		/// <param name="action">The action to perform.</param>
		/// <param name="value">Action value depending on the action chosen.</param>
		/// <param name="time">The activation time.</param>
		/// <param name="inMinutes"><c>True</c> to activate the action for X minutes.</param>
		/// <param name="moreActionsToFollow"><c>True</c> if there are more actions to follow the line.</param>
		/// <returns><c>True</c> if the action is added.</returns>
		public bool AddActionActivationTime(AlarmMacroAction action, int? value, int time, bool inMinutes, bool moreActionsToFollow)
		{
			int requiredBytes;

			// Two byte counts are used: actions with a target (value byte plus time) need 2, and
			// timers (time only) need 1. The action byte is counted by the >= comparison.
			switch (action)
			{
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.ActivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.AccessFloors:
				case AlarmMacroAction.SetLocalCctvOutput:
				case AlarmMacroAction.WriteCctvDataToDisk:
				case AlarmMacroAction.ActivateReaderBuzzer:
				case AlarmMacroAction.ActivateReaderValidLed:
				case AlarmMacroAction.ActivateReaderInvalidLed:
				case AlarmMacroAction.AccessControlPinOverride:
				case AlarmMacroAction.ExtendReaderAccess:
				case AlarmMacroAction.SetVaultControllerWaitTime:
				case AlarmMacroAction.ActivateVaultInterlock:
					requiredBytes = 2;
					break;
				case AlarmMacroAction.SetTimer1:
				case AlarmMacroAction.SetTimer2:
				case AlarmMacroAction.SetTimer3:
				case AlarmMacroAction.SetTimer4:
				case AlarmMacroAction.SetTimer5:
				case AlarmMacroAction.SetTimer6:
				case AlarmMacroAction.SetTimer7:
				case AlarmMacroAction.SetTimer8:
				case AlarmMacroAction.SetTimer9:
				case AlarmMacroAction.SetTimer10:
					requiredBytes = 1;
					break;
				default:
					throw new System.NotSupportedException(action.ToString() + " is not supported with this method.");
			}

			if (bytesAdded + requiredBytes >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			// These actions are all written as a single code byte, without the extended escape.
			setField(bytesAdded, (byte)action, FieldMasks.Action);
			setBoolField(bytesAdded++, moreActionsToFollow, FieldMasks.RunContinuously);

			// value must be non-null for the actions that take a target, or .Value throws.
			if (requiredBytes == 2)
				setField(bytesAdded++, (byte)(value.Value - 1));

			// Minutes are flagged in bit 7, so time must stay within 0-127 to keep the flag
			// meaningful.
			if (inMinutes)
				time = BytePacker.SetBit((byte)time, Bitmasks.Bit7);

			setField(bytesAdded++, (byte)time);

			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		/// <summary>
		/// Adds an action to be performed to set the security level.
		/// </summary>
		/// <param name="value">Indicates the area to be affected.</param>
		/// <param name="security">The security level.</param>
		/// <param name="moreActionsToFollow"><b>True</b> if there are more actions to follow the line.</param>
		/// <returns><b>True</b> if the action is added.</returns>
		public bool AddActionSetSecurityLevel(int value, int security, bool moreActionsToFollow)
		{
			// Only negative values are rejected here. The value is still stored minus one.
			if (value < 0)
				throw new System.ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

			if (bytesAdded + 2 >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			setField(bytesAdded, (byte)AlarmMacroAction.SetSecurityLevel, FieldMasks.Action);
			setBoolField(bytesAdded++, moreActionsToFollow, FieldMasks.RunContinuously);
			// The area is stored minus one, and the security level follows it unchanged, as
			// getActionValues reads it.
			setField(bytesAdded++, (byte)(value - 1));
			setField(bytesAdded++, (byte)security);

			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		/// <summary>
		/// Adds an action to move the CCTV device to a preset position.
		/// </summary>
		/// <param name="cctv">The CCTV number.</param>
		/// <param name="preset">The CCTV preset position.</param>
		/// <param name="moreActionsToFollow"><b>True</b> if there are more actions to follow the line.</param>
		/// <returns><b>True</b> if the action is added.</returns>
		public bool AddActionPresetCctv(int cctv, int preset, bool moreActionsToFollow)
		{
			if (bytesAdded + 2 >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			// CCTV 1-16 and preset 1-128 are stored as 0-15 and 0-127.
			if (cctv < 1 || cctv > 16)
				throw new System.ArgumentOutOfRangeException("cctv", cctv.ToString() + " is not a valid value.");
			if (preset < 1 || preset > 128)
				throw new System.ArgumentOutOfRangeException("preset", preset.ToString() + " is not a valid value.");

			setField(bytesAdded, (byte)AlarmMacroAction.MoveToPresetPosition, FieldMasks.Action);
			setBoolField(bytesAdded++, moreActionsToFollow, FieldMasks.RunContinuously);
			setField(bytesAdded++, (byte)(cctv - 1));
			setField(bytesAdded++, (byte)(preset - 1));

			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		/// <summary>
		/// Adds an action to be performed remotly on a specified controller.
		/// </summary>
		/// <param name="command">The command to execute.</param>
		/// <param name="value">Action value depending on the command chosen.</param>
		/// <param name="type">Indicates the controller broadcast type.</param>
		/// <param name="controller">The controller number to perform the action on.</param>
		/// <param name="moreActionsToFollow"><b>True</b> if there are more actions to follow the line.</param>
		/// <returns><b>True</b> if the remote command is added.</returns>
		public bool AddActionRemoteCommand(AlarmMacroAction command, int value, ControllerBroadcastType type, int controller, bool moreActionsToFollow)
		{
			// These commands have their own remote Add methods with extra fields.
			switch (command)
			{
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.ActivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.SetTimer1:
				case AlarmMacroAction.SetTimer2:
				case AlarmMacroAction.SetTimer3:
				case AlarmMacroAction.SetTimer4:
				case AlarmMacroAction.SetTimer5:
				case AlarmMacroAction.SetTimer6:
				case AlarmMacroAction.SetTimer7:
				case AlarmMacroAction.SetTimer8:
				case AlarmMacroAction.SetTimer9:
				case AlarmMacroAction.SetTimer10:
				case AlarmMacroAction.SetLocalCctvOutput:
				case AlarmMacroAction.WriteCctvDataToDisk:
				case AlarmMacroAction.MoveToPresetPosition:
				case AlarmMacroAction.ActivateReaderBuzzer:
				case AlarmMacroAction.ActivateReaderValidLed:
				case AlarmMacroAction.ActivateReaderInvalidLed:
				case AlarmMacroAction.SetSecurityLevel:
					throw new System.NotSupportedException(command.ToString() + " is not supported with this method.");
			}

			// The fixed part of a remote command is the header byte plus two controller bytes plus
			// the command byte, with the value byte counted by the comparison.
			if (bytesAdded + 4 >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			addRemoteController(moreActionsToFollow, command, type, controller);

			switch (command)
			{
				case AlarmMacroAction.InhibitZoneFromSending:
				case AlarmMacroAction.AllowZone:
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.DeactivateOutput:
				case AlarmMacroAction.DeactivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.SetPseudoStateToFalse:
				case AlarmMacroAction.ForceSetAlarmInput:
				case AlarmMacroAction.ForceResetAlarmInput:
				case AlarmMacroAction.LockoutKeypad:
				case AlarmMacroAction.ResetLockoutKeypad:
				case AlarmMacroAction.StartKeypadSonalert:
				case AlarmMacroAction.StopKeypadSonalert:
				case AlarmMacroAction.LockReader:
				case AlarmMacroAction.UnlockReader:
				case AlarmMacroAction.AccessReader:
				case AlarmMacroAction.RestoreReader:
				case AlarmMacroAction.DisableEgress:
				case AlarmMacroAction.DisableContact:
				case AlarmMacroAction.EnableEgress:
				case AlarmMacroAction.EnableContact:
				case AlarmMacroAction.ResetPassback:
				case AlarmMacroAction.ResetAreaCounts:
				case AlarmMacroAction.InhibitOutput:
				case AlarmMacroAction.AllowOutput:
				case AlarmMacroAction.InhibitCctvOutput:
				case AlarmMacroAction.AllowCctvOutput:
				case AlarmMacroAction.SendDialAlarmsImmediately:
				case AlarmMacroAction.ResetLocalCctvOutput:
				case AlarmMacroAction.StopWriteCctvDataToDisk:
				case AlarmMacroAction.CaptureCctvDataEvent:
				case AlarmMacroAction.ResetReaderLatchedAlarms:
				case AlarmMacroAction.DeactivateReaderBuzzer:
				case AlarmMacroAction.DeactivateReaderValidLed:
				case AlarmMacroAction.DeactivateReaderInvalidLed:
				case AlarmMacroAction.IsolateInputPoint:
				case AlarmMacroAction.DeisolateInputPoint:
				case AlarmMacroAction.IsolateOutputPoint:
				case AlarmMacroAction.DeisolateOutputPoint:
				case AlarmMacroAction.IsolateDoorPoints:
				case AlarmMacroAction.DeisolateDoorPoints:
				case AlarmMacroAction.EnablePassbackOnReader:
				case AlarmMacroAction.DisablePassbackOnReader:
				case AlarmMacroAction.BlockCardType:
				case AlarmMacroAction.UnblockCardType:
				case AlarmMacroAction.ForceInterlockDoor:
				case AlarmMacroAction.ForceResetInterlockDoor:
				case AlarmMacroAction.SetReaderToSystemId:
				case AlarmMacroAction.ResetReaderToSystemId:
				case AlarmMacroAction.EnableTimeZoneOverrideForReader:
				case AlarmMacroAction.DisableTimeZoneOverrideForReader:
				case AlarmMacroAction.ClearDailyPassback:
				case AlarmMacroAction.ResetPulseCounterValue:
				case AlarmMacroAction.PerformBatteryTest:
				case AlarmMacroAction.SetVaultControllerWaitTime:
				case AlarmMacroAction.ResetVaultControllerWaitTime:
				case AlarmMacroAction.PortTest:
				case AlarmMacroAction.ActivateListenDevice:
				case AlarmMacroAction.ActivateVaultInterlock:
				case AlarmMacroAction.DeactivateVaultInterlock:
				case AlarmMacroAction.StartVaultTimer:
				case AlarmMacroAction.AbortVaultTimer:
				case AlarmMacroAction.PauseTrigger:
				case AlarmMacroAction.ResumeTrigger:
				case AlarmMacroAction.RemoveLockerDelay:
				case AlarmMacroAction.BlockLocker:
				case AlarmMacroAction.UnblockLocker:
				case AlarmMacroAction.BeginOpeningLocker:
					if (value > 0)
						setField(bytesAdded++, (byte)(value - 1));
					break;
				default:
					setField(bytesAdded++, (byte)value);
					break;
			}

			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		/// <summary>
		/// Adds a remote command to be performed remotly on a specified controller separated by activation time.
		/// </summary>
		/// <param name="command">The command to execute.</param>
		/// <param name="value">Action value depending on the command chosen.</param>
		/// <param name="time">The activation time.</param>
		/// <param name="inMinutes"><c>True</c> to activate the action for X minutes.</param>
		/// <param name="type">Indicates the controller broadcast type.</param>
		/// <param name="controller">The controller number to perform the action on.</param>
		/// <param name="moreActionsToFollow"><c>True</c> if there are more actions to follow the line.</param>
		/// <returns><c>True</c> if the remote command is added.</returns>
		public bool AddActionRemoteCommandActivationTime(AlarmMacroAction command, int? value, int time, bool inMinutes, ControllerBroadcastType type, int controller, bool moreActionsToFollow)
		{
			int requiredBytes;
			bool hasValue;

			// Five bytes for header, two controller bytes, command, value and time, with one fewer
			// for timers, which carry no value.
			switch (command)
			{
				case AlarmMacroAction.ActivateOutput:
				case AlarmMacroAction.ActivateCctvOutput:
				case AlarmMacroAction.SetPseudoStateToTrue:
				case AlarmMacroAction.AccessFloors:
				case AlarmMacroAction.SetLocalCctvOutput:
				case AlarmMacroAction.WriteCctvDataToDisk:
				case AlarmMacroAction.ActivateReaderBuzzer:
				case AlarmMacroAction.ActivateReaderValidLed:
				case AlarmMacroAction.ActivateReaderInvalidLed:
				case AlarmMacroAction.AccessControlPinOverride:
				case AlarmMacroAction.ExtendReaderAccess:
				case AlarmMacroAction.SetVaultControllerWaitTime:
				case AlarmMacroAction.ActivateVaultInterlock:
					requiredBytes = 5;
					hasValue = true;
					break;
				case AlarmMacroAction.SetTimer1:
				case AlarmMacroAction.SetTimer2:
				case AlarmMacroAction.SetTimer3:
				case AlarmMacroAction.SetTimer4:
				case AlarmMacroAction.SetTimer5:
				case AlarmMacroAction.SetTimer6:
				case AlarmMacroAction.SetTimer7:
				case AlarmMacroAction.SetTimer8:
				case AlarmMacroAction.SetTimer9:
				case AlarmMacroAction.SetTimer10:
					requiredBytes = 4;
					hasValue = false;
					break;
				default:
					throw new System.NotSupportedException(command.ToString() + " is not supported with this method.");
			}

			if (bytesAdded + requiredBytes >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			addRemoteController(moreActionsToFollow, command, type, controller);

			// Only the targeted actions carry a value byte, stored 1-based minus one.
			if (hasValue)
				setField(bytesAdded++, (byte)(value.Value - 1));

			if (inMinutes)
				time = BytePacker.SetBit((byte)time, Bitmasks.Bit7);

			setField(bytesAdded++, (byte)time);

			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		/// <summary>
		/// Adds an action to be performed remotly on a specified controller to set the security level.
		/// </summary>
		/// <param name="value">Indicates the area to be affected.</param>
		/// <param name="security">The security level.</param>
		/// <param name="type">Indicates the controller broadcast type.</param>
		/// <param name="controller">The controller number to perform the action on.</param>
		/// <param name="moreActionsToFollow"><b>True</b> if there are more actions to follow the line.</param>
		/// <returns><b>True</b> if the remote command is added.</returns>
		public bool AddActionRemoteCommandSetSecurityLevel(int value, int security, ControllerBroadcastType type, int controller, bool moreActionsToFollow)
		{
			if (bytesAdded + 5 >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			addRemoteController(moreActionsToFollow, AlarmMacroAction.SetSecurityLevel, type, controller);

			// A value below 1 writes no area byte, so only the security byte follows the header.
			if (value >= 1)
				setField(bytesAdded++, (byte)(value - 1));

			setField(bytesAdded++, (byte)security);

			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		/// <summary>
		/// Adds an action to be performed remotly on a specified controller to move the CCTV device to a preset position.
		/// </summary>
		/// <param name="cctv">The CCTV number.</param>
		/// <param name="preset">The CCTV preset position.</param>
		/// <param name="type">Indicates the controller broadcast type.</param>
		/// <param name="controller">The controller number to perform the action on.</param>
		/// <param name="moreActionsToFollow"><b>True</b> if there are more actions to follow the line.</param>
		/// <returns><b>True</b> if the remote command is added.</returns>
		public bool AddActionRemoteCommandPresetCctv(int cctv, int preset, ControllerBroadcastType type, int controller, bool moreActionsToFollow)
		{
			if (bytesAdded + 5 >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			if (cctv < 1 || cctv > 16)
				throw new System.ArgumentOutOfRangeException("cctv", cctv.ToString() + " is not a valid value.");
			if (preset < 1 || preset > 128)
				throw new System.ArgumentOutOfRangeException("preset", preset.ToString() + " is not a valid value.");

			// The CCTV fields follow the remote header directly, in the order getCctvPresetValues
			// reads them.
			addRemoteController(moreActionsToFollow, AlarmMacroAction.MoveToPresetPosition, type, controller);
			setField(bytesAdded++, (byte)(cctv - 1));
			setField(bytesAdded++, (byte)(preset - 1));

			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		/// <summary>
		/// Adds a remote command to be performed remotly on a specified controller.
		/// </summary>
		/// <param name="action">The command to execute.</param>
		/// <param name="value">The areas affected by the command.</param>
		/// <param name="type">Indicates the controller broadcast type.</param>
		/// <param name="controller">The controller number to perform the action on.</param>
		/// <param name="moreActionsToFollow"><c>True</c> if there are more actions to follow the line.</param>
		/// <returns><c>True</c> if the remote command is added.</returns>
		public bool AddActionRemoteCommandEnhancedMode(AlarmMacroAction action, System.Collections.BitArray value, ControllerBroadcastType type, int controller, bool moreActionsToFollow)
		{
			switch (action)
			{
				case AlarmMacroAction.ModeChangeToNight:
				case AlarmMacroAction.ModeChangeToDay:
				case AlarmMacroAction.ModeChangeToRestricted:
				case AlarmMacroAction.CleanerEntry:
				case AlarmMacroAction.CleanerExit:
				case AlarmMacroAction.AtmEntry:
				case AlarmMacroAction.AtmExit:
				case AlarmMacroAction.GuardEntry:
				case AlarmMacroAction.GuardExit:
				case AlarmMacroAction.Auxiliary1Entry:
				case AlarmMacroAction.Auxiliary1Exit:
				case AlarmMacroAction.Auxiliary2Entry:
				case AlarmMacroAction.Auxiliary2Exit:
				case AlarmMacroAction.ModeChangeToEngineering:
				case AlarmMacroAction.ResetInputsAndOutputs:
				case AlarmMacroAction.IsolatePirs:
				case AlarmMacroAction.DeisolatePirs:
				case AlarmMacroAction.IsolatePerimeterPirs:
				case AlarmMacroAction.DeisolatePerimeterPirs:
				case AlarmMacroAction.IsolatePerimeter:
				case AlarmMacroAction.DeisolatePerimeter:
				case AlarmMacroAction.IsolateVibration:
				case AlarmMacroAction.DeisolateVibration:
				case AlarmMacroAction.IsolateVault:
				case AlarmMacroAction.DeisolateVault:
				case AlarmMacroAction.ResetAreaCounts:
				case AlarmMacroAction.StartExitTimer:
				case AlarmMacroAction.StopExitTimer:
				case AlarmMacroAction.SelectLateWorkOnArea:
				case AlarmMacroAction.DisableAlarmConfirmation:
				case AlarmMacroAction.EnableAlarmConfirmation:
				case AlarmMacroAction.TestMode:
				case AlarmMacroAction.PerformSelfTest:
				case AlarmMacroAction.ForceModeToNight:
					break;
				default:
					throw new System.NotSupportedException(action.ToString() + " is not supported with this method.");
			}

			// The remote header plus the four-byte area mask, with one more byte for an extended
			// command.
			int requiredBytes = (int)action >= ExtendedAction ? 8 : 7;
			if (bytesAdded + requiredBytes >= DataSize)
			{
				removeCurrentMacro();
				return false;
			}

			addRemoteController(moreActionsToFollow, action, type, controller);

			for (int index = 0; index < value.Length; index++)
				setBit(index, value.Get(index), bytesAdded);

			// The mask is written at the current position and then skipped as a fixed four-byte
			// block.
			bytesAdded += 4;

			if (!moreActionsToFollow)
				currentMacro = bytesAdded;

			return true;
		}

		#endregion

		#region Macro retrieval

		/// <summary>
		/// Gets or sets a value indicating whether to keep running the macro or until the expression results false.
		/// </summary>
		/// <remarks>
		/// False: the macro is run once only during the current microprocessor scan.
		/// <br/> True: the macro is run repeatedly once the expression is true, and keeps running until the expression is false.
		/// </remarks>
		public bool RunContinuously
		{
			// The value is used as the run flag for each expression header written afterwards.
			// When reading, it is overwritten by the first expression of each line.
			get { return runContinuously; }
			set { runContinuously = value; }
		}

		/// <summary>
		/// Resets the configuration read cycle and gets the first type in the macro line.
		/// </summary>
		/// <value>First expression encountered.</value>
		/// <remarks><c>GetNextExpression</c> must be used to obtain the remainder of the macro expressions.</remarks>
		public AlarmMacroType GetFirstExpression
		{
			get
			{
				// Restarting at index 0 makes the next read decode the first header byte of the
				// block. Reads after this walk forward sequentially, so expressions and actions
				// must be read in stored order.
				retrieveIndex = 0;
				return GetNextExpression;
			}
		}

		/// <summary>
		/// Gets the next type after <c>GetFirstExpression</c> was accessed.
		/// </summary>
		public AlarmMacroType GetNextExpression
		{
			get
			{
				// Expression header byte layout: type in bits 0-3, condition in bits 4-5, negate
				// in bit 6, run continuously in bit 7. The detail bytes for the type follow it.
				AlarmMacroType type = (AlarmMacroType)getField(retrieveIndex, FieldMasks.MacroType);
				expressionCondition = (AlarmMacroCondition)getField(retrieveIndex, FieldMasks.MacroCondition);

				// The run continuously bit is taken only from the first expression of a line.
				// Later expressions in the same line also carry the bit, but it is ignored until a
				// Then condition ends the line.
				if (getRunCondition)
				{
					runContinuously = getBoolField(retrieveIndex, FieldMasks.RunContinuously);
					getRunCondition = false;
				}

				// A Then condition closes the expression part of the line. The next expression
				// read therefore belongs to a new line and supplies that line's run flag.
				if (expressionCondition == AlarmMacroCondition.Then)
					getRunCondition = true;

				negateCondition = getBoolField(retrieveIndex, FieldMasks.NegateCondition);
				// The header byte is consumed before the detail bytes. getExpressionValue relies
				// on retrieveIndex pointing at the first detail byte.
				retrieveIndex++;
				expressionValue = getExpressionValue(type);
				return type;
			}
		}

		/// <summary>
		/// Gets the value to be evaluated.
		/// </summary>
		public object ExpressionValue
		{
			get { return expressionValue; }
		}

		/// <summary>
		/// Gets the condition of the expression.
		/// </summary>
		public AlarmMacroCondition ExpressionCondition
		{
			get { return expressionCondition; }
		}

		/// <summary>
		/// Indicates whether to negate the expression (apply a 'NOT').
		/// </summary>
		public bool NegateCondition
		{
			get { return negateCondition; }
		}

		/// <summary>
		/// Gets the action indicated in the line.
		/// </summary>
		public AlarmMacroAction Action
		{
			get
			{
				AlarmMacroAction action = (AlarmMacroAction)getField(retrieveIndex, FieldMasks.Action);
				// Action bytes reuse bit 7 (the RunContinuously mask) as the "more actions follow"
				// flag. The low seven bits hold the action code, which is why codes above 126 need
				// the escape byte.
				moreActionToFollow = getBoolField(retrieveIndex, FieldMasks.RunContinuously);

				// 127 is an escape value: the real action code is the next byte plus 127. For
				// example, action 130 is stored as 127 followed by 3. This reads one extra byte,
				// so retrieveIndex moves twice for extended actions.
				if ((int)action == ExtendedAction)
				{
					retrieveIndex++;
					action = (AlarmMacroAction)(getField(retrieveIndex, FieldMasks.Action) + ExtendedAction);
				}

				retrieveIndex++;
				// The value and trailing fields are decoded right after the action code. This
				// keeps retrieveIndex aligned with the next expression or action.
				getActionValues(action);
				return action;
			}
		}

		/// <summary>
		/// Gets the value for the action chosen.
		/// </summary>
		/// <value>Value depends on the action being performed.</value>
		public int? ActionValue
		{
			get { return actionValue; }
		}

		/// <summary>
		/// Gets a value indicating whether there are more actions chained to the line.
		/// </summary>
		public bool MoreActionToFollow
		{
			get { return moreActionToFollow; }
		}

		/// <summary>
		/// Gets the advanced expression indicator.
		/// </summary>
		public AlarmMacroPointTypeAlarm PointTypeAlarm
		{
			get { return pointTypeAlarm; }
		}

		/// <summary>
		/// Gets the advanced expression point number.
		/// </summary>
		public int PointNumber
		{
			get { return pointNumber; }
		}

		/// <summary>
		/// Gets the device type being verified.
		/// </summary>
		/// <value>Value is valid if the type of expression is TamperStatus or OfflineStatus.</value>
		public AlarmMacroDeviceType DeviceType
		{
			get { return deviceType; }
		}

		/// <summary>
		/// Gets the address of the device.
		/// </summary>
		/// <value>Value is valid if the type of expression is TamperStatus or OfflineStatus.</value>
		public int DeviceAddress
		{
			get { return deviceAddress; }
		}

		/// <summary>
		/// Gets the analog input number.
		/// </summary>
		public int InputNumber
		{
			get { return inputNumber; }
		}

		/// <summary>
		/// Gets the input compare condition.
		/// </summary>
		public AlarmMacroCompareCondition InputCompareCondition
		{
			get { return inputCompareCondition; }
		}

		/// <summary>
		/// Gets the input level.
		/// </summary>
		public int InputLevel
		{
			get { return inputLevel; }
		}

		/// <summary>
		/// Gets the activation time.
		/// </summary>
		public int ActivationTime
		{
			get { return activationTime; }
		}

		/// <summary>
		/// Gets a value indicating whether the activation time is in minutes.
		/// </summary>
		public bool TimeInMinutes
		{
			get { return timeInMinutes; }
		}

		/// <summary>
		/// Gets the security level to be set.
		/// </summary>
		public int SecurityLevel
		{
			get { return securityLevel; }
		}

		/// <summary>
		/// Gets the CCTV preset position.
		/// </summary>
		public int PresetNumber
		{
			get { return presetNumber; }
		}

		/// <summary>
		/// Gets a value indicating whether the remote command is targeting all controllers or a single controller.
		/// </summary>
		public ControllerBroadcastType BroadcastType
		{
			get { return broadcastType; }
		}

		/// <summary>
		/// Gets the controller number if type is one controller specific.
		/// </summary>
		public int ControllerNumber
		{
			get { return controllerNumber; }
		}

		/// <summary>
		/// Gets the remote peer RTU command to execute.
		/// </summary>
		public AlarmMacroAction RemoteCommand
		{
			get { return remoteCommand; }
		}

		/// <summary>
		/// Gets a value indicating whether the controller has 32 areas.
		/// </summary>
		public bool IsEnhancedMode
		{
			get { return useThirtyTwoAreas; }
		}

		/// <summary>
		/// Gets the areas affected by the action when the controller has 32 areas.
		/// </summary>
		public System.Collections.BitArray ThirtyTwoAreas
		{
			get { return thirtyTwoAreas; }
		}

		#endregion
	}
}
