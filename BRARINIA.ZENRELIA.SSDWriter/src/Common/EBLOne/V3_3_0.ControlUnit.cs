/*
 * Copies a configuration model into SSD record structures: loop-unit slots, the control-unit
 * record, system settings, download and user texts, zone/address lookup tables and output control
 * groups. Each Put method takes model objects and writes into structs or arrays passed by ref. All
 * text fields go through PutString, which truncates and pads before conversion.
 * PutZoneAddressTechnicalNumberTables builds the zone-to-technical table first and the
 * technical-to-zone table second. PutOutputGroups carries one running expression pointer across
 * groups, so each group's control expression is placed after the previous group's.
 */
using System;
using System.Collections.Generic;


using BRARINIA.ZENRELIA.Common;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using EBLSystem = BRARINIA.ZENRELIA.Data.Units.EBLSystem;

using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0;
using SSDVersion = BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_3_0;

using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;

using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using BRARINIA.ZENRELIA.Formula;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
	public partial class V3_3_0 : ISSDWriter
	{
		/// <summary>
		/// Writes a generic unit that can span two consecutive slots: items 0–7 go to
		/// InputOutput1–8 of slot LU.Id, and items 8–15 go to InputOutput1–8 of slot LU.Id+1. Items
		/// beyond the sixteenth are ignored. Type, Address and SequenceNumber are set only on the
		/// first slot. Each written entry gets Continue true, and the else branches clear Continue
		/// on the last written entry to end the chain. For example, with 3 items, IO1–IO3 are
		/// written and the check at Count &gt; 3 fails, which clears IO3.Continue.
		/// </summary>
		private void PutGeneric (GenericEightInEightOut LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.GenericEightInputEightOutputLoopUnit;
			ssdlu[LU.Id].Address = (ushort) LU.Id;
			ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;		
			// No else is needed here; with zero items, the else at the next check clears
			// InputOutput1.Continue.
			if (LU.Items.Count > 0)
			{
				PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
			}
			if (LU.Items.Count > 1)
			{
				PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
			}
			
			if (LU.Items.Count > 2)
			{
				PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3);
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
			}
			if (LU.Items.Count > 3)
			{
				PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4);
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
			}
			if (LU.Items.Count > 4)
			{
				PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5);
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
			}
			if (LU.Items.Count > 5)
			{
				PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6);
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
			}
			if (LU.Items.Count > 6)
			{
				PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7);
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
			}
			if (LU.Items.Count > 7)
			{
				PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8);
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
			}

			// With exactly 8 items, this clears IO8.Continue. With 9 or more it stays true, so the
			// chain continues into the next slot's InputOutput1.
			if (LU.Items.Count > 8)
			{
				PutInputOutput(LU.Items[8], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput1);
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;				
			}
			if (LU.Items.Count > 9)
			{
				PutInputOutput(LU.Items[9], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput2);
			}
			else if (LU.Items.Count > 8)
			{
				// This clears Continue in slot LU.Id+1 only when there are more than eight items,
				// so the second slot is touched only when it is this unit's.
				ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
			}

			if (LU.Items.Count > 10)
			{
				PutInputOutput(LU.Items[10], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput3);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
			}
			if (LU.Items.Count > 11)
			{
				PutInputOutput(LU.Items[11], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput4);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
			}
			if (LU.Items.Count > 12)
			{
				PutInputOutput(LU.Items[12], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput5);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
			}
			if (LU.Items.Count > 13)
			{
				PutInputOutput(LU.Items[13], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput6);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
			}
			if (LU.Items.Count > 14)
			{
				PutInputOutput(LU.Items[14], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput7);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
			}
			if (LU.Items.Count > 15)
			{
				PutInputOutput(LU.Items[15], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput8);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
			}
		}
        
		/// <summary>
		/// Sets Continue to true before anything else; PutGeneric relies on this and clears it
		/// later only on the final entry. Type codes: 2 is a zone-line input indexed by its
		/// Trigger, 1 is any other input, and 0 is an output. If ob matches none of these types,
		/// only Continue changes and Type and Index keep their previous values.
		/// </summary>
		private void PutInputOutput (EBLObject ob, ref InputOutput io)
		{
			io.Continue = true;

			// SupervisedInput is tested before Input, and both branches produce the same
			// Type/Index mapping.
			if (ob is SupervisedInput)
			{
				SupervisedInput Si = (SupervisedInput) ob;
				// A zone-line input stores its Trigger's SSDIndex rather than its own.
				if (Si.Type.Id == Input.TypeZoneLineInput)
				{
					io.Type = 2;
					io.Index = (ushort) Si.Trigger.SSDIndex;
				}
				else
				{
					io.Type = 1;
					io.Index = (ushort) Si.SSDIndex;
				}
			}
				
			else if (ob is Input)
			{
				Input i = (Input) ob;
				if (i.Type.Id == Input.TypeZoneLineInput)
				{
					io.Type = 2;
					io.Index = (ushort) i.Trigger.SSDIndex;
				}
				else
				{
					io.Type = 1;
					io.Index = (ushort) i.SSDIndex;
				}
			}
			else if (ob is Output)
			{
				io.Type = 0;
				io.Index = (ushort) ob.SSDIndex;
			}
		}

		/// <summary>
		/// Resistance and both consumption figures come from Formula. The manual override runs
		/// after ComputeLoopConsumption so that it is not overwritten, and it replaces only the
		/// maximum; the quiescent value stays computed.
		/// </summary>
		protected void PutRepeater4585 (Repeater4585 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.Repeater4585;
			ssdlu[LU.Id].Address = (ushort) LU.Id;
			ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber =  (ushort)LU.SubLoopNumber;
			ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
			Formula.Formula.ComputeLoopConsumption (LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
			if (LU.Consumption.UseManualTotalMaxConsumption)
			{
				ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort) LU.Consumption.ManualTotalMaxConsumption;
			}
		}
		private void PutIOUnit4460 (IO4460 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.IOUnit4460;
			ssdlu[LU.Id].Address = (ushort) LU.Id;
			// Only the first output is written, so Outputs must hold at least one element.
			ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort) LU.Outputs[0].SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort) LU.SequenceNumber;
		}
		
		protected void PutOutputUnit4471 (SU1WithSCI4471 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
		{			
			ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.AddressableOutputUnitWithPowerSupply4471;
			ssdlu[LU.Id].Address = (ushort) LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort) LU.Output.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort) LU.SequenceNumber;
			// Serial resistance is derived from the output's minimum voltage, maximum current and
			// minimum-voltage constant, each truncated to int. The control-unit voltage outputs
			// use the same formula.
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (ushort) Formula.Formula.ComputeSerialResistance((int)  LU.Output.MinVoltage,(int)  LU.Output.MaxCurrent, (int)  LU.Output.MinVoltageConstant) ;
		}
		
		protected void PutFireDoorClosingControlUnit ( ControlUnit CU)
		{
		}

		/// <summary>
		/// Truncates S to Max characters and, if requested, pads it with spaces to exactly Max. The
		/// converted bytes are then copied to Dest starting at index 0. Example: "AB" with Max 4
		/// and padding gives "AB  ". Without padding, a shorter string leaves Dest's remaining
		/// bytes unchanged. The converted byte count must fit in Dest.
		/// </summary>
		protected void PutString (StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks )
		{
			// Max is sizeof(Dest)
			if (S.Length > Max)
			{
				S = S.Substring(0, Max);
			}

			if (fPadWithBlanks)
			{
				while (S.Length < Max)
				{
					S = S + " ";
				}
			}
				
			SC.ToControlUnitString(S).CopyTo (Dest, 0);
		}

		public void PutDownloadInformation (IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, 
			ref DownloadInformationSSD downloadinfo)
		{
			// The system name and the download time are joined by a newline. The time format is
			// the convention's date pattern followed by " HH:mm". The 40-character limit covers
			// the newline characters too.
			string Date_and_time = doc.FireAlarmSystem.Name + Environment.NewLine +
				CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
			PutString ( theStringConverter, Date_and_time, ref h5a4, 40, true);

			PutString ( theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);

			PutString ( theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);

			PutString ( theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
		}

		protected void PutEBLWinData (IDocument _Document, 
			ControlUnit _ControlUnit,
			ref EBLWinData eBLWinData)
		{
			// The download count is truncated to 16 bits by the ushort cast.
			eBLWinData.DownloadCounter = (ushort) _ControlUnit.NumberOfDownloads;
		}
	
		public void PutControlUnit (ControlUnit CU, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.ControlUnit ssdcu)
		{
			ssdcu.ControlUnitId = (byte) CU.Id;
			// The name is converted with the UTF8 member, not with the theStringConverter
			// argument.
			PutString ( UTF8, CU.Name, ref ssdcu.Text, 40, true);
	
			for ( int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++ )
			{
				ssdcu.SupervisedOutputs[i] = (ushort) CU.VoltageOutputs[i].SSDIndex;
			}

			for ( int i = 0; i < _Document.Constants.NumberOfControlUnitRelayOutputs; i++ )
			{
				ssdcu.RelayOutputs[i] = (ushort) CU.RelayOutputs[i].SSDIndex;
			}
			for ( int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++ )
			{
				ssdcu.GeneralInputs[i] = (ushort) CU.Inputs[i].SSDIndex;
			}
			// Supervised inputs follow the plain inputs, both in CU.Inputs and in GeneralInputs.
			// Example: with 4 plain and 2 supervised inputs, indexes 4 and 5 are filled here.
			// CU.Inputs must hold at least the sum of the two counts.
			for ( int i = (int) _Document.Constants.NumberOfControlUnitInputs; i < _Document.Constants.NumberOfControlUnitInputs + 
				_Document.Constants.NumberOfSupervisedControlUnitInputs; i++)
			{
				ssdcu.GeneralInputs[i] = (ushort) CU.Inputs[i].SSDIndex;
			}

			foreach (AlarmPresentationSelectedControlUnit ALP in CU.SelectiveAlarmPresentationControlUnits.Items)
			{
				// Only control units with Id 0–29 set a flag; higher ids are skipped silently.
				if (ALP.ContainedEBLObject.Id < 30)
					ssdcu.SelectedAlarmPresentationControlUnits[(int)  ALP.ContainedEBLObject.Id] = 1;
			}

			ssdcu.ControlUnitId = (byte) CU.Id;
			ssdcu.DataConverterInstalled = CU.DataConverter;
			ssdcu.MMIBoardMounted = CU.MMI;
			ssdcu.PrinterMounted = CU.Printer;
			ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
			ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
			ssdcu.Prewarning = CU.UsePreWarning;
			ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;
			// When selective reset is on, the unit marks its own id plus each listed control unit.
			if (CU.UseSelectiveAlarmReset)
			{
				ssdcu.SetSelectiveAlarmReset((int)  CU.Id, true);
				for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
				{
					ssdcu.SetSelectiveAlarmReset((int)  CU.SelectiveAlarmResetControlUnits[i].Id, true);
				}
			}

			// Mode 0 means no alarm-from-CU inputs exist, mode 1 means this unit owns the first
			// such input, and mode 2 means another unit owns it. Only the first entry of the list
			// is checked.
			if (_AlarmFromCUInputs == null || _AlarmFromCUInputs.Count == 0)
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

			
			for ( int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++ )
			{
				ssdcu.MaxResistanceForSupervisedOutput[i] = (ushort)Formula.Formula.ComputeSerialResistance((int)  CU.VoltageOutputs[i].MinVoltage, (int)  CU.VoltageOutputs[i].MaxCurrent, (int)  CU.VoltageOutputs[i].MinVoltageConstant);
			}
		}
		
		/// <summary>
		/// The four activation flags come from the caller rather than from Sys. The user text is
		/// written to lcdtext, padded to 40 characters.
		/// </summary>
		public void PutSystem (ref SSDVersion.EBLSystem ssdsys, ref byte[] lcdtext, EBLSystem Sys, 
			bool fATRActivatedByInput,
			bool fFTRActivatedByInput,
			bool fExtinguishingActivatedByInput,	
			bool fVentilationActivatedByInput,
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
			ssdsys.AlertAnnunciation.AlertAckTime = (byte) Sys.AlertAnnunciationAcknowledgementTime;
			ssdsys.AlertAnnunciation.AlertInvestTime = (byte) Sys.AlertAnnunciationInvestigationTime;
			ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
			ssdsys.AlertAnnunciation.MaxZones = (ushort) Sys.NumberOfAlertAnnunciationZones;
			ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
			ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;

			ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
			// Only the hour and minute of DoorClosingTime are stored.
			ssdsys.FireDoorClosing.Hour = (ushort) Sys.DoorClosingTime.Hour;
			ssdsys.FireDoorClosing.Minute = (ushort) Sys.DoorClosingTime.Minute;

			ssdsys.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
			ssdsys.DelayedAlarmTime = Sys.AlarmPointDelayTime;
			ssdsys.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
			ssdsys.ATRActivatedByInput = fATRActivatedByInput;
			ssdsys.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
			ssdsys.FTRActivatedByInput = fFTRActivatedByInput;
			ssdsys.VentilationActivatedByInput = fVentilationActivatedByInput;
			ssdsys.GreenPollingLED = Sys.GreenPollingLED;
			ssdsys.UseEN54_2MenuDuringFireAlarm = Sys.UseEN54_2MenuDuringFireAlarm;
			ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
			ssdsys.WindowsPassword = Sys.WindowsPassword;

			PutString ( theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
		}

		/// <summary>
		/// Searches two levels: units directly on each loop, and units inside any unit that is also
		/// an ILoop. Deeper nesting is not searched. Points are compared with ==. The first match
		/// wins, and null means the point was not found on this control unit.
		/// </summary>
		protected LoopUnit FindLoopUnitWithAlarmPoint (AlarmPoint AP, ControlUnit CU)
		{
			foreach (Loop Prime_loop in CU.Loops)
			{
				foreach (LoopUnit LoopOrShunt in Prime_loop.LoopUnits)
				{
					AlarmPoint [] aps = LoopOrShunt.GetAlarmPoints();
					if (aps != null)
						foreach (AlarmPoint Ap in aps)
							if (AP == Ap)
								return LoopOrShunt;
				
					ILoop L = LoopOrShunt as ILoop;
					if (L != null)
					{
						foreach (LoopUnit LoopOrShunt1 in L.LoopUnits)
						{
							AlarmPoint [] aps1 = LoopOrShunt1.GetAlarmPoints();
							if (aps1 != null)
								foreach (AlarmPoint Ap1 in aps1)
									if (AP == Ap1)
										return LoopOrShunt1;
						}
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Alarm points with no loop unit on CU are skipped without leaving a gap, so tablesize can
		/// be smaller than AlarmPoints.Count. ssd must have room for every point that is found.
		/// </summary>
		protected void PutZoneAddressToTechnicalNumberTable (List<AlarmPoint> AlarmPoints, ControlUnit CU, ref ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
		{
			int Count = 0;
			foreach ( AlarmPoint AP in AlarmPoints)
			{
				LoopUnit LoopUnit = FindLoopUnitWithAlarmPoint (AP, CU);
				if (LoopUnit != null)
				{
					ssd[Count].Zone = (ushort) AP.Zone;
					ssd[Count].Address = (byte) AP.Address;

					ssd[Count].Loop = (byte) LoopUnit.Parent.Id;
					// A unit behind a Repeater4585 reports the repeater's parent loop id instead
					// of the repeater's id.
					if (LoopUnit.Parent is Repeater4585)
					{
						ssd[Count].Loop = (byte) ((Repeater4585) LoopUnit.Parent).Parent.Id;
					}

					ssd[Count].LoopAddress = (byte) LoopUnit.Id;
					Count ++;
				}
			}
			tablesize = (ushort) Count;
		}

		/// <summary>
		/// Processes the loops in order, passing the running Count along so each loop's entries
		/// follow the previous loop's entries in technossd.
		/// </summary>
		protected int PutTechnicalNumberToZoneAddressTable (ControlUnit C, ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
		{
			int Count = 0;

			foreach (Loop L in C.Loops)
			{
				Count = PutLoopInTechnicalNumberToZoneAddressTable (technossd, Count, L);
			}

			technotablesize = (ushort) Count;
			return Count;
			
		}

		/// <summary>
		/// Sorts a copy of the loop's units by their own ordering, leaving L.AllLoopUnits
		/// untouched. Each alarm point on a unit produces one entry. Loop is L.Id with no repeater
		/// adjustment, and the updated Count is returned for the next loop.
		/// </summary>
		static private int PutLoopInTechnicalNumberToZoneAddressTable (TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
		{
			List<LoopUnit> LUs = new List<LoopUnit>();

			LUs.AddRange (L.AllLoopUnits.Items);

			LUs.Sort();

			foreach (LoopUnit LoopOrShunt in LUs)
			{
				AlarmPoint [] aps = LoopOrShunt.GetAlarmPoints();
				if (aps != null)
				{
					int i = 1;

					foreach (AlarmPoint AP in aps)
					{
						technossd[Count].Loop = (byte) L.Id ;
						technossd[Count].LoopAddress = (byte) LoopOrShunt.Id;
						technossd[Count].Zone = (ushort) AP.Zone;
						// The byte cast keeps only the low 8 bits before widening; for example,
						// 300 becomes 44.
						technossd[Count].Address = (ushort) (byte) AP.Address;
						// Every entry for a unit except the last is marked as having more entries.
						// Example: three points give i = 1, 2, 3, which yields true, true, false.
						technossd[Count].MoreOfSameTechnicalNumber = i < aps.Length;
						i++;

						Count ++;
					}
				}
			}
			return Count;
		}

		public void PutZoneAddressTechnicalNumberTables (List<AlarmPoint> AlarmPoints, ControlUnit CU,
			ref ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize,
			ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
		{
			PutZoneAddressToTechnicalNumberTable (AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
			PutTechnicalNumberToZoneAddressTable (CU, ref technossd,  ref technotablesize);
		}

		/// <summary>
		/// Groups are written in OutputGroups order, and groups must hold at least that many
		/// entries. Each group records the current pointer, and the pointer is then advanced by one
		/// before PutControlExpression receives it. Example: pointer 0 gives the group
		/// ControlExpression 0; PutControlExpression is called with 1, and if it returns 3 the next
		/// group gets 4.
		/// </summary>
		protected void PutOutputGroups (ref ControlGroup[] groups, ControlExpression[] ce, 
			List <EBLObject> TimeChannels, 
			List <EBLObject> ExternalFaults, 
			List <EBLObject> TechnicalWarnings)

		{
			uint ExpressionPointer = 0;
			int count = 0;
			
			foreach (OutputGroup OG in OutputGroups)
			{
				// cg is a ref alias, so the assignment through it changes the array element
				// itself.
				ref ControlGroup cg = ref groups[count];
				cg.ControlExpression = ExpressionPointer++;
				PutString ( UTF8, OG.Name, ref groups[count].Text, 40, true);
				ExpressionPointer += PutControlExpression (OG.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ExpressionPointer, ref ce);
				count++;
			}
		}
    }
}
