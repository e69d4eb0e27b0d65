/*
 * Saves and loads control units, internal and external time channels, external faults, fan phase
 * faults, technical warnings and interlocking combinations as line-based text, with nested
 * START/END keyword blocks. Each Write method emits lines through WL. Each Read method pulls token
 * arrays through NextLine, branches on the first token, and loops until CheckEnd matches its own
 * block keyword. Nested blocks are handed to a child reader, which reads on to its own END line,
 * and then the parent loop resumes. Readers share _Doc, _System and _CurrentControlUnit. Some
 * blocks carry no label, so the reader works out what they are from the order in which they were
 * written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Tasks;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Collections;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Newtonsoft.Json;

namespace BRARINIA.ZENRELIA.Data
{
public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
{
#region ControlUnit

    #region Write

    /// <summary>
    /// Writes one control unit as a START/END EBLG3CONTROLUNIT block. The keyword suffix is picked
    /// from the unit's runtime type, and ReadControlUnit uses the same test to pick its end
    /// keyword. With fForBackup set, a texts block comes first, holding only the text records of
    /// this unit's alarm points.
    /// </summary>
    private void WriteControlUnit (ControlUnit CU, bool fForBackup =false)
    {
      string Version = "";
      if(fForBackup)
      {
        // The backup fills a fresh TextDataBase instead of writing _Doc.Texts, so only records
        // whose alarm point has this unit as ParentControlUnit are written. An alarm point with no
        // record for its zone and address adds nothing.
        var Backuptexts = new TextDataBase(_Doc);
        foreach (var ap in _Doc.AlarmPoints)
        {
          if (ap.ParentControlUnit == CU)
          {
            TextRecord TextRecord = _Doc.Texts.Find(ap.Zone, ap.Address);
            if (TextRecord != null)
            {
              Backuptexts.AddSerializing(TextRecord);
            }
          }
        }
        // The texts are written before the START line, so they sit outside the control unit block.
        WriteTexts(Backuptexts, string.Empty);
      }
      // A unit of any other type gets no suffix and is written as plain START EBLG3CONTROLUNIT.
      if (CU is G3ControlUnitWithMB5012)
        Version = "_V25";
      else if (CU is EBLOneControlUnit)
        Version = "_EBLONE";

      WL ("START EBLG3CONTROLUNIT" + Version);
      WL ("\tID {0}",                (CU.Id));
      WL ("\tNAME {0}",              (CU.Name));
      WL ("\tNUMDOWNLOADS {0}",       CU.NumberOfDownloads);
      // The timestamp uses a fixed year-month-day and 24-hour time pattern, and
      // ParseDownloadedTime reads it back.
      WL ("\tDOWNLOADED {0}",         CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
      WL ("\tWINDOWSUSER {0}",        CU.WindowsUser);
      WL ("\tWINDOWSDOMAIN {0}",      CU.WindowsDomain);
      WL ("\tWINDOWSCOMPUTER {0}",    CU.WindowsComputer);
      WL ("\tHASPID {0}",             CU.HaspId);
      WL ("\tPRINTER {0}",            CU.Printer);
      WL ("\tMMI {0}",                CU.MMI);
      WL ("\tDATACONVERTER {0}",      CU.DataConverter);
      // Booleans formatted through {0} come out as True or False, which bool.Parse in
      // ReadControlUnit accepts.
      WL ("\tUSESELECTIVEALARMRESET {0}",      CU.UseSelectiveAlarmReset);
      WL ("\tSUPPRESSBUZZERDURINGFAULT {0}",   CU.SuppressBuzzerDuringFault);
      WL ("\tPREWARNING {0}",          CU.UsePreWarning);
      WL ("\tDUREDUNDANCY {0}",          CU.DisplayUnitRedundancy);
      WL("\tDOWNLOADREQUIRED {0}",      CU.DownloadRequired);
      WL("\tNLU {0}",                   CU.NumberOfProgrammedLoopUnits);
      WL("\tREQBATTERYBACKUPNORMAL {0}",CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
      WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
      // There are five external power supplies, indexed 0 to 4. Each has a name, a quiescent value
      // under the NORMAL key and an active value under the ALARM key. ATR and FTR store only a
      // name.
      WL("\tCONSUMPTIONEXTPS0NAME {0}",CU.Consumption.ExternalPS0.Name);
      WL("\tCONSUMPTIONEXTPS0NORMAL {0}",CU.Consumption.ExternalPS0.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS0ALARM {0}",CU.Consumption.ExternalPS0.ActiveValue);
      WL("\tCONSUMPTIONEXTPS1NAME {0}",CU.Consumption.ExternalPS1.Name);
      WL("\tCONSUMPTIONEXTPS1NORMAL {0}",CU.Consumption.ExternalPS1.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS1ALARM {0}",CU.Consumption.ExternalPS1.ActiveValue);
      WL("\tCONSUMPTIONEXTPS2NAME {0}",CU.Consumption.ExternalPS2.Name);
      WL("\tCONSUMPTIONEXTPS2NORMAL {0}",CU.Consumption.ExternalPS2.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS2ALARM {0}",CU.Consumption.ExternalPS2.ActiveValue);
      WL("\tCONSUMPTIONEXTPS3NAME {0}",CU.Consumption.ExternalPS3.Name);
      WL("\tCONSUMPTIONEXTPS3NORMAL {0}",CU.Consumption.ExternalPS3.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS3ALARM {0}",CU.Consumption.ExternalPS3.ActiveValue);
      WL("\tCONSUMPTIONEXTPS4NAME {0}",CU.Consumption.ExternalPS4.Name);
      WL("\tCONSUMPTIONEXTPS4NORMAL {0}",CU.Consumption.ExternalPS4.QuiescentValue);
      WL("\tCONSUMPTIONEXTPS4ALARM {0}",CU.Consumption.ExternalPS4.ActiveValue);
      WL("\tCONSUMPTIONATRNAME {0}",CU.Consumption.ATR.Name);
      WL("\tCONSUMPTIONFTRNAME {0}",CU.Consumption.FTR.Name);
      // The order of the nested blocks below matters to the reader: relay outputs go out before
      // voltage outputs, and DisplayUnits is followed directly by DisplayUnits2, because neither
      // pair is labelled in the text.
      WriteInputs (CU.Inputs, "\t");
      WriteOutputs (CU.RelayOutputs, "\t");
      WriteOutputs (CU.VoltageOutputs, "\t");
      // IOMS and loops are both written from CU.Loops, and the reader likewise passes Loops to
      // both ReadIOMS and ReadLoops.
      WriteIOMS (CU.Loops, "\t");
      WriteLoops (CU.Loops, "\t");
      WriteDisplayUnits (CU.DisplayUnits, "\t");
      WriteDisplayUnits (CU.DisplayUnits2, "\t");
      WriteExpansionBoards (CU.ExpansionBoards, "\t");
      WriteInterlockingCombinations (CU.InterlockingCombinations, "\t");
      WriteSelectedAlarmPresentationControlUnits(CU, "\t");
      // The webserver unit is optional. A Gateway5088 type has its own writer, and the reader puts
      // either kind back into the same WebserverUnit property.
      if (CU.WebserverUnit != null)
      {
        if(CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
        {
          WriteGateway5088(CU.WebserverUnit, "\t");
        }
        else
        {
          WriteWebserverUnit(CU.WebserverUnit, "\t");
        }
      }

      WL ("END EBLG3CONTROLUNIT" + Version);
    }
    #endregion
    #region Read

    /// <summary>
    /// Fills _CurrentControlUnit from the body of a control unit block. The caller must already
    /// have created it with the right subtype, because that type chooses the end keyword. The loop
    /// stops at a null or empty token array or at the matching END line. Keys can come in any
    /// order, and a key this method does not know is passed over.
    /// </summary>
    private void ReadControlUnit()
    {
      // The end keyword must match the suffix the writer added: "_V25" for
      // G3ControlUnitWithMB5012 and "_EBLONE" for EBLOneControlUnit.
      string endWord = "EBLG3CONTROLUNIT";
      if(_CurrentControlUnit is G3ControlUnitWithMB5012)
        endWord = "EBLG3CONTROLUNIT_V25";
      else if (_CurrentControlUnit is EBLOneControlUnit)
        endWord = "EBLG3CONTROLUNIT_EBLONE";
      // Two OUTPUTS blocks arrive without a label, so this flag records whether the first one has
      // been read.
      bool LeadOutputsRead = false;
      
      string[] l = NextLine();
      // sTemp is shared by every name key below. Each Assign call fills it before its value is
      // copied to the property.
      string sTemp = "";
      while (l != null && l.Length != 0 && !CheckEnd(l, endWord))
      {
        if (l[0] == "ID")
        {
          // uint.Parse throws on a negative or non-numeric value, and the same holds for the int,
          // float and bool parses further down.
          _CurrentControlUnit.Id = uint.Parse(l[1]);
        }
        else if (l[0] == "NAME")
        {
          string s = "";
          Assign(ref s, l);
          _CurrentControlUnit.Name = s;
          }
        else if (l[0] == "NUMDOWNLOADS")
        {
          _CurrentControlUnit.NumberOfDownloads = int.Parse(l[1]);
        }
        else if (l[0] == "DOWNLOADED")
        {
          _CurrentControlUnit.LatestDownload = ParseDownloadedTime(l);
        }
        else if(l[0] == "WINDOWSUSER" && l.Length > 1)
        {
          _CurrentControlUnit.WindowsUser = l[1];
        }
        else if (l[0] == "WINDOWSDOMAIN" && l.Length > 1)
        {
          _CurrentControlUnit.WindowsDomain = l[1];
        }
        else if (l[0] == "WINDOWSCOMPUTER" && l.Length > 1)
        {
          _CurrentControlUnit.WindowsComputer = l[1];
        }
        else if (l[0] == "HASPID" && l.Length > 1)
        {
          _CurrentControlUnit.HaspId = l[1];
        }
        else if (l[0] == "PRINTER")
        {
          _CurrentControlUnit.Printer = bool.Parse(l[1]);
        }
        else if (l[0] == "MMI")
        {
          _CurrentControlUnit.MMI = bool.Parse(l[1]);
        }
        else if (l[0] == "DATACONVERTER")
        {
          _CurrentControlUnit.DataConverter = bool.Parse(l[1]);
        }
        else if (l[0] == "USESELECTIVEALARMRESET")
        {
          _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(l[1]);
        }
        else if (l[0] == "SUPPRESSBUZZERDURINGFAULT")
        {
          _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(l[1]);
        }
        else if (l[0] == "PREWARNING")
        {
          _CurrentControlUnit.UsePreWarning = bool.Parse(l[1]);
        }
        else if (l[0] == "DUREDUNDANCY")
        {
          _CurrentControlUnit.DisplayUnitRedundancy = bool.Parse(l[1]);
        }
        else if (l[0] == "DOWNLOADREQUIRED")
        {
          _CurrentControlUnit.DownloadRequired = bool.Parse(l[1]);
        }
        else if(l[0] == "NLU")
        {
          _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(l[1]);
        }
        else if(l[0] == "REQBATTERYBACKUPNORMAL")
        {
          _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(l[1]);
        }
        else if(l[0] == "REQBATTERYBACKUPALARM")
        {
          _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS0NAME")
        {
          Assign(ref sTemp, l);
          _CurrentControlUnit.Consumption.ExternalPS0.Name = sTemp;
        }
        else if(l[0] == "CONSUMPTIONEXTPS0NORMAL")
        {
          _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS0ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS1NAME")
        {
          Assign(ref sTemp, l);
          _CurrentControlUnit.Consumption.ExternalPS1.Name = sTemp;
        }
        else if(l[0] == "CONSUMPTIONEXTPS1NORMAL")
        {
          _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS1ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS2NAME")
        {
          Assign(ref sTemp, l);
          _CurrentControlUnit.Consumption.ExternalPS2.Name = sTemp;
        }
        else if(l[0] == "CONSUMPTIONEXTPS2NORMAL")
        {
          _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS2ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS3NAME")
        {
          Assign(ref sTemp, l);
          _CurrentControlUnit.Consumption.ExternalPS3.Name = sTemp;
        }
        else if(l[0] == "CONSUMPTIONEXTPS3NORMAL")
        {
          _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS3ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS4NAME")
        {
          Assign(ref sTemp, l);
          _CurrentControlUnit.Consumption.ExternalPS4.Name = sTemp;
        }
        else if(l[0] == "CONSUMPTIONEXTPS4NORMAL")
        {
          _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONEXTPS4ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(l[1]);
        }
        else if(l[0] == "CONSUMPTIONATRNAME")
        {
          Assign(ref sTemp,l);
          _CurrentControlUnit.Consumption.ATR.Name  = sTemp;
        }
        else if(l[0] == "CONSUMPTIONFTRNAME")
        {
          Assign(ref sTemp, l);
          _CurrentControlUnit.Consumption.FTR.Name = sTemp;
        }
        else if (l[0] == "START")
        {
          // Child readers such as ReadInterlockingCombinations stop once they have read their own
          // END line. The NextLine at the bottom of this loop then moves on to the first line
          // after that block.
          if (l[1] == "LOOPS")
          {
            ReadLoops(_CurrentControlUnit.Loops);
          }
          else if (l[1] == "IOMS")
          {
            ReadIOMS(_CurrentControlUnit.Loops);
          }
          else if (l[1] == "OUTPUTS")
          {
            // The first OUTPUTS block goes to RelayOutputs and any later one to VoltageOutputs,
            // matching the order WriteControlUnit uses. Swapping the write order would swap the
            // two collections on load.
            if(!LeadOutputsRead)
            {
              ReadOutputs(_CurrentControlUnit.RelayOutputs);
              LeadOutputsRead = true;
            }
            else
              ReadOutputs(_CurrentControlUnit.VoltageOutputs);
          }
          else if (l[1] == "INPUTS")
          {
            ReadInputs(_CurrentControlUnit.Inputs, true);
          }
          else if (l[1] == "INTERLOCKINGCOMBINATIONS")
          {
            ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
          }
          else if (l[1] == "DISPLAYUNITS")
          {
            // The writer emits two DISPLAYUNITS blocks one after the other. Both readers are
            // called when the first START DISPLAYUNITS line is met.
            ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
            ReadDisplayUnits(_CurrentControlUnit.DisplayUnits2);
          }
          else if (l[1] == "EXPANSIONBOARDS")
          {
            ReadExpansionBoards();
          }
          else if (l[1] == "COLLECTION9904")
          {
          }
          else if (l[1] == "SELECTIVEALARMPRESENTATION")
          {
            ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
          }
          else if (l[1] == "WEBSERVERUNIT")
          {
            // WEBSERVERUNIT and GATEWAY5088 both set the same property. If both blocks appear, the
            // one read last is kept.
            _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
          }
          else if (l[1] == "GATEWAY5088")
          {
            _CurrentControlUnit.WebserverUnit = ReadGateway5088();
          }
          else
          {
            // Any other block name is skipped up to the END line with the same keyword, so its
            // inner lines never reach the key checks above. For example, START FOO, then ID 3,
            // then END FOO leaves the unit unchanged.
            string endKeyword = l[1];
            while (!CheckEnd(l, endKeyword ?? ""))
            {
              l = NextLine();
            }
          }
        }
        l = NextLine();
      }
    }
    #endregion
    #region EBLG3TIMECHANNELS
    #region Write
    /// <summary>
    /// Writes one day's intervals as FROM and TO line pairs inside a DAY block. An empty list gives
    /// just START DAY and END DAY.
    /// </summary>
    private void WriteTimeChannelDay(List<Interval> Day, string Indent)
    {
      WL(Indent + "START DAY");
      foreach (Interval I in Day)
      {
        WL(Indent + "\tFROM " + I.F);
        WL(Indent + "\tTO " + I.T);
      }
      WL(Indent + "END DAY");
    }
    #endregion
    #region Read
    /// <summary>
    /// FROM only stores the start value. An interval is added when TO arrives, using the last FROM
    /// read in this block. For example, FROM 480 then TO 1020 adds Interval(480, 1020). A TO with
    /// no FROM before it in the block pairs with 0.
    /// </summary>
    private void ReadTimeChannelDay(List<Interval> Day)
    {
      string[] l = NextLine();
      int F = 0;
      int T = 0;
      // Besides END DAY, any line with fewer than two tokens also ends the day.
      while (l.Length > 1 && !CheckEnd(l, "DAY"))
      {
        if(l[0] == "FROM")
          Assign(ref F, l);
        else if(l[0] == "TO")
        {
          Assign(ref T, l);
          Day.Add(new Interval(F, T));
        }
        l = NextLine();
      }
    }
    #endregion
    #region TimeChannel
    #region Write
    /// <summary>
    /// DAY blocks carry no day name. Only their position says which list they fill: Monday through
    /// Sunday, then NHIntervals. ReadTimeChannel depends on this order.
    /// </summary>
    private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
    {
      WL(Indent + "START TIMECHANNEL");
      WL(Indent + "\tID " + TC.Id);
      WL(Indent + "\tNAME " + TC.Name);
      WL(Indent + "\tMANUALACTIVATIONONLY " + TC.ManualActivationOnly);
      WL(Indent + "\tREADONLY " + TC.ReadOnly);
      WriteTimeChannelDay(TC.MondayIntervals,     Indent + "\t");
      WriteTimeChannelDay(TC.TuesdayIntervals,    Indent + "\t");
      WriteTimeChannelDay(TC.WednesdayIntervals,  Indent + "\t");
      WriteTimeChannelDay(TC.ThursdayIntervals,   Indent + "\t");
      WriteTimeChannelDay(TC.FridayIntervals,     Indent + "\t");
      WriteTimeChannelDay(TC.SaturdayIntervals,   Indent + "\t");
      WriteTimeChannelDay(TC.SundayIntervals,     Indent + "\t");
      WriteTimeChannelDay(TC.NHIntervals,         Indent + "\t");
      WL(Indent + "END TIMECHANNEL");
    }
    #endregion
    #region Read
    /// <summary>
    /// Fills an InternalTimeChannel from its block. The key lines can come in any order, but the
    /// DAY blocks are assigned by the order they appear in.
    /// </summary>
    private void ReadTimeChannel(InternalTimeChannel TC)
    {
      string[] l = NextLine();
      uint Id = 0;
      bool b = false;
      string sTemp = string.Empty;
      int i = 0;
      // Unlike the day reader, this loop keeps going on one-token lines and stops only at an empty
      // array or at END TIMECHANNEL.
      while (l.Length > 0 && !CheckEnd(l, "TIMECHANNEL"))
      {
        if(l[0] == "ID")
        {
          Assign(ref Id, l);
          TC.Id = Id;
        }
        else if (l[0] == "NAME")
        {
          Assign(ref sTemp, l);
          TC.Name = sTemp;
        }
        else if (l[0] == "MANUALACTIVATIONONLY")
        {
          Assign(ref b, l);
          TC.ManualActivationOnly = b;
        }
        else if (l[0] == "READONLY")
          Assign(ref TC.ReadOnly, l);
        else if(l[0] == "START" && l[1] == "DAY")
        {
          // i counts the DAY blocks already met. 0 maps to Monday and 7 to NH. A ninth block
          // matches no case, so no list receives its intervals.
          switch (i++)
          {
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
            case 7:
              ReadTimeChannelDay(TC.NHIntervals);
              break;
          }
        }
        l = NextLine();
      }
    }
    #endregion
    #endregion
    #region TimeChannels
    #region Write
    /// <summary>
    /// Writes every internal time channel of _Doc inside one TIMECHANNELS block, each indented one
    /// tab.
    /// </summary>
    private void WriteTimeChannels()
    {
      WL("START TIMECHANNELS");
      foreach (object o in _Doc.InternalTimeChannels)
      {
        WriteTimeChannel(o as InternalTimeChannel, "\t");
      }
      WL("END TIMECHANNELS");
    }
    #endregion
    #region Read
    /// <summary>
    /// Each channel is read in full before AddSerializing hands it to the document, so the document
    /// gets it with its ID, name and intervals already set.
    /// </summary>
    private void ReadTimeChannels()
    {
      string[] l = NextLine();
      // A line with fewer than two tokens ends this loop as well as END TIMECHANNELS.
      while (l.Length > 1 && !CheckEnd(l, "TIMECHANNELS"))
      {
        if (l[0] == "START" && l[1] == "TIMECHANNEL")
        {
          InternalTimeChannel TCh = new InternalTimeChannel("", 0, _System);
          ReadTimeChannel(TCh);
          _Doc.AddSerializing(this,TCh);
        }
        l = NextLine();
      }
    }
    #endregion
    #endregion
    #endregion
    #region ExternalTimeChannels
    #region Write
    /// <summary>
    /// Only the name is stored. On load the channel is built with the constructor arguments ("", 0,
    /// _System), and then only its name is set.
    /// </summary>
    private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
    {
      WL(Indent + "START EXTERNALTIMECHANNEL");
      WL(Indent + "\tNAME " + TC.Name);
      WL(Indent + "END EXTERNALTIMECHANNEL");
    }
    #endregion
    #region Read
    /// <summary>
    /// Every key other than NAME inside the block is ignored.
    /// </summary>
    private void ReadExternalTimeChannel(ExternalTimeChannel TC)
    {
      string[] l = NextLine();

      while (l.Length > 1 && !CheckEnd(l, "EXTERNALTIMECHANNEL"))
      {
        if(l[0] == "NAME")
        {
          string s = string.Empty;
          Assign(ref s, l);
          TC.Name = s;
        }
        l = NextLine();
      }
    }
    #endregion
    #region ExternalTimeChannels
    #region Write
    private void WriteExternalTimeChannels(string Indent)
    {
      WL(Indent + "START EXTERNALTIMECHANNELS");
      foreach (ExternalTimeChannel TCh in _Doc.ExternalTimeChannels)
      {
        WriteExternalTimeChannel(TCh, Indent + "\t");
      }
      WL(Indent + "END EXTERNALTIMECHANNELS");
    }
    #endregion
    #region Read
    /// <summary>
    /// Creates an ExternalTimeChannel for each nested EXTERNALTIMECHANNEL block and adds it to _Doc
    /// after its name has been read. Any other lines are passed over.
    /// </summary>
    private void ReadExternalTimeChannels()
    {
      string[] l = NextLine();
      while (l != null && l.Length != 0 && !CheckEnd(l, "EXTERNALTIMECHANNELS"))
      {
        if (l[0] == "START" && l[1] == "EXTERNALTIMECHANNEL")
        {
          ExternalTimeChannel TCh = new ExternalTimeChannel("", 0, _System);
          ReadExternalTimeChannel(TCh);
          _Doc.AddSerializing(this, TCh);
        }
        l = NextLine();
      }
    }
    #endregion
    #endregion
    #endregion
    #region ExternalFault
    #region Write
    /// <summary>
    /// Writes the ID and the text. ReadExternalFault takes them in either order.
    /// </summary>
    private void WriteExternalFault(ExternalFault EF, string Indent)
    {
      WL(Indent + "START EXTERNALFAULT");
      WL(Indent + "\tID " + EF.Id);
      WL(Indent + "\tTEXT " + EF.Text);
      WL(Indent + "END EXTERNALFAULT");
    }
    #endregion
    #region Read
    /// <summary>
    /// The loop stops at END EXTERNALFAULT or at any line with fewer than two tokens, so a TEXT key
    /// with no value ends the fault early.
    /// </summary>
    private void ReadExternalFault(ExternalFault EF)
    {
      string[] l = NextLine();
      while (l.Length > 1 && !CheckEnd(l, "EXTERNALFAULT"))
      {
        if (l[0] == "TEXT")
        {
          string sTemp = string.Empty;
          Assign(ref sTemp, l);
          EF.Text = sTemp;
        }
        else if (l[0] == "ID")
        {
          uint ID = 0;
          Assign(ref ID, l);
          EF.Id = ID;
        }
        l = NextLine();
      }
    }
    #endregion
    #region FanPhaseFaults
    #region Write
    /// <summary>
    /// Each fan phase fault is a single NAME line with no START/END of its own, and
    /// ReadFanPhaseFaults depends on this layout.
    /// </summary>
    private void WriteFanPhaseFaults(string Indent)
    {
      WL(Indent + "START FANPHASEFAULTS");
      foreach (EBLObject EF in _Doc.FanPhaseFaults)
      {
          WL(Indent + "\tNAME " + EF.Name);
      }
      WL(Indent + "END FANPHASEFAULTS");
    }
    #endregion
    #region Read
    private void ReadFanPhaseFaults()
    {
      string[] l = NextLine();

      while(l != null && l.Length != 0 && !CheckEnd(l, "FANPHASEFAULTS"))
      {
        // Every line inside the block is taken as a fan phase fault, with its value in l[1]; the
        // key itself is not checked. A line with only a key gives an empty name.
        EBLObject EF = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(l.Length > 1 ? l[1] : string.Empty ,0 , null);
        // Faults are added straight to _Doc.FanPhaseFaults, not through _Doc.AddSerializing as the
        // other readers here do.
        _Doc.FanPhaseFaults.Add(EF);
        l = NextLine();
      }
    }
    #endregion
    #endregion

    #region ExternalFaults
    #region Write
    /// <summary>
    /// Wraps each external fault of _Doc in its own EXTERNALFAULT block, one tab deeper than the
    /// container.
    /// </summary>
    private void WriteExternalFaults(string Indent)
    {
      WL(Indent + "START EXTERNALFAULTS");
      foreach (ExternalFault EF in _Doc.ExternalFaults)
      {
        WriteExternalFault(EF, Indent + "\t");
      }
      WL(Indent + "END EXTERNALFAULTS");
    }
    #endregion
    #region Read
    /// <summary>
    /// Builds an ExternalFault for each nested EXTERNALFAULT block, fills it, then adds it through
    /// AddSerializing. Lines outside such blocks are passed over.
    /// </summary>
    private void ReadExternalFaults()
    {
      string[] l = NextLine();

      while(l != null && l.Length != 0 && !CheckEnd(l, "EXTERNALFAULTS"))
      {
        if (l[0] == "START" && l[1] == "EXTERNALFAULT")
        {
          ExternalFault EF = new ExternalFault("", 0, _System);
          ReadExternalFault(EF);
          _Doc.AddSerializing(this, EF);
        }
        l = NextLine();
      }
    }
    #endregion
    #endregion
    #endregion
    #region TechnicalWarning
    #region Write
    /// <summary>
    /// Writes the ID, the text and four flags. Flags come out as True or False, which the Assign
    /// calls in ReadTechnicalWarning read back.
    /// </summary>
    private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
    {
      WL(Indent + "START TECHNICALWARNING");
      WL(Indent + "\tID " + TW.Id);
      WL(Indent + "\tTEXT " + TW.Text);
      WL(Indent + "\tDISP " + TW.DisplayOnMainScreen);
      WL(Indent + "\tLATCHED " + TW.Latched);
      WL(Indent + "\tBUZZER " + TW.Buzzer);
      WL(Indent + "\tUSEFORFAULT " + TW.UseTechnicalWarningForFault);
      WL(Indent + "END TECHNICALWARNING");
    }
    #endregion
    #region Read
    /// <summary>
    /// Keys can come in any order and unknown ones are ignored. A flag missing from the block keeps
    /// the value the TechnicalWarning constructor gave it.
    /// </summary>
    private void ReadTechnicalWarning(TechnicalWarning TW)
    {
      string[] l = NextLine();

      while (l != null && l.Length != 0 && !CheckEnd(l, "TECHNICALWARNING"))
      {
        if (l[0] == "TEXT")
        {
          string sTemp = string.Empty;
          Assign(ref sTemp, l);
          TW.Text = sTemp;
        }
        else if (l[0] == "ID")
        {
          uint ID = 0;
          Assign(ref ID, l);
          TW.Id = ID;
        }
        else if (l[0] == "DISP")
        {
          bool b = false;
          Assign(ref b, l);
          TW.DisplayOnMainScreen = b;
        }
        else if (l[0] == "LATCHED")
        {
          bool b = false;
          Assign(ref b, l);
          TW.Latched = b;
        }
        else if (l[0] == "BUZZER")
        {
          bool b = false;
          Assign(ref b, l);
          TW.Buzzer = b;
        }
        else if (l[0] == "USEFORFAULT")
        {
          bool b = false;
          Assign(ref b, l);
          TW.UseTechnicalWarningForFault = b;
        }
        l = NextLine();
      }
    }
    #endregion
    #region TechnicalWarnings
    #region Write
    private void WriteTechnicalWarnings(string Indent)
    {
      WL(Indent + "START TECHNICALWARNINGS");
      foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
      {
        WriteTechnicalWarning(TW, Indent + "\t");
      }
      WL(Indent + "END TECHNICALWARNINGS");
    }
    #endregion
    #region Read
    /// <summary>
    /// Each nested TECHNICALWARNING block becomes a new TechnicalWarning, which is added through
    /// AddSerializing once all its keys are read.
    /// </summary>
    private void ReadTechnicalWarnings()
    {
      string[] l = NextLine();

      while (l != null && l.Length != 0 && !CheckEnd(l, "TECHNICALWARNINGS"))
      {
        if (l[0] == "START" && l[1] == "TECHNICALWARNING")
        {
          TechnicalWarning TW = new TechnicalWarning("", 0, _System);
          ReadTechnicalWarning(TW);
          _Doc.AddSerializing(this, TW);
        }
        l = NextLine();
      }
    }
    #endregion
    #endregion
    #endregion
    #region InterlockingCombination
    #region Read
    /// <summary>
    /// Builds a combination bound to _CurrentControlUnit, so it has to run while a control unit
    /// block is being read. SelectedInput and SelectedOutput start as null and are not part of this
    /// format. The caller sets Parent and adds the result to the collection.
    /// </summary>
    private InterlockingCombination ReadInterlockingCombination()
    {
      InterlockingCombination IC = new InterlockingCombination(_CurrentControlUnit) { SelectedInput = null, SelectedOutput = null };
      uint Id = 0;
      // Integer, Bool and sTemp are reused across keys. Each Assign call refills them before their
      // value is copied to IC.
      int Integer=0;
      bool Bool = false;
      string sTemp = string.Empty;
      string[] l = NextLine();
      while (l != null && l.Length != 0 && !CheckEnd(l, "INTERLOCKINGCOMBINATION"))
      {
        if (l[0] == "ID")
        {
          Assign(ref Id, l);
          IC.Id = Id;
        }
        else if (l[0] == "NAME")
        {
          Assign(ref sTemp, l);
          IC.Name = sTemp;
        }
        else if (l[0] == "AREA")
        {
          Assign(ref Integer, l);
          IC.Area = Integer;
        }
        else if (l[0] == "POINT")
        {
          Assign(ref Integer, l);
          IC.Point = Integer;
        }
        else if (l[0] == "ACTIVATEBUZZER")
        {
          Assign(ref Bool, l);
          IC.ActivateBuzzer = Bool;
        }
        else if (l[0] == "LATCHINGOUTPUT")
        {
          Assign(ref Bool, l);
          IC.LatchingOutput = Bool;
        }
        else if (l[0] == "FAULT")
        {
          Assign(ref Bool, l);
          IC.Fault = Bool;
        }
        else if (l[0] == "FAULTDETECTIONTIME")
        {
          Assign(ref Integer, l);
          IC.FaultDetectionTime = Integer;
        }
        else if (l[0] == "TEXT")
        {
          Assign(ref sTemp, l);
          IC.Text = sTemp;
        }
        l = NextLine();
      }
      return IC;
    }
    #endregion
    #region Write
    /// <summary>
    /// Writes one field per line, in the same key names ReadInterlockingCombination checks for.
    /// </summary>
    private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
    {
      WL(Indent + "START INTERLOCKINGCOMBINATION");
      WL(Indent + "\tID " + I.Id);
      WL(Indent + "\tNAME " + I.Name);
      WL(Indent + "\tAREA " + I.Area);
      WL(Indent + "\tPOINT " + I.Point);
      WL(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer);
      WL(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput);
      WL(Indent + "\tFAULT " + I.Fault);
      WL(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime);
      WL(Indent + "\tTEXT " + I.Text);
      
      WL(Indent + "END INTERLOCKINGCOMBINATION");
    }
    #endregion

    #region InterlockingCombinations
     #region Write
  /// <summary>
  /// The entries are written with the same Indent as the container, not one tab deeper.
  /// </summary>
  private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
  {
    WL(Indent + "START INTERLOCKINGCOMBINATIONS");
    foreach (InterlockingCombination I in L)
    {
          WriteInterlockingCombination(I, Indent);
    }
    WL(Indent + "END INTERLOCKINGCOMBINATIONS");
  }
    #endregion
    #region Read
    /// <summary>
    /// Each combination read gets the collection as its Parent and is appended to Items. Lines
    /// outside a START INTERLOCKINGCOMBINATION block are passed over, and the loop ends at END
    /// INTERLOCKINGCOMBINATIONS or at a null or empty line.
    /// </summary>
    private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
    {
      string[] l = NextLine();

      while (l != null && l.Length != 0 && !CheckEnd(l, "INTERLOCKINGCOMBINATIONS"))
      {
        if (l[0] == "START" && l[1] == "INTERLOCKINGCOMBINATION")
        {
          InterlockingCombination iTemp = ReadInterlockingCombination();
          iTemp.Parent = I;
          I.Items.Add(iTemp);
        }
        l = NextLine();
      }
    }
    #endregion
    #endregion
    #endregion
#endregion
  }
}
