/*
 * Builds the binary SSD image for one control unit of a document and exposes it through the SSD
 * property. WriteSSD drives the work. It copies the document objects that belong to the control
 * unit into the list fields, sorts them and gives each a position (an SSDIndex or a renumbered
 * Id). The Put methods then copy fields into Block1 to Block5 of the single _SSD structure, where
 * objects refer to each other by those positions. Since many Put methods read indices that earlier
 * steps assign, the order of calls in WriteSSD matters. The image ends with a CRC16 checksum over
 * all its bytes except the last two.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;

using System.Diagnostics;

using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Common;

using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;

using BRARINIA.ZENRELIA.SSDWriter;

using V3 = BRARINIA.ZENRELIA.SSD.G3.V3;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

#endregion

namespace BRARINIA.ZENRELIA.SSDWriter.G3
  {
  /// <summary>
  /// Class used to calculate, write and download the SSD.
  /// </summary>
  public class SSDWriterV3 : ISSDWriter
    {

    #region Comparer classes
    /// <summary>
    /// Comparer class that is using when objects are sorted to be inserted into the SSD
    /// </summary>
    public class EBLObjectComparer : IComparer<EBLObject>
      {
      /// <summary>
      /// Ranks an object by where it sits in the unit tree. The kind of its parent picks a base
      /// value, and the object's own Id is added to it. Each call also writes the score to the
      /// trace output.
      /// </summary>
      private uint ComputeScore(EBLObject Ob)
        {
        //
        // Traverse hieracy for the object to compute an inverse score, 
        // the one with the largest score is placed first in the SSD.
        //
        EBLObject T = Ob.Parent;
        uint Score = 0;

        // For an object with Id 4 whose parent is a loop unit on a loop with Id 2, the base is
        // 100000 * (1 + 2) = 300000 and the score is 300004. A control-unit parent gives 1000000 +
        // Id. An EightOutputsEightInputs9908 parent with Id 1 gives 2000 + Id. Any other parent
        // gives just the Id.
        if (T is ControlUnit)
          Score = 1000000;
        else if (T is LoopUnit)
          Score = (uint)(100000 * (1 + T.Parent.Id));
        else if (T is EightOutputsEightInputs9908)
          Score = (uint)(1000 * (1 + T.Id));

        // Scores under different parents stay apart only while Ids stay below the gap between
        // neighbouring bases, which is 1000 in the EightOutputsEightInputs9908 case.
        Score += Ob.Id;

        Trace.WriteLine(String.Format("Score for {0} is {1}", Ob, Score));

        return Score;
        }
      #region IComparer<EBLObject> Members

      /// <summary>
      /// Compare.
      /// </summary>
      /// <param name="x">x.</param>
      /// <param name="y">y.</param>
      /// <returns>.</returns>
      int IComparer<EBLObject>.Compare(EBLObject x, EBLObject y)
        {
        // Orders objects only by their EBLAddress values, using CompareTo. Equal addresses compare
        // as 0, so List.Sort may place such objects in either order.
        return (x.EBLAddress.CompareTo(y.EBLAddress));
        }
      #endregion
      }
    /// <summary>
    /// Comparer used to compare inputs
    /// </summary>
    public class InputComparer : IComparer<Input>
      {
      #region IComparer<EBLObject> Members

      /// <summary>
      /// Compare
      /// </summary>
      /// <param name="x">X.</param>
      /// <param name="y">Y.</param>
      /// <returns>.</returns>
      int IComparer<Input>.Compare(Input x, Input y)
        {
        // Inputs are EBLObjects, so the comparison falls through to EBLObjectComparer and orders
        // inputs by EBLAddress. A fresh comparer is made on each call; it keeps no state, so this
        // costs nothing but an allocation.
        IComparer<EBLObject> C = new EBLObjectComparer();

        return C.Compare(x, y);
        }
      #endregion
      }
    /// <summary>
    /// Comparer used to compare outputs
    /// </summary>
    public class OutputComparer : IComparer<Output>
      {
      #region IComparer<EBLObject> Members
      /// <summary>
      /// Compare
      /// </summary>
      /// <param name="x">X.</param>
      /// <param name="y">Y.</param>
      /// <returns>.</returns>
      int IComparer<Output>.Compare(Output x, Output y)
        {
        // Uses the same delegation as InputComparer. ArrangeInputsAndOutputs relies on it to put
        // outputs in EBLAddress order before numbering them.
        IComparer<EBLObject> C = new EBLObjectComparer();

        return C.Compare(x, y);
        }
      #endregion
      }
    #endregion

    /// <summary>
    /// Working lists for the one control unit being written. The Arrange and Init methods fill and
    /// sort them, and the Put methods read them. Only ExternalTimeChannels is cleared before it is
    /// filled. The other lists are only appended to, so they hold everything that every call on
    /// this instance has added.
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

    #region Properties

     /// <summary>
    /// Gets whether the backup sequence and the writing of inforamtion originating
    /// from it will occur
    /// </summary>
    public bool DownloadSSDBackup
      {
      set
        {
        _DownloadSSDBackup = value;
        }
      get
        {
        return _DownloadSSDBackup;
        }
      }

    #endregion

    #region private members
    /// <summary>
    /// Read by WriteSSD. When true, the zipped document data for the control unit is stored in
    /// Block5, and an oversized result makes WriteSSD report failure. Defaults to true.
    /// </summary>
    private bool _DownloadSSDBackup = true;
    /// <summary>
    /// The one SSD structure that every Put method writes into and that ToBytes serializes. It
    /// starts as new V3.SSD(0), so any field a Put method skips keeps the value that constructor
    /// gave it.
    /// </summary>
    private V3.SSD _SSD = new V3.SSD(0);
    #endregion

    /// <summary>
    /// Constructor, an SSDWriter class is instantiated with an V3 data object containing the final SSD.
    /// </summary>
    public SSDWriterV3()
      {
      // Every list starts empty. Nothing here reads a document; WriteSSD and the Arrange and Init
      // methods fill the lists later.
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
    /// <summary>
    /// Packs interlocking structures
    /// </summary>
    /// <param name="Doc">Current document</param>
    /// <param name="ICC">Original interlocking combination collection</param>
    /// <param name="fRenumberInterlockingId">Renumber the interlocking indexes in output and inputs?.</param>
    /// <returns>.</returns>
    public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
      {
      // Appends the control unit's combinations and sorts them with
      // InterlockingCombinationAreaPointComparer. PutInterlockingCombinations later writes them to
      // Block4 in this sorted order, so a combination's Block4 slot is its position in this list.
      InterlockingCombinations.AddRange(ICC.Items);
      InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

      if (fRenumberInterlockingId == true)
        {
        // Renumbering makes each index match its Block4 slot: the third combination after sorting
        // gets 2. The same value is copied to its selected input and output, when they are set, so
        // that PutInput and PutOutput, which run later, write matching InterlockingIndex values.
        // Without renumbering, the existing indices are left as they are.
        ushort ix = 0;
        foreach (InterlockingCombination IC in InterlockingCombinations)
          {
          IC.InterlockingIndex = ix;
          if (IC.SelectedInput != null)
            IC.SelectedInput.InterlockingIndex = ix;
          if (IC.SelectedOutput != null)
            IC.SelectedOutput.InterlockingIndex = ix;
          ix++;
          }
        }
      }
    /// <summary>
    /// Fixes IDs on external time channels.
    /// </summary>
    /// <param name="TCL">Time channels.</param>
    public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
      {
      // Replaces the list contents with the given channels, sorts them by their own ordering, and
      // gives them consecutive Ids starting at Constants.Instance.MinExternalTimeChannelId. For
      // example, the third channel in sorted order gets that minimum plus 2.
      uint Cnt = 0;
      ExternalTimeChannels.Clear();
      ExternalTimeChannels.AddRange(TCL);
      // PutInput and PutControlExpression later write these Ids, so this renumbering must happen
      // before either of them runs.
      ExternalTimeChannels.Sort();
      foreach (EBLObject E in ExternalTimeChannels)
        E.Id = Constants.Instance.MinExternalTimeChannelId + Cnt++;

      }
    public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
      {
      // Collects the document's external faults whose ParentControlUnit is CU into the caller's
      // list, keeping document order.
      foreach (ExternalFault X in Doc.ExternalFaults)
        if (X.ParentControlUnit == CU)
          EFS.Add(X);

      // Numbers the whole list from 0 as SSDIndex, so entries the list already held before this
      // call are numbered too, ahead of the new ones.
      int ix = 0;
      foreach (ExternalFault X in EFS)
        X.SSDIndex = ix++;

      }
    public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
      {
      // Applies the same filtering by control unit and the same numbering from 0 as
      // InitExternalFaults, here for technical warnings.
      foreach (TechnicalWarning X in Doc.TechnicalWarnings)
        if (X.ParentControlUnit == CU)
          TWS.Add(X);

      int ix = 0;
      foreach (TechnicalWarning X in TWS)
        X.SSDIndex = ix++;
      }
    /// <summary>
    /// Computes the checksum for an SSD
    /// </summary>
    /// <param name="D">the SSD data.</param>
    /// <param name="StartIndex">the start index, normally 0.</param>
    /// <param name="Length">the length of the data bear, normally all but the trailing two checksumming bytes.</param>
    /// <returns>The calculated CRC checksum according to the CCITT protocol.</returns>
    public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
      {
      // Computes CRC16 from Tools over Length bytes starting at StartIndex. WriteSSD passes the
      // serialized image with its last two bytes left out and stores the result with SetChecksum.
      ushort Chk = Tools.CRC16(D, StartIndex, Length);
      Trace.WriteLine(String.Format("Computed checksum: {0}", Chk));
      return Chk;
      }
    /// <summary>
    /// Stores the checksum obtained by a call to ComputeCheskum in Block5 of the SSD.
    /// </summary>
    /// <param name="theChecksum">Check sum</param>
    public void SetChecksum(ushort theChecksum)
      {
      // Overwrites Block5.Checksum, including the value PutBackupData stored there. WriteSSD calls
      // this as its final write, after ToBytes.
      _SSD.Block5.Checksum = theChecksum;
      Trace.WriteLine(String.Format("SSD Checksum set to {0}", theChecksum));
      }

    public ushort GetChecksumFromData()
      {
      // Returns whatever Block5.Checksum holds right now. After WriteSSD this is the checksum of
      // the whole image; if only PutBackupData has run, it is the CRC of the backup data.
      return _SSD.Block5.Checksum;
      }

    /// <summary>
    /// Put an SSD structure representation of a list of national holidays in the National holiday list
    /// of the SSD.
    /// </summary>
    /// <param name="N"></param>
    /// <param name="ix"></param>
    protected void PutNationalHoliday(NationalHoliday N, uint ix)
      {
      // Month and day are always written, each cast to ushort.
      _SSD.Block1.System.NationalHolidays[ix].Month = (ushort)N.Date.Month;
      _SSD.Block1.System.NationalHolidays[ix].Day = (ushort)N.Date.Day;
      // A recurring holiday sets only the flag and leaves Year as it was. A non-recurring holiday
      // stores the last two digits of its year, so a year ending in 07 is stored as 7.
      if (N.Recurring)
        _SSD.Block1.System.NationalHolidays[ix].Recurring = true;
      else
        _SSD.Block1.System.NationalHolidays[ix].Year = (ushort)(N.Date.Year % 100);
      }

    public void PutNationalHolidays(NationalHoliday[] L)
      {
      // Holidays go into consecutive slots from 0 in array order. WriteSSD builds the array with
      // MaxNumberOfNationalHolidays as its limit.
      uint ix = 0;
      foreach (NationalHoliday X in L)
        PutNationalHoliday(X, ix++);
      }

    /// <summary>
    /// Put a DET expansion board.
    /// </summary>
    /// <param name="D"></param>
    /// <param name="ix"></param>
    protected void PutDET4580(DET4580 D, int ix)
      {
      // Writes a DET4580 board into slot ix of Block3.ExpansionBoards, with board type 1 and its
      // Id as address. It then fills ZoneLineInput1 to ZoneLineInput8 from DETLines[0] to
      // DETLines[7], one repeated block per line, so the board must carry eight lines.
      _SSD.Block3.ExpansionBoards[ix].Address = (ushort)(D.Id);
      _SSD.Block3.ExpansionBoards[ix].NMASTLoop = (ushort)0;  // Not used
      _SSD.Block3.ExpansionBoards[ix].Type = (ushort)1;

      ushort LineType0, LineType1, LineType2, LineType3, LineType4, LineType5, LineType6, LineType7;

      // A used line gets type 1 for NORMAL_DET, 2 for DUAL_INSTALLATION_REFLECTIVE_DET, 3 for
      // DUAL_INSTALLATION_EDGE_DET, and 0 for any other used type. An unused line gets type 0, its
      // other fields keep their earlier values, and its alarm point is not read.
      if (D.DETLines[0].LineType != eDETLineType.NOT_USED)
        {
        LineType0 = 0;
        switch (D.DETLines[0].LineType)
          {
          case eDETLineType.NORMAL_DET:
            {
            LineType0 = 1;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_REFLECTIVE_DET:
            {
            LineType0 = 2;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_EDGE_DET:
            {
            LineType0 = 3;
            break;
            }

          }
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = LineType0;
        // The alarm point reference is the SSDIndex assigned by PutAlarmPoints, which must already
        // have run. Delayed and DependentZone come from the line's alarm point, not from the line
        // itself.
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmPoint = (uint)D.DETLines[0].DETAlarmPoint.SSDIndex;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmWhenShortCircuit = D.DETLines[0].AlarmWhenShortCircuit;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.Delayed = D.DETLines[0].DETAlarmPoint.Delayed;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.DependentZone = D.DETLines[0].DETAlarmPoint.DependentZone;
        }
      else
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = (uint)0;

      // Input 1 end

      if (D.DETLines[1].LineType != eDETLineType.NOT_USED)
        {
        LineType1 = 0;
        switch (D.DETLines[1].LineType)
          {
          case eDETLineType.NORMAL_DET:
            {
            LineType1 = 1;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_REFLECTIVE_DET:
            {
            LineType1 = 2;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_EDGE_DET:
            {
            LineType1 = 3;
            break;
            }

          }
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = LineType1;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmPoint = (uint)D.DETLines[1].DETAlarmPoint.SSDIndex;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmWhenShortCircuit = D.DETLines[1].AlarmWhenShortCircuit;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.Delayed = D.DETLines[1].DETAlarmPoint.Delayed;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.DependentZone = D.DETLines[1].DETAlarmPoint.DependentZone;
        }
      else
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = (uint)0;

      // Input 2 end

      if (D.DETLines[2].LineType != eDETLineType.NOT_USED)
        {
        LineType2 = 0;
        switch (D.DETLines[2].LineType)
          {
          case eDETLineType.NORMAL_DET:
            {
            LineType2 = 1;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_REFLECTIVE_DET:
            {
            LineType2 = 2;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_EDGE_DET:
            {
            LineType2 = 3;
            break;
            }

          }
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = LineType2;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmPoint = (uint)D.DETLines[2].DETAlarmPoint.SSDIndex;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmWhenShortCircuit = D.DETLines[2].AlarmWhenShortCircuit;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.Delayed = D.DETLines[2].DETAlarmPoint.Delayed;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.DependentZone = D.DETLines[2].DETAlarmPoint.DependentZone;
        }
      else
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = (uint)0;

      // Input 3 end

      if (D.DETLines[3].LineType != eDETLineType.NOT_USED)
        {
        LineType3 = 0;
        switch (D.DETLines[3].LineType)
          {
          case eDETLineType.NORMAL_DET:
            {
            LineType3 = 1;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_REFLECTIVE_DET:
            {
            LineType3 = 2;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_EDGE_DET:
            {
            LineType3 = 3;
            break;
            }

          }
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = LineType3;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmPoint = (uint)D.DETLines[3].DETAlarmPoint.SSDIndex;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmWhenShortCircuit = D.DETLines[3].AlarmWhenShortCircuit;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.Delayed = D.DETLines[3].DETAlarmPoint.Delayed;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.DependentZone = D.DETLines[3].DETAlarmPoint.DependentZone;
        }
      else
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = (uint)0;

      // Input 4 end

      if (D.DETLines[4].LineType != eDETLineType.NOT_USED)
        {
        LineType4 = 0;
        switch (D.DETLines[4].LineType)
          {
          case eDETLineType.NORMAL_DET:
            {
            LineType4 = 1;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_REFLECTIVE_DET:
            {
            LineType4 = 2;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_EDGE_DET:
            {
            LineType4 = 3;
            break;
            }

          }
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = LineType4;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmPoint = (uint)D.DETLines[4].DETAlarmPoint.SSDIndex;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmWhenShortCircuit = D.DETLines[4].AlarmWhenShortCircuit;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.Delayed = D.DETLines[4].DETAlarmPoint.Delayed;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.DependentZone = D.DETLines[4].DETAlarmPoint.DependentZone;
        }
      else
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = (uint)0;

      // Input 5 end

      if (D.DETLines[5].LineType != eDETLineType.NOT_USED)
        {
        LineType5 = 0;
        switch (D.DETLines[5].LineType)
          {
          case eDETLineType.NORMAL_DET:
            {
            LineType5 = 1;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_REFLECTIVE_DET:
            {
            LineType5 = 2;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_EDGE_DET:
            {
            LineType5 = 3;
            break;
            }

          }
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = LineType5;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmPoint = (uint)D.DETLines[5].DETAlarmPoint.SSDIndex;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmWhenShortCircuit = D.DETLines[5].AlarmWhenShortCircuit;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.Delayed = D.DETLines[5].DETAlarmPoint.Delayed;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.DependentZone = D.DETLines[5].DETAlarmPoint.DependentZone;
        }
      else
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = (uint)0;

      // Input 6 end

      if (D.DETLines[6].LineType != eDETLineType.NOT_USED)
        {
        LineType6 = 0;
        switch (D.DETLines[6].LineType)
          {
          case eDETLineType.NORMAL_DET:
            {
            LineType6 = 1;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_REFLECTIVE_DET:
            {
            LineType6 = 2;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_EDGE_DET:
            {
            LineType6 = 3;
            break;
            }

          }
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = LineType6;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmPoint = (uint)D.DETLines[6].DETAlarmPoint.SSDIndex;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmWhenShortCircuit = D.DETLines[6].AlarmWhenShortCircuit;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.Delayed = D.DETLines[6].DETAlarmPoint.Delayed;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.DependentZone = D.DETLines[6].DETAlarmPoint.DependentZone;
        }
      else
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = (uint)0;

      // Input 7 end

      if (D.DETLines[7].LineType != eDETLineType.NOT_USED)
        {
        LineType7 = 0;
        switch (D.DETLines[7].LineType)
          {
          case eDETLineType.NORMAL_DET:
            {
            LineType7 = 1;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_REFLECTIVE_DET:
            {
            LineType7 = 2;
            break;
            }
          case eDETLineType.DUAL_INSTALLATION_EDGE_DET:
            {
            LineType7 = 3;
            break;
            }

          }
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = LineType7;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmPoint = (uint)D.DETLines[7].DETAlarmPoint.SSDIndex;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmWhenShortCircuit = D.DETLines[7].AlarmWhenShortCircuit;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.Delayed = D.DETLines[7].DETAlarmPoint.Delayed;
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.DependentZone = D.DETLines[7].DETAlarmPoint.DependentZone;
        }
      else
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = (uint)0;

      // Input 8 end
      }
    /// <summary>
    /// Put a RE expansion board.
    /// </summary>
    /// <param name="R"></param>
    /// <param name="ix"></param>
    protected void PutRE4581(RE4581 R, int ix)
      {
      // Uses board type 2. The eight relay outputs are written as output SSDIndex values in list
      // order, so R.Outputs must hold at least eight entries.
      _SSD.Block3.ExpansionBoards[ix].Address = (ushort)R.Id;
      _SSD.Block3.ExpansionBoards[ix].NMASTLoop = (ushort)0;  // Not used
      _SSD.Block3.ExpansionBoards[ix].Type = (ushort)2;
      for (int i = 0; i < 8; i++)
        _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
      }
    /// <summary>
    /// Put a GFB expansion board with a GFB Processor.
    /// </summary>
    /// <param name="R"></param>
    /// <param name="ix"></param>
    protected void PutGFBP4583(GFBP4583 R, int ix)
      {
      // Uses board type 7. Inputs 0 to 4 go to Input1 to Input5, outputs 0 and 1 go to the two
      // voltage outputs, and output 2 goes to the relay output, each written as its SSDIndex.
      _SSD.Block3.ExpansionBoards[ix].Address = (ushort)R.Id;
      _SSD.Block3.ExpansionBoards[ix].NMASTLoop = (ushort)0;  // Not used
      _SSD.Block3.ExpansionBoards[ix].Type = (ushort)7;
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
    /// Put an EOEI expansion board.
    /// </summary>
    /// <param name="E"></param>
    /// <param name="ix"></param>
    protected void Put9908(EightOutputsEightInputs9908 E, int ix)
      {
      }
    /// <summary>
    /// Put the expansion boards.
    /// </summary>
    /// <param name="Boards"></param>
    public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards)
      {
      // Slots are handed out in collection order, and only to DET4580, RE4581 and GFBP4583 boards.
      int i = 0;

      // Any other board type is passed over and takes no slot, so each later board moves down one
      // place.
      foreach (ExpansionBoard E in Boards)
        if (E is DET4580)
          PutDET4580(E as DET4580, i++);
        else if (E is RE4581)
          PutRE4581(E as RE4581, i++);
        else if (E is GFBP4583)
          PutGFBP4583(E as GFBP4583, i++);
      }

    /// <summary>
    /// Puts Io Matrix boards.
    /// </summary>
    /// <param name="CU">Control unit.</param>
    public void PutIOMatrixBoards(ControlUnit CU)
      {
      // IO matrix boards follow the expansion boards in the same Block3 array, starting at the
      // full count of CU.ExpansionBoards. With three expansion boards, the first matrix board goes
      // to slot 3. Boards are taken loop by loop, in CU.Loops order.
      int Cnt = CU.ExpansionBoards.Count; // Offset into expansion boards...
      foreach (Loop L in CU.Loops)
        foreach (IOMatrixBoard IO in L.IOMatrixBoards)
          PutIOMatrixBoard(IO, Cnt++);
      }
    /// <summary>
    /// Puts Io Matrix board.
    /// </summary>
    /// <param name="B">Board.</param>
    /// <param name="Index">Index.</param>
    public void PutIOMatrixBoard(IOMatrixBoard B, int Index)
      {
      // The type code comes from IOMatrixBoardTypeToSSDType: 4 for generic, 5 for fan control, 6
      // otherwise.
      _SSD.Block3.ExpansionBoards[Index].Type = IOMatrixBoardTypeToSSDType(B);
      _SSD.Block3.ExpansionBoards[Index].Address = (ushort)B.Id;
      // Unlike the expansion boards, which write 0 here, a matrix board records the Id of its
      // parent loop.
      _SSD.Block3.ExpansionBoards[Index].NMASTLoop = (ushort)B.Parent.Id;

      if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
        {
        IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;

        _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
        // Outputs and inputs are placed by their own Id within the board, not by list position,
        // and each stores its SSDIndex. An input with Id 15 lands in Inputs[15] wherever it sits
        // in G.Inputs.
        for (int i = 0; i < G.Outputs.Count; i++)
          _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)G.Outputs[i].Id] = (ushort)G.Outputs[i].SSDIndex;
        for (int i = 0; i < G.Inputs.Count; i++)
          _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)G.Inputs[i].Id] = (ushort)G.Inputs[i].SSDIndex;
        }
      else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
        {
        IOMatrixBoardFanControl F = (IOMatrixBoardFanControl)B.Device;

        _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
        // Each fan slot is chosen by the fan control's Id and stores the system-wide fan control
        // number. PutIOUnit3361ForFanControl writes that same number for loop units.
        for (int i = 0; i < F.FanControls.Count; i++)
          _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)F.FanControls[i].Id] = (ushort)F.FanControls[i].SystemGlobalFanControlId;

        }
      else // ZoneControl
        {
        IOMatrixBoardZoneControl Z = (IOMatrixBoardZoneControl)B.Device;

        _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
        // All 16 zone entries are written. Each zone is cast to byte before widening, so only its
        // low 8 bits survive: zone 300 would be stored as 44.
        for (int i = 0; i < 16; i++)
          _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)((byte)Z.Zones[i]);
        }
      }
    /// <summary>
    /// Io matrix board type to SSD type.
    /// </summary>
    /// <param name="B">Board.</param>
    /// <returns>.</returns>
    private ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
      {
      // Any board type that is neither Generic nor FanControl maps to 6, which matches the
      // ZoneControl branch of PutIOMatrixBoard.
      if (B.BoardType == IOMatrixBoard.eBoardType.Generic) return 4;
      else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) return 5;
      else return 6;
      }
    /// <summary>
    /// Sets control unit type.
    /// </summary>
    /// <param name="CU">Control unit.</param>
    /// <param name="Type">Type.</param>
    public void SetControlUnitType(uint CU, int Type)
      {
      // Only control unit numbers 0 to 29 are written; larger numbers are passed over without
      // error. WriteSSD first marks every number below MaxNumberOfControlUnits as not present,
      // then marks the document's units as present.
      if (CU < 30)
        _SSD.Block1.System.ControlUnits[CU] = (byte)Type;
      }

    /// <summary>
    /// Put an alarm or prealarm point
    /// </summary>
    /// <param name="theAlarmPoint">Alarm Point object</param>
    /// <param name="ix">index in the SSD structure</param>
    /// <param name="theStringConverter">String converter</param>
    protected void PutAlarmPoint(AlarmPoint theAlarmPoint, uint ix, StringConverter theStringConverter)
      {
      // we want to put the alarm point in either block 2 or block 3 of the SSD
      // a) if the alarm can be put in block 2, do it there,
      // b) otherwise put it block 3
      // this logic depends on the incrementing of ix
      int SizeBlock2 = _SSD.Block2.AlarmPoints.Length;
      // Block2 takes the first entries and Block3 takes the rest. If Block2 held 100 alarm points,
      // index 99 would go to Block2[99] and index 105 to Block3.AlarmPoints[5].
      if (ix < SizeBlock2)
        PutAlarmPointInBlock(ref _SSD.Block2.AlarmPoints[ix], theAlarmPoint, theStringConverter);
      else
        PutAlarmPointInBlock(ref _SSD.Block3.AlarmPoints[ix - SizeBlock2], theAlarmPoint, theStringConverter);
      }

    private void PutAlarmPointInBlock(ref V3.AlarmPoint SSDAP, AlarmPoint theAlarmPoint, StringConverter theStringConverter)
      {
      // Writes through ref, so the values land in the block array entry itself rather than in a
      // copy.
      SSDAP.Address = theAlarmPoint.Address;
      SSDAP.Zone = theAlarmPoint.Zone;
      SSDAP.Dependent = theAlarmPoint.Dependent;
      SSDAP.Delayed = theAlarmPoint.Delayed;
      SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
      SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
      // Each time channel that is not set is written as 0; a set channel is written as its Id.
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
      // The free text is padded with blanks to MaxControlUnitStringLength before it is converted.
      PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      }

    /// <summary>
    /// Puts alarm points in output structure.
    /// </summary>
    /// <param name="APS">Alarm Points.</param>
    /// <param name="PreAPS">Pre-Alarm Points.</param>
    /// <param name="theStringConverter">User defined characters.</param>

    public void PutAlarmPoints(List<AlarmPoint> APS, List<AlarmPoint> PreAPS, StringConverter theStringConverter)
      {
      // Numbers the given alarm points 0, 1, 2 in list order as SSDIndex and writes each one at
      // that index. SSDIndex therefore equals the point's position across Block2 and Block3.
      uint Cnt = 0;

      // Sorts the AlarmPoints field, which the pre-alarm lookup below searches. WriteSSD passes
      // that same list as APS, already sorted by ArrangeAlarmAndPreWarningPoints.
      AlarmPoints.Sort();

      foreach (AlarmPoint AP in APS)
        {
        AP.SSDIndex = (int)Cnt;
        PutAlarmPoint(AP, Cnt, theStringConverter);
        Cnt++;
        }

      // Need to preserve the index of the corresponding event point in the alarm point structure
      // for the event point, p314, BRARINIA_ZENRELIA_System_Load_Node_Handling_Events_Action, References
      foreach (AlarmPoint APP in PreAPS)
        {
        // Each pre-alarm point takes the SSDIndex of the first alarm point with the same zone and
        // address. The search is linear, so this costs the pre-alarm count times the alarm count
        // in comparisons.
        AlarmPoint AP = null;
        foreach (AlarmPoint APB in AlarmPoints)
          if (APP.Zone == APB.Zone && APP.Address == APB.Address) { AP = APB; break; }
        // When no alarm point matches, the pre-alarm point keeps whatever SSDIndex it already had.
        // Pre-alarm points themselves are never written into the blocks.
        if (AP != null)
          APP.SSDIndex = AP.SSDIndex;
        }
      }
    public void PutExternalFault(ExternalFault theExternalFault, uint ix, StringConverter theStringConverter)
      {
      // Fault numbers are one-based: Id 0 is written as 1. PutControlExpression and PutInput use
      // the same Id + 1 rule, so all three agree.
      _SSD.Block1.ExternalFaults[ix].FaultNumber = (ushort)(theExternalFault.Id + 1);
      PutString(theStringConverter, theExternalFault.Text, ref _SSD.Block1.ExternalFaults[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      }
    public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter)
      {
      uint ix = 0;
      foreach (ExternalFault T in ExternalFaults)
        PutExternalFault(T, ix++, theStringConverter);
      }
    public void PutTechnicalWarning(TechnicalWarning theTechnicalWarning, uint ix, StringConverter theStringConverter)
      {
      // Uses the same one-based numbering as external faults: Id 4 is written as 5.
      _SSD.Block1.TechnicalWarnings[ix].TechnicalWarningNumber = (ushort)(theTechnicalWarning.Id + 1);
      PutString(theStringConverter, theTechnicalWarning.Text, ref _SSD.Block1.TechnicalWarnings[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      }
    public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter)
      {
      uint ix = 0;
      foreach (TechnicalWarning T in TechnicalWarnings)
        PutTechnicalWarning(T, ix++, theStringConverter);
      }

    public void PutInput(Input theInput, uint ix)
      {
      // Writes the type code and activation for every input. The supervised flag is written only
      // for a SupervisedInput; other inputs keep their earlier value.
      _SSD.Block1.Inputs[ix].Type = (ushort)theInput.Type.SSDValue;
      _SSD.Block1.Inputs[ix].Activation = theInput.Activation;
      if (theInput is SupervisedInput) _SSD.Block1.Inputs[ix].Supervised = ((SupervisedInput)theInput).Supervised;
      // Parameter1 depends on the input type, and any type without a branch below leaves both
      // parameters untouched. Alarm and pre-alarm inputs refer to their trigger by SSDIndex, so
      // PutAlarmPoints must already have run, and no trigger gives 0. Interlocking inputs take the
      // InterlockingIndex that ArrangeInterlockingCombinations may have renumbered. External time
      // channel inputs take the channel Id set by ArrangeExternalTimeChannels.
      if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
        {
        if (theInput.Trigger != null)
          _SSD.Block1.Inputs[ix].Parameter1 = (ushort)theInput.Trigger.SSDIndex;
        else
          _SSD.Block1.Inputs[ix].Parameter1 = 0;
        }
      else if (theInput.Type.Id == (uint)Input.TypeInterlockingInput)
        _SSD.Block1.Inputs[ix].Parameter1 = (ushort)theInput.InterlockingIndex;
      else if (theInput.Type.Id == (uint)Input.TypeExternalTimeChannelInput)
        _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(((EBLObject)(theInput.Trigger)).Id);
      else if (theInput.Type.Id == (uint)Input.TypeActivateOutputInput)
        {
        // An activate-output input is expected to carry a TriggerActivateOutput whose selected
        // output sits on a LoopUnit. Parameter0 is that output's Id on the unit.
        TriggerActivateOutput T = theInput.Trigger as TriggerActivateOutput;
        LoopUnit L = T.SelectedOutput.Parent as LoopUnit;
        _SSD.Block1.Inputs[ix].Parameter0 = (ushort)T.SelectedOutput.Id;
        // Packs the unit Id into the low bits, the loop Id shifted left by 8, and the control unit
        // Id shifted left by 10. Unit 5 on loop 2 of control unit 3 gives 5 | 512 | 3072 = 3589.
        _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(L.Id | (L.Parent.Id << 8) | (L.ParentControlUnit.Id << 10));
        }
      else if (theInput.Type.Id == (uint)Input.TypeExternalProgrammableTextFaultInput)
        {
        // External programmable text faults refer to the fault number, Id + 1, as PutExternalFault
        // writes it; 0 means there is no trigger.
        if (theInput.Trigger != null)
          _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger.Id + 1);
        else
          _SSD.Block1.Inputs[ix].Parameter1 = 0;
        }
      else if (theInput.Type.Id == (uint)Input.TypeTechnicalWarningInput)
        {
        // Technical warning inputs use the same one-based number that PutTechnicalWarning writes,
        // with 0 for no trigger.
        if (theInput.Trigger != null)
          _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger.Id + 1);
        else
          _SSD.Block1.Inputs[ix].Parameter1 = 0;
        }
      }

    public void PutInputs(List<Input> Inputs)
      {
      // Inputs are written at their list position, which ArrangeInputsAndOutputs also stored as
      // SSDIndex. Any reference to an input's SSDIndex therefore points at its Block1 entry.
      uint ix = 0;
      foreach (Input I in Inputs)
        PutInput(I, ix++);
      }

    public void PutOutputSignalPeriod(OutputSignalPeriod theOutputSignalPeriod, uint ix)
      {
      // Each time is cast to byte, keeping only its low 8 bits, so 300 would be stored as 44.
      // PulseLength, PulseOff and DeActivation go into PulseWidth, RepeatTime and OffDelayTime.
      _SSD.Block1.OutputSignalPeriods[ix].DelayTime = (byte)theOutputSignalPeriod.DelayTime;
      _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = (byte)theOutputSignalPeriod.PulseLength;
      _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = (byte)theOutputSignalPeriod.PulseOff;
      _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = (byte)theOutputSignalPeriod.DeActivation;
      }
    public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS)
      {
      uint ix = 0;
      foreach (OutputSignalPeriod OSP in OSPS)
        {
        // The index is stored before writing because PutOutput later writes SignalPeriod.SSDIndex
        // + 1. WriteSSD must therefore call this before PutOutputs.
        OSP.SSDIndex = (int)ix;
        PutOutputSignalPeriod(OSP, ix++);
        }
      }

    public void PutOutput(Output theOutput, uint ix, int ControlExpressionIndex)
      {
      // Type is stored as one above the model's value. The signal period is stored as its SSDIndex
      // plus one, so period 0 is written as 1. ControlExpression receives the running number that
      // PutOutputs passes, starting at 1.
      _SSD.Block1.Outputs[ix].Type = theOutput.Type + 1;
      _SSD.Block1.Outputs[ix].ControlExpression = (uint)ControlExpressionIndex;
      _SSD.Block1.Outputs[ix].InterlockingIndex = (uint)theOutput.InterlockingIndex;
      _SSD.Block1.Outputs[ix].OutputSignalPeriod = (uint)((((EBLObject)theOutput.SignalPeriod).SSDIndex) + 1);
      // VoltageOutput is true for SupervisedVoltageOutput objects and any class derived from it.
      _SSD.Block1.Outputs[ix].Supervised = theOutput.IsSupervised();
      _SSD.Block1.Outputs[ix].VoltageOutput = theOutput is SupervisedVoltageOutput;
      _SSD.Block1.Outputs[ix].Activation = theOutput.Activation;
      }

    /// <summary>
    /// Turns an output's control expression into consecutive Block3.ControlExpressions entries
    /// starting at ix, and returns the entry count plus one. Quoted names are first replaced with
    /// numbers: a time channel becomes its Id, and an external fault or technical warning becomes
    /// its Id + 1. The resulting text is then put into reverse Polish order by Compiling.Parser.
    /// </summary>
    public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix)
      {
      // Replacement is plain text substitution of each object's ToString result wrapped in single
      // quotes. Time channels are replaced first, then faults, then warnings, and every occurrence
      // is replaced.
      string CE = theControlExpression;
      foreach (EBLObject O in TimeChannels)
        CE = CE.Replace("'" + O.ToString() + "'", O.Id.ToString());
      foreach (EBLObject O in ExternalFaults)
        CE = CE.Replace("'" + O.ToString() + "'", (O.Id + 1).ToString());
      foreach (EBLObject O in TechnicalWarnings)
        CE = CE.Replace("'" + O.ToString() + "'", (O.Id + 1).ToString());

      Compiling.Parser P = new Compiling.Parser();

      List<Compiling.Identifier> L = P.InfixToReversePolish(CE);

      // Each operand takes one entry, and an operator that directly follows it in reverse Polish
      // order is folded into the same entry and skipped. For A & B the tokens are A B &: A fills
      // entry ix, and B fills ix + 1 together with And, two entries in all.
      uint Tmp = ix;
      for (int i = 0; i < L.Count; i++)
        {
        Compiling.Identifier Id = L[i] as Compiling.Identifier;
        // An operator that does not directly follow an operand takes an entry of its own. For !(A
        // & B) the tokens A B & ! give A, then B with And, then a third entry holding only Not.
        // Only &, | and ! are recognized.
        if (Id.IsOperator)
          {
          if (Id.IdentifierString == "&")
            _SSD.Block3.ControlExpressions[ix].Operator = (int)V3.ControlExpressionOperator.Operator.And;
          else if (Id.IdentifierString == "|")
            _SSD.Block3.ControlExpressions[ix].Operator = (int)V3.ControlExpressionOperator.Operator.Or;
          else if (Id.IdentifierString == "!")
            _SSD.Block3.ControlExpressions[ix].Operator = (int)V3.ControlExpressionOperator.Operator.Not;
          }
        else
          {
          // The identifier's SSDConstant is cast to byte.
          _SSD.Block3.ControlExpressions[ix].Identifier = (byte)Id.SSDConstant;
          if (i + 1 < L.Count)
            {
            Compiling.Identifier Id2 = L[i + 1] as Compiling.Identifier;
            if (Id2.IdentifierString == "&")
              {
              _SSD.Block3.ControlExpressions[ix].Operator = (int)V3.ControlExpressionOperator.Operator.And;
              i++;
              }
            else if (Id2.IdentifierString == "|")
              {
              _SSD.Block3.ControlExpressions[ix].Operator = (int)V3.ControlExpressionOperator.Operator.Or;
              i++;
              }
            else if (Id2.IdentifierString == "!")
              {
              _SSD.Block3.ControlExpressions[ix].Operator = (int)V3.ControlExpressionOperator.Operator.Not;
              i++;
              }
            }
          // Up to five parameters are parsed from text, the first three as UInt16 and the last two
          // as Byte. Text that is not a number in range throws from Parse.
          if (Id.NumberOfParameters > 0) _SSD.Block3.ControlExpressions[ix].Parameter0 = UInt16.Parse(Id.Parameters[0]);
          if (Id.NumberOfParameters > 1) _SSD.Block3.ControlExpressions[ix].Parameter1 = UInt16.Parse(Id.Parameters[1]);
          if (Id.NumberOfParameters > 2) _SSD.Block3.ControlExpressions[ix].Parameter2 = UInt16.Parse(Id.Parameters[2]);
          if (Id.NumberOfParameters > 3) _SSD.Block3.ControlExpressions[ix].Parameter3 = Byte.Parse(Id.Parameters[3]);
          if (Id.NumberOfParameters > 4) _SSD.Block3.ControlExpressions[ix].Parameter4 = Byte.Parse(Id.Parameters[4]);
          }

        ix++;
        }
      // ix now points one past the last written entry, so the result is the number of entries
      // written plus 1; two entries return 3. PutOutputs adds this to its running offset, so each
      // expression is followed by one entry that this method does not write.
      return (ix - Tmp + 1);
      }

    public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings)
      {
      // SSDExpressionIx is the next free entry in Block3.ControlExpressions.
      // ControlExpressionIndex is a separate running number, starting at 1, that is written into
      // each output. SSDOutputIx is the Block1 output slot.
      uint SSDExpressionIx = 0;
      int ControlExpressionIndex = 1;
      uint SSDOutputIx = 0;
      foreach (Output O in Outputs)
        {
        // Only outputs with a control expression are written, in the order ArrangeInputsAndOutputs
        // sorted them. That method gave exactly these outputs SSDIndex 0, 1, 2, so SSDOutputIx
        // equals each written output's SSDIndex.
        if (O.HasControlExpression)
          {
          PutOutput(O, SSDOutputIx, ControlExpressionIndex++);
          SSDExpressionIx += PutControlExpression(O.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, SSDExpressionIx);
          SSDOutputIx++;
          }
        }
      }

    public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
      {
      if (i > _SSD.Block1.System.Algorithms.Length) Trace.WriteLine("Konstigt");
      // Writes the smoke parameters into algorithm slot i, each cast to byte so only its low 8
      // bits remain. The other Put...Algorithm methods fill their own union member of the same
      // slot in the same way.
      _SSD.Block1.System.Algorithms[i].Type = (ushort)V3.Algorithm.AlgorithmTypes.SmokeDetector;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
      }

    public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
      {
      _SSD.Block1.System.Algorithms[i].Type = (ushort)V3.Algorithm.AlgorithmTypes.FixedAlgorithm;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
      }

    public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
      {
      _SSD.Block1.System.Algorithms[i].Type = (ushort)V3.Algorithm.AlgorithmTypes.DiffFixed;
      _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
      _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
      _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
      _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
      _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
      }

    public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
      {
      _SSD.Block1.System.Algorithms[i].Type = (ushort)V3.Algorithm.AlgorithmTypes.Combined;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
      }

    public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
      {
      _SSD.Block1.System.Algorithms[i].Type = (ushort)V3.Algorithm.AlgorithmTypes.ClassicSmoke;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
      _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
      }

    public void PutAlgorithms(List<Algorithm> Algorithms, StringConverter theStringConverter)
      {
      int ix = 0;
      foreach (Algorithm A in Algorithms)
        {
        // Algorithm kinds are tried in a fixed order and the first matching cast wins, so a type
        // derived from a kind tried earlier is written as that earlier kind. An algorithm that
        // matches none leaves Type and its parameters untouched.
        SmokeAlgorithm SA = A as SmokeAlgorithm;
        FixedAlgorithm FA = A as FixedAlgorithm;
        DiffFixedAlgorithm DFA = A as DiffFixedAlgorithm;
        CombinedDecisionAlgorithm CDA = A as CombinedDecisionAlgorithm;
        ClassicAlgorithm CA = A as ClassicAlgorithm;
        if (SA != null) PutSmokeAlgorithm(SA, theStringConverter, ix);
        else if (FA != null) PutFixedAlgorithm(FA, theStringConverter, ix);
        else if (DFA != null) PutDiffFixedAlgorithm(DFA, theStringConverter, ix);
        else if (CDA != null) PutCombinedDecisionAlgorithm(CDA, theStringConverter, ix);
        else if (CA != null) PutClassicAlgorithm(CA, theStringConverter, ix);
        // Every algorithm, matched or not, gets its abbreviation padded to 6 characters and takes
        // the next slot, so slots follow list order.
        PutString(theStringConverter, A.Abbreviation, ref _SSD.Block1.System.Algorithms[ix].Abbreviation, 6, true);
        ix++;
        }
      }

    public void PutTimeChannelDay(List<BRARINIA.ZENRELIA.Types.Interval> Intervals, int T, int D)
      {
      // The i-th interval of the day fills slot i, so a day can hold no more intervals than HourOn
      // has slots. Slots beyond the list keep their earlier values.
      for (int i = 0; i < Intervals.Count; i++)
        {
        Interval I = (Interval)Intervals[i];
        // Interval ends are counted in 5-minute steps from midnight. F = 100 means 500 minutes,
        // which is stored as hour 8 and minute 20; T is handled the same way.
        _SSD.Block1.System.TimeChannels[T].Day[D].HourOn[i] = (byte)((I.F * 5) / 60);
        _SSD.Block1.System.TimeChannels[T].Day[D].MinuteOn[i] = (byte)((I.F * 5) % 60);
        _SSD.Block1.System.TimeChannels[T].Day[D].HourOff[i] = (byte)((I.T * 5) / 60);
        _SSD.Block1.System.TimeChannels[T].Day[D].MinuteOff[i] = (byte)((I.T * 5) % 60);
        }
      }
    public void PutTimeChannel(InternalTimeChannel T, int i)
      {
      // Days 0 to 6 are Monday to Sunday, and day 7 holds the national-holiday intervals.
      PutTimeChannelDay(T.MondayIntervals, i, 0);
      PutTimeChannelDay(T.TuesdayIntervals, i, 1);
      PutTimeChannelDay(T.WednesdayIntervals, i, 2);
      PutTimeChannelDay(T.ThursdayIntervals, i, 3);
      PutTimeChannelDay(T.FridayIntervals, i, 4);
      PutTimeChannelDay(T.SaturdayIntervals, i, 5);
      PutTimeChannelDay(T.SundayIntervals, i, 6);
      PutTimeChannelDay(T.NHIntervals, i, 7);
      }
    public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels)
      {
      int ix = 0;
      // Null entries are passed over without taking a slot, so any channel after a null moves down
      // one slot.
      foreach (InternalTimeChannel T in InternalTimeChannels)
        if (T != null)
          PutTimeChannel(T, ix++);
      }

    #region Loop stuff
    public void PutMCP3333(MCP3333 LU, int i, int LUIndex)
      {
      // Each loop-unit writer picks its entry by the unit's Id within loop i, not by its position
      // in the loop, and stores that Id as Address. Type codes come from V3.LoopUnit.Types. Alarm
      // point references are the SSDIndex values set by PutAlarmPoints.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.ManualCallPointDetector;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      }

    public void PutZI12821(ZI12821 theZI1, int i, int LUIndex)
      {
      _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Type = (ushort)V3.LoopUnit.Types.ZoneInterfaceDetector2335;
      _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Address = (ushort)(theZI1.Id);
      _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
      }

    public void PutOPT4301(OPT4301 LU, int i, int LUIndex)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.OpticSmokeSensor4301;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      // Algorithm references are the algorithms' own Ids. The regular algorithm, the alternative
      // algorithm and its time channel are each dereferenced, so all three must be set.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
      }

    public void PutAMD4400(AMD4400 LU, int i, int LUIndex)
      {
      // Algorithm Ids 21 to 25 map to codes 0 to 4, for both the regular and the alternative
      // algorithm; Id 23, for example, becomes 2. Any other Id leaves the code at 0.
      int AlgType = 0;
      int AltAlgType = 0;
      //
      // From list of algorithms in alarm_algorithm.fst
      //
      switch (LU.AlgorithmData.RegularAlgorithm.Id)
        {
        case 21: AlgType = 0; break; // US EN54 U19/16
        case 22: AlgType = 1; break; // US EN54 U18/10
        case 23: AlgType = 2; break; // US EN54 U18/10M
        case 24: AlgType = 3; break; // US EN54 U18/7.5H
        case 25: AlgType = 4; break; // US EN54 U18/7.5
        }

      switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
        {
        case 21: AltAlgType = 0; break; // US EN54 U19/16
        case 22: AltAlgType = 1; break; // US EN54 U18/10
        case 23: AltAlgType = 2; break; // US EN54 U18/10M
        case 24: AltAlgType = 3; break; // US EN54 U18/7.5H
        case 25: AltAlgType = 4; break; // US EN54 U18/7.5
        }

      // Learning mode overrides both mappings: the regular code becomes 5 and the alternative code
      // becomes 0.
      if (LU.AlgorithmData.LearningMode)
        {
        AlgType = 5;// Self Learning
        AltAlgType = 0;
        }

      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.AnalogMultiDetector4400;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)AlgType; // Type does not correspond to internal type
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)AltAlgType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
      }

    public void PutOPT4401(OPT4401 LU, int i, int LUIndex)
      {
      // Follows the same scheme as PutAMD4400, but maps Ids 26 to 28 to codes 0 to 2. Learning
      // mode again forces codes 5 and 0.
      int AlgType = 0;
      int AltAlgType = 0;
      //
      // From list of algorithms in alarm_algorithm.fst
      //
      switch (LU.AlgorithmData.RegularAlgorithm.Id)
        {
        case 26: AlgType = 0; break; // US EN54 U18/7.5
        case 27: AlgType = 1; break; // US EN54 U18/10
        case 28: AlgType = 2; break; // US EN54 U18/16
        }

      switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
        {
        case 26: AltAlgType = 0; break; // US EN54 U18/7.5
        case 27: AltAlgType = 1; break; // US EN54 U18/10
        case 28: AltAlgType = 2; break; // US EN54 U18/16
        }

      if (LU.AlgorithmData.LearningMode)
        {
        AlgType = 5;// Self Learning
        AltAlgType = 0;
        }

      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.AnalogPhotoelectricSmokeDetector4401;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)AlgType; // Type does not correspond to internal type
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)AltAlgType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
      }

    public void PutADB2330(ADB2330 LU, int i, int LUIndex)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.AddressableDetectorBase2330;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
      }

    public void PutAMD4300(AMD4300 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.MultiDetector4300;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);

      // Functionality is stored as given. The smoke fields are always written.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality; // Type does not correspond to internal type


      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)(LU.SmokeAlgorithmData.RegularAlgorithm.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

      // Functionality 0 also writes the heat alarm point, and 0 or 1 also writes the heat
      // algorithms. Any other value leaves all heat fields with their earlier values.
      if (LU.Functionality == 0) //Smoke and heat
        _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)(LU.HeatAlarmPoint.SSDIndex);

      if ((LU.Functionality == 0) || (LU.Functionality == 1))
        {
        _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)(LU.HeatAlgorithmData.RegularAlgorithm.Id);
        _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.Id;
        _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
      }

    public void PutAHD3308(AHD3308 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.HeatSensor3308;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)(LU.AlgorithmData.RegularAlgorithm.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
      }

    private void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.AAFControlUnit9914;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);    // Not used

      // The AAF zone is cast to byte. Five zone and address pairs are copied from ZoneAddresses[0]
      // to ZoneAddresses[4], so the unit must carry at least five pairs.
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
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.EnergyRedundanceControlUnit;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);    // Not used
      }
    public void PutMIO3361(MIO3361 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.MonitorIOControlUnit;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);    // Not used
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
      // Decides what the first input slot refers to. An alarm-point input that is not a zone line
      // refers to the input itself, with the flag set to true. A zone-line input refers to its
      // trigger's alarm point SSDIndex, with the flag set to false. Any other input refers to
      // itself, with the flag set to true.
      if (LU.Inputs[0].IsAlarmPointType)
        {
        if (LU.Inputs[0].Type.Id != (uint)Input.TypeZoneLineInput)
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
      // The second input and both outputs are always written as their SSDIndex values.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
      }

    public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.FanControl;
      // FanNumber is written only when a fan control is set, using the same system-wide number
      // that PutIOMatrixBoard writes; otherwise FanNumber keeps its earlier value. Activation goes
      // into NormallyStopped, and the fault detection time is cast to byte.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
      // Fan control is set from either input or from a fan control.
      if (LU.FanControl != null)
        _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = (byte)LU.FanControl.SystemGlobalFanControlId;

      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
      }

    public void PutSU2_3364(SU23364 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.TwoVoltageOutputUnit;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);    // Not used
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
      // Outputs 0 to 2 fill Output1 to Output3, and FireDoorClosing goes into ABDL.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)((Output)(LU.Outputs[0])).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)((Output)(LU.Outputs[1])).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)((Output)(LU.Outputs[2])).SSDIndex;
      }

    public void PutASI3377(ASI3377 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.NonAddressingSiren3377;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);    // Not used
      // The outputs and sound types come from the SounderOrSiren priorities: high goes to Output1
      // and SoundType1, medium to the second pair, and low to the third. PutASI4477, PutASB3378
      // and PutASB3379 use the same mapping.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)((Output)(((SounderOrSiren)LU).HighPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)((Output)(((SounderOrSiren)LU).MediumPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)((Output)(((SounderOrSiren)LU).LowPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;

      }

    public void PutASI4477(ASI4477 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.AddressingSiren4477;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)((Output)(((SounderOrSiren)LU).HighPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)((Output)(((SounderOrSiren)LU).MediumPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)((Output)(((SounderOrSiren)LU).LowPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
      // The isolator variant also records its sequence number, as PutSCI4370 and PutMCP4333 do.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;

      }

    public void PutASB3378(ASB3378 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.SounderBase3378;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);    // Not used
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)((Output)(((SounderOrSiren)LU).HighPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)((Output)(((SounderOrSiren)LU).MediumPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)((Output)(((SounderOrSiren)LU).LowPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;

      }

    public void PutASB3379(ASB3379 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.SounderBase3379;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);    // Not used
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)((Output)(((SounderOrSiren)LU).HighPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)((Output)(((SounderOrSiren)LU).MediumPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)((Output)(((SounderOrSiren)LU).LowPriorityOutput)).SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
      // Only the 3379 base also carries the high sound output flag.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;

      }

    public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.Wireless_USAddressableBaseStation;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);    // Not used

      // The detector count is always written as 0.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = (ushort)0;
      }

    public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.Wireless_USOpticalDetector4601;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);    // Not used
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

      }

    public void PutAddressableBeacon4380(AddressableBeacon4380 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.AddressableBeacon4380;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
      }

    public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, int i)
      {
      // The 4383 indicator is written with the type code and union member of the 4380 beacon, so
      // the two produce identical entries.
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.AddressableBeacon4380;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
      }


    #endregion

    /// <summary>
    /// Put a ShortCircuitIsolatorUnit4370.
    /// </summary>
    /// <param name="LU">short circuit isolator unit 4370.</param>
    /// <param name="i">The index in the loop.</param>
    public void PutSCI4370(SCI4370 LU, int i)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.ADDRESSING_SHORT_CIRCUIT_ISOLATOR_4370;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)(LU.Id);
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;

      }

    public void Put9901(TwoOutputs9901 LU, int i, int LUIndex)
      {
      }

    public void Put9902(TwoInputs9902 LU, int i, int LUIndex)
      {
      }

    public void Put9903(ZoneInterface9903 LU, int i, int LUIndex)
      {
      }

    public void Put9904(TwoOutputsTwoInputs9904 LU, int i, int LUIndex)
      {
      }

    public void Put9905(ZoneInterfaceFor4Zones9905 LU, int i, int LUIndex)
      {
      }

    public void Put9906(AlarmDeviceUnit9906 LU, int i, int LUIndex)
      {
      }

    public void Put9907(IsolatorForPowerSupply9907 LU, int i, int LUIndex)
      {
      }

    public void Put9909(OpticalSmokeDetector9909 LU, int i, int LUIndex)
      {
      }

    public void Put9910(AHD9910 LU, int i, int LUIndex)
      {
      }

    public void Put9911(MCP9911 LU, int i, int LUIndex)
      {
      }

    private void Put9912(FourOutputs9912 LU, int i, int LUIndex)
      {
      }

    private void Put9913(EightInputs9913 LU, int i, int LUIndex)
      {
      }

    public void Put9915(TwoOutputsTwoInputs9915 LU, int i, int LUIndex)
      {
      }

    public void PutMCP2333(MCP2333 LU, int i, int LUIndex)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.ManualCallPointSingleAddressing2333;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      }

    public void PutMCP4333(MCP4433 LU, int i, int LUIndex)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.ManualCallPoint4333;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
      }

    public void PutAHD2340(AHD2340_2341 LU, int i, int LUIndex)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.HeatDetector2340;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      }

    public void PutION2300(ION2300 LU, int i, int LUIndex)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.IonizationSmokeSensor2300;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
      }

    public void PutOPT2304(OPT2304 LU, int i, int LUIndex)
      {
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = (ushort)V3.LoopUnit.Types.OpticSmokeSensor2304;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
      }

    public void PutLoop(Loop L, int i)
      {

      // Only DisableAtStartup and the units are written here. Slot i is the loop's position in
      // CU.Loops, as passed by WriteSSD.
      _SSD.Block1.Loops[i].DisableAtStartup = L.DisableAtStartup;

      // ix counts only the units whose case uses ix++, and it is passed to the writers as LUIndex.
      // The slot each writer fills is still chosen by the unit's Id.
      int ix = 0;
      foreach (LoopUnit LU in L.LoopUnits)
        {
        // Dispatch is by the unit's Type code, and each as-cast expects the matching class; a
        // mismatch gives null and fails when the writer reads the unit. IOUnit3361ForFanControl
        // uses a direct cast, which throws at the cast instead.
        switch (LU.Type)
          {
          case (ushort)LoopUnit.IOUnitTwoOutputs9901: Put9901(LU as TwoOutputs9901, i, ix++); break;
          case (ushort)LoopUnit.IOUnitTwoInputs9902: Put9902(LU as TwoInputs9902, i, ix++); break;
          case (ushort)LoopUnit.IOUnitZoneInterface9903: Put9903(LU as ZoneInterface9903, i, ix++); break;
          case (ushort)LoopUnit.IOUnitTwoInputsTwoOutputs9904: Put9904(LU as TwoOutputsTwoInputs9904, i, ix++); break;
          case (ushort)LoopUnit.IOUnitZoneInterfaceFor4Zones9905: Put9905(LU as ZoneInterfaceFor4Zones9905, i, ix++); break;
          case (ushort)LoopUnit.AlarmDeviceUnit9906: Put9906(LU as AlarmDeviceUnit9906, i, ix++); break;
          case (ushort)LoopUnit.PowerSupplyIsolator9907: Put9907(LU as IsolatorForPowerSupply9907, i, ix++); break;
          case (ushort)LoopUnit.OpticalSmokeDetector9909: Put9909(LU as OpticalSmokeDetector9909, i, ix++); break;
          case (ushort)LoopUnit.HeatDetector9910: Put9910(LU as AHD9910, i, ix++); break;
          case (ushort)LoopUnit.ManualCallPoint9911: Put9911(LU as MCP9911, i, ix++); break;
          case (ushort)LoopUnit.IOUnitFourOutputs9912: Put9912(LU as FourOutputs9912, i, ix++); break;
          case (ushort)LoopUnit.IOUnitEigthInputs9913: Put9913(LU as EightInputs9913, i, ix++); break;
          case (ushort)LoopUnit.IOUnitTwoInputsTwoOutputs9915: Put9915(LU as TwoOutputsTwoInputs9915, i, ix++); break;
          case (ushort)LoopUnit.OpticalSensor4301: PutOPT4301(LU as OPT4301, i, ix++); break;
          case (ushort)LoopUnit.AnalogMultiDetector4400: PutAMD4400(LU as AMD4400, i, ix++); break;
          case (ushort)LoopUnit.AnalogPhotoelectricSmokeDetector4401: PutOPT4401(LU as OPT4401, i, ix++); break;
          case (ushort)LoopUnit.AddressableDetectorBase2330: PutADB2330(LU as ADB2330, i, ix++); break;
          case (ushort)LoopUnit.HeatSensor3308: PutAHD3308(LU as AHD3308, i); break;
          case (ushort)LoopUnit.MultiSensor4300: PutAMD4300(LU as AMD4300, i); break;
          case (ushort)LoopUnit.ManualCallPoint3333: PutMCP3333(LU as MCP3333, i, ix); break;
          case (ushort)LoopUnit.ZoneInterface2821: PutZI12821(LU as ZI12821, i, ix); break;
          case (ushort)LoopUnit.IOUnit3361: PutMIO3361(LU as MIO3361, i); break;
          case (ushort)LoopUnit.IOUnit3361ForFanControl: PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, i); break; // A 3361 unit, but treated separately
          case (ushort)LoopUnit.Addressable2VoltageOutputUnit3364: PutSU2_3364(LU as SU23364, i); break;
          case (ushort)LoopUnit.AddressableExternalPowerSupply3366: PutEPS3366(LU as EPS3366, i); break;
          case (ushort)LoopUnit.AddressableSiren3377: PutASI3377(LU as ASI3377, i); break;
          case (ushort)LoopUnit.AddressableSirenWithIsolator4477: PutASI4477(LU as ASI4477, i); break;
          case (ushort)LoopUnit.AddressableSounderBase3378: PutASB3378(LU as ASB3378, i); break;
          case (ushort)LoopUnit.AddressableSounderBase3379: PutASB3379(LU as ASB3379, i); break;
          case (ushort)LoopUnit.ShortCircuitIsolator4370: PutSCI4370(LU as SCI4370, i); break;
          case (ushort)LoopUnit.IOUnitAAFC: PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, i); break;
          case (ushort)LoopUnit.WirelessBaseStation: PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, i); break;
          case (ushort)LoopUnit.WirelessSmokeDetector: PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, i); break;
          case (ushort)LoopUnit.AddressableBeacon4380: PutAddressableBeacon4380(LU as AddressableBeacon4380, i); break;
          case (ushort)LoopUnit.EnhancedLightIndicator4383: PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, i); break;
          case (ushort)LoopUnit.ManualCallPoint2333: PutMCP2333(LU as MCP2333, i, ix); break;
          case (ushort)LoopUnit.ManualCallPointWithIsolator4433: PutMCP4333(LU as MCP4433, i, ix); break;
          case (ushort)LoopUnit.HeatDetector2340_2341: PutAHD2340(LU as AHD2340_2341, i, ix); break;
          case (ushort)LoopUnit.SmokeDetector2300: PutION2300(LU as ION2300, i, ix); break;
          case (ushort)LoopUnit.SmokeDetector2304: PutOPT2304(LU as OPT2304, i, ix); break;

          // Unknown type codes write nothing for that unit.
          default: break;
          }
        }
      }

    /// <summary>
    /// Put the Fire Door Closing Control unit.
    /// </summary>
    /// <param name="CU"></param>
    private void PutFireDoorClosingControlUnit(ControlUnit CU)
      {
      }
    /// <summary>
    /// Puts a user defined string in the format that the control uses
    /// </summary>
    /// <param name="SC">A function to convert .NET 7-bit ASCII strings to the character representation of the control unit, 
    /// usually defined to be UTF-16</param>
    /// <param name="S">Original Text</param>
    /// <param name="Dest">Buffer pointer</param>
    /// <param name="Max">Maximum length of resulting string</param>
    /// <param name="fPadWithBlanks">The string is padded with blanks up to the maximum length.</param>
    private void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
      {
      // With padding on, blanks are appended until the string reaches Max characters. Longer
      // strings are kept whole, and a null string throws at S.Length.
      if (fPadWithBlanks)
        {// pad with spaces up to max chars
        while (S.Length < Max) S += " ";
        }
      // The converted bytes go into Dest from offset 0, and bytes past them keep their old values.
      // If the converted form is longer than Dest, CopyTo throws an ArgumentException.
      byte[] Converted = SC.ToControlUnitString(S);
      Converted.CopyTo(Dest, 0);
      }
    /// <summary>
    /// Put the download information.
    /// </summary>
    /// <param name="SystemName"></param>
    /// <param name="CU"></param>
    /// <param name="theStringConverter"></param>
    public void PutDownloadInformation(string SystemName, ControlUnit CU, StringConverter theStringConverter)
      {
      // The first text joins the system name and the latest download time, formatted as yyyy-MM-dd
      // HH:mm, with a newline between them.
      string H5A4Message = SystemName + Environment.NewLine + CU.LatestDownload.ToString("yyyy-MM-dd HH:mm");
      PutString(theStringConverter, H5A4Message, ref _SSD.Block1.H5A4String.Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      PutString(theStringConverter, CU.WindowsComputer, ref _SSD.Block1.DownloadInformation.ComputerName, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      PutString(theStringConverter, CU.WindowsDomain, ref _SSD.Block1.DownloadInformation.DomainName, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      PutString(theStringConverter, CU.WindowsUser, ref _SSD.Block1.DownloadInformation.UserName, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      }
    /// <summary>
    /// Put a control unit.
    /// </summary>
    /// <param name="CU"></param>
    /// <param name="theStringConverter"></param>
    public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter)
      {
      // CU.Id is cast to byte first, so only its low 8 bits are kept. The same value is written
      // again further down.
      _SSD.Block1.ControlUnit.ControlUnitId = (ushort)((byte)(CU.Id));

      // The voltage outputs, relay outputs and general inputs are copied by position up to the
      // counts in Constants.Instance, so CU must have at least that many of each. An output
      // without a control expression carries SSDIndex -1.
      for (int i = 0; i < (int)Constants.Instance.NumberOfControlUnitVoltageOutputs; i++)
        _SSD.Block1.ControlUnit.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
      for (int i = 0; i < (int)Constants.Instance.NumberOfControlUnitRelayOutputs; i++)
        _SSD.Block1.ControlUnit.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
      for (int i = 0; i < (int)Constants.Instance.NumberOfControlUnitInputs; i++)
        _SSD.Block1.ControlUnit.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
      // Only control units numbered below 30 can be flagged for selective alarm presentation;
      // others are passed over.
      foreach (AlarmPresentationSelectedControlUnit A in CU.SelectiveAlarmPresentationControlUnits.Items)
        if (A.ContainedEBLObject.Id < 30)
          _SSD.Block1.ControlUnit.SelectedAlarmPresentationControlUnits[(int)A.ContainedEBLObject.Id] = 1;

      //Put the rest of the control unit data.
      _SSD.Block1.ControlUnit.ControlUnitId = (ushort)((byte)(CU.Id));
      _SSD.Block1.ControlUnit.DataConverterInstalled = CU.DataConverter;
      _SSD.Block1.ControlUnit.MMIBoardMounted = CU.MMI;
      _SSD.Block1.ControlUnit.PrinterMounted = CU.Printer;
      _SSD.Block1.ControlUnit.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
      _SSD.Block1.ControlUnit.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
      _SSD.Block1.ControlUnit.Prewarning = CU.UsePreWarning;
      // With selective alarm reset on, the unit's own bit is set first, then the bit of each
      // listed unit. Nothing is cleared when the option is off.
      if (CU.UseSelectiveAlarmReset)
        {
        // Need to set the bit for this CU always...
        _SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.Id, true);
        for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
          _SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
        }
      }


    /// <summary>
    /// Put the system information
    /// </summary>
    /// <param name="Sys">The system</param>
    /// <param name="fATRActivatedByInput">ATR IO Type is used</param>
    /// <param name="fFTRActivatedByInput">FTR IO Type is used</param>
    /// <param name="fExtinguishingActivatedByInput">Extinguishing IO Type is used</param>
    /// <param name="fVentilationActivatedByInput">Ventilation IO Type is used</param>
    /// <param name="theStringConverter">String converter</param>
    public void PutSystem(EBLSystem Sys,
        bool fATRActivatedByInput,
        bool fFTRActivatedByInput,
        bool fExtinguishingActivatedByInput,
        bool fVentilationActivatedByInput,
        StringConverter theStringConverter)
      {
      #region System Settings
      // Copies the system-wide settings one to one, without any conversion in these assignments.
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
      #endregion

      #region Alert Annunication
      // Each time and the zone count are cast to ushort, so only their low 16 bits are kept.
      _SSD.Block1.System.AlertAnnunciation.AlertAckTime = (ushort)Sys.AlertAnnunciationAcknowledgementTime;
      _SSD.Block1.System.AlertAnnunciation.AlertInvestTime = (ushort)Sys.AlertAnnunciationInvestigationTime;
      _SSD.Block1.System.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
      _SSD.Block1.System.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;
      #endregion

      #region Aaf
      _SSD.Block1.System.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
      _SSD.Block1.System.AAFInvestigationTime = Sys.AAFInvestigationTime;
      #endregion

      #region Fire Door Closing
      _SSD.Block1.System.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
      _SSD.Block1.System.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
      _SSD.Block1.System.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;
      #endregion

      #region Daylight Saving
      _SSD.Block1.System.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
      #endregion

      #region FAR
      _SSD.Block1.System.DelayedAlarmTime = Sys.AlarmPointDelayTime;
      _SSD.Block1.System.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
      #endregion

      #region ATR, Extinguishing, FTR, Ventilation
      // These four flags do not come from Sys. WriteSSD passes true for each type that has at
      // least one input anywhere in the document.
      _SSD.Block1.System.ATRActivatedByInput = fATRActivatedByInput;
      _SSD.Block1.System.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
      _SSD.Block1.System.FTRActivatedByInput = fFTRActivatedByInput;
      _SSD.Block1.System.VentilationActivatedByInput = fVentilationActivatedByInput;
      #endregion

      _SSD.Block1.System.GreenPollingLED = Sys.GreenPollingLED;

      // The user text is padded with blanks to MaxControlUnitStringLength before conversion.
      PutString(theStringConverter, Sys.UserDefinableText, ref _SSD.Block1.LCDBottomRow.Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      }// PutSystem ends

    /// <summary>
    /// Looks up the loop unit that contains an alarm point
    /// </summary>
    /// <param name="AP"></param>
    /// <param name="CU"></param>
    protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
      {
      // Walks every loop and unit of CU and returns the first unit whose GetAlarmPoints result
      // contains AP, compared with ==. Units that return null are passed over, and null is
      // returned when no unit matches.
      foreach (Loop L in CU.Loops)
        foreach (LoopUnit LU in L.LoopUnits)
          {
          AlarmPoint[] Tmp = LU.GetAlarmPoints();
          if (Tmp != null)
            foreach (AlarmPoint A in Tmp)
              if (AP == A) return LU;
          }
      return null;
      }

    /// <summary>
    /// Calculate the zone-address-vs-technical-number table (TTable) used by the system at the time
    /// for alarm point display. Said table also contains the extra number of times that the alarm
    /// location can have to activate alarms.
    /// </summary>
    /// <param name="AlarmPoints">Sorted vector of Alarm points</param>
    /// <param name="CU">Control Unit cContainer</param>
    protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU)
      {
      // Writes one row per alarm point in the given order. Each row stores the point's zone and
      // address together with the unit's loop Id and unit Id.
      int ix = 0;
      foreach (AlarmPoint A in AlarmPoints)
        {
        LoopUnit L = FindLoopUnitWithAlarmPoint(A, CU);
        // Points not found on any loop unit are skipped without taking a row, so rows stay packed.
        // Each lookup scans the whole control unit.
        if (L != null)
          {
          _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[ix].Zone = (ushort)A.Zone;
          _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[ix].Address = (byte)A.Address;
          _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[ix].Loop = (byte)L.Parent.Id;
          _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[ix].LoopAddress = (byte)L.Id;
          ix++;
          }
        }
      // ZoneAddressSize records how many rows were filled, which can be fewer than the number of
      // alarm points.
      _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize = (ushort)ix;
      }
    /// <summary>
    /// Calculate the technical number vs zone address table, required to write the event
    /// information in the log row in the control unit. This  table is considered "read-only" 
    /// </summary>
    /// <param name="C">Control Unit container</param>
    /// <returns></returns>
    protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C)
      {
      // Rows are written loop by loop and unit by unit, one per alarm point of each unit, so a
      // unit with several alarm points fills consecutive rows. The row count is stored in
      // TechnicalNumberSize and returned.
      int i = 0;
      foreach (Loop L in C.Loops)
        foreach (LoopUnit LU in L.LoopUnits)
          {
          AlarmPoint[] Tmp = LU.GetAlarmPoints();
          if (Tmp != null)
            {
            // ix restarts at 1 for each unit, so MoreOfSameTechnicalNumber is true on every row of
            // the unit except its last. A unit with three alarm points gives true, true, false.
            int ix = 1;
            foreach (AlarmPoint A in Tmp)
              {
              _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Loop = (byte)L.Id;
              _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].LoopAddress = (byte)LU.Id;
              _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Zone = (ushort)A.Zone;
              // The address is cast to byte before widening, so only its low 8 bits are stored.
              _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Address = (ushort)((byte)A.Address);
              _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].MoreOfSameTechnicalNumber = (ix < Tmp.Length);
              ix++;
              i++;
              }
            }
          }
      _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize = (ushort)i;
      return i;
      }
    public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU)
      {
      // The first table follows the sorted alarm point list, while the second follows the loop and
      // unit order of CU.
      PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU);
      PutTechnicalNumberToZoneAddressTable(CU);
      }
    /// <summary>
    /// Put display units.
    /// </summary>
    /// <param name="Units"></param>
    public void PutDisplayUnits(DisplayUnitCollection Units)
      {
      foreach (DisplayUnit D in Units)
        {
        // Each display unit goes into the slot named by its Id and stores its type plus one, so
        // type 0 is written as 1. Slots with no unit keep their earlier values.
        _SSD.Block1.DisplayUnits.Units[D.Id] = (byte)(D.Type + 1);
        }
      }

    /// <summary>
    /// Put an interlocking combination.
    /// </summary>
    /// <param name="IC"></param>
    /// <param name="ix"></param>
    /// <param name="theStringConverter"></param>
    protected void PutInterlockingCombination(InterlockingCombination IC, uint ix, StringConverter theStringConverter)
      {
      // Writes one combination into Block4 slot ix. That slot is its position in the sorted list,
      // which also equals its InterlockingIndex when renumbering was requested.
      _SSD.Block4.Interlockings[ix].Area = (uint)IC.Area;
      _SSD.Block4.Interlockings[ix].Point = (uint)IC.Point;
      _SSD.Block4.Interlockings[ix].ActivateBuzzer = IC.ActivateBuzzer;
      _SSD.Block4.Interlockings[ix].Fault = IC.Fault;
      _SSD.Block4.Interlockings[ix].FaultDetectionTime = (uint)IC.FaultDetectionTime;
      _SSD.Block4.Interlockings[ix].LatchingOutput = IC.LatchingOutput;
      // A null text is written as an empty string padded with blanks, because PutString cannot
      // take null.
      if (IC.Text == null)
        PutString(theStringConverter, String.Empty, ref _SSD.Block4.Interlockings[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      else
        PutString(theStringConverter, IC.Text, ref _SSD.Block4.Interlockings[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
      }
    /// <summary>
    /// Put a the collection of interlocking combinations
    /// </summary>
    /// <param name="Interlockings"></param>
    /// <param name="theStringConverter"></param>
    public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter)
      {
      // Slots follow list order from 0, which matches the order ArrangeInterlockingCombinations
      // sorted.
      for (uint i = 0; i < Interlockings.Count; i++)
        { 
        PutInterlockingCombination(Interlockings[(int)i], i, theStringConverter);
        }
      }
    /// <summary>
    /// Put the version of the system
    /// </summary>
    /// <param name="V">Version</param>
    public void PutVersion(ushort V)
      {
      _SSD.Block1.Version = V;
      }
    /// <summary>
    /// Put the SSD convention - whether it is US or not, for instance
    /// </summary>
    /// <param name="C"></param>
    public void PutConvention(ushort C)
      {
      _SSD.Block1.Convention = C;
      }
    /// <summary>
    /// Puts first part of the Save as System application information
    /// </summary>
    /// <param name="Buffer">Zipped buffer</param>
    public void PutBackupData(byte[] Buffer)
      {
      // The buffer is copied from offset 0, and the rest of Data keeps its earlier contents. A
      // buffer longer than Data makes CopyTo throw; WriteSSD calls this only for buffers of at
      // most 65532 bytes.
      Buffer.CopyTo(_SSD.Block5.Data, 0);
      // The CRC covers the whole Data array, not just the copied bytes. WriteSSD later replaces
      // this value with the checksum of the full image.
      _SSD.Block5.Checksum = Tools.CRC16(_SSD.Block5.Data, 0, _SSD.Block5.Data.Length);
      }
    /// <summary>
    /// Writes SSD to file, for debugging purposes mostly, use generator program
    /// to do this instead to avoid nasty file locking conditions.
    /// </summary>
    /// <param name="Path"></param>
    /// <param name="FileName"></param>
    private void WriteToFile(string Path, string FileName)
      {
      try
        {
        // Serializes the current state, so the file reflects only the Put calls made so far.
        byte[] Buffer = _SSD.ToBytes();
        // Path and FileName are joined as plain text with no separator added, and FileMode.Create
        // replaces any existing file.
        using (System.IO.FileStream O = new System.IO.FileStream(Path + FileName, System.IO.FileMode.Create))
          {
          O.Write(Buffer, 0, Buffer.Length);
          O.Close();
          }
        }
      catch
        {
          // The exception is rethrown unchanged, keeping its stack trace.
          throw;
        }
      }
    /// <summary>
    /// Writes the SSD to the control unit.
    /// </summary>
    /// <param name="Doc">the document to write</param>
    /// <param name="CU">the control unit</param>
    /// <param name="ForDownload">true if the SSD should be written and downloaded as well.</param>
    /// <param name="theStringConverter">UTF-16 aligned string converter</param>
    /// <param name="theConvention">SSD convention to use</param>
    /// <param name="fRenumberInterlockingId">Renumber interlocking ID's?.</param>
    /// <returns>The operation was successful.</returns>
    public bool WriteSSD(IDocument Doc, ControlUnit CU, bool ForDownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
      {
      // Algorithms, internal time channels and signal periods are taken from the whole document,
      // not filtered by CU.
      Algorithms.AddRange(Doc.Algorithms.ToArray()); // Ok as is - algorithms do not point to CU (makes sense)
      InternalTimeChannels.AddRange(Doc.InternalTimeChannels.Items);
      OutputSignalPeriods.AddRange(Doc.OutputSignalPeriods.Items); // Ok, indepedent of CU
      // Inputs and outputs must be sorted and numbered before anything writes a reference to them.
      // Outputs without a control expression get SSDIndex -1.
      ArrangeInputsAndOutputs(Doc, CU);

      // IC's belongs to control unit - may need special treatment when merging SSD structures into one with more than one CU
      ArrangeInterlockingCombinations(Doc, CU.InterlockingCombinations, fRenumberInterlockingId);
      // Alarm and pre-alarm points are only gathered and sorted here; their SSDIndex values are
      // set later, by PutAlarmPoints.
      ArrangeAlarmAndPreWarningPoints(Doc, CU);
      // External time channels are renumbered before the control expressions and inputs that refer
      // to them are written.
      ArrangeExternalTimeChannels(Doc.ExternalTimeChannels.ToArray());

      // The lookup lists for PutControlExpression hold all of the document's channels, faults and
      // warnings, not only those of CU, so an expression can name any of them.
      List<EBLObject> TimeChannelsAndExternalTimeChannels = new List<EBLObject>();
      TimeChannelsAndExternalTimeChannels.AddRange(Doc.InternalTimeChannels.ToArray());
      TimeChannelsAndExternalTimeChannels.AddRange(Doc.ExternalTimeChannels.ToArray());

      List<EBLObject> AllExternalFaults = new List<EBLObject>();
      AllExternalFaults.AddRange(Doc.ExternalFaults.ToArray());

      List<EBLObject> AllTechnicalWarnings = new List<EBLObject>();
      AllTechnicalWarnings.AddRange(Doc.TechnicalWarnings.ToArray());

      // Stays true unless the backup data is too large; nothing else changes it.
      bool Status = true;

      // Faults and warnings of CU are gathered and indexed before PutExternalFaults and
      // PutTechnicalWarnings write them.
      InitExternalFaults(Doc, CU, ExternalFaults);
      InitTechnicalWarnings(Doc, CU, TechnicalWarnings);
      PutAlgorithms(Algorithms, theStringConverter);
      // Must run before PutInputs and PutLoop, which write the alarm point SSDIndex values that
      // this call assigns.
      PutAlarmPoints(AlarmPoints, PreAlarmPoints, theStringConverter);
      PutExternalFaults(ExternalFaults, theStringConverter); // These has no parent, CU, algorithms neither, so these are the only two that can be pre-packed...
      PutTechnicalWarnings(TechnicalWarnings, theStringConverter);
      PutInputs(Inputs);
      // Signal periods are numbered here, before PutOutputs reads SignalPeriod.SSDIndex.
      PutOutputSignalPeriods(OutputSignalPeriods);
      PutOutputs(Outputs, TimeChannelsAndExternalTimeChannels, AllExternalFaults, AllTechnicalWarnings);
      PutHaspId(CU.HaspId);
      // SSD loop i is written from CU.Loops[i] for i from 0 to NumberOfLoopsPerControlUnit - 1, so
      // CU must have that many loops.
      for (int i = 0; i < (int)Constants.Instance.NumberOfLoopsPerControlUnit; i++)
        PutLoop(CU.Loops[i], i);
      // Every possible control unit is first marked not present, and then each unit of the
      // document is marked present. SetControlUnitType passes over numbers of 30 and above.
      for (uint i = 0; i < Constants.Instance.MaxNumberOfControlUnits; i++)
        SetControlUnitType(i, (int)V3.CUType.NotPresent);
      foreach (ControlUnit C in Doc.ControlUnits)
        SetControlUnitType(C.Id, (int)V3.CUType.Present);
      // Check non io types in system
      PutSystem(Doc.FireAlarmSystem,
          Doc.GetNumberOfInputs((uint)Input.TypeActivatedAlarmTransmitterInput) != 0,
          Doc.GetNumberOfInputs((uint)Input.TypeActivatedFaultTransmitterInput) != 0,
          Doc.GetNumberOfInputs((uint)Input.TypeActivatedExtinguishingInput) != 0,
          Doc.GetNumberOfInputs((uint)Input.TypeActivatedVentilationInput) != 0,
          theStringConverter);
      PutTwoZoneDependency(Doc.FireAlarmSystem.TwoZoneDependencies);
      PutUserData(Doc.FireAlarmSystem.UserDataList, theStringConverter);
      PutDownloadInformation(Doc.FireAlarmSystem.Name, CU, theStringConverter);
      PutControlUnit(CU, theStringConverter);
      PutTimeChannels(InternalTimeChannels);
      // The holiday list is built from the current time, so the holidays written, and with them
      // the checksum, can differ between runs.
      NationalHoliday[] NationalHolidays = Doc.GetUpToDateList(Constants.Instance.MaxNumberOfNationalHolidays, DateTime.Now);
      PutNationalHolidays(NationalHolidays);

      PutInterlockingCombinations(InterlockingCombinations, theStringConverter);
      PutExpansionBoards(CU.ExpansionBoards);
      // Must follow PutExpansionBoards, because matrix boards take the slots after the expansion
      // boards.
      PutIOMatrixBoards(CU);
      PutDisplayUnits(CU.DisplayUnits);
      PutVersion(0xC8);
      byte[] Buffer;
      // When the backup is on, the document data for CU is zipped. A result over 65532 bytes is
      // not stored and makes the method return false, but the rest of the SSD is still built.
      if (_DownloadSSDBackup)
        {
        Buffer = Doc.Zip(CU);
        if (Buffer.Length <= 65532) PutBackupData(Buffer);
        else Status = false;
        }
      PutConvention((ushort)theConvention.SSDConstant);
      // Written after PutAlarmPoints has sorted and numbered AlarmPoints, so the first table
      // follows SSD order.
      PutZoneAddressTechnicalNumberTables(AlarmPoints, CU);

      // The checksum is computed over the serialized image without its last two bytes and is then
      // stored in Block5. A Put call made after this would change the image without updating the
      // checksum.
      byte[] D = _SSD.ToBytes();
      ushort Chk = ComputeChecksum(D, 0, D.Length - 2);
      SetChecksum(Chk);

      return Status;
      }

    private void PutHaspId(string p)
      {
      // An empty id is stored as 0. Any other text must parse as an unsigned 32-bit number, and
      // null or non-numeric text throws from UInt32.Parse.
      if (p == string.Empty)
        _SSD.Block1.DownloadInformation.HWLockSerialNumber = 0;
      else
        _SSD.Block1.DownloadInformation.HWLockSerialNumber = UInt32.Parse(p);
      }

    public void PutTwoZoneDependencyGroup(int Group, string Zones)
      {
      // Zones is a comma-separated list of single zones and from-to ranges. For group 2 and
      // "1-3,7", zones 1, 2, 3 and 7 are set to 2. Empty items, such as those from doubled commas,
      // are skipped.
      string[] L = Zones.Split(',');
      int From, To;
      foreach (string S in L)
        if (S != string.Empty)
          {
          string[] R = S.Split('-');
          // Only the first two parts of a range are read, so "1-3-5" sets zones 1 to 3. A range
          // whose From is above its To sets nothing, and non-numeric text throws from int.Parse.
          if (R.Length > 1) // should exits 2 or more elements here
            {
            From = int.Parse(R[0]);
            To = int.Parse(R[1]);
            for (int O = From; O <= To; O++)
              _SSD.Block1.System.ZoneDependency[O] = (byte)Group;
            }
          else if (R.Length > 0) // should exits 1 or more elements here
            {
            // A single zone is used directly as the index into ZoneDependency.
            From = int.Parse(R[0]);
            _SSD.Block1.System.ZoneDependency[From] = (byte)Group;
            }
          }
      }
    private void PutTwoZoneDependency(List<string> L)
      {
      // Groups are numbered from 1 in list order, so the first string of zones gets group 1.
      for (int i = 0; i < L.Count; i++)
        PutTwoZoneDependencyGroup(i + 1, L[i]);
      }

    private void PutUserData(List<UserData> L, StringConverter theStringConverter)
      {
      for (int i = 0; i < L.Count; i++)
        {
        // User names and initials are not padded, so bytes past the converted text keep their old
        // values. The i-th user goes into slot i.
        PutString(theStringConverter, L[i].UserName, ref _SSD.Block1.System.Users[i].UserName, 40, false);
        PutString(theStringConverter, L[i].UserInitials, ref _SSD.Block1.System.Users[i].UserInitials, 4, false);
        _SSD.Block1.System.Users[i].Password = L[i].Password;
        // Each of the three access levels sets three fixed access words. Any other level leaves
        // them as they were.
        switch (L[i].AccessLevel)
          {
          case UserData.AccessType.InformationOnly:
            _SSD.Block1.System.Users[i].Access1 = 0xfe00;
            _SSD.Block1.System.Users[i].Access2 = 1;
            _SSD.Block1.System.Users[i].Access3 = 1840;
            break;
          case UserData.AccessType.BuildingOfficer:
            _SSD.Block1.System.Users[i].Access1 = 0xffff;
            _SSD.Block1.System.Users[i].Access2 = 1537;
            _SSD.Block1.System.Users[i].Access3 = 1520;
            break;
          case UserData.AccessType.ServicePersonnel:
            _SSD.Block1.System.Users[i].Access1 = 0xffff;
            _SSD.Block1.System.Users[i].Access2 = 0xffff;
            _SSD.Block1.System.Users[i].Access3 = 3583;
            break;
          }
        _SSD.Block1.System.Users[i].AccessToEBL = Convert.ToByte(L[i].AccessEBL);
        _SSD.Block1.System.Users[i].AccessToWEB = Convert.ToByte(L[i].AccessWEB);
        }
      }
    /// <summary>
    /// Filters and arranges alarm- and prealarmpoints. Does not check the parent control unit reference.
    /// </summary>
    /// <param name="Doc">Document</param>
    /// <param name="CU">Control unit to match against.</param>
    private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
      {
      // Keeps only the points whose ParentControlUnit is CU. Both lists are then sorted by the
      // points' own ordering, and PutAlarmPoints numbers them in that order.
      foreach (AlarmPoint A in Doc.AlarmPoints)
        if (A.ParentControlUnit == CU)
          AlarmPoints.Add(A);
      foreach (AlarmPoint A in Doc.PreAlarmPoints)
        if (A.ParentControlUnit == CU)
          PreAlarmPoints.Add(A);

      AlarmPoints.Sort();
      PreAlarmPoints.Sort();
      }

    /// <summary>
    /// Filters and arranges inputs and outputs. Does not check the parent control unit reference.
    /// </summary>
    /// <param name="Doc">Document</param>
    /// <param name="CU">Control unit to match against.</param>
    private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU)
      {
      // Keeps the inputs and outputs whose ParentControlUnit is CU, in document order, before
      // sorting.
      foreach (Input I in Doc.Inputs)
        if (I.ParentControlUnit == CU)
          Inputs.Add(I);
      foreach (Output O in Doc.Outputs)
        if (O.ParentControlUnit == CU)
          Outputs.Add(O);

      // Both lists are sorted by EBLAddress, so SSD positions follow addresses rather than
      // document order.
      Inputs.Sort(new InputComparer());
      Outputs.Sort(new OutputComparer());
      // Every input gets its sorted position as SSDIndex.
      int ix = 0;
      foreach (EBLObject O in Inputs)
        O.SSDIndex = ix++;
      ix = 0;
      // Only outputs with a control expression are numbered, 0, 1, 2 in sorted order, which
      // matches the slots PutOutputs writes. Others get -1, which becomes 65535 wherever it is
      // cast to ushort in the default unchecked context.
      foreach (Output O in Outputs)
        if (!O.HasControlExpression)
          O.SSDIndex = -1;
        else
          O.SSDIndex = ix++;
      }

    /// <summary>
    /// Gets the internal SSD structure which can be maniulated by the program or dumped to file...
    /// </summary>
    public BRARINIA.ZENRELIA.SSD.ISSD SSD
      {
      get
        {
        // Exposes _SSD through the ISSD interface, holding whatever the Put methods have written
        // so far.
        return _SSD;
        }
      }

    }
  }
