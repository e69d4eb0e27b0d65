/*
 * Builds the configuration image for one control unit. WriteSSD gathers that unit's objects from
 * the document into working lists, sorts and numbers them, and then a series of Put methods copies
 * each kind of object into fixed slots of Block1 of one shared SSD object, with an optional zipped
 * backup in Block2. Numbering must come before writing because objects refer to each other by
 * SSDIndex: inputs, loop units and expansion boards write the indices that the Arrange, Init and
 * PutAlarmPoints steps stored on alarm points, inputs and outputs. Apart from
 * ExternalTimeChannels, the working lists are only ever appended to by the methods here. WriteSSD
 * ends by storing a CRC16 over every byte of the image except the final two.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Text.RegularExpressions;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;


namespace BRARINIA.ZENRELIA.SSDWriter.System128
{
    /// <summary>
    /// Holds one SSD image and the working lists used while WriteSSD fills it; the SSD property
    /// hands the finished image to callers.
    /// </summary>
    public class SSDWriterV6 : ISSDWriter
    {
		/// <summary>
		/// Working lists kept in SSD order. Inputs, outputs, alarm and pre-alarm points, faults,
		/// warnings and interlockings hold only objects of the control unit being written, while
		/// algorithms, internal time channels and output signal periods are taken whole from the
		/// document. A list's position usually becomes the slot index in Block1.
		/// </summary>
		private List<Input> Inputs;
		private List<Output> Outputs;
		private List<Algorithm> Algorithms;
		private List<AlarmPoint> AlarmPoints;
		private List<AlarmPoint> PreAlarmPoints;
		private List<ExternalFault> ExternalFaults;
		private List<TechnicalWarning> TechnicalWarnings;
		private List<OutputSignalPeriod> OutputSignalPeriods;
		private List<InternalTimeChannel> InternalTimeChannels;
		private List<ExternalTimeChannel> ExternalTimeChannels;
		private List<InterlockingCombination> InterlockingCombinations;
        private bool _RenumberInterlockingId;
        /// <summary>
        /// When true, WriteSSD zips the control unit's document data into Block2; the default is
        /// true.
        /// </summary>
        private bool _DownloadSSDBackup = true;

        public bool DownloadSSDBackup
        {
            get { return _DownloadSSDBackup; }
            set { _DownloadSSDBackup = value; }
        }
        /// <summary>
        /// The image every Put method writes into. Slots that no Put method touches during WriteSSD
        /// keep whatever this object held after construction.
        /// </summary>
        private SSD.System128.V6.SSD _SSD = new BRARINIA.ZENRELIA.SSD.System128.V6.SSD(0);
        /// <summary>
        /// Set only at the start of WriteSSD. ArrangeExternalTimeChannels, PutControlExpression and
        /// PutControlUnit read it, so they need WriteSSD to have set it first.
        /// </summary>
        private IDocument _Document;

		public SSDWriterV6()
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
		}

        #region ISSDWriter Members

        /// <summary>
        /// This function sorts the interlockings by area and point number
        /// and renumbers them if requested
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="ICC"></param>
        /// <param name="fRenumberInterlockingId"></param>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            // Appends, then sorts with InterlockingCombinationAreaPointComparer;
            // PutInterlockingCombinations later writes each combination to the slot equal to its
            // list position.
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
            
            // With renumbering, each combination's InterlockingIndex equals its slot, so three
            // combinations get 0, 1 and 2 in sorted order. Without it, existing InterlockingIndex
            // values are kept whatever position the sort gives them.
            if (fRenumberInterlockingId)
            {
                ushort i = 0;
                foreach (InterlockingCombination IC in InterlockingCombinations)
                {
                    IC.InterlockingIndex = i;
                    // The selected input and output carry the same index because PutInput (type
                    // 10) and PutOutput write InterlockingIndex from those objects, not from the
                    // combination.
                    if (IC.SelectedInput != null)
                        IC.SelectedInput.InterlockingIndex = i;
                    if (IC.SelectedOutput != null)
                        IC.SelectedOutput.InterlockingIndex = i;
                    i++;
                }
            }
        }

        /// <summary>
        /// Replaces the list's contents with TCL, sorts by the channels' own ordering and rewrites
        /// their Id fields to consecutive numbers from MinExternalTimeChannelId: with minimum M,
        /// three channels become M, M+1 and M+2.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            
            uint index = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel etc in ExternalTimeChannels)
                etc.Id = this._Document.Constants.MinExternalTimeChannelId + index++;

        }
        /// <summary>
        /// Appends to EFS every external fault of the document whose ParentControlUnit is CU, in
        /// document order, and then numbers every entry of EFS from 0.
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
			// SSDIndex follows list position, so if EFS already held items they are numbered too
			// and the new ones continue after them.
			int i = 0; foreach (ExternalFault EF in EFS) EF.SSDIndex = i++;
		}
		/// <summary>
		/// Same filtering and numbering as InitExternalFaults, for technical warnings: two warnings
		/// on CU get SSDIndex 0 and 1.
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
			int i = 0; foreach (TechnicalWarning TW in TWS) TW.SSDIndex = i++;
		}

        
        /// <summary>
        /// Returns a CRC16 over the given byte range and traces it; the image is unchanged until
        /// SetChecksum stores the result.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            // The CRC covers Length bytes of D starting at StartIndex.
            ushort theChecksum = Tools.CRC16(D, StartIndex, Length);

            Trace.WriteLine(string.Format("Computed checksum: {0}", theChecksum));
            return theChecksum;
        }

        /// <summary>
        /// Stores the checksum in Block2, which is where WriteSSD puts the CRC of the whole image
        /// as its final step.
        /// </summary>
        public void SetChecksum(ushort theChecksum)
        {
            _SSD.Block2.Checksum = theChecksum;
            Trace.WriteLine(string.Format("SSD Checksum set to {0}", theChecksum));

        }

        /// <summary>
        /// Returns the value the SSD object reports as its checksum; nothing is recomputed here.
        /// </summary>
        public ushort GetChecksumFromData()
        {
            return _SSD.Checksum;
        }

        #region Put stuff
		#region ExpansionBoards

		/// <summary>
		/// Fills one national-holiday slot. Month and day are always written; a recurring holiday
		/// only sets the Recurring flag and leaves Year as it was, while a one-off holiday stores
		/// the year modulo 100, so a year ending in 07 is stored as 7.
		/// </summary>
		protected void PutNationalHoliday(NationalHoliday N, uint ix)
		{
			_SSD.Block1.System.NationalHolidays[ix].Month = (ushort)N.Date.Month;
			_SSD.Block1.System.NationalHolidays[ix].Day = (ushort)N.Date.Day;
			if (N.Recurring)
			{
				_SSD.Block1.System.NationalHolidays[ix].Recurring = true;
			}
			else
			{
				_SSD.Block1.System.NationalHolidays[ix].Year = (ushort)(N.Date.Year % 100);
			}
        
		}
		/// <summary>
		/// Slot numbers follow array order from 0, so the array must not be longer than the
		/// NationalHolidays table; WriteSSD builds it with GetUpToDateList, passing
		/// MaxNumberOfNationalHolidays.
		/// </summary>
		public void PutNationalHolidays(NationalHoliday[] L)
		{
			uint ix = 0;
			foreach (NationalHoliday N in L)
			{
				PutNationalHoliday(N, ix);
				ix++;
			}
		}

		/// <summary>
		/// Writes a board with expansion-board type 1, loop number 0 and its Id as address, then
		/// one ZoneLineInput per entry of DETLines, which therefore needs at least eight entries.
		/// </summary>
		protected void PutDET4580(DET4580 D, int ix)
		{
			_SSD.Block1.ExpansionBoards[ix].Address = (ushort)D.Id;
			_SSD.Block1.ExpansionBoards[ix].NMASTLoop = 0;
			_SSD.Block1.ExpansionBoards[ix].Type = 1;
			// Line types map RE4588Line to 1, DB4592ELine to 2 and DB4592MSLine to 3; any other
			// type that is not None stays 0 yet still has its alarm point, short-circuit and delay
			// flags written. A None line only gets InputType 0, and its other fields keep their
			// earlier values.
			if(D.DETLines[0].LineType != eDETLineType.None)
			{
				ushort type = 0;
				switch (D.DETLines[0].LineType)
				{
					case eDETLineType.RE4588Line : type = 1; break;
					case eDETLineType.DB4592ELine : type = 2; break;
					case eDETLineType.DB4592MSLine : type = 3; break;
				}
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = (uint)type;
				// The alarm point's SSDIndex is only valid after PutAlarmPoints has numbered the
				// alarm points, which WriteSSD does before PutExpansionBoards.
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmPoint = (uint)D.DETLines[0].DETAlarmPoint.SSDIndex;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmWhenShortCircuit = D.DETLines[0].AlarmWhenShortCircuit;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.Delayed = D.DETLines[0].DETAlarmPoint.Delayed;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.DependentZone = D.DETLines[0].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = 0;
			}
			// The remaining blocks repeat the same mapping for DETLines[1] to DETLines[7] into
			// ZoneLineInput2 to ZoneLineInput8, so a change to the mapping must be made in all
			// eight.
			if(D.DETLines[1].LineType != eDETLineType.None)
			{
				ushort type = 0;
				switch (D.DETLines[1].LineType)
				{
					case eDETLineType.RE4588Line : type = 1; break;
					case eDETLineType.DB4592ELine : type = 2; break;
					case eDETLineType.DB4592MSLine : type = 3; break;
				}
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = (uint)type;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmPoint = (uint)D.DETLines[1].DETAlarmPoint.SSDIndex;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmWhenShortCircuit = D.DETLines[1].AlarmWhenShortCircuit;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.Delayed = D.DETLines[1].DETAlarmPoint.Delayed;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.DependentZone = D.DETLines[1].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = 0;
			}
			if(D.DETLines[2].LineType != eDETLineType.None)
			{
				ushort type = 0;
				switch (D.DETLines[2].LineType)
				{
					case eDETLineType.RE4588Line : type = 1; break;
					case eDETLineType.DB4592ELine : type = 2; break;
					case eDETLineType.DB4592MSLine : type = 3; break;
				}
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = (uint)type;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmPoint = (uint)D.DETLines[2].DETAlarmPoint.SSDIndex;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmWhenShortCircuit = D.DETLines[2].AlarmWhenShortCircuit;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.Delayed = D.DETLines[2].DETAlarmPoint.Delayed;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.DependentZone = D.DETLines[2].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = 0;
			}
			if(D.DETLines[3].LineType != eDETLineType.None)
			{
				ushort type = 0;
				switch (D.DETLines[3].LineType)
				{
					case eDETLineType.RE4588Line : type = 1; break;
					case eDETLineType.DB4592ELine : type = 2; break;
					case eDETLineType.DB4592MSLine : type = 3; break;
				}
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = (uint)type;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmPoint = (uint)D.DETLines[3].DETAlarmPoint.SSDIndex;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmWhenShortCircuit = D.DETLines[3].AlarmWhenShortCircuit;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.Delayed = D.DETLines[3].DETAlarmPoint.Delayed;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.DependentZone = D.DETLines[3].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = 0;
			}
			if(D.DETLines[4].LineType != eDETLineType.None)
			{
				ushort type = 0;
				switch (D.DETLines[4].LineType)
				{
					case eDETLineType.RE4588Line : type = 1; break;
					case eDETLineType.DB4592ELine : type = 2; break;
					case eDETLineType.DB4592MSLine : type = 3; break;
				}
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = (uint)type;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmPoint = (uint)D.DETLines[4].DETAlarmPoint.SSDIndex;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmWhenShortCircuit = D.DETLines[4].AlarmWhenShortCircuit;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.Delayed = D.DETLines[4].DETAlarmPoint.Delayed;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.DependentZone = D.DETLines[4].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = 0;
			}
			if(D.DETLines[5].LineType != eDETLineType.None)
			{
				ushort type = 0;
				switch (D.DETLines[5].LineType)
				{
					case eDETLineType.RE4588Line : type = 1; break;
					case eDETLineType.DB4592ELine : type = 2; break;
					case eDETLineType.DB4592MSLine : type = 3; break;
				}
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = (uint)type;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmPoint = (uint)D.DETLines[5].DETAlarmPoint.SSDIndex;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmWhenShortCircuit = D.DETLines[5].AlarmWhenShortCircuit;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.Delayed = D.DETLines[5].DETAlarmPoint.Delayed;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.DependentZone = D.DETLines[5].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = 0;
			}
			if(D.DETLines[6].LineType != eDETLineType.None)
			{
				ushort type = 0;
				switch (D.DETLines[6].LineType)
				{
					case eDETLineType.RE4588Line : type = 1; break;
					case eDETLineType.DB4592ELine : type = 2; break;
					case eDETLineType.DB4592MSLine : type = 3; break;
				}
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = (uint)type;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmPoint = (uint)D.DETLines[6].DETAlarmPoint.SSDIndex;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmWhenShortCircuit = D.DETLines[6].AlarmWhenShortCircuit;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.Delayed = D.DETLines[6].DETAlarmPoint.Delayed;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.DependentZone = D.DETLines[6].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = 0;
			}
			if(D.DETLines[7].LineType != eDETLineType.None)
			{
				ushort type = 0;
				switch (D.DETLines[7].LineType)
				{
					case eDETLineType.RE4588Line : type = 1; break;
					case eDETLineType.DB4592ELine : type = 2; break;
					case eDETLineType.DB4592MSLine : type = 3; break;
				}
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = (uint)type;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmPoint = (uint)D.DETLines[7].DETAlarmPoint.SSDIndex;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmWhenShortCircuit = D.DETLines[7].AlarmWhenShortCircuit;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.Delayed = D.DETLines[7].DETAlarmPoint.Delayed;
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.DependentZone = D.DETLines[7].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = 0;
			}
		}
		/// <summary>
		/// Expansion-board type 2: the eight output slots take the SSDIndex of R.Outputs[0] to
		/// R.Outputs[7] in order, so R.Outputs needs at least eight entries.
		/// </summary>
		protected void PutRE4581(RE4581 R, int ix)
		{
			_SSD.Block1.ExpansionBoards[ix].Address = (ushort)R.Id;
			_SSD.Block1.ExpansionBoards[ix].NMASTLoop = 0;
			_SSD.Block1.ExpansionBoards[ix].Type = 2;
			for (int i = 0; i < 8; i++)
			{
				// An unused output carries SSDIndex -1 from ArrangeInputsAndOutputs, which the
				// ushort cast turns into 65535 in the default unchecked context.
				_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
			}

		}
		/// <summary>
		/// Expansion-board type 7: Inputs[0] to Inputs[4] go to Input1 to Input5, Outputs[0] and
		/// Outputs[1] to the two voltage outputs and Outputs[2] to the relay output.
		/// </summary>
		protected void PutGFBP4583(GFBP4583 R, int ix)
		{
			_SSD.Block1.ExpansionBoards[ix].Address = (ushort)R.Id;
			_SSD.Block1.ExpansionBoards[ix].NMASTLoop = 0;
			_SSD.Block1.ExpansionBoards[ix].Type = 7;
			_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input1 = (ushort)R.Inputs[0].SSDIndex;
			_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input2 = (ushort)R.Inputs[1].SSDIndex;
			_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input3 = (ushort)R.Inputs[2].SSDIndex;
			_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input4 = (ushort)R.Inputs[3].SSDIndex;
			_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input5 = (ushort)R.Inputs[4].SSDIndex;
			_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (ushort)R.Outputs[0].SSDIndex;
			_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (ushort)R.Outputs[1].SSDIndex;
			_SSD.Block1.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.RelayOutput = (ushort)R.Outputs[2].SSDIndex;
		}
		/// <summary>
		/// Packs the recognised board classes into slots from 0 in collection order; a board of any
		/// other class gets no slot and does not advance ix, so the next board takes its place.
		/// </summary>
		public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards)
		{
			int ix = 0;
			foreach (ExpansionBoard B in Boards)
			{
				if (B is DET4580)
				{
					PutDET4580(B as DET4580, ix++);
				}
				else if (B is RE4581)
				{
					PutRE4581(B as RE4581, ix++);
				}
				else if (B is GFBP4583)
				{
					PutGFBP4583(B as GFBP4583, ix++);
				}
			}
		}
		#endregion
		#region IOMatrix

		/// <summary>
		/// IO matrix boards follow the expansion boards, starting at CU.ExpansionBoards.Count: with
		/// three expansion boards and two IO matrix boards, the latter land in slots 3 and 4. The
		/// start counts every board in that collection, including any that PutExpansionBoards gave
		/// no slot.
		/// </summary>
		public void PutIOMatrixBoards(ControlUnit CU)
		{
			int ix = CU.ExpansionBoards.Count;
			foreach (Loop L in CU.Loops)
			{
				foreach (IOMatrixBoard IOMB in L.IOMatrixBoards)
				{
					// Boards are taken loop by loop and, within a loop, in IOMatrixBoards order.
					PutIOMatrixBoard(IOMB, ix++);
				}
			}
		}

		/// <summary>
		/// Unlike expansion boards, which get NMASTLoop 0, an IO matrix board records its parent
		/// loop's Id there; the remaining fields depend on the board type.
		/// </summary>
		public void PutIOMatrixBoard(IOMatrixBoard B, int Index)
		{
			_SSD.Block1.ExpansionBoards[Index].Type = IOMatrixBoardTypeToSSDType(B);
			_SSD.Block1.ExpansionBoards[Index].Address = (ushort)B.Id;
			_SSD.Block1.ExpansionBoards[Index].NMASTLoop = (ushort)B.Parent.Id;
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
			{
				IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;
				_SSD.Block1.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
				for (int i = 0; i < G.Outputs.Count; i++)
				{
					// Each output or input goes to the array element given by its own Id, not by
					// its position in G.Outputs or G.Inputs, so those Ids must lie within the
					// board's arrays.
					_SSD.Block1.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)G.Outputs[i].Id] = (ushort)G.Outputs[i].SSDIndex;
				}
				for (int i = 0; i < G.Inputs.Count; i++)
				{
					_SSD.Block1.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)G.Inputs[i].Id] = (ushort)G.Inputs[i].SSDIndex;
				}
			}				
			else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
			{
				IOMatrixBoardFanControl O = (IOMatrixBoardFanControl)B.Device;
				_SSD.Block1.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
				for (int i = 0; i < O.FanControls.Count; i++)
				{
					// Each fan control's system-wide fan number is stored at the element given by
					// the fan control's Id.
					_SSD.Block1.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)O.FanControls[i].Id] = O.FanControls[i].SystemGlobalFanControlId;
				}
			}
			else
			{
				// Any board type other than Generic and FanControl is treated as zone control, and
				// the cast requires B.Device to be an IOMatrixBoardZoneControl.
				IOMatrixBoardZoneControl Z = (IOMatrixBoardZoneControl)B.Device;
				_SSD.Block1.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
				// All 16 zone entries are written, so Z.Zones needs at least 16 elements; each
				// value is narrowed through byte before being widened to ushort.
				for (int i = 0; i < 16; i++)
				{
					_SSD.Block1.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)(byte)Z.Zones[i];
				}
			}
		}
		/// <summary>
		/// This function provides the SSD type value given an IOMatrix board
		/// </summary>
		/// <param name="B"></param>
		/// <returns></returns>
		private ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
		{
			// Generic maps to 4, FanControl to 5 and every other board type to 6; these share the
			// Type field with expansion boards, which use 1, 2 and 7.
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
				return 4;
			else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
				return 5;
			else
				return 6;
		}

        #endregion
        #region ControlUnit

        /// <summary>
        /// Marks one control unit's slot; Ids of 30 or more are ignored without error. WriteSSD
        /// first sets every slot up to MaxNumberOfControlUnits to 0, then sets 1 for each control
        /// unit in the document.
        /// </summary>
        public void SetControlUnitType(uint CU, int Type)
        {
            if (CU < 30)
            {
                _SSD.Block1.System.ControlUnits[CU] = (byte)Type;
            }
        }
		#endregion
		#region AlarmPoints

		protected void PutAlarmPoint(AlarmPoint theAlarmPoint, uint ix, StringConverter theStringConverter)
		{
			// The element is passed by reference so PutAlarmPointInBlock writes straight into the
			// slot.
			PutAlarmPointInBlock(ref _SSD.Block1.AlarmPoints[ix], theAlarmPoint, theStringConverter);
		}

		private void PutAlarmPointInBlock(ref BRARINIA.ZENRELIA.SSD.System128.V6.AlarmPoint SSDAP, AlarmPoint theAlarmPoint, StringConverter theStringConverter)
		{
			SSDAP.Address = theAlarmPoint.Address;
			SSDAP.Zone = theAlarmPoint.Zone;
			SSDAP.Dependent = theAlarmPoint.Dependent;
			SSDAP.Delayed = theAlarmPoint.Delayed;
			SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
			SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;

			// A null time channel is written as 0; any other is written as its Id, which for
			// external channels is the number given by ArrangeExternalTimeChannels.
			if (theAlarmPoint.DisableTimeChannel != null)
				SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
			else
				SSDAP.DisableTimeChannel = 0;

			if (theAlarmPoint.AlertAnnunciationTimeChannel != null)
				SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
			else
				SSDAP.AlertAnnunciation = 0;

			if (theAlarmPoint.TwoUnitDependentTimeChannel != null)
				SSDAP.DependentTimeChannel = (ushort)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
			else
				SSDAP.DependentTimeChannel = 0;
			// The free text is padded with blanks to 40 characters before conversion.
			PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
		}

		/// <summary>
		/// Numbers the main alarm points and writes each to the slot equal to its index; pre-alarm
		/// points get no slot of their own and instead take the SSDIndex of a main alarm point.
		/// </summary>
		public void PutAlarmPoints(List<AlarmPoint> APS, List<AlarmPoint> PreAPS, StringConverter theStringConverter)
		{
			uint index = 0;
            // Sorts the AlarmPoints field; WriteSSD passes that same list as APS, so slot order is
            // the sorted order.
            AlarmPoints.Sort();
			foreach (AlarmPoint AP in APS)
			{
				AP.SSDIndex = (int)index;
				PutAlarmPoint(AP, index, theStringConverter);
				index++;
			}
			// Each pre-alarm point is matched by zone and address against the AlarmPoints field,
			// first match wins: a pre-alarm point at zone 5, address 2 takes the SSDIndex of the
			// main point at zone 5, address 2. Without a match its SSDIndex is left unchanged.
			foreach (AlarmPoint AP in PreAPS)
			{
				AlarmPoint PAP = null;
				foreach (AlarmPoint AP1 in AlarmPoints)
				{
					if ((AP.Zone == AP1.Zone) && (AP.Address == AP1.Address))
					{
						PAP = AP1;
						break;
					}
				}
				if (PAP != null)
				AP.SSDIndex = PAP.SSDIndex;
			}
		}
		#endregion
		#region ExternalFaults
		public void PutExternalFault(ExternalFault theExternalFault, uint ix, StringConverter theStringConverter)
		{
			// The fault number is one-based, so Id 0 is written as 1; the slot ix comes from the
			// caller.
			_SSD.Block1.ExternalFaults[ix].FaultNumber = (ushort)(theExternalFault.Id + 1);
			PutString(theStringConverter, theExternalFault.Text, ref _SSD.Block1.ExternalFaults[ix].Text, 40, true);
		}

		/// <summary>
		/// Writes faults to consecutive slots in list order, which matches the SSDIndex values
		/// InitExternalFaults assigned to the same list.
		/// </summary>
		public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter)
		{
			uint index = 0;
			foreach (ExternalFault EF in ExternalFaults)
			{
				PutExternalFault(EF, index++, theStringConverter);
			}
		}
		#endregion
		#region TechnicalWarnings
		public void PutTechnicalWarning(TechnicalWarning theTechnicalWarning, uint ix, StringConverter theStringConverter)
		{
			// As for external faults, the warning number is Id + 1.
			_SSD.Block1.TechnicalWarnings[ix].TechnicalWarningNumber = (ushort)(theTechnicalWarning.Id + 1);
			PutString(theStringConverter, theTechnicalWarning.Text, ref _SSD.Block1.TechnicalWarnings[ix].Text, 40, true);
		}

		/// <summary>
		/// Slot order is list order, matching the SSDIndex values from InitTechnicalWarnings.
		/// </summary>
		public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter)
		{
			uint index = 0;
			foreach (TechnicalWarning TW in TechnicalWarnings)
			{
				PutTechnicalWarning(TW, index++, theStringConverter);
			}
		}
		#endregion
		#region Input
		public void PutInput(Input theInput, uint ix)
		{
			// Type comes from the input type's SSDValue; Supervised is only written for
			// SupervisedInput objects and otherwise keeps its previous value.
			_SSD.Block1.Inputs[ix].Type = (ushort)(theInput.Type.SSDValue);
			_SSD.Block1.Inputs[ix].Activation = theInput.Activation;
			if (theInput is SupervisedInput)
			{
				_SSD.Block1.Inputs[ix].Supervised = ((SupervisedInput)theInput).Supervised;
			}
			// Parameter1 depends on the input type, and types not covered by any branch leave it
			// unchanged. Alarm and pre-alarm inputs store the trigger's SSDIndex, so
			// PutAlarmPoints must have run first; 0 stands for no trigger.
			if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
			{
				if (theInput.Trigger != null)
				{
					_SSD.Block1.Inputs[ix].Parameter1 = (ushort)theInput.Trigger.SSDIndex;
				}
				else
				{
					_SSD.Block1.Inputs[ix].Parameter1 = 0;
				}
			}
			else if (theInput.Type.Id == 10) //Interlock
			{
				// Interlock inputs store InterlockingIndex, which ArrangeInterlockingCombinations
				// sets when renumbering is requested.
				_SSD.Block1.Inputs[ix].Parameter1 = (ushort)theInput.InterlockingIndex;
			}
			else if (theInput.Type.Id == 6) //ManualCallPoint
			{
				// Unlike types 9 and 28 below, the trigger Id is written as it is, not plus one;
				// no trigger gives 0.
				_SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
			}
			else if (theInput.Type.Id == 19) // TriggerActivateOutput
			{
				// Requires the trigger to be a TriggerActivateOutput whose selected output belongs
				// to a LoopUnit. Parameter1 packs the loop unit Id in the low 8 bits, the loop Id
				// from bit 8 and the control unit Id from bit 10: unit 5 on loop 2 of control unit
				// 3 gives 5 | 512 | 3072 = 3589. The fields only stay apart while the unit Id is
				// below 256 and the loop Id below 4.
				TriggerActivateOutput TAO = theInput.Trigger as TriggerActivateOutput;
				LoopUnit LU = TAO.SelectedOutput.Parent as LoopUnit;
				ushort value = (ushort)(LU.Id | (LU.Parent.Id << 8) | (LU.ParentControlUnit.Id << 10));
				_SSD.Block1.Inputs[ix].Parameter0 = (ushort)TAO.SelectedOutput.Id;
				_SSD.Block1.Inputs[ix].Parameter1 = value;
			}
			else if (theInput.Type.Id == 9) // Input
			{
				if (theInput.Trigger != null)
				{
					_SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger.Id + 1); // One based
                }
				else
				{
					_SSD.Block1.Inputs[ix].Parameter1 = 0;
                }
			}
			else if (theInput.Type.Id == 28) // VandalResitant
			{
				if (theInput.Trigger != null)
				{
					_SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger.Id + 1); // One based
                }
				else
				{
					_SSD.Block1.Inputs[ix].Parameter1 = 0;
                }
			}
		}
		/// <summary>
		/// The list position is the slot, which equals the SSDIndex that ArrangeInputsAndOutputs
		/// gave each input in the same sorted list.
		/// </summary>
		public void PutInputs(List<Input> Inputs)
		{
			int ix = 0;
			foreach (Input I in Inputs)
			{
				PutInput(I, (uint)ix);
				ix++;
			}
		}
		#endregion
		#region OutputSignalPeriod
		
		/// <summary>
		/// Writes all four timings from the model, narrowed to byte, and then clears the ones the
		/// period type does not use. The model's PulseLength, PulseOff and DeActivation land in
		/// PulseWidth, RepeatTime and OffDelayTime.
		/// </summary>
		public void PutOutputSignalPeriod(OutputSignalPeriod osp, uint ix)
		{
			_SSD.Block1.OutputSignalPeriods[ix].DelayTime = (byte)osp.DelayTime;
			_SSD.Block1.OutputSignalPeriods[ix].PulseWidth = (byte)osp.PulseLength;
			_SSD.Block1.OutputSignalPeriods[ix].RepeatTime = (byte)osp.PulseOff;
			_SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = (byte)osp.DeActivation;

			
			// Values kept per type: Steady none; Intermittent PulseWidth and RepeatTime; Pulse
			// PulseWidth; SteadyDelayedActivation DelayTime; IntermittentDelayedActivation all but
			// OffDelayTime; PulseDelayedActivation DelayTime and PulseWidth;
			// SteadyDelayedDeActivation only OffDelayTime. A type outside these cases keeps all
			// four values.
			switch (osp.Type)
			{
				case OutputSignalPeriod.TypeSteady :
					_SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
					_SSD.Block1.OutputSignalPeriods[ix].PulseWidth = 0;
					_SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
					_SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
					break;
				case OutputSignalPeriod.TypeIntermittent :
					_SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
					_SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
					break;
				case OutputSignalPeriod.TypePulse :
					_SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
					_SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
					_SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
					break;
				case OutputSignalPeriod.TypeSteadyDelayedActivation :
					_SSD.Block1.OutputSignalPeriods[ix].PulseWidth = 0;
					_SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
					_SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
					break;
				case OutputSignalPeriod.TypeIntermittentDelayedActivation :
					_SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
					break;
				case OutputSignalPeriod.TypePulseDelayedActivation :
					_SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
					_SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
					break;
				case OutputSignalPeriod.TypeSteadyDelayedDeActivation :
					_SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
					_SSD.Block1.OutputSignalPeriods[ix].PulseWidth = 0;
					_SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
					break;
			}

		}
        
        /// <summary>
        /// Numbers periods from 0 by list position; PutOutput writes SSDIndex + 1, so this must run
        /// before PutOutputs.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS)
		{
        
			uint index = 0;
			foreach (OutputSignalPeriod osp in OSPS)
			{
                osp.SSDIndex = (int)index;
				PutOutputSignalPeriod(osp, index);
				index++;
			}        
		}
		#endregion
		#region Output
		public void PutOutput(Output theOutput, uint ix, int ControlExpressionIndex)
		{
			_SSD.Block1.Outputs[ix].Type = theOutput.Type + 1; // C is zero based, SSD is 1 based.
			// PutOutputs passes here the output's one-based number among used outputs (1 for the
			// first), not the slot where its control expression starts.
			_SSD.Block1.Outputs[ix].ControlExpression = (uint)ControlExpressionIndex;
			_SSD.Block1.Outputs[ix].InterlockingIndex = (uint)theOutput.InterlockingIndex;
			// One-based: the period in slot 0 is written as 1. Requires a non-null SignalPeriod
			// already numbered by PutOutputSignalPeriods.
			_SSD.Block1.Outputs[ix].OutputSignalPeriod = (uint)(theOutput.SignalPeriod.SSDIndex + 1);
			// Supervised comes from IsSupervised(), while VoltageOutput is true only for
			// SupervisedVoltageOutput objects.
			_SSD.Block1.Outputs[ix].Supervised = theOutput.IsSupervised();
			_SSD.Block1.Outputs[ix].VoltageOutput = theOutput is SupervisedVoltageOutput;
			_SSD.Block1.Outputs[ix].Activation = theOutput.Activation;

		}
		/// <summary>
		/// Turns one infix control expression into consecutive ControlExpressions slots starting at
		/// ix and returns how far after ix the next expression should start.
		/// </summary>
		public uint PutControlExpression(string theControlExpression,
										 List<EBLObject> TimeChannels,
										 List<EBLObject> ExternalFaults,
										 List<EBLObject> TechnicalWarnings,
										 uint ix)
		{
			// Quoted names are replaced by numbers first: a time channel's 'name' becomes its Id,
			// while external faults, technical warnings and zone groups become Id + 1. This is
			// plain text substitution, applied list by list in the order shown.
			string Expression = theControlExpression;
			foreach (EBLObject obj in TimeChannels)
			{
				Expression = Expression.Replace("'" + obj.ToString() + "'", obj.Id.ToString());
			}
			foreach (EBLObject obj in ExternalFaults)
			{
				Expression = Expression.Replace("'" + obj.ToString() + "'", (obj.Id + 1).ToString()); // ExternalFaults are one based
			}
			foreach (EBLObject obj in TechnicalWarnings)
			{
				Expression = Expression.Replace("'" + obj.ToString() + "'", (obj.Id + 1).ToString()); // TechnicalWarnings are one based
			}
			foreach (EBLObject obj in _Document.ZoneGroups)
			{
				Expression = Expression.Replace("'" + obj.ToString() + "'", (obj.Id + 1).ToString()); // ZoneGroups are one based
			}
			// The parser turns the substituted text into reverse Polish; each token is then
			// written to one slot, except that an operator directly after an operand is folded
			// into that operand's slot.
			Parser P = new Parser();
			List<Identifier> Postfix = P.InfixToReversePolish(Expression);
			uint OriginalIndex = ix;
			for(int j = 0; j < Postfix.Count; j++)
			{
				Identifier ID = Postfix[j];

				if(ID.IsOperator)
				{
					// Operator codes are & = 1, | = 2 and ! = 3; any other operator still takes a
					// slot but gets no operator code.
					if(ID.IdentifierString == "&")
					{
						_SSD.Block1.ControlExpressions[ix].Operator = 1;
					}
					else if(ID.IdentifierString == "|")
					{
						_SSD.Block1.ControlExpressions[ix].Operator = 2;
					}
					else if(ID.IdentifierString == "!")
					{
						_SSD.Block1.ControlExpressions[ix].Operator = 3;
					}
				}
				else
				{
					// The operand's SSDConstant is narrowed to byte.
					_SSD.Block1.ControlExpressions[ix].Identifier = (byte)ID.SSDConstant;
					// Folding example: if the parser gives A B & for "A & B", A goes to slot ix, B
					// and & share slot ix+1, and j skips the operator.
					if(j + 1 < Postfix.Count)
					{
						Identifier NextID = Postfix[j + 1];
						if(NextID.IdentifierString == "&")
						{
							_SSD.Block1.ControlExpressions[ix].Operator = 1;
							j++;
						}
						else if(NextID.IdentifierString == "|")
						{
							_SSD.Block1.ControlExpressions[ix].Operator = 2;
							j++;
						}
						else if(NextID.IdentifierString == "!")
						{
							_SSD.Block1.ControlExpressions[ix].Operator = 3;
							j++;
						}
					}
					// Up to five parameters are parsed from text, the first three as UInt16 and
					// the last two as byte; text that is not a number in range makes Parse throw,
					// and the exception leaves WriteSSD.
					if(ID.NumberOfParameters > 0)
					{
						_SSD.Block1.ControlExpressions[ix].Parameter0 = UInt16.Parse(ID.Parameters[0]);
					}
					if(ID.NumberOfParameters > 1)
					{
						_SSD.Block1.ControlExpressions[ix].Parameter1 = UInt16.Parse(ID.Parameters[1]);
					}
					if(ID.NumberOfParameters > 2)
					{
						_SSD.Block1.ControlExpressions[ix].Parameter2 = UInt16.Parse(ID.Parameters[2]);
					}
					if(ID.NumberOfParameters > 3)
					{
						_SSD.Block1.ControlExpressions[ix].Parameter3 = byte.Parse(ID.Parameters[3]);
					}
					if(ID.NumberOfParameters > 4)
					{
						_SSD.Block1.ControlExpressions[ix].Parameter4 = byte.Parse(ID.Parameters[4]);
					}
				}
				ix++;
			}
			// Returns slots written plus one. In the example above two slots are written and 3 is
			// returned, so the next expression starts at ix+3 and the slot between is left as it
			// was. If the parser returns no tokens, nothing is written and 1 is returned.
			return (ix - OriginalIndex) + 1;
		}

        /// <summary>
        /// Writes only used outputs, packed from slot 0 in list order, which matches the SSDIndex
        /// numbering in ArrangeInputsAndOutputs because both skip unused outputs.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings)
		{

			uint ControlExpressionIndex = 0;
			int SSDOutputIndex = 1;//Outputs are one based.
            uint realindex = 0;
			foreach (Output O in Outputs)
			{
                if (O.IsUsed)
                {
                    PutOutput(O, realindex, SSDOutputIndex++);
                    // ControlExpressionIndex grows by PutControlExpression's return value, so each
                    // used output's expression begins after the previous one and its trailing
                    // slot; unused outputs write no expression.
                    ControlExpressionIndex += PutControlExpression(O.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ControlExpressionIndex);
                    realindex++;
                }

            }
		}
		#endregion
        #region Algorithm
        /// <summary>
        /// Smoke algorithms are written as type 1; the writers below use 2 for fixed, 3 for
        /// diff-fixed, 4 for combined decision and 5 for classic, each narrowing its levels to
        /// byte.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            if (i > this._SSD.Block1.System.Algorithms.Length)
            {
                Trace.WriteLine("Konstigt");
            }
            _SSD.Block1.System.Algorithms[i].Type = (ushort)1;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = (ushort)2;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = (ushort)3;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // The model's DeltaValueForStepDown is stored in the RiseTime field.
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = (ushort)4;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = (ushort)5;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }


        /// <summary>
        /// Slot i is the algorithm's position in the list and advances for every entry, so an
        /// algorithm of an unrecognised class leaves its slot's type fields as they were but still
        /// gets an abbreviation.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, StringConverter theStringConverter)
        {
            int i = 0;
            foreach (Algorithm Algo in Algorithms)
            {
                {
                    if (Algo is SmokeAlgorithm)
                    {
                        PutSmokeAlgorithm((SmokeAlgorithm)Algo, theStringConverter, i);
                    }
                    else if (Algo is FixedAlgorithm)
                    {
                        PutFixedAlgorithm((FixedAlgorithm)Algo, theStringConverter, i);
                    }
                    else if (Algo is DiffFixedAlgorithm)
                    {
                        PutDiffFixedAlgorithm((DiffFixedAlgorithm)Algo, theStringConverter, i);
                    }
                    else if (Algo is CombinedDecisionAlgorithm)
                    {
                        PutCombinedDecisionAlgorithm((CombinedDecisionAlgorithm)Algo, theStringConverter, i);
                    }
                    else if (Algo is ClassicAlgorithm)
                    {
                        PutClassicAlgorithm((ClassicAlgorithm)Algo, theStringConverter, i);
                    }
                    if (Algo.AlgorithmType != 4) // Not necesaray for combined decision algorithms.
                    {
                        // Abbreviations are padded with blanks to 6 characters.
                        PutString(theStringConverter, Algo.Abbreviation, ref _SSD.Block1.System.Algorithms[i].Abbreviation, 6, true);
                    }
                    i++;
                }


            }
        }
        #endregion
        #region TimeChannels

        /// <summary>
        /// Interval bounds count 5-minute steps from midnight: F = 102 gives 510 minutes, written
        /// as hour 8 and minute 30, and T = 210 gives 17 and 30. Interval j goes to switch slot j,
        /// so a day may not hold more intervals than the slot arrays.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, int T, int D)
		{
			for (int j = 0; j < Intervals.Count; j++)
			{
				Interval I = Intervals[j];
				_SSD.Block1.System.TimeChannels[T].Day[D].HourOn[j] = (byte)((I.F * 5) / 60);
				_SSD.Block1.System.TimeChannels[T].Day[D].MinuteOn[j] = (byte)((I.F * 5) % 60);
				_SSD.Block1.System.TimeChannels[T].Day[D].HourOff[j] = (byte)((I.T * 5) / 60);
				_SSD.Block1.System.TimeChannels[T].Day[D].MinuteOff[j] = (byte)((I.T * 5) % 60);
			}
		}


		/// <summary>
		/// Day index 0 to 6 is Monday to Sunday, and 7 holds the national-holiday intervals.
		/// </summary>
		public void PutTimeChannel(InternalTimeChannel T, int i)
		{
			PutTimeChannelDay(T.MondayIntervals, i, 0);
			PutTimeChannelDay(T.TuesdayIntervals, i, 1);
			PutTimeChannelDay(T.WednesdayIntervals, i, 2);
			PutTimeChannelDay(T.ThursdayIntervals, i, 3);
			PutTimeChannelDay(T.FridayIntervals, i, 4);
			PutTimeChannelDay(T.SaturdayIntervals, i, 5);
			PutTimeChannelDay(T.SundayIntervals, i, 6);
			PutTimeChannelDay(T.NHIntervals, i, 7);
		}

        /// <summary>
        /// Null entries are skipped without using a slot, so channels after a null move down by
        /// one.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels)
        {
			int i = 0;
            foreach (InternalTimeChannel TC in InternalTimeChannels)
            {
                if (TC != null)
                {
					PutTimeChannel(TC, i++);
                }
            }
		}
		#endregion
		#region LoopUnits
		/// <summary>
		/// Loop-unit writers share a pattern: the unit's Id is both the position in the loop's
		/// LoopUnits table and the Address written, and Type is the SSD code for the unit kind,
		/// which differs from the model's LoopUnit.Type used in PutLoopUnit (model type 5 is
		/// written here as 2).
		/// </summary>
		public void PutMCP3333(MCP3333 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 2;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			// Alarm point references use the SSDIndex set by PutAlarmPoints.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}
		public void PutZI12821(ZI12821 theZI1, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Type = 36;
			_SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Address = (ushort)theZI1.Id;
			_SSD.Block1.Loops[i].LoopUnits[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
		}
		public void PutOPT4301(OPT4301 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 9;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			// Algorithm numbers here are the algorithms' Ids as they stand; all three algorithm
			// references, including the alternative time channel, must be non-null.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;


		}
		/// <summary>
		/// Maps regular and alternative algorithm Ids 21 to 25 onto 0 to 4; any other Id becomes 0.
		/// Learning mode overrides both, giving Algorithm 5 and AltAlgorithm 0.
		/// </summary>
		public void PutAMD4400(AMD4400 LU, int i)
		{
			int AlgorithmIndex = 0;
			switch (LU.AlgorithmData.RegularAlgorithm.Id)
			{
				case 21 : AlgorithmIndex = 0; break;
				case 22 : AlgorithmIndex = 1; break;
				case 23 : AlgorithmIndex = 2; break;
				case 24 : AlgorithmIndex = 3; break;
				case 25 : AlgorithmIndex = 4; break;
			}
			int AltAlgorithmIndex = 0;
			switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
			{
				case 21 : AltAlgorithmIndex = 0; break;
				case 22 : AltAlgorithmIndex = 1; break;
				case 23 : AltAlgorithmIndex = 2; break;
				case 24 : AltAlgorithmIndex = 3; break;
				case 25 : AltAlgorithmIndex = 4; break;
			}
			if (LU.AlgorithmData.LearningMode)
			{
				AlgorithmIndex = 5;
				AltAlgorithmIndex = 0;
			}
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 38;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)AlgorithmIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)AltAlgorithmIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
			// Requires a non-null smoke-disable time channel, whose Id is written.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
		}
		public void PutCODetector(MultiDetectorWithCO4402 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 46;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
		}
		/// <summary>
		/// Same scheme as PutAMD4400 with Ids 26 to 28 mapped to 0 to 2, any other Id to 0, and
		/// learning mode giving 5 and 0.
		/// </summary>
		public void PutOPT4401(OPT4401 LU, int i)
		{
			int AlgorithmIndex = 0;
			switch (LU.AlgorithmData.RegularAlgorithm.Id)
			{
				case 26 : AlgorithmIndex = 0; break;
				case 27 : AlgorithmIndex = 1; break;
				case 28 : AlgorithmIndex = 2; break;
			}
			int AltAlgorithmIndex = 0;
			switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
			{
				case 26 : AltAlgorithmIndex = 0; break;
				case 27 : AltAlgorithmIndex = 1; break;
				case 28 : AltAlgorithmIndex = 2; break;
			}
			if (LU.AlgorithmData.LearningMode)
			{
				AlgorithmIndex = 5;
				AltAlgorithmIndex = 0;
			}
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 39;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)AlgorithmIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)AltAlgorithmIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
		}
		public void PutADB2330(ADB2330 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 41;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
		}
		/// <summary>
		/// Smoke fields are written whatever Functionality is, so the smoke algorithm data must
		/// always be set; the heat alarm point is written only for value 0 and the heat algorithms
		/// for 0 or 1.
		/// </summary>
		public void PutAMD4300(AMD4300 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 8;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;

			// Functionality is copied unchanged into the union's Type field.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

			if (LU.Functionality == 0)//Both
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
			}
			if (LU.Functionality == 0 || LU.Functionality == 1) //Both or Heat
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.Id;
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.Id;
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
			}
		}
		public void PutAHD3308(AHD3308 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 1;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
		}
		private void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, int i)
		{
			// The CGCW4105Slave_600 variant is written as type 26 and every other variant as 54.
			if (LU.AAFCType == eAAFCType.CGCW4105Slave_600)
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 26;
			}
			else
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 54;
			}
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			// Five zone and address pairs are copied, so ZoneAddresses needs at least five
			// entries; zones are written as ushort and addresses as byte.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte)LU.ZoneAddresses[0].Address;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte)LU.ZoneAddresses[1].Address;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte)LU.ZoneAddresses[2].Address;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte)LU.ZoneAddresses[3].Address;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte)LU.ZoneAddresses[4].Address;
		}
		public void PutEPS3366(EPS3366 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 5;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
		}
		public void PutMIO3361(MIO3361 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 3;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			// Only the first short-circuit flag is used.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = (bool)LU.AlarmAtShortCircuit[0];
			// The first input is always written to AlarmPoint. If it is an alarm-point-type input
			// of type 16, its trigger's SSDIndex is used and AlarmPointIsInput is false; in every
			// other case the input's own SSDIndex is used and AlarmPointIsInput is true.
			if (LU.Inputs[0].IsAlarmPointType)
			{
				if (LU.Inputs[0].Type.Id == 16) // It is an AAND, find the ZoneTriggeredInput
				{
					_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;//alarm point
					_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
				}
				else
				{
					_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;//alarm point
					_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
				}
			}
			else
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;//alarm point
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
			}
			// The second input and both outputs are written by SSDIndex, so the unit needs at
			// least two of each.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
		}
		public void PutExitLight(ExitLight LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 45;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
		}
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 25;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			// Without a fan control, FanNumber keeps whatever the slot held.
			if (LU.FanControl != null)
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
			}
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
			// NormallyStopped takes the unit's Activation value.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
		}

        public void PutSU2_3364(SU23364 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 4;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // FireDoorClosing goes to the ABDL field; the three outputs need Outputs to hold at
            // least three entries.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex; }

        public void PutASI3377(ASI3377 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 6;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // High, medium and low priority outputs go to Output1, Output2 and Output3 and the
            // sound types are written unchanged; PutASI4477, PutASB3378 and PutASB3379 follow the
            // same order.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        public void PutASI4477(ASI4477 LU, int i) //Siren with isolator
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 40;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }

		public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, int i) // Visual alarm device with isolator
		{
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 50;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort) LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort) LU.VADOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort) LU.SequenceNumber;
		}

		public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, int i) //Visual alarm sounder with isolator
		{
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 51;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort) LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort) LU.HighPriorityOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort) LU.MediumPriorityOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort) LU.LowPriorityOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort) LU.VADOutput.SSDIndex;
			// Unlike the other sounders, this unit's sound types are written plus one, so a model
			// value of 0 is stored as 1.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort) (LU.HighPrioritySoundType + 1);
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort) (LU.MediumPrioritySoundType + 1);
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort) (LU.LowPrioritySoundType + 1);
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort) LU.SequenceNumber;
		}

        public void PutASB3378(ASB3378 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 7;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        public void PutASB3379(ASB3379 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 42;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, int i)
        {           
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 27;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // The detector count is always written as 0 here.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 28;
            // Address and the alarm-point and output indices are narrowed to byte here, unlike
            // other units; each cast to SounderOrSiren throws InvalidCastException if the detector
            // object is not one.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (byte)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (byte)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (byte)((SounderOrSiren)LU).HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (byte)((SounderOrSiren)LU).MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (byte)((SounderOrSiren)LU).LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
        }
        
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 29;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, int i)
        {
            // Written with the same type code 29 and the same union member as
            // PutAddressableBeacon4380.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 29;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        public void PutSCI4370(SCI4370 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 10;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutSCI4415(SCI4415 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 49;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber; 
        }
        
        public void PutMCP2333(MCP2333 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 35;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}
		public void PutMCP4333(MCP4433 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 30;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
		}
		public void PutAHD2340(AHD2340_2341 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 37;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}
		public void PutION2300(ION2300 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 33;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
		}
		public void PutOPT2304(OPT2304 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 34;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
		}
        public void PutAspectLazeer(AspectLazeer LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 43;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (byte)LU.SpecificInformation.DetectionType.DetectionType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (byte)LU.SpecificInformation.AlternativeType.DetectionType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (byte)LU.SpecificInformation.DisableTime;
			// This writer checks the alternative time channel for null and writes 0 in that case.
			if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (byte)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
			}
			else
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
			}
        }
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 44;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // GetAlarmPoints() must return at least two alarm points; the first and second go to
            // AlarmPoint1 and AlarmPoint2.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }

		/// <summary>
		/// Only type and address are written; the repeater's own loop units are written by PutLoop
		/// into the same loop table.
		/// </summary>
		private void PutRepeater4585(Repeater4585 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 53;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
		}
        private void PutOutputUnit4471(SU1WithSCI4471 LU, int i)
        {
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 48;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        #region PutLoop

        /// <summary>
        /// Writes every loop unit of loop L, including the units behind each Repeater4585, into
        /// loop slot i, and then gives each AMD4300 found a second address taken from the free
        /// slots.
        /// </summary>
        public void PutLoop(Loop L, int i)
		{

            _SSD.Block1.Loops[i].DisableAtStartup = L.DisableAtStartup;
            List<AMD4300> AMD4300s = new List<AMD4300>();
			foreach (LoopUnit LU in L.LoopUnits)
			{
                PutLoopUnit(i, LU);
 
				if (LU is AMD4300) // Multisensor detector (Regular and AMD4300 repeaters)
				{
					AMD4300s.Add(LU as AMD4300);
				}
				else if (LU is Repeater4585)
				{
					// Repeater units use their own Ids as positions in the same table as the
					// loop's direct units.
					foreach (LoopUnit LU1 in (LU as Repeater4585).LoopUnits)
					{
                        PutLoopUnit(i, LU1);
						if (LU1 is AMD4300)
						{
							AMD4300s.Add(LU1 as AMD4300);
						}
					}
				}
			}
			
			ushort j = 1; // Skip the first. Plus that address 0 is not allowed, just use 1.
			foreach (AMD4300 AMD4300 in AMD4300s)
			{
				// A slot counts as taken when its Type is non-zero, and the search runs after all
				// units of the loop are written. Example: units at addresses 1 to 3, two of them
				// AMD4300s, give second addresses 4 and 5, since j moves past each address handed
				// out.
				for (; j < 255 && _SSD.Block1.Loops[i].LoopUnits[j].Type != 0; j++) { }
				// If no free slot below 255 exists, j stays at 255, and that AMD4300 and every
				// later one get 255. The slot handed out is not itself given a type.
				_SSD.Block1.Loops[i].LoopUnits[AMD4300.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = j < 255 ? j++ : j;
			}
        }

        /// <summary>
        /// Dispatches on the model type number; a type not listed writes nothing. Most cases use
        /// as, so a Type that does not match the object's class gives a NullReferenceException in
        /// the writer, while case 27 uses a cast that throws InvalidCastException.
        /// </summary>
        private void PutLoopUnit(int i, LoopUnit LU)
        {
            switch (LU.Type)
            {
                case 88 : PutRepeater4585(LU as Repeater4585, i); break;
                case 87 : PutOutputUnit4471(LU as SU1WithSCI4471, i); break;
                case 86 : PutExitLight(LU as ExitLight, i); break;
                case 2: PutOPT4301(LU as OPT4301, i); break;
                case 85 : PutCODetector(LU as MultiDetectorWithCO4402, i); break;
                case 78 : PutAMD4400(LU as AMD4400, i);break; // AMD4400
                case 79 : PutOPT4401(LU as OPT4401, i);break; // OPT4401
                case 80 : PutADB2330(LU as ADB2330, i);break; // ADB2330
                case 3 : PutAHD3308(LU as AHD3308, i);break;	// AHD3308
                case 4: PutAMD4300(LU as AMD4300, i); break;
                case 5: PutMCP3333(LU as MCP3333, i); break;
                case 1: PutZI12821(LU as ZI12821, i); break;
                case 6: PutMIO3361(LU as MIO3361, i); break;
                case 27: PutIOUnit3361ForFanControl((MIO3361ForFanControl) LU, i); break;
                case 8: PutSU2_3364(LU as SU23364, i); break;
                case 9: PutEPS3366(LU as EPS3366, i); break;
                case 10: PutASI3377(LU as ASI3377, i); break;
                case 77: PutASI4477(LU as ASI4477, i); break;
                case 89 : PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, i); break;
                case 90 : PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, i); break;
                case 11: PutASB3378(LU as ASB3378, i); break;
                case 81: PutASB3379(LU as ASB3379, i); break;
                case 12: PutSCI4370(LU as SCI4370, i); break;
                case 91: PutSCI4415(LU as SCI4415, i); break;
                case 28: PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, i); break;
                case 30: PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, i); break;
                case 31: PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, i); break;
                case 70: PutAddressableBeacon4380(LU as AddressableBeacon4380, i); break;
                case 82: PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, i); break;
                case 73: PutMCP2333(LU as MCP2333, i); break;
                case 72: PutMCP4333(LU as MCP4433, i); break;
                case 74: PutAHD2340(LU as AHD2340_2341, i); break;
                case 75: PutION2300(LU as ION2300, i); break;
                case 76: PutOPT2304(LU as OPT2304, i); break;
                case 83: PutAspectLazeer(LU as AspectLazeer, i); break;
                case 84: PutAspectNitroGrizzle(LU as AspectNitroGrizzle, i); break;
            }
        }
        #endregion
        #endregion

        private void PutFireDoorClosingControlUnit(ControlUnit CU)
		{
		}
        /// <summary>
        /// Pads S with blanks up to Max characters when asked, converts it and copies the result
        /// into Dest from index 0. Nothing is cut: a converted array longer than Dest makes CopyTo
        /// throw, and without padding the bytes after the converted text keep their old values. S
        /// is read for its Length when padding, so it must not be null then.
        /// </summary>
        private void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
		{
			if (fPadWithBlanks)
			{
				while (S.Length < Max)
					S += " ";
			}
			SC.ToControlUnitString(S).CopyTo(Dest, 0);
		}


		public void PutH5A4String(IDocument doc, ControlUnit CU, StringConverter theStringConverter)
		{
			// The text is the system name, a line break and the latest download time formatted
			// with the document's date pattern plus hours and minutes; WriteSSD updates
			// LatestDownload before calling this when writing for download.
			string Temp = doc.FireAlarmSystem.Name + Environment.NewLine + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
			PutString(theStringConverter, Temp, ref _SSD.Block1.H5A4String.Text, 40, true);
			PutString(theStringConverter, CU.WindowsComputer, ref _SSD.Block1.DownloadInformation.ComputerName, 40, true);
			PutString(theStringConverter, CU.WindowsDomain, ref _SSD.Block1.DownloadInformation.DomainName, 40, true);
			PutString(theStringConverter, CU.WindowsUser, ref _SSD.Block1.DownloadInformation.UserName, 40, true);
		}

		/// <summary>
		/// Writes the control unit's own outputs, inputs and flags; the counts come from the
		/// document constants, so the control unit's lists must hold at least that many entries.
		/// </summary>
		public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter)
		{
			_SSD.Block1.ControlUnit.ControlUnitId = (byte)CU.Id;
			for (int k = 0; k < _Document.Constants.NumberOfControlUnitVoltageOutputs; k++)
			{
				_SSD.Block1.ControlUnit.SupervisedOutputs[k] = (ushort)CU.VoltageOutputs[k].SSDIndex;
			}
			for (int k = 0; k < _Document.Constants.NumberOfControlUnitRelayOutputs; k++)
			{
				_SSD.Block1.ControlUnit.RelayOutputs[k] = (ushort)CU.RelayOutputs[k].SSDIndex;
			}
			for (int k = 0; k < _Document.Constants.NumberOfControlUnitInputs; k++)
			{
				_SSD.Block1.ControlUnit.GeneralInputs[k] = (ushort)CU.Inputs[k].SSDIndex;
			}
			// Supervised inputs continue in the same GeneralInputs array after the general ones:
			// with 4 general and 2 supervised inputs, k runs 0 to 3 and then 4 to 5.
			for (int k = (int)_Document.Constants.NumberOfControlUnitInputs; k < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs; k++)
			{
				_SSD.Block1.ControlUnit.GeneralInputs[k] = (ushort)CU.Inputs[k].SSDIndex;
			}

			foreach (AlarmPresentationSelectedControlUnit APSCU in CU.SelectiveAlarmPresentationControlUnits.Items )
			{
				// Only control-unit Ids below 30 get a flag; others are skipped.
				if (APSCU.ContainedEBLObject.Id < 30)
				{
					_SSD.Block1.ControlUnit.SelectedAlarmPresentationControlUnits[APSCU.ContainedEBLObject.Id] = 1;
				}
			}

			_SSD.Block1.ControlUnit.ControlUnitId = (byte)CU.Id;
			_SSD.Block1.ControlUnit.DataConverterInstalled = CU.DataConverter;
			_SSD.Block1.ControlUnit.MMIBoardMounted = CU.MMI;
			_SSD.Block1.ControlUnit.PrinterMounted = CU.Printer;
			_SSD.Block1.ControlUnit.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
			_SSD.Block1.ControlUnit.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
			_SSD.Block1.ControlUnit.Prewarning = CU.UsePreWarning;
			// With selective reset, the unit's own Id and each listed control unit's Id are
			// marked; without it nothing is marked here.
			if(CU.UseSelectiveAlarmReset)
			{
				_SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.Id, true);
				for(int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
				{
					_SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
				}
			}
		}
		/// <summary>
		/// WriteSSD computes the four flags from whether the document has any inputs of types 8,
		/// 15, 18 and 17, for ATR, FTR, extinguishing and ventilation respectively.
		/// </summary>
		public void PutSystem(EBLSystem Sys, 
							  bool fATRActivatedByInput, 
							  bool fFTRActivatedByInput, 
							  bool fExtinguishingActivatedByInput, 
							  bool fVentilationActivatedByInput,
							  StringConverter theStringConverter)
		{
			_SSD.Block1.System.SilenceBuzzerWithDoorSwitch = Sys.SilenceBuzzerWithDoorSwitch;
			_SSD.Block1.System.FlashLEDOnMCP = Sys.FlashLEDOn3333;
			_SSD.Block1.System.GlobalResetOfFanControlOutputs = Sys.GlobalResetOfFanControlOutputs;
			_SSD.Block1.System.EnhancedDisablement = Sys.UseEnhancedDisablement;
			_SSD.Block1.System.LatchFaults = Sys.LatchFaults;
			_SSD.Block1.System.Prewarning = Sys.UsePreWarning;
			_SSD.Block1.System.RedundantTLON = Sys.RedundantTLON;
			_SSD.Block1.System.AlarmResetMethod = Sys.AlarmResetMethod;
			_SSD.Block1.System.DisableRoutingEquipmentByOpenDoor = Sys.DisableRoutingEquipmentByDoorSwitch;
			_SSD.Block1.System.SilenceSwitchDisablesAlarmDevices = Sys.SilenceSwitchDisablesAlarmDevices;
			_SSD.Block1.System.UseEN54_2MenuDuringFireAlarm = Sys.UseEN54_2MenuDuringFireAlarm;
			_SSD.Block1.System.AlertAnnunciation.AlertAckTime = (ushort)Sys.AlertAnnunciationAcknowledgementTime;
			_SSD.Block1.System.AlertAnnunciation.AlertInvestTime = (ushort)Sys.AlertAnnunciationInvestigationTime;
			_SSD.Block1.System.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            _SSD.Block1.System.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;
			_SSD.Block1.System.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
			_SSD.Block1.System.AAFInvestigationTime = Sys.AAFInvestigationTime;
			_SSD.Block1.System.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
			// Only the hour and minute of DoorClosingTime are used.
			_SSD.Block1.System.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
			_SSD.Block1.System.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;
			_SSD.Block1.System.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
			_SSD.Block1.System.DelayedAlarmTime = Sys.AlarmPointDelayTime;
			_SSD.Block1.System.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
			_SSD.Block1.System.ATRActivatedByInput = fATRActivatedByInput;
			_SSD.Block1.System.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
			_SSD.Block1.System.FTRActivatedByInput = fFTRActivatedByInput;
			_SSD.Block1.System.VentilationActivatedByInput = fVentilationActivatedByInput;
			_SSD.Block1.System.GreenPollingLED = Sys.GreenPollingLED;
			PutString(theStringConverter, Sys.UserDefinableText, ref _SSD.Block1.LCDBottomRow.Text, 40, true);
		}

        /// <summary>
        /// This function finds the loop unit in a controlunit that has the given alarmpoint
        /// </summary>
        /// <param name="AP"></param>
        /// <param name="CU"></param>
        /// <returns></returns>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
		{
			
			foreach (Loop theLoop in CU.Loops)
			{
                foreach (LoopUnit theLoopUnit in theLoop.LoopUnits)
				{
					AlarmPoint [] APList = theLoopUnit.GetAlarmPoints();
					if (APList != null)
					{
						foreach(AlarmPoint theAP in APList)
						{
							if(AP == theAP)
							{
								return theLoopUnit;
							}
						}
					}
				}
			}
			return null;
		}

        /// <summary>
        /// This function puts the zone >> techno number table from the EBL. 
        /// </summary>
        /// <param name="AlarmPoints"></param>
        /// <param name="CU"></param>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU)
        {
            int 
                i = 0;
            

            foreach (AlarmPoint AP1 in AlarmPoints)
            {
                LoopUnit theLoopUnit = FindLoopUnitWithAlarmPoint(AP1, CU);
                if (theLoopUnit != null)
                {
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].Zone = (ushort)AP1.Zone;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].Address = (byte)AP1.Address;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].Loop = (byte)theLoopUnit.Parent.Id;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].LoopAddress = (byte)theLoopUnit.Id;
                    i++;
                }
            }
            _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize = (ushort)i;
        }

        /// <summary>
        /// This function puts the reverse lookup table, from technical number to zone and address. 
        /// </summary>
        /// <param name="C"></param>
        /// <returns></returns>
        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C)
        {
            int i = 0;
            foreach (Loop theLoop in C.Loops)
            {
                foreach (LoopUnit theLoopUnit in theLoop.LoopUnits)
                {
                    AlarmPoint[] APList = theLoopUnit.GetAlarmPoints();
                    if (APList != null)
                    {
                        int j = 1;
                        foreach (AlarmPoint theAP in APList)
                        {
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Loop = (byte)theLoop.Id;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].LoopAddress = (byte)theLoopUnit.Id;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Zone = (ushort)theAP.Zone;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Address = (byte)theAP.Address;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].MoreOfSameTechnicalNumber = j < APList.Length;
                            j++;
                            i++;
                        }
                    }
                }
            }
            _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize = (ushort)i;
            return i;
        }


		/// <summary>
		/// The two tables fill different fields of ZoneAddressTechNoTable, so neither call depends
		/// on the other.
		/// </summary>
		public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU)
		{
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU);
            PutTechnicalNumberToZoneAddressTable(CU);
		}

		public void PutDisplayUnits(DisplayUnitCollection Units)
		{
			foreach (DisplayUnit DU in Units)
			{
				// Each display unit goes to the slot given by its Id, with its type written
				// one-based.
				_SSD.Block1.DisplayUnits.Units[DU.Id] = (byte)(DU.Type + 1);
			}
		}

		protected void PutInterlockingCombination(InterlockingCombination IC, uint ix,StringConverter theStringConverter)
		{
			_SSD.Block1.Interlockings[ix].Area = (uint)IC.Area;
			_SSD.Block1.Interlockings[ix].Point = (uint)IC.Point;
			_SSD.Block1.Interlockings[ix].ActivateBuzzer = IC.ActivateBuzzer;
			_SSD.Block1.Interlockings[ix].Fault = IC.Fault;
			_SSD.Block1.Interlockings[ix].FaultDetectionTime = (uint)IC.FaultDetectionTime;
			_SSD.Block1.Interlockings[ix].LatchingOutput = IC.LatchingOutput;
			// A null text is written as 40 blanks rather than passed to PutString, which reads the
			// string's length when padding.
			if (IC.Text == null)
			{
				PutString(theStringConverter, String.Empty, ref _SSD.Block1.Interlockings[ix].Text, 40, true);

			}
			else
			{
				PutString(theStringConverter, IC.Text, ref _SSD.Block1.Interlockings[ix].Text, 40, true);
			}
        }

        /// <summary>
        /// Slot i is the list position, which equals InterlockingIndex when
        /// ArrangeInterlockingCombinations renumbered.
        /// </summary>
        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter)
        {
			for (int i = 0; i < Interlockings.Count; i++)
			{
				PutInterlockingCombination(Interlockings[i], (uint)i, theStringConverter);
            }
        }
		public void PutVersion(ushort V)
		{
			// WriteSSD passes 220.
			_SSD.Block1.Version = V;
		}
		public void PutConvention(ushort C)
		{
			_SSD.Block1.Convention = C;
		}
		/// <summary>
		/// Copies the buffer into Block2.Data from index 0, leaving the rest of Data unchanged, and
		/// stores a CRC16 over the whole Data array. A buffer longer than Data makes CopyTo throw;
		/// WriteSSD only calls this for buffers of at most 65536 bytes.
		/// </summary>
		public void PutBackupData(byte[] Buffer)
		{
			Buffer.CopyTo(_SSD.Block2.Data, 0);
			_SSD.Block2.Checksum = Tools.CRC16(_SSD.Block2.Data, 0, _SSD.Block2.Data.Length);
		}

		/// <summary>
		/// Path and FileName are joined by plain concatenation, so Path must end with a separator;
		/// any exception from building the bytes, opening or writing is caught and the method
		/// returns without a signal.
		/// </summary>
		private void WriteToFile(string Path, string FileName)
		{
			try
			{
				byte[] D = _SSD.ToBytes();
				using (System.IO.FileStream F = new System.IO.FileStream(Path + FileName, System.IO.FileMode.Create))
				{
					F.Write(D, 0, D.Length);
					F.Close();
				}
			}
			catch {/* To avoid Sharing violations if the file is open */ }
		}

		/// <summary>
		/// Returns false only when a backup was requested but was too large to store; the image is
		/// still filled in that case, just without backup data.
		/// </summary>
		public bool WriteSSD(IDocument Doc, 
		                     ControlUnit CU, 
		                     bool ForDownload, 
		                     BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, 
		                     BRARINIA.ZENRELIA.Data.Convention theConvention,
                             bool fRenumberInterlockingId)
		{
			_Document = Doc;
			// Stamping happens before PutH5A4String so the new download time appears in the image,
			// and the document is marked as changed.
			if(ForDownload)
			{
				CU.LatestDownload = DateTime.Now;
				Doc.Modified = true;
			}
			// These three lists are taken whole from the document, not filtered by control unit.
			Algorithms.AddRange(Doc.Algorithms.ToArray());
			InternalTimeChannels.AddRange(Doc.InternalTimeChannels.Items);
			OutputSignalPeriods.AddRange(Doc.OutputSignalPeriods.Items);
			// The Arrange steps assign SSDIndex, InterlockingIndex and external time-channel Ids
			// that the Put steps below read, so they must come first.
			ArrangeInputsAndOutputs(Doc, CU);
            ArrangeInterlockingCombinations(Doc, CU.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeAlarmAndPreWarningPoints(Doc, CU);
            ArrangeExternalTimeChannels(Doc.ExternalTimeChannels.ToArray());
			// Objects used for name substitution in control expressions: time channels, faults and
			// warnings of the whole document, addressed by Id rather than list index.
			List<EBLObject> TimeChannels = new List<EBLObject>();
			TimeChannels.AddRange(Doc.InternalTimeChannels.ToArray());
			TimeChannels.AddRange(Doc.ExternalTimeChannels.ToArray());
			List<EBLObject> ExternalFaultObjects = new List<EBLObject>();
			ExternalFaultObjects.AddRange(Doc.ExternalFaults.ToArray());
			List<EBLObject> TechnicalWarningObjects = new List<EBLObject>();
			TechnicalWarningObjects.AddRange(Doc.TechnicalWarnings.ToArray());


			bool fBackupFileOK = true;


            
            // Do not try to combine into one function, since the one using EBLObjects
            // do InitExternalFaults/InitTechnicalWarnings using ID but the SSD writer
            // needs to use the list index....
            InitExternalFaults(Doc, CU, ExternalFaults);
			InitTechnicalWarnings(Doc, CU, TechnicalWarnings);

			// Algorithms and alarm points are written before inputs, loops and boards, which read
			// alarm-point SSDIndex values; output signal periods are written before outputs for
			// the same reason.
			PutAlgorithms(Algorithms, theStringConverter);
			PutAlarmPoints(AlarmPoints, PreAlarmPoints, theStringConverter);
			PutExternalFaults(ExternalFaults, theStringConverter);
			PutTechnicalWarnings(TechnicalWarnings, theStringConverter);
			PutInputs(Inputs);
			PutOutputSignalPeriods(OutputSignalPeriods);
			PutOutputs(Outputs, TimeChannels, ExternalFaultObjects, TechnicalWarningObjects);

			PutHaspId(CU.HaspId);

			// Requires CU.Loops to hold at least NumberOfLoopsPerControlUnit loops; the loop's
			// position is its loop slot.
			for (int i = 0; i < Doc.Constants.NumberOfLoopsPerControlUnit; i++)
			{
				PutLoop(CU.Loops[i], i);
			}
			for (uint i = 0; i < Doc.Constants.MaxNumberOfControlUnits; i++)
			{
				SetControlUnitType(i, 0);
			}
			foreach (ControlUnit theCU in Doc.ControlUnits)
			{
				SetControlUnitType(theCU.Id, 1);
			}
			PutSystem(Doc.FireAlarmSystem, (Doc.GetNumberOfInputs(8) != 0), (Doc.GetNumberOfInputs(15) != 0), (Doc.GetNumberOfInputs(18) != 0), (Doc.GetNumberOfInputs(17) != 0), theStringConverter);
            PutTwoZoneDependency(Doc.FireAlarmSystem.TwoZoneDependencies);
			PutZoneGroups(Doc.FireAlarmSystem.ZoneGroups);
			PutUserData(Doc.FireAlarmSystem.UserDataList, theStringConverter);
			PutH5A4String(Doc, CU, theStringConverter);
			PutControlUnit(CU, theStringConverter);
			PutTimeChannels(InternalTimeChannels);
			// The holiday limit and the current time go to GetUpToDateList, and the order of the
			// returned array sets the holiday slots.
			NationalHoliday[] NationalHolidays = Doc.GetUpToDateList(Doc.Constants.MaxNumberOfNationalHolidays, DateTime.Now);
			PutNationalHolidays(NationalHolidays);
			PutInterlockingCombinations(InterlockingCombinations, theStringConverter);
			PutExpansionBoards(CU.ExpansionBoards);
            PutIOMatrixBoards(CU); 			
			PutDisplayUnits(CU.DisplayUnits);
			PutVersion(220);
			if (_DownloadSSDBackup)//Create this.
			{
				byte[] Buffer = Doc.Zip(CU);
				// Backups over 65536 bytes are not stored; the returned flag reports this to the
				// caller.
				if (Buffer.Length <= 65536)
				{
					PutBackupData(Buffer);
				}
				else
				{
					fBackupFileOK = false;
				}
			}
			PutConvention((ushort)theConvention.SSDConstant);
			PutZoneAddressTechnicalNumberTables(AlarmPoints, CU);

			// The checksum must be the last write: a CRC16 over all bytes except the final two is
			// stored through SetChecksum, and any Put after this would leave it stale.
			byte[] D = SSD.ToBytes();
			ushort theChecksum = ComputeChecksum(D, 0, D.Length - 2);
			SetChecksum(theChecksum);

			return fBackupFileOK;
		}


		/// <summary>
		/// An empty string gives serial number 0; anything else must be a decimal number that fits
		/// in UInt32, or Parse throws, and a null string also reaches Parse and throws.
		/// </summary>
		private void PutHaspId(String p)
		{
			if (p == String.Empty)
			{
				_SSD.Block1.DownloadInformation.HWLockSerialNumber = 0;
			}
			else
			{
				_SSD.Block1.DownloadInformation.HWLockSerialNumber = UInt32.Parse(p);
			}

		}
        /// <summary>
        /// Zones is a comma-separated list of single zones and inclusive ranges: "3,7-9" puts zones
        /// 3, 7, 8 and 9 in Group. Empty tokens are skipped, a token such as "7-" makes Parse
        /// throw, and a later group overwrites an earlier one for the same zone.
        /// </summary>
        public void PutTwoZoneDependencyGroup(int Group, string Zones)
        {
			string [] Tokens = Zones.Split(',');
			foreach (string s in Tokens)
            {
				if (s != String.Empty)
				{
					string[] Tokens1 = s.Split('-');
					if (Tokens1.Length > 1)
					{
						//Range.
						int From = Int32.Parse(Tokens1[0]);
						int To = Int32.Parse(Tokens1[1]);
						for (int i = From; i <= To; i++)
						{
							_SSD.Block1.System.ZoneDependency[i] = (byte)Group;
						}
					}
					else if (Tokens1.Length > 0)
					{
						//Single
						int Zone = Int32.Parse(Tokens1[0]);
						_SSD.Block1.System.ZoneDependency[Zone] = (byte)Group;
					}
				}
            }
        }
        /// <summary>
        /// Group numbers are one-based list positions, so the first string becomes group 1.
        /// </summary>
        private void PutTwoZoneDependency(List<string> L)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutTwoZoneDependencyGroup((i + 1), L[i]);
            }
        }

        /// <summary>
        /// Same syntax as PutTwoZoneDependencyGroup, written to ZoneGroups; a null or blank Zones
        /// string writes nothing.
        /// </summary>
        public void PutZoneGroup(int Group, ZoneGroup zg)
		{
			if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
			{
				string[] Tokens = zg.Zones.Split(',');

				foreach (string s in Tokens)
				{
					if (s != String.Empty)
					{
						string[] Tokens1 = s.Split('-');
						if (Tokens1.Length > 1)
						{
							//Range.
							int From = Int32.Parse(Tokens1[0]);
							int To = Int32.Parse(Tokens1[1]);
							for (int i = From; i <= To; i++)
							{
								_SSD.Block1.System.ZoneGroups[i] = (byte)Group;
							}
						}
						else if (Tokens1.Length > 0)
						{
							//Single
							int Zone = Int32.Parse(Tokens1[0]);
							_SSD.Block1.System.ZoneGroups[Zone] = (byte)Group;
						}
					}
				}
			}
		}

		/// <summary>
		/// Zone group numbers are one-based positions in the list.
		/// </summary>
		private void PutZoneGroups(System.ComponentModel.BindingList<ZoneGroup> L)
		{
			for (int i = 0; i < L.Count; i++)
			{
				PutZoneGroup((i + 1), L[i]);
			}
        }
		/// <summary>
		/// User i goes to slot i. Names and initials are not padded, so bytes after the converted
		/// text keep their old values. The password must be a decimal number that fits in UInt32
		/// and is only read when the user has AccessEBL.
		/// </summary>
		private void PutUserData(List<UserData> L, StringConverter theStringConverter)
		{
			for (int i = 0; i < L.Count; i++)
			{
				PutString(theStringConverter, L[i].UserName, ref _SSD.Block1.System.Users[i].UserName, 40, false);
				PutString(theStringConverter, L[i].UserInitials, ref _SSD.Block1.System.Users[i].UserInitials, 4, false);
				if (L[i].AccessEBL)
				{
					_SSD.Block1.System.Users[i].Password = UInt32.Parse(L[i].Password);
				}
                // Each access level sets a fixed group of three access masks; a level outside
                // these cases leaves the masks as they were.
                switch (L[i].AccessLevel)
                {
                    case UserData.AccessType.InformationOnly:
                        _SSD.Block1.System.Users[i].Access1 = 0xFC00;
                        _SSD.Block1.System.Users[i].Access2 = 0x1003;
                        _SSD.Block1.System.Users[i].Access3 = 0x2600;
                        break;
                    case UserData.AccessType.BuildingOfficer:
                        _SSD.Block1.System.Users[i].Access1 = 0xFFFF;
                        _SSD.Block1.System.Users[i].Access2 = 0x2803;
                        _SSD.Block1.System.Users[i].Access3 = 0x3E00;
                        break;
                    case UserData.AccessType.ServicePersonnel:
                        _SSD.Block1.System.Users[i].Access1 = 0xFFFF;
                        _SSD.Block1.System.Users[i].Access2 = 0xEFFF;
                        _SSD.Block1.System.Users[i].Access3 = 0x3FFF;
                        break;

                }
				// The booleans are stored as 1 or 0.
				_SSD.Block1.System.Users[i].AccessToEBL =  System.Convert.ToByte(L[i].AccessEBL);
				_SSD.Block1.System.Users[i].AccessToWEB =  System.Convert.ToByte(L[i].AccessWEB);

			}

        }
        /// <summary>
        /// Collects this control unit's alarm points and pre-alarm points from the document and
        /// sorts each list with its default ordering; PutAlarmPoints takes its slot numbers from
        /// this order.
        /// </summary>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            foreach (AlarmPoint AP1 in Doc.AlarmPoints)
            {
                if (AP1.ParentControlUnit == CU)
                {
                    AlarmPoints.Add(AP1);
                }
            }
            foreach (AlarmPoint AP1 in Doc.PreAlarmPoints)
            {
                if (AP1.ParentControlUnit == CU)
                {

                    PreAlarmPoints.Add(AP1);
                }
            }
			AlarmPoints.Sort();
			PreAlarmPoints.Sort();
        }

		/// <summary>
		/// Collects this control unit's inputs and outputs, sorts both by EBL address and assigns
		/// SSDIndex: inputs get 0, 1, 2 in order, while outputs are numbered only when used, so
		/// outputs that are used, unused and used get 0, -1 and 1.
		/// </summary>
		private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU)
		{
			foreach (Input I in Doc.Inputs)
			{
				if (I.ParentControlUnit == CU)
				{
					Inputs.Add(I);
				}
			}
			foreach (Output O in Doc.Outputs)
			{
				if (O.ParentControlUnit == CU)
				{
					Outputs.Add(O);
				}
			}

      Inputs.Sort(new InputComparer());
      Outputs.Sort(new OutputComparer());
			int i = 0;
			foreach (Input input in Inputs)
			{
				input.SSDIndex = i++;
			}
			i = 0;
			foreach (Output output in Outputs)
			{
				if (output.IsUsed) // Unused outputs get -1.
				{
					output.SSDIndex = i++;
				}
				else
				{
					output.SSDIndex = -1;
				}
			}
		}

	

        // Compares objects by their EBL address
        public class EBLObjectComparer : IComparer<EBLObject>
        {
            private uint ComputeScore(EBLObject Ob)
            {
                EBLObject P = Ob.Parent;
				uint score = 0;
                if (P is ControlUnit)
                {
                    score = 1000000;
                }
                else if (P is LoopUnit)
                {
                    score = 100000 * (1 + P.Parent.Id);
                }
                else if (P is EightOutputsEightInputs9908)
                {
                    score = 1000 * (1 + P.Id);
                }
				score += Ob.Id;
                Trace.WriteLine(string.Format("Score for {0} is {1}", Ob, score));
                return score;
            }

            #region IComparer<EBLObject> Members

            /// <summary>
            /// Orders by the objects' EBLAddress using its CompareTo.
            /// </summary>
            int IComparer<EBLObject>.Compare(EBLObject x, EBLObject y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }

            #endregion
        }

		public class InputComparer : IComparer<Input>
		{

			#region IComparer<Input> Members

			/// <summary>
			/// Delegates to EBLObjectComparer, so inputs and outputs both sort by EBL address.
			/// </summary>
			int IComparer<Input>.Compare(Input x, Input y)
			{
            return ((IComparer<EBLObject>)new EBLObjectComparer()).Compare(x, y);
			}

			#endregion
		}

		public class OutputComparer : IComparer<Output>
		{
			#region IComparer<Output> Members

			int IComparer<Output>.Compare(Output x, Output y)
			{
            return ((IComparer<EBLObject>)new EBLObjectComparer()).Compare(x, y);
			}

			#endregion
		}
        #endregion
        #endregion

        #region ISSDWriter Members


        /// <summary>
        /// WriteSSD also reads the image through this property when it computes the checksum.
        /// </summary>
        public BRARINIA.ZENRELIA.SSD.ISSD SSD
        {
            get { return _SSD; }
        }

        #endregion
    }
}
