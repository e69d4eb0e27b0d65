using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using BRARINIA.ZENRELIA.Common;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using NationalHoliday = BRARINIA.ZENRELIA.Data.Units.NationalHoliday;


namespace BRARINIA.ZENRELIA.SSDWriter
{
  public partial class EBLOne_V3_6_0 : ISSDWriter
  {
    #region Methods

    public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
    {
      bool result = true;	// True if backup succeeds, too (if requested)

      _Document = Doc;
      _ControlUnit = CU;

      Algorithms.AddRange(_Document.Algorithms.ToArray());

      InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
      OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);

      // Separate Inputs and Outputs in lists whether they belong to the given CU or not
      ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
      // Must follow ArrangeInputsAndOutputs, which resets output interlocking indexes to 1023 when
      // renumbering is requested.
      ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);

      // Produce outputs for fanphasefaults (associated with every fan output)
      ArrangeFanPhaseFaults(_Document, CU);

      // Sort contained outputs in output groups
      ArrangeOutputGroups(_Document);
      ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
      ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());

      // The following lines are necessary for the output settings

      _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
      _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
      _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
      _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

      // These need the full time channel, fault and warning lists gathered just above, and the
      // per-unit lists filled beforehand.
      InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
      InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
      InitMLAR(_Document);

      // Reverify the index1 -sorting of AlarmPoints:
      AlarmPoints.Sort();
      // Restarts the running alarm point index before PutAlarmPoints walks the sorted list.
      AlarmPointIndex = 0;

      _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();

      UpdateConsumption();

      PutAlgorithms(Algorithms, ref _SSD.System.Algorithms, theStringConverter);
      PutAlarmPoints(theStringConverter, ref _SSD.AlarmPoints);

      // Runs after PutAlarmPoints so that the pre-alarm points can refer to alarm point indexes
      // already assigned.
      UpdatePreAlarmPointSSDIndexes(PreAlarmPoints);

      PutExternalFaults(ExternalFaults, theStringConverter, ref _SSD.ExternalFaults);
      PutTechnicalWarnings(TechnicalWarnings, theStringConverter, ref _SSD.TechnicalWarnings);

      PutInputs(Inputs, ref _SSD.Inputs);
      PutOutputSignalPeriods(OutputSignalPeriods, ref _SSD.OutputSignalPeriods);
      PutOutputGroups(ref _SSD.ControlGroups, ref _SSD.ControlGroupExpressions, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings);
      PutOutputs(Outputs, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, ref _SSD.Outputs, ref _SSD.ControlExpressions);
      PutHaspId(_ControlUnit.HaspId, ref _SSD.DownloadInformation);

      // Assumes the control unit has at least NumberOfLoopsPerControlUnit loops; fewer would
      // throw.
      for (int i = 0; i < _Document.Constants.NumberOfLoopsPerControlUnit; i++)
      {
        PutLoop(_ControlUnit.Loops[i], ref _SSD.Loops[i]);
      }

      // Set the whole array to 0
      for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; i++)
      {
        // Every slot is cleared first so that only control units present in the document end up
        // marked with type 1.
        SetControlUnitType(i, ref _SSD.System.ControlUnits, 0);
      }

      foreach (ControlUnit cu in _Document.ControlUnits)
      {
        // cu.Id is used directly as the slot index, so ids must be below MaxNumberOfControlUnits.
        SetControlUnitType(cu.Id, ref _SSD.System.ControlUnits, 1);
      }

      PutSystem(ref _SSD.System, ref _SSD.LCDBottomRow.Text, _Document.FireAlarmSystem, _Document.GetNumberOfInputs((byte)Input.TypeActivatedAlarmTransmitterInput) > 0, _Document.GetNumberOfInputs((byte)Input.TypeActivatedFaultTransmitterInput) > 0, _Document.GetNumberOfInputs((byte)Input.TypeActivatedExtinguishingInput) > 0, _Document.GetNumberOfInputs((byte)Input.TypeActivatedVentilationInput) > 0, theStringConverter);
      PutTwoZoneDependency(_Document.FireAlarmSystem.TwoZoneDependencies, ref _SSD.System.ZoneDependency);
      PutZoneGroups(_Document.FireAlarmSystem.ZoneGroups, ref _SSD.System.ZoneGroups);
      PutZones(_Document.Zones, ref _SSD.Zones);

      PutUserData(theStringConverter, _Document.FireAlarmSystem.UserDataList, ref _SSD.System.Users);

      PutDownloadInformation(_Document, _ControlUnit, theStringConverter, ref _SSD.H5A4String.Text, ref _SSD.DownloadInformation);
      PutEBLWinData(_Document, _ControlUnit, ref _SSD.EBLWinData);
      PutControlUnit(_ControlUnit, theStringConverter, ref _SSD.ControlUnit);
      PutTimeChannels(InternalTimeChannels, ref _SSD.System.TimeChannels);

      // Only holidays current at the moment of writing are kept, at most
      // MaxNumberOfNationalHolidays of them, so the image depends on the write date.
      NationalHoliday[] NationalHolidayList = _Document.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays, DateTime.Now);
      PutNationalHolidays(NationalHolidayList, ref _SSD.System.NationalHolidays);

      PutInterlockingCombinations(InterlockingCombinations, theStringConverter, ref _SSD.Interlockings);
      
      PutIOMatrixBoards(theStringConverter, _ControlUnit, ref _SSD.ExpansionBoards);

      PutDisplayUnits(_ControlUnit.DisplayUnits, ref _SSD.DisplayUnits.Units);

      // Following ControlUnit properties do not exist at GSTN. Hence switching on this property b4 may write garbage.
      if (!_ControlUnit.DisplayUnitRedundancy && _ControlUnit is G3ControlUnitWithMB5012)
      {
        PutDisplayUnits(_ControlUnit.DisplayUnits2, ref _SSD.DisplayUnits.Units2);
      }
  

      // The layout version written here must match the V3_6_0 structures used by this writer.
      PutVersion(360, ref _SSD.Version);
      PutConvention((ushort)theConvention.SSDConstant, ref _SSD.Convention);
      PutZoneAddressTechnicalNumberTables(AlarmPoints, _ControlUnit, ref _SSD.ZoneAddressTechNoTable.ZAtoTN, ref _SSD.ZoneAddressTechNoTable.ZoneAddressSize, ref _SSD.ZoneAddressTechNoTable.TNtoZA, ref _SSD.ZoneAddressTechNoTable.TechnicalNumberSize);

      if (DownloadSSDBackup)
      {
        byte[] DocBuf = _Document.Zip(_ControlUnit);
        // A backup that does not fit is not written at all; the image is still produced but the
        // method reports false.
        if (DocBuf.Length <= Constants.Instance.SizeOfBackupArea)
          PutBackupData(DocBuf, ref _SSD.Data);
        else
          result = false;
      }
      else
      {
        // Without a backup the data area is zeroed so no leftover content from an earlier write
        // ends up in the image.
        Array.Clear(_SSD.Data, 0, _SSD.Data.Length);
      }
      // Serialise only after the backup area is filled or cleared, otherwise the checksum would
      // cover stale data.
      byte[] ssd = this.SSD.ToBytes();
      // The last two bytes of the image hold the checksum itself, so they are excluded from the
      // sum; the checksum must be computed after every other field is written.
      ushort checksum = ComputeChecksum(ssd, 0, ssd.Length - 2);
      SetChecksum(checksum, ref _SSD.checksum);

      return result;
    }

    private void UpdateConsumption()
    {
      foreach (ControlUnit cu in _Document.ControlUnits)
      {
        // Consumption records are refreshed for every control unit in the document, not only the
        // one being written.
        cu.Consumption.GetRecords(cu);
        foreach (Loop loop in cu.Loops)
        {
          loop.Consumption.GetRecords(loop);
          foreach (LoopUnit lu in loop.LoopUnits)
          {
            Repeater4585 rep4585 = lu as Repeater4585;
            if (rep4585 != null)
            {
              rep4585.Consumption.GetRecords(rep4585);
            }
          }
        }
      }
    }

    protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
    {
      // An empty HASP id writes serial number 0; any other text must parse as an unsigned integer
      // or uint.Parse throws.
      if (p == string.Empty)
      {
        ssd.HWLockSerialNumber = 0;
      }
      else
        ssd.HWLockSerialNumber = uint.Parse(p);
    }

    /// <summary>
    /// Writes the two zone dependency for Group
    /// </summary>
    /// <param name="Group">Group number</param>
    /// <param name="Zones">csv containing zone as Int32s or Int32s+ranges with zonenumbers indexed from 0</param>
    /// <param name="ssd">SSD part to be filled </param>
    public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
    {
      // Entries are zone numbers or "from-to" ranges, both inclusive, indexed from 0; e.g. "2,5-7"
      // puts Group into bytes 2, 5, 6 and 7. A zone listed in several groups keeps the last group
      // written.
      string[] ZoneList = Zones.Split(',');
      foreach (string z in ZoneList)
      {
        // Empty entries from doubled or trailing commas are skipped.
        if (z != string.Empty)
        {

          string[] part = z.Split('-');

          if (part.Length > 1)
          {
            int from, to;
            from = int.Parse(part[0]);
            to = int.Parse(part[1]);

            for (int i = from; i <= to; i++)
              ssd[i] = (byte)Group;
          }
          else if (part.Length != 0)
          {
            int a = int.Parse(part[0]);
            ssd[a] = (byte)Group;
          }
        }
      }
    }

    protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
    {
      for (int i = 0; i < L.Count; i++)
      {
        // Groups are numbered from 1 so that 0 in the array means the zone belongs to no group.
        PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
      }
    }

    public void PutZones(ZoneCollection zones, ref ZoneSSD[] ssd)
    {
      int index = 0;
      foreach (AlarmZone z in zones)
      {
        // Zones are packed in collection order; the collection must not exceed the length of the
        // ssd array.
        PutZone(z, ref ssd[index++]);
      }

    }

    private void PutZone(AlarmZone z, ref ZoneSSD ssd)
    {
      ssd.Zone = (ushort)z.Zone;
      PutString(UTF8, z.Name, ref ssd.Text, 40, true);
    }

    /// <summary>
    /// Converts the Zone List from ZoneGroup (as text csv) to SSD value
    /// </summary>
    /// <param name="Group">The group index1</param>
    /// <param name="zg">The zone group</param>
    /// <param name="ssd">The reference to SSD structure to be filled</param>
    public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
    {
      // A null or blank zone list leaves the array unchanged for this group.
      if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
      {
        string[] ZoneList = zg.Zones.Split(',');
        foreach (string z in ZoneList)
        {
          if (z != string.Empty)
          {

            string[] part = z.Split('-');

            if (part.Length > 1)
            {
              int from, to;

              from = int.Parse(part[0]);
              to = int.Parse(part[1]);

              for (int i = from; i <= to; i++)
                ssd[i] = (byte)Group;
            }
            else if (part.Length != 0)
            {
              int a = int.Parse(part[0]);
              ssd[a] = (byte)Group;
            }
          }
        }
      }
    }


    protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
    {
      for (int i = 0; i < L.Count; i++)
      {
        // Group numbers start at 1; a byte of 0 means the zone belongs to no zone group.
        PutZoneGroup(i + 1, L[i], ref ssd);
      }
    }

    protected void PutUserData(StringConverter theStringConverter, List<UserData> users, ref User[] ssdusers)
    {
      for (int i = 0; i < users.Count; i++)
      {
        PutUser(theStringConverter, users[i], ref ssdusers[i]);
      }
    }

    protected void PutUser(StringConverter theStringConverter, UserData user, ref User ssduser)
    {
      PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
      PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);
      if (user.AccessEBL)
      {
        // The password must be all digits that fit in a uint, or uint.Parse throws.
        ssduser.Password = uint.Parse(user.Password);
      }
      else
      { // Password of 87654321 indicates disabled EBL access
        ssduser.Password = 87654321;
      }

      // Each access level maps to three consecutive entries of _AccessCodes; an unlisted level
      // leaves the access fields as they were.
      switch (user.AccessLevel)
      {
        case UserData.AccessType.InformationOnly: ssduser.Access1 = _AccessCodes[0];
          ssduser.Access2 = _AccessCodes[1];
          ssduser.Access3 = _AccessCodes[2];
          break;
        case UserData.AccessType.BuildingOfficer: ssduser.Access1 = _AccessCodes[3];
          ssduser.Access2 = _AccessCodes[4];
          ssduser.Access3 = _AccessCodes[5];
          break;
        case UserData.AccessType.ServicePersonnel: ssduser.Access1 = _AccessCodes[6];
          ssduser.Access2 = _AccessCodes[7];
          ssduser.Access3 = _AccessCodes[8];
          break;
      }
      ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
      ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);

    }
    #region Alarm and PreAlarm Points

    /// <summary>
    /// Arrange Alarm Points and Pre-Warning Points belonging to a given CU
    /// </summary>
    private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
    {
      foreach (AlarmPoint ap in Doc.AlarmPoints)
      {
        if (ap.ParentControlUnit == CU)
        {
          AlarmPoints.Add(ap);
        }
      }
      foreach (AlarmPoint pw in Doc.PreAlarmPoints)
      {
        if (pw.ParentControlUnit == CU)
        {
          PreAlarmPoints.Add(pw);
        }
      }

      // Both lists are kept sorted so their SSD order is stable between writes.
      AlarmPoints.Sort();
      PreAlarmPoints.Sort();
    }

    #endregion

    #region Inputs and Outputs
    /// <summary>
    /// Arrange Inputs and Outputs belonging to a given CU
    /// </summary>
    private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
    {
      int Index;

      //find corresponding inputs and outputs for this control unit
      foreach (Input i in Doc.Inputs)
      {
        if (i.ParentControlUnit == CU)
        {
          Inputs.Add(i);
        }
      }
      foreach (Output o in Doc.Outputs)
      {
        if (o.ParentControlUnit == CU)
        {
          Outputs.Add(o);
        }
      }

      // sort them
      Inputs.Sort(new InputComparer());
      Outputs.Sort(new OutputComparer());

      // give them SSD indices
      Index = 0;
      // Inputs get SSD indexes 0, 1, 2 … in address order after sorting.
      foreach (Input i in Inputs)
      {
        i.SSDIndex = Index;
        Index++;
      }
      Index = 0;
      foreach (Output i in Outputs)
      {
        // reset interlocking indices when interlocking is reassigned
        if (fRenumberInterlockingId) i.InterlockingIndex = 1023;
        // Only used outputs get consecutive SSD indexes; unused ones get -1 and are left out of
        // the image.
        if (i.IsUsed)
        {
          i.SSDIndex = Index;
          Index++;
        }
        else
          i.SSDIndex = -1;
      }

    }

    /// <summary>The comparer class for sorting inputs according to their IOM address</summary>
    /// 
    public class InputComparer : IComparer<Input>
    {
      #region IComparer<Input> Members

      int IComparer<Input>.Compare(Input x, Input y)
      {
        // Orders by EBL address so SSD indexes follow the hardware address order.
        return x.EBLAddress.CompareTo(y.EBLAddress);
      }

      #endregion
    }

    /// <summary>
    /// The comparer class for sorting outputs according to their IOM address
    /// </summary>
    public class OutputComparer : IComparer<Output>
    {
      #region IComparer<Output> Members

      int IComparer<Output>.Compare(Output x, Output y)
      {
        return x.EBLAddress.CompareTo(y.EBLAddress);
      }

      #endregion
    }
    #endregion
    #endregion

    #region Properties
    // The SSD property is declared in EBLOne_V3_6_0.cs too (the same image): that one is built.
#if false
    public ISSD SSD
    {
      get { return (ISSD)GetSSD(); }
    }
#endif
    #endregion
  }

}
