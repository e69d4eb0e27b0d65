/*
 * Part of the EBL device class that turns block notifications from the protocol object (disable,
 * enable, loop disconnect, time channel) into state in the node tree. ListenBlocks attaches
 * handlers to the protocol's events and UnListenBlocks detaches them. The handlers turn protocol
 * parameters into event-status and hardware-block changes on the root, control-unit, device-type
 * or loop nodes. Per-node block details are stored in the node's LoopUnitProperties page as a
 * re-enable time and cause text, with a second smoke/extra pair, and every read and write swallows
 * failures. A table built on first use gives each block-related event a priority level.
 */
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Protocol;
using WELNETEC.Support;
using WELNETEC.Threading;
using Solrovia.Unison.Abstractions.Enums;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;

namespace WELNETEC.Devices.EBL
{
	// ------------------------------------------------------------------------------------------ //
	public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
	// ------------------------------------------------------------------------------------------ //
	{
		/// <summary>
		/// Null until the first call to EventPrioList or InitEventPrioList, then built once and
		/// reused for the life of the device.
		/// </summary>
		Dictionary<Event, BlockEventPrioLevel> EventShowPrioList; //	Prio-Level fürs BlockEvent<NodeType>IDDOmmited-Event

		CommandCauseTextList m_NodeBlockCauseTexts = new CommandCauseTextList();
		CommandCauseTextList m_NodeUnblockCauseTexts = new CommandCauseTextList();
		/// <summary>
		/// Protocol object whose events ListenBlocks and UnListenBlocks attach to and detach from,
		/// so it must be assigned before either is called.
		/// </summary>
		IEBLG3Protocol m_pProt;
		EBLNetVersions m_eEBLNetVersion;
		bool m_bStarted = false;
		bool m_bConnected;

		bool m_bSynced;
		bool m_bAllowFaultAck = false;
		bool m_bOpenForConnect;
		bool m_bSendAlertAnnunciatonAckReset = false;
		bool m_bSendFireWarningReset = false;
		bool m_bSendDependentReset = false;
		ResetMode m_eAlarmResetMode;
		List<int> m_iRestartedCentral = new List<int>();
		int localcounter;

		public const int ControlUnitVoltageOffset = 2;
		/// <summary>
		/// Each subscription adds one handler, so calling this twice without UnListenBlocks in
		/// between makes each protocol event run its handler twice.
		/// </summary>
		private void ListenBlocks()
		{
			m_pProt.OnAlarmPointDisabled += new AlarmPointDisabled(m_pProt_OnAlarmPointDisabled);
			m_pProt.OnAlarmPointReEnabled += new AlarmPointReEnabled(m_pProt_OnAlarmPointReEnabled);
			m_pProt.OnAlarmPointDisabledSmoke += new AlarmPointDisabled(m_pProt_OnAlarmPointDisabledSmoke);
			m_pProt.OnAlarmPointReEnabledSmoke += new AlarmPointReEnabled(m_pProt_OnAlarmPointReEnabledSmoke);
			m_pProt.OnAlarmZoneDisabled += new AlarmZoneDisabled(m_pProt_OnAlarmZoneDisabled);
			m_pProt.OnAlarmZoneReEnabled += new AlarmZoneReEnabled(m_pProt_OnAlarmZoneReEnabled);
			m_pProt.OnAlertAnnunciationDisabled += new AlertAnnunciation(m_pProt_OnAlertAnnunciationDisabled);
			m_pProt.OnAlertAnnunciationEnabled += new AlertAnnunciation(m_pProt_OnAlertAnnunciationEnabled);
			m_pProt.OnAlertAnnunciationAcknowledge += new AlertAnnunciationAcknowledge(m_pProt_OnAlertAnnunciationAcknowledge);
			m_pProt.OnControlUnitRelayOutputDisabled += new ControlUnitRelayOutputDisabled(m_pProt_OnControlUnitRelayOutputDisabled);
			m_pProt.OnControlUnitRelayOutputEnabled += new ControlUnitRelayOutputEnabled(m_pProt_OnControlUnitRelayOutputEnabled);
			m_pProt.OnControlUnitVoltageOutputDisabled += new ControlUnitVoltageOutputDisabled(m_pProt_OnControlUnitVoltageOutputDisabled);
			m_pProt.OnControlUnitVoltageOutputEnabled += new ControlUnitVoltageOutputEnabled(m_pProt_OnControlUnitVoltageOutputEnabled);
			m_pProt.OnExpansionBoardOutputDisabled += new ExpansionBoardOutputDisabled(m_pProt_OnExpansionBoardOutputDisabled);
			m_pProt.OnExpansionBoardOutputEnabled += new ExpansionBoardOutputEnabled(m_pProt_OnExpansionBoardOutputEnabled);
			m_pProt.OnExpansionBoardZoneLineDisabled += new ExpansionBoardZoneLineDisabled(m_pProt_OnExpansionBoardZoneLineDisabled);
			m_pProt.OnExpansionBoardZoneLineEnabled += new ExpansionBoardZoneLineEnabled(m_pProt_OnExpansionBoardZoneLineEnabled);
			m_pProt.OnGlobalOutputTypeDisabled += new GlobalOutputTypeDisabled(m_pProt_OnGlobalOutputTypeDisabled);
			m_pProt.OnGlobalOutputTypeEnabled += new GlobalOutputTypeEnabled(m_pProt_OnGlobalOutputTypeEnabled);
			m_pProt.OnGlobalOutputTypeDisabledV2 += new GlobalOutputTypeDisabledV2(m_pProt_OnGlobalOutputTypeDisabledV2);
			m_pProt.OnGlobalOutputTypeEnabledV2 += new GlobalOutputTypeEnabledV2(m_pProt_OnGlobalOutputTypeEnabledV2);
			m_pProt.OnInterlockingOutputDisabled += new InterlockingOutputDisabled(m_pProt_OnInterlockingOutputDisabled);
			m_pProt.OnInterlockingOutputReEnabled += new InterlockingOutputReEnabled(m_pProt_OnInterlockingOutputReEnabled);
			m_pProt.OnLoopUnitOutputDisabled += new LoopUnitOutputStatusDisabled(m_pProt_OnLoopUnitOutputDisabled);
			m_pProt.OnLoopUnitOutputEnabled += new LoopUnitOutputStatusEnabled(m_pProt_OnLoopUnitOutputEnabled);
			m_pProt.OnLoopUnitZoneLineDisabled += new LoopUnitZoneLineStatusDisabled(m_pProt_OnLoopUnitZoneLineDisabled);
			m_pProt.OnLoopUnitZoneLineEnabled += new LoopUnitZoneLineStatusEnabled(m_pProt_OnLoopUnitZoneLineEnabled);
			m_pProt.OnNMASTLoopDisconnected += new NMASTLoopDisconnected(m_pProt_OnNMASTLoopDisconnected);
			m_pProt.OnNMASTLoopReconnected += new NMASTLoopReconnected(m_pProt_OnNMASTLoopReconnected);
			m_pProt.OnOutputTypeDisabled += new OutputTypeDisabled(m_pProt_OnOutputTypeDisabled);
			m_pProt.OnOutputTypeEnabled += new OutputTypeEnabled(m_pProt_OnOutputTypeEnabled);
			m_pProt.OnEBL512BS4LoopDisconnected += new EBL512BS4LoopDisconnected(m_pProt_OnEBL512BS4LoopDisconnected);
			m_pProt.OnEBL512BS4LoopReconnected += new EBL512BS4LoopReconnected(m_pProt_OnEBL512BS4LoopReconnected);
			m_pProt.OnSubLoopDisconnected += new SubLoopDisconnected(m_pProt_OnSubLoopDisconnected);
			m_pProt.OnSubLoopReconnected += new SubLoopReconnected(m_pProt_OnSubLoopReconnected);
			m_pProt.OnAlarmPointDisabledByTimeChannel += new AlarmPointDisabledOrEnabledByTimeChannel(m_pProt_OnAlarmPointDisabledByTimeChannel);
			m_pProt.OnAlarmPointEnabledByTimeChannel += new AlarmPointDisabledOrEnabledByTimeChannel(m_pProt_OnAlarmPointEnabledByTimeChannel);
		}

		/// <summary>
		/// Removing a freshly created delegate works because C# delegate equality compares the
		/// target object and the method, not the delegate instance. Removing a handler that was
		/// never added is a no-op, so the extra removal on the next line does not fail.
		/// </summary>
		private void UnListenBlocks()
		{
			m_pProt.OnAlarmPointDisabled -= new AlarmPointDisabled(m_pProt_OnAlarmPointDisabled);
			m_pProt.OnAlarmPointReEnabled -= new AlarmPointReEnabled(m_pProt_OnAlarmPointReEnabled);
			m_pProt.OnAlarmPointDisabledSmoke -= new AlarmPointDisabled(m_pProt_OnAlarmPointDisabledSmoke);
			m_pProt.OnAlarmPointReEnabledSmoke -= new AlarmPointReEnabled(m_pProt_OnAlarmPointReEnabledSmoke);
			m_pProt.OnAlarmZoneDisabled -= new AlarmZoneDisabled(m_pProt_OnAlarmZoneDisabled);
			m_pProt.OnAlarmZoneReEnabled -= new AlarmZoneReEnabled(m_pProt_OnAlarmZoneReEnabled);
			m_pProt.OnAlertAnnunciationActivatedChanged -= m_pProt_OnAlertAnnunciationActivatedChanged;
			m_pProt.OnAlertAnnunciationDisabled -= new AlertAnnunciation(m_pProt_OnAlertAnnunciationDisabled);
			m_pProt.OnAlertAnnunciationEnabled -= new AlertAnnunciation(m_pProt_OnAlertAnnunciationEnabled);
			m_pProt.OnControlUnitRelayOutputDisabled -= new ControlUnitRelayOutputDisabled(m_pProt_OnControlUnitRelayOutputDisabled);
			m_pProt.OnControlUnitRelayOutputEnabled -= new ControlUnitRelayOutputEnabled(m_pProt_OnControlUnitRelayOutputEnabled);
			m_pProt.OnControlUnitVoltageOutputDisabled -= new ControlUnitVoltageOutputDisabled(m_pProt_OnControlUnitVoltageOutputDisabled);
			m_pProt.OnControlUnitVoltageOutputEnabled -= new ControlUnitVoltageOutputEnabled(m_pProt_OnControlUnitVoltageOutputEnabled);
			m_pProt.OnExpansionBoardOutputDisabled -= new ExpansionBoardOutputDisabled(m_pProt_OnExpansionBoardOutputDisabled);
			m_pProt.OnExpansionBoardOutputEnabled -= new ExpansionBoardOutputEnabled(m_pProt_OnExpansionBoardOutputEnabled);
			m_pProt.OnExpansionBoardZoneLineDisabled -= new ExpansionBoardZoneLineDisabled(m_pProt_OnExpansionBoardZoneLineDisabled);
			m_pProt.OnExpansionBoardZoneLineEnabled -= new ExpansionBoardZoneLineEnabled(m_pProt_OnExpansionBoardZoneLineEnabled);
			m_pProt.OnGlobalOutputTypeDisabled -= new GlobalOutputTypeDisabled(m_pProt_OnGlobalOutputTypeDisabled);
			m_pProt.OnGlobalOutputTypeEnabled -= new GlobalOutputTypeEnabled(m_pProt_OnGlobalOutputTypeEnabled);
			m_pProt.OnGlobalOutputTypeDisabledV2 -= new GlobalOutputTypeDisabledV2(m_pProt_OnGlobalOutputTypeDisabledV2);
			m_pProt.OnGlobalOutputTypeEnabledV2 -= new GlobalOutputTypeEnabledV2(m_pProt_OnGlobalOutputTypeEnabledV2);
			m_pProt.OnInterlockingOutputDisabled -= new InterlockingOutputDisabled(m_pProt_OnInterlockingOutputDisabled);
			m_pProt.OnInterlockingOutputReEnabled -= new InterlockingOutputReEnabled(m_pProt_OnInterlockingOutputReEnabled);
			m_pProt.OnLoopUnitOutputDisabled -= new LoopUnitOutputStatusDisabled(m_pProt_OnLoopUnitOutputDisabled);
			m_pProt.OnLoopUnitOutputEnabled -= new LoopUnitOutputStatusEnabled(m_pProt_OnLoopUnitOutputEnabled);
			m_pProt.OnLoopUnitZoneLineDisabled -= new LoopUnitZoneLineStatusDisabled(m_pProt_OnLoopUnitZoneLineDisabled);
			m_pProt.OnLoopUnitZoneLineEnabled -= new LoopUnitZoneLineStatusEnabled(m_pProt_OnLoopUnitZoneLineEnabled);
			m_pProt.OnNMASTLoopDisconnected -= new NMASTLoopDisconnected(m_pProt_OnNMASTLoopDisconnected);
			m_pProt.OnNMASTLoopReconnected -= new NMASTLoopReconnected(m_pProt_OnNMASTLoopReconnected);
			m_pProt.OnOutputTypeDisabled -= new OutputTypeDisabled(m_pProt_OnOutputTypeDisabled);
			m_pProt.OnOutputTypeEnabled -= new OutputTypeEnabled(m_pProt_OnOutputTypeEnabled);
			m_pProt.OnSubLoopDisconnected -= new SubLoopDisconnected(m_pProt_OnSubLoopDisconnected);
			m_pProt.OnSubLoopReconnected -= new SubLoopReconnected(m_pProt_OnSubLoopReconnected);
			m_pProt.OnAlarmPointDisabledByTimeChannel -= new AlarmPointDisabledOrEnabledByTimeChannel(m_pProt_OnAlarmPointDisabledByTimeChannel);
			m_pProt.OnAlarmPointEnabledByTimeChannel -= new AlarmPointDisabledOrEnabledByTimeChannel(m_pProt_OnAlarmPointEnabledByTimeChannel);
		}

		#region Block Handles

		[RunInLocalThread]
		void m_pProt_OnAlarmPointEnabledByTimeChannel(DateTime dt, bool sync, ushort zone, byte address, TechnicalNumber technicalNumber, string text)
		{
			DebugLog(string.Format("OnAlarmPointEnabledByTimeChannel - Time{0}, sync{1}, Zone:{2}, Address:{3}, techno:{4}, Text:{5}",
					 dt, sync, zone, address, technicalNumber.ToString(), text), DebugLevel.Info);
			// Shares AlarmPointDisabled with the disabled-by-time-channel handler below. The two
			// differ only in the fifth argument, which is false here and true there; the reason is
			// TimeChannel in both.
			AlarmPointDisabled(dt, zone, address, EBLDisableReason.TimeChannel, false, false, 0, 0, false);
		}

		[RunInLocalThread]
		void m_pProt_OnAlarmPointDisabledByTimeChannel(DateTime dt, bool sync, ushort zone, byte address, TechnicalNumber technicalNumber, string text)
		{
			DebugLog(string.Format("OnAlarmPointDisabledByTimeChannel - Time{0}, sync{1}, Zone:{2}, Address:{3}, techno:{4}, Text:{5}",
					 dt, sync, zone, address, technicalNumber.ToString(), text), DebugLevel.Info);
			AlarmPointDisabled(dt, zone, address, EBLDisableReason.TimeChannel, true, false, 0, 0, false);
		}

		[RunInLocalThread]
		void m_pProt_OnSubLoopReconnected(DateTime dt, int controlunit, int loop, int subloop)
		{
			// int.MinValue marks a loop-level notification with no sub-loop, which the branch
			// comments call the NMAST case.
			if (subloop != int.MinValue)
			{
				DebugLog(string.Format("OnSubLoopReconnected - DateTime:{0}, Control:{1}, Loop:{2}, subLoop:{3}",
						 dt, controlunit, loop, subloop), DebugLevel.Info);
				// A reconnect always passes false for both the sync and block arguments. The
				// disconnect handler below forwards its own sync flag and passes true for block.
				BlockSubLoopOnLoopUnit(false, false, controlunit, loop, subloop);
			}
			else // NMAST!!!
			{
				DebugLog(string.Format("OnSubLoopReconnected !!! NMAST!!! - DateTime:{0}, Control:{1}, Loop:{2}",
						 dt, controlunit, loop), DebugLevel.Info);
				// With no sub-loop, the whole loop node found by FindLoop is unblocked at
				// control-unit level instead.
				BlockLoopOnControlUnit(false, FindLoop(controlunit, loop));
			}
		}

		[RunInLocalThread]
		void m_pProt_OnSubLoopDisconnected(DateTime dt, bool sync, int controlunit, int loop, int subloop)
		{
			if (subloop != int.MinValue)
			{
				DebugLog(string.Format("OnSubLoopDisconnected - DateTime:{0}, Control:{1}, Loop:{2}, subLoop:{3}",
						 dt, controlunit, loop, subloop), DebugLevel.Info);
				BlockSubLoopOnLoopUnit(sync, true, controlunit, loop, subloop);
			}
			else // NMAST!!!
			{
				DebugLog(string.Format("OnSubLoopDisconnect !!! NMAST!!! - DateTime:{0}, Control:{1}, Loop:{2}",
						 dt, controlunit, loop), DebugLevel.Info);
				BlockLoopOnControlUnit(true, FindLoop(controlunit, loop));
			}
		}

		/// <summary>
		/// Sets the lamp event for the output type on the root node first. That event is set even
		/// when no matching device-type node exists, because the early return comes after it.
		/// </summary>
		void BlockDeviceTypeOnSystem(bool bBlock, EBLDisableReason Reason, EBLG3OutputType outputType, bool bAllSucceeded = true)
		{
			//Lampenevent für alle Devices dieses Types setzen
			EBLEvent eblevent = EBLConvert.GetWelnetecEvent(outputType);

			SetEventStatus(new EventStatusParams<EBLEvent>(eblevent, RootNode, bBlock, false, EBLConvert.GetBlockName(Reason)));
			// Only the alarm-device type also drives the separate LED event, with the same block
			// flag and an empty text.
			if (eblevent == EBLEvent.HasAlarmDevicesDisabled)
			{
				SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDAlarmDevicesDisabled, RootNode, bBlock, false, string.Empty));
			}

