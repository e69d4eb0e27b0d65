/*
 * Builds the SSD image for one control unit from a document. WriteSSD first copies the document's
 * collections into the writer's lists and keeps only this unit's inputs, outputs and alarm points,
 * giving inputs and outputs consecutive SSD indexes. It then passes those lists to Put methods
 * that write each section into the SSD blocks, optionally stores a zipped backup, and writes a
 * checksum over the serialized image last. The zone helpers parse comma-separated zone lists with
 * "a-b" ranges into byte tables indexed by zone number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using NationalHoliday = BRARINIA.ZENRELIA.Data.Units.NationalHoliday;

namespace BRARINIA.ZENRELIA.SSDWriter
{
  /// <summary>
  /// Storage of configuration data created with EBL Win for 512AE3.
  /// Structures and data have to conform with software revision 3.5
  /// </summary>
  public partial class EBL512G_V3_5_0 : ISSDWriter
  {
    /// <summary>
    /// Writes the data of the control unit into the SSD image.
    /// </summary>
    public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter,
      Convention theConvention, bool fRenumberInterlockingId)
    {

      // These fields are read by the Arrange, Init and Put helpers, so they must be set before any
      // of them runs.
      _Document = Doc;
      _ControlUnit = CU;

      Algorithms.AddRange(_Document.Algorithms.ToArray());
      InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
      OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);
      // Fills Inputs and Outputs with this unit's objects sorted by EBL address and numbered; with
      // fRenumberInterlockingId, every output's InterlockingIndex is set to 1023 before the
      // interlocking combinations are arranged.
      ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
      ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);

      ArrangeFanPhaseFaults(_Document, CU);

      ArrangeOutputGroups(_Document);
            
      ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
      ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());

      // Internal channels come first, then external ones; this combined list is passed to
      // PutOutputGroups and PutOutputs.
      _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
      _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
      _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
      _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

      InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
      InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
      InitMLAR(_Document);

      // AlarmPointIndex is reset to 0 before PutAlarmPoints writes the points in sorted order.
      AlarmPoints.Sort();
      AlarmPointIndex = 0;
      _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();
                          
      UpdateConsumption();

      // Stays true unless the zipped backup is larger than the backup area; it is the method's
      // return value.
      bool fSSDBackupFits = true;
      PutAlgorithms(Algorithms, ref _SSD.Block1.System.Algorithms, theStringConverter);
      PutAlarmPoints(theStringConverter, ref _SSD.Block2.AlarmPoints, ref _SSD.Block3.AlarmPoints);
      // Runs after PutAlarmPoints has written the alarm points.
      UpdatePreAlarmPointSSDIndexes(PreAlarmPoints);
      PutExternalFaults(ExternalFaults, theStringConverter, ref _SSD.Block1.ExternalFaults);
      PutTechnicalWarnings(TechnicalWarnings, theStringConverter, ref _SSD.Block4.TechnicalWarnings);
      PutInputs(Inputs, ref _SSD.Block1.Inputs);
      PutOutputSignalPeriods(OutputSignalPeriods, ref _SSD.Block1.OutputSignalPeriods);
      PutOutputGroups(ref _SSD.Block1.ControlGroups, ref _SSD.Block4.ControlGroupExpressions, 
                  _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, theStringConverter);
      PutOutputs(Outputs, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, 
                        ref _SSD.Block1.Outputs, ref _SSD.Block3.ControlExpressions);
      PutHaspId(_ControlUnit.HaspId, ref _SSD.Block1.DownloadInformation);

      // The loop count comes from the document constants, not from Loops.Count, so
      // _ControlUnit.Loops must hold at least that many entries.
      for (int i = 0; i < _Document.Constants.NumberOfLoopsPerControlUnit; ++i)
      {
        PutLoop(_ControlUnit.Loops[i], ref _SSD.Block1.Loops[i]);
      }

      // Now the reset of all Control Unit objects that are not used.

      // Reset all IDs.
      for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; i++)
        SetControlUnitType(i, ref _SSD.Block1.System.ControlUnits, 0);

      // Every slot was first cleared to 0; this marks each control unit in the document with 1 at
      // its Id.
      foreach (ControlUnit theControlUnit in _Document.ControlUnits)
        SetControlUnitType(theControlUnit.Id, ref _SSD.Block1.System.ControlUnits, 1);
            
      // Each flag is true when the document has at least one input of that activated type.
      PutSystem(ref _SSD.Block1.System, ref _SSD.Block1.LCDBottomRow.Text, _Document.FireAlarmSystem,
        _Document.GetNumberOfInputs((byte)Input.TypeActivatedAlarmTransmitterInput) != 0,
        _Document.GetNumberOfInputs((byte)Input.TypeActivatedFaultTransmitterInput) != 0,
        _Document.GetNumberOfInputs((byte)Input.TypeActivatedExtinguishingInput) != 0,
        _Document.GetNumberOfInputs((byte)Input.TypeActivatedVentilationInput) != 0,
        theStringConverter);

     PutTwoZoneDependency(_Document.FireAlarmSystem.TwoZoneDependencies, ref _SSD.Block1.System.ZoneDependency);
    
      PutZoneGroups(_Document.FireAlarmSystem.ZoneGroups, ref _SSD.Block1.System.ZoneGroups);
      PutUserData(theStringConverter, _Document.FireAlarmSystem.UserDataList, ref _SSD.Block1.System.Users);
      PutDownloadInformation(_Document, _ControlUnit, theStringConverter, ref _SSD.Block1.H5A4String.Text, 
        ref _SSD.Block1.DownloadInformation);

      PutEBLWinData(_Document, _ControlUnit, ref _SSD.Block1.EBLWinData);
      PutControlUnit(_ControlUnit, theStringConverter, ref _SSD.Block1.ControlUnit);
      PutTimeChannels(InternalTimeChannels, ref _SSD.Block1.System.TimeChannels);

      // Passes the current time and the maximum holiday count, so the holiday table depends on the
      // day the image is written.
      NationalHoliday[] holidays = _Document.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays,
                DateTime.Now);
      
      PutNationalHolidays(holidays, ref _SSD.Block1.System.NationalHolidays);
      PutInterlockingCombinations(InterlockingCombinations, theStringConverter, ref _SSD.Block4.Interlockings);
      PutExpansionBoards(_ControlUnit.ExpansionBoards, ref _SSD.Block3.ExpansionBoards);
      PutIOMatrixBoards(_ControlUnit, ref _SSD.Block3.ExpansionBoards);
      PutDisplayUnits(_ControlUnit.DisplayUnits, ref _SSD.Block1.DisplayUnits.Units, ref _SSD.Block1.ControlGroups);

      // A second display unit list is written only for a G3ControlUnitWithMB5012 without display
      // unit redundancy.
      if ((!_ControlUnit.DisplayUnitRedundancy) && (_ControlUnit is G3ControlUnitWithMB5012))
      { 
        PutDisplayUnits(_ControlUnit.DisplayUnits2, ref _SSD.Block1.DisplayUnits.Units2, ref _SSD.Block1.ControlGroups);
      }
 
      // 350 is the software revision 3.5 stated in the class summary.
      PutVersion(350, ref _SSD.Block1.Version);
      PutConvention((ushort)theConvention.SSDConstant, ref _SSD.Block1.Convention);

      PutZoneAddressTechnicalNumberTables(AlarmPoints, _ControlUnit, 
              ref _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN, ref _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize,
              ref _SSD.Block1.ZoneAddressTechNoTable.TNtoZA, ref _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize);

      PutNetworkRingOrder(_Document.FireAlarmSystem.NetworkRingOrder, ref _SSD.Block1.NetworkRingOrder); 

      // If the zipped document fits in SizeOfBackupArea it goes into Block5; if not, Block5.Data
      // is left as it is and the method returns false. Without a backup download the area is
      // zeroed.
      if (DownloadSSDBackup)            
      {
        byte[] ssdBackup = _Document.Zip(_ControlUnit);
        if (ssdBackup.Length <= Constants.Instance.SizeOfBackupArea)
        {
          PutBackupData(ssdBackup, ref _SSD.Block5.Data);
        }
        else
        {
          fSSDBackupFits = false;
        }
      }
      else
      {
        Array.Clear(_SSD.Block5.Data, 0, _SSD.Block5.Data.Length);
      }

      // Last part should be the check sum.
      byte[] plainSSD = this.SSD.ToBytes();
      
      // Covers every byte except the last two, so the checksum does not include its own field. It
      // must come after all other writes, because any later change to the image would make it
      // stale.
      ushort checkSum = ComputeChecksum(plainSSD, 0, (plainSSD.Length - 2));
      
      SetChecksum(checkSum, ref _SSD.Block5.Checksum);
      return fSSDBackupFits;
    }

    /// <summary>
    /// Refreshes consumption records for every control unit in the document, not just the one being
    /// written, then for each of its loops. Of the loop units, only Repeater4585 units are updated;
    /// the as-cast yields null for other types.
    /// </summary>
    private void UpdateConsumption()
    {
      foreach (ControlUnit theControlUnit in _Document.ControlUnits)
      {
        theControlUnit.Consumption.GetRecords(theControlUnit);

        // Loops
        foreach (Loop theLoop in theControlUnit.Loops)
        {
          theLoop.Consumption.GetRecords(theLoop);
  
          foreach (LoopUnit theLoopUnit in theLoop.LoopUnits)
          {

            Repeater4585 theRepeater = theLoopUnit as Repeater4585;
            
            if (theRepeater != null)
              theRepeater.Consumption.GetRecords(theRepeater);
          }
        }
      }
    }

    /// <summary>
    /// An empty string gives 0, and any other value must parse as a uint, e.g. "12345" gives 12345.
    /// Null is not equal to string.Empty, so it reaches UInt32.Parse and throws, as do non-numeric
    /// or negative text.
    /// </summary>
    protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
    {
      if (p == string.Empty)
        ssd.HWLockSerialNumber = 0;
      else
        ssd.HWLockSerialNumber = UInt32.Parse(p);
    }
    
    /// <summary>
    /// For Zones "3,5-7", ssd[3], ssd[5], ssd[6] and ssd[7] are set to Group. Empty entries from
    /// ",," are skipped, a range with start greater than stop writes nothing, and parts after a
    /// second '-' are ignored. Zone numbers outside the array throw, and Group above 255 wraps in
    /// the byte cast.
    /// </summary>
    public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
    {
      string[] parts = Zones.Split(',');
      foreach (string s in parts)
      {
        if (s != string.Empty)
        {
          string[] subparts = s.Split('-');
          if (subparts.Length > 1) 
          {
            int start = Int32.Parse(subparts[0]);
            int stop = Int32.Parse(subparts[1]);
            for (int i = start; i <= stop; i++)
            {
              ssd[i] = (byte)Group;
            }
          }
          else if (subparts.Length > 0)
          {
            int id = Int32.Parse(subparts[0]);
            ssd[id] = (byte)Group;
          }
        }
      }
    }

    /// <summary>
    /// Group numbers start at 1, so L[0] is group 1. A zone listed in several groups keeps the last
    /// group written.
    /// </summary>
    protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
    {
      for (int i = 0; i < L.Count; i++)
      {
        PutTwoZoneDependencyGroup(i+1, L[i], ref ssd);
      }
    }

    /// <summary>
    /// All 30 slots are first set to 255, then filled with up to the first 30 numbers. For example,
    /// "2,5" gives 2, 5, 255, 255 and so on, and numbers beyond 30 are ignored.
    /// </summary>
    protected void PutNetworkRingOrder(string order, ref byte[] ssd)
    {
      List<int> ints = Tools.GetIntsFromString(order);
      for (int i = 0; i < 30; i++)
        ssd[i] = 255;

      for (int i = 0; i < 30 && i < ints.Count; i++)
        ssd[i] = (byte) ints[i];
    }

    /// <summary>
    /// Parses the same way as PutTwoZoneDependencyGroup, but a null or whitespace-only Zones string
    /// writes nothing.
    /// </summary>
    public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
    {
      if ((zg.Zones != null) && (zg.Zones.Trim() != string.Empty))
      {
        string[] parts = zg.Zones.Split(',');
        foreach (string s in parts)
        {
          if (s != string.Empty)
          {
            string[] subparts = s.Split('-');
            if (subparts.Length > 1)
            {
              int start = Int32.Parse(subparts[0]);
              int stop = Int32.Parse(subparts[1]);
              for (int i = start; i <= stop; i++)
              {
                ssd[i] = (byte)Group;
              }
            }
            else if (subparts.Length > 0)
            {
              int id = Int32.Parse(subparts[0]);
              ssd[id] = (byte)Group;
            }
          }
        }
      }
    }

    /// <summary>
    /// Group numbers start at 1 by list position, and later groups overwrite earlier ones for a
    /// shared zone.
    /// </summary>
    protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
    {
      for (int i = 0; i < L.Count; i++)
      {
        PutZoneGroup(i + 1, L[i], ref ssd);
      }
    }

    /// <summary>
    /// Users map to SSD slots by position, so ssdusers needs at least users.Count entries.
    /// </summary>
    protected void PutUserData(StringConverter theStringConverter, List<UserData> users,  ref User[] ssdusers)
    {
      for (int i = 0; i < users.Count; i++)
      {
        PutUser(theStringConverter, users[i], ref ssdusers[i]);
      }
    }

    /// <summary>
    /// The name gets a 40-character field and the initials a 4-character field. The password is
    /// parsed as a uint only when AccessEBL is set; otherwise the fixed value 87654321 is stored.
    /// Each access level takes three consecutive _AccessCodes entries: 0–2, 3–5 or 6–8. Any other
    /// level leaves Access1–3 unchanged, and the bool flags become 1 or 0.
    /// </summary>
    protected void PutUser(StringConverter theStringConverter, UserData user, ref User ssduser)
    {
      PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40);
      PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4);

      // Password
      if (user.AccessEBL)
      {
        ssduser.Password = UInt32.Parse(user.Password);
      }
      else
      {
        ssduser.Password = 87654321;
      }

      switch (user.AccessLevel)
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
      ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
      ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
    }
        
    /// <summary>
    /// Keeps only points whose ParentControlUnit is CU, then sorts both lists by their default
    /// ordering.
    /// </summary>
    private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
    {
      foreach (AlarmPoint theAlarmPoint in Doc.AlarmPoints)
      {
        // Only add Alarm Points of the specified ControlUnit.
        if (theAlarmPoint.ParentControlUnit == CU)
        {
          AlarmPoints.Add(theAlarmPoint);
        }
      }

      foreach (AlarmPoint theAlarmPoint in Doc.PreAlarmPoints)
      {
        // Only add Alarm Points of the specified ControlUnit.
        if (theAlarmPoint.ParentControlUnit == CU)
        {
          PreAlarmPoints.Add(theAlarmPoint);
        }
      }

      AlarmPoints.Sort();
      PreAlarmPoints.Sort();
    }
               
    /// <summary>
    /// Inputs get indexes 0, 1, 2… in address order. Only used outputs are numbered and unused ones
    /// get -1, so used, unused, used gives 0, -1, 1. The 1023 reset applies to every output, used
    /// or not.
    /// </summary>
    private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
    {
      foreach (Input theInput in Doc.Inputs)
      {
        // Only add Input objects of the specified ControlUnit.
        if (theInput.ParentControlUnit == CU)
        {
          Inputs.Add(theInput);
        }    
      }

      foreach (Output theOutput in Doc.Outputs)
      {
        // Only add Output objects of the specified ControlUnit.
        if (theOutput.ParentControlUnit == CU)
        {
          Outputs.Add(theOutput);
        }
      }

      Inputs.Sort(new InputComparer());
      Outputs.Sort(new OutputComparer());

      int ssdIndex = 0;
      foreach (Input theInput in Inputs)
      {
        theInput.SSDIndex = ssdIndex++;
      }

       ssdIndex = 0;
       foreach (Output theOutput in Outputs)
       {
         if (fRenumberInterlockingId)
         {
           theOutput.InterlockingIndex = 1023;
         }

          if (theOutput.IsUsed)
          {
            theOutput.SSDIndex = ssdIndex++;
          }
          else
          {
            theOutput.SSDIndex = -1;
          }
      }
    }

   

    /// <summary>
    /// Orders by EBLAddress alone. List.Sort is unstable, so objects with equal addresses have no
    /// fixed relative order.
    /// </summary>
    public class InputComparer : IComparer<Input>
    {
      int IComparer<Input>.Compare(Input x, Input y)
      {
        return (x.EBLAddress.CompareTo(y.EBLAddress));
      }
    }

    public class OutputComparer : IComparer<Output>
    {
      int IComparer<Output>.Compare(Output x, Output y)
      {
        return (x.EBLAddress.CompareTo(y.EBLAddress));
      }
    }

    /// <summary>
    /// The Actual ssd image this class do manipulate
    /// </summary>
    protected virtual ISSD GetSSD() { return _SSD; }

    /// <summary>
    /// Goes through the virtual GetSSD, so the bytes WriteSSD checksums come from whatever image
    /// GetSSD returns.
    /// </summary>
    public ISSD SSD
    {
      get { return GetSSD(); }
    }
  }
}
