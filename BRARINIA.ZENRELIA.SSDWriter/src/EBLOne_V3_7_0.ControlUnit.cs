/*
 * Fills fixed-layout, by-ref structures with settings from the fire alarm model for one control
 * unit. These cover loop units, the control unit, system settings, display units, interlockings
 * and output groups, plus two lookup tables between zone/address and loop/loop address. Most
 * methods copy fields with narrowing casts to ushort or byte, so out-of-range values keep only
 * their low bits. Every text goes through PutString, which cuts or pads it to a fixed width before
 * conversion. WriteToFile saves the serialized result of GetSSD, and GetChecksumFromData reads the
 * checksum back from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using EBLSystem = BRARINIA.ZENRELIA.Data.Units.EBLSystem;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
	public partial class EBLOne_V3_7_0 : ISSDWriter
	{
		/// <summary>
		/// Continue is set to true whatever the object is. A point whose Type.Id is 16 is written
		/// as triggerable and indexed by its Trigger's SSDIndex rather than its own.
		/// SupervisedInput is tested first, so an object matching both SupervisedInput and Input
		/// takes that branch. An object matching no branch keeps the Type and Index it already had.
		/// </summary>
		private void PutInputOutput(EBLObject ob, ref InputOutput io)
		{
			io.Continue = true;
			if (ob is SupervisedInput)
			{
				var i = (SupervisedInput)ob;
				if (i.Type.Id == 16)
				{
					io.Type = (ushort)InputOutput.ePointType.TriggerableInput;
					io.Index = (ushort)i.Trigger.SSDIndex;
				}
				else
				{
					io.Type = (ushort)InputOutput.ePointType.NonTriggerableInput;
					io.Index = (ushort)i.SSDIndex;
				}
			}
			else if (ob is Input)
			{
				var i = (Input)ob;
				if (i.Type.Id == 16)
				{
					io.Type = (ushort)InputOutput.ePointType.TriggerableInput;
					io.Index = (ushort)i.Trigger.SSDIndex;
				}
				else
				{
					io.Type = (ushort)InputOutput.ePointType.NonTriggerableInput;
					io.Index = (ushort)i.SSDIndex;
				}
			}
			else if (ob is Output)
			{
				io.Type = (ushort)InputOutput.ePointType.Output;
				io.Index = (ushort)ob.SSDIndex;
			}
		}

		protected void PutRepeater4585(Repeater4585 LU, ref LoopUnitEBLOne[] ssdlu)
		{
			// Each loop unit is written at the slot equal to its Id, so ssdlu must be longer than
			// the largest Id, and Address repeats that Id.
			ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.Repeater4585;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;

			ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance =
				Formula.Formula.ComputeMaxLoopResistance((ILoop)LU);
			// The formula writes quiescent and maximum consumption straight into the struct fields
			// through the ref arguments.
			Formula.Formula.ComputeLoopConsumption((ILoop)LU,
				ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient,
				ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
			// A manual total replaces only the computed maximum; the quiescent value stays as
			// computed.
			if (LU.Consumption.UseManualTotalMaxConsumption)
				ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax =
					(ushort)LU.Consumption.ManualTotalMaxConsumption;
		}

		private void PutIOUnit4460(IO4460 LU, ref LoopUnitEBLOne[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.IOUnit;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			// Only the first output is written, so Outputs needs at least one entry.
			ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;
		}

		protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref LoopUnitEBLOne[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.SC1_WithSCIType;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 =
				(ushort)LU.Output.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber =
				(ushort)LU.SequenceNumber;
			// Resistance is derived from the output's minimum voltage, maximum current and
			// minimum-voltage constant, each truncated to int before the call.
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance =
				(ushort)
				Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent,
					(int)LU.Output.MinVoltageConstant);
		}

		protected void PutFireDoorClosingControlUnit(ControlUnit CU)
		{
		}

		/// <summary>
		/// Cuts S to Max characters, optionally pads it with spaces up to Max, converts it and
		/// copies the bytes into Dest from offset 0. For example, with Max 40 "Zone A" becomes 6
		/// characters plus 34 spaces. Without padding, bytes beyond the converted text keep their
		/// old contents. S must not be null, and CopyTo throws if the converted bytes are longer
		/// than Dest.
		/// </summary>
		protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max,
			bool fPadWithBlanks)
		{
			if (S.Length > Max)
			{
				S = S.Substring(0, Max);
			}

			if (fPadWithBlanks)
				while (S.Length < Max)
					S += " ";

			SC.ToControlUnitString(S).CopyTo(Dest, 0);
		}

		public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter,
			ref byte[] h5a4, ref DownloadInformationSSD downloadinfo)
		{
			// Builds a two-line text: system name, newline, then the latest download time in the
			// convention's date pattern plus hours and minutes. The newline counts toward the
			// 40-character limit, so a long name can push the time out.
			var Text = doc.FireAlarmSystem.Name + Environment.NewLine +
			           CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");

			PutString(theStringConverter, Text, ref h5a4, 40, true);

			PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
			PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
			PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
		}

		protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref EBLWinData eBLWinData)
		{
			eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
		}

		public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter,
			ref ControlUnitEBLOne ssdcu)
		{
			// The double cast keeps only the low 8 bits of Id; an Id of 257 becomes 1.
			ssdcu.ControlUnitId = (ushort)(byte)CU.Id;

			// The name is converted with the UTF8 converter instead of the passed converter.
			PutString(UTF8, CU.Name, ref ssdcu.Text, 40, true);

			// The loop counts come from document constants, so each output and input collection
			// must hold at least that many entries.
			for (var x = 0; x < _Document.Constants.NumberOfControlUnitVoltageOutputs; x++)
				ssdcu.SupervisedOutputs[x] = (ushort)CU.VoltageOutputs[x].SSDIndex;
			for (var x = 0; x < _Document.Constants.NumberOfControlUnitRelayOutputs; x++)
				ssdcu.RelayOutputs[x] = (ushort)CU.RelayOutputs[x].SSDIndex;

			for (var x = 0; x < _Document.Constants.NumberOfControlUnitInputs; x++)
				ssdcu.GeneralInputs[x] = (ushort)CU.Inputs[x].SSDIndex;

			// Supervised inputs follow the general ones at the same positions in both arrays. With
			// 4 general and 2 supervised inputs, indices 4 and 5 are filled here.
			for (var x = (int)_Document.Constants.NumberOfControlUnitInputs;
				x < _Document.Constants.NumberOfControlUnitInputs +
				_Document.Constants.NumberOfSupervisedControlUnitInputs; x++)
				ssdcu.GeneralInputs[x] = (ushort)CU.Inputs[x].SSDIndex;

			// One flag is set per annunciated control unit, indexed by its Id; Ids of 30 and above
			// are skipped.
			foreach (var AnnunciatedControlUnit in CU.SelectiveAlarmPresentationControlUnits.Items)
				if (AnnunciatedControlUnit.ContainedEBLObject.Id < 30)
					ssdcu.SelectedAlarmPresentationControlUnits[(int)AnnunciatedControlUnit
							.ContainedEBLObject
							.Id]
						= 1;

			ssdcu.ControlUnitId = (ushort)(byte)CU.Id;
			ssdcu.DataConverterInstalled = CU.DataConverter;
			ssdcu.MMIBoardMounted = CU.MMI;
			ssdcu.PrinterMounted = CU.Printer;
			ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
			ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
			ssdcu.Prewarning = CU.UsePreWarning;
			ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;

			// The selective reset set always includes this unit itself, then each unit in its
			// reset list.
			if (CU.UseSelectiveAlarmReset)
			{
				ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);

				for (var i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
					ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
			}

			// With no alarm-from-CU inputs the unit runs Normal. If the first such input belongs
			// to this unit, compared by reference, it is Master; otherwise it is Slave.
			if (_AlarmFromCUInputs == null || _AlarmFromCUInputs.Count == 0)
				ssdcu.MasterSlaveMode = (ushort)ControlUnitMode.Normal;
			else if (_AlarmFromCUInputs[0].ParentControlUnit == CU)
				ssdcu.MasterSlaveMode = (ushort)ControlUnitMode.Master;
			else
				ssdcu.MasterSlaveMode = (ushort)ControlUnitMode.Slave;

			// Gives each voltage output its maximum serial resistance, worked out by the same
			// formula the 4471 output unit uses.
			for (ushort x = 0; x < _Document.Constants.NumberOfControlUnitVoltageOutputs; x++)
				ssdcu.MaxResistanceForSupervisedOutput[x] =
					(ushort)Formula.Formula.ComputeSerialResistance((int)CU.VoltageOutputs[x].MinVoltage,
						(int)CU.VoltageOutputs[x].MaxCurrent,
						(int)CU.VoltageOutputs[x].MinVoltageConstant);
		}

		public void PutSystem(ref EBLSystemEBLOne ssdsys, ref byte[] lcdtext, EBLSystem Sys,
			bool fATRActivatedByInput,
			bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput,
			StringConverter theStringConverter)
		{
			ssdsys.SilenceBuzzerWithDoorSwitch = Sys.SilenceBuzzerWithDoorSwitch;
			ssdsys.FlashLEDOnMCP = Sys.FlashLEDOn3333;
			ssdsys.GlobalResetOfFanControlOutputs = Sys.GlobalResetOfFanControlOutputs;
			ssdsys.EnhancedDisablement = Sys.UseEnhancedDisablement;
			ssdsys.LatchFaults = Sys.LatchFaults;
			ssdsys.Prewarning = Sys.UsePreWarning;
			ssdsys.RedundantTLON = Sys.RedundantTLON;
			ssdsys.AlarmResetMethod = Sys.AlarmResetMethod;
			ssdsys.DisableRoutingEquipmentByOpenDoor = Sys.DisableRoutingEquipmentByDoorSwitch;
			ssdsys.SilenceSwitchDisablesAlarmDevices = Sys.SilenceSwitchDisablesAlarmDevices;

			// The acknowledgement and investigation times are cast to byte, so values above 255
			// wrap.
			ssdsys.AlertAnnunciation.AlertAckTime = (byte)Sys.AlertAnnunciationAcknowledgementTime;
			ssdsys.AlertAnnunciation.AlertInvestTime = (byte)Sys.AlertAnnunciationInvestigationTime;
			ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
			ssdsys.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;
			ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
			ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;

			ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
			// Only the hour and minute of the door closing time are stored.
			ssdsys.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
			ssdsys.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;
			ssdsys.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;

			ssdsys.DelayedAlarmTime = Sys.AlarmPointDelayTime;
			ssdsys.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;

			// These four flags come from the caller, not from Sys.
			ssdsys.ATRActivatedByInput = fATRActivatedByInput;
			ssdsys.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
			ssdsys.FTRActivatedByInput = fFTRActivatedByInput;
			ssdsys.VentilationActivatedByInput = fVentilationActivatedByInput;

			ssdsys.GreenPollingLED = Sys.GreenPollingLED;
			ssdsys.UseEN54_2MenuDuringFireAlarm = Sys.UseEN54_2MenuDuringFireAlarm;
			ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
			ssdsys.Wireless4621Language = (ushort)Sys.Wireless4621Language.Id;
			ssdsys.Wireless2nd4621Language = (ushort)Sys.Wireless2nd4621Language.Id;
			ssdsys.WindowsPassword = Sys.WindowsPassword;
			// The user text goes into the separate LCD buffer, cut or padded to 40 characters.
			PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
		}

		/// <summary>
		/// Searches every loop unit of each loop, then one level of sub-units inside any loop unit
		/// that implements ILoop. Returns the first unit holding AP by reference, or null if none
		/// does. A direct loop unit is checked before its own sub-units.
		/// </summary>
		protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
		{
			foreach (Loop L in CU.Loops)
			foreach (var LU in L.LoopUnits.Items)
			{
				var AP2 = LU.GetAlarmPoints();

				if (AP2 != null)
					foreach (var AP1 in AP2)
						if (AP == AP1)
							return LU;

				var ILoop = LU as ILoop;
				if (ILoop != null)
					foreach (var SU in ILoop.LoopUnits.Items)
					{
						AP2 = SU.GetAlarmPoints();
						if (AP2 != null)
							foreach (var AP1 in AP2)
								if (AP == AP1)
									return SU;
					}
			}

			return null;
		}

		/// <summary>
		/// Only alarm points found on this control unit get a row, so rows are packed without gaps
		/// and tablesize ends up as the row count.
		/// </summary>
		protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU,
			ref ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
		{
			var Count = 0;

			foreach (var AP in AlarmPoints)
			{
				var LU = FindLoopUnitWithAlarmPoint(AP, CU);

				if (LU != null)
				{
					ssd[Count].Zone = (ushort)AP.Zone;
					ssd[Count].Address = (byte)AP.Address;
					ssd[Count].Loop = (byte)LU.Parent.Id;
					// For a sub-unit of a Repeater4585, the loop written is the repeater's parent
					// loop instead of the repeater.
					if (LU.Parent is Repeater4585)
						ssd[Count].Loop = (byte)LU.Parent.Parent.Id;
					ssd[Count].LoopAddress = (byte)LU.Id;
					Count++;
				}
			}

			tablesize = (ushort)Count;
		}

		/// <summary>
		/// Count carries over from loop to loop, so each loop's rows follow the previous loop's
		/// rows.
		/// </summary>
		protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C,
			ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
		{
			var Count = 0;

			foreach (Loop L in C.Loops)
			{
				Count = PutLoopInTechnicalNumberToZoneAddressTable(technossd, Count, L);
			}

			technotablesize = (ushort)Count;
			return Count;
		}

		private static int PutLoopInTechnicalNumberToZoneAddressTable(TechnicalNumberToZoneAddress[] technossd,
			int Count, Loop L)
		{
			// Sorts a copy of the loop units, using LoopUnit's own ordering, so rows appear in
			// that order; the loop's collection itself is left unsorted.
			var list = new List<LoopUnit>();
			list.AddRange(L.AllLoopUnits.Items);
			list.Sort();
			foreach (var LU in list)
			{
				var APs = LU.GetAlarmPoints();
				if (APs != null)
				{
					// MoreOfSameTechnicalNumber is true on every row of a loop unit except its
					// last. With 3 alarm points the counter runs 1, 2, 3 against a length of 3,
					// giving true, true, false.
					var moreoftsametechnicalnumber = 1;
					foreach (var AP in APs)
					{
						technossd[Count].Loop = (byte)L.Id;
						technossd[Count].LoopAddress = (byte)LU.Id;
						technossd[Count].Zone = (ushort)AP.Zone;
						// Through the byte cast only the low 8 bits of the address are kept.
						technossd[Count].Address = (ushort)(byte)AP.Address;
						technossd[Count].MoreOfSameTechnicalNumber = moreoftsametechnicalnumber < APs.Length;
						moreoftsametechnicalnumber++;
						Count++;
					}
				}
			}

			return Count;
		}

		public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU,
			ref ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize,
			ref TechnicalNumberToZoneAddress[] technossd,
			ref ushort technotablesize)
		{
			PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
			PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
		}

		/// <summary>
		/// Only output groups used by this control unit are written, into slot Id - 1, so group Ids
		/// start at 1. Used groups get control expression numbers 1, 2, 3 in iteration order, and
		/// unused groups take no number. OutputGroupNumber adds up what PutControlExpression
		/// returns and is passed back as the next starting position in ce.
		/// </summary>
		protected void PutOutputGroups(ref ControlGroup[] groups, ref ControlExpression[] ce,
			List<EBLObject> TimeChannels,
			List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings)
		{
			uint OutputGroupNumber = 0;
			uint ControlExpressionNumber = 1;

			foreach (var OG in OutputGroups)
			{
				if (_Document.IsOutputGroupUsed(OG, _ControlUnit))
				{
					groups[OG.Id - 1].AcknowledgementTime = (ushort)OG.AcknowledgeTime;
					groups[OG.Id - 1].InvestigationTime = (ushort)OG.InvestigationTime;
					groups[OG.Id - 1].ControlExpression = ControlExpressionNumber++;

					PutString(UTF8, OG.Name, ref groups[OG.Id - 1].Text, 40, true);
					OutputGroupNumber += PutControlExpression(OG.ControlExpression, TimeChannels, ExternalFaults,
						TechnicalWarnings,
						OutputGroupNumber, ref ce);
				}
			}
		}

		public void PutDisplayUnits(DisplayUnitCollection Units, ref DUUnitSSDEBLOne[] ssd)
		{
			foreach (DisplayUnit Unit in Units)
			{
				// The stored type is the unit's type plus one, in the slot given by the unit's Id.
				ssd[Unit.Id].Type = (byte)(Unit.Type + 1);
				PutString(UTF8, Unit.Name, ref ssd[Unit.Id].Text, 40, true);

				var d = Unit as DisplayUnit5054GeneralControlPanel;
				if (d != null)
				{
					ssd[Unit.Id].ChangeCounter = (byte)d.ChangeCounter;

					// Sub-panels fill Panel from index 0 in collection order.
					var i = 0;
					foreach (DU5054SubPanel SubPanel in d.SubPanels)
					{
						ssd[Unit.Id].Panel[i].Type = (ushort)SubPanel.Type;

						switch (SubPanel.Type)
						{
							// Input and voice alarm panels store the input's SSDIndex. Power
							// fault, silence and reset panels store no number. Fan control stores
							// the global fan control id, and output group panels store the group
							// Id.
							case eSubPanel.Input:
							case eSubPanel.VoiceAlarm:
								ssd[Unit.Id].Panel[i].Number = (ushort)SubPanel.SubPanelInput.SSDIndex;
								break;
							case eSubPanel.PowerFaultAlarmCondition:
								break;
							case eSubPanel.SystemSilence:
								break;
							case eSubPanel.SystemReset:
								break;
							case eSubPanel.FanControl:
								ssd[Unit.Id].Panel[i].Number = SubPanel.SubPanelFanControl.SystemGlobalFanControlId;
								break;
							case eSubPanel.OutputGroup:
								ssd[Unit.Id].Panel[i].Number = (ushort)SubPanel.SubPanelOutputGroup.Id;
								break;
							default:
								break;
						}

						i++;
					}
				}
			}
		}

		protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter,
			ref Interlocking ssd)
		{
			ssd.Area = (uint)IC.Area;
			ssd.Point = (uint)IC.Point;
			ssd.ActivateBuzzer = IC.ActivateBuzzer;
			ssd.Fault = IC.Fault;
			ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
			ssd.LatchingOutput = IC.LatchingOutput;
			// A null text is replaced by an empty string because PutString reads the length;
			// padding then fills the field with spaces.
			if (IC.Text == null)
				PutString(theStringConverter, string.Empty, ref ssd.Text, 40, true);
			else PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
		}

		public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings,
			StringConverter theStringConverter, ref Interlocking[] ssd)
		{
			// Entries are written by position, so ssd must be at least as long as the list.
			for (var k = 0; k < Interlockings.Count; k++)
				PutInterlockingCombination(Interlockings[k], theStringConverter, ref ssd[k]);
		}

		public void PutVersion(ushort V, ref ushort ssd)
		{
			ssd = V;
		}

		public void PutConvention(ushort C, ref ushort ssd)
		{
			ssd = C;
		}

		public void PutBackupData(byte[] Buffer, ref byte[] ssd)
		{
			// Copies from offset 0, so ssd must be at least as long as Buffer or CopyTo throws.
			Buffer.CopyTo(ssd, 0);
		}

		protected void WriteToFile(string Path, string FileName)
		{
			try
			{
				// Path and FileName are joined as plain strings, so Path needs its own trailing
				// separator; FileMode.Create overwrites an existing file.
				var data = GetSSD().ToBytes();

				using (var outputStream = new FileStream(Path + FileName, FileMode.Create))
				{
					outputStream.Write(data, 0, data.Length);

					outputStream.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		public void SetChecksum(ushort theChecksum, ref ushort ssd)
		{
			ssd = theChecksum;
		}

		public ushort GetChecksumFromData()
		{
			// Returns the checksum already held in the current SSD data without recomputing it.
			return this.GetSSD().Checksum;
		}
	}
}
