/*
 * Reads and writes control unit records and internal time channels in a line-oriented text format,
 * where groups are framed by START and END lines and each property sits on its own tab-indented
 * KEY value line. The write methods emit lines through WL. The read methods pull tokenised lines
 * from NextLine and dispatch on the first token, storing results into _CurrentControlUnit or the
 * passed channel. Nested groups are delegated to per-group Read and Write methods, and each of
 * those consumes its own block up to its END line. The readers rely on the writers' ordering,
 * notably relay outputs before voltage outputs, and the fixed weekday order of DAY blocks.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
  {
    #region Other

    /// <summary>
    /// Writes one control unit as an EBLG3CONTROLUNIT group: scalar properties first, then its
    /// nested groups in a fixed order. When fWriteSystemInfoForBackup is true, a text block for
    /// this unit's alarm points is written before the group starts.
    /// </summary>
    private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
    {
      // Texts are documented to be restored for system info (backup)
      if (fWriteSystemInfoForBackup)
      {
        // A fresh text database is built on each call, so it holds only the text records collected
        // for this control unit.
        TextDataBase tdb = new TextDataBase(_Doc);
        // Every alarm point in the document is scanned; only those whose parent is this control
        // unit contribute texts.
        foreach (AlarmPoint ap in _Doc.AlarmPoints)
        {
          if (ap.ParentControlUnit == CU)
          {
            // Texts are looked up by zone and address; alarm points without a text record are
            // skipped rather than written empty.
            TextRecord tr = _Doc.Texts.Find(ap.Zone, ap.Address);
            if (tr != null)
              tdb.AddSerializing(tr);
          }
        }
        // The text block is emitted before the START line, so a reader meets it as a separate
        // group ahead of the control unit, not inside it.
        WriteTexts(tdb, string.Empty);
      }

      // The END tag written at the bottom must match this START tag exactly, because
      // ReadControlUnit stops on CheckEnd with the same name.
      WL("START EBLG3CONTROLUNIT");
      WL("\tID {0}", CU.Id);
      WL("\tNAME {0}", CU.Name);
      WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
      // The timestamp is written to whole seconds, so any sub-second part is lost on a round trip;
      // ParseDownloadedTime reads it back.
      WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
      // The reader accepts these four string keys only when the line carries a second token, so a
      // line with no value leaves the property unchanged on read.
      WL("\tWINDOWSUSER {0}", CU.WindowsUser);
      WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
      WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
      WL("\tHASPID {0}", CU.HaspId);
      WL("\tPRINTER {0}", CU.Printer);
      WL("\tMMI {0}", CU.MMI);
      WL("\tDATACONVERTER {0}", CU.DataConverter);
      // Booleans are written with bool's default text, True or False, which is what bool.Parse
      // accepts on the read side.
      WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
      WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
      WL("\tPREWARNING {0}", CU.UsePreWarning);
      WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
      WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
      // The two battery backup times are read back with float.Parse, so they must be written in a
      // form that parses as a float.
      WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
      WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
      // The five external power supplies follow one pattern: a name, then the quiescent value
      // under NORMAL, then the active value under ALARM.
      WL("\tCONSUMPTIONEXTPS0NAME {0}", CU.Consumption.ExternalPS0.Name);
      WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
      WL("\tCONSUMPTIONEXTPS1NAME {0}", CU.Consumption.ExternalPS1.Name);
      WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
      WL("\tCONSUMPTIONEXTPS2NAME {0}", CU.Consumption.ExternalPS2.Name);
      WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
      WL("\tCONSUMPTIONEXTPS3NAME {0}", CU.Consumption.ExternalPS3.Name);
      WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
      WL("\tCONSUMPTIONEXTPS4NAME {0}", CU.Consumption.ExternalPS4.Name);
      WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
      // Only names are stored for ATR and FTR; no consumption values are written for them.
      WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
      WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);
      // The order matters for outputs: relay outputs must come before voltage outputs. The reader
      // tells the two OUTPUTS groups apart only by which one arrives first, so swapping these
      // calls would load each collection into the other.
      WriteInputs(CU.Inputs, "\t");
      WriteOutputs(CU.RelayOutputs, "\t");
      WriteOutputs(CU.VoltageOutputs, "\t");
      // Both the IOMS group and the loops group are produced from the same Loops collection.
      WriteIOMS(CU.Loops, "\t");
      WriteLoops(CU.Loops, "\t");
      WriteDisplayUnits(CU.DisplayUnits, "\t");
      WriteExpansionBoards(CU.ExpansionBoards, "\t");
      WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
      WriteSelectedAlarmPresentationControlUnits(CU, "\t");
      // The webserver unit is optional. A Gateway5088 unit is written as its own group type, and
      // the reader picks the matching read method by the group tag.
      if (CU.WebserverUnit != null)
      {
        if (CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
          WriteGateway5088(CU.WebserverUnit, "\t");
        else
          WriteWebserverUnit(CU.WebserverUnit, "\t");
      }

      WL("END EBLG3CONTROLUNIT");
    }

    /// <summary>
    /// Parses the body of an EBLG3CONTROLUNIT group into _CurrentControlUnit, which must already be
    /// set before the call. It is expected to start just after the START line and stops at the
    /// matching END line, at end of input (null), or at a line with no tokens. Unknown keys are
    /// ignored. Malformed numbers or booleans make the Parse calls throw.
    /// </summary>
    private void ReadControlUnit()
    {
      // This flag routes the first OUTPUTS group to RelayOutputs and every later one to
      // VoltageOutputs, mirroring the write order.
      bool fFirstOutputCollectionAlreadyRead = false;

      string[] Line = NextLine();
      // This scratch string is reused for all name keys; each value is copied into its property
      // immediately after Assign.
      string s = "";
      // The END check runs before any dispatch, so the END line itself is never treated as a key.
      while (Line != null && Line.Length != 0 && !CheckEnd(Line, "EBLG3CONTROLUNIT"))
      {
        // Keys other than the four Windows and HASP ones index Line[1] directly, so such a key
        // without a value throws IndexOutOfRangeException.
        if (Line[0] == "ID")
          _CurrentControlUnit.Id = uint.Parse(Line[1]);
        else if (Line[0] == "NAME")
        {
          string csName = "";
          // Names are taken through Assign instead of Line[1], unlike the Windows and HASP
          // strings.
          Assign(ref csName, Line);
          _CurrentControlUnit.Name = csName;
        }
        else if (Line[0] == "NUMDOWNLOADS")
          _CurrentControlUnit.NumberOfDownloads = int.Parse(Line[1]);
        else if (Line[0] == "DOWNLOADED")
          _CurrentControlUnit.LatestDownload = ParseDownloadedTime(Line);
        else if (Line[0] == "WINDOWSUSER" && Line.Length > 1)
          _CurrentControlUnit.WindowsUser = Line[1];
        else if (Line[0] == "WINDOWSDOMAIN" && Line.Length > 1)
          _CurrentControlUnit.WindowsDomain = Line[1];
        else if (Line[0] == "WINDOWSCOMPUTER" && Line.Length > 1)
          _CurrentControlUnit.WindowsComputer = Line[1];
        else if (Line[0] == "HASPID" && Line.Length > 1)
          _CurrentControlUnit.HaspId = Line[1];
        else if (Line[0] == "PRINTER")
          _CurrentControlUnit.Printer = bool.Parse(Line[1]);
        else if (Line[0] == "MMI")
          _CurrentControlUnit.MMI = bool.Parse(Line[1]);
        else if (Line[0] == "DATACONVERTER")
          _CurrentControlUnit.DataConverter = bool.Parse(Line[1]);
        else if (Line[0] == "USESELECTIVEALARMRESET")
          _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Line[1]);
        else if (Line[0] == "SUPPRESSBUZZERDURINGFAULT")
          _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Line[1]);
        else if (Line[0] == "PREWARNING")
          _CurrentControlUnit.UsePreWarning = bool.Parse(Line[1]);
        else if (Line[0] == "DOWNLOADREQUIRED")
          _CurrentControlUnit.DownloadRequired = bool.Parse(Line[1]);
        else if (Line[0] == "NLU")
          _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Line[1]);
        else if (Line[0] == "REQBATTERYBACKUPNORMAL")
          _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(Line[1]);
        else if (Line[0] == "REQBATTERYBACKUPALARM")
          _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS0NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS0.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS0NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS0ALARM")
          _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS1NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS1.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS1NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS1ALARM")
          _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS2NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS2.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS2NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS2ALARM")
          _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS3NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS3.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS3NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS3ALARM")
          _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS4NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS4.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS4NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS4ALARM")
          _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONATRNAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ATR.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONFTRNAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.FTR.Name = s;
        }
        else if (Line[0] == "START")
        {
          // Each nested Read method consumes its group through its END line. The NextLine at the
          // bottom of the loop therefore fetches the line after the group.
          if (Line[1] == "LOOPS")
            ReadLoops(_CurrentControlUnit.Loops);
          else if (Line[1] == "IOMS")
            ReadIOMS(_CurrentControlUnit.Loops);
          else if (Line[1] == "OUTPUTS")
          {
            // Example: with two OUTPUTS groups, the first sets the flag and fills RelayOutputs,
            // and the second fills VoltageOutputs. A third would also go into VoltageOutputs.
            if (!fFirstOutputCollectionAlreadyRead)
            {
              ReadOutputs(_CurrentControlUnit.RelayOutputs);
              fFirstOutputCollectionAlreadyRead = true;
            }
            else
              ReadOutputs(_CurrentControlUnit.VoltageOutputs);
          }
          else if (Line[1] == "INPUTS")
            ReadInputs(_CurrentControlUnit.Inputs, true);
          else if (Line[1] == "INTERLOCKINGCOMBINATIONS")
            ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
          else if (Line[1] == "DISPLAYUNITS")
            ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
          else if (Line[1] == "EXPANSIONBOARDS")
            ReadExpansionBoards();
          else if (Line[1] == "COLLECTION9904")
          {
          }
          else if (Line[1] == "SELECTIVEALARMPRESENTATION")
            ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
          else if (Line[1] == "WEBSERVERUNIT")
          {
            // The returned unit replaces any webserver unit already assigned, so a later
            // WEBSERVERUNIT or GATEWAY5088 group overwrites an earlier one.
            _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
          }
          else if (Line[1] == "GATEWAY5088")
          {
            _CurrentControlUnit.WebserverUnit = ReadGateway5088();
          }
          else // Skip unknown group
          {
            // Unknown groups are skipped by reading until an END line with the same tag. For
            // example, START FOO is skipped through END FOO, and the outer NextLine then resumes
            // after it. The first check is made against the START line itself.
            string EndString = Line[1];
            while (!CheckEnd(Line, EndString ?? ""))
              Line = NextLine();
          }
        }

        // This advance happens after every branch, including the nested group reads, so the loop
        // always moves past the line just handled.
        Line = NextLine();
      }
    }

    #endregion

    #region Control Unit 25

    /// <summary>
    /// Writes the same content as WriteControlUnit, but framed by the EBLG3CONTROLUNIT_V25 tag. It
    /// must be paired with ReadControlUnit_V25, whose loop stops only on that tag's END line.
    /// </summary>
    private void WriteControlUnit_V25(ControlUnit CU, bool fWriteSystemInfoForBackup)
    {
      // Texts are documented to be restored for system info (backup)
      if (fWriteSystemInfoForBackup)
      {
        // As in WriteControlUnit, this collects only the text records of alarm points that belong
        // to this control unit.
        TextDataBase tdb = new TextDataBase(_Doc);
        foreach (AlarmPoint ap in _Doc.AlarmPoints)
        {
          if (ap.ParentControlUnit == CU)
          {
            TextRecord tr = _Doc.Texts.Find(ap.Zone, ap.Address);
            if (tr != null)
              tdb.AddSerializing(tr);
          }
        }
        // Texts precede the START line here too, so they form their own group in front of the
        // control unit.
        WriteTexts(tdb, string.Empty);
      }

      // The START and END tags carry the _V25 suffix. A reader expecting the plain tag would not
      // stop at this group's END line.
      WL("START EBLG3CONTROLUNIT_V25");
      WL("\tID {0}", CU.Id);
      WL("\tNAME {0}", CU.Name);
      WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
      WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
      WL("\tWINDOWSUSER {0}", CU.WindowsUser);
      WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
      WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
      WL("\tHASPID {0}", CU.HaspId);
      WL("\tPRINTER {0}", CU.Printer);
      WL("\tMMI {0}", CU.MMI);
      WL("\tDATACONVERTER {0}", CU.DataConverter);
      WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
      WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
      WL("\tPREWARNING {0}", CU.UsePreWarning);
      WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
      WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
      WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
      WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
      WL("\tCONSUMPTIONEXTPS0NAME {0}", CU.Consumption.ExternalPS0.Name);
      WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
      WL("\tCONSUMPTIONEXTPS1NAME {0}", CU.Consumption.ExternalPS1.Name);
      WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
      WL("\tCONSUMPTIONEXTPS2NAME {0}", CU.Consumption.ExternalPS2.Name);
      WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
      WL("\tCONSUMPTIONEXTPS3NAME {0}", CU.Consumption.ExternalPS3.Name);
      WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
      WL("\tCONSUMPTIONEXTPS4NAME {0}", CU.Consumption.ExternalPS4.Name);
      WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
      WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
      WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);
      WriteInputs(CU.Inputs, "\t");
      // Relay outputs must precede voltage outputs, because ReadControlUnit_V25 assigns the two
      // OUTPUTS groups by arrival order.
      WriteOutputs(CU.RelayOutputs, "\t");
      WriteOutputs(CU.VoltageOutputs, "\t");
      WriteIOMS(CU.Loops, "\t");
      WriteLoops(CU.Loops, "\t");
      WriteDisplayUnits(CU.DisplayUnits, "\t");
      WriteExpansionBoards(CU.ExpansionBoards, "\t");
      WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
      WriteSelectedAlarmPresentationControlUnits(CU, "\t");
      // A null webserver unit writes no group, so the reader leaves the property as it was.
      if (CU.WebserverUnit != null)
      {
        if (CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
          WriteGateway5088(CU.WebserverUnit, "\t");
        else
          WriteWebserverUnit(CU.WebserverUnit, "\t");
      }

      WL("END EBLG3CONTROLUNIT_V25");
    }

    /// <summary>
    /// Parses an EBLG3CONTROLUNIT_V25 body into _CurrentControlUnit with the same keys and dispatch
    /// as ReadControlUnit. The only difference is the END tag that stops the loop. Bad numeric or
    /// boolean values throw from the Parse calls.
    /// </summary>
    private void ReadControlUnit_V25()
    {
      // This flag directs the first OUTPUTS group to RelayOutputs and later ones to
      // VoltageOutputs.
      bool fFirstOutputCollectionAlreadyRead = false;

      string[] Line = NextLine();
      string s = "";
      while (Line != null && Line.Length != 0 && !CheckEnd(Line, "EBLG3CONTROLUNIT_V25"))
      {
        // Line[1] is indexed directly for this key, so an ID line without a value throws.
        if (Line[0] == "ID")
          _CurrentControlUnit.Id = uint.Parse(Line[1]);
        else if (Line[0] == "NAME")
        {
          string csName = "";
          Assign(ref csName, Line);
          _CurrentControlUnit.Name = csName;
        }
        else if (Line[0] == "NUMDOWNLOADS")
          _CurrentControlUnit.NumberOfDownloads = int.Parse(Line[1]);
        else if (Line[0] == "DOWNLOADED")
          _CurrentControlUnit.LatestDownload = ParseDownloadedTime(Line);
        else if (Line[0] == "WINDOWSUSER" && Line.Length > 1)
          _CurrentControlUnit.WindowsUser = Line[1];
        else if (Line[0] == "WINDOWSDOMAIN" && Line.Length > 1)
          _CurrentControlUnit.WindowsDomain = Line[1];
        else if (Line[0] == "WINDOWSCOMPUTER" && Line.Length > 1)
          _CurrentControlUnit.WindowsComputer = Line[1];
        else if (Line[0] == "HASPID" && Line.Length > 1)
          _CurrentControlUnit.HaspId = Line[1];
        else if (Line[0] == "PRINTER")
          _CurrentControlUnit.Printer = bool.Parse(Line[1]);
        else if (Line[0] == "MMI")
          _CurrentControlUnit.MMI = bool.Parse(Line[1]);
        else if (Line[0] == "DATACONVERTER")
          _CurrentControlUnit.DataConverter = bool.Parse(Line[1]);
        else if (Line[0] == "USESELECTIVEALARMRESET")
          _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Line[1]);
        else if (Line[0] == "SUPPRESSBUZZERDURINGFAULT")
          _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Line[1]);
        else if (Line[0] == "PREWARNING")
          _CurrentControlUnit.UsePreWarning = bool.Parse(Line[1]);
        else if (Line[0] == "DOWNLOADREQUIRED")
          _CurrentControlUnit.DownloadRequired = bool.Parse(Line[1]);
        else if (Line[0] == "NLU")
          _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Line[1]);
        else if (Line[0] == "REQBATTERYBACKUPNORMAL")
          _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(Line[1]);
        else if (Line[0] == "REQBATTERYBACKUPALARM")
          _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS0NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS0.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS0NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS0ALARM")
          _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS1NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS1.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS1NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS1ALARM")
          _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS2NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS2.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS2NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS2ALARM")
          _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS3NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS3.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS3NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS3ALARM")
          _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS4NAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ExternalPS4.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONEXTPS4NORMAL")
          _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONEXTPS4ALARM")
          _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(Line[1]);
        else if (Line[0] == "CONSUMPTIONATRNAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.ATR.Name = s;
        }
        else if (Line[0] == "CONSUMPTIONFTRNAME")
        {
          Assign(ref s, Line);
          _CurrentControlUnit.Consumption.FTR.Name = s;
        }
        else if (Line[0] == "START")
        {
          // Nested reads consume their groups through the END line before control returns here.
          if (Line[1] == "LOOPS")
            ReadLoops(_CurrentControlUnit.Loops);
          else if (Line[1] == "IOMS")
            ReadIOMS(_CurrentControlUnit.Loops);
          else if (Line[1] == "OUTPUTS")
          {
            if (!fFirstOutputCollectionAlreadyRead)
            {
              ReadOutputs(_CurrentControlUnit.RelayOutputs);
              fFirstOutputCollectionAlreadyRead = true;
            }
            else
              ReadOutputs(_CurrentControlUnit.VoltageOutputs);
          }
          else if (Line[1] == "INPUTS")
            ReadInputs(_CurrentControlUnit.Inputs, true);
          else if (Line[1] == "INTERLOCKINGCOMBINATIONS")
            ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
          else if (Line[1] == "DISPLAYUNITS")
            ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
          else if (Line[1] == "EXPANSIONBOARDS")
            ReadExpansionBoards();
          else if (Line[1] == "COLLECTION9904")
          {
          }
          else if (Line[1] == "SELECTIVEALARMPRESENTATION")
            ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
          else if (Line[1] == "WEBSERVERUNIT")
          {
            _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
          }
          else if (Line[1] == "GATEWAY5088")
          {
            _CurrentControlUnit.WebserverUnit = ReadGateway5088();
          }
          else // Skip unknown group
          {
            // An unknown group is skipped up to the END line that carries the same tag as its
            // START line.
            string EndString = Line[1];
            while (!CheckEnd(Line, EndString ?? ""))
              Line = NextLine();
          }
        }

        // Advancing here after a nested read moves to the first line following that group.
        Line = NextLine();
      }
    }

    #endregion

    #region Time Management Groups

    #region Time Channels

    /// <summary>
    /// Writes one day's intervals as a DAY group, with each interval as a FROM line followed by a
    /// TO line. An empty list still produces an empty START DAY / END DAY pair, so the reader's day
    /// count stays aligned.
    /// </summary>
    private void WriteTimeChannelDay(List<Interval> Day, string Indent)
    {
      WL(Indent + "START DAY");
      foreach (Interval i in Day)
      {
        // FROM must precede TO for each interval, because the reader creates the interval only
        // when it sees TO.
        WL(Indent + "\tFROM " + i.F.ToString());
        WL(Indent + "\tTO " + i.T.ToString());
      }

      WL(Indent + "END DAY");
    }

    /// <summary>
    /// Reads FROM and TO pairs until END DAY, appending one Interval each time a TO line is read.
    /// For example, FROM 480 followed by TO 1020 adds Interval(480, 1020). The loop also stops at
    /// any line with fewer than two tokens.
    /// </summary>
    private void ReadTimeChannelDay(List<Interval> Day)
    {
      string[] Line = NextLine();
      // F and T carry over between intervals. A TO line with no FROM before it reuses the previous
      // FROM value, or 0 for the first interval.
      int F = 0, T = 0;
      while (Line.Length > 1 && !CheckEnd(Line, "DAY"))
      {
        if (Line[0] == "FROM")
          Assign(ref F, Line);
        else if (Line[0] == "TO")
        {
          Assign(ref T, Line);
          // Only a TO line adds an interval, so a trailing FROM without a TO is discarded.
          Day.Add(new Interval(F, T));
        }

        Line = NextLine();
      }
    }

    /// <summary>
    /// Writes a TIMECHANNEL group: id, name and the two flags, then exactly eight DAY groups in a
    /// fixed order, Monday through Sunday followed by the NH intervals. ReadTimeChannel maps DAY
    /// groups by position, so this order must not change.
    /// </summary>
    private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
    {
      WL(Indent + "START TIMECHANNEL");
      WL(Indent + "\tID " + TC.Id.ToString());
      WL(Indent + "\tNAME " + TC.Name);
      WL(Indent + "\tMANUALACTIVATIONONLY " + TC.ManualActivationOnly.ToString());
      WL(Indent + "\tREADONLY " + TC.ReadOnly.ToString());
      // Indent + "\t" nests the DAY groups one level inside the channel group.
      WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");
      WL(Indent + "END TIMECHANNEL");
    }

    /// <summary>
    /// Parses a TIMECHANNEL body into TC until its END line. Scalar keys may appear in any order.
    /// The DAY groups are assigned purely by their position.
    /// </summary>
    private void ReadTimeChannel(InternalTimeChannel TC)
    {
      // Predefine
      uint i_ID = 0;
      // The temporaries give Assign a typed ref target, and each value is copied into TC right
      // away.
      bool b_MAO = false;
      string s_Name = string.Empty;
      // Scan data
      string[] Line = NextLine();
      // nDay counts DAY groups seen. The value before the increment selects the list, so the first
      // DAY group goes to Monday and the eighth to NH.
      int nDay = 0;
      // The channel scan ends at its END line; a NAME line with an empty name is still read.
      while (Line.Length > 0 && !CheckEnd(Line, "TIMECHANNEL"))
      {
        // Unknown keys and extra tokens are ignored, and only these four keys plus START DAY are
        // acted on.
        if (Line[0] == "ID")
        {
          Assign(ref i_ID, Line);
          TC.Id = i_ID;
        }
        else if (Line[0] == "NAME")
        {
          Assign(ref s_Name, Line);
          TC.Name = s_Name;
        }
        else if (Line[0] == "MANUALACTIVATIONONLY")
        {
          Assign(ref b_MAO, Line);
          TC.ManualActivationOnly = b_MAO;
        }
        else if (Line[0] == "READONLY")
          Assign(ref TC.ReadOnly, Line);
        else if (Line[0] == "START" && Line[1] == "DAY")
          switch (nDay++)
          {
            // Case 0 through case 6 map to Monday through Sunday, matching WriteTimeChannel's
            // order.
            case 0:
              ReadTimeChannelDay(TC.MondayIntervals);
              break;
            case 1:
              ReadTimeChannelDay(TC.TuesdayIntervals);
              break;
            case 2:
              ReadTimeChannelDay(TC.WednesdayIntervals);
              break;
            case 3:
              ReadTimeChannelDay(TC.ThursdayIntervals);
              break;
            case 4:
              ReadTimeChannelDay(TC.FridayIntervals);
              break;
            case 5:
              ReadTimeChannelDay(TC.SaturdayIntervals);
              break;
            case 6:
              ReadTimeChannelDay(TC.SundayIntervals);
              break;
            // The eighth DAY group fills NHIntervals. A ninth or later group matches no case, so
            // its intervals are not stored.
            case 7:
              ReadTimeChannelDay(TC.NHIntervals);
              break;
          }

        // After a DAY group, ReadTimeChannelDay has already consumed END DAY, so this line fetches
        // whatever follows the group.
        Line = NextLine();
      }
    }

    /// <summary>
    /// Writes all of the document's internal time channels inside one TIMECHANNELS group, with each
    /// channel indented one tab.
    /// </summary>
    private void WriteTimeChannels()
    {
      WL("START TIMECHANNELS");
      // Channels are written in the collection's enumeration order. No sorting or filtering is
      // applied here.
      foreach (var tc in _Doc.InternalTimeChannels)
        WriteTimeChannel(tc as InternalTimeChannel, "\t");
      // This closing tag ends the TIMECHANNELS group, and is written even when the collection is
      // empty.
      WL("END TIMECHANNELS");
    }

    #endregion

    #endregion
  }
}