			//DeviceType finden
			Node nDeviceType = FindDeviceTypeFromOutputType(RootNode, outputType);
			if (nDeviceType == null)
			{
				return;
			}

			//Block DeviceType vs. Block DeviceType partly
			SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.WarningSystemPartlyDisabled, nDeviceType, !bAllSucceeded && bBlock, false, ""));

			//Block HW
			SetHWBlock(nDeviceType, bBlock, Properties.Resources.E_ItemBlocked);
		}

		/// <summary>
		/// Control-unit version of BlockDeviceTypeOnSystem. If the control unit number has no node,
		/// nothing changes. It never touches the partly-disabled warning or the LED event.
		/// </summary>
		void BlockDeviceTypeOnControlUnit(bool bBlock, EBLDisableReason Reason, EBLG3OutputType outputType, int ControlUnit)
		{
			//ControlUnit finden
			Node nControlUnit = FindControlUnit(ControlUnit);
			if (nControlUnit == null)
			{
				return;
			}

			//Block Control			
			EBLEvent eblevent = EBLConvert.GetWelnetecEvent(outputType);
			SetEventStatus(new EventStatusParams<EBLEvent>(eblevent, nControlUnit, bBlock, false, EBLConvert.GetBlockName(Reason)));

			//DeviceType finden
			Node nDeviceType = FindDeviceTypeFromOutputType(nControlUnit, outputType);
			if (nDeviceType == null)
			{
				return;
			}

			//Block Devicetype
			SetHWBlock(nDeviceType, bBlock, Properties.Resources.E_ItemBlocked);
		}

		[RunInLocalThread]
		private void m_pProt_OnOutputTypeEnabled(DateTime dt, int controlunit, EBLOutputType type)
		{
			// The protocol's EBLOutputType is cast straight to EBLG3OutputType, so the mapping
			// depends on the two enums sharing numeric values. Protocol enable and disable of an
			// output type are always recorded with the UserDefined reason.
			BlockDeviceTypeOnControlUnit(false, EBLDisableReason.UserDefined, (EBLG3OutputType)type, controlunit);
		}

		[RunInLocalThread]
		private void m_pProt_OnOutputTypeDisabled(DateTime dt, bool bSync, int controlunit, EBLOutputType type)
		{
			BlockDeviceTypeOnControlUnit(true, EBLDisableReason.UserDefined, (EBLG3OutputType)type, controlunit);
		}

		/// <summary>
		/// Gives the re-enable time that applies to a block. Unblocking (bBlock false) always
		/// yields null. For a block, an explicit dtReEnableTime wins; otherwise the time stored on
		/// the node is used.
		/// </summary>
		private DateTime? HasReEnableTime(Node pNode, bool bBlock, DateTime? dtReEnableTime)
		{
			if (!bBlock)
			{
				return null;
			}

			if (dtReEnableTime != null)
			{
				return dtReEnableTime;
			}

			try
			{
				string temp = (string)pNode.GetPropertyPageData<LoopUnitProperties>(MainDB).GetParam(IdProperties.BlockEventUntilTime);
				// An empty stored value means no time was saved. Any failure to read or
				// deserialize lands in the empty catch and also gives null.
				if (temp == string.Empty)
				{
					return null;
				}
				DateTime dt = SerializationTools.DeserializeString<DateTime>(temp);
				return dt;
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Writes and saves only when the time or cause text is not already empty. This avoids a
		/// save when there is nothing to clear; a null stored value counts as not empty and is
		/// overwritten.
		/// </summary>
		private void ClearPropertyBlockEventInfo(Node pNode)
		{
			try
			{
				PPageData<LoopUnitProperties> propertyPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
				string temp = (string)propertyPageData.GetParam(IdProperties.BlockEventUntilTime);
				string tempText = (string)propertyPageData.GetParam(IdProperties.BlockCauseText);
				if (temp != string.Empty || tempText != string.Empty)
				{
					propertyPageData.SetParam(IdProperties.BlockEventUntilTime, string.Empty);
					propertyPageData.SetParam(IdProperties.BlockCauseText, string.Empty);
					propertyPageData.Save();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same pattern as ClearPropertyBlockEventInfo, but for the smoke time and extra cause text
		/// pair.
		/// </summary>
		private void ClearPropertyBlockSmokeEventInfo(Node pNode)
		{
			try
			{
				PPageData<LoopUnitProperties> propertyPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
				string temp = (string)propertyPageData.GetParam(IdProperties.BlockSmokeEventUntilTime);
				string tempText = (string)propertyPageData.GetParam(IdProperties.BlockExtraCauseText);
				if (temp != string.Empty || tempText != string.Empty)
				{
					propertyPageData.SetParam(IdProperties.BlockSmokeEventUntilTime, string.Empty);
					propertyPageData.SetParam(IdProperties.BlockExtraCauseText, string.Empty);
					propertyPageData.Save();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Unlike the smoke variant, this clears and saves unconditionally. It shares its two
		/// fields with the smoke methods, so it also removes any smoke re-enable time.
		/// </summary>
		private void ClearPropertyBlockExtraEventInfo(Node pNode)
		{
			try
			{
				PPageData<LoopUnitProperties> propertyPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
				propertyPageData.SetParam(IdProperties.BlockSmokeEventUntilTime, string.Empty);
				propertyPageData.SetParam(IdProperties.BlockExtraCauseText, string.Empty);
				propertyPageData.Save();
			}
			catch
			{
			}
		}

		private void SetNodeBlockProperties(Node pNode, string causeText, DateTime? dtReenableTime)
		{
			try
			{
				PPageData<LoopUnitProperties> propertyPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
				string temp = string.Empty;
				// With no re-enable time the stored value is null rather than empty.
				// GetNodeBlockProperties uses IsNullOrEmpty, so it treats both as unset. The
				// ToString here and the DateTime.Parse in the getter both use the current culture,
				// so they match only while that culture stays the same.
				temp = dtReenableTime == null ? null : dtReenableTime.ToString();
				propertyPageData.SetParam(IdProperties.BlockEventUntilTime, temp);
				propertyPageData.SetParam(IdProperties.BlockCauseText, causeText);
				propertyPageData.Save();
			}
			catch
			{
			}
		}

		private void SetNodeBlockSmokeProperties(Node pNode, string causeText, DateTime? dtReenableTime)
		{
			try
			{
				PPageData<LoopUnitProperties> propertyPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
				string temp = string.Empty;
				// Stores the smoke re-enable time the same way as SetNodeBlockProperties,
				// including null when no time is given.
				temp = dtReenableTime == null ? null : dtReenableTime.ToString();
				propertyPageData.SetParam(IdProperties.BlockSmokeEventUntilTime, temp);
				propertyPageData.SetParam(IdProperties.BlockExtraCauseText, causeText);
				propertyPageData.Save();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the same two fields as SetNodeBlockSmokeProperties, but always sets the smoke
		/// time to empty. Setting an extra cause therefore drops any stored smoke re-enable time.
		/// </summary>
		private void SetNodeBlockExtraProperties(Node pNode, string causeText)
		{
			try
			{
				PPageData<LoopUnitProperties> propertyPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
				string temp = string.Empty;
				propertyPageData.SetParam(IdProperties.BlockSmokeEventUntilTime, temp);
				propertyPageData.SetParam(IdProperties.BlockExtraCauseText, causeText);
				propertyPageData.Save();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns true only if the property page was read without an exception. On false the
		/// outputs keep their defaults: null time and empty text. A stored time that fails
		/// DateTime.Parse also gives false, even though causeText has already been filled by then.
		/// </summary>
		private bool GetNodeBlockProperties(Node pNode, out DateTime? dtReenableTime, out string causeText)
		{
			dtReenableTime = null;
			causeText = string.Empty;

			try
			{
				PPageData<LoopUnitProperties> propertyPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
				string temp = (string)propertyPageData.GetParam(IdProperties.BlockEventUntilTime);
				causeText = (string)propertyPageData.GetParam(IdProperties.BlockCauseText);

				// A null or empty stored time means no re-enable time is set, so it is not parsed.
				if (!string.IsNullOrEmpty(temp))
				{
					dtReenableTime = DateTime.Parse(temp);
				}

				return true;
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Smoke counterpart of GetNodeBlockProperties with the same default and failure behaviour,
		/// reading the smoke time and the extra cause text.
		/// </summary>
		private bool GetNodeBlockSmokeProperties(Node pNode, out DateTime? dtReenableTime, out string causeText)
		{
			dtReenableTime = null;
			causeText = string.Empty;

			try
			{
				PPageData<LoopUnitProperties> propertyPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
				string temp = (string)propertyPageData.GetParam(IdProperties.BlockSmokeEventUntilTime);
				causeText = (string)propertyPageData.GetParam(IdProperties.BlockExtraCauseText);

				if (!string.IsNullOrEmpty(temp))
				{
					dtReenableTime = DateTime.Parse(temp);
				}

				return true;
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Reads only the extra cause text, which the smoke and extra setters share. It returns
		/// false with an empty text if the page cannot be read.
		/// </summary>
		private bool GetNodeBlockExtraCauseTextProperties(Node pNode, out string causeText)
		{
			causeText = string.Empty;

			try
			{
				PPageData<LoopUnitProperties> propertyPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
				causeText = (string)propertyPageData.GetParam(IdProperties.BlockExtraCauseText);
				return true;
			}
			catch
			{
			}

			return false;
		}

		#endregion

		/// <summary>
		/// Builds the table on first use, so callers always get a non-null dictionary.
		/// </summary>
		public Dictionary<Event, BlockEventPrioLevel> EventPrioList()
		{
			if (EventShowPrioList == null)
			{
				InitEventPrioList();
			}
			return EventShowPrioList;
		}

		/// <summary>
		/// The null check makes a repeated call a no-op. The collection initializer calls Add, so
		/// it would throw ArgumentException if two lookups returned the same Event instance.
		/// </summary>
		void InitEventPrioList()
		{
			if (EventShowPrioList == null)
			{
				// Uses Event objects, not EBLEvent values, as keys, so lookups need the same
				// instances that GetEvent and the reserved-event lookup return. The loop-blocked
				// and zone-blocked entries are deliberately kept with the levels exactly as
				// written here.
				EventShowPrioList = new Dictionary<Event, BlockEventPrioLevel>
				{
					{
						MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.BlockEvenDIDOmmited),
						BlockEventPrioLevel.bpReservedBlock
					}
					,
					{
						GetEvent(EBLEvent.ItemBlockedByLoop),
						BlockEventPrioLevel.bpZone
					}
					,
					{
						GetEvent(EBLEvent.ItemBlockedByZone),
						BlockEventPrioLevel.bpLoop
					}
					,
					{
						GetEvent(EBLEvent.ItemBlockedByParent),
						BlockEventPrioLevel.bpZone
					}
					,
					{
						GetEvent(EBLEvent.ItemBlockedByTimeChannel),
						BlockEventPrioLevel.bpTimeChannel
					}
					,
					{
						GetEvent(EBLEvent.ItemBlockedByTimeChannelSmoke),
						BlockEventPrioLevel.bpTimeChannelSmoke
					}
					,
					{
						GetEvent(EBLEvent.ItemBlockSmoke),
						BlockEventPrioLevel.bpSmoke
					}
					,
					{
						GetEvent(EBLEvent.LoopBlocked),
						BlockEventPrioLevel.bpLoop
					}
				};
			}
		}

		/// <summary>
		/// Any non-zero status from GetEventStatus counts as active.
		/// </summary>
		private bool IsNodeEventActive(Node pNode, Event pEvent)
		{
			var activestatus = GetEventStatus(pEvent, pNode, false);
			return activestatus != 0;
		}
	}
	// ====================================================================================== //
}
