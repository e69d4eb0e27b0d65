/*
 * Fills the V3.7.0 SSD structures from the document's data model: control unit, system settings,
 * loop units, display units, output groups, interlockings, download information and the two
 * zone/address lookup tables. Most methods copy fields from a data unit into a struct or array
 * slot passed by ref, narrowing each value to its field width with a cast. Text fields go through
 * PutString, which pads to 40 characters and converts through the StringConverter. The lookup
 * tables use FindLoopUnitWithAlarmPoint to search loops and repeater sub-loops. The finished image
 * comes from GetSSD, either to be written to disk or to have its checksum read.
 */
using System;
using System.Collections.Generic;
using System.IO;

using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;

using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using EBLSystem = BRARINIA.ZENRELIA.SSD.V3_7_0.EBLSystem;
using ControlExpression = BRARINIA.ZENRELIA.SSD.V3_7_0.ControlExpression;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;

namespace BRARINIA.ZENRELIA.SSDWriter
{
	public partial class EBL512G_V3_7_0 : ISSDWriter
	{
		#region Method Calls
		/// <summary>
		/// Encodes an object as a point type and SSD index in io and always sets Continue.
		/// SupervisedInput is tested before Input, but both branches do the same thing: a type id
		/// of 16 makes the entry point to the input's Trigger index with type 2, and any other id
		/// uses the input's own index as a non-triggerable input. An object that is none of the
		/// three types leaves Type and Index unchanged.
		/// </summary>
		private void PutInputOutput(EBLObject ob, ref InputOutput io)
		{
			io.Continue = true;

			if (ob is SupervisedInput)
			{
				var inp = (SupervisedInput)ob;

				if (inp.Type.Id == 16u)
				{
					io.Type = 2;
					io.Index = (ushort)inp.Trigger.SSDIndex;
				}
				else
				{
					io.Type = (ushort)InputOutput.ePointType.NonTriggerableInput;
					io.Index = (ushort)inp.SSDIndex;
				}
			}
			else if (ob is Input)
			{
				var inp = (Input)ob;

				if (inp.Type.Id == 16u)
				{
					io.Type = 2;
					io.Index = (ushort)inp.Trigger.SSDIndex;
				}
				else
				{
					io.Type = (ushort)InputOutput.ePointType.NonTriggerableInput;
					io.Index = (ushort)inp.SSDIndex;
				}
			}
			else if (ob is Output)
			{
				io.Type = (ushort)InputOutput.ePointType.Output;
				io.Index = (ushort)ob.SSDIndex;
			}
		}

		/// <summary>
		/// The slot in ssdlu is chosen by LU.Id, and the same Id is stored as Address. Max loop
		/// resistance and both consumption values come from Formula.
		/// </summary>
		protected void PutRepeater4585(Repeater4585 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_7_0.LoopUnit.LoopUnitType.I4585;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;

			ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
			Formula.Formula.ComputeLoopConsumption(LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);

			// This must run after ComputeLoopConsumption so that the manual total replaces the
			// computed maximum instead of being overwritten by it.
			if (LU.Consumption.UseManualTotalMaxConsumption)
				ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
		}

		private void PutIOUnit4460(IO4460 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_7_0.LoopUnit.LoopUnitType.I4460;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			// Only the first entry of Outputs is written.
			ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;
		}

		protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_7_0.LoopUnit.LoopUnitType.I4471;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
			// Serial resistance is derived from the output's minimum voltage, maximum current and
			// minimum-voltage constant, each truncated to int, and the result is narrowed to
			// ushort.
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
		}

		protected void PutFireDoorClosingControlUnit(ControlUnit CU)
		{
		}

		/// <summary>
		/// Pads with spaces up to Max when the flag is set, then copies the converted bytes into
		/// Dest from offset 0. For example, "AB" with Max 4 becomes "AB  ". Max is only a padding
		/// target, and a longer string is not shortened here.
		/// </summary>
		protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
		{
			if (fPadWithBlanks)
			{
				while (S.Length < Max)
				{
					S += " ";
				}
			}
			SC.ToControlUnitString(S).CopyTo(Dest, 0);
		}

