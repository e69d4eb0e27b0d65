using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Compiling;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.G3
{
	/// <summary>
	/// Defines a specific SSD writer. It generates an SSD suitable for v.1 of the G3.
	/// </summary>
	public class SSDWriterV1 : ISSDWriter
	{
		// List of inputs for current control unit (see WriteSSD)
		private List<Input> Inputs;

		// List of outputs for current control unit (see WriteSSD)
		private List<Output> Outputs;

		// List of algorithms for current control unit (see WriteSSD)
		private List<Algorithm> Algorithms;

		// List of alarm points for current control unit (see WriteSSD)
		private List<AlarmPoint> AlarmPoints;

		// List of prealarm points for current control unit (see WriteSSD)
		private List<AlarmPoint> PreAlarmPoints;

		// List of external faults for current control unit (see WriteSSD)
		private List<ExternalFault> ExternalFaults;

		// List of output signal periods for current control unit (see WriteSSD)
		private List<OutputSignalPeriod> OutputSignalPeriods;

		// List of internal time channels for current control unit (see WriteSSD)
		private List<InternalTimeChannel> InternalTimeChannels;

		// List of external time channels for current control unit (see WriteSSD)
		private List<ExternalTimeChannel> ExternalTimeChannels;

		// List of interlocking combinations for current control unit (see WriteSSD)
		private List<InterlockingCombination> InterlockingCombinations;

		private bool _RenumberInterlockingId;

		// Loop unit type codes used in the SSD
		private enum eLoopUnitSSDTypes : int
		{
			NoUnit = 0,
			HeatSensor3308 = 1,
			ManualCallPoint3333 = 2,
			IOUnit3361 = 3,
			Addressable2VoltageOutputUnit3364 = 4,
			ExternalPowerSupply3366 = 5,
			AddressableSiren3377 = 6,
			AddressableSounderBase3378 = 7,
			MultiSensor4300 = 8,
			OpticalSensor4301 = 9,
			ShortCircuitIsolator4370 = 10,
			IOUnit9901 = 11,
			IOUnit9902 = 12,
			IOUnit9903 = 13,
			IOUnit9904 = 14,
			IOUnit9905 = 15,
			IOUnit9906 = 16,
			IOUnit9907 = 17,
			IOUnit9909 = 18,
			IOUnit9910 = 19,
			IOUnit9911 = 20,
			IOUnit9912 = 21,
			IOUnit9913 = 22,
			IOUnit9915 = 23,
			AddressableTwoVoltageOutputUnit4364 = 24,
			IOUnitForFanControl3361 = 25,
			AAFControlUnit9914 = 26,
			WirelessBaseStation4610 = 27,
			WirelessOpticalDetector4601 = 28,
			AddressableBeacon4380 = 29,
		}

		// Comparer that sorts EBL objects by their parent and their ID
		public class EBLObjectComparer:IComparer<EBLObject>
		{
			/// <summary>
			/// This static function assigns a score to an EBL object based on its ID. This
			/// score is later used to sort the outputs and inputs of a composite board.
			/// </summary>
			/// <param name="Ob"></param>
			/// <returns></returns>
			private uint ComputeScore(EBLObject Ob)
			{
				// Objects are ordered by a numeric score: a base value taken from the parent's
				// kind, plus the object's own Id. Lower scores come first in the SSD index order.
				EBLObject P = Ob.Parent;
				uint Score=0;

				/* First, try to define the score based on the object's ID. We
				   give a higher weight to the object's parent (if any). */
				if (P is ControlUnit)
				{
					/* Parent is CU. Then, add a value that is higher than the  
					greatest possible ID of any board or CU. */
					Score = 1000000;
				}
				else if (P is LoopUnit)
				{
					/* Parent is a loop unit, so the score should be greater
					than the score of both a loop board and a control unit (because
					of this we add 100000). Further, we make sure that the score of a
					loop unit on loop x is always less than the score of any loop 
					unit located on loop x+1. */
					Score = 100000 * (1 + ((LoopUnit)P).Parent.Id);

				}
				else if (P is EightOutputsEightInputs9908)
				{
					// Use the ID of the board to compute the score
					Score = 1000 * (1 + ((EightOutputsEightInputs9908)P).Id);
				}
				// Parents of any other kind add no base, so such objects sort by Id alone and come
				// before everything else.
				Score += Ob.Id;
				System.Diagnostics.Trace.WriteLine(string.Format("Score for {0} is {1}", Ob, Score));
				return Score;
			}

			#region IComparer<EBLObject> Members

			int IComparer<EBLObject>.Compare(EBLObject x, EBLObject y)
			{
				// Scores are recomputed on every comparison. Sorting therefore calls ComputeScore,
				// and writes a trace line, many times per list.
				uint XScore = ComputeScore(x);
				uint YScore = ComputeScore(y);
				if (XScore<YScore)
					return -1;
				else if (XScore==YScore)
					return 0;
				else
					return 1;
			}

			#endregion
		}

		// Input comparer to sort inputs
		public class InputComparer:IComparer<Input>
		{
			#region IComparer<Input> Members

			int IComparer<Input>.Compare(Input x, Input y)
			{
				// Inputs and outputs share the score rule, so both lists are ordered the same way.
				IComparer<EBLObject> C = new EBLObjectComparer();
				return C.Compare(x, y);
			}

			#endregion
		}

		// Output comparer to sort outputs
		public class OutputComparer : IComparer<Output>
		{
			#region IComparer<Output> Members

			int IComparer<Output>.Compare(Output x, Output y)
			{
				IComparer<EBLObject> C = new EBLObjectComparer();
				return C.Compare(x, y);
			}
			#endregion
		}

		// The SSD itself...
		private BRARINIA.ZENRELIA.SSD.G3.V1.SSD _SSD = new BRARINIA.ZENRELIA.SSD.G3.V1.SSD(0);

		/// <summary>
		/// Constructor. Defines the SSD as version 0 and initializes all the
		/// object lists used throughout the class.
		/// </summary>
		public SSDWriterV1()
		{
			Inputs = new List<Input>();
			Outputs = new List<Output>();
			Algorithms = new List<Algorithm>();
			AlarmPoints = new List<AlarmPoint>();
			PreAlarmPoints = new List<AlarmPoint>();
			ExternalFaults = new List<ExternalFault>();
			OutputSignalPeriods = new List<OutputSignalPeriod>();
			InternalTimeChannels = new List<InternalTimeChannel>();
			ExternalTimeChannels = new List<ExternalTimeChannel>();
			InterlockingCombinations = new List<InterlockingCombination>();
		}

		/// <summary>
		/// This methods sorts Control.InterlockingCombinaion in the correct order plus if it is asked to then reorders the Interlocking Id's.
		/// </summary>
		/// <param name="Doc">Document</param>
		/// <param name="ICC">The collection of InterlockingCombinations to use.</param>
		/// <param name="fRenumberInterlockingId">True if the InterlockingCombinations should be re-numerated.</param>
		public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
		{
			// Items are appended to the field list, so calling this twice on one writer duplicates
			// the combinations.
			InterlockingCombinations.AddRange(ICC.Items);
			// The sort order fixes the index each combination gets in Block1.Interlockings,
			// whether or not the Ids are renumbered.
			InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
			if (fRenumberInterlockingId)
			{
				ushort newIndex = 0;

				foreach (InterlockingCombination ic in InterlockingCombinations)
				{
					// The same index is written to the selected input and output. PutInput (type
					// 10) and PutOutput then refer to the combination by its sorted position.
					ic.InterlockingIndex = newIndex;

					if (ic.SelectedInput != null)
					{
						ic.SelectedInput.InterlockingIndex = newIndex;
					}

					if (ic.SelectedOutput != null)
					{
						ic.SelectedOutput.InterlockingIndex = newIndex;
					}

					// Indices run 0, 1, 2 ... in sorted order, with no gaps.
					newIndex++;
				}
			}
		}

		/// <summary>
		/// Sorts the list of external time channels, arranges them so that the
		/// IDs start at Constants.MinExternalTimeChannelId, and adds each time channel
		/// to an internal list.
		/// </summary>
		/// <param name="TCL">List of EXTERNAL time channels</param>
		public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
		{
			uint i = 0;

			// Clearing makes repeated calls replace the list rather than add to it, unlike the
			// other lists in this class.
			ExternalTimeChannels.Clear();
			// Add the external time channels to our internal list
			ExternalTimeChannels.AddRange(TCL);
			// Sort the external time channels
			ExternalTimeChannels.Sort();
			// Explicitly set the IDs of these new objects
			foreach (EBLObject O in ExternalTimeChannels)
				O.Id = BRARINIA.ZENRELIA.Constants.Instance.MinExternalTimeChannelId + i++;
		}	
	
		/// <summary>
		/// Initializes the ExternalFaults array of FTE Control Unit Document.
		/// It searches all external faults, and for all those that belong
		/// to the control unit in question, it sets the SSDIndex and adds
		/// it to the public list.
		/// </summary>
		/// <param name="Doc">FTE data</param>
		/// <param name="CU">The control unit to process</param>
		///<param name="EFS">A collection of ExternalFaults</param>
		public void InitExternalFaults(IDocument Doc, ControlUnit CU, System.Collections.Generic.List<ExternalFault> EFS)
		{
			// For each external fault in the document
			foreach (ExternalFault Ext in Doc.ExternalFaults)
			{
				// Check if it belongs to the control unit in question
				if (Ext.ParentControlUnit == CU)
				{
					// If so, add it to our list 
					EFS.Add(Ext);
				}
			}
			// SSD indices follow list position. Faults already in EFS before this call are
			// numbered too, starting at 0.
			int Index = 0;
			// Go through the external faults in our list, explicitly set the SSD indices
			foreach (ExternalFault Ext in EFS)
				Ext.SSDIndex = Index++;	
		}
		
		#region ComputeChecksum
		/// <summary>
		/// Computes a checksum based on data provided using CRC16 
		/// </summary>
		/// <param name="D">Byte array</param>
		/// <param name="StartIndex">Start index</param>
		/// <param name="Length">Length</param>
		/// <returns>16-bit crc</returns>
		public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
		{
			// The CRC covers Length bytes of D starting at StartIndex.
			ushort theChecksum = Tools.CRC16(D, StartIndex, Length);
			System.Diagnostics.Trace.WriteLine(string.Format("Computed checksum: {0}", (int)theChecksum));
			return theChecksum;
		}
		#endregion

		#region SSD Checksum I/O
		/// <summary>
		/// Sets the SSD to a given checksum
		/// </summary>
		/// <param name="theChecksum"></param>
		public void SetChecksum(ushort theChecksum)
		{
			// Block4.Checksum also holds the backup checksum set by PutBackupData. The value
			// written here replaces it.
			_SSD.Block4.Checksum = theChecksum;
			System.Diagnostics.Trace.WriteLine(string.Format("SSD Checksum set to {0}", theChecksum));
		}

		/// <summary>
		/// Finds and returns the checksum from the data in the SSD
		/// </summary>
		/// <returns></returns>
		public ushort GetChecksumFromData()
		{
			return _SSD.Block4.Checksum;
		}
		#endregion

		#region National Holidays
		/// <summary>
		/// Writes a NationalHoliday object to its correct place in the SSD
		/// </summary>
		/// <param name="N">The NationalHoliday</param>
		/// <param name="ix">The index within the NationalHolidays array</param>
		protected void PutNationalHoliday(NationalHoliday N, uint ix)
		{
			// ix must be below the length of the NationalHolidays array. WriteSSD limits the list
			// to MaxNumberOfNationalHolidays.
			_SSD.Block1.System.NationalHolidays[ix].Month = (ushort)N.Date.Month;
			_SSD.Block1.System.NationalHolidays[ix].Day = (ushort)N.Date.Day;
			if (N.Recurring)
			{
				// Recurring holidays carry only month and day; Year is left as it was.
				_SSD.Block1.System.NationalHolidays[ix].Recurring = true;
			}
			else
			{
				// Only the last two digits of the year are stored, e.g. 2031 becomes 31.
				_SSD.Block1.System.NationalHolidays[ix].Year = (ushort)(N.Date.Year%100);
			}
		}

		/// <summary>
		/// Write all National Holidays sent in the argument
		/// </summary>
		/// <param name="L">An Array of NationalHoliday</param>
		public void PutNationalHolidays(NationalHoliday[] L)
		{
			uint ix = 0;
			foreach (NationalHoliday N in L)
			{
				PutNationalHoliday(N, ix);
				ix++;
			}
		}
		#endregion

		#region Expansion Boards
		/// <summary>
		/// Expansion Board Generic
		/// </summary>
		/// <param name="D">DET 4580</param>
		/// <param name="ix">Index</param>
		protected void PutDET4580(DET4580 D, int ix)
		{
			// Board addresses are cast to ushort, and NMASTLoop is 0 for boards fitted on the
			// control unit itself.
			_SSD.Block3.ExpansionBoards[ix].Address = (ushort)D.Id;
			_SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
			// SSD board type codes used here: 1 for DET4580, 2 for RE4581, 7 for GFBP4583, 3 for
			// 9908, and 4, 5 or 6 for IO matrix boards.
			_SSD.Block3.ExpansionBoards[ix].Type = 1;
			// Each of the eight DET lines is written the same way. An unused line gets InputType
			// 0, and the rest of its fields are not touched.
			if (D.DETLines[0].LineType != eDETLineType.NotUsed)
			{
				// A line type that matches none of the cases is written as 0, the same as an
				// unused line.
				ushort LineType = 0;
				switch (D.DETLines[0].LineType)
				{
					case BRARINIA.ZENRELIA.Types.eDETLineType.ShortInput:
						LineType = 1;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.OpenInput:
						LineType = 2;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.NormalOpenInput:
						LineType = 3;
						break;
				}
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = LineType;
				// A used line needs its DETAlarmPoint; its SSDIndex must already be set by
				// PutAlarmPoints.
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmPoint = (uint)D.DETLines[0].DETAlarmPoint.SSDIndex;
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmWhenShortCircuit = D.DETLines[0].AlarmWhenShortCircuit;
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.Delayed = D.DETLines[0].DETAlarmPoint.Delayed;
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.DependentZone = D.DETLines[0].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = 0;
			}
			if (D.DETLines[1].LineType != eDETLineType.NotUsed)
			{
				ushort LineType = 0;
				switch (D.DETLines[1].LineType)
				{
					case BRARINIA.ZENRELIA.Types.eDETLineType.ShortInput:
						LineType = 1;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.OpenInput:
						LineType = 2;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.NormalOpenInput:
						LineType = 3;
						break;
				}
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = LineType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmPoint = (uint)D.DETLines[1].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmWhenShortCircuit = D.DETLines[1].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.Delayed = D.DETLines[1].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.DependentZone = D.DETLines[1].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = 0;
			}
			if (D.DETLines[2].LineType != eDETLineType.NotUsed)
			{
				ushort LineType = 0;
				switch (D.DETLines[2].LineType)
				{
					case BRARINIA.ZENRELIA.Types.eDETLineType.ShortInput:
						LineType = 1;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.OpenInput:
						LineType = 2;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.NormalOpenInput:
						LineType = 3;
						break;
				}
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = LineType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmPoint = (uint)D.DETLines[2].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmWhenShortCircuit = D.DETLines[2].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.Delayed = D.DETLines[2].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.DependentZone = D.DETLines[2].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = 0;
			}
			if (D.DETLines[3].LineType != eDETLineType.NotUsed)
			{
				ushort LineType = 0;
				switch (D.DETLines[3].LineType)
				{
					case BRARINIA.ZENRELIA.Types.eDETLineType.ShortInput:
						LineType = 1;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.OpenInput:
						LineType = 2;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.NormalOpenInput:
						LineType = 3;
						break;
				}
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = LineType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmPoint = (uint)D.DETLines[3].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmWhenShortCircuit = D.DETLines[3].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.Delayed = D.DETLines[3].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.DependentZone = D.DETLines[3].DETAlarmPoint.DependentZone;

			}
			else
			{
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = 0;
			}
			if (D.DETLines[4].LineType != eDETLineType.NotUsed)
			{
				ushort LineType = 0;
				switch (D.DETLines[4].LineType)
				{
					case BRARINIA.ZENRELIA.Types.eDETLineType.ShortInput:
						LineType = 1;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.OpenInput:
						LineType = 2;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.NormalOpenInput:
						LineType = 3;
						break;
				}
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = LineType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmPoint = (uint)D.DETLines[4].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmWhenShortCircuit = D.DETLines[4].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.Delayed = D.DETLines[4].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.DependentZone = D.DETLines[4].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = 0;
			}
			if (D.DETLines[5].LineType != eDETLineType.NotUsed)
			{
				ushort LineType = 0;
				switch (D.DETLines[5].LineType)
				{
					case BRARINIA.ZENRELIA.Types.eDETLineType.ShortInput:
						LineType = 1;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.OpenInput:
						LineType = 2;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.NormalOpenInput:
						LineType = 3;
						break;
				}
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = LineType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmPoint = (uint)D.DETLines[5].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmWhenShortCircuit = D.DETLines[5].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.Delayed = D.DETLines[5].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.DependentZone = D.DETLines[5].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = 0;
			}
			if (D.DETLines[6].LineType != eDETLineType.NotUsed)
			{
				ushort LineType = 0;
				switch (D.DETLines[6].LineType)
				{
					case BRARINIA.ZENRELIA.Types.eDETLineType.ShortInput:
						LineType = 1;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.OpenInput:
						LineType = 2;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.NormalOpenInput:
						LineType = 3;
						break;
				}
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = LineType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmPoint = (uint)D.DETLines[6].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmWhenShortCircuit = D.DETLines[6].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.Delayed = D.DETLines[6].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.DependentZone = D.DETLines[6].DETAlarmPoint.DependentZone;
			}
			else
			{
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = 0;
			}
			if (D.DETLines[7].LineType != eDETLineType.NotUsed)
			{
				ushort LineType = 0;
				switch (D.DETLines[7].LineType)
				{
					case BRARINIA.ZENRELIA.Types.eDETLineType.ShortInput:
						LineType = 1;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.OpenInput:
						LineType = 2;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.NormalOpenInput:
						LineType = 3;
						break;
				}
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = LineType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmPoint = (uint)D.DETLines[7].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmWhenShortCircuit = D.DETLines[7].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.Delayed = D.DETLines[7].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.DependentZone = D.DETLines[7].DETAlarmPoint.DependentZone;
			}
			else
			{
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = 0;
			}
		}

		/// <summary>
		/// Expansion Board RE4581
		/// </summary>
		/// <param name="R">RE 4581</param>
		/// <param name="ix">Index</param>
		protected void PutRE4581(RE4581 R, int ix)
		{
			_SSD.Block3.ExpansionBoards[ix].Address = (ushort)R.Id;
			_SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
			_SSD.Block3.ExpansionBoards[ix].Type = 2;
			// Exactly eight outputs are read, so R.Outputs must hold at least eight entries with
			// SSD indices already assigned.
			for (int i = 0; i < 8; i++)
				_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
		}

		/// <summary>
		/// Expansion Board GFBP4583
		/// </summary>
		/// <param name="R">GFBP 4583</param>
		/// <param name="ix">Index</param>
		protected void PutGFBP4583(GFBP4583 R, int ix)
		{
			_SSD.Block3.ExpansionBoards[ix].Address = (ushort)R.Id;
			_SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
			_SSD.Block3.ExpansionBoards[ix].Type = 7;
			// Fixed slots: inputs 0 to 4 and outputs 0 to 2. Output 2 goes to the relay field.
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input1 = (ushort)R.Inputs[0].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input2 = (ushort)R.Inputs[1].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input3 = (ushort)R.Inputs[2].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input4 = (ushort)R.Inputs[3].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input5 = (ushort)R.Inputs[4].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (ushort)R.Outputs[0].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (ushort)R.Outputs[1].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.RelayOutput = (ushort)R.Outputs[2].SSDIndex;
		}

		/// <summary>
		/// Expansion Board IOUnit 9908
		/// </summary>
		/// <param name="E"></param>
		/// <param name="ix">Index</param>
		protected void Put9908(EightOutputsEightInputs9908 E, int ix)
		{
			_SSD.Block3.ExpansionBoards[ix].Address = (ushort)E.Id;
			_SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
			_SSD.Block3.ExpansionBoards[ix].Type = 3;
			// Outputs 0 to 7 and inputs 0 to 7 are read, so the 9908 must expose eight of each.
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output1 = (ushort)E.Outputs[0].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output2 = (ushort)E.Outputs[1].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output3 = (ushort)E.Outputs[2].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output4 = (ushort)E.Outputs[3].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output5 = (ushort)E.Outputs[4].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output6 = (ushort)E.Outputs[5].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output7 = (ushort)E.Outputs[6].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output8 = (ushort)E.Outputs[7].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input1 = (ushort)E.Inputs[0].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input2 = (ushort)E.Inputs[1].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input3 = (ushort)E.Inputs[2].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input4 = (ushort)E.Inputs[3].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input5 = (ushort)E.Inputs[4].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input6 = (ushort)E.Inputs[5].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input7 = (ushort)E.Inputs[6].SSDIndex;
			_SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input8 = (ushort)E.Inputs[7].SSDIndex;
		}
		
		/// <summary>
		/// Calling this method will iterate all the expansion boards in the control unit and call the corresponding functions.
		/// </summary>
		/// <param name="Boards">A collection of ExpansionBoards</param>
		public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards)
		{
			// ix advances only for recognised board types, so other boards leave no gap in the
			// array.
			int ix = 0;
			foreach (ExpansionBoard E in Boards)
			{
				// Routine depends on exact type of board
				if (E is DET4580)
					PutDET4580(E as DET4580, ix++);
				else if (E is RE4581)
					PutRE4581(E as RE4581, ix++);
				else if (E is GFBP4583)
					PutGFBP4583(E as GFBP4583, ix++);
			}
		}

        /// <summary>
        /// Calling this method will iterate all the IOMatrixBoards in a control unit and and call the corresponding functions.
        /// </summary>
        /// <param name="CU">The Control unit</param>
        public void PutIOMatrixBoards(ControlUnit CU)
        {
            // IO matrix boards are placed after the expansion board slots. Their slot index starts
            // at the board count; with 3 expansion boards the first matrix board lands in slot 3.
            int Index = CU.ExpansionBoards.Count;
            foreach (Loop L in CU.Loops)
            {
                foreach (IOMatrixBoard b in L.IOMatrixBoards)
                {
                    PutIOMatrixBoard(b, Index++);
                }
            }
        }

        public void PutIOMatrixBoard(IOMatrixBoard B, int Index)
        {
            // Unlike expansion boards, matrix boards record their parent loop Id in NMASTLoop.
            _SSD.Block3.ExpansionBoards[Index].Type = IOMatrixBoardTypeToSSDType(B); 
            _SSD.Block3.ExpansionBoards[Index].Address = (ushort)B.Id;
            _SSD.Block3.ExpansionBoards[Index].NMASTLoop = (ushort)B.Parent.Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric IOMatrixBoardGeneric = (IOMatrixBoardGeneric)B.Device;
                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < IOMatrixBoardGeneric.Outputs.Count; i++)
                {
                    // The slot is chosen by the output's Id, not by its list position, so Ids must
                    // lie within the Outputs array.
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Outputs[IOMatrixBoardGeneric.Outputs[i].Id] =
                        (ushort)(IOMatrixBoardGeneric.Outputs[i].SSDIndex);
                }
                for (int i = 0; i < IOMatrixBoardGeneric.Inputs.Count; i++)
                {
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Inputs[IOMatrixBoardGeneric.Inputs[i].Id] =
                        (ushort)(IOMatrixBoardGeneric.Inputs[i].SSDIndex);
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl IOMatrixBoardFC = (IOMatrixBoardFanControl)B.Device;
                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < IOMatrixBoardFC.FanControls.Count; i++)
                {
                    // Fans are also placed by Id. The stored value is the system-wide fan control
                    // Id, not an SSD index.
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.Fans[IOMatrixBoardFC.FanControls[i].Id] =
                        IOMatrixBoardFC.FanControls[i].GlobalFanControlId;
                }
            }
            else
            {
                // Any board type other than generic or fan control is treated as zone control.
                IOMatrixBoardZoneControl IOMatrixBoardZC = (IOMatrixBoardZoneControl)B.Device;
                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // All 16 zone entries are always written, so Zones must hold at least 16 items.
                for (int i = 0; i < 16; i++)
                {
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)IOMatrixBoardZC.Zones[i];
                }
            }
        }

        private ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if(B.BoardType == IOMatrixBoard.eBoardType.Generic)
                return 4;
            else if(B.BoardType == IOMatrixBoard.eBoardType.FanControl)
                return 5;
            // Zone control, and any unlisted board type, maps to 6.
            return 6;
        }
		#endregion

		/// <summary>
		/// Call this method to set the control unit type to CU
		/// </summary>
		/// <param name="CU">A specific control unit</param>
		/// <param name="Type">0 generic, 1 type C, 2 type S, 3 type R, 4 type M</param>
		public void SetControlUnitType(uint CU, int Type)
		{
			// The type is truncated to a byte.
			_SSD.Block1.System.ControlUnits[CU] = (byte)Type;
		}

		#region Alarm Points
		/// <summary>
		/// Write an alarm point to its correct position in the SSD. The first alarm points are located
		/// in Block 2, the remaining ones are written to Block 3 of the SSD. 
		/// </summary>
		/// <param name="theAlarmPoint">The alarm point to write</param>
		/// <param name="ix">Index of the alarm point</param>
		/// <param name="theStringConverter"></param>
		protected void PutAlarmPoint(AlarmPoint theAlarmPoint, uint ix, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			// Alarm points fill Block2 first and then continue in Block3. With a Block2 length of
			// N, index N goes to Block3[0] and N+1 to Block3[1].
			int P1Size = _SSD.Block2.AlarmPoints.Length;
			if (ix < P1Size)
				PutAlarmPointInBlock(ref _SSD.Block2.AlarmPoints[ix], theAlarmPoint, theStringConverter);
			else
				PutAlarmPointInBlock(ref _SSD.Block3.AlarmPoints[ix-P1Size], theAlarmPoint, theStringConverter);
		}

		/// <summary>
		/// Write an alarm point to a specified SSD alarm point
		/// </summary>
		/// <param name="SSDAP">Alarm point to edit (on SSD level)</param>
		/// <param name="theAlarmPoint">Alarm point to write</param>
		/// <param name="theStringConverter">String converter used when writing text fields</param>
		private void PutAlarmPointInBlock(ref BRARINIA.ZENRELIA.SSD.G3.V1.AlarmPoint SSDAP, AlarmPoint theAlarmPoint, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			SSDAP.Address = theAlarmPoint.Address;
			SSDAP.Zone = theAlarmPoint.Zone;
			SSDAP.Dependent = theAlarmPoint.Dependent;
			SSDAP.Delayed = theAlarmPoint.Delayed;
			SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
			SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
			// A missing time channel is written as 0.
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

			// The text is padded with blanks to MaxControlUnitStringLength before it is converted.
			PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
		}
	
		/// <summary>
		/// Wites a list of alarm points (and a list of pre-alarm points). This also initializes the SSDIndex of each alarm point
		/// before writing.
		/// </summary>
		/// <param name="APS">Alarm point list</param>
		/// <param name="PreAPS">Preliminary alarm point list</param>
		/// <param name="theStringConverter"></param>
		public void PutAlarmPoints(List<AlarmPoint> APS, List<AlarmPoint> PreAPS, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			// Keep track of index
			uint ix = 0;

			// This sorts the field list, which the pre-alarm lookup below searches. APS is written
			// in the order it is passed.
			AlarmPoints.Sort();

			// Go through the alarm points and actually write them to SSD
			foreach (AlarmPoint A in APS)
			{
				// The SSDIndex is set as each alarm point is written. Inputs, loop units and
				// boards read it later, so this must run before them.
				A.SSDIndex = (int)ix;
				PutAlarmPoint(A, ix, theStringConverter);
				ix++;
			}
			// Pre-Alarm points always have a relative (real) alarm point on same zone 
			foreach (AlarmPoint P in PreAPS)
			{
				AlarmPoint AP = null;
				foreach (AlarmPoint A in AlarmPoints)
				{
					// A pre-alarm point takes the SSD index of the alarm point with the same zone
					// and address. If no match is found, its SSDIndex is left unchanged.
					if (P.Zone == A.Zone && P.Address == A.Address)
					{
						AP = A;
						break;
					}
				}
				if (AP != null)
					P.SSDIndex = AP.SSDIndex;
			}
		}
		#endregion
		
		#region External Faults
		/// <summary>
		/// Write an external fault to its correct place in the SSD (see official docs as to where
		/// it should go).
		/// </summary>
		/// <param name="theExternalFault">External fault object</param>
		/// <param name="ix">Index</param>
		/// <param name="theStringConverter">String converter used when writing text fields</param>
		public void PutExternalFault(ExternalFault theExternalFault, uint ix, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			// The fault number is the SSDIndex from InitExternalFaults, truncated to a byte.
			_SSD.Block1.ExternalFaults[ix].FaultNumber = (byte)theExternalFault.SSDIndex;
			PutString(theStringConverter, theExternalFault.Text, ref _SSD.Block1.ExternalFaults[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
		}

		/// <summary>
		/// Write a list of external faults
		/// </summary>
		/// <param name="ExternalFaults">List of external faults to write</param>
		///<param name="theStringConverter">String converter used when writing text fields</param>
		public void PutExternalFaults(List<ExternalFault> ExternalFaults, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			// Keep track of index in target
			uint ix = 0;
			// Iterate LIST
			foreach (ExternalFault Ext in ExternalFaults)
			{
				PutExternalFault(Ext, ix, theStringConverter);
				ix++;
			}
		}
		#endregion
		
		#region Inputs
		/// <summary>
		/// Write an input to its correct place in the SSD (see official docs as to where it
		/// should go).
		/// </summary>
		/// <param name="theInput">Input object</param>
		/// <param name="ix">Index</param>
		public void PutInput(Input theInput, uint ix)
		{
			// The SSD type comes from the input type's SSDValue, not from its Id.
			_SSD.Block1.Inputs[ix].Type = (ushort) theInput.Type.SSDValue;
			_SSD.Block1.Inputs[ix].Activation = theInput.Activation;
			if (theInput is SupervisedInput)
				_SSD.Block1.Inputs[ix].Supervised = ((SupervisedInput)theInput).Supervised;
			// For these types, Parameter1 holds the SSD index of the trigger, or 0 when there is
			// no trigger.
			if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType || theInput.Type.Id == 9 || theInput.Type.Id == 28)
			{
				if (theInput.Trigger != null)
					_SSD.Block1.Inputs[ix].Parameter1 = (ushort)theInput.Trigger.SSDIndex; 
				else
					_SSD.Block1.Inputs[ix].Parameter1 = 0;
			}
			else if (theInput.Type.Id == 10)
				_SSD.Block1.Inputs[ix].Parameter1 = (ushort)theInput.InterlockingIndex;
			else if (theInput.Type.Id == 6)
				_SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
			else if (theInput.Type.Id == 19)
			{
				// Type 19 expects a TriggerActivateOutput whose selected output sits on a loop
				// unit.
				TriggerActivateOutput T = theInput.Trigger as TriggerActivateOutput;
				// Find the loop unit that the selected output belongs to
				LoopUnit LU = T.SelectedOutput.Parent as LoopUnit;
				_SSD.Block1.Inputs[ix].Parameter0 = (ushort)T.SelectedOutput.Id;
				// Do actually set the values!
				_SSD.Block1.Inputs[ix].Parameter1 = (ushort)(
					LU.Id										//Bit 0 .. 7 Address of Output unit
					| (LU.Parent.Id << 8)					//NMAST loop
					| (LU.ParentControlUnit.Id << 10));	//Control Unit to which the loop is related to
			}
		}

		/// <summary>
		/// Write a list of inputs.
		/// </summary>
		/// <param name="Inputs">List of inputs</param>
		public void PutInputs(List<Input> Inputs)
		{
			// Running index
			uint ix = 0;
			// Go through the LIST
			foreach (Input I in Inputs)
			{
				PutInput(I, ix);
				ix++;
			}
		}
		#endregion

		#region Output Signal Periods
		/// <summary>
		/// Write an output signal period to its correct SSD place.
		/// </summary>
		/// <param name="theOutputSignalPeriod">OSP to write</param>
		/// <param name="ix">Index</param>
		public void PutOutputSignalPeriod(OutputSignalPeriod theOutputSignalPeriod, uint ix)
		{
			// All four timing values are truncated to a byte each.
			_SSD.Block1.OutputSignalPeriods[ix].DelayTime = (byte)theOutputSignalPeriod.DelayTime;
			_SSD.Block1.OutputSignalPeriods[ix].PulseWidth = (byte)theOutputSignalPeriod.PulseLength;
			_SSD.Block1.OutputSignalPeriods[ix].RepeatTime = (byte)theOutputSignalPeriod.PulseOff;
			_SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = (byte)theOutputSignalPeriod.DeActivation;
		}

		/// <summary>
		/// Write a list of OutputSignalPeriods to their correct place in SSD.
		/// </summary>
		/// <param name="OSPS">List of OSP to write</param>
		public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS)
		{
			// Running index
			uint ix = 0;

			foreach (OutputSignalPeriod O in OSPS)
			{
				// The SSDIndex is assigned here. PutOutputs reads it, so this must run first.
				O.SSDIndex = (int)ix;
				PutOutputSignalPeriod(O, ix);
				ix++;
			}
		}
		#endregion
		
		#region Outputs
		/// <summary>
		/// Write an output to its correct place in the SSD (see official docs as to where  
		/// it should go). Note that we do not write the Control Expression at this 
		/// stage.
		/// </summary>
		/// <param name="theOutput">Output to write</param>
		/// <param name="ix">Index</param>
		/// <param name="ControlExpressionIndex">Control expression</param>
		public void PutOutput(Output theOutput, uint ix, int ControlExpressionIndex)
		{
			// Alwayes add one
			_SSD.Block1.Outputs[ix].Type = theOutput.Type+1;
			// Control expression index offset
			_SSD.Block1.Outputs[ix].ControlExpression = (uint)ControlExpressionIndex;
			// This is the index set by ArrangeInterlockingCombinations when renumbering is
			// requested.
			_SSD.Block1.Outputs[ix].InterlockingIndex = (uint)theOutput.InterlockingIndex;
			// The stored period is one-based: SSDIndex 0 is written as 1.
			_SSD.Block1.Outputs[ix].OutputSignalPeriod = (uint)(theOutput.SignalPeriod.SSDIndex + 1);
			_SSD.Block1.Outputs[ix].Supervised = theOutput.IsSupervised();
			_SSD.Block1.Outputs[ix].VoltageOutput = (theOutput is BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput);
			_SSD.Block1.Outputs[ix].Activation = theOutput.Activation;  
		}

		/// <summary>
		/// Write out a control expression to the specified index in the 
		/// Control Expr. array.
		/// </summary>
		/// <param name="theControlExpression">Control expression</param>
		/// <param name="TimeChannels">List of time channels</param>
		/// <param name="ix">Index</param>
		/// <returns>Number of bytes written</returns>
		public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, uint ix)
		{
			// We are going to modify the expression, so we need
			// to copy it first...
			string TheExpression = theControlExpression;
			// Here, we replace all the dictionary expressions (time channel
			// objects with the actual ID values)
			foreach (EBLObject Ob in TimeChannels)
				TheExpression = TheExpression.Replace("'"+Ob+"'", Ob.Id.ToString());
			Parser p = new Parser();
			// The expression is turned into reverse Polish order, and each token becomes one
			// ControlExpressions record.
			List<Identifier> RP = p.InfixToReversePolish(TheExpression);
			// Write out all tokens in the expression...
			uint start=ix;
			for (int i = 0; i < RP.Count; i++)
			{
				Identifier ID = RP[i] as Identifier;
				// An operator that does not directly follow an operand gets a record of its own.
				if (ID.IsOperator)
				{
					if (ID.IdentifierString == "&")
						_SSD.Block3.ControlExpressions[ix].Operator = 1;
					else if (ID.IdentifierString == "|")
						_SSD.Block3.ControlExpressions[ix].Operator = 2;
					else if (ID.IdentifierString == "!")
						_SSD.Block3.ControlExpressions[ix].Operator = 3;						
				}
				else
				{
					// The identifier code is truncated to a byte.
					_SSD.Block3.ControlExpressions[ix].Identifier = (byte)ID.SSDConstant;
					// Check if next id is the operator and whether we have parameters
					if (i + 1 < RP.Count)
					{
						Identifier NextOp = RP[i + 1] as Identifier;
						if (NextOp.IdentifierString == "&")
						{
							_SSD.Block3.ControlExpressions[ix].Operator = 1;
							i++;
						}
						else if (NextOp.IdentifierString == "|")
						{
							_SSD.Block3.ControlExpressions[ix].Operator = 2;
							i++;
						}
						else if (NextOp.IdentifierString == "!")
						{
							_SSD.Block3.ControlExpressions[ix].Operator = 3;
							i++;
						}
					}
					// If we do, we write them out to the corresponding parameter
					// fields.
					if (ID.NumberOfParameters > 0)
						_SSD.Block3.ControlExpressions[ix].Parameter0 = ushort.Parse(ID.Parameters[0]);
					if (ID.NumberOfParameters > 1)
						_SSD.Block3.ControlExpressions[ix].Parameter1 = ushort.Parse(ID.Parameters[1]);
					if (ID.NumberOfParameters > 2)
						_SSD.Block3.ControlExpressions[ix].Parameter2 = ushort.Parse(ID.Parameters[2]);
					if (ID.NumberOfParameters > 3)
						_SSD.Block3.ControlExpressions[ix].Parameter3 = byte.Parse(ID.Parameters[3]);
					if (ID.NumberOfParameters > 4)
						_SSD.Block3.ControlExpressions[ix].Parameter4 = byte.Parse(ID.Parameters[4]);
				}
				ix++;
			}
			// Return size we had to fill in
			return (ix-start+1);
		}

		/// <summary>
		/// Write a list of Output objects to their correct place in the FSS
		/// </summary>
		/// <param name="Outputs">List of output objects</param>
		///<param name="TimeChannels">List of time channel objects</param>
		public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels)
		{
			// Index used to keep track of where individual control expressions should go
			uint restIndex = 0;
			// Keep track of number of control expressions created
			int count = 1;
			// Keep track of index in the outputs array
			uint ix = 0;

			// Write out all the outputs....
			foreach (Output O in Outputs)
			{
				if (!O.HasControlExpression)
				{
					// An empty expression takes no ControlExpressions records.
					PutOutput(O, ix, 0);
				}
				else
				{
					PutOutput(O, ix, count++);
					// The next expression starts where the previous one's returned size ends.
					restIndex += PutControlExpression(O.ControlExpression, TimeChannels, restIndex);
				}
				ix++;
			}
		}
		#endregion
		
		#region Algorithms

		#region Smoke
		/// <summary>
		/// Write a smoke algorithm to the correct position in the SSD.
		/// </summary>
		/// <param name="theAlgorithm">Smoke algorithm</param>
		/// <param name="theStringConverter">String converter</param>	
		/// <param name="i">Index</param>
		public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, UnicodeCharacterTable.StringConverter theStringConverter, int i)
		{
			// SSD algorithm type codes: 1 smoke, 2 fixed, 3 diff-fixed, 4 combined decision.
			_SSD.Block1.System.Algorithms[i].Type = 1;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
		}

		#endregion
		
		#region Fixed
		/// <summary>
		/// Write a fixed algorithm to the correct position in the SSD.
		/// </summary>
		/// <param name="theAlgorithm">Fixed algorithm</param>
		/// <param name="theStringConverter">String converter</param>
		/// <param name="i">Index</param>
		public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, UnicodeCharacterTable.StringConverter theStringConverter, int i)
		{
			_SSD.Block1.System.Algorithms[i].Type = 2;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
		}
		#endregion
			
		#region DiffFixed
		/// <summary>
		/// Write a difffixed algorithm to the correct position in the SSD.
		/// </summary>
		/// <param name="theAlgorithm">DiffFixed algorithm</param>
		/// <param name="theStringConverter">String converter</param>
		/// <param name="i">Index</param>
		public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, UnicodeCharacterTable.StringConverter theStringConverter, int i)
		{
			_SSD.Block1.System.Algorithms[i].Type = 3;
			_SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
			_SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
			_SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
			_SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown; 
			_SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
		}
		#endregion
		
		#region Combined Decision
		/// <summary>
		/// Write a combined decision algorithm to the correct position in the SSD.
		/// </summary>
		/// <param name="theAlgorithm">CombinedDecision algorithm</param>
		/// <param name="theStringConverter">String converter</param>
		/// <param name="i">Index</param>
		public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, UnicodeCharacterTable.StringConverter theStringConverter, int i)
		{
			_SSD.Block1.System.Algorithms[i].Type = 4;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
			_SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
		}
		#endregion

		/// <summary>
		/// Write a list of algorithms to their correct place in the SSD
		/// </summary>
		/// <param name="Algorithms">List of algorithm objects</param>
		/// <param name="theStringConverter">String converter used when setting alarm points (converting strings to data)</param>
		public void PutAlgorithms(List<Algorithm> Algorithms, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			int i = 0;  // Keep track of which algorithm we are writing...
			foreach (Algorithm A in Algorithms)
			{
				// Check to see which kind of algorithm we are dealing with
				SmokeAlgorithm S = A as SmokeAlgorithm;
				FixedAlgorithm F = A as FixedAlgorithm;
				DiffFixedAlgorithm DF = A as DiffFixedAlgorithm;
				CombinedDecisionAlgorithm CD = A as CombinedDecisionAlgorithm;
				// Write out all the data.
				if (S != null)
					PutSmokeAlgorithm(S, theStringConverter, i);
				else if (F != null)
					PutFixedAlgorithm(F, theStringConverter, i);
				else if (DF != null)
					PutDiffFixedAlgorithm(DF, theStringConverter, i);
				else if (CD != null)
					PutCombinedDecisionAlgorithm(CD, theStringConverter, i);
				// Abbreviations are blank-padded to 6 characters. This is written for every
				// algorithm, including types that match no case above.
				PutString(theStringConverter, A.Abbreviation, ref _SSD.Block1.System.Algorithms[i].Abbreviation, 6, true);
				i++;
			}
		}
		#endregion Algorithms

		#region TimeChannels

		/// <summary>
		/// Write out a day 
		/// </summary>
		/// <param name="Intervals"></param>
		/// <param name="T"></param>
		/// <param name="D"></param>
		public void PutTimeChannelDay(List<Interval> Intervals, int T, int D)
		{
			// Each interval takes one slot in that day's arrays, so the count must not exceed the
			// array length.
			for (int i = 0; i < Intervals.Count; i++)
			{
				Interval I = Intervals[i];
				// Interval bounds count 5-minute steps from midnight. F = 99 gives 495 minutes,
				// which is 08:15.
				_SSD.Block1.System.TimeChannels[T].Day[D].HourOn[i] = (byte)(I.F * 5 / 60);
				_SSD.Block1.System.TimeChannels[T].Day[D].MinuteOn[i] = (byte)(I.F * 5 % 60);
				_SSD.Block1.System.TimeChannels[T].Day[D].HourOff[i] = (byte)(I.T * 5 / 60);
				_SSD.Block1.System.TimeChannels[T].Day[D].MinuteOff[i] = (byte)(I.T * 5 % 60);
			}
		}

		/// <summary>
		/// Write time channel
		/// </summary>
		/// <param name="T">Internal time channel</param>
		/// <param name="i">index</param>
		public void PutTimeChannel(InternalTimeChannel T, int i)
		{
			// Day slots 0 to 6 run Monday to Sunday, and slot 7 holds national holidays.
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
		/// Write time channels
		/// </summary>
		/// <param name="InternalTimeChannels">Internal time channel list</param>
		public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels)
		{
			int i = 0;

			foreach (InternalTimeChannel T in InternalTimeChannels)
			{
				// Null entries are skipped without taking a slot, so later channels move up.
				if (T != null)
					PutTimeChannel(T, i++);
			}
		}
		#endregion TimeChannels

		#region Loop and loop units
		/// <summary>
		/// Write loop unit (from MCP3333)
		/// </summary>
		/// <param name="LU">MCP3333</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void PutMCP3333(BRARINIA.ZENRELIA.Data.Units.MCP3333 LU, int i, int LUIndex)
		{
			// Loop units are stored by their address (Id), not by their position in the list.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.ManualCallPoint3333;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
		
		/// <summary>
		/// Write Loop Unit (from ZI 12821)
		/// </summary>
		/// <param name="theZI1">ZI1 2821</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void PutZI12821(ZI12821 theZI1, int i, int LUIndex)
		{
			// A 2821 in a loop stops SSD creation with an exception.
			throw(new ApplicationException("Creating SSD: 2821 is not supported."));
		}
		
		/// <summary>
		/// Write loop unit.(from OPT 4301)
		/// </summary>
		/// <param name="LU">LoopUnit OPT4301</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void PutOPT4301(OPT4301 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.OpticalSensor4301;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
			// Algorithm references are written as the algorithms' Ids, which must not be null.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
		}

		/// <summary>
		/// Write data from AMD4300
		/// </summary>
		/// <param name="LU">Loop unit, AMD4300</param>
		/// <param name="i">Index</param>
		public void PutAMD4300(AMD4300 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.MultiSensor4300;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (uint)(ushort)LU.SmokeAlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (uint)(ushort)LU.SmokeAlgorithmData.RegularAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (uint)(ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (uint)(ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
			
			// Only functionality 0 has a heat alarm point. Functionalities 0 and 1 both carry heat
			// algorithms.
			if (LU.Functionality == 0)
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (uint)(ushort)LU.HeatAlarmPoint.SSDIndex;

			if (LU.Functionality == 0 || LU.Functionality == 1)
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (uint)(ushort)LU.HeatAlgorithmData.RegularAlgorithm.Id;
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (uint)(ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.Id;
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (uint)(ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
			}
		}

		/// <summary>
		/// Write data from AHD3308 to SSDWriter place
		/// </summary>
		/// <param name="LU">Loop Unit, AHD3308</param>
		/// <param name="i">Index</param>
		public void PutAHD3308(BRARINIA.ZENRELIA.Data.Units.AHD3308 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.HeatSensor3308;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (uint)(ushort) LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
		}

		/// <summary>
		/// Writes AA Facility Control IO Unit to the SSD File. It's called after the Loops array has been initialized.
		/// </summary>
		/// <param name="LU">Loop Unit, alarm acknowledge facility control</param>
		/// <param name="i">Index</param>
		private void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.AAFControlUnit9914;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte)(LU.ZoneAddresses[0].Address);
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte)(LU.ZoneAddresses[1].Address);
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte)(LU.ZoneAddresses[2].Address);
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte)(LU.ZoneAddresses[3].Address);
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte)(LU.ZoneAddresses[4].Address);
		}


		/// <summary>
		/// Write data from EPS3366
		/// </summary>
		/// <param name="LU">Loop unit, EPS3366</param>
		/// <param name="i">Index</param>
		public void PutEPS3366(EPS3366 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.ExternalPowerSupply3366;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
		}

		/// <summary>
		/// Write data from MIO3361
		/// </summary>
		/// <param name="LU">Loop Unit, MIO3361</param>
		/// <param name="i">Index</param>
		public void PutMIO3361(MIO3361 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit3361;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
			// For alarm-point inputs other than type 16, the input's own index is stored. For type
			// 16 the trigger's alarm point index is stored, and the flag marks the value as not an
			// input.
			if (LU.Inputs[0].IsAlarmPointType)
			{
				if (LU.Inputs[0].Type.Id != 16)
				{
					_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
					_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
				}
				else
				{
					_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
					_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
				}
			}
			else
			{
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
			}
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
		}

		/// <summary>
		/// Write data from MIO3361ForFanControl
		/// </summary>
		/// <param name="LU">Loop Unit, MIO3361ForFanControl</param>
		/// <param name="i">Index</param>
		public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnitForFanControl3361;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			// Without a fan control, FanNumber is left as it was.
			if (LU.FanControl != null)
				_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = (ushort)LU.FanControl.GlobalFanControlId;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
		}

		/// <summary>
		/// Write data from SU2_3364
		/// </summary>
		/// <param name="LU">Loop Unit, SU2_3364</param>
		/// <param name="i">Index</param>
		public void PutSU2_3364(SU23364 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.Addressable2VoltageOutputUnit3364;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
		}

		/// <summary>
		/// Write data from ASI3377
		/// </summary>
		/// <param name="LU">Loop Unit, ASI3377</param>
		/// <param name="i">Index</param>
		public void PutASI3377(ASI3377 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.AddressableSiren3377;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			// Both sound devices use the same three-priority layout: high, medium, low.
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)((SounderOrSiren)LU).HighPriorityOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)((SounderOrSiren)LU).MediumPriorityOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)((SounderOrSiren)LU).LowPriorityOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
		}

		/// <summary>
		/// Write data from ASB3378
		/// </summary>
		/// <param name="LU">Loop Unit, ASB3378</param>
		/// <param name="i">Index</param>
		public void PutASB3378(ASB3378 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.AddressableSounderBase3378;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)((SounderOrSiren)LU).HighPriorityOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)((SounderOrSiren)LU).MediumPriorityOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)((SounderOrSiren)LU).LowPriorityOutput.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
		}

		/// <summary>
		/// Write data from WirelessBaseStation
		/// </summary>
		/// <param name="LU">Loop Unit, WirelessBaseStation</param>
		/// <param name="i">Index</param>
		public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.WirelessBaseStation4610;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;	// Not used.
		}

		/// <summary>
		/// Write data from WirelessSmokeDetector
		/// </summary>
		/// <param name="LU">Loop Unit, WirelessSmokeDetector</param>
		/// <param name="i">Index</param>
		public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.WirelessOpticalDetector4601;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}

		/// <summary>
		/// Write data from AddressableBeacon4380
		/// </summary>
		/// <param name="LU">Loop Unit, Beacon 4380</param>
		/// <param name="i">Index</param>
		public void PutAddressableBeacon4380(AddressableBeacon4380 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.AddressableBeacon4380;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
		}

		/// <summary>
		/// Write data from SCI4370
		/// </summary>
		/// <param name="LU">Loop Unit, SCI4370</param>
		/// <param name="i">Index</param>
		public void PutSCI4370(SCI4370 LU, int i)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.ShortCircuitIsolator4370;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
		}

		/// <summary>
		/// Write data from 9901
		/// </summary>
		/// <param name="LU">Loop Unit, 9901</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9901(TwoOutputs9901 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9901;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9901.Output1 = (ushort)LU.Outputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9901.Output2 = (ushort)LU.Outputs[1].SSDIndex;
		}

		/// <summary>
		/// Write data from 9902
		/// </summary>
		/// <param name="LU">Loop Unit, 9902</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9902(TwoInputs9902 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9902;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9902.Input1 = (ushort)LU.Inputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9902.Input2 = (ushort)LU.Inputs[1].SSDIndex;
		}

		/// <summary>
		/// Write data from 9903
		/// </summary>
		/// <param name="LU">Loop Unit, 9903</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9903(ZoneInterface9903 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9903;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9903.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}

		/// <summary>
		/// Write data from 9904
		/// </summary>
		/// <param name="LU">Loop Unit, 9904</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9904(TwoOutputsTwoInputs9904 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9904;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9904.Output1 = (ushort)LU.Outputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9904.Output2 = (ushort)LU.Outputs[1].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9904.Input1 = (ushort)LU.Inputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9904.Input2 = (ushort)LU.Inputs[1].SSDIndex;
		}

		/// <summary>
		/// Write data from 9905
		/// </summary>
		/// <param name="LU">Loop Unit, 9905</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9905(ZoneInterfaceFor4Zones9905 LU, int i, int LUIndex)
		{
			AlarmPoint[] Points = LU.GetAlarmPoints();
			// A 9905 takes four consecutive addresses, one per zone. With Id 254 only 254 and 255
			// are written, because the table holds 256 units per loop.
			for (int ix = 0; ix < 4; ix++)
			{
				// Make sure that we don't write beyond array bounds
				if (LU.Id + ix < 256)
				{
					_SSD.Block1.Loops[i].LoopUnits[LU.Id + ix].Type = (ushort)eLoopUnitSSDTypes.IOUnit9905;
					_SSD.Block1.Loops[i].LoopUnits[LU.Id + ix].Address = (ushort)(LU.Id + ix);
					_SSD.Block1.Loops[i].LoopUnits[LU.Id + ix].LoopUnitUnion.IOUnit9905.AlarmPoint = (ushort)Points[ix].SSDIndex;
				}
			}
		}

		/// <summary>
		/// Write data from 9906
		/// </summary>
		/// <param name="LU">Loop Unit, 9906</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9906(AlarmDeviceUnit9906 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9906;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9906.Output1 = (ushort)LU.Outputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9906.Output2 = (ushort)LU.Outputs[1].SSDIndex;
			// The return value is not used.
			LU.Outputs[0].IsSupervised();
		}

		/// <summary>
		/// Write data from 9907
		/// </summary>
		/// <param name="LU">Loop Unit, 9907</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9907(IsolatorForPowerSupply9907 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9907;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
		}

		/// <summary>
		/// Write data from 9909
		/// </summary>
		/// <param name="LU">Loop Unit, 9909</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9909(OpticalSmokeDetector9909 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9909;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9909.AlarmPoint = (uint)LU.AlarmPoint.SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9909.Algorithm = (uint)LU.AlgorithmData.RegularAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9909.AltAlgorithm = (uint)LU.AlgorithmData.AlternativeAlgorithm.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9909.AltAlgorithmTC = (uint)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
		}

		/// <summary>
		/// Write data from 9910
		/// </summary>
		/// <param name="LU">Loop Unit, 9910</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9910(AHD9910 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9910;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9910.AlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
		}

		/// <summary>
		/// Write data from 9911
		/// </summary>
		/// <param name="LU">Loop Unit, 9911</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9911(MCP9911 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9911;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9911.AlarmPoint = (ushort)LU.MCPAlarmPoint.SSDIndex;
		}

		/// <summary>
		/// Write data from 9912
		/// </summary>
		/// <param name="LU">Loop Unit, 9912</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		private void Put9912(FourOutputs9912 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9912;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9912.Output1 = (ushort)LU.Outputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9912.Output2 = (ushort)LU.Outputs[1].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9912.Output3 = (ushort)LU.Outputs[2].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9912.Output4 = (ushort)LU.Outputs[3].SSDIndex;
		}

		/// <summary>
		/// Write data from 9913
		/// </summary>
		/// <param name="LU">Loop Unit, 9913</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		private void Put9913(EightInputs9913 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9913;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input1 = (ushort)LU.Inputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input2 = (ushort)LU.Inputs[1].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input3 = (ushort)LU.Inputs[2].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input4 = (ushort)LU.Inputs[3].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input5 = (ushort)LU.Inputs[4].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input6 = (ushort)LU.Inputs[5].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input7 = (ushort)LU.Inputs[6].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input8 = (ushort)LU.Inputs[7].SSDIndex;
		}

		/// <summary>
		/// Write data from 9915
		/// </summary>
		/// <param name="LU">Loop Unit, 9915</param>
		/// <param name="i">Index</param>
		/// <param name="LUIndex">Loop Unit Index</param>
		public void Put9915(TwoOutputsTwoInputs9915 LU, int i, int LUIndex)
		{
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)eLoopUnitSSDTypes.IOUnit9915;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Output1 = (ushort)LU.Outputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Output2 = (ushort)LU.Outputs[1].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Input1 = (ushort)LU.Inputs[0].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Input2 = (ushort)LU.Inputs[1].SSDIndex;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Input1Supervised = LU.Inputs[0].Supervised;
			_SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Input2Supervised = LU.Inputs[1].Supervised;
		}

		/// <summary>
		/// Write data from loops
		/// </summary>
		/// <param name="L">Loop</param>
		/// <param name="i">Index</param>
		public void PutLoop(Loop L, int i)
		{
			// Running index
			int LUIndex = 0;
			// Go through all the loop units...
			foreach (LoopUnit Unit in L.LoopUnits)
			{
				// Routine depends on type. Note that since even NMAST loops use
				// the same type code as PAS G3 loop units, we can use the same
				// DU type codes for both types.
				switch (Unit.Type)
				{
					case 13:
						Put9901(Unit as TwoOutputs9901, i, LUIndex++);
						break;
					case 14:
						Put9902(Unit as TwoInputs9902, i, LUIndex++);
						break;
					case 15:
						Put9903(Unit as ZoneInterface9903, i, LUIndex++);
						break;
					case 16:
						Put9904(Unit as TwoOutputsTwoInputs9904, i, LUIndex++);
						break;
					case 17:
						Put9905(Unit as ZoneInterfaceFor4Zones9905, i, LUIndex++);
						break;
					case 18:
						Put9906(Unit as AlarmDeviceUnit9906, i, LUIndex++);
						break;
					case 19:
						Put9907(Unit as IsolatorForPowerSupply9907, i, LUIndex++);
						break;
					case 21:
						Put9909(Unit as OpticalSmokeDetector9909, i, LUIndex++);
						break;
					case 22:
						Put9910(Unit as AHD9910, i, LUIndex++);
						break;
					case 23:
						Put9911(Unit as MCP9911, i, LUIndex++);
						break;
					case 24:
						Put9912(Unit as FourOutputs9912, i, LUIndex++);
						break;
					case 25:
						Put9913(Unit as EightInputs9913, i, LUIndex++);
						break;
					case 26:
						Put9915(Unit as TwoOutputsTwoInputs9915, i, LUIndex++);
						break;
					case 2:
						PutOPT4301((BRARINIA.ZENRELIA.Data.Units.OPT4301)Unit, i, LUIndex++);
						break;
					case 3:
						PutAHD3308((BRARINIA.ZENRELIA.Data.Units.AHD3308)Unit, i);
						break;
					case 4:
						PutAMD4300((BRARINIA.ZENRELIA.Data.Units.AMD4300)Unit, i);
						break;
					case 5:
						PutMCP3333((BRARINIA.ZENRELIA.Data.Units.MCP3333)Unit, i, LUIndex);
						break;
					case 1:
						PutZI12821((BRARINIA.ZENRELIA.Data.Units.ZI12821)Unit, i, LUIndex);
						break;
					case 6:
						PutMIO3361((BRARINIA.ZENRELIA.Data.Units.MIO3361)Unit, i);
						break;
					case 27:
						PutIOUnit3361ForFanControl((MIO3361ForFanControl)Unit, i);
						break;
					case 8:
						PutSU2_3364((BRARINIA.ZENRELIA.Data.Units.SU23364)Unit, i);
						break;
					case 9:
						PutEPS3366((BRARINIA.ZENRELIA.Data.Units.EPS3366)Unit, i);
						break;
					case 10:
						PutASI3377((BRARINIA.ZENRELIA.Data.Units.ASI3377)Unit, i);
						break;
					case 11:
						PutASB3378((BRARINIA.ZENRELIA.Data.Units.ASB3378)Unit, i);
						break;
					case 12:
						PutSCI4370((BRARINIA.ZENRELIA.Data.Units.SCI4370)Unit, i);
						break;
					case 28:
						PutIOUnitAAFC(Unit as AlarmAcknowledgeFacilityControl, i);
						break;
					case 30:
						PutWirelessBaseStation((BRARINIA.ZENRELIA.Data.Units.AddressableBaseStationForWirelessUnits4610)Unit, i);
						break;
					case 31:
						PutWirelessSmokeDetector((BRARINIA.ZENRELIA.Data.Units.WirelessPhotoelectricSmokeDetector4601)Unit, i);
						break;
					case 70:
						PutAddressableBeacon4380((BRARINIA.ZENRELIA.Data.Units.AddressableBeacon4380)Unit, i);
						break;
					case 7: // Unused
					case 20: // Unused
					// These codes write nothing, so their addresses stay empty in the SSD.
					case 29:
						break;
				}
			}
		}
		#endregion

		#region FireDoorClosingControlUnit
		private void PutFireDoorClosingControlUnit(ControlUnit CU)
		{
		}
		#endregion

		#region Common Strings
		/// <summary>
		/// Put a string at a given position, of a limited length,
		/// using the provided StringConverter
		/// </summary>
		/// <param name="SC">String converter</param>
		/// <param name="S">String to write</param>
		/// <param name="Dest">Destination</param>
		/// <param name="Max">Maximum length</param>
		/// <param name="fPadWithBlanks">Do or don't use blank filling</param>
		private void PutString(UnicodeCharacterTable.StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
		{
			// The string is padded with blanks to Max characters. Longer strings are not shortened
			// here.
			if (fPadWithBlanks)
				for(; S.Length < Max; S += " ") ;
			// Dest must be large enough for the converted bytes, or CopyTo throws.
			byte[] buf = SC.ToControlUnitString(S);
			buf.CopyTo(Dest, 0);
		}

		/// <summary>
		/// Write H5A4 string.
		/// </summary>
		/// <param name="Name">Name of system</param>
		/// <param name="DownloadTimeStamp">Date of download</param>
		/// <param name="theStringConverter">String converter used when writing text fields</param>
		public void PutH5A4String(string Name, DateTime DownloadTimeStamp, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			// Example text: the system name, a newline, then "2024-05-01 13:45" style date and
			// time.
			string Date = Name + System.Environment.NewLine + DownloadTimeStamp.ToString("yyyy-MM-dd HH:mm");
			PutString(theStringConverter, Date, ref _SSD.Block1.H5A4String.Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
		}

		#endregion Common strings

		#region Control Unit
		/// <summary>
		/// Write the control unit to the SSD. This uses official SSD.
		/// </summary>
		/// <param name="CU">CU in question</param>
		/// <param name="theStringConverter">String converter</param>
		public void PutControlUnit(ControlUnit CU, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			// Ids above 255 are cut to their low byte.
			_SSD.Block1.ControlUnit.ControlUnitId = (ushort)(byte)CU.Id;
			// The control unit must expose at least as many voltage outputs, relays and inputs as
			// the constants require.
			for (int i = 0; i < BRARINIA.ZENRELIA.Constants.Instance.NumberOfControlUnitVoltageOutputs; i++)
				_SSD.Block1.ControlUnit.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
			for (int i = 0; i < BRARINIA.ZENRELIA.Constants.Instance.NumberOfControlUnitRelayOutputs; i++)
				_SSD.Block1.ControlUnit.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
			for (int i = 0; i < BRARINIA.ZENRELIA.Constants.Instance.NumberOfControlUnitInputs; i++)
				_SSD.Block1.ControlUnit.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
			_SSD.Block1.ControlUnit.ControlUnitId = (ushort)(byte)CU.Id;
			_SSD.Block1.ControlUnit.DataConverterInstalled = CU.DataConverter;
			_SSD.Block1.ControlUnit.MMIBoardMounted = CU.MMI;
			_SSD.Block1.ControlUnit.PrinterMounted = CU.Printer;
			_SSD.Block1.ControlUnit.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
			_SSD.Block1.ControlUnit.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
			// With selective reset on, the unit marks itself and every unit in its list.
			if (CU.UseSelectiveAlarmReset)
			{
				_SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.Id, true);
				for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
					_SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
			}
		}
		#endregion Control Unit

		#region System
		/// <summary>
		/// Write the current system to the SSD
		/// </summary>
		/// <param name="Sys">System to write</param>
		/// <param name="fATRActivatedByInput">True if ATR is activated by an input</param>
		/// <param name="fFTRActivatedByInput">True if FTR is activated by an input</param>
		/// <param name="fExtinguishingActivatedByInput">True if Extinguishing is activated by an input</param>
		/// <param name="fVentilationActivatedByInput">True if Ventilation is activated by an input</param>
		/// <param name="theStringConverter">String converter used when writing text strings</param>
		public void PutSystem(EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, UnicodeCharacterTable.StringConverter theStringConverter)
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
			_SSD.Block1.System.AlertAnnunciation.AlertAckTime = (ushort)Sys.AlertAnnunciationAcknowledgementTime;
			_SSD.Block1.System.AlertAnnunciation.AlertInvestTime = (ushort)Sys.AlertAnnunciationInvestigationTime;
			_SSD.Block1.System.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
			_SSD.Block1.System.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;
			_SSD.Block1.System.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
			_SSD.Block1.System.AAFInvestigationTime = Sys.AAFInvestigationTime;
			_SSD.Block1.System.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
			_SSD.Block1.System.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
			_SSD.Block1.System.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;
			_SSD.Block1.System.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
			_SSD.Block1.System.DelayedAlarmTime = Sys.AlarmPointDelayTime;
			_SSD.Block1.System.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
			_SSD.Block1.System.ATRActivatedByInput = fATRActivatedByInput;
			_SSD.Block1.System.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
			_SSD.Block1.System.FTRActivatedByInput = fFTRActivatedByInput;
			_SSD.Block1.System.VentilationActivatedByInput = fVentilationActivatedByInput;

			PutString(theStringConverter, Sys.UserDefinableText, ref _SSD.Block1.LCDBottomRow.Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
		}
		#endregion
		
		#region Zone Address Tables
		/// <summary>
		/// Find the loop unit that is linked to a particular alarm point
		/// </summary>
		/// <param name="AP">Alarm point to search for (if null terminates)</param>
		/// <param name="CU">Where should the alarm point be located?</param>
		/// <returns></returns>
		protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
		{
			// This returns the first loop unit whose alarm points include AP, compared by
			// reference, or null if none does.
			foreach (Loop L in CU.Loops)
				foreach (LoopUnit U in L.LoopUnits)
				{
					AlarmPoint[] PP = U.GetAlarmPoints();
					if (PP != null)
					{
						foreach (AlarmPoint X in PP)
						{
							if (AP == X)
								return U;
						}
					}
				}
			return null;
		}

		/// <summary>
		/// Create the zone address to technical number table
		/// </summary>
		/// <param name="AlarmPoints">List of alarm points</param>
		/// <param name="CU"> For which control unit?</param>
		protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU)
		{
			int i = 0;
			// Alarm points not found on any loop unit are left out, so table index i can lag
			// behind the list index.
			foreach (AlarmPoint A in AlarmPoints)
			{
				LoopUnit LU = FindLoopUnitWithAlarmPoint(A, CU);
				if (LU != null)
				{
					_SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].Zone = (ushort)A.Zone;
					_SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].Address = (byte)A.Address;
					_SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].Loop = (byte)LU.Parent.Id;
					_SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].LoopAddress = (byte)LU.Id;
					i++;
				}
			}
			// The size counts only the entries actually written.
			_SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize = (ushort)i;
		}

		/// <summary>
		/// Create the technical number to zone address table
		/// </summary>
		/// <param name="C">CU for which to create the table</param>
		/// <returns>Number of entries in the table</returns>
		protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C)
		{
			int i = 0;
			foreach (Loop L in C.Loops)
			{
				foreach (LoopUnit U in L.LoopUnits)
				{
					AlarmPoint[] PP = U.GetAlarmPoints();
					if (PP != null)
					{
						// All alarm points of one unit share a loop address.
						// MoreOfSameTechnicalNumber is true for every one except the last; with 4
						// points that is true, true, true, false.
						int j = 1;
						foreach (AlarmPoint A in PP)
						{
							_SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Loop = (byte)L.Id;
							_SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].LoopAddress = (byte)U.Id;
							_SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Zone = (ushort)A.Zone;
							_SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Address = (ushort)((byte)A.Address);
							_SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].MoreOfSameTechnicalNumber = j < PP.Length;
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
		/// Write the zone address and technical number tables
		/// </summary>
		/// <param name="AlarmPoints">List of alarm points to write</param>
		/// <param name="CU">Control unit for which to write the tables</param>
		public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU)
		{
			PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU);
			PutTechnicalNumberToZoneAddressTable(CU);
		}
		#endregion Zone address tables

		#region DisplayUnits, Fan control boards, zone control boards, ...
		/// <summary>
		/// Write out all the display units
		/// </summary>
		/// <param name="Units">Collection of display units</param>
		public void PutDisplayUnits(DisplayUnitCollection Units)
		{
			// Units are placed by Id, and each stored type is one more than the model value.
			foreach(DisplayUnit Unit in Units)
				_SSD.Block1.DisplayUnits.Units[Unit.Id] = (byte)(Unit.Type + 1);
		}
		#endregion

		#region Interlocking Combinations

		/// <summary>
		/// Method that sets SSD Values for Interlocking Combinations
		/// </summary>
		/// <param name="IC">Interlocking Combination</param>
		/// <param name="ix">String Index</param>
		/// <param name="theStringConverter">String converter used when writing text fields</param>
		protected void PutInterlockingCombination(InterlockingCombination IC, uint ix, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			_SSD.Block1.Interlockings[ix].Area = (uint) IC.Area;
			_SSD.Block1.Interlockings[ix].Point = (uint) IC.Point;
			_SSD.Block1.Interlockings[ix].ActivateBuzzer = IC.ActivateBuzzer;
			_SSD.Block1.Interlockings[ix].Fault = IC.Fault;
			_SSD.Block1.Interlockings[ix].FaultDetectionTime = (uint) IC.FaultDetectionTime;
			_SSD.Block1.Interlockings[ix].LatchingOutput = IC.LatchingOutput;
			// A null text is written as an all-blank field.
			if (IC.Text==null)
				PutString(theStringConverter, string.Empty, ref _SSD.Block1.Interlockings[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
			else
			PutString(theStringConverter, IC.Text, ref _SSD.Block1.Interlockings[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
		}

		/// <summary>
		/// Method that sets all SSD Interlocking Combination values
		/// </summary>
		/// <param name="Interlockings">List of Interlocking Combinations</param>
		/// <param name="theStringConverter">String converter used when writing text fields</param>
		public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, UnicodeCharacterTable.StringConverter theStringConverter)
		{
			for (int i = 0; i < Interlockings.Count; i++)
				PutInterlockingCombination(Interlockings[i], (uint)i, theStringConverter);
		}
		#endregion

		#region Version
		/// <summary>
		/// Method that sets SSD version
		/// </summary>
		/// <param name="V">SSD version</param>
		public void PutVersion(ushort V)
		{
			_SSD.Block1.Version = V;
		}
		#endregion

		#region Convention
		/// <summary>
		/// Method that sets SSD convention
		/// </summary>
		/// <param name="C">SSD convention</param>
		public void PutConvention(ushort C)
		{
			_SSD.Block1.Convention = C;
		}
		#endregion

		#region Backup Data
		/// <summary>
		/// Method that sets backup data in SSD and checksum for this data
		/// </summary>
		/// <param name="Buffer">Data which will be saved in SSD</param>
		public void PutBackupData(byte[] Buffer)
		{
			Buffer.CopyTo(_SSD.Block4.Data, 0);
			_SSD.Block4.Checksum = Tools.CRC16(_SSD.Block4.Data, 0, _SSD.Block4.Data.Length);
		}

		#endregion

		#region WriteSSD

		/// <summary>
		/// Method for writing data to a selected file
		/// </summary>
		/// <param name="Path">Path to the folder where we want to save a SSD file</param>
		/// <param name="FileName">Name of the SSD file</param>
		private void WriteToFile(string Path, string FileName)
		{
			try
			{
				byte[] buffer = _SSD.ToBytes();
				// Path and FileName are joined directly, so Path must end with a separator.
				using (FileStream fs = new FileStream(Path + FileName, FileMode.Create))
				{
					fs.Write(buffer, 0, buffer.Length);
					fs.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Method that creates a SSD file
		/// </summary>
		/// <param name="Doc">Document with necessary data</param>
        /// <param name="CU">Control unit</param>
        /// <param name="ForDownload">True if ssd is for download, false otherwise</param>
        /// <param name="theStringConverter">String converter used when writing text fields</param>
        /// <param name="theConvention">Convention written to the SSD</param>
        /// <param name="fRenumberInterlockingId">True if the InterlockingCombinations should be re-numerated.</param>
		public bool WriteSSD(IDocument Doc, ControlUnit CU, bool ForDownload, UnicodeCharacterTable.StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
		{
			if (ForDownload)
			{
				// The download time set here is the one written into the H5A4 text below.
				CU.LatestDownload = DateTime.Now;
				Doc.Modified = true;
			}

			// These lists are only appended to, so each writer instance serves a single WriteSSD
			// call.
			Algorithms.AddRange(Doc.Algorithms.ToArray());
			InternalTimeChannels.AddRange(Doc.InternalTimeChannels.Items);
			OutputSignalPeriods.AddRange(Doc.OutputSignalPeriods.Items);

			// Arranging assigns the SSD indices of inputs, outputs, interlockings and external
			// channels. Every Put call below reads those indices, so arranging must come first.
			ArrangeInputsAndOutputs(Doc, CU);
			ArrangeInterlockingCombinations(Doc, CU.InterlockingCombinations, fRenumberInterlockingId);
			ArrangeAlarmAndPreWarningPoints(Doc, CU);
			// Ids are renumbered before the time channel list is built and before control
			// expressions are substituted.
			ArrangeExternalTimeChannels(Doc.ExternalTimeChannels.ToArray());

			// Create common list of time channel objects so that we can look up IDs later
			List<EBLObject> TimeChannels = new List<EBLObject>();
			TimeChannels.AddRange(Doc.InternalTimeChannels.ToArray());
			TimeChannels.AddRange(Doc.ExternalTimeChannels.ToArray());

            bool IsSSDValid = true;

			// Make sure we have the correct data for external faults
			InitExternalFaults(Doc, CU, ExternalFaults);
			// Write all datasets
			PutAlgorithms(Algorithms, theStringConverter);
			// Alarm points must be written before inputs and loop units, because both read the
			// alarm point SSD indices.
			PutAlarmPoints(AlarmPoints, PreAlarmPoints, theStringConverter);
			PutExternalFaults(ExternalFaults, theStringConverter);
			PutInputs(Inputs);
			// Signal periods must be numbered before outputs reference them.
			PutOutputSignalPeriods(OutputSignalPeriods);
			PutOutputs(Outputs, TimeChannels);

			// Exactly NumberOfLoopsPerControlUnit loops are read from CU.Loops.
			for (int i = 0; i < BRARINIA.ZENRELIA.Constants.Instance.NumberOfLoopsPerControlUnit; i++)
				PutLoop(CU.Loops[i], i);

			// All control units are generic by default
			for (uint i=0; i<BRARINIA.ZENRELIA.Constants.Instance.MaxNumberOfControlUnits; i++)
				SetControlUnitType(i,0);
			// Overwrite the information for those that are in the system
			foreach(ControlUnit UnitInSystem in Doc.ControlUnits)
				SetControlUnitType(UnitInSystem.Id, 1);

			// Each flag is true when the document holds at least one input of that type.
			PutSystem(Doc.FireAlarmSystem, Doc.GetNumberOfInputs(8) != 0, Doc.GetNumberOfInputs(15) != 0, Doc.GetNumberOfInputs(18) != 0, Doc.GetNumberOfInputs(17) != 0, theStringConverter);
			PutTwoZoneDependency(Doc.FireAlarmSystem.TwoZoneDependencies);
			PutH5A4String(Doc.FireAlarmSystem.Name, CU.LatestDownload, theStringConverter);
			PutControlUnit(CU, theStringConverter);
			PutTimeChannels(InternalTimeChannels);
			// Only up to MaxNumberOfNationalHolidays entries, counted from now, are written.
			NationalHoliday[] Arr = Doc.GetUpToDateList(BRARINIA.ZENRELIA.Constants.Instance.MaxNumberOfNationalHolidays, DateTime.Now);
			PutNationalHolidays(Arr);
            
            PutInterlockingCombinations(InterlockingCombinations, theStringConverter);
            PutExpansionBoards(CU.ExpansionBoards);
            // This must follow PutExpansionBoards, because matrix boards take the slots after the
            // expansion boards.
            PutIOMatrixBoards(CU);
			PutDisplayUnits(CU.DisplayUnits);
			PutVersion((ushort)100);
			byte[] BackupData;
			if (_DownloadSSDBackup == true)
			{
				BackupData = Doc.Zip(CU);
				// A backup larger than 65532 bytes is not written, and the result is reported as
				// invalid. The rest of the SSD is still built.
				if (BackupData.Length <= 65532)
					PutBackupData(BackupData);
				else
					IsSSDValid = false;
			}

			PutConvention((ushort)theConvention.SSDConstant);
			// The tables use the alarm points gathered for this control unit only.
			PutZoneAddressTechnicalNumberTables(AlarmPoints, CU);

			// The checksum covers every byte except the last two, which hold the checksum itself.
			// It is computed last so that it covers all data written above.
			byte[] SSDBuffer = SSD.ToBytes();
			ushort theChecksum = ComputeChecksum(SSDBuffer, 0, SSDBuffer.Length - 2);
			SetChecksum(theChecksum);

            return IsSSDValid;
		}
		#endregion

		#region Two Zone Dependency
		/// <summary>
		/// Assign a particular string with the '-' format to a group in the SSD.
		/// </summary>
		/// <param name="Group">Group ID</param>
		/// <param name="Zones">Zones to assign, e.g: 123-437,449-478,489-491</param>
		public void PutTwoZoneDependencyGroup(int Group, string Zones)
		{
			string[] Ranges = Zones.Split(',');
			foreach (string Range in Ranges)
			{
				if (Range != string.Empty)
				{
					string[] Zns = Range.Split('-');
					if (Zns.Length > 1)
					{
						// A range is inclusive: "12-14" assigns zones 12, 13 and 14. A non-number
						// throws FormatException.
						int Min = int.Parse(Zns[0]);
						int Max = int.Parse(Zns[1]);
						// Zones must lie within the ZoneDependency array.
						for (; Min <= Max; Min++)
							_SSD.Block1.System.ZoneDependency[Min] = (byte)Group;
					}
					else if(Zns.Length>0)
					{
						int Min = int.Parse(Zns[0]);
						_SSD.Block1.System.ZoneDependency[Min] = (byte)Group;
					}
				}
			}
		}

		/// <summary>
		/// Write the two-zone dependency string.
		/// </summary>
		/// <param name="L">List of strings</param>
		private void PutTwoZoneDependency(System.Collections.Generic.List<string> L)
		{
			for (int i = 0; i < L.Count; i++)
			{
				// Group numbers start at 1 in list order. Zones left unassigned keep their
				// previous value.
				PutTwoZoneDependencyGroup(i + 1, L[i]);
			}
		}
		#endregion

		// Rearrange inputs. Splits all inputs and outputs based on their parent control units. Also
		// Sorts the inputs and outputs using the input and output comparers defined in this class.
		private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU)
		{
			// Go through all the inputs...
			foreach (Input I in Doc.Inputs)
			{
				if (I.ParentControlUnit == CU)
				{
					Inputs.Add(I);
				}
			}
			// Go through all the outputs...
			foreach (Output O in Doc.Outputs)
			{
				if (O.ParentControlUnit == CU)
				{
					Outputs.Add(O);
				}
			}

			// Sorting by score fixes the SSD order: board objects first, then loop objects by
			// loop, then control unit objects.
			Inputs.Sort(new InputComparer());
			Outputs.Sort(new OutputComparer());

			// Now, rewrite the SSD indices of these inputs 
			{
				// Inputs and outputs each get their own numbering from 0.
				int i = 0;
				foreach (EBLObject E in Inputs)
					E.SSDIndex = i++;
				i = 0;
				foreach (EBLObject E in Outputs)
					E.SSDIndex = i++;
			}
		}

		/// <summary>
		/// Splits all AlarmPoints and PreAlarmPoints based on their control unit id.
		/// </summary>
		/// <param name="Doc"></param>
		/// <param name="CU"></param>
		private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
		{
			//Iterate the AlarmPoints and add the right ones to our list
			foreach (AlarmPoint AP in Doc.AlarmPoints)
			{
				if (AP.ParentControlUnit == CU)
					AlarmPoints.Add(AP);
			}
			//Iterate the PreAlarmPoints and add the right ones to our list										   
			foreach (AlarmPoint AP in Doc.PreAlarmPoints)
			{
				if (AP.ParentControlUnit == CU)
					PreAlarmPoints.Add(AP);
			}
		}

		/// <summary>
		/// Simply create an SSD
		/// </summary>
		public ISSD SSD { get { return _SSD; }}

        /// <summary>
        /// True if the project backup is written into the SSD.
        /// </summary>
        public bool DownloadSSDBackup
        {
            get { return _DownloadSSDBackup; }
            set { _DownloadSSDBackup = value; }
        }

        /// <summary>
        /// The backup is written unless a caller turns this off.
        /// </summary>
        private bool _DownloadSSDBackup = true;
	}
}
