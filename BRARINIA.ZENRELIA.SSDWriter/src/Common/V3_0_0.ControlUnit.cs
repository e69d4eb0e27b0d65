/*
 * Copies data from the document model into the version 3.0.0 SSD structures, which callers pass in
 * by reference. The data covers the control unit, loop units, system settings, display units,
 * interlockings, zone tables and users. WriteSSD must run first, because it stores the document
 * and control unit in fields that the Put methods read later, gathers document-wide collections
 * and runs the arrange and init steps. PutControlUnit relies on the stored _Document constants and
 * _AlarmFromCUInputs. Text fields all go through PutString and the supplied StringConverter.
 * WriteToFile turns the result of GetSSD into bytes and writes them to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSDWriter;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
	/// <summary>
	/// Summary description for SSDWriterV3_0_0.
	/// </summary>
	public partial class V3_0_0 : ISSDWriter
	{
		/// <summary>
		/// Fills the slot indexed by the repeater's Id: its type code, an address equal to the Id,
		/// the sub-loop number and the computed maximum loop resistance. ComputeLoopConsumption
		/// then writes the quiescent and maximum currents straight into the union fields by
		/// reference.
		/// </summary>
		protected void PutRepeater4585(Repeater4585 LU, ref BRARINIA.ZENRELIA.SSD.V3_0_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 53;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;
			ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);

			Formula.Formula.ComputeLoopConsumption(LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient,
				ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
			// This runs after the computation, so a manual total replaces only the maximum
			// current. The quiescent value stays as computed.
			if (LU.Consumption.UseManualTotalMaxConsumption)
				ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
		}
		/// <summary>
		/// Only the SSD index of the first output is written. Outputs[0] must exist and be an
		/// EBLObject, or the index or the cast throws.
		/// </summary>
		private void PutIOUnit4460(IO4460 LU, ref BRARINIA.ZENRELIA.SSD.V3_0_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 70;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;
		}
		/// <summary>
		/// The serial resistance comes from the output's minimum voltage, maximum current and
		/// minimum-voltage constant. Each value is cast to int before the call, and the result is
		/// cast to ushort.
		/// </summary>
		protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref BRARINIA.ZENRELIA.SSD.V3_0_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 48;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
			ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance =
				(ushort)Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
		}
		protected void PutFireDoorClosingControlUnit(ControlUnit CU)
		{
		}		
		/// <summary>
		/// Padding only lengthens the string: spaces are appended until it reaches Max, and a
		/// longer string is never trimmed. For example, "AB" with Max 4 becomes "AB  ". The
		/// converted result is copied into Dest from index 0, so Dest must be at least that long.
		/// Without padding, any bytes of Dest beyond the converted text keep their previous
		/// contents.
		/// </summary>
		protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
		{
			// if the length of string less than Max, pad string out with blanks.
			if (fPadWithBlanks)
			{
				while (S.Length < Max)
				{
					S+=" ";
				}
			}

			SC.ToControlUnitString(S).CopyTo(Dest,0);
		}
		
		/// <summary>
		/// The header text is the system name, a newline, then the latest download time formatted
		/// with the convention's date pattern followed by " HH:mm". This text goes into h5a4, and
		/// the computer, domain and user names go into downloadinfo, each padded to 40.
		/// </summary>
		public void PutDownloadInformation(BRARINIA.ZENRELIA.Data.IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref BRARINIA.ZENRELIA.SSD.V3_0_0.DownloadInformationSSD downloadinfo)
		{
			string downloadText = doc.FireAlarmSystem.Name
				+ System.Environment.NewLine
				+ CU.LatestDownload.ToString(doc.Convention.DatePattern+" HH:mm");
			PutString(theStringConverter, downloadText, ref h5a4, 40, true);

			PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
			PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
			PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
		}
		protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref BRARINIA.ZENRELIA.SSD.V3_0_0.EBLWinData eBLWinData)
		{
			// The download count is truncated to ushort.
			eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
			
		}
		/// <summary>
		/// The output and input counts come from _Document.Constants, so WriteSSD must already have
		/// set _Document. The Id is cast to byte before ushort, so only its low 8 bits survive; for
		/// example, 300 becomes 44.
		/// </summary>
		public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_0_0.ControlUnit ssdcu)
		{
			ssdcu.ControlUnitId = (ushort)(byte)CU.Id;

			// CU.VoltageOutputs must hold at least as many entries as the constant names, or
			// indexing throws. The same holds for relay outputs and inputs below.
			for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
			{
				ssdcu.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
			}
			
			for (int i = 0; i < _Document.Constants.NumberOfControlUnitRelayOutputs; i++)
			{
				ssdcu.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
			}

			for (ushort i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++)
			{
				ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
			}

			// Relay Unit Connector
			for (int i = (int)_Document.Constants.NumberOfControlUnitInputs; i < (int)(_Document.Constants.NumberOfControlUnitInputs+_Document.Constants.NumberOfSupervisedControlUnitInputs); i++)
			{
				ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
			}
 
			// Writes 1 at the position given by each selected control unit's Id. Positions of
			// units that are not selected are not touched here.
			foreach (AlarmPresentationSelectedControlUnit item in CU.SelectiveAlarmPresentationControlUnits.Items)
			{
				if (item.ContainedEBLObject.Id < 30)   // Only output to control units with id below 30
				{
					ssdcu.SelectedAlarmPresentationControlUnits[(int) item.ContainedEBLObject.Id] = 1;
				}
			}

			ssdcu.ControlUnitId = (ushort)(byte)CU.Id;
			ssdcu.DataConverterInstalled = CU.DataConverter;
			ssdcu.MMIBoardMounted = CU.MMI;
			ssdcu.PrinterMounted = CU.Printer;
			ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;

			ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
			ssdcu.Prewarning = CU.UsePreWarning;
			ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;

			// When selective reset is on, the reset bit is set for this unit's own Id and for
			// every control unit in its reset list.
			if (CU.UseSelectiveAlarmReset)
			{
				ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
				for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
				{
					ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
				}
			}

			// The mode is 0 when the document has no alarm-from-control-unit inputs, 1 when the
			// first such input belongs to this control unit, and 2 when it belongs to another one.
			// _AlarmFromCUInputs is filled in WriteSSD.
			if (_AlarmFromCUInputs == null || _AlarmFromCUInputs.Count == 0 )
				ssdcu.MasterSlaveMode = 0;
			else if (_AlarmFromCUInputs[0].ParentControlUnit == CU)
				ssdcu.MasterSlaveMode = 1;
			else
				ssdcu.MasterSlaveMode = 2;

			// Uses the same serial-resistance formula as PutOutputUnit4471, once for each
			// supervised voltage output.
			for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
			{
				ssdcu.MaxResistanceForSupervisedOutput[i] = (ushort)Formula.Formula.ComputeSerialResistance((int)CU.VoltageOutputs[i].MinVoltage, (int)CU.VoltageOutputs[i].MaxCurrent, (int)CU.VoltageOutputs[i].MinVoltageConstant);
			}
		}
		/// <summary>
		/// A method that makes sure that a system object is 
		/// present in the class and that the system’s data has been
		/// placed in the class.
		/// </summary>
		public void PutSystem(ref BRARINIA.ZENRELIA.SSD.V3_0_0.EBLSystem ssdsys, ref byte[] lcdtext, BRARINIA.ZENRELIA.Data.Units.EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter)
		{

			// Most lines copy a system setting one-to-one. Only the four activated-by-input flags
			// come from the caller's arguments rather than from Sys.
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
			ssdsys.AlertAnnunciation.AlertAckTime = (ushort)Sys.AlertAnnunciationAcknowledgementTime;
			ssdsys.AlertAnnunciation.AlertInvestTime = (ushort)Sys.AlertAnnunciationInvestigationTime;
			ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
			ssdsys.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;
			ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
			ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;

			ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
			// Only the hour and minute of DoorClosingTime are stored.
			ssdsys.FireDoorClosing.Hour     = (ushort)Sys.DoorClosingTime.Hour;
			ssdsys.FireDoorClosing.Minute   = (ushort)Sys.DoorClosingTime.Minute;

			ssdsys.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;

			ssdsys.DelayedAlarmTime = Sys.AlarmPointDelayTime;

			ssdsys.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;

			ssdsys.ATRActivatedByInput = fATRActivatedByInput;

			ssdsys.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
			ssdsys.FTRActivatedByInput = fFTRActivatedByInput;
			ssdsys.VentilationActivatedByInput = fVentilationActivatedByInput;

			
			ssdsys.GreenPollingLED = Sys.GreenPollingLED;

			ssdsys.UseEN54_2MenuDuringFireAlarm = Sys.UseEN54_2MenuDuringFireAlarm;

			// True only when the network type is Network5040.
			ssdsys.Network5040 = Sys.Network == NetworkType.Network5040;

			ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;

			ssdsys.WindowsPassword = Sys.WindowsPassword;
			// The user-definable text goes into lcdtext, padded with blanks to 40.
			PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
		}
		/// <summary>
		/// A method to find a loopunit containing a specified AlarmPoint.
		/// </summary>
		protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
		{
			// Searches every loop of the control unit and compares alarm points with ==. Each
			// unit's own points are checked first, then the units under it if it is an ILoop. It
			// returns the first unit that matches, or null when no unit does.
			foreach(Loop L in CU.Loops)
			{
				foreach(LoopUnit LU in ((EBLObjectCollection<LoopUnit>)L.LoopUnits))
				{
					AlarmPoint[] APs = LU.GetAlarmPoints();
					if (APs != null)
						foreach(AlarmPoint TestAP in APs)
						{
							if (AP == TestAP)
								return LU;
						}
					// Only one nested level is searched, the direct units of a unit that acts as a
					// loop.
					ILoop R = LU as ILoop;
					if (R != null)
					{
						foreach(LoopUnit TestLU in ((EBLObjectCollection<LoopUnit>)R.LoopUnits))
						{
							AlarmPoint[] APTestLUs = TestLU.GetAlarmPoints();
							if (APTestLUs!=null)
								foreach(AlarmPoint TestAP in APTestLUs)
								{
									if (AP == TestAP)
										return TestLU;
								}
						}
					}// if R != null
				}// foreach LoopUnit
			}// foreach Loop
			return null;
		}

		protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints,ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.V3_0_0.ZoneAddressToTechnicalNumber [] ssd,ref ushort tablesize)
		{
			// A row is written, and Count advanced, only for alarm points found on this control
			// unit. Rows are therefore packed without gaps, and tablesize ends up as the number of
			// points found.
			int Count = 0;
			foreach (AlarmPoint AP in AlarmPoints)
			{
				LoopUnit LU = FindLoopUnitWithAlarmPoint(AP,CU);
				if (LU != null)
				{
					ssd[Count].Zone = (ushort) AP.Zone;
					ssd[Count].Address = (byte)AP.Address;
					ssd[Count].Loop = (byte)LU.Parent.Id;
					// For a unit behind a Repeater4585, the repeater's parent Id replaces the loop
					// number. Such a unit therefore reports the main loop the repeater sits on.
					Repeater4585 R = LU.Parent as Repeater4585;
					if (R != null)
						ssd[Count].Loop = (byte)R.Parent.Id;
					ssd[Count].LoopAddress = (byte) LU.Id;
				
					Count++;
				}
			
			}
			tablesize = (ushort)Count;                          
		}

		protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C, ref BRARINIA.ZENRELIA.SSD.V3_0_0.TechnicalNumberToZoneAddress [] technossd,ref ushort technotablesize)
		{
			// Count carries on from one loop to the next, so every loop's rows follow the previous
			// ones. The total is both stored in technotablesize and returned.
			int Count = 0;
			// For every loop.....
			foreach(Loop L in C.Loops)
			{
				Count = PutLoopInTechnicalNumberToZoneAddressTable(technossd,Count,L);
			}
			technotablesize = (ushort)Count;                          
			return Count;
		}
		
		/// <summary>
		/// Copies AllLoopUnits into a list and sorts it with LoopUnit's own ordering, so rows
		/// follow that order. Each alarm point of a unit gets one row starting at Count, and the
		/// method returns the next free index.
		/// </summary>
		private static int PutLoopInTechnicalNumberToZoneAddressTable(BRARINIA.ZENRELIA.SSD.V3_0_0.TechnicalNumberToZoneAddress[] technossd,int Count, Loop L)
		{
			List<LoopUnit> LoopUnits = new List<LoopUnit>();
			LoopUnits.AddRange(((EBLObjectCollection<LoopUnit>)L.AllLoopUnits).Items);
			
			LoopUnits.Sort();

			foreach(LoopUnit LU in LoopUnits)
			{
				AlarmPoint [] APs = LU.GetAlarmPoints();
				if (APs != null)
				{
					int i = 1;
					foreach (AlarmPoint AP in APs)
					{
						technossd[Count].Loop = (byte)L.Id;
						technossd[Count].LoopAddress = (byte)LU.Id;
						technossd[Count].Zone = (ushort) AP.Zone;
						// The address is cast to byte first, so only its low 8 bits are stored.
						technossd[Count].Address = (ushort)((byte)AP.Address);
						// True for every point except a unit's last one. For example, a unit with
						// three points yields true, true, false.
						technossd[Count].MoreOfSameTechnicalNumber = (i<APs.Length);
						i++;
						Count++;
					}
				}
			}	
			return Count;
		}
		
		/// <summary>
		/// Builds both lookup tables for the control unit, zone/address to technical number first,
		/// then the reverse.
		/// </summary>
		public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU,ref BRARINIA.ZENRELIA.SSD.V3_0_0.ZoneAddressToTechnicalNumber [] zoneaddressssd,ref ushort zoneaddresstablesize,ref BRARINIA.ZENRELIA.SSD.V3_0_0.TechnicalNumberToZoneAddress [] technossd,ref ushort technotablesize)
		{
			PutZoneAddressToTechnicalNumberTable(AlarmPoints,CU,ref zoneaddressssd,ref zoneaddresstablesize);
			PutTechnicalNumberToZoneAddressTable(CU,ref technossd,ref technotablesize);
		}
		/// <summary>
		/// Each display unit fills the slot at its Id with its type. A 5054 general control panel
		/// also records its change counter and fills its sub-panels in collection order from slot
		/// 0.
		/// </summary>
		public void PutDisplayUnits(DisplayUnitCollection Units, ref BRARINIA.ZENRELIA.SSD.V3_0_0.DUUnitSSD [] ssd)
		{
			foreach(DisplayUnit DU in Units)
			{
				ssd[DU.Id].Type = (byte)DU.Type;
				
				DisplayUnit5054GeneralControlPanel gcp = DU as DisplayUnit5054GeneralControlPanel;
				if (gcp != null)
				{
					ssd[DU.Id].ChangeCounter = (byte) gcp.ChangeCounter;
					
					int SubPanelNumber = 0;
					foreach(DU5054SubPanel SubPanel in ((EBLObjectCollection<DU5054SubPanel>)gcp.SubPanels))
					{ 
						ssd[DU.Id].Panel[SubPanelNumber].Type = (ushort)SubPanel.Type;
						
						// Fan control panels take the system-global fan control Id, and input and
						// voice evacuation panels both take SubPanelInput's SSD index. Any other
						// type leaves Number as it was.
						switch(SubPanel.Type)
						{
							case eSubPanel.FanControl: ssd[DU.Id].Panel[SubPanelNumber].Number = SubPanel.SubPanelFanControl.SystemGlobalFanControlId;break;
							case eSubPanel.Input : ssd[DU.Id].Panel[SubPanelNumber].Number = (ushort) SubPanel.SubPanelInput.SSDIndex; break;
							case eSubPanel.VoiceEvacuation : ssd[DU.Id].Panel[SubPanelNumber].Number = (ushort) SubPanel.SubPanelInput.SSDIndex; break;
						}
						SubPanelNumber++;
					}
				}
			}
		}
	
		protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_0_0.Interlocking ssd)
		{
			ssd.Area    = (uint) IC.Area;
			ssd.Point   = (uint) IC.Point;
			ssd.ActivateBuzzer       = IC.ActivateBuzzer;
			ssd.Fault                = IC.Fault;
			ssd.FaultDetectionTime   = (uint)IC.FaultDetectionTime;
			ssd.LatchingOutput       = IC.LatchingOutput;

			// A null text is written as an empty string, which padding then turns into 40 blanks.
			if (IC.Text == null)
			{
				PutString(theStringConverter,string.Empty,ref ssd.Text,40,true);
			}
			else
			{
				PutString(theStringConverter,IC.Text,ref ssd.Text,40,true);
			}
		}
		public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_0_0.Interlocking [] ssd)
		{
			// The i-th combination goes to slot i, so ssd needs at least Interlockings.Count
			// entries.
			for(int i = 0; i < Interlockings.Count; i++)
				PutInterlockingCombination(Interlockings[i], theStringConverter,ref ssd[i]);
		}
	
		public void PutVersion(ushort V, ref ushort ssd)
		{
			ssd = V;
		}
		public void PutConvention(ushort C, ref ushort ssd)
		{
			ssd = C;
		}
		/// <summary>
		/// Copies the whole buffer from index 0, so ssd must be at least as long as Buffer.
		/// </summary>
		public void PutBackupData(byte [] Buffer, ref byte [] ssd)
		{
			Buffer.CopyTo(ssd,0);
		}
		protected void WriteToFile(string Path, string FileName)
		{
			// Any failure while building or writing the file is passed on to the caller.
			try
			{
				byte[] data = this.GetSSD().ToBytes();
				// Path and FileName are joined directly, so Path must end with a directory
				// separator. FileMode.Create replaces an existing file.
				using (FileStream fsWrite = new FileStream(Path + FileName, FileMode.Create))
				{
					fsWrite.Write(data, 0, data.Length);
					fsWrite.Close();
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
			// Reads Checksum from the object that GetSSD returns.
			var ssd = GetSSD();
			return ssd.Checksum;
		}
		/// <summary>
		/// Stores the document and control unit for the Put methods, then appends the document's
		/// algorithms, time channels, output signal periods, external faults and technical warnings
		/// to this writer's lists. It then runs the arrange and init steps and prepares the alarm
		/// point index. It returns true once every step has finished without throwing.
		/// </summary>
		public virtual bool WriteSSD(BRARINIA.ZENRELIA.Data.IDocument Doc, ControlUnit CU, bool fordownload, BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, BRARINIA.ZENRELIA.Data.Convention theConvention, bool fRenumberInterlockingId)
		{
			_Document = Doc;
			_ControlUnit = CU;
			// Add all algorithms in the document
			Algorithms.AddRange(_Document.Algorithms.ToArray());

			InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
			
			OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);
			
			ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
			
			ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);

			// For fan phase faults
			ArrangeFanPhaseFaults(_Document, CU);
			// Sort alarm and prewarning points not on loopunits
			ArrangeAlarmAndPreWarningPoints(_Document,_ControlUnit);

			ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());

			// All time channels (internal & external)
			_AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
			_AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());

			
			// All external faults
			_AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());

			// All Technical Warnings
			_AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

			InitExternalFaults(_Document,_ControlUnit,ExternalFaults);
			InitTechnicalWarnings(_Document,_ControlUnit,TechnicalWarnings);

			InitMLAR(_Document);
			
			// AlarmPoints is sorted before its index is reset, so later reads start from the first
			// point in sorted order.
			AlarmPoints.Sort();
			AlarmPointIndex = 0;

			// PutControlUnit reads this later to choose MasterSlaveMode.
			_AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();

			// get consumption
			UpdateConsumption();

			return true;
		}

		/// <summary>
		/// Refreshes the consumption records of every control unit in the document, not only
		/// _ControlUnit. It also refreshes each of their loops and each repeater placed directly on
		/// a loop.
		/// </summary>
		private void UpdateConsumption()
		{
			foreach (ControlUnit cu in _Document.ControlUnits)
			{
				cu.Consumption.GetRecords(cu);
				foreach (Loop loop in cu.Loops)
				{
					loop.Consumption.GetRecords(loop);

					foreach (LoopUnit loopUnit in (EBLObjectCollection<LoopUnit>)loop.LoopUnits)
					{
						Repeater4585 repeater = loopUnit as Repeater4585;
						if (repeater != null)
						{
							repeater.Consumption.GetRecords(repeater);
						}
					}
				}
			}
		}
		
		protected void PutHaspId(string p, ref BRARINIA.ZENRELIA.SSD.V3_0_0.DownloadInformationSSD ssd)
		{
			// An empty string gives 0. Any other value goes through uint.Parse, which throws on
			// null, on non-numeric text or on a value too large for uint.
			if (p == string.Empty)
				ssd.HWLockSerialNumber = 0;
			else
				ssd.HWLockSerialNumber = uint.Parse(p);
		}
		/// <summary>
		/// Zones is a comma-separated list of single zones or ranges written "a-b". Every zone
		/// number is used directly as an index into ssd and set to Group. For example, "1,3-5" sets
		/// entries 1, 3, 4 and 5. Empty items are skipped, and a range whose start exceeds its end
		/// writes nothing.
		/// </summary>
		public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
		{
			int i;
			foreach(string Z in Zones.Split(','))
				if (Z != string.Empty)
				{
					string[] Separated = Z.Split('-');
					if (Separated.Length > 1)
						for(i = Int32.Parse(Separated[0]); i <= Int32.Parse(Separated[1]); i++)
							ssd[i] = (byte)Group;
					else if (Separated.Length > 0)
					{
						i = Int32.Parse(Separated[0]);
						ssd[i] = (byte)Group;
					}
				}
		}
		protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
		{
			// Group numbers start at 1 from the list position. Where groups share a zone, the
			// later group overwrites the earlier one.
			for(int i = 0; i < L.Count; i++)
				PutTwoZoneDependencyGroup(i+1, L[i], ref ssd);
		}
		protected void PutNetworkRingOrder(string order, ref byte[] ssd)
		{
			// All 30 entries are first set to 255, then up to 30 parsed numbers are copied in
			// order and any beyond 30 are ignored. For example, with three numbers, entries 0–2
			// hold them and entries 3–29 stay 255.
			List<int> L = Tools.GetIntsFromString(order);
			for (int i = 0; i < 30; i++)
				ssd[i] = 255;
			int max = L.Count > 30? 30 : L.Count;
			for (int i = 0; i < max; i++)
				ssd[i] = (byte)L[i];
			
		}
		/// <summary>
		/// Defines a group of zones that are interdependent.
		/// A zone that is a operated and is not a member of the group
		/// will crash the zones in the group.
		/// Conversly a zone in the group that is not operated will
		/// make fire handling in the other zones impossible.
		/// Until the zone is operated.
		/// </summary>
		/// <param name="Group">Which group are we defining 1..3.</param>
		/// <param name="zg">What are ranges of zones in the group?</param>
		public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
		{
			int i;
			// Parsing matches PutTwoZoneDependencyGroup. A null or blank Zones leaves ssd
			// unchanged.
			if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
			{
				foreach(string Z in zg.Zones.Split(','))
					if (Z != string.Empty)
					{
						string[] Separated = Z.Split('-');
						if (Separated.Length > 1)
							for(i = Int32.Parse(Separated[0]); i <= Int32.Parse(Separated[1]); i++)
								ssd[i] = (byte)Group;
						else if (Separated.Length > 0)
						{
							i = Int32.Parse(Separated[0]);
							ssd[i] = (byte)Group;
						}
					}
			}
		}
		protected void PutZoneGroups(System.ComponentModel.BindingList<ZoneGroup> L, ref byte[] ssd)
		{
			// The group number is the list position plus one.
			for(int i = 0; i < L.Count; i++)
				PutZoneGroup(i+1, L[i], ref ssd);
		}
		
		protected void PutUserData(StringConverter theStringConverter, List<UserData> users,ref BRARINIA.ZENRELIA.SSD.V3_0_0.User [] ssdusers)
		{
			// The i-th user goes to slot i, so ssdusers needs at least users.Count entries.
			for(int i = 0; i < users.Count; i++)
			{
				PutUser(theStringConverter, users[i],ref ssdusers[i]);
			}
		}
		protected void PutUser(StringConverter theStringConverter, UserData user, ref BRARINIA.ZENRELIA.SSD.V3_0_0.User ssduser)
		{
			// Names and initials are not padded, so any bytes beyond the converted text keep their
			// previous contents.
			PutString(theStringConverter,user.UserName,ref ssduser.UserName,40,false);
			PutString(theStringConverter,user.UserInitials,ref ssduser.UserInitials,4,false);
			// The password text is parsed only for users with EBL access, and uint.Parse throws if
			// it is not a valid number. Every other user gets the fixed constant written in the
			// else branch.
			if (user.AccessEBL)
				ssduser.Password = uint.Parse(user.Password);
			else
				ssduser.Password = 87654321;
			// Each access level takes three consecutive entries of _AccessCodes, starting at 0, 3
			// or 6. Any other level leaves the three access fields unchanged.
			switch(user.AccessLevel)
			{
				case UserData.AccessType.InformationOnly:
					ssduser.Access1 = _AccessCodes[0];
					ssduser.Access2 = _AccessCodes[1];
					ssduser.Access3 = _AccessCodes[2];
					break;
				case UserData.AccessType.BuildingOfficer:
					ssduser.Access1 = _AccessCodes[3];
					ssduser.Access2 = _AccessCodes[4];
					ssduser.Access3 = _AccessCodes[5];
					break;
				case UserData.AccessType.ServicePersonnel:
					ssduser.Access1 = _AccessCodes[6];
					ssduser.Access2 = _AccessCodes[7];
					ssduser.Access3 = _AccessCodes[8];
					break;
			}
			
			// Convert.ToByte turns true into 1 and false into 0.
			ssduser.AccessToEBL = System.Convert.ToByte(user.AccessEBL);
			ssduser.AccessToWEB = System.Convert.ToByte(user.AccessWEB);
		}
	}
}
