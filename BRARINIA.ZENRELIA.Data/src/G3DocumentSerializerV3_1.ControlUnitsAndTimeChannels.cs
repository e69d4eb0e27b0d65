/*
 * Reads and writes parts of a line-based, tab-indented text format in which each record is a
 * keyword followed by its values, and each nested block is wrapped in a "START name" line and an
 * "END name" line. Each reader pulls token arrays from NextLine, dispatches on the first token,
 * and stops when CheckEnd matches its block name. A "START" line hands control to a sub-reader,
 * which consumes lines through its own END line; the caller then fetches the next line and carries
 * on. Writers emit the same keywords through WL, adding a tab to the indent at each nesting level.
 * The readers fill _CurrentControlUnit and _Doc, so the control unit must be set before its
 * sections are read. Time channel days are matched by position, so the order the writer emits them
 * in and the order the reader counts them in must stay the same.
 */
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
  partial class G3DocumentSerializerV3_1
  {
    /************************************************
    *
    *  Control Unit
    *
    ************************************************/
    private void ReadControlUnit()
    {
      // The end marker depends on the runtime type of the control unit, so the loop stops only at
      // the END line that matches this kind of unit; any other kind uses this default.
      string End = "EBLG3CONTROLUNIT";

      if (_CurrentControlUnit is G3ControlUnitWithMB5012)
      {
        End = "EBLG3CONTROLUNIT_V25";
      }
      else if (_CurrentControlUnit is EBLOneControlUnit)
      {
        End = "EBLG3CONTROLUNIT_EBLONE";
      }


      //------------------------------------------
      //
      // Now read data:
      //
      //------------------------------------------
      bool ifFirstOfTwoOutputSections = false;
      // The loop ends on a null or zero-length token array as well as on the end marker. Each
      // branch below fills one property of _CurrentControlUnit, and keywords that match no branch
      // are read past without effect.
      string[] Data = NextLine();
      string strTemp = "";
      while ((Data != null) && (Data.Length > 0))
      {
        if (CheckEnd(Data, End))
          break;

        if (Data[0] == "ID")
        {
          // uint.Parse throws on text that is negative, non-numeric or too large, so a malformed
          // ID line stops the whole read instead of being skipped.
          _CurrentControlUnit.Id = uint.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "NAME")
        {
          string strName = "";
          // Names go through the shared Assign helper into a local buffer, and the buffer is then
          // copied into the property.
          Assign(ref strName, Data);
          _CurrentControlUnit.Name = strName;
        }
        // -----------------
        else if (Data[0] == "NUMDOWNLOADS")
        {
          // int.Parse throws on a missing or non-numeric count. The line must also carry a second
          // token, because Data[1] is indexed without a length check.
          _CurrentControlUnit.NumberOfDownloads = int.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "DOWNLOADED")
        {
          // The whole token array is passed on, so the download time may be built from more than
          // one token.
          _CurrentControlUnit.LatestDownload = ParseDownloadedTime(Data);
        }
        // -----------------
        else if (Data[0] == "WINDOWSUSER" && Data.Length > 1)
        {
          // The Length > 1 guard means a bare WINDOWSUSER line with no value leaves the property
          // as it was, while keys without such a guard, like PRINTER, require a value token.
          _CurrentControlUnit.WindowsUser = Data[1];
        }
        // -----------------
        else if (Data[0] == "WINDOWSDOMAIN" && Data.Length > 1)
        {
          _CurrentControlUnit.WindowsDomain = Data[1];
        }
        // -----------------
        else if (Data[0] == "WINDOWSCOMPUTER" && Data.Length > 1)
        {
          _CurrentControlUnit.WindowsComputer = Data[1];
        }
        // -----------------
        else if (Data[0] == "HASPID" && Data.Length > 1)
        {
          _CurrentControlUnit.HaspId = Data[1];
        }
        // -----------------
        else if (Data[0] == "PRINTER")
        {
          // bool.Parse accepts "True" or "False" in any letter case, which is the form
          // bool.ToString produces when such flags are written. Any other text throws a
          // FormatException.
          _CurrentControlUnit.Printer = bool.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "MMI")
        {
          _CurrentControlUnit.MMI = bool.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "DATACONVERTER")
        {
          _CurrentControlUnit.DataConverter = bool.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "USESELECTIVEALARMRESET")
        {
          _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "SUPPRESSBUZZERDURINGFAULT")
        {
          _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "PREWARNING")
        {
          _CurrentControlUnit.UsePreWarning = bool.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "DUREDUNDANCY")
        {
          _CurrentControlUnit.DisplayUnitRedundancy = bool.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "DOWNLOADREQUIRED")
        {
          _CurrentControlUnit.DownloadRequired = bool.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "NLU")
        {
          // The count of programmed loop units is taken as stored; nothing here compares it with
          // the loops read later from the LOOPS block.
          _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Data[1]);
        }
        // -----------------
        // Battery Backup Time:
        // -----------------
        else if (Data[0] == "REQBATTERYBACKUPNORMAL")
        {
          // float.Parse uses the current culture's number format, so the decimal separator in the
          // file must match that culture.
          _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "REQBATTERYBACKUPALARM")
        {
          _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(Data[1]);
        }
        // -----------------
        // External Power Sources:
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS0NAME")
        {
          // strTemp is shared by every power-source and transmitter name, and each Assign
          // overwrites it before its value is copied into the target, so one name cannot bleed
          // into the next.
          Assign(ref strTemp, Data);
          _CurrentControlUnit.Consumption.ExternalPS0.Name = strTemp;
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS0NORMAL")
        {
          // Each external power source PS0 to PS4 has a NAME, a NORMAL and an ALARM line. NORMAL
          // goes to QuiescentValue and ALARM to ActiveValue.
          _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS0ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS1NAME")
        {
          Assign(ref strTemp, Data);
          _CurrentControlUnit.Consumption.ExternalPS1.Name = strTemp;
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS1NORMAL")
        {
          _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS1ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS2NAME")
        {
          Assign(ref strTemp, Data);
          _CurrentControlUnit.Consumption.ExternalPS2.Name = strTemp;
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS2NORMAL")
        {
          _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS2ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS3NAME")
        {
          Assign(ref strTemp, Data);
          _CurrentControlUnit.Consumption.ExternalPS3.Name = strTemp;
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS3NORMAL")
        {
          _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS3ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS4NAME")
        {
          Assign(ref strTemp, Data);
          _CurrentControlUnit.Consumption.ExternalPS4.Name = strTemp;
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS4NORMAL")
        {
          _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(Data[1]);
        }
        // -----------------
        else if (Data[0] == "CONSUMPTIONEXTPS4ALARM")
        {
          _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(Data[1]);
        }
        // -----------------
        // ATR
        // -----------------
        else if (Data[0] == "CONSUMPTIONATRNAME")
        {
          // Only the name is read for ATR and FTR; these two have no NORMAL or ALARM keys here.
          Assign(ref strTemp, Data);
          _CurrentControlUnit.Consumption.ATR.Name = strTemp;
        }
        // -----------------
        // FTR
        // -----------------
        else if (Data[0] == "CONSUMPTIONFTRNAME")
        {
          Assign(ref strTemp, Data);
          _CurrentControlUnit.Consumption.FTR.Name = strTemp;
        }
        // -----------------
        //
        // Read Control Unit's parts:
        //
        // -----------------
        else if (Data[0] == "START")
        {
          // -----------------
          if (Data[1] == "LOOPS")
          {
            // Both the LOOPS block and the IOMS block are read into the same Loops collection.
            ReadLoops(_CurrentControlUnit.Loops);
          }
          // -----------------
          else if (Data[1] == "IOMS")
          {
            ReadIOMS(_CurrentControlUnit.Loops);
          }
          // -----------------
          else if (Data[1] == "OUTPUTS")
          {
            // An OUTPUTS block can occur more than once. The first one goes to RelayOutputs and
            // sets the flag, and every later one goes to VoltageOutputs. For example, a file with
            // two OUTPUTS blocks fills relay outputs and then voltage outputs, and a third block
            // would also be read into VoltageOutputs.
            if (ifFirstOfTwoOutputSections == false)
            {
              ReadOutputs(_CurrentControlUnit.RelayOutputs);
              ifFirstOfTwoOutputSections = true;
            }
            else
            {
              var outputs = _CurrentControlUnit.VoltageOutputs;
              ReadOutputs(outputs);
            }
          }
          // -----------------
          else if (Data[1] == "INPUTS")
          {
            ReadInputs(_CurrentControlUnit.Inputs, true);
          }
          // -----------------
          else if (Data[1] == "INTERLOCKINGCOMBINATIONS")
          {
            // The reader consumes everything up to END INTERLOCKINGCOMBINATIONS and adds each
            // combination to the control unit's collection.
            ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
          }

          // -----------------
          else if (Data[1] == "DISPLAYUNITS")
          {
            // One START DISPLAYUNITS line leads to two reads in a row. The stream must therefore
            // hold two display-unit sections back to back, the first for DisplayUnits and the
            // second for DisplayUnits2.
            ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
            ReadDisplayUnits(_CurrentControlUnit.DisplayUnits2);
          }
          // -----------------
          else if (Data[1] == "EXPANSIONBOARDS")
          {
            ReadExpansionBoards();
          }
          // -----------------
          // MB5009
          else if (Data[1] == "COLLECTION9904")
          {
          }
          // -----------------
          else if (Data[1] == "SELECTIVEALARMPRESENTATION")
          {
            // The whole control unit is passed in, because the reader both builds the items and
            // adds them to the unit's selective alarm presentation list.
            ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
          }
          // -----------------
          // MB5012
          else if (Data[1] == "WEBSERVERUNIT")
          {
            // WEBSERVERUNIT and GATEWAY5088 both assign WebserverUnit, so if both blocks are
            // present the one read last is kept.
            _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
          }
          // -----------------
          // MB5088
          else if (Data[1] == "GATEWAY5088")
          {
            _CurrentControlUnit.WebserverUnit = ReadGateway5088();
          }
          // -----------------
          // Other Units have been read before, so read until end:
          else
          {
            // A block name with no handler is skipped by reading forward until the END line that
            // carries the same name, which is Data[1] of the START line. The NextLine call at the
            // bottom of the outer loop then moves past that END line.
            string UnitEnd = Data[1];
            while (CheckEnd(Data, UnitEnd) == false)
            {
              Data = NextLine();
            }
          }
        }
          
        // Sub-readers have already consumed their block through its END line, so this call fetches
        // the first line after the block.
        Data = NextLine();
      }
    } // End ReadControlUnit()


    //------------------------
    //
    void WriteTimeChannelDay(List<Interval> Day, string Indent)
    {
      // An empty interval list still writes the START DAY and END DAY pair, so the day keeps its
      // position for the reader.
      WL(Indent + "START DAY");
      foreach (Interval I in Day)
      {
        // Each interval becomes a FROM line followed by a TO line, which is the pairing
        // ReadTimeChannelDay relies on.
        WL(Indent + "\tFROM " + I.F.ToString());
        WL(Indent + "\tTO " + I.T.ToString());
      }
      WL(Indent + "END DAY");
    }

    //------------------------
    //
    void ReadTimeChannelDay(List<Interval> Day)
    {
      string[] Data;
      // F keeps the last FROM value until a TO arrives, and only TO adds an interval. For example,
      // "FROM 8" and then "TO 17" add Interval(8, 17). A TO with no FROM before it in the same day
      // pairs with 0, and a second TO reuses the earlier FROM.
      int F = 0;
      int T = 0;

      Data = NextLine();
      // Lines with fewer than two tokens end the day as well as END DAY does.
      while ((Data.Length > 1) && !CheckEnd(Data, "DAY"))
      {
        if (Data[0] == "FROM")
        {
          Assign(ref F, Data);
        }
        // ---------------
        else if (Data[0] == "TO")
        {
          Assign(ref T, Data);
          Day.Add(new Interval(F, T));
        }
        // ---------------
        Data = NextLine();
      }
    } // End ReadTimeChannelDay


    //------------------------
    //
    void WriteTimeChannel(InternalTimeChannel TC, string Indent)
    {
      WL(Indent + "START TIMECHANNEL");

      // Scalar fields are found by keyword on reading, so their order here can change. The day
      // blocks that follow cannot change order.
      WL(Indent + "\tID " + TC.Id);
      WL(Indent + "\tNAME " + TC.Name);
      WL(Indent + "\tMANUALACTIVATIONONLY " + TC.ManualActivationOnly);
      WL(Indent + "\tREADONLY " + TC.ReadOnly);

      // The days are written Monday to Sunday and then NHIntervals. ReadTimeChannel maps blocks to
      // days only by counting them, so this order must match its switch.
      WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
      WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");

      WL(Indent + "END TIMECHANNEL");
    } // End WriteTimeChannel

    //------------------------
    //
    void ReadTimeChannel(InternalTimeChannel TC)
    {
      // These locals receive parsed values before they are copied into the channel's properties.
      uint ID = 0;
      bool BoolData = false;
      string strBuffer = string.Empty;
      string[] Data;
      int DayCounter = 0;

      Data = NextLine();
      // A zero-length token array ends the loop, as does END TIMECHANNEL.
      while ((Data.Length > 0) && !CheckEnd(Data, "TIMECHANNEL"))
      {
        if (Data[0] == "ID")
        {
          Assign(ref ID, Data);
          TC.Id = ID;
        }
        // ---------------
        else if (Data[0] == "NAME")
        {
          Assign(ref strBuffer, Data);
          TC.Name = strBuffer;
        }
        // ---------------
        else if (Data[0] == "MANUALACTIVATIONONLY")
        {
          Assign(ref BoolData, Data);
          TC.ManualActivationOnly = BoolData;
        }
        // ---------------
        else if (Data[0] == "READONLY")
        {
          // Because this passes TC.ReadOnly by ref, ReadOnly must be a field; C# does not allow a
          // property to be passed by ref.
          Assign(ref TC.ReadOnly, Data);
        }
        // ---------------
        else if (Data[0] == "START" && Data[1] == "DAY")
        {
          // The post-increment picks the day from the number of DAY blocks seen so far: the first
          // block goes to Monday and the eighth to NHIntervals. A ninth block matches no case, so
          // it is not read into any list, and its lines are then passed over by this loop.
          switch (DayCounter++)
          {
            case 0: ReadTimeChannelDay(TC.MondayIntervals);
              break;
            case 1: ReadTimeChannelDay(TC.TuesdayIntervals);
              break;
            case 2: ReadTimeChannelDay(TC.WednesdayIntervals);
              break;
            case 3: ReadTimeChannelDay(TC.ThursdayIntervals);
              break;
            case 4: ReadTimeChannelDay(TC.FridayIntervals);
              break;
            case 5: ReadTimeChannelDay(TC.SaturdayIntervals);
              break;
            case 6: ReadTimeChannelDay(TC.SundayIntervals);
              break;
            case 7: ReadTimeChannelDay(TC.NHIntervals);
              break;
          }
        }
        // ---------------
        Data = NextLine();
      }
    }

    //------------------------
    //
    void WriteTimeChannels()
    {
      // Channels are written at one tab of indent, nested inside the TIMECHANNELS block.
      WL("START TIMECHANNELS");

      foreach (var TC in _Doc.InternalTimeChannels)
      {
        // Each entry is cast with "as" because WriteTimeChannel takes the concrete
        // InternalTimeChannel type.
        WriteTimeChannel(TC as InternalTimeChannel, "\t");
      }

      WL("END TIMECHANNELS");
    } // End WriteTimeChannels

    //------------------------
    //
    void ReadTimeChannels()
    {
      string[] Data;

      Data = NextLine();
      // A line with fewer than two tokens ends the list here. That is stricter than the readers
      // that stop only on an empty array.
      while ((Data.Length > 1) && !CheckEnd(Data, "TIMECHANNELS"))
      {
        if (Data[0] == "START" && Data[1] == "TIMECHANNEL")
        {
          // The channel starts with an empty name and id 0, which are replaced by the NAME and ID
          // lines. It is handed to _Doc.AddSerializing only after its whole block has been read.
          InternalTimeChannel NewTC = new InternalTimeChannel("", 0, _System);
          ReadTimeChannel(NewTC);
          _Doc.AddSerializing(this, NewTC);
        }
        // ---------------
        Data = NextLine();
      }
    }

    /************************************************
    *
    *  External Time Channel
    *
    ************************************************/
    void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
    {
      // An external time channel stores only its name; no ID line is written or read.
      WL(Indent + "START EXTERNALTIMECHANNEL");
      WL(Indent + "\tNAME " + TC.Name);
      WL(Indent + "END EXTERNALTIMECHANNEL");
    }

    //------------------------
    //
    void ReadExternalTimeChannel(ExternalTimeChannel TC)
    {
      string[] Data;

      Data = NextLine();
      // Only NAME lines are used, and any other line in the block is read past.
      while ((Data.Length > 1) && !CheckEnd(Data, "EXTERNALTIMECHANNEL"))
      {
        if (Data[0] == "NAME")
        {
          string strBuffer = string.Empty;
          Assign(ref strBuffer, Data);
          TC.Name = strBuffer;
        }
        // ---------------
        Data = NextLine();
      }
    }

    //------------------------
    //
    void WriteExternalTimeChannels(string Indent)
    {
      WL(Indent + "START EXTERNALTIMECHANNELS");

      foreach (var TC in _Doc.ExternalTimeChannels)
      {
        WriteExternalTimeChannel(TC, Indent + "\t");
      }

      WL(Indent + "END EXTERNALTIMECHANNELS");
    } // End WriteExternalTimeChannels

    //------------------------
    //
    void ReadExternalTimeChannels()
    {
      string[] Data;

      Data = NextLine();
      // Lines that do not start an EXTERNALTIMECHANNEL block are ignored, so stray lines between
      // channels do not stop the list.
      while ((Data != null) && (Data.Length > 0) && !CheckEnd(Data, "EXTERNALTIMECHANNELS"))
      {
        if (Data[0] == "START" && Data[1] == "EXTERNALTIMECHANNEL")
        {
          ExternalTimeChannel NewTC = new ExternalTimeChannel("", 0, _System);
          ReadExternalTimeChannel(NewTC);
          _Doc.AddSerializing(this, NewTC);
        }
        // ---------------
        Data = NextLine();
      }
      // ---------------
    }


    /************************************************
    *
    *  External Faults
    *
    ************************************************/
    void WriteExternalFault(ExternalFault EF, string Indent)
    {
      WL(Indent + "START EXTERNALFAULT");

      // ID is written before TEXT, but the reader matches by keyword and accepts either order.
      WL(Indent + "\tID " + EF.Id);
      WL(Indent + "\tTEXT " + EF.Text);
      
      WL(Indent + "END EXTERNALFAULT");
    } // End WriteExternalFault


    //------------------------
    //
    void ReadExternalFault(ExternalFault EF)
    {
      string[] Data;

      Data = NextLine();
      // Each field uses a fresh local buffer, so a missing line leaves that property at the value
      // set by the constructor.
      while ((Data.Length > 1) && !CheckEnd(Data, "EXTERNALFAULT"))
      {
        if (Data[0] == "TEXT")
        {
          string strBuffer = string.Empty;
          Assign(ref strBuffer, Data);
          EF.Text = strBuffer;
        }
        else if (Data[0] == "ID")
        {
          uint ID = 0;
          Assign(ref ID, Data);
          EF.Id = ID;
        }
        Data = NextLine();
      }
    }

    /// <summary>
    /// Fan phase faults are stored as bare NAME lines inside one block, with no START or END pair
    /// per item.
    /// </summary>
    void WriteFanPhaseFaults(string Indent)
    {
      WL(Indent + "START FANPHASEFAULTS");

      foreach (EBLObject EF in _Doc.FanPhaseFaults)
      {
        WL(Indent + "\tNAME " + EF.Name);
      }

      WL(Indent + "END FANPHASEFAULTS");
    }

    void ReadFanPhaseFaults()
    {
      string[] Data;
      // Every line before END FANPHASEFAULTS becomes a fault, and its second token is taken as the
      // name without checking the keyword. For example, "NAME Fan1" creates a fan phase fault
      // input named Fan1 with id 0.
      for (Data = NextLine(); Data != null && (Data.Length > 0 && !CheckEnd(Data, "FANPHASEFAULTS")); Data = NextLine())
      {
        var name = Data[1];
        // Items come from the shared factory and are added to the document's list directly, not
        // through AddSerializing as the other readers do.
        var summaryInput = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(name, 0, null);
        _Doc.FanPhaseFaults.Add(summaryInput);
      }
    }

    //------------------------
    //
    void WriteExternalFaults(string Indent)
    {
      WL(Indent + "START EXTERNALFAULTS");

      foreach (var EF in _Doc.ExternalFaults)
      {
        WriteExternalFault(EF, Indent + "\t");
      }

      WL(Indent + "END EXTERNALFAULTS");
    } // End WriteExternalFaults


    //------------------------
    //
    void ReadExternalFaults()
    {
      string[] Data;

      Data = NextLine();
      while ((Data != null) && (Data.Length > 0) && !CheckEnd(Data, "EXTERNALFAULTS"))
      {
        // Only a START EXTERNALFAULT line opens an item, and ReadExternalFault consumes it through
        // its END line.
        if (Data[0] == "START" && Data[1] == "EXTERNALFAULT")
        {
          // The fault is created empty and filled by ReadExternalFault before it is registered
          // with the document.
          ExternalFault NewEF = new ExternalFault("", 0, _System);
          ReadExternalFault(NewEF);
          _Doc.AddSerializing(this, NewEF);
        }
        // ---------------
        Data = NextLine();
      }
      // ---------------
    } // End ReadExternalFaults()


    /************************************************
    *
    *  Technical Warnings
    *
    ************************************************/
    void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
    {
      WL(Indent + "START TECHNICALWARNING");

      WL(Indent + "\tID " + TW.Id);
      WL(Indent + "\tTEXT " + TW.Text);
      // DISP, LATCHED and BUZZER are written as bool text, which the reader parses back through
      // Assign.
      WL(Indent + "\tDISP " + TW.DisplayOnMainScreen);
      WL(Indent + "\tLATCHED " + TW.Latched);
      WL(Indent + "\tBUZZER " + TW.Buzzer);

      WL(Indent + "END TECHNICALWARNING");
    } // End WriteTechnicalWarning

    //------------------------
    //
    void ReadTechnicalWarning(TechnicalWarning TW)
    {
      string[] Data;

      Data = NextLine();
      // Each branch declares its own buffer, so one field's value never carries over into another
      // field.
      while ((Data.Length > 1) && !CheckEnd(Data, "TECHNICALWARNING"))
      {
        if (Data[0] == "TEXT")
        {
          string strBuffer = string.Empty;
          Assign(ref strBuffer, Data);
          TW.Text = strBuffer;
        }
        else if (Data[0] == "ID")
        {
          uint ID = 0;
          Assign(ref ID, Data);
          TW.Id = ID;
        }
        else if (Data[0] == "DISP")
        {
          bool bData = false;
          Assign(ref bData, Data);
          TW.DisplayOnMainScreen = bData;
        }
        else if (Data[0] == "LATCHED")
        {
          bool bData = false;
          Assign(ref bData, Data);
          TW.Latched = bData;
        }
        else if (Data[0] == "BUZZER")
        {
          bool bData = false;
          Assign(ref bData, Data);
          TW.Buzzer = bData;
        }
        Data = NextLine();
      }
    }

    //------------------------
    //
    void WriteTechnicalWarnings(string Indent)
    {
      WL(Indent + "START TECHNICALWARNINGS");

      foreach (var TW in _Doc.TechnicalWarnings)
      {
        WriteTechnicalWarning(TW, Indent + "\t");
      }

      WL(Indent + "END TECHNICALWARNINGS");
    } // End WriteTechnicalWarnings

    //------------------------
    //
    void ReadTechnicalWarnings()
    {
      string[] Data;

      Data = NextLine();
      // As in the other list readers, lines outside a START TECHNICALWARNING block are ignored,
      // and the list ends on null, an empty array or the END line.
      while ((Data != null) && (Data.Length > 0) && !CheckEnd(Data, "TECHNICALWARNINGS"))
      {
        if (Data[0] == "START" && Data[1] == "TECHNICALWARNING")
        {
          TechnicalWarning NewTW = new TechnicalWarning("", 0, _System);
          ReadTechnicalWarning(NewTW);
          _Doc.AddSerializing(this, NewTW);
        }
        // ---------------
        Data = NextLine();
      }
      // ---------------
    } // End ReadTechnicalWarnings()


    /************************************************
    *
    *  Interlocking Combinations
    *
    ************************************************/
    InterlockingCombination ReadInterlockingCombination()
    {
      // The new combination is tied to _CurrentControlUnit, so that field must already point at
      // the owning unit. SelectedInput and SelectedOutput are cleared because the writer does not
      // store them.
      InterlockingCombination NewIC = new InterlockingCombination(_CurrentControlUnit);
      NewIC.SelectedInput = null;
      NewIC.SelectedOutput = null;

      string[] Data;

      // Needed for reading:
      uint UInt32_Buffer = 0;
      // The buffers are shared: AREA, POINT and FAULTDETECTIONTIME all go through Int_Buffer, and
      // the three flags go through BoolBuffer. Each Assign overwrites the buffer before it is
      // copied.
      int Int_Buffer = 0;
      bool BoolBuffer = false;
      string strBuffer = string.Empty;

      //-----------------
      Data = NextLine();
      while ((Data != null) && (Data.Length > 0) && !CheckEnd(Data, "INTERLOCKINGCOMBINATION"))
      {
        if (Data[0] == "ID")
        {
          Assign(ref UInt32_Buffer, Data);
          NewIC.Id = UInt32_Buffer;
        }
        // -----
        else if (Data[0] == "NAME")
        {
          Assign(ref strBuffer, Data);
          NewIC.Name = strBuffer;
        }
        // -----
        else if (Data[0] == "AREA")
        {
          Assign(ref Int_Buffer, Data);
          NewIC.Area = Int_Buffer;
        }
        // -----
        else if (Data[0] == "POINT")
        {
          Assign(ref Int_Buffer, Data);
          NewIC.Point = Int_Buffer;
        }
        // -----
        else if (Data[0] == "ACTIVATEBUZZER")
        {
          Assign(ref BoolBuffer, Data);
          NewIC.ActivateBuzzer = BoolBuffer;
        }
        // -----
        else if (Data[0] == "LATCHINGOUTPUT")
        {
          Assign(ref BoolBuffer, Data);
          NewIC.LatchingOutput = BoolBuffer;
        }
        // -----
        else if (Data[0] == "FAULT")
        {
          Assign(ref BoolBuffer, Data);
          NewIC.Fault = BoolBuffer;
        }
        // -----
        else if (Data[0] == "FAULTDETECTIONTIME")
        {
          Assign(ref Int_Buffer, Data);
          NewIC.FaultDetectionTime = Int_Buffer;
        }
        // -----
        else if (Data[0] == "TEXT")
        {
          Assign(ref strBuffer, Data);
          NewIC.Text = strBuffer;
        }
        // -----
        Data = NextLine();
      }
      // -----------------

      return NewIC;
    }

    //------------------------
    //
    void WriteInterlockingCombination(InterlockingCombination I, string Indent)
    {
      // Nine keyword lines are written, and each one has a matching branch in
      // ReadInterlockingCombination.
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
    } // End WriteInterlockingCombination

    //------------------------
    //
    void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
    {
      WL(Indent + "START INTERLOCKINGCOMBINATIONS");

      foreach (InterlockingCombination I in L)
      {
        // Each combination is written at the container's own indent, not one tab deeper as the
        // other writers in this file do.
        WriteInterlockingCombination(I, Indent);
      }

      WL(Indent + "END INTERLOCKINGCOMBINATIONS");
    } // End WriteInterlockingCombinations


    //------------------------
    //
    void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
    {
      string[] Data;

      Data = NextLine();
      while ((Data != null) && (Data.Length > 0) && !CheckEnd(Data, "INTERLOCKINGCOMBINATIONS"))
      {
        if (Data[0] == "START" && Data[1] == "INTERLOCKINGCOMBINATION")
        {
          InterlockingCombination NewP = ReadInterlockingCombination();
          // Parent is set to the collection before the item is added, so each read combination
          // refers back to the list that holds it.
          NewP.Parent = I;
          I.Items.Add(NewP);
        }
        // ---------------
        Data = NextLine();
      }
      // ---------------
    } // End ReadInterlockingCombinations()


    /////////////////////////////////////////////////////////////////////
    //
    // SELECTIVE ALARM PRESENTATION
    //
    /////////////////////////////////////////////////////////////////////

    //------------------------
    //
    void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
    {
      WL(Indent + "START SELECTIVEALARMPRESENTATION");

      foreach (var CUItem in CU.SelectiveAlarmPresentationControlUnits.Items)
      {
        // The Id comes from each item's ContainedEBLObject. On reading, that number is set
        // directly as the new item's Id.
        WL(Indent + "\tID " + CUItem.ContainedEBLObject.Id);
      }

      WL(Indent + "END SELECTIVEALARMPRESENTATION");
    } // End WriteAlarmPresentationControlUnits

    //------------------------
    //
    void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
    {
      string[] Data;

      Data = NextLine();
      while ((Data != null) && (Data.Length > 0) && !CheckEnd(Data, "SELECTIVEALARMPRESENTATION"))
      {
        if (Data[0] == "ID")
        {
          // Each ID line adds one item bound to the given control unit. A repeated ID adds a
          // second item, since nothing here checks for duplicates.
          AlarmPresentationSelectedControlUnit CUItem = new AlarmPresentationSelectedControlUnit(CU);
          uint ID = 0;
          Assign(ref ID, Data);
          CUItem.Id = ID;
          CU.SelectiveAlarmPresentationControlUnits.Items.Add(CUItem);
        }
        // ---------------
        Data = NextLine();
      }
      // ---------------
    } // End ReadAlarmPresentationControlUnits


    //------------------------
    //
    DisplayUnitSelector ReadRS485Selector()
    {
      DisplayUnitSelector Selector = new DisplayUnitSelector();

      string[] Data;

      Data = NextLine();
      while ((Data != null) && (Data.Length > 0) && !CheckEnd(Data, "RS485SELECTOR"))
      {
        if (Data[0] == "FUNCTION")
        {
          // Enum.Parse matches the member name that the enum's ToString wrote for FUNCTION, and it
          // is case-sensitive by default. An unknown name throws an ArgumentException.
          Selector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), Data[1]);
        }
        // ---
        else if (Data[0] == "CU1")
        {
          // The CU1 to A2 values are passed by ref, so they are fields of DisplayUnitSelector and
          // are parsed in place by Assign.
          Assign(ref Selector.CU1, Data);
        }
        // ---
        else if (Data[0] == "CU2")
        {
          Assign(ref Selector.CU2, Data);
        }
        // ---
        else if (Data[0] == "Z1")
        {
          Assign(ref Selector.Z1, Data);
        }
        // ---
        else if (Data[0] == "Z2")
        {
          Assign(ref Selector.Z2, Data);
        }
        // ---
        else if (Data[0] == "A1")
        {
          Assign(ref Selector.A1, Data);
        }
        // ---
        else if (Data[0] == "A2")
        {
          Assign(ref Selector.A2, Data);
        }
        // ---
        Data = NextLine();
      }

      return Selector;
    } // End ReadRS485Selector

    //------------------------
    //
    void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
    {
      string[] Data;

      Data = NextLine();
      while ((Data != null) && (Data.Length > 0) && !CheckEnd(Data, "RS485SELECTORS"))
      {
        // Any START line inside the list is taken as the start of a selector, without checking its
        // block name.
        if (Data[0] == "START")
        {
          Selectors.Add(ReadRS485Selector());
        }
        // ---
        Data = NextLine();
      }
    } // End ReadRS485UnitSelectors

    //------------------------
    //
    void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
    {
      WL(Indent + "START RS485SELECTORS");

      foreach (DisplayUnitSelector S in Selectors)
      {
        // Each selector gets its own nested block, with its fields two tabs deeper than the list's
        // indent.
        WL(Indent + "\tSTART RS485SELECTOR");

        WL(Indent + "\t\tFUNCTION " + S.SelectorFunction);
        WL(Indent + "\t\tCU1 " + S.CU1);
        WL(Indent + "\t\tCU2 " + S.CU2);
        WL(Indent + "\t\tZ1 " + S.Z1);
        WL(Indent + "\t\tZ2 " + S.Z2);
        WL(Indent + "\t\tA1 " + S.A1);
        WL(Indent + "\t\tA2 " + S.A2);

        WL(Indent + "\tEND RS485SELECTOR");
      }

      WL(Indent + "END RS485SELECTORS");
    } // End WriteRS485UnitSelectors

    //------------------------
    //
    void ReadRS485UnitTexts(TextRecordList L)
    {
      // The display unit's text list is wrapped in a TextDataBase together with _Doc, so the
      // shared display-unit text reader can fill it along with the document's Texts.
      ReadDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts);
    }

    //------------------------
    //
    void WriteRS485Texts(TextRecordList L, string Indent)
    {
      // This mirrors ReadRS485UnitTexts: the same wrapping is used so that the shared display-unit
      // text writer produces the section.
      WriteDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts, Indent);
    }




    //------------------------
    //
    DisplayUnit ReadDisplayUnit()
    {
      // The unit starts with an empty name and zero values, is owned by _CurrentControlUnit, and
      // is filled from the keyword lines that follow.
      DisplayUnit NewDU = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);

      string[] Data;

      // Needed for reading:
      uint UInt32_Buffer = 0;
      // As in the combination reader, one buffer per value type is reused across keywords, and
      // each Assign overwrites it before the copy.
      int Int_Buffer = 0;
      bool BoolBuffer = false;
      string strBuffer = string.Empty;

      //-----------------
      Data = NextLine();
      while ((Data != null) && (Data.Length > 0) && !CheckEnd(Data, "DISPLAYUNIT"))
      {
        if (Data[0] == "NAME")
        {
          Assign(ref strBuffer, Data);
          NewDU.Name = strBuffer;
        }
        // -----
        else if (Data[0] == "ID")
        {
          Assign(ref UInt32_Buffer, Data);
          NewDU.Id = UInt32_Buffer;
        }
        // -----
        else if (Data[0] == "TYPE")
        {
          Assign(ref Int_Buffer, Data);
          NewDU.Type = Int_Buffer;
        }
        // -----
        else if (Data[0] == "BUZZERDISABLED")
        {
          Assign(ref BoolBuffer, Data);
          NewDU.BuzzerDisabled = BoolBuffer;
        }
        // -----
        else if (Data[0] == "EXTERNALPS")
        {
          Assign(ref BoolBuffer, Data);
          NewDU.ExternalPowerSupply = BoolBuffer;
        }
        // -----
        else if (Data[0] == "IS5054")
        {
          Assign(ref BoolBuffer, Data);
          NewDU.Is5054 = BoolBuffer;
        }
        // -----
        else if (Data[0] == "FBPPRINTER")
        {
          Assign(ref BoolBuffer, Data);
          NewDU.FBPPrinter = BoolBuffer;
        }
        // -----
        else if (Data[0] == "NUMBEROFFATKY")
        {
          Assign(ref UInt32_Buffer, Data);
          // NUMBEROFFATKY is stored in NoOfGermanFATKY and NUMBEROFFATS in NoOfGermanFATS; both
          // are parsed as unsigned values.
          NewDU.NoOfGermanFATKY = UInt32_Buffer;
        }
        // -----
        else if (Data[0] == "NUMBEROFFATS")
        {
          Assign(ref UInt32_Buffer, Data);
          NewDU.NoOfGermanFATS = UInt32_Buffer;
        }
        // -----
        else if (Data[0] == "START")
        {
          // The RS485SELECTORS block fills SelectiveAlarmPresentationIntervals, and the TEXTS
          // block fills the unit's Texts. Each sub-reader consumes its block through its own END
          // line.
          if (Data[1] == "RS485SELECTORS")
          {
            ReadRS485UnitSelectors(NewDU.SelectiveAlarmPresentationIntervals);
          }
          // -----
          else if (Data[1] == "TEXTS")
          {
            ReadRS485UnitTexts(NewDU.Texts);
          }
          // -----
        }
        // -----
        Data = NextLine();
      }
      // -----------------

      return NewDU;
    } // End ReadDisplayUnit()

  }// END class G3DocumentSerializerV3_1
} // END namespace BRARINIA.ZENRELIA.Data
