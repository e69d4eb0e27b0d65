/*
 * Copies a project document's fire-alarm configuration into the fixed-layout structures of a
 * V3.5.0 SSD image, one partial piece of the writer. The Arrange and Init methods collect a
 * control unit's objects from the document, sort them and give them consecutive Ids or SSDIndex
 * values. The Put methods then copy fields into SSD structs and arrays passed by ref, and many of
 * them write another object's SSDIndex. That index has to be assigned before it is read:
 * PutDETLine and UpdatePreAlarmPointSSDIndexes depend on the indexes that PutAlarmPoints sets. The
 * working lists and AlarmPointIndex are instance state shared across these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter
{
	public partial class EBL512G_V3_5_0 : ISSDWriter
	{
		private BRARINIA.ZENRELIA.SSD.V3_5_0.EBL512G3SSD _SSD = new BRARINIA.ZENRELIA.SSD.V3_5_0.EBL512G3SSD(0);
		/// <summary>
		/// Working lists start empty in the constructor. ArrangeInterlockingCombinations,
		/// ArrangeFanPhaseFaults and ArrangeOutputGroups append to theirs without clearing, so a
		/// second call adds duplicates and renumbers them all. ArrangeExternalTimeChannels clears
		/// its list first.
		/// </summary>
		protected List<Input> Inputs;
		protected List<Output> Outputs;
		protected List<BRARINIA.ZENRELIA.Data.Units.Algorithm> Algorithms;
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
		/// <summary>
		/// ArrangeExternalTimeChannels reads Constants from this document, so it has to be assigned
		/// before that call.
		/// </summary>
		protected IDocument _Document;
		/// <summary>
		/// Running slot counter for PutAlarmPoints. It starts at 0 and nothing here resets it, so a
		/// later call continues numbering where the previous one stopped.
		/// </summary>
		protected int AlarmPointIndex;
		protected List<DETLine> _AlarmFromCUInputs;
		public bool DownloadSSDBackup
		{
			get
			{
				return this._DownloadSSDBackup;
			}
			set
			{
				this._DownloadSSDBackup = value;
			}
		}
		private bool _DownloadSSDBackup = true;
		protected ushort[] _AccessCodes = new ushort[]{ 65024, 1, 1840, 65535, 1537, 1520, 65535, 65535, 7679 };
		protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
		protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
		protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();
		public EBL512G_V3_5_0()
		{
			this.Inputs = new List<Input>();
			this.Outputs = new List<Output>();
			this.Algorithms = new List<BRARINIA.ZENRELIA.Data.Units.Algorithm>();
			this.AlarmPoints = new List<AlarmPoint>();
			this.PreAlarmPoints = new List<AlarmPoint>();
			this.ExternalFaults = new List<ExternalFault>();
			this.TechnicalWarnings = new List<TechnicalWarning>();
			this.OutputSignalPeriods = new List<OutputSignalPeriod>();
			this.InternalTimeChannels = new List<InternalTimeChannel>();
			this.ExternalTimeChannels = new List<ExternalTimeChannel>();
			this.InterlockingCombinations = new List<InterlockingCombination>();
			this.FanPhaseFaults = new List<EBLObject>();
			this.OutputGroups = new List<OutputGroup>();
		}
		/// <summary>
		/// Appends the collection's items and sorts them with the area/point comparer. When
		/// renumbering is requested, indexes run from 0 in sorted order and are copied to each
		/// combination's selected input and output so both ends share one index; for example, three
		/// combinations get 0, 1 and 2.
		/// </summary>
		public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
		{
			this.InterlockingCombinations.AddRange(ICC.Items);
			this.InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
			if (fRenumberInterlockingId)
			{
				ushort interlockingIndex = 0;
				foreach (InterlockingCombination combination in this.InterlockingCombinations)
				{
					combination.InterlockingIndex = interlockingIndex;
					if (null != combination.SelectedInput)
					{
						combination.SelectedInput.InterlockingIndex = interlockingIndex;
					}
					if (null != combination.SelectedOutput)
					{
						combination.SelectedOutput.InterlockingIndex = interlockingIndex;
					}
					interlockingIndex += 1;
				}
			}
		}
		/// <summary>
		/// Keeps only fan phase faults whose parent is this exact control unit, matched by
		/// reference. It sorts them by their default ordering and numbers them from 1. Entries
		/// already in the list from an earlier call are renumbered too.
		/// </summary>
		public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
		{
			foreach (EBLObject o in Doc.FanPhaseFaults)
			{
				if (o.ParentControlUnit == cu)
				{
					this.FanPhaseFaults.Add(o);
				}
			}
			this.FanPhaseFaults.Sort();
			uint FanPhaseFaultId = 1u;
			foreach (EBLObject o in this.FanPhaseFaults)
			{
				o.Id = FanPhaseFaultId++;
			}
		}
		/// <summary>
		/// Ids are reassigned from 1 in sorted order before the display units are scanned, so the
		/// sub-panel lookup compares against the new Ids. Both display unit collections of every
		/// control unit are scanned, not just one unit's.
		/// </summary>
		public void ArrangeOutputGroups(IDocument doc)
		{
			void ArrangeDisplayUnits(DisplayUnitCollection displayUnits)
			{
				foreach (DisplayUnit displayUnit in displayUnits)
				{
					DisplayUnit5054GeneralControlPanel panel = displayUnit as DisplayUnit5054GeneralControlPanel;
					if (panel != null)
					{
						foreach (DU5054SubPanel sp in panel.SubPanels)
						{
							if (sp.Type == eSubPanel.OutputGroup && sp.SubPanelOutputGroup.Id != OutputGroup.NoOutputGroupId)
							{
								OutputGroup outputGroup = doc.OutputGroups.FirstOrDefault((OutputGroup gr) => gr.Id == sp.SubPanelOutputGroup.Id);
								// The sub-panel investigation time is multiplied by 60 (for
								// example 3 becomes 180); the acknowledge time is copied
								// unchanged.
								outputGroup.InvestigationTime = sp.InvestigationTime * 60u;
								outputGroup.AcknowledgeTime = sp.AcknowledgeTime;
							}
						}
					}
				}
			}
			this.OutputGroups.AddRange(doc.OutputGroups);
			this.OutputGroups.Sort();
			uint OutputGroupId = 1u;
			foreach (OutputGroup o in this.OutputGroups)
			{
				o.Id = OutputGroupId++;
			}
			foreach (ControlUnit controlUnit in doc.ControlUnits)
			{
				ArrangeDisplayUnits(controlUnit.DisplayUnits);
				ArrangeDisplayUnits(controlUnit.DisplayUnits2);
			}
		}
		/// <summary>
		/// Replaces the list with the given channels, sorts them and numbers them consecutively
		/// from the document's minimum external time channel Id. With a minimum of 100, three
		/// channels get 100, 101 and 102.
		/// </summary>
		public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
		{
			uint ETCId = 0;
			this.ExternalTimeChannels.Clear();
			this.ExternalTimeChannels.AddRange(TCL);
			this.ExternalTimeChannels.Sort();
			foreach (ExternalTimeChannel TC in this.ExternalTimeChannels)
			{
				TC.Id = this._Document.Constants.MinExternalTimeChannelId + ETCId++;
			}
		}
		/// <summary>
		/// Appends this control unit's external faults to the caller's list, then numbers every
		/// entry of that list from 0, including entries it already held.
		/// </summary>
		public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
		{
			foreach (ExternalFault EF in Doc.ExternalFaults)
			{
				if (EF.ParentControlUnit == CU)
				{
					EFS.Add(EF);
				}
			}
			int i = 0;
			foreach (ExternalFault EF in EFS)
			{
				EF.SSDIndex = i++;
			}
		}
		/// <summary>
		/// Same pattern as InitExternalFaults: appends this control unit's warnings, then gives
		/// every list entry an SSDIndex from 0 in list order.
		/// </summary>
		public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
		{
			foreach (TechnicalWarning TW in Doc.TechnicalWarnings)
			{
				if (TW.ParentControlUnit == CU)
				{
					TWS.Add(TW);
				}
			}
			int i = 0;
			foreach (TechnicalWarning TW in TWS)
			{
				TW.SSDIndex = i++;
			}
		}
		/// <summary>
		/// Covers every loop of every control unit in the document. Loop units that are not
		/// collected keep whatever MLARId they already had.
		/// </summary>
		public void InitMLAR(IDocument Doc)
		{
			foreach (ControlUnit cu in Doc.ControlUnits)
			{
				foreach (Loop lp in cu.Loops)
				{
					List<IShortCircuitIsolator> lpUnits = new List<IShortCircuitIsolator>();
					foreach (LoopUnit lpUnit in lp.LoopUnits)
					{
						if (lpUnit.MLAR && lpUnit is IShortCircuitIsolator)
						{
							lpUnits.Add((IShortCircuitIsolator)lpUnit);
						}
					}
					// Isolators are numbered from 1 in sequence-number order, separately for each
					// loop. Units flagged as MLAR that are not IShortCircuitIsolator are left out.
					lpUnits = lpUnits.OrderBy((IShortCircuitIsolator x) => x.SequenceNumber).ToList<IShortCircuitIsolator>();
					int i = 1;
					foreach (IShortCircuitIsolator lpUnit in lpUnits)
					{
						((LoopUnit)lpUnit).MLARId = i++;
					}
				}
			}
		}
		/// <summary>
		/// Does nothing, so the formatted text built in ComputeChecksum is discarded.
		/// </summary>
		private void Debug(object o)
		{
		}
		public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
		{
			// The CRC covers Length bytes of D starting at StartIndex.
			ushort theChecksum = Tools.CRC16(D, StartIndex, Length);
			this.Debug(string.Format("Computed checksum: {0:X4}", theChecksum));
			return theChecksum;
		}
		/// <summary>
		/// Month and day are always written. A recurring holiday sets Recurring and returns,
		/// leaving Year as it was in the target struct. A one-off holiday keeps only the last two
		/// digits of its year (Year % 100) and leaves Recurring untouched.
		/// </summary>
		protected void PutNationalHoliday(NationalHoliday N, ref BRARINIA.ZENRELIA.SSD.V3_5_0.NationalHoliday h)
		{
			h.Month = (ushort)N.Date.Month;
			h.Day = (ushort)N.Date.Day;
			if (N.Recurring)
			{
				h.Recurring = true;
				return;
			}
			h.Year = (ushort)(N.Date.Year % 100);
		}
		/// <summary>
		/// Writes holidays in order from slot 0, so the target array needs at least as many slots
		/// as the source. Slots beyond that are left unchanged.
		/// </summary>
		public void PutNationalHolidays(NationalHoliday[] L, ref BRARINIA.ZENRELIA.SSD.V3_5_0.NationalHoliday[] holidays)
		{
			uint holidayIndex = 0;
			NationalHoliday[] array = L;
			for (int i = 0; i < array.Length; i++)
			{
				NationalHoliday N = array[i];
				this.PutNationalHoliday(N, ref holidays[(int)(holidayIndex++)]);
			}
		}
		/// <summary>
		/// NoLine writes input type 0 and returns, leaving the other fields as they were. A line
		/// type not listed in the switch keeps its previous InputType but still gets the alarm
		/// point fields. DETAlarmPoint.SSDIndex must already be set by PutAlarmPoints.
		/// </summary>
		protected void PutDETLine(DETLine D, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ZoneLineInput ssd)
		{
			if (D.LineType == eDETLineType.NoLine)
			{
				ssd.InputType = 0u;
				return;
			}
			switch (D.LineType)
			{
			case eDETLineType.NACSmoke:
				ssd.InputType = 1u;
				break;
			case eDETLineType.NACGas:
				ssd.InputType = 2u;
				break;
			case eDETLineType.NACExtinguish:
				ssd.InputType = 3u;
				break;
			case eDETLineType.Ventilation:
				ssd.InputType = 4u;
				break;
			}
			ssd.AlarmPoint = (uint)D.DETAlarmPoint.SSDIndex;
			ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
			ssd.Delayed = D.DETAlarmPoint.Delayed;
		}
		/// <summary>
		/// Board type 1 on no loop (NMASTLoop 0). The eight zone line inputs come from DETLines 0–7
		/// in order, so the board needs at least eight lines.
		/// </summary>
		protected void PutDET4580(DET4580 D, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoard ssd)
		{
			ssd.Address = (ushort)D.Id;
			ssd.NMASTLoop = 0;
			ssd.Type = 1;
			this.PutDETLine(D.DETLines[0], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1);
			this.PutDETLine(D.DETLines[1], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2);
			this.PutDETLine(D.DETLines[2], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3);
			this.PutDETLine(D.DETLines[3], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4);
			this.PutDETLine(D.DETLines[4], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5);
			this.PutDETLine(D.DETLines[5], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6);
			this.PutDETLine(D.DETLines[6], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7);
			this.PutDETLine(D.DETLines[7], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8);
		}
		/// <summary>
		/// Board type 2. Each of the eight output slots holds the SSDIndex of the output at the
		/// same position.
		/// </summary>
		protected void PutRE4581(RE4581 R, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoard ssd)
		{
			ssd.Address = (ushort)R.Id;
			ssd.NMASTLoop = 0;
			ssd.Type = 2;
			for (int i = 0; i < 8; i++)
			{
				ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
			}
		}
		/// <summary>
		/// Board type 7. Inputs 0–4 fill the five input fields; outputs 0 and 1 are the voltage
		/// outputs and output 2 is the relay output.
		/// </summary>
		protected void PutGFBP4583(GFBP4583 R, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoard ssd)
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
		/// Recognised board kinds fill consecutive slots from 0. Any other board kind is skipped
		/// without using a slot.
		/// </summary>
		public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoard[] ssd)
		{
			int i = 0;
			foreach (ExpansionBoard B in Boards)
			{
				if (B is DET4580)
				{
					this.PutDET4580(B as DET4580, ref ssd[i++]);
				}
				else
				{
					if (B is RE4581)
					{
						this.PutRE4581(B as RE4581, ref ssd[i++]);
					}
					else
					{
						if (B is GFBP4583)
						{
							this.PutGFBP4583(B as GFBP4583, ref ssd[i++]);
						}
					}
				}
			}
		}
		/// <summary>
		/// IO matrix boards go in the same array after the first CU.ExpansionBoards.Count slots, in
		/// loop order and then board order within each loop.
		/// </summary>
		public void PutIOMatrixBoards(ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoard[] ssd)
		{
			int i = CU.ExpansionBoards.Count;
			foreach (Loop L in CU.Loops)
			{
				foreach (IOMatrixBoard B in L.IOMatrixBoards)
				{
					this.PutIOMatrixBoard(B, ref ssd[i++]);
				}
			}
		}
		/// <summary>
		/// NMASTLoop holds the parent loop's Id. Generic boards place each output and input at the
		/// array position given by its own Id rather than its list position. Fan control boards
		/// store the system-global fan control Id at each fan's Id. Any other board type is treated
		/// as zone control and copies all 16 zone values.
		/// </summary>
		public void PutIOMatrixBoard(IOMatrixBoard B, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoard ssd)
		{
			ssd.Type = this.IOMatrixBoardTypeToSSDType(B);
			ssd.Address = (ushort)B.Id;
			ssd.NMASTLoop = (ushort)B.Parent.Id;
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
			{
				IOMatrixBoardGeneric iOMatrixBoardGeneric = (IOMatrixBoardGeneric)B.Device;
				ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
				for (int i = 0; i < iOMatrixBoardGeneric.Outputs.Count; i++)
				{
					ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)iOMatrixBoardGeneric.Outputs[i].Id] = (ushort)iOMatrixBoardGeneric.Outputs[i].SSDIndex;
				}
				for (int j = 0; j < iOMatrixBoardGeneric.Inputs.Count; j++)
				{
					ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)iOMatrixBoardGeneric.Inputs[j].Id] = (ushort)iOMatrixBoardGeneric.Inputs[j].SSDIndex;
				}
				return;
			}
			if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
			{
				IOMatrixBoardFanControl iOMatrixBoardFanControl = (IOMatrixBoardFanControl)B.Device;
				ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
				for (int k = 0; k < iOMatrixBoardFanControl.FanControls.Count; k++)
				{
					ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)iOMatrixBoardFanControl.FanControls[k].Id] = iOMatrixBoardFanControl.FanControls[k].SystemGlobalFanControlId;
				}
				return;
			}
			IOMatrixBoardZoneControl iOMatrixBoardZoneControl = (IOMatrixBoardZoneControl)B.Device;
			ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
			for (int l = 0; l < 16; l++)
			{
				ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[l] = (ushort)iOMatrixBoardZoneControl.Zones[l];
			}
		}
		/// <summary>
		/// Generic maps to 4 and FanControl to 5. Every other board type maps to 6, matching the
		/// zone-control branch of PutIOMatrixBoard.
		/// </summary>
		protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
		{
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
			{
				return 4;
			}
			if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
			{
				return 5;
			}
			return 6;
		}
		public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
		{
			// Control unit numbers of 30 or above are silently ignored and leave the array
			// unchanged.
			if (CU >= 30u)
			{
				return;
			}
			arr[(int)CU] = (byte)Type;
		}
		/// <summary>
		/// HausAlarm is always written as false. A missing disable, alert-annunciation or dependent
		/// time channel is written as 0, and the dependent channel Id is narrowed to ushort. The
		/// free text goes through PutString with the arguments 40 and true, as external faults and
		/// technical warnings do.
		/// </summary>
		protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref BRARINIA.ZENRELIA.SSD.V3_5_0.AlarmPoint SSDAP, StringConverter theStringConverter)
		{
			SSDAP.Address = theAlarmPoint.Address;
			SSDAP.Zone = theAlarmPoint.Zone;
			SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
			SSDAP.Delayed = theAlarmPoint.Delayed;
			SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
			SSDAP.HausAlarm = false;
			SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
			SSDAP.AbortDelayOnHeat = theAlarmPoint.AbortDelayOnHeat;
			if (theAlarmPoint.DisableTimeChannel != null)
			{
				SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
			}
			else
			{
				SSDAP.DisableTimeChannel = 0u;
			}
			if (theAlarmPoint.AlertAnnunciationTimeChannel != null)
			{
				SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
			}
			else
			{
				SSDAP.AlertAnnunciation = 0u;
			}
			if (theAlarmPoint.TwoUnitDependentTimeChannel != null)
			{
				SSDAP.DependentTimeChannel = (ushort)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
			}
			else
			{
				SSDAP.DependentTimeChannel = 0;
			}
			this.PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
		}
		/// <summary>
		/// Each alarm point's SSDIndex is set to its slot before it is written. Once the first
		/// array is full, slots continue in the second array; with a first array of 100 entries,
		/// index 100 goes to ssdaps2[0].
		/// </summary>
		public void PutAlarmPoints(StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_5_0.AlarmPoint[] ssdaps, ref BRARINIA.ZENRELIA.SSD.V3_5_0.AlarmPoint[] ssdaps2)
		{
			foreach (AlarmPoint AP in this.AlarmPoints)
			{
				AP.SSDIndex = this.AlarmPointIndex;
				if (this.AlarmPointIndex < ssdaps.Length)
				{
					this.PutAlarmPoint(AP, ref ssdaps[this.AlarmPointIndex], theStringConverter);
				}
				else
				{
					this.PutAlarmPoint(AP, ref ssdaps2[this.AlarmPointIndex - ssdaps.Length], theStringConverter);
				}
				this.AlarmPointIndex++;
			}
		}
		/// <summary>
		/// A pre-alarm point takes the SSDIndex of the first alarm point with the same zone and
		/// address, so this must run after PutAlarmPoints. A pre-alarm point without a match keeps
		/// its previous SSDIndex.
		/// </summary>
		protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
		{
			foreach (AlarmPoint PreAP in PreAPS)
			{
				AlarmPoint alarmPoint = null;
				foreach (AlarmPoint AP in this.AlarmPoints)
				{
					if (PreAP.Zone == AP.Zone && PreAP.Address == AP.Address)
					{
						alarmPoint = AP;
						break;
					}
				}
				if (alarmPoint != null)
				{
					PreAP.SSDIndex = alarmPoint.SSDIndex;
				}
			}
		}
		/// <summary>
		/// Faults are written in list order from slot 0, and the fault number is the Id plus one,
		/// narrowed to ushort; Id 0 becomes fault number 1.
		/// </summary>
		public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExternalFault[] ssdfaults)
		{
			uint i = 0;
			foreach (ExternalFault EF in ExternalFaults)
			{
				ssdfaults[(int)i].FaultNumber = (ushort)(EF.Id + 1u);
				this.PutString(theStringConverter, EF.Text, ref ssdfaults[(int)i].Text, 40, true);
				i += 1u;
			}
		}
		/// <summary>
		/// Same numbering as PutExternalFaults (Id 0 becomes warning number 1), and the display,
		/// latch and buzzer flags are also copied.
		/// </summary>
		public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_5_0.TechnicalWarning[] ssdtw)
		{
			uint i = 0;
			foreach (TechnicalWarning TW in TechnicalWarnings)
			{
				ssdtw[(int)i].TechnicalWarningNumber = (ushort)(TW.Id + 1u);
				this.PutString(theStringConverter, TW.Text, ref ssdtw[(int)i].Text, 40, true);
				ssdtw[(int)i].DisplayOnMainScreen = TW.DisplayOnMainScreen;
				ssdtw[(int)i].Latched = TW.Latched;
				ssdtw[(int)i].Buzzer = TW.Buzzer;
				i += 1u;
			}
		}
	}
}
