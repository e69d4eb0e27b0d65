/*
 * Gathers a project's configuration objects into working lists, sorts and renumbers them, then
 * copies them into the fixed-layout SSD V3_3_0 structures passed in by reference. The Arrange and
 * Init methods fill the lists and set Id, SSDIndex, InterlockingIndex or MLARId values. The Put
 * methods read those values back, so arranging has to come before writing: PutDETLine, for
 * example, uses alarm-point SSDIndex values that PutAlarmPoints assigns. Expansion boards and IO
 * matrix boards share one board array, and alarm points spill from a first array into a second. A
 * CRC16 helper computes checksums over byte ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Data;


using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Formula;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
	public partial class V3_3_0 : ISSDWriter
	{
		/// <summary>
		/// Working lists of the objects being written. The constructor creates each one empty, and
		/// some of the Arrange and Init methods fill them before the Put methods read them.
		/// </summary>
		protected List<Input> Inputs;
		protected List<Output> Outputs;
		protected List<Algorithm> Algorithms;
		protected List<AlarmPoint> AlarmPoints;
		protected List<AlarmPoint> PreAlarmPoints;
		protected List<ExternalFault> ExternalFaults;
		protected List<TechnicalWarning> TechnicalWarnings;
		protected List<OutputSignalPeriod> OutputSignalPeriods;
		protected List<InternalTimeChannel> InternalTimeChannels;
		protected List<ExternalTimeChannel> ExternalTimeChannels;
		protected List<InterlockingCombination> InterlockingCombinations;
		protected List<EBLObject> FanPhaseFaults;
		protected List<OutputGroup> OutputGroups;
		protected ControlUnit _ControlUnit;
		protected IDocument _Document;

		/// <summary>
		/// Backed by a field that starts as true, so a backup download is on unless a caller turns
		/// it off.
		/// </summary>
		public bool DownloadSSDBackup
		{
			get { return _DownloadSSDBackup; }
			set { _DownloadSSDBackup = value; }
		}
		private bool _DownloadSSDBackup = true;

		protected ushort[] _AccessCodes = { 65024, 1, 1840, 65535, 1537, 1520, 65535, 65535, 7679 };

		protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
		protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
		protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();
		/// <summary>
		/// Next flat alarm-point slot across both alarm-point arrays. PutAlarmPoints advances it
		/// and never resets it, so a second call continues where the first stopped.
		/// </summary>
		protected int AlarmPointIndex;
		protected List<DETLine> _AlarmFromCUInputs;


		public V3_3_0()
		{
			Inputs = new List<Input>();
			Outputs = new List<Output>();
			Algorithms = new List<Algorithm>();
			AlarmPoints = new List<AlarmPoint>();
			PreAlarmPoints = new List<AlarmPoint>();
			ExternalFaults = new List<ExternalFault>();
			TechnicalWarnings = new List<TechnicalWarning>();
			OutputSignalPeriods = new List<OutputSignalPeriod>();
			InternalTimeChannels = new List<InternalTimeChannel>();
			ExternalTimeChannels = new List<ExternalTimeChannel>();
			InterlockingCombinations = new List<InterlockingCombination>();
			FanPhaseFaults = new List<EBLObject>();
			OutputGroups = new List<OutputGroup>();
		}

		/// <summary>
		/// Appends without clearing, so repeated calls add up. When renumbering, indices start at 0
		/// in sorted order, and the same index is copied to the selected input and output so both
		/// ends match their combination. The ushort counter wraps after 65535.
		/// </summary>
		public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC,
													bool fRenumberInterlockingId)
		{
			InterlockingCombinations.AddRange(ICC.Items);
			InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

			if (fRenumberInterlockingId)
			{
				ushort i = 0;
				foreach (InterlockingCombination ic in InterlockingCombinations)
				{
					ic.InterlockingIndex = i;
					if (ic.SelectedInput != null)
						ic.SelectedInput.InterlockingIndex = i;
					if (ic.SelectedOutput != null)
						ic.SelectedOutput.InterlockingIndex = i;
					i++;
				}
			}
		}

		/// <summary>
		/// Keeps only faults whose ParentControlUnit is this exact cu, sorts them with their
		/// default comparer, and numbers them from 1. For example, three matching faults get Ids 1,
		/// 2 and 3.
		/// </summary>
		public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
		{
			foreach (EBLObject fpf in Doc.FanPhaseFaults)
				if (fpf.ParentControlUnit == cu)
					FanPhaseFaults.Add(fpf);
			FanPhaseFaults.Sort();
			uint i = 1;
			foreach (EBLObject fpf in FanPhaseFaults)
				fpf.Id = i++;
		}

		/// <summary>
		/// Numbers the output groups from 1 in sorted order, then copies timing settings from every
		/// output-group sub-panel on the general control panels of both display-unit collections of
		/// each control unit.
		/// </summary>
		public void ArrangeOutputGroups(IDocument doc)
		{
			void ArrangeDisplayUnits(DisplayUnitCollection dus)
			{
				foreach (DisplayUnit du in dus)
				{
					DisplayUnit5054GeneralControlPanel gcp = du as DisplayUnit5054GeneralControlPanel;
					if (gcp != null )
						foreach (DU5054SubPanel subPanel in gcp.SubPanels)
						{
							// Sub-panels of other types, and those holding NoOutputGroupId, are
							// skipped.
							if (subPanel.Type == eSubPanel.OutputGroup && subPanel.SubPanelOutputGroup.Id != OutputGroup.NoOutputGroupId)
							{
								OutputGroup og = doc.OutputGroups.FirstOrDefault(gr => gr.Id == subPanel.SubPanelOutputGroup.Id);
								// The panel value is scaled by 60 before the cast: 2 becomes 120.
								og.InvestigationTime = (uint)(subPanel.InvestigationTime * 60);
								og.AcknowledgeTime = subPanel.AcknowledgeTime;
							}
						}
				}
			}
			OutputGroups.AddRange(doc.OutputGroups);
			OutputGroups.Sort();
			uint i = 1;
			foreach (OutputGroup og in OutputGroups)
				og.Id = i++;
			foreach (ControlUnit cu in doc.ControlUnits)
			{
				ArrangeDisplayUnits(cu.DisplayUnits);
				ArrangeDisplayUnits(cu.DisplayUnits2);
			}
		}

		/// <summary>
		/// Clears the list first, so each call replaces the previous set. Ids count up from the
		/// document's MinExternalTimeChannelId in sorted order; with a minimum of 10, three
		/// channels get 10, 11 and 12.
		/// </summary>
		public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
		{
			uint i = 0;
			ExternalTimeChannels.Clear();
			ExternalTimeChannels.AddRange(TCL);
			ExternalTimeChannels.Sort();
			foreach (ExternalTimeChannel tc in ExternalTimeChannels)
				tc.Id = _Document.Constants.MinExternalTimeChannelId + i++;
		}

		/// <summary>
		/// Appends this control unit's faults to the caller's list and then numbers every entry of
		/// that list from 0, including entries that were already there.
		/// </summary>
		public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
		{
			int i;
			foreach (ExternalFault ef in Doc.ExternalFaults)
				if (ef.ParentControlUnit == CU)
					EFS.Add(ef);

			i = 0;
			foreach (ExternalFault ef in EFS)
				ef.SSDIndex = i++;
		}

		/// <summary>
		/// Same pattern as InitExternalFaults: it appends the unit's warnings, then gives every
		/// entry of TWS an SSDIndex from 0 in list order.
		/// </summary>
		public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
		{
			int i;
			foreach (TechnicalWarning tw in Doc.TechnicalWarnings)
				if (tw.ParentControlUnit == CU)
					TWS.Add(tw);
			i = 0;
			foreach (TechnicalWarning ef in TWS)
				ef.SSDIndex = i++;
		}

		public void InitMLAR(IDocument Doc)
		{
			foreach (ControlUnit cu in Doc.ControlUnits)
			{
				foreach (Loop loop in cu.Loops)
				{
                    // MLAR ids restart at 1 on every loop and follow SequenceNumber order. A
                    // unit flagged MLAR that is not IShortCircuitIsolator is left out.
                    var mLARs = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit loopUnit in loop.LoopUnits)
					{
						if (loopUnit.MLAR && loopUnit is IShortCircuitIsolator)
						{
                            mLARs.Add((IShortCircuitIsolator)loopUnit);
						}
					}
					mLARs = mLARs.OrderBy(x => x.SequenceNumber).ToList();

                    int i = 1;
                    foreach (var loopUnit in mLARs)
					{
						((LoopUnit)loopUnit).MLARId = i;
						++i;
					}
				}
			}
		}

		private void Debug(object o)
		{
		}

		/// <summary>
		/// CRC16 over Length bytes of D starting at StartIndex.
		/// </summary>
		public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
		{
			ushort cs = Tools.CRC16(D, StartIndex, Length);
			Debug(string.Format("Computed checksum: {0:X4}", (int)cs));
			return cs;
		}

		/// <summary>
		/// A recurring holiday sets only the flag and leaves Year as it was. Otherwise the year is
		/// stored as two digits, so 2024 becomes 24.
		/// </summary>
		protected void PutNationalHoliday(NationalHoliday N, ref SSD.V3_3_0.NationalHoliday h)
		{
			h.Month = (ushort)N.Date.Month;
			h.Day = (ushort)N.Date.Day;
			if (N.Recurring)
				h.Recurring = true;
			else
				h.Year = (ushort)(N.Date.Year % 100);
		}

		/// <summary>
		/// Writes the holidays in order from slot 0, so the target array needs at least as many
		/// entries as L.
		/// </summary>
		public void PutNationalHolidays(NationalHoliday[] L, ref SSD.V3_3_0.NationalHoliday[] holidays)
		{
			uint i = 0;
			foreach (NationalHoliday N in L)
				PutNationalHoliday(N, ref holidays[i++]);
		}

		/// <summary>
		/// Line types 1 to 4 come from the switch. A used line must have a DETAlarmPoint whose
		/// SSDIndex has already been set by PutAlarmPoints. An unused line writes only InputType 0
		/// and leaves the other fields untouched.
		/// </summary>
		protected void PutDETLine(DETLine D, ref SSD.V3_3_0.ZoneLineInput ssd)
		{
			if (D.LineType != eDETLineType.Unused)
			{
				switch (D.LineType)
				{
					case eDETLineType.Conventional:
						ssd.InputType = 1; break;
					case eDETLineType.EX:
						ssd.InputType = 2; break;
					case eDETLineType.EOLResistor:
						ssd.InputType = 3; break;
					case eDETLineType.AlarmFromCU:
						ssd.InputType = 4; break;
				}
				ssd.AlarmPoint = (uint)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
			}
			else
				ssd.InputType = 0;
		}

		/// <summary>
		/// Board type 1, not on a loop. It maps DETLines 0 to 7 onto ZoneLineInput1 to 8, so the
		/// board needs at least eight lines.
		/// </summary>
		protected void PutDET4580(DET4580 D, ref SSD.V3_3_0.ExpansionBoard ssd)
		{
			ssd.Address = (ushort)D.Id;
			ssd.NMASTLoop = 0;
			ssd.Type = 1;
			PutDETLine(D.DETLines[0], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1);
			PutDETLine(D.DETLines[1], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2);
			PutDETLine(D.DETLines[2], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3);
			PutDETLine(D.DETLines[3], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4);
			PutDETLine(D.DETLines[4], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5);
			PutDETLine(D.DETLines[5], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6);
			PutDETLine(D.DETLines[6], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7);
			PutDETLine(D.DETLines[7], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8);
		}

		/// <summary>
		/// Board type 2, not on a loop. It writes the SSDIndex of the first eight outputs.
		/// </summary>
		protected void PutRE4581(RE4581 R, ref SSD.V3_3_0.ExpansionBoard ssd)
		{
			ssd.Address = (ushort)R.Id;
			ssd.NMASTLoop = 0;
			ssd.Type = 2;
			for (int i = 0; i < 8; i++)
				ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
		}

		/// <summary>
		/// Board type 7. Five inputs are written; outputs 0 and 1 are the voltage outputs and
		/// output 2 is the relay.
		/// </summary>
		protected void PutGFBP4583(GFBP4583 R, ref SSD.V3_3_0.ExpansionBoard ssd)
		{
			ssd.Address = (ushort)R.Id;
			ssd.NMASTLoop = 0;
			ssd.Type = 7;
			ssd._ExpansionBoard._ExpansionBoard4583.Input1 = (ushort)R.Inputs[0].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.Input2 = (ushort)R.Inputs[1].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.Input3 = (ushort)R.Inputs[2].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.Input4 = (ushort)R.Inputs[3].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.Input5 = (ushort)R.Inputs[4].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (ushort)R.Outputs[0].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (ushort)R.Outputs[1].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.RelayOutput = (ushort)R.Outputs[2].SSDIndex;
		}

		/// <summary>
		/// Boards of any other type use no slot, so the written boards stay packed. For DET4580,
		/// other, RE4581, the result fills slots 0 and 1.
		/// </summary>
		public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref SSD.V3_3_0.ExpansionBoard[] ssd)
		{
			int i = 0;
			foreach (ExpansionBoard B in Boards)
			{
                if (B is DET4580)
                    PutDET4580(B as DET4580, ref ssd[i++]);
                else if (B is RE4581)
                    PutRE4581(B as RE4581, ref ssd[i++]);
                else if (B is GFBP4583)
                    PutGFBP4583(B as GFBP4583, ref ssd[i++]);
            }
		}

		/// <summary>
		/// IO matrix boards from every loop go after the unit's expansion boards, starting at index
		/// ExpansionBoards.Count.
		/// </summary>
		public void PutIOMatrixBoards(ControlUnit CU, ref SSD.V3_3_0.ExpansionBoard[] ssd)
		{
			int idx = CU.ExpansionBoards.Count;
			foreach (Loop L in CU.Loops)
				foreach (IOMatrixBoard B in L.IOMatrixBoards)
					PutIOMatrixBoard(B, ref ssd[idx++]);
		}

		/// <summary>
		/// NMASTLoop holds the parent loop's Id. Generic boards place each input and output at the
		/// array position given by its own Id, not by list order. Fan control boards store the
		/// system-wide fan control Id. Any other board type is handled as zone control, which
		/// copies exactly 16 zones.
		/// </summary>
		public void PutIOMatrixBoard(IOMatrixBoard B, ref SSD.V3_3_0.ExpansionBoard ssd)
		{
			ssd.Type = IOMatrixBoardTypeToSSDType(B);
			ssd.Address = (ushort)B.Id;
			ssd.NMASTLoop = (ushort)B.Parent.Id;
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
			{
				IOMatrixBoardGeneric D = (IOMatrixBoardGeneric)B.Device;
				ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
				for (int i = 0; i < D.Outputs.Count; i++)
					ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[D.Outputs[i].Id] = (ushort)D.Outputs[i].SSDIndex;
				for (int i = 0; i < D.Inputs.Count; i++)
					ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[D.Inputs[i].Id] = (ushort)D.Inputs[i].SSDIndex;
			}
			else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
			{
				IOMatrixBoardFanControl D = (IOMatrixBoardFanControl)B.Device;
				ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
				for (int i = 0; i < D.FanControls.Count; i++)
					ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[D.FanControls[i].Id] = D.FanControls[i].SystemGlobalFanControlId;
			}
			else
			{
				IOMatrixBoardZoneControl D = (IOMatrixBoardZoneControl)B.Device;
				ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
				for (int i = 0; i < 16; i++)
					ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)D.Zones[i];
			}
		}

		/// <summary>
		/// Generic maps to 4 and FanControl to 5. Every other board type gets 6, which matches the
		/// zone-control branch in PutIOMatrixBoard.
		/// </summary>
		protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
		{
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
				return 4;
			if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
				return 5;
			return 6;
		}

		/// <summary>
		/// Control unit numbers of 30 or more are ignored without any error.
		/// </summary>
		public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
		{
			if (CU < 30)
				arr[CU] = (byte)Type;
		}

		/// <summary>
		/// HausAlarm is always written as false. A time channel that is absent is written as Id 0,
		/// and the free text is limited to 40.
		/// </summary>
		protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSD.V3_3_0.AlarmPoint SSDAP, StringConverter theStringConverter)
		{
			SSDAP.Address = theAlarmPoint.Address;
			SSDAP.Zone = theAlarmPoint.Zone;
			SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
			SSDAP.Delayed = theAlarmPoint.Delayed;
			SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
			SSDAP.HausAlarm = false;
			SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
			if (theAlarmPoint.DisableTimeChannel != null) SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
			else SSDAP.DisableTimeChannel = 0;
			if (theAlarmPoint.AlertAnnunciationTimeChannel != null) SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
			else SSDAP.AlertAnnunciation = 0;
			if (theAlarmPoint.TwoUnitDependentTimeChannel != null) SSDAP.DependentTimeChannel = (ushort)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
			else SSDAP.DependentTimeChannel = 0;
			PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
		}

		/// <summary>
		/// Assigns each alarm point its SSDIndex as it writes it. Slots beyond the first array
		/// continue in the second, so if ssdaps has 500 entries, index 500 goes to ssdaps2[0].
		/// </summary>
		public void PutAlarmPoints(StringConverter theStringConverter, ref SSD.V3_3_0.AlarmPoint[] ssdaps, ref SSD.V3_3_0.AlarmPoint[] ssdaps2)
		{
			foreach (AlarmPoint AP in AlarmPoints)
			{
				AP.SSDIndex = AlarmPointIndex;
				if (AlarmPointIndex < ssdaps.Length)
					PutAlarmPoint(AP, ref ssdaps[AlarmPointIndex], theStringConverter);
				else
					PutAlarmPoint(AP, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter);
				AlarmPointIndex++;
			}
		}

		/// <summary>
		/// Gives each pre-alarm point the SSDIndex of the first alarm point with the same Zone and
		/// Address, so it must run after PutAlarmPoints. A point with no match keeps its current
		/// index.
		/// </summary>
		protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
		{
			foreach (AlarmPoint APS in PreAPS)
			{
				AlarmPoint AP = null;
				foreach (AlarmPoint apsTmp in AlarmPoints)
				{
					if (APS.Zone == apsTmp.Zone && APS.Address == apsTmp.Address)
					{
						AP = apsTmp;
						break;
					}
				}
				if (AP != null)
					APS.SSDIndex = AP.SSDIndex;
			}
		}

		/// <summary>
		/// Writes faults in list order from slot 0. FaultNumber is the Id plus one, so Id 0 is
		/// stored as 1.
		/// </summary>
		public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref SSD.V3_3_0.ExternalFault[] ssdfaults)
		{
			uint i = 0;
			foreach (ExternalFault ef in ExternalFaults)
			{
				ssdfaults[i].FaultNumber = (ushort)(ef.Id + 1);
				PutString(theStringConverter, ef.Text, ref ssdfaults[i].Text, 40, true);
				i++;
			}
		}

		/// <summary>
		/// Same layout as PutExternalFaults: the number is the Id plus one, and the text is limited
		/// to 40. It also copies the display, latch and buzzer flags.
		/// </summary>
		public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref SSD.V3_3_0.TechnicalWarning[] ssdtw)
		{
			uint i = 0;
			foreach (TechnicalWarning tw in TechnicalWarnings)
			{
				ssdtw[i].TechnicalWarningNumber = (ushort)(tw.Id + 1);
				PutString(theStringConverter, tw.Text, ref ssdtw[i].Text, 40, true);
				ssdtw[i].DisplayOnMainScreen = tw.DisplayOnMainScreen;
				ssdtw[i].Latched = tw.Latched;
				ssdtw[i].Buzzer = tw.Buzzer;
				i++;
			}
		}
	}
}
