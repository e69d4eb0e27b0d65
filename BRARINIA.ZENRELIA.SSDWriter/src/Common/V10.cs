/*
 * Turns a control unit's configuration objects into the V10 SSD record structures that callers
 * pass in by reference. The Arrange and Init methods collect the objects belonging to one control
 * unit, sort them and number them by writing Id, SSDIndex, InterlockingIndex or MLARId back onto
 * the objects. The Put methods then copy fields into the SSD structs and resolve references
 * through those numbers. Index-assigning passes therefore have to run before the writers that read
 * them. For example, PutAlarmPoints sets the SSDIndex values that UpdatePreAlarmPointSSDIndexes
 * copies, and PutOutputSignalPeriods numbers the periods that outputs refer to. State is shared
 * through the protected working lists and the AlarmPointIndex counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.SSD;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
  public partial class V10: ISSDWriter
  {
    /// <summary>
    /// The constructor creates these lists empty. ArrangeInterlockingCombinations,
    /// ArrangeFanPhaseFaults and ArrangeExternalTimeChannels fill three of them.
    /// </summary>
    protected    List<Input>                     Inputs;
    protected    List<Output>                    Outputs;
    protected    List<Algorithm>                 Algorithms;
    protected    List<AlarmPoint>                AlarmPoints;
    protected    List<AlarmPoint>                PreAlarmPoints;
    protected    List<ExternalFault>             ExternalFaults;
    protected    List<TechnicalWarning>          TechnicalWarnings;
    protected    List<OutputSignalPeriod>        OutputSignalPeriods;
    protected    List<InternalTimeChannel>       InternalTimeChannels;
    protected    List<ExternalTimeChannel>       ExternalTimeChannels;
    protected    List<InterlockingCombination>   InterlockingCombinations;
    protected    List<EBLObject>                 FanPhaseFaults;
    /// <summary>
    /// ArrangeExternalTimeChannels reads _Document.Constants, so _Document must be assigned before
    /// that call.
    /// </summary>
    protected    ControlUnit                     _ControlUnit = null;    
    protected    IDocument                       _Document = null;
    /// <summary>
    /// Running position across the two alarm-point arrays. PutAlarmPoints advances it and never
    /// resets it, so a second call continues numbering after the first.
    /// </summary>
    protected    int                             AlarmPointIndex = 0;
    protected    List<DETLine>                   _AlarmFromCUInputs;

    private bool _DownloadSSDBackup = true;
    public bool DownloadSSDBackup { get => _DownloadSSDBackup; set => _DownloadSSDBackup = value; }
    protected ushort[] _AccessCodes = new ushort[] { 0xFE00, 0x0001, 0x0730, 0xFFFF, 0x0601, 0x05F0, 0xFFFF, 0xFFFF, 0x1DFF };
    protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
    protected List<EBLObject> _AllExternalFaults    = new List<EBLObject>();
    protected List<EBLObject> _AllTimeChannels      = new List<EBLObject>();

    public V10()
    {
      Inputs                   = new List<Input>();
      Outputs                  = new List<Output>();
      Algorithms               = new List<Algorithm>();
      AlarmPoints              = new List<AlarmPoint>();
      PreAlarmPoints           = new List<AlarmPoint>();
      ExternalFaults           = new List<ExternalFault>();
      TechnicalWarnings        = new List<TechnicalWarning>();
      OutputSignalPeriods      = new List<OutputSignalPeriod>();
      InternalTimeChannels     = new List<InternalTimeChannel>();
      ExternalTimeChannels     = new List<ExternalTimeChannel>();
      InterlockingCombinations = new List<InterlockingCombination>();
      FanPhaseFaults           = new List<EBLObject>();
    }

    /// <summary>
    /// Sorts the combinations with the area/point comparer. When asked, it renumbers them 0, 1, 2 …
    /// in sorted order and copies each number onto the selected input and output. That way PutInput
    /// (type 10) and PutOutput write matching interlocking indexes.
    /// </summary>
    public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
    {
      // The list is not cleared first, so repeated calls accumulate combinations and renumber the
      // whole list.
      InterlockingCombinations.AddRange(ICC.Items);
      InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

      if (fRenumberInterlockingId)
      {
        ushort index = 0;
        foreach (InterlockingCombination IC in InterlockingCombinations)
        {
          IC.InterlockingIndex = index;
          // A combination may lack an input or an output; only the ends that are present receive
          // the index.
          if (IC.SelectedInput != null)
          {
            IC.SelectedInput.InterlockingIndex = index;
          }

          if (IC.SelectedOutput != null)
          {
            IC.SelectedOutput.InterlockingIndex = index;
          }

          index++;
        }
      }
    }

    /// <summary>
    /// Keeps only fan phase faults whose ParentControlUnit is this same object, sorts them with
    /// EBLObject's default ordering, and then renumbers their Ids from 1. For example, three
    /// matching faults get Ids 1, 2 and 3.
    /// </summary>
    public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
    {
      foreach (EBLObject fpf in Doc.FanPhaseFaults)
      {
        if (fpf.ParentControlUnit == cu)
        {
          FanPhaseFaults.Add(fpf);
        }
      }
      FanPhaseFaults.Sort();

      uint newId = 1; //actual Id's start with 1!
      foreach (EBLObject fpf_ in FanPhaseFaults)
      {
        fpf_.Id = newId++;
      }
    }

    /// <summary>
    /// Replaces the list contents with the given channels, sorts them, and assigns consecutive Ids
    /// starting at _Document.Constants.MinExternalTimeChannelId. If that minimum were 100, three
    /// channels would get 100, 101 and 102.
    /// </summary>
    public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
    {
      uint newId = 0; //written back to the EBLObject

      ExternalTimeChannels.Clear();
      ExternalTimeChannels.AddRange(TCL);
      ExternalTimeChannels.Sort();

      foreach (ExternalTimeChannel tc in ExternalTimeChannels)
      {
        tc.Id = (uint)(_Document.Constants.MinExternalTimeChannelId + newId++);
      }
    }
    
    /// <summary>
    /// Appends this control unit's external faults to the caller's list. It then gives every entry
    /// in the list an SSDIndex from 0 upward, including entries that were already there before the
    /// call.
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

      int index = 0;
      foreach (ExternalFault EF in EFS)
      {
        EF.SSDIndex = index++;
      }
    }

    /// <summary>
    /// Same pattern as InitExternalFaults: it filters by parent control unit, appends, and numbers
    /// the whole list from 0.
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

      int index = 0;
      foreach (TechnicalWarning TW in TWS)
      {
        TW.SSDIndex = index++;
      }
    }

    /// <summary>
    /// For every loop of every control unit, numbers the MLAR short-circuit isolators 1, 2, 3 …
    /// Each loop restarts at 1. For example, flagged isolators with sequence numbers 7, 2 and 5 get
    /// MLARId 3, 1 and 2.
    /// </summary>
    public void InitMLAR(IDocument Doc)
    {
      foreach (ControlUnit cu in Doc.ControlUnits)
      {
        foreach (Loop l in cu.Loops)
        {
          List<IShortCircuitIsolator> isolators = new List<IShortCircuitIsolator>();

          foreach (LoopUnit lu in l.LoopUnits)
          {
            if (lu.MLAR && lu is IShortCircuitIsolator)
            {
              isolators.Add((IShortCircuitIsolator)lu);
            }
          }

          // Isolators are numbered 1, 2, 3 … per loop in sequence-number order; units flagged
          // MLAR that are not IShortCircuitIsolator are left out.
          isolators = isolators.OrderBy(x => x.SequenceNumber).ToList();

          int iIndex = 1;
          foreach (IShortCircuitIsolator sci in isolators)
          {
            ((LoopUnit)sci).MLARId = iIndex++;
          }
        }
      }
    }

    private void Debug(object o)
    {
    }
    
    public UInt16 ComputeChecksum(byte[] D, int StartIndex, int Length)
    {
      // The CRC covers Length bytes of D starting at StartIndex.
      UInt16 CS = Tools.CRC16(D, StartIndex, Length);
      Debug(string.Format("Computed checksum: {0:X4}", CS));
      return CS;
    }

    /// <summary>
    /// Month and Day are always written. A recurring holiday sets the Recurring flag and leaves
    /// Year as it was in the struct. A one-off holiday stores only the last two digits of the year
    /// and leaves Recurring untouched.
    /// </summary>
    protected void PutNationalHoliday(NationalHoliday N, ref SSD.V10.NationalHoliday h)
    {
      h.Month = (ushort)N.Date.Month;
      h.Day = (ushort)N.Date.Day;
      if (N.Recurring)
      {
        h.Recurring = true;
      }
      else
      {
        h.Year = (ushort)(N.Date.Year%100);
      }
    }

    /// <summary>
    /// Writes holidays in list order. The target array must hold at least L.Length entries, or
    /// indexing throws.
    /// </summary>
    public void PutNationalHolidays(NationalHoliday[] L, ref SSD.V10.NationalHoliday[] holidays)
    {
      uint i = 0;
      foreach (NationalHoliday nh in L)
      {
        PutNationalHoliday(nh, ref holidays[ i++ ]);
      }
    }

    /// <summary>
    /// Maps the line type to codes 0–4. Unused writes 0 and returns without touching any other
    /// field. Every other line reads DETAlarmPoint, which must then be non-null. A type outside the
    /// five listed keeps its previous InputType but still gets its alarm fields written.
    /// </summary>
    protected void PutDETLine(DETLine D, ref SSD.V10.ZoneLineInput ssd)
    {
      if (D.LineType == Types.eDETLineType.Unused)
      {
        ssd.InputType = 0;
        return;
      }
      else if (D.LineType == Types.eDETLineType.Conventional)
      {
        ssd.InputType = 1;
      }
      else if (D.LineType == Types.eDETLineType.EX)
      {
        ssd.InputType = 2;
      }
      else if (D.LineType == Types.eDETLineType.EOLResistor)
      {
        ssd.InputType = 3;
      }
      else if (D.LineType == Types.eDETLineType.AlarmFromCU)
      {
        ssd.InputType = 4;
      }

      ssd.AlarmPoint = (uint)D.DETAlarmPoint.SSDIndex;
      ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
      ssd.Delayed = D.DETAlarmPoint.Delayed;
    }

    /// <summary>
    /// Board type code 1 on loop 0. DETLines must hold at least eight entries, which map in order
    /// to zone line inputs 1–8.
    /// </summary>
    protected void PutDET4580(DET4580 D, ref SSD.V10.ExpansionBoard ssd)
    {
      ssd.Address   = (ushort)D.Id;
      ssd.NMASTLoop = 0;
      ssd.Type      = 1;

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
    /// Board type code 2 on loop 0. The SSDIndex of each of the first eight outputs is stored in
    /// the matching slot.
    /// </summary>
    protected void PutRE4581(RE4581 R, ref SSD.V10.ExpansionBoard ssd)
    {
      ssd.Address   = (ushort)R.Id;
      ssd.NMASTLoop = 0;
      ssd.Type      = 2;

      for (int i=0; i<8; i++)
      {
        ssd._ExpansionBoard.ExpansionBoard4581.Outputs[ i ] = (ushort)R.Outputs[ i ].SSDIndex;
      }
    }

    /// <summary>
    /// Board type code 7 on loop 0. Five inputs are written, then outputs 0 and 1 as voltage
    /// outputs and output 2 as the relay output.
    /// </summary>
    protected void PutGFBP4583(GFBP4583 R, ref SSD.V10.ExpansionBoard ssd)
    {
      ssd.Address                                                  = (ushort)R.Id;
      ssd.NMASTLoop                                                = 0;
      ssd.Type                                                     = 7;
      ssd._ExpansionBoard._ExpansionBoard4583.Input1               = (ushort)R.Inputs[ 0 ].SSDIndex;
      ssd._ExpansionBoard._ExpansionBoard4583.Input2               = (ushort)R.Inputs[ 1 ].SSDIndex;
      ssd._ExpansionBoard._ExpansionBoard4583.Input3               = (ushort)R.Inputs[ 2 ].SSDIndex;
      ssd._ExpansionBoard._ExpansionBoard4583.Input4               = (ushort)R.Inputs[ 3 ].SSDIndex;
      ssd._ExpansionBoard._ExpansionBoard4583.Input5               = (ushort)R.Inputs[ 4 ].SSDIndex;
      ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput1       = (ushort)R.Outputs[ 0 ].SSDIndex;
      ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput2       = (ushort)R.Outputs[ 1 ].SSDIndex;
      ssd._ExpansionBoard._ExpansionBoard4583.RelayOutput          = (ushort)R.Outputs[ 2 ].SSDIndex;
    }

    /// <summary>
    /// The index advances only for DET4580, RE4581 and GFBP4583 boards. Any other board type is
    /// skipped without leaving an empty slot, so the written entries stay packed from position 0.
    /// </summary>
    public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref SSD.V10.ExpansionBoard[] ssd)
    {
      int index = 0;
      foreach (ExpansionBoard EB in Boards)
      {
        if (EB is DET4580)
        {
          PutDET4580(EB as DET4580, ref ssd[index++]);
        }
        else if (EB is RE4581)
        {
          PutRE4581(EB as RE4581, ref ssd[index++]);
        }
        else if (EB is GFBP4583)
        {
          PutGFBP4583(EB as GFBP4583, ref ssd[index++]);
        }
      }      
    }

    /// <summary>
    /// IO matrix boards are placed after CU.ExpansionBoards.Count slots, loop by loop. For example,
    /// with three expansion boards and loops holding one and two matrix boards, they land at
    /// positions 3, 4 and 5.
    /// </summary>
    public void PutIOMatrixBoards(ControlUnit CU, ref SSD.V10.ExpansionBoard[] ssd)
    {
      int index = CU.ExpansionBoards.Count;
      foreach (Loop loop in CU.Loops)
      {
        foreach (IOMatrixBoard IOMBoard in loop.IOMatrixBoards)
        {
          PutIOMatrixBoard(IOMBoard, ref ssd[index++]);
        }
      }
    }    

    /// <summary>
    /// Writes the type code and address, and writes the parent's Id as NMASTLoop. It then fills the
    /// part of the board union that matches the board type. Any type other than Generic or
    /// FanControl is treated as zone control.
    /// </summary>
    public void PutIOMatrixBoard(IOMatrixBoard B, ref SSD.V10.ExpansionBoard ssd)
    {
      ssd.Type      = IOMatrixBoardTypeToSSDType(B);
      ssd.Address   = (ushort)B.Id;
      ssd.NMASTLoop = (ushort)B.Parent.Id;

      if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
      {
        IOMatrixBoardGeneric b = (IOMatrixBoardGeneric)B.Device;
        ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
        for (int i=0; i<b.Outputs.Count; i++)
        {
          // Entries are placed at the slot given by their own Id, not at their list position.
          // Slots that no input or output names keep their previous values.
          ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[ (int)b.Outputs[ i ].Id ] = (ushort)b.Outputs[ i ].SSDIndex;
        }
        for (int i = 0; i < b.Inputs.Count; i++)
        {
          ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[ (int)b.Inputs[ i ].Id ] = (ushort)b.Inputs[ i ].SSDIndex;
        }
      }
      else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
      {
        IOMatrixBoardFanControl b = (IOMatrixBoardFanControl)B.Device;
        ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
        for (int i = 0; i < b.FanControls.Count; i++)
        {
          // Each fan slot, chosen by the FanControl's Id, holds its system-wide fan control
          // number.
          ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[ (int) b.FanControls[ i ].Id ] = b.FanControls[ i ].SystemGlobalFanControlId;
        }
      }
      else 
      {
        IOMatrixBoardZoneControl b = (IOMatrixBoardZoneControl)B.Device;
        ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
        // All 16 zone slots are copied, so b.Zones must have at least 16 entries.
        for (int i = 0; i < 16; i++)
        {
          ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[ i ] = (ushort)b.Zones[ i ];
        }
      }

      // IOMatrixBoardTypes are GENERIC, FANCONTROL, ZONECONTROL
    }

    /// <summary>
    /// Generic boards get 4, FanControl boards 5, and anything else 6. These sit alongside codes 1,
    /// 2 and 7 used for the 4580, 4581 and 4583 boards.
    /// </summary>
    protected UInt16 IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
    {
      if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
        return 4;
      else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
        return 5;
      else
        return 6;
    }

    /// <summary>
    /// Only control unit numbers 0–29 are written; larger numbers are ignored without error. arr
    /// must be longer than CU.
    /// </summary>
    public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
    {
      if (CU < 30)
      {
        arr[(int)CU] = (byte)Type;
      }
    }

    /// <summary>
    /// Copies the alarm point's fields. An absent disable, alert-annunciation or two-unit-dependent
    /// time channel is written as 0 instead of a channel Id. The free text goes through PutString
    /// with a limit of 40.
    /// </summary>
    protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSD.V10.AlarmPoint SSDAP, StringConverter theStringConverter)
    {
      SSDAP.Address     = theAlarmPoint.Address;
      SSDAP.Zone        = theAlarmPoint.Zone;
      SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
      SSDAP.Delayed     = theAlarmPoint.Delayed;
      SSDAP.QuietAlarm  = theAlarmPoint.QuietAlarm;
      SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;

      if (theAlarmPoint.DisableTimeChannel != null)
      {
        SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
      }
      else
      {
        SSDAP.DisableTimeChannel = 0;
      }

      if (theAlarmPoint.AlertAnnunciationTimeChannel != null)
      {
        SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
      }
      else
      {
        SSDAP.AlertAnnunciation = 0;
      }

      if (theAlarmPoint.TwoUnitDependentTimeChannel != null)
      {
        SSDAP.DependentTimeChannel = (UInt16)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
      }
      else
      {
        SSDAP.DependentTimeChannel = 0;
      }

      PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
    }

    /// <summary>
    /// Numbers alarm points with the shared counter and stores that number as each point's
    /// SSDIndex. Entries beyond ssdaps spill into ssdaps2. For example, if ssdaps holds 4 entries,
    /// index 5 goes to ssdaps2[1]. Together the two arrays must cover every index, or indexing
    /// throws.
    /// </summary>
    public void PutAlarmPoints(StringConverter theStringConverter, ref SSD.V10.AlarmPoint[] ssdaps, ref SSD.V10.AlarmPoint[] ssdaps2)
    {
      foreach (AlarmPoint AP in AlarmPoints)
      {
        AP.SSDIndex = AlarmPointIndex;
        if (AlarmPointIndex < ssdaps.Length)
        {
          PutAlarmPoint(AP, ref ssdaps[ AlarmPointIndex ], theStringConverter);
        }
        else
        {
          PutAlarmPoint(AP, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter);
        }
        AlarmPointIndex++;
      }
    }

    /// <summary>
    /// Must run after PutAlarmPoints. Each pre-alarm point takes the SSDIndex of the first alarm
    /// point with the same Zone and Address. A pre-alarm point with no match keeps whatever
    /// SSDIndex it already had.
    /// </summary>
    protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
    {
      foreach (AlarmPoint preAP in PreAPS)
      {
        AlarmPoint apFound = null;
        foreach (AlarmPoint AP in AlarmPoints)
        {
          if (preAP.Zone == AP.Zone && preAP.Address == AP.Address)
          {
            apFound = AP;
            break;
          }
        }
        if (apFound != null)
        {
          preAP.SSDIndex = apFound.SSDIndex;
        }
      }
    }

    /// <summary>
    /// Faults are written in list order. FaultNumber is the fault Id plus one, so Id 0 becomes 1.
    /// </summary>
    public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref SSD.V10.ExternalFault[] ssdfaults)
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
    /// Same layout as PutExternalFaults: the number is Id plus one, and the text is limited to 40.
    /// </summary>
    public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref SSD.V10.TechnicalWarning[] ssdtw)
    {
      uint i = 0;
      foreach (TechnicalWarning tw in TechnicalWarnings)
      {
        ssdtw[i].TechnicalWarningNumber = (ushort)(tw.Id + 1);
        PutString(theStringConverter, tw.Text, ref ssdtw[i].Text, 40, true);
        i++;
      }
    }

    /// <summary>
    /// Writes Type and Activation, then Parameter1 (and Parameter0 for type 19) according to the
    /// input type's Id. The supervision flags are set only for SupervisedInput; for other inputs
    /// they keep their previous values. Types not listed here leave Parameter1 unchanged.
    /// </summary>
    public void PutInput(Input theInput, ref SSD.V10.GeneralInput ssdinp)
    {
      ssdinp.Type       = (UInt16)theInput.Type.SSDValue;
      ssdinp.Activation = theInput.Activation;

      if (theInput is SupervisedInput)
      {
        ssdinp.Supervised     = ((SupervisedInput)theInput).IsSupervised();
        ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
      }

      if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
      {
        // Alarm and pre-alarm inputs point at the trigger's SSDIndex, so alarm points must already
        // be numbered.
        if (theInput.Trigger != null)
          ssdinp.Parameter1 = (UInt16)theInput.Trigger.SSDIndex;
        else
          ssdinp.Parameter1 = 0;
      }
      else if (theInput.Type.Id == 10)
      {
        // Uses the index assigned by ArrangeInterlockingCombinations when renumbering is on.
        ssdinp.Parameter1 = (UInt16)theInput.InterlockingIndex;
      }
      else if (theInput.Type.Id == 6)
      {
        // Type 6 writes 0 when no trigger is set.
        ssdinp.Parameter1 = (UInt16)(theInput.Trigger?.Id ?? 0);
      }
      else if (theInput.Type.Id == 19)
      {
        // Type 19 requires the trigger to be a TriggerActivateOutput whose selected output belongs
        // to a LoopUnit. Parameter0 holds the output Id. Parameter1 packs the loop unit Id, the
        // loop Id shifted left 8 and the control unit Id shifted left 10. For example, unit 5,
        // loop 2 and control unit 3 give 5 | 512 | 3072 = 3589.
        TriggerActivateOutput t = theInput.Trigger as TriggerActivateOutput;

        LoopUnit loopUnit = t.SelectedOutput.Parent as LoopUnit;
        ssdinp.Parameter0 = (UInt16)t.SelectedOutput.Id;
        ssdinp.Parameter1 = (UInt16)(loopUnit.Id | ((loopUnit.Parent.Id) << 8) | ((loopUnit.ParentControlUnit.Id) << 10));
      }
      else if (theInput.Type.Id == 9)
      {
        // Types 9 and 28 store the trigger Id plus one, so 0 can mean that no trigger is set.
        if (theInput.Trigger != null)
          ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
        else
          ssdinp.Parameter1 = 0;
      }
      else if (theInput.Type.Id == 28)
      {
        if (theInput.Trigger != null)
          ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
        else
          ssdinp.Parameter1 = 0;
      }
      else if (theInput.Type.Id == 33)
      {
        if (theInput.Trigger != null)
        {
          // The trigger's Tag must be a FanControl; the global fan control number is written.
          FanControl fc = theInput.Trigger.Tag as FanControl;
          ssdinp.Parameter1 = (UInt16)fc.SystemGlobalFanControlId;
        }
        else
          ssdinp.Parameter1 = 0;
      }
      else if (theInput.Type.Id == 34)
      {
        // Type 34 stores the trigger Id as it is, with no offset.
        if (theInput.Trigger != null)
          ssdinp.Parameter1 = (UInt16)theInput.Trigger.Id;
        else
          ssdinp.Parameter1 = 0;
      }
    }

    public void PutInputs(List<Input> Inputs, ref SSD.V10.GeneralInput[] ssdinp)
    {
      uint i = 0;
      foreach (Input theInput in Inputs)
      {
        PutInput(theInput, ref ssdinp[ i++ ]);        
      }
    }

    public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref SSD.V10.OutputSignalPeriod ssdosp)
    {
      // The four timing values are cast to byte, so any value above 255 wraps. The switch then
      // zeroes the fields that a given period type does not use.
      ssdosp.DelayTime  = (byte)osp.DelayTime;
      ssdosp.PulseWidth = (byte)osp.PulseLength;
      ssdosp.RepeatTime = (byte)osp.PulseOff;
      ssdosp.OffDelayTime = (byte)osp.DeActivation;
      switch (osp.Type)
      {
        // Type 0 clears all four timings.
        case 0:
          {
            ssdosp.DelayTime    = 0;
            ssdosp.PulseWidth   = 0;
            ssdosp.RepeatTime   = 0;
            ssdosp.OffDelayTime = 0;
          }
          break;
        case 1:
          {
            ssdosp.DelayTime    = 0;
            ssdosp.OffDelayTime = 0;
          }
          break;
        case 2:
          {
            ssdosp.DelayTime  = 0;
            ssdosp.RepeatTime = 0;            
            ssdosp.OffDelayTime = 0;
          }
          break;
        // Type 3 keeps only the delay time.
        case 3:
          {
            ssdosp.PulseWidth = 0;
            ssdosp.RepeatTime = 0;
            ssdosp.OffDelayTime = 0;
          }
          break;
        // Type 4 keeps the delay, pulse and repeat times.
        case 4:
          {
            ssdosp.OffDelayTime = 0;
          }
          break;
        case 5:
          {
            ssdosp.RepeatTime = 0;
            ssdosp.OffDelayTime = 0;
          }
          break;
        // Type 6 keeps only the off-delay time. Types outside 0–6 keep all four values.
        case 6:
          {
            ssdosp.DelayTime    = 0;
            ssdosp.PulseWidth   = 0;
            ssdosp.RepeatTime   = 0;            
          }
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// SSDIndex is zero-based and matches the array slot. PutOutput refers to a period as SSDIndex
    /// plus one.
    /// </summary>
    public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref SSD.V10.OutputSignalPeriod[] ssdosps)
    {
      int index = 0;
      foreach (OutputSignalPeriod osp in OSPS)
      {
        osp.SSDIndex = index;
        PutOutputSignalPeriod(osp, ref ssdosps[index ]);
        index++;
      }
    }

    /// <summary>
    /// The output type and the signal period reference are both shifted up by one, so the first
    /// period is written as 1. VoltageOutput is true only for a SupervisedVoltageOutput. The
    /// control expression index is taken from the caller unchanged.
    /// </summary>
    public void PutOutput(Output theOutput, int ControlExpressionIndex, ref SSD.V10.ProgOutput ssdop)
    {
      ssdop.Type              = theOutput.Type + 1;
      ssdop.ControlExpression = (uint)ControlExpressionIndex;
      ssdop.InterlockingIndex = (uint)theOutput.InterlockingIndex;
      ssdop.OutputSignalPeriod= (uint)(theOutput.SignalPeriod.SSDIndex+1);
      ssdop.Supervised        = theOutput.IsSupervised();
      ssdop.SupervisedByEOL   = theOutput.IsSupervisedByEOL();
      ssdop.VoltageOutput     = theOutput is SupervisedVoltageOutput;
      ssdop.Activation        = theOutput.Activation;

    }
  }
}
