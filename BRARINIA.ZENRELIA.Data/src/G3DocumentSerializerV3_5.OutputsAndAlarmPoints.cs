/*
 * Serializes and parses the output, alarm point, zone line alarm point, algorithm data and
 * national holiday sections of a line-based text document. Each item becomes a block that opens
 * with a START tag line, holds key/value lines, and closes with an END tag line. Writers send
 * lines through WL, and readers pull token arrays from NextLine, dispatching on the first token.
 * Readers fill objects that already exist in the arrays passed to them, in the order their blocks
 * appear. Unknown keys are skipped, so a missing key leaves the object's current value in place.
 */
using System;
using System.IO;
using System.Linq;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Compiling;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Constants = BRARINIA.ZENRELIA.Constants;
using System.Xml.Serialization;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
  {

    /// <summary>
    /// Reverses the control expression encoding: the Base64 text is decoded to bytes, those bytes
    /// are read as UTF-16 little-endian text, and the result goes through Parser.FromShortCodes
    /// before it is stored.
    /// </summary>
    private string FromBase64(string base64)
    {
      byte[] base64EncodedBytes = System.Convert.FromBase64String(base64);
      return Parser.FromShortCodes(Encoding.Unicode.GetString(base64EncodedBytes));
    }

    #region Output Functions

    /// <summary>
    /// Writes the keys in a fixed order, but the reader dispatches on each key name, so the order
    /// is not needed for reading. A missing group is written as a GROUP key with no name after it.
    /// </summary>
    private void WriteOutput(RelayOutput R, string Indent)
    {
      WL(Indent + "START RELAYOUTPUT");
      WL(Indent + "\tNAME " + R.Name);
      WL(Indent + "\tID " + R.Id);
      WL(Indent + "\tLOGIC " + R.Activation);
      WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
      WL(Indent + "\tTYPE " + R.Type);
      WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(R.ControlExpression));
      if (R.Group != null)
      {
        WL(Indent + "\tGROUP " + R.Group.Name);
      }
      else
      {
        WL(Indent + "\tGROUP ");
      }
      WL(Indent + "\tIX " + R.InterlockingIndex);
      WL(Indent + "END RELAYOUTPUT");
    }

    /// <summary>
    /// Carries the same keys as a relay output, plus supervision settings, optional consumption
    /// values and the current and voltage limits.
    /// </summary>
    private void WriteOutput(SupervisedVoltageOutput S, string Indent)
    {
      WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
      WL(Indent + "\tNAME " + S.Name);
      WL(Indent + "\tID " + S.Id);
      WL(Indent + "\tLOGIC " + S.Activation);
      WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
      WL(Indent + "\tTYPE " + S.Type);
      WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(S.ControlExpression));
      if (S.Group != null)
      {
        WL(Indent + "\tGROUP " + S.Group.Name);
      }
      else
      {
        WL(Indent + "\tGROUP ");
      }
      WL(Indent + "\tIX " + S.InterlockingIndex);
      WL(Indent + "\tSUPERVISED " + S.Supervised);
      WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode);
      // Consumption values are written only for a ControlUnit or GFBP4583 parent, taken from the
      // slot indexed by the output's Id, and only when they are above zero. For example, a
      // quiescent value of 0 writes no CONSUMPTIONNORMAL line, while 12.5 writes
      // "CONSUMPTIONNORMAL 12.5".
      if (S.Parent is ControlUnit)
      {
        if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int) S.Id].QuiescentValue > 0)
          WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int) S.Id].QuiescentValue);
        if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int) S.Id].ActiveValue > 0)
          WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int) S.Id].ActiveValue);
      }
      else if (S.Parent is GFBP4583)
      {
        if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int) S.Id].QuiescentValue > 0)
          WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int) S.Id].QuiescentValue);
        if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int) S.Id].ActiveValue > 0)
          WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int) S.Id].ActiveValue);
      }
      WL(Indent + "\tMAXCURRENT " + S.MaxCurrent);
      WL(Indent + "\tMINVOLTAGE " + S.MinVoltage);
      WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
    }

    /// <summary>
    /// Each output is written one tab deeper than the OUTPUTS block. An output that is neither a
    /// relay output nor a supervised voltage output writes no block at all.
    /// </summary>
    private void WriteOutputs(Output[] Outputs, string Indent)
    {
      WL(Indent + "START OUTPUTS");
      foreach (var O in Outputs)
      {
        var RO = O as RelayOutput;
        var SO = O as SupervisedVoltageOutput;

        if (RO != null) WriteOutput(RO, Indent + "\t");
        else if (SO != null) WriteOutput(SO, Indent + "\t");
      }
      WL(Indent + "END OUTPUTS");
    }

    /// <summary>
    /// These forward to the StreamReader overloads below, so both entry points share one parser.
    /// </summary>
    private void ReadOutput(RelayOutput R) => ReadOutput(SR, R);
    private void ReadOutput(SupervisedVoltageOutput SO) => ReadOutput(SR, SO);
    private void ReadOutputs(Output[] Outputs) => ReadOutputs(SR, Outputs);

    /// <summary>
    /// Reads key lines until an empty token array or the RELAYOUTPUT end line. The START line must
    /// already have been consumed by the caller.
    /// </summary>
    private void ReadOutput(StreamReader R, RelayOutput RO)
    {
      uint tmpL = 0;
      int tmpOL = 0;
      string strValue = string.Empty;
      var S = NextLine(R);
      // Preset before parsing, so a block without an IX line leaves the index at 1023.
      RO.InterlockingIndex = 1023;
      while (S.Length != 0 && !CheckEnd(S, "RELAYOUTPUT"))
      {
        if (S[0] == "ID")
        {
          Assign(ref tmpL, S);
          RO.Id = tmpL;
        }
        else if (S[0] == "NAME")
        {
          Assign(ref strValue, S);
          RO.Name = strValue;
        }
        else if (S[0] == "LOGIC") Assign(ref RO.Activation, S);
        else if (S[0] == "OUTPUTSIGNALPERIOD") RO.SignalPeriod = _Doc.FindOutputSignalPeriod(S[1]);
        else if (S[0] == "TYPE") Assign(ref RO.Type, S);
        else if (S[0] == "CONTROLEXPRESSION")
        {
          Assign(ref RO.ControlExpression, S);
          // The value is first stored in its encoded form and then replaced by the decoded text.
          RO.ControlExpression = FromBase64(RO.ControlExpression);
        }
        else if (S[0] == "GROUP") RO.Group = _Doc.OutputGroups.FirstOrDefault(g => g.Name == S[1]);
        else if (S[0] == "IX")
        {
          Assign(ref tmpOL, S);
          RO.InterlockingIndex = tmpOL;
        }
        S = NextLine(R);
      }
    }

    private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
    {
      uint tmpL = 0;
      int tmpOL = 0;
      float tmpF = 0;
      string strValue = string.Empty;
      string[] S = NextLine(R);
      // Same default as for relay outputs: the value holds when there is no IX line.
      SO.InterlockingIndex = 1023;
      while (S.Length != 0 && !CheckEnd(S, "SUPERVISEDVOLTAGEOUTPUT"))
      {
        if (S[0] == "ID")
        {
          Assign(ref tmpL, S);
          SO.Id = tmpL;
        }
        else if (S[0] == "NAME")
        {
          Assign(ref strValue, S);
          SO.Name = strValue;
        }
        else if (S[0] == "LOGIC") Assign(ref SO.Activation, S);
        else if (S[0] == "SUPERVISED") Assign(ref SO.Supervised, S);
        else if (S[0] == "SUPERVISIONMODE") SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), S[1]);
        else if (S[0] == "OUTPUTSIGNALPERIOD") SO.SignalPeriod = _Doc.FindOutputSignalPeriod(S[1]);
        else if (S[0] == "TYPE") Assign(ref SO.Type, S);
        else if (S[0] == "CONTROLEXPRESSION")
        {
          Assign(ref SO.ControlExpression, S);
          SO.ControlExpression = FromBase64(SO.ControlExpression);
        }
        else if (S[0] == "GROUP") SO.Group = _Doc.OutputGroups.FirstOrDefault(g => g.Name == S[1]);
        else if (S[0] == "IX")
        {
          Assign(ref tmpOL, S);
          SO.InterlockingIndex = tmpOL;
        }
        else if (S[0] == "CONSUMPTIONNORMAL")
        {
          // The consumption slot is indexed by SO.Id, so the ID line must already have been read
          // and Parent must be set. The writer puts ID before both consumption keys. For a parent
          // of any other type, the line is ignored.
          if (SO.Parent is ControlUnit)
          {
            Assign(ref tmpF, S);
            (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int) SO.Id].QuiescentValue = tmpF;
          }
          else if (SO.Parent is GFBP4583)
          {
            Assign(ref tmpF, S);
            (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int) SO.Id].QuiescentValue = tmpF;
          }
        }
        else if (S[0] == "CONSUMPTIONALARM")
        {
          if (SO.Parent is ControlUnit)
          {
            Assign(ref tmpF, S);
            (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int) SO.Id].ActiveValue = tmpF;
          }
          else if (SO.Parent is GFBP4583)
          {
            Assign(ref tmpF, S);
            (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int) SO.Id].ActiveValue = tmpF;
          }
        }
        else if (S[0] == "MAXCURRENT")
        {
          // The value is parsed into the shared uint temporary and then copied into MaxCurrent.
          // MINVOLTAGE below goes the same way.
          Assign(ref tmpL, S);
          SO.MaxCurrent = tmpL;
        }
        else if (S[0] == "MINVOLTAGE")
        {
          Assign(ref tmpL, S);
          SO.MinVoltage = tmpL;
        }
        S = NextLine(R);
      }
    }

    /// <summary>
    /// Fills the existing Outputs array in block order. Element i must already be of the type named
    /// by the i-th block's tag, because the element is cast with "as" and not created here.
    /// </summary>
    private void ReadOutputs(StreamReader R, Output[] Outputs)
    {
      var S = NextLine(R);
      var i = 0;
      // A length above 1 guarantees that S[1] exists for the tag checks below. Lines that are not
      // RELAYOUTPUT or SUPERVISEDVOLTAGEOUTPUT starts are passed over without moving i.
      while (S.Length > 1 && !CheckEnd(S, "OUTPUTS"))
      {

        if (S[1] == "RELAYOUTPUT") ReadOutput(R, Outputs[i++] as RelayOutput);
        else if (S[1] == "SUPERVISEDVOLTAGEOUTPUT") ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);

        S = NextLine(R);
      }
    }

    #endregion

    #region Alarm Point Functions

    /// <summary>
    /// Time channel fields are handed to WriteEBLObject together with their key prefix. All other
    /// fields are written as a key followed by the field's text.
    /// </summary>
    private void WriteAlarmPoint(AlarmPoint AP, string Indent)
    {

      WL(Indent + "START AP");
      WL(Indent + "\tZ " + AP.Zone);
      WL(Indent + "\tA " + AP.Address);
      WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
      WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
      WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
      // The key here is the HausAlarm member, not a literal. The reader compares against the same
      // member, so both sides stay in step.
      WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm);
      WL(Indent + "\tDELAYED " + AP.Delayed);
      WL(Indent + "\tQUIET " + AP.QuietAlarm);
      WL(Indent + "\tSRC " + AP.AlarmSource);
      WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints);
      WL(Indent + "\tTEXT " + AP.FreeText);
      WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing);
      WL(Indent + "\tADOH " + AP.AbortDelayOnHeat);
      WL(Indent + "END AP");
    }

    /// <summary>
    /// WritePreAlarmPoints below differs only in its outer tag, PREAPS. The inner AP blocks are
    /// identical, so ReadAlarmPoint serves both lists.
    /// </summary>
    private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
    {
      WL(Indent + "START APS");

      foreach (var P in AP)
        WriteAlarmPoint(P, Indent + "\t");

      WL(Indent + "END APS");
    }

    private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
    {
      WL(Indent + "START PREAPS");

      foreach (var P in AP)
        WriteAlarmPoint(P, Indent + "\t");

      WL(Indent + "END PREAPS");
    }


    /// <summary>
    /// The temporaries are shared across keys. Each branch overwrites its temporary before copying
    /// it, so a value never carries over from an earlier key.
    /// </summary>
    private void ReadAlarmPoint(AlarmPoint AP)
    {
      uint tmpL = 0;
      string strValue = string.Empty;
      bool tmpBl = false;
      EBLObject eblObject = null;
      // Stops at end of input (null), at an empty token array, or at the AP end line.
      for (var S = NextLine(); S != null && (S.Length != 0 && !CheckEnd(S, "AP")); S = NextLine())
        if (S[0] == "Z")
        {
          Assign(ref tmpL, S);
          AP.Zone = tmpL;
        }
        else if (S[0] == "A")
        {
          Assign(ref tmpL, S);
          AP.Address = tmpL;
        }
        else if (S[0] == "AATC")
        {
          // The same eblObject variable serves all three time channels. Each property receives
          // whatever AssignTimeChannel leaves in the variable for that line.
          AssignTimeChannel(ref eblObject, S);
          AP.AlertAnnunciationTimeChannel = eblObject;
        }
        else if (S[0] == "DISTC")
        {
          AssignTimeChannel(ref eblObject, S);
          AP.DisableTimeChannel = eblObject;
        }
        else if (S[0] == "TWODEPTC")
        {
          AssignTimeChannel(ref eblObject, S);
          AP.TwoUnitDependentTimeChannel = eblObject;
        }
        else if (S[0] == HausAlarm)
        {
          Assign(ref tmpBl, S);
          AP.HausAlarm = tmpBl;
        }
        else if (S[0] == "DELAYED")
        {
          Assign(ref tmpBl, S);
          AP.Delayed = tmpBl;
        }
        else if (S[0] == "QUIET")
        {
          Assign(ref tmpBl, S);
          AP.QuietAlarm = tmpBl;
        }
        else if (S[0] == "FDC")
        {
          Assign(ref tmpBl, S);
          AP.UsedForFireDoorClosing = tmpBl;
        }
        else if (S[0] == "NUMAP")
        {
          Assign(ref tmpL, S);
          AP.NumberOfAlarmPoints = tmpL;
        }
        else if (S[0] == "TEXT")
        {
          Assign(ref strValue, S);
          AP.FreeText = strValue;
        }
        else if (S[0] == "SRC")
          AP.AlarmSource = (eAlarmSource) Enum.Parse(typeof(eAlarmSource), S[1]);
        else if (S[0] == "ADOH")
        {
          Assign(ref tmpBl, S);
          AP.AbortDelayOnHeat = tmpBl;
        }
    }

    /// <summary>
    /// Fills APList in order and stops once every slot is filled. For example, with two slots and
    /// two blocks, the loop reads START AP into [0], START AP into [1], then reads END APS and
    /// exits because index is 2. With an empty array, it reads one line and stops.
    /// </summary>
    private void ReadAlarmPoints(AlarmPoint[] APList)
    {
      var index = 0;
      for (var S = NextLine(); index < APList.Length && (S != null && (S.Length != 0 && !CheckEnd(S, "APS"))); S = NextLine())
        if (S[0] == "START" && S[1] == "AP") ReadAlarmPoint(APList[index++]);
    }

    /// <summary>
    /// Same as ReadAlarmPoints, but the loop ends on the PREAPS end line.
    /// </summary>
    private void ReadPreAlarmPoints(AlarmPoint[] APList)
    {
      var index = 0;
      for (var S = NextLine(); index < APList.Length && (S != null && (S.Length != 0 && !CheckEnd(S, "PREAPS"))); S = NextLine())
        if (S[0] == "START" && S[1] == "AP") ReadAlarmPoint(APList[index++]);
    }

    #endregion

    #region ZoneLine Functions

    /// <summary>
    /// Differs from WriteAlarmPoint by adding DEPZONE and leaving out FDC. The matching reader
    /// handles the same key set.
    /// </summary>
    private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
    {

      WL(Indent + "START ZAP");
      WL(Indent + "\tZ " + AP.Zone);
      WL(Indent + "\tA " + AP.Address);
      WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
      WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
      WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
      WL(Indent + "\tDEPZONE " + AP.DependentZone);
      WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm);
      WL(Indent + "\tDELAYED " + AP.Delayed);
      WL(Indent + "\tQUIET " + AP.QuietAlarm);
      WL(Indent + "\tSRC " + AP.AlarmSource);
      WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints);
      WL(Indent + "\tTEXT " + AP.FreeText);
      WL(Indent + "\tADOH " + AP.AbortDelayOnHeat);
      WL(Indent + "END ZAP");
    }

    private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
    {
      WL(Indent + "START ZAPS");

      foreach (var AlarmPoint in AP)
        WriteZoneLineAlarmPoint(AlarmPoint, Indent + "\t");

      WL(Indent + "END ZAPS");
    }

    /// <summary>
    /// Mirrors ReadAlarmPoint, with a DEPZONE branch and no FDC branch. Unmatched keys fall through
    /// every branch and are ignored.
    /// </summary>
    private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
    {
      uint tmpL = 0;
      string strValue = string.Empty;
      bool tmpBl = false;
      EBLObject eblObject = null;
      for (var S = NextLine(); S != null && (S.Length != 0 && !CheckEnd(S, "ZAP")); S = NextLine())
        if (S[0] == "Z")
        {
          Assign(ref tmpL, S);
          AP.Zone = tmpL;
        }
        else if (S[0] == "A")
        {
          Assign(ref tmpL, S);
          AP.Address = tmpL;
        }
        else if (S[0] == "AATC")
        {
          AssignTimeChannel(ref eblObject, S);
          AP.AlertAnnunciationTimeChannel = eblObject;
        }
        else if (S[0] == "DISTC")
        {
          AssignTimeChannel(ref eblObject, S);
          AP.DisableTimeChannel = eblObject;
        }
        else if (S[0] == "TWODEPTC")
        {
          AssignTimeChannel(ref eblObject, S);
          AP.TwoUnitDependentTimeChannel = eblObject;
        }
        else if (S[0] == "DEPZONE")
        {
          Assign(ref tmpL, S);
          AP.DependentZone = tmpL;
        }
        else if (S[0] == HausAlarm)
        {
          Assign(ref tmpBl, S);
          AP.HausAlarm = tmpBl;
        }
        else if (S[0] == "DELAYED")
        {
          Assign(ref tmpBl, S);
          AP.Delayed = tmpBl;
        }
        else if (S[0] == "QUIET")
        {
          Assign(ref tmpBl, S);
          AP.QuietAlarm = tmpBl;
        }
        else if (S[0] == "SRC")
          AP.AlarmSource = (eAlarmSource) Enum.Parse(typeof(eAlarmSource), S[1]);
        else if (S[0] == "NUMAP")
        {
          Assign(ref tmpL, S);
          AP.NumberOfAlarmPoints = tmpL;
        }
        else if (S[0] == "TEXT")
        {
          Assign(ref strValue, S);
          AP.FreeText = strValue;
        }
        else if (S[0] == "ADOH")
        {
          Assign(ref tmpBl, S);
          AP.AbortDelayOnHeat = tmpBl;
        }
    }

    /// <summary>
    /// Same slot-filling rule as ReadAlarmPoints. Only START ZAP lines start a block, and the loop
    /// ends on the ZAPS end line or when all slots are full.
    /// </summary>
    private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
    {
      var index = 0;
      for (var S = NextLine(); index < APList.Length && (S != null && (S.Length != 0 && !CheckEnd(S, "ZAPS"))); S = NextLine())
        if (S[0] == "START" && S[1] == "ZAP")
          ReadZoneLineAlarmPoint(APList[index++]);
    }

    #endregion

    #region Algorithm Functions

    /// <summary>
    /// Algorithms and the time channel are written by name. The LEARNING line is written only for
    /// AdvancedAlgorithmData, so only that subtype ever carries one in written output.
    /// </summary>
    private void WriteAlgorithmData(AlgorithmData AD, string Indent)
    {

      WL(Indent + "START ALGDAT");
      WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
      WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
      WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
      if (AD is AdvancedAlgorithmData)
        WL(Indent + "\tLEARNING " + (AD as AdvancedAlgorithmData).LearningMode);

      WL(Indent + "END ALGDAT");
    }

    private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
    {
      // The LEARNING branch casts AD to AdvancedAlgorithmData. It depends on that key appearing
      // only for that subtype, as WriteAlgorithmData produces it. Both type codes are passed
      // unchanged to AssignAlgorithm.
      for (var S = NextLine(); S != null && (S.Length != 0 && !CheckEnd(S, "ALGDAT")); S = NextLine())
      {
        if (S[0] == "REGALG") AssignAlgorithm(ref AD.RegularAlgorithm, S, AlgorithmType, LoopUnitType);
        else if (S[0] == "ALTALG") AssignAlgorithm(ref AD.AlternativeAlgorithm, S, AlgorithmType, LoopUnitType);
        else if (S[0] == "ALTALGTC") AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, S);
        else if (S[0] == "LEARNING") Assign(ref (AD as AdvancedAlgorithmData).LearningMode, S);
      }
    }

    /// <summary>
    /// Prepending the tab gives the same indentation as appending it, because Indent holds only
    /// tabs.
    /// </summary>
    private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
    {

      WL(Indent + "START ALGORITHMDATALIST");

      foreach (var AD in ADList)
        WriteAlgorithmData(AD, "\t" + Indent);

      WL(Indent + "END ALGORITHMDATALIST");
    }

    /// <summary>
    /// Each ALGDAT block goes into the next slot of AD, so the array must have at least as many
    /// slots as there are blocks.
    /// </summary>
    private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
    {
      var S = NextLine();
      var i = 0;
      while (S != null && S.Length > 1 && !CheckEnd(S, "ALGORITHMDATALIST"))
      {
        if (S[0] == "START" && S[1] == "ALGDAT") ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
        S = NextLine();
      }
    }

    // The first input is for sensor, the second is for pheat..
    private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
    {
      var S = NextLine();
      var ix = 0;
      while (S != null && S.Length > 1 && !CheckEnd(S, "ALGORITHMDATALIST"))
      {
        // Only the first ALGDAT block goes to AD[0]. Since ix never leaves 1, every later block
        // is read into AD[1], and the last one wins.
        if (S[0] == "START" && S[1] == "ALGDAT")
          switch (ix)
          {
            // The loop unit type is LOOP_UNIT_TYPE_PHEAT in every branch. Only the algorithm type
            // depends on Functionality.
            case 0:
              if (Functionality == (uint) eDetectorFunctionality.PHEAT)
                ReadAlgorithmData(AD[0], (uint) eAlgorithmType.SP_PHEAT, (uint) eLoopUnitType.LOOP_UNIT_TYPE_PHEAT);
              else
                ReadAlgorithmData(AD[0], (uint) eAlgorithmType.SENSOR, (uint) eLoopUnitType.LOOP_UNIT_TYPE_PHEAT);
              ix = 1;
              break;
            // For PHEAT functionality, both slots are read with SP_PHEAT. Otherwise the first
            // block uses SENSOR and later blocks use PHEAT. For example, three blocks with
            // non-PHEAT functionality give block 1 as SENSOR into AD[0], then blocks 2 and 3 as
            // PHEAT into AD[1].
            case 1:
              if (Functionality == (uint) eDetectorFunctionality.PHEAT)
              {
                ReadAlgorithmData(AD[1], (uint) eAlgorithmType.SP_PHEAT, (uint) eLoopUnitType.LOOP_UNIT_TYPE_PHEAT);
                break;
              }
              ReadAlgorithmData(AD[1], (uint) eAlgorithmType.PHEAT, (uint) eLoopUnitType.LOOP_UNIT_TYPE_PHEAT);
              break;
          }

        S = NextLine();
      }
    }

    #endregion

    #region National Holidays

    /// <summary>
    /// The date uses the invariant culture with a four-digit year, two-digit month and two-digit
    /// day. Its text does not depend on the machine's regional settings.
    /// </summary>
    private void WriteNationalHoliday(NationalHoliday NH, string Indent)
    {
      WL(Indent + "START NATIONALHOLIDAY");
      WL(Indent + "\tID " + NH.Id);
      WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
      WL(Indent + "\tRECURRING " + NH.Recurring);
      WL(Indent + "\tCOMMENT " + NH.Comment);
      WL(Indent + "END NATIONALHOLIDAY");
    }

    /// <summary>
    /// Takes the holidays from the document and writes them as a top-level block, with each holiday
    /// one tab deep.
    /// </summary>
    private void WriteNationalHolidays()
    {
      WL("START NATIONALHOLIDAYS");

      foreach (var NH in _Doc.NationalHolidays)
        WriteNationalHoliday(NH, "\t");

      WL("END NATIONALHOLIDAYS");
    }

    #endregion

  }

}