		public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref DownloadInformationSSD downloadinfo)
		{
			// Formats the time as the convention's date pattern followed by a 24-hour hour and
			// minute.
			var downloadTime = CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
			var fireAlarmSystemName = doc.FireAlarmSystem.Name;
			// The system name and the time share one 40-character field, separated by
			// Environment.NewLine, so the newline characters count toward the 40.
			string s = fireAlarmSystemName + Environment.NewLine + downloadTime;
			PutString(theStringConverter, s, ref h5a4, 40, true);
			PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
			PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
			PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
		}

		protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref EBLWinData eBLWinData)
		{
			eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
		}

		public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref SSD.V3_7_0.ControlUnit ssdcu)
		{
			ssdcu.ControlUnitId = (byte)CU.Id;

			// The loop counts come from _Document.Constants and not from CU's collections, so each
			// collection must hold at least that many entries.
			for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
				ssdcu.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;

			for (int i = 0; i < _Document.Constants.NumberOfControlUnitRelayOutputs; i++)
				ssdcu.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;

			for (int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++)
				ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;

			// Supervised inputs continue in GeneralInputs right after the general ones, using the
			// same indices into CU.Inputs. With 4 general and 2 supervised inputs, indices 4 and 5
			// are filled here.
			for (int i = (int)_Document.Constants.NumberOfControlUnitInputs; i < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs; i++)
				ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;

			foreach (AlarmPresentationSelectedControlUnit spcu in CU.SelectiveAlarmPresentationControlUnits.Items)
			{
				// Only control units with ids below 30 get a flag, and the flag is set at the
				// position equal to the id.
				if (spcu.ContainedEBLObject.Id < 30)
				{
					ssdcu.SelectedAlarmPresentationControlUnits[spcu.ContainedEBLObject.Id] = 1;
				}
			}

			ssdcu.ControlUnitId = (byte)CU.Id;
			ssdcu.DataConverterInstalled = CU.DataConverter;
			ssdcu.MMIBoardMounted = CU.MMI;
			ssdcu.PrinterMounted = CU.Printer;
			ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
			ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
			ssdcu.Prewarning = CU.UsePreWarning;
			ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;
			if (CU.UseSelectiveAlarmReset)
			{
				// When selective reset is enabled, this control unit's own id is flagged along
				// with each listed control unit.
				ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);

				for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
				{
					ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
				}
			}

			// MasterSlaveMode is 0 when no control-unit input raises an alarm, 1 when the first
			// such input belongs to this control unit (compared by reference), and 2 otherwise.
			if ((_AlarmFromCUInputs == null) || (_AlarmFromCUInputs.Count == 0))
			{
				ssdcu.MasterSlaveMode = 0;
			}
			else if (_AlarmFromCUInputs[0].ParentControlUnit == CU)
			{
				ssdcu.MasterSlaveMode = 1;
			}
			else
			{
				ssdcu.MasterSlaveMode = 2;
			}

			// Each supervised voltage output gets the same serial-resistance formula used for the
			// 4471 output unit.
			for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
				ssdcu.MaxResistanceForSupervisedOutput[i] = (ushort)Formula.Formula.ComputeSerialResistance((int)CU.VoltageOutputs[i].MinVoltage, (int)CU.VoltageOutputs[i].MaxCurrent, (int)CU.VoltageOutputs[i].MinVoltageConstant);
		}

		/// <summary>
		/// Copies system-wide settings one by one. The four ActivatedByInput flags come from the
		/// caller rather than from Sys.
		/// </summary>
		public void PutSystem(ref EBLSystem ssdsys, ref byte[] lcdtext, Data.Units.EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter)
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
			ssdsys.AlertAnnunciation.AlertAckTime = (byte)Sys.AlertAnnunciationAcknowledgementTime;
			ssdsys.AlertAnnunciation.AlertInvestTime = (byte)Sys.AlertAnnunciationInvestigationTime;
			ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
			ssdsys.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;
			ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
			ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;
			ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
			ssdsys.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
			ssdsys.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;
			ssdsys.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
			ssdsys.DelayedAlarmTime = Sys.AlarmPointDelayTime;
			ssdsys.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
			ssdsys.ATRActivatedByInput = fATRActivatedByInput;
			ssdsys.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
			ssdsys.FTRActivatedByInput = fFTRActivatedByInput;
			ssdsys.VentilationActivatedByInput = fVentilationActivatedByInput;
			ssdsys.GreenPollingLED = Sys.GreenPollingLED;
			ssdsys.UseEN54_2MenuDuringFireAlarm = Sys.UseEN54_2MenuDuringFireAlarm;
			ssdsys.TABBremen = Sys.TABBremen;
			ssdsys.LatchATRDuringTest = Sys.LatchATRDuringTest;
			ssdsys.ActivateKeyCabinetDuringATRTest = Sys.ActivateKeyCabinetDuringATRTest;
			// True only when the network type is Yes.
			ssdsys.Network5040 = Sys.Network == Types.NetworkType.Yes;
			ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
			ssdsys.Wireless4621Language = (ushort)Sys.Wireless4621Language.Id;
			ssdsys.Wireless2nd4621Language = (ushort)Sys.Wireless2nd4621Language.Id;
			ssdsys.WindowsPassword = Sys.WindowsPassword;

			// The user-definable text goes into lcdtext padded to 40 characters.
			PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
		}

		/// <summary>
		/// Searches each loop's units and, for a unit that is an ILoop, that unit's direct child
		/// units, one level deep. A unit is checked before its children, and the first alarm point
		/// matching by reference returns its unit. Returns null when nothing matches.
		/// </summary>
		protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
		{
			foreach (Data.Units.Loop L in CU.Loops)
			{
				foreach (LoopUnit LU in L.LoopUnits)
				{
					AlarmPoint[] aps = LU.GetAlarmPoints();
					if (aps != null)
					{
						foreach (AlarmPoint ap in aps)
						{
							if (AP == ap)
								return LU;
						}
					}

					ILoop repeater = LU as ILoop;
					if (repeater != null)
					{
						foreach (LoopUnit RLU in repeater.LoopUnits)
						{
							aps = RLU.GetAlarmPoints();
							if (aps != null)
							{
								foreach (AlarmPoint ap in aps)
								{
									if (AP == ap)
										return RLU;
								}
							}
						}
					}
				}
			}

			return null;
		}
		#endregion
		#region PutZoneAddressTechnicalNumberTables

		/// <summary>
		/// Writes one entry per alarm point, in the order of AlarmPoints. Points whose loop unit
		/// isn't found are skipped, so index, and so tablesize, count only the points written.
		/// </summary>
		protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
		{
			int index = 0;
			foreach (AlarmPoint ap in AlarmPoints)
			{
				LoopUnit LU = (LoopUnit)FindLoopUnitWithAlarmPoint(ap, CU);
				if (LU != null)
				{
					ssd[index].Zone = (ushort)ap.Zone;
					ssd[index].Address = (byte)ap.Address;
					ssd[index].Loop = (byte)LU.Parent.Id;

					// For a unit under a 4585 repeater, LU.Parent is the repeater, so Loop is
					// replaced by the id of the loop that holds the repeater. For example, a unit
					// on repeater 5 of loop 2 gets Loop 2 instead of 5.
					Repeater4585 r4585 = LU.Parent as Repeater4585;
					if (r4585 != null)
						ssd[index].Loop = (byte)r4585.Parent.Id;

					ssd[index].LoopAddress = (byte)LU.Id;
					index++;
				}
			}
			tablesize = (ushort)index;
		}

		/// <summary>
		/// Loops are written in the order of C.Loops, with one index running across all of them.
		/// The final count is both stored in technotablesize and returned.
		/// </summary>
		protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C, ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
		{
			int index = 0;

			foreach (Data.Units.Loop L in C.Loops)
			{
				index = PutLoopInTechnicalNumberToZoneAddressTable(technossd, index, L);
			}
			technotablesize = (ushort)index;
			return index;
		}

		/// <summary>
		/// Sorts a copy of all the loop's units with LoopUnit's default ordering and writes one
		/// entry per alarm point, with Loop always set to L.Id. It returns the next free index.
		/// </summary>
		private static int PutLoopInTechnicalNumberToZoneAddressTable(TechnicalNumberToZoneAddress[] technossd, int index, Data.Units.Loop L)
		{
			List<LoopUnit> sortedUnits = new List<LoopUnit>();
			sortedUnits.AddRange(L.AllLoopUnits.Items);
			sortedUnits.Sort();
			foreach (LoopUnit LU in sortedUnits)
			{
				AlarmPoint[] APs = LU.GetAlarmPoints();
				if (APs != null)
				{
					int Same = 1;
					foreach (AlarmPoint AP in APs)
					{
						technossd[index].Loop = (byte)L.Id;
						technossd[index].LoopAddress = (byte)LU.Id;
						technossd[index].Zone = (ushort)AP.Zone;
						technossd[index].Address = (byte)AP.Address;
						// True for every point of a unit except its last. A unit with 3 points has
						// Same values 1, 2 and 3, which give true, true and false.
						technossd[index].MoreOfSameTechnicalNumber = Same < APs.Length;

						Same++;
						index++;
					}
				}
			}
			return index;
		}

		/// <summary>
		/// Fills the zone-address table first and then the technical-number table. Neither reads
		/// the other's output.
		/// </summary>
		public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize, ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
		{
			PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
			PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
		}
		#endregion
		#region PutOutputGroups

		/// <summary>
		/// Writes only the groups in use by the current control unit, into slot og.Id - 1 because
		/// group ids start at 1.
		/// </summary>
		protected void PutOutputGroups(ref ControlGroup[] groups, ref ControlExpression[] ce, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, StringConverter sc)
		{
			uint Counter = 0;
			uint Length = 1;
			foreach (OutputGroup og in this.OutputGroups)
			{
				if (_Document.IsOutputGroupUsed(og, _ControlUnit))
				{
					groups[og.Id - 1].AcknowledgementTime = (ushort)og.AcknowledgeTime;
					groups[og.Id - 1].InvestigationTime = (ushort)og.InvestigationTime;

					// ControlExpression gets a running number, starting at 1, that counts only the
					// groups in use. If only groups 2 and 5 are used, they get 1 and 2.
					groups[og.Id - 1].ControlExpression = Length++;
					PutString(sc, og.Name, ref groups[og.Id - 1].Text, 40, true);
					// Counter is passed as the starting position in ce and grows by the value
					// PutControlExpression returns, so each group's expression follows the
					// previous one.
					Counter += PutControlExpression(og.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, Counter, ref ce);
				}
			}
		}
		#endregion

		/// <summary>
		/// Each display unit's slot is chosen by its Id. Sub-panel data is written only for 5054
		/// general control panels.
		/// </summary>
		public void PutDisplayUnits(DisplayUnitCollection Units, ref DUUnitSSD[] ssd, ref ControlGroup[] groups)
		{
			foreach (DisplayUnit DU in Units)
			{
				ssd[DU.Id].Type = (byte)(DU.Type + 1);		//sspanel is 1 based
				DisplayUnit5054GeneralControlPanel DU5054 = DU as DisplayUnit5054GeneralControlPanel;

				if (DU5054 != null)
				{
					ssd[DU.Id].ChangeCounter = (byte)DU5054.ChangeCounter;

					int i = 0;
					foreach (DU5054SubPanel sp in DU5054.SubPanels)
					{
						ssd[DU.Id].Panel[i].Type = (ushort)sp.Type;

						// Input and voice-alarm sub-panels store the input's SSD index, fan
						// control stores the system-global fan control id, and output group stores
						// the group id. Any other sub-panel type leaves Number unchanged.
						switch (sp.Type)
						{
							case eSubPanel.Input:
							case eSubPanel.VoiceAlarm:
								ssd[DU.Id].Panel[i].Number = (ushort)sp.SubPanelInput.SSDIndex;
								break;

							case eSubPanel.FanControl:
								ssd[DU.Id].Panel[i].Number = sp.SubPanelFanControl.SystemGlobalFanControlId;
								break;

							case eSubPanel.OutputGroup:
								ssd[DU.Id].Panel[i].Number = (ushort)sp.SubPanelOutputGroup.Id;
								break;
						}

						++i;
					}
				}
			}
		}

		protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref Interlocking ssd)
		{
			ssd.Area = (uint)IC.Area;
			ssd.Point = (uint)IC.Point;
			ssd.ActivateBuzzer = IC.ActivateBuzzer;
			ssd.Fault = IC.Fault;
			ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
			ssd.LatchingOutput = IC.LatchingOutput;

			// A null Text is written as an empty string, so the padding fills the field with
			// blanks.
			if (IC.Text == null)
				PutString(theStringConverter, string.Empty, ref ssd.Text, 40, true);
			else
				PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
		}

		/// <summary>
		/// Entries are paired with ssd by position, so ssd must be at least as long as
		/// Interlockings.
		/// </summary>
		public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter, ref Interlocking[] ssd)
		{
			for (int i = 0; i < Interlockings.Count; i++)
			{
				PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
			}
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
			// Copies Buffer into ssd starting at offset 0, so ssd must be at least as long as
			// Buffer.
			Buffer.CopyTo(ssd, 0);
		}

		/// <summary>
		/// Path and FileName are joined with no separator, so Path must end with one. Any
		/// exception, including a failure to build the image, is passed on to the caller.
		/// </summary>
		protected void WriteToFile(string Path, string FileName)
		{
			try
			{
				byte[] Buffer = GetSSD().ToBytes();

				// FileMode.Create replaces any existing file of that name.
				using (FileStream AFile = new FileStream(Path + FileName, FileMode.Create))
				{
					AFile.Write(Buffer, 0, Buffer.Length);
					AFile.Close();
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

		/// <summary>
		/// Reads the Checksum field of the image returned by GetSSD.
		/// </summary>
		public ushort GetChecksumFromData()
		{
			return GetSSD().Checksum;
		}
	}

}
