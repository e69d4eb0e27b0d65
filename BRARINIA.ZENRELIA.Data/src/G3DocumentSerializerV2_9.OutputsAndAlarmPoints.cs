/*
 * Converts a document's outputs, alarm points, zone line alarm points, algorithm data and national
 * holidays to and from a line-based text format. Each writer emits a "START name" line,
 * tab-indented "KEY value" lines through WL, and a matching "END name" line. Each reader pulls
 * tokenised lines with NextLine, dispatches on the first token, and stops at the matching END tag
 * found by CheckEnd or at an empty token array. List readers fill pre-populated arrays in file
 * order, except national holidays, which are created fresh and handed to _Doc. The output readers
 * take an explicit StreamReader (the short wrappers pass the SR field); all other readers use the
 * parameterless NextLine.
 */
using System;
using System.IO;
using System.Globalization;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
  {
    /// <summary>
    /// Turns the short-code form of a control expression, as written through ToShortCodes, back
    /// into its full form by delegating to Parser.
    /// </summary>
    private string FromShortCodes(string ce) { return Parser.FromShortCodes(ce); }
    /// <summary>
    /// Writes one relay output block; the reader accepts these keys in any order, so the order here
    /// only has to keep ID before anything that depends on it.
    /// </summary>
    private void WriteOutput(RelayOutput R, string Indent)
    {
      WL(Indent + "START RELAYOUTPUT");
      WL(Indent + "\tNAME " + R.Name);
      WL(Indent + "\tID " + R.Id.ToString());
      WL(Indent + "\tLOGIC " + R.Activation.ToString());
      // The signal period is stored by name only; ReadOutput resolves it back through
      // _Doc.FindOutputSignalPeriod.
      WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
      WL(Indent + "\tTYPE " + R.Type.ToString());
      WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
      WL(Indent + "\tIX " + R.InterlockingIndex.ToString());
      WL(Indent + "END RELAYOUTPUT");
    }
    /// <summary>
    /// Writes the relay output keys plus supervision settings, per-output consumption and the
    /// current and voltage limits.
    /// </summary>
    private void WriteOutput(SupervisedVoltageOutput S, string Indent)
    {
      WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
      WL(Indent + "\tNAME " + S.Name);
      WL(Indent + "\tID " + S.Id.ToString());
      WL(Indent + "\tLOGIC " + S.Activation.ToString());
      WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
      WL(Indent + "\tTYPE " + S.Type.ToString());
      WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));

      WL(Indent + "\tIX " + S.InterlockingIndex.ToString());
      WL(Indent + "\tSUPERVISED " + S.Supervised.ToString());
      WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode.ToString());

      // Consumption figures live on the parent's Consumption table, indexed by this output's Id,
      // not on the output itself; for any other parent type no consumption lines are written.
      if (S.Parent is ControlUnit)
      {
        // Values of zero are omitted: with QuiescentValue 0 and ActiveValue 12.5, only
        // "CONSUMPTIONALARM 12.5" is written, and on reading, the missing line leaves the
        // quiescent value as it was.
        if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[S.Id].QuiescentValue > 0)
        {
          WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[S.Id].QuiescentValue.ToString());
        }
        if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[S.Id].ActiveValue > 0)
        {
          WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[S.Id].ActiveValue.ToString());
        }
      }
      else if (S.Parent is GFBP4583)
      {
        // Same zero-skipping rule as for a ControlUnit parent, applied to the GFBP4583 consumption
        // table.
        if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[S.Id].QuiescentValue > 0)
        {
          WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[S.Id].QuiescentValue.ToString());
        }
        if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[S.Id].ActiveValue > 0)
        {
          WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[S.Id].ActiveValue.ToString());
        }
      }
      // Written unconditionally, unlike the consumption lines above.
      WL(Indent + "\tMAXCURRENT " + S.MaxCurrent.ToString());
      WL(Indent + "\tMINVOLTAGE " + S.MinVoltage.ToString());

      WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
    }
    /// <summary>
    /// Writes every output inside one OUTPUTS block, each nested one tab deeper than the block
    /// tags.
    /// </summary>
    private void WriteOutputs(Output[] Outputs, string Indent)
    {
      WL(Indent + "START OUTPUTS");
      foreach (Output O in Outputs)
      {
        // Only the two concrete output kinds are handled; an element matching neither produces no
        // block at all.
        RelayOutput RO = O as RelayOutput;
        SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;
        if (RO != null)
        {
          WriteOutput(RO, Indent + "\t");
        }
        else if (SO != null)
        {
          WriteOutput(SO, Indent + "\t");
        }
      }
      WL(Indent + "END OUTPUTS");
    }
    /// <summary>
    /// These overloads read from the serializer's SR field so callers need not pass a reader.
    /// </summary>
    private void ReadOutput(RelayOutput R) { ReadOutput(SR, R); }
    private void ReadOutput(SupervisedVoltageOutput SO) { ReadOutput(SR, SO); }
    private void ReadOutputs(Output[] Outputs) { ReadOutputs(SR, Outputs); }

    #region ReadFiles

    /// <summary>
    /// Reads a relayouput from a text file
    /// </summary>
    /// <param name="R">The StreamReader to read from</param>
    /// <param name="RO">The output to read</param>
    private void ReadOutput(StreamReader R, RelayOutput RO)
    {
      // Scratch variables reused across keys; each Assign overwrites them before their value is
      // copied into the output.
      uint ui = 0;
      int i = 0;
      string s = string.Empty;
      // The START line has already been consumed by the caller, so reading begins with the first
      // key line of the block.
      string[] line = NextLine(R);
      // A block with no IX line leaves InterlockingIndex at 1023.
      RO.InterlockingIndex = 1023;
      // Lines whose first token matches none of the keys below are read and ignored.
      while (line.Length != 0 && !CheckEnd(line, "RELAYOUTPUT"))
      {
        if (line[0] == "ID")
        {
          Assign(ref ui, line);
          RO.Id = ui;
        }
        else if (line[0] == "NAME")
        {
          Assign(ref s, line);
          RO.Name = s;
        }
        else if (line[0] == "LOGIC")
        {
          Assign(ref RO.Activation, line);
        }
        else if (line[0] == "OUTPUTSIGNALPERIOD")
        {
          // line[1] is the period name emitted by WriteOutput.
          RO.SignalPeriod = _Doc.FindOutputSignalPeriod(line[1]);
        }
        else if (line[0] == "TYPE")
        {
          Assign(ref RO.Type, line);
        }
        else if (line[0] == "CONTROLEXPRESSION")
        {
          // The file holds the short-code form, so it is stored first and then expanded in place.
          Assign(ref RO.ControlExpression, line);
          RO.ControlExpression = FromShortCodes(RO.ControlExpression);
        }
        else if (line[0] == "IX")
        {
          Assign(ref i, line);
          RO.InterlockingIndex = (int)i;
        }
        line = NextLine(R);
      }
    } // ReadOutput

    /// <summary>
    /// Reads a supervised v output from a text file
    /// </summary>
    /// <param name="R">The StreamReader to read from</param>
    /// <param name="SO">The output to read</param>
    private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
    {
      uint ui = 0;
      int i = 0;
      float f = 0;
      string s = string.Empty;
      string[] line = NextLine(R);
      // As for relay outputs, a missing IX line leaves the index at 1023.
      SO.InterlockingIndex = 1023;
      while (line.Length != 0 && !CheckEnd(line, "SUPERVISEDVOLTAGEOUTPUT"))
      {
        if (line[0] == "ID")
        {
          Assign(ref ui, line);
          SO.Id = ui;
        }
        else if (line[0] == "NAME")
        {
          Assign(ref s, line);
          SO.Name = s;
        }
        else if (line[0] == "LOGIC")
        {
          Assign(ref SO.Activation, line);
        }
        else if (line[0] == "SUPERVISED")
        {
          Assign(ref SO.Supervised, line);
        }
        else if (line[0] == "SUPERVISIONMODE")
        {
          // Enum.Parse expects the enum member name that WriteOutput produced with ToString; an
          // unknown name makes it throw.
          SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), line[1]);
        }
        else if (line[0] == "OUTPUTSIGNALPERIOD")
        {
          SO.SignalPeriod = _Doc.FindOutputSignalPeriod(line[1]);
        }
        else if (line[0] == "TYPE")
        {
          Assign(ref SO.Type, line);
        }
        else if (line[0] == "CONTROLEXPRESSION")
        {
          Assign(ref SO.ControlExpression, line);
          SO.ControlExpression = FromShortCodes(SO.ControlExpression);

        }
        else if (line[0] == "IX")
        {
          Assign(ref i, line);
          SO.InterlockingIndex = (int)i;
        }
        else if (line[0] == "CONSUMPTIONNORMAL")
        {
          // The consumption table is indexed by SO.Id, so the ID line must come before the
          // consumption lines in the block, as WriteOutput arranges; for other parent types the
          // value is dropped.
          if (SO.Parent is ControlUnit)
          {
            Assign(ref f, line);
            (SO.Parent as ControlUnit).Consumption.VoltageOutputs[SO.Id].QuiescentValue = f;
          }
          else if (SO.Parent is GFBP4583)
          {
            Assign(ref f, line);
            (SO.Parent as GFBP4583).Consumption.VoltageOutputs[SO.Id].QuiescentValue = f;
          }
        }
        else if (line[0] == "CONSUMPTIONALARM")
        {
          // Mirrors CONSUMPTIONNORMAL but sets the active value.
          if (SO.Parent is ControlUnit)
          {
            Assign(ref f, line);
            (SO.Parent as ControlUnit).Consumption.VoltageOutputs[SO.Id].ActiveValue = f;
          }
          else if (SO.Parent is GFBP4583)
          {
            Assign(ref f, line);
            (SO.Parent as GFBP4583).Consumption.VoltageOutputs[SO.Id].ActiveValue = f;
          }
        }
        else if (line[0] == "MAXCURRENT")
        {
          // MAXCURRENT and MINVOLTAGE both pass through the uint scratch variable also used for
          // ID; each value is copied out before the next line is read.
          Assign(ref ui, line);
          SO.MaxCurrent = ui;
        }
        else if (line[0] == "MINVOLTAGE")
        {
          Assign(ref ui, line);
          SO.MinVoltage = ui;
        }
        line = NextLine(R);
      }
    } // ReadOutput

    /// <summary>
    /// Reads a list of outputs from a text file
    /// </summary>
    /// <param name="R">The text reader</param>
    /// <param name="Outputs">The output array to store the new outputs in</param>
    private void ReadOutputs(StreamReader R, Output[] Outputs)
    {
      // Fills the pre-populated Outputs array in file order, handing each block to the reader for
      // its type.
      string[] line = NextLine(R);
      int i = 0;
      // Requires at least two tokens per line, since the block type is taken from the second token
      // of a "START name" line.
      while (line.Length > 1 && !CheckEnd(line, "OUTPUTS"))
      {
        // The index advances only on a recognised START line, so the nth block read goes into
        // Outputs[n]; the array must already hold objects of the matching kinds in the order they
        // were written.
        if (line[1] == "RELAYOUTPUT")
        {
          ReadOutput(R, Outputs[i++] as RelayOutput);
        }
        else if (line[1] == "SUPERVISEDVOLTAGEOUTPUT")
        {
          ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);
        }
        line = NextLine(R);
      }
    } // ReadOutputs

    #endregion
    #region AlarmPoints

    #region WriteFiles

    /// <summary>
    /// Writes one alarm point; ReadAlarmPoint accepts the same keys in any order.
    /// </summary>
    private void WriteAlarmPoint(AlarmPoint AP, string Indent)
    {
      WL(Indent + "START ALARMPOINT");
      WL(Indent + "\tZONE " + AP.Zone.ToString());
      WL(Indent + "\tADDRESS " + AP.Address.ToString());
      // Each time channel is handed to WriteEBLObject together with its full key prefix, including
      // the trailing space.
      WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
      WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
      WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
      // The key for this flag comes from the HausAlarm member rather than a literal, and
      // ReadAlarmPoint compares against that same member, so writer and reader stay in step.
      WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
      WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
      WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
      WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
      WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
      // FreeText is appended unchanged after the key.
      WL(Indent + "\tTEXT " + AP.FreeText);
      // FDC is written only for plain alarm points; zone line alarm points carry DEPENDENTZONE
      // instead.
      WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString());
      WL(Indent + "END ALARMPOINT");
    } // WriteAlarmPoint

    /// <summary>
    /// Writes a list of AlarmPoints to a text file
    /// </summary>
    /// <param name="AP">The alarmpoint array to write</param>
    /// <param name="Indent">The indentation prefix</param>
    private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
    {
      // Each alarm point is nested one tab deeper than the ALARMPOINTS tags.
      WL(Indent + "START ALARMPOINTS");
      foreach (AlarmPoint A in AP)
      {
        WriteAlarmPoint(A, Indent + "\t");
      }
      WL(Indent + "END ALARMPOINTS");
    } // WriteAlarmPoints

    /// <summary>
    /// Writes a list of PreAlarmPoints to a text file
    /// </summary>
    /// <param name="AP">The alarmpoint array to write</param>
    /// <param name="Indent">The indentation prefix</param>
    private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
    {
      // Pre-alarm points share the ALARMPOINT entry format; only the enclosing block tags differ,
      // so the same ReadAlarmPoint can read both lists.
      WL(Indent + "START PREALARMPOINTS");
      foreach (AlarmPoint A in AP)
      {
        WriteAlarmPoint(A, Indent + "\t");
      }
      WL(Indent + "END PREALARMPOINTS");
    } // WritePreAlarmPoints

    #endregion
    #region ReadFiles
    /// <summary>
    /// Reads an alarmpoint from a text file
    /// </summary>
    /// <param name="AP">The alarmpoint to read into</param>
    private void ReadAlarmPoint(AlarmPoint AP)
    {
      uint ui = 0;
      string s = string.Empty;
      bool b = false;
      EBLObject eb = null;
      // Unlike the output readers, this loop also stops when NextLine returns null.
      string[] line = NextLine();
      while (line != null && line.Length != 0 && !CheckEnd(line, "ALARMPOINT"))
      {
        if (line[0] == "ZONE")
        {
          Assign(ref ui, line);
          AP.Zone = ui;
        }
        else if (line[0] == "ADDRESS")
        {
          Assign(ref ui, line);
          AP.Address = ui;
        }
        else if (line[0] == "ALERTANNUNCIATIONTIMECHANNEL")
        {
          // The time channel is parsed into the shared eb variable and then stored on the alarm
          // point.
          AssignTimeChannel(ref eb, line);
          AP.AlertAnnunciationTimeChannel = eb;
        }
        else if (line[0] == "DISABLETIMECHANNEL")
        {
          AssignTimeChannel(ref eb, line);
          AP.DisableTimeChannel = eb;
        }
        else if (line[0] == "TWOUNITDEPENDENTTIMECHANNEL")
        {
          AssignTimeChannel(ref eb, line);
          AP.TwoUnitDependentTimeChannel = eb;
        }
        else if (line[0] == HausAlarm)
        {
          Assign(ref b, line);
          AP.HausAlarm = b;
        }
        else if (line[0] == "DELAYED")
        {
          Assign(ref b, line);
          AP.Delayed = b;
        }
        else if (line[0] == "QUIET")
        {
          Assign(ref b, line);
          AP.QuietAlarm = b;
        }
        else if (line[0] == "FDC")
        {
          Assign(ref b, line);
          AP.UsedForFireDoorClosing = b;
        }
        else if (line[0] == "NUMBEROFALARMPOINTS")
        {
          Assign(ref ui, line);
          AP.NumberOfAlarmPoints = ui;
        }
        else if (line[0] == "TEXT")
        {
          Assign(ref s, line);
          AP.FreeText = s;
        }
        else if (line[0] == "SOURCE")
        {
          // The source is written with the enum's ToString and must parse back as a member name of
          // eAlarmSource.
          AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), line[1]);
        }
        line = NextLine();
      }
    }

    /// <summary>
    /// Reads a list of alarmpoints from a text file
    /// </summary>
    /// <param name="APList">The list of alarmpoints to read into</param>
    private void ReadAlarmPoints(AlarmPoint[] APList)
    {
      int i = 0;
      // Fills the pre-populated array in file order; reading stops at END ALARMPOINTS, at a null
      // or empty line, or once every slot is filled, so the array length caps how many blocks are
      // read.
      for (var line = NextLine(); i < APList.Length && line != null && line.Length > 0 && !CheckEnd(line, "ALARMPOINTS"); line = NextLine())
      {
        // Only "START ALARMPOINT" lines start a new entry; any other line inside the list is
        // skipped.
        if (line[0] == "START" && line[1] == "ALARMPOINT")
          ReadAlarmPoint(APList[i++]);
      }
    }

    /// <summary>
    /// Reads a list of prealarmpoints from a text file
    /// </summary>
    /// <param name="APList">The list of prealarmpoints to read into</param>
    private void ReadPreAlarmPoints(AlarmPoint[] APList)
    {
      int i = 0;
      // Same rules as ReadAlarmPoints, but the list ends at END PREALARMPOINTS while each entry is
      // still an ALARMPOINT block.
      for (var line = NextLine(); i < APList.Length && line != null && line.Length > 0 && !CheckEnd(line, "PREALARMPOINTS"); line = NextLine())
      {
        if (line[0] == "START" && line[1] == "ALARMPOINT")
          ReadAlarmPoint(APList[i++]);
      }
    }

    #endregion
    #endregion
    #region ZoneLineAlarmPoints
    #region WriteFiles
    /// <summary>
    /// Writes a zone alarmpoint to a text file
    /// </summary>
    /// <param name="AP">The alarmpoint to write</param>
    /// <param name="Indent">The indentation prefix</param>
    private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
    {
      // Writes the alarm point keys with DEPENDENTZONE added and without FDC.
      WL(Indent + "START ZONELINEALARMPOINT");
      WL(Indent + "\tZONE " + AP.Zone.ToString());
      WL(Indent + "\tADDRESS " + AP.Address.ToString());
      WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
      WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
      WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
      WL(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
      WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
      WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
      WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
      WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
      WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
      WL(Indent + "\tTEXT " + AP.FreeText);
      WL(Indent + "END ZONELINEALARMPOINT");
    } // WriteZoneLineAlarmPoint

    /// <summary>
    /// Writes a list of zone alarmpoints to a text file
    /// </summary>
    /// <param name="AP">The list of alarmpoints to write</param>
    /// <param name="Indent">The indentation prefix</param>
    private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
    {
      WL(Indent + "START ZONELINEALARMPOINTS");
      foreach (ZoneLineAlarmPoint A in AP)
      {
        WriteZoneLineAlarmPoint(A, Indent + "\t");
      }
      WL(Indent + "END ZONELINEALARMPOINTS");
    } // WriteZoneLineAlarmPoints

    #endregion
    #region ReadFiles
    /// <summary>
    /// Reads a zone alarmpoint from a text file
    /// </summary>
    /// <param name="AP">The alarmpoint to read into</param>
    private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
    {
      uint ui = 0;
      string s = string.Empty;
      bool b = false;
      EBLObject eb = null;
      string[] line = NextLine();
      // Reads until END ZONELINEALARMPOINT; the START line has already been consumed by
      // ReadZoneLineAlarmPoints.
      while (line != null && line.Length != 0 && !CheckEnd(line, "ZONELINEALARMPOINT"))
      {
        if (line[0] == "ZONE")
        {
          Assign(ref ui, line);
          AP.Zone = ui;
        }
        else if (line[0] == "ADDRESS")
        {
          Assign(ref ui, line);
          AP.Address = ui;
        }
        else if (line[0] == "ALERTANNUNCIATIONTIMECHANNEL")
        {
          AssignTimeChannel(ref eb, line);
          AP.AlertAnnunciationTimeChannel = eb;
        }
        else if (line[0] == "DISABLETIMECHANNEL")
        {
          AssignTimeChannel(ref eb, line);
          AP.DisableTimeChannel = eb;
        }
        else if (line[0] == "TWOUNITDEPENDENTTIMECHANNEL")
        {
          AssignTimeChannel(ref eb, line);
          AP.TwoUnitDependentTimeChannel = eb;
        }
        else if (line[0] == "DEPENDENTZONE")
        {
          // The dependent zone shares the uint scratch variable with ZONE, ADDRESS and
          // NUMBEROFALARMPOINTS.
          Assign(ref ui, line);
          AP.DependentZone = ui;
        }
        else if (line[0] == HausAlarm)
        {
          Assign(ref b, line);
          AP.HausAlarm = b;
        }
        else if (line[0] == "DELAYED")
        {
          Assign(ref b, line);
          AP.Delayed = b;
        }
        else if (line[0] == "QUIET")
        {
          Assign(ref b, line);
          AP.QuietAlarm = b;
        }
        else if (line[0] == "SOURCE")
        {
          AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), line[1]);
        }
        else if (line[0] == "NUMBEROFALARMPOINTS")
        {
          Assign(ref ui, line);
          AP.NumberOfAlarmPoints = ui;
        }
        else if (line[0] == "TEXT")
        {
          Assign(ref s, line);
          AP.FreeText = s;
        }
        line = NextLine();
      }
    }

    /// <summary>
    /// Reads a list of zone alarmpoints from a text file
    /// </summary>
    /// <param name="APList">The list of alarmpoints to read into</param>
    private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
    {
      int i = 0;
      // Fills the array in file order; it stops at END ZONELINEALARMPOINTS, at a null or empty
      // line, or when the array is full.
      for (var line = NextLine(); i < APList.Length && line != null && line.Length > 0 && !CheckEnd(line, "ZONELINEALARMPOINTS"); line = NextLine())
      {
        if (line[0] == "START" && line[1] == "ZONELINEALARMPOINT")
          ReadZoneLineAlarmPoint(APList[i++]);
      }
    }

    #endregion
    #endregion
    #region AlgorithmData

    #region WriteFiles
    /// <summary>
    /// Writes the regular and alternative algorithms and the alternative algorithm's time channel
    /// by name.
    /// </summary>
    private void WriteAlgorithmData(AlgorithmData AD, string Indent)
    {
      WL(Indent + "START ALGDAT");
      WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
      WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
      WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
      // LEARNING is written only for the AdvancedAlgorithmData subtype, so a plain AlgorithmData
      // block never contains it.
      if (AD is AdvancedAlgorithmData)
      {
        WL(Indent + "\tLEARNING " + (AD as AdvancedAlgorithmData).LearningMode.ToString());
      }

      WL(Indent + "END ALGDAT");
    }

    private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
    {
      WL(Indent + "START ALGORITHMDATALIST");
      foreach (AlgorithmData A in ADList)
      {
        // Prepending the tab gives the same result as appending it, because the indent consists
        // only of tabs.
        WriteAlgorithmData(A, "\t" + Indent);
      }

      WL(Indent + "END ALGORITHMDATALIST");
    }
    #endregion
    #region ReadFiles
    /// <summary>
    /// AlgorithmType and LoopUnitType are passed through to AssignAlgorithm to resolve the
    /// algorithm names written by WriteAlgorithmData.
    /// </summary>
    private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
    {
      string[] line = NextLine();
      while (line != null && line.Length != 0 && !CheckEnd(line, "ALGDAT"))
      {
        if (line[0] == "REGALG")
        {
          AssignAlgorithm(ref AD.RegularAlgorithm, line, AlgorithmType, LoopUnitType);
        }
        else if (line[0] == "ALTALG")
        {
          AssignAlgorithm(ref AD.AlternativeAlgorithm, line, AlgorithmType, LoopUnitType);
        }
        else if (line[0] == "ALTALGTC")
        {
          AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, line);
        }
        else if (line[0] == "LEARNING")
        {
          // Reached only for blocks that contain LEARNING, which the writer emits only for
          // AdvancedAlgorithmData.
          Assign(ref (AD as AdvancedAlgorithmData).LearningMode, line);
        }
        line = NextLine();
      }
    }

    /// <summary>
    /// Fills AD in file order, applying the same AlgorithmType and LoopUnitType to every entry.
    /// </summary>
    private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
    {
      string[] line = NextLine();
      int i = 0;
      while (line != null && line.Length > 1 && !CheckEnd(line, "ALGORITHMDATALIST"))
      {
        if (line[0] == "START" && line[1] == "ALGDAT")
        {
          ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
        }
        line = NextLine();
      }
    }

    /// <summary>
    /// Reads the two algorithm data entries of a multi-sensor with a fixed loop unit type of 4,
    /// choosing the algorithm type per slot from Functionality.
    /// </summary>
    private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
    {
      string[] line = NextLine();
      int i = 0;
      while (line != null && line.Length > 1 && !CheckEnd(line, "ALGORITHMDATALIST"))
      {
        if (line[0] == "START" && line[1] == "ALGDAT")
        {
          // Slot choice by position: with Functionality equal to H, both blocks are read as
          // Dependent; otherwise the first is read as Independent and the second as
          // SmokeIndependent.
          if (i == 0)
          {
            if (Functionality == (uint)eFunctionality.H)
            {
              ReadAlgorithmData(AD[0], (uint)eAlgorithmType.Dependent, 4);
            }
            else
            {
              ReadAlgorithmData(AD[0], (uint)eAlgorithmType.Independent, 4);
            }

            // Only two slots are used: i never goes past 1, so every block after the first is read
            // into AD[1].
            i = 1;
          }
          else if (i == 1)
          {
            if (Functionality == (uint)eFunctionality.H)
            {
              ReadAlgorithmData(AD[1], (uint)eAlgorithmType.Dependent, 4);
            }
            else
            {
              ReadAlgorithmData(AD[1], (uint)eAlgorithmType.SmokeIndependent, 4);
            }
          }
        }
        line = NextLine();
      }
    }

    #endregion
    #endregion
    #region NationalHolidays

    #region WriteFiles
    private void WriteNationalHoliday(NationalHoliday NH, string Indent)
    {
      WL(Indent + "START NATIONALHOLIDAY");
      WL(Indent + "\tID " + NH.Id.ToString());
      // The invariant culture and fixed pattern make the date text independent of the machine's
      // locale, matching the ParseExact call in ReadNationalHoliday.
      WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
      WL(Indent + "\tRECURRING " + NH.Recurring.ToString());
      WL(Indent + "\tCOMMENT " + NH.Comment);
      WL(Indent + "END NATIONALHOLIDAY");
    }

    /// <summary>
    /// Writes all of the document's holidays as a top-level block whose entries are indented by one
    /// tab.
    /// </summary>
    private void WriteNationalHolidays()
    {
      WL("START NATIONALHOLIDAYS");
      foreach (NationalHoliday NH in _Doc.NationalHolidays)
      {
        WriteNationalHoliday(NH, "\t");
      }
      WL("END NATIONALHOLIDAYS");
    }
    #endregion
    #region ReadFiles
    /// <summary>
    /// Fills the holiday passed in; ReadNationalHolidays supplies a newly constructed instance for
    /// each block.
    /// </summary>
    private void ReadNationalHoliday(ref NationalHoliday NH)
    {
      uint ui = 0;
      string s = string.Empty;
      bool b = false;
      string[] line = NextLine();
      while (line.Length != 0 && !CheckEnd(line, "NATIONALHOLIDAY"))
      {
        if (line[0] == "ID")
        {
          Assign(ref ui, line);
          NH.Id = ui;
        }
        else if (line[0] == "NAME")
        {
          Assign(ref s, line);
          NH.Name = s;
        }
        else if (line[0] == "DATE")
        {
          // A DATE line with no value leaves the date as it was.
          if (line.Length > 1)
          {
            try
            {
              NH.Date = DateTime.ParseExact(line[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            catch (FormatException ex)
            {
              // Text that does not match yyyy-MM-dd does not abort loading: the date falls back to
              // the current date and the parse error message is stored in the comment.
              NH.Date = DateTime.Now;
              NH.Comment = ex.Message + ". Date has been set to current date";
            }
          }
        }
        else if (line[0] == "RECURRING")
        {
          Assign(ref b, line);
          NH.Recurring = b;
        }
        else if (line[0] == "COMMENT")
        {
          Assign(ref s, line);
          NH.Comment = s;
        }
        line = NextLine();
      }
    }

    /// <summary>
    /// Unlike the other list readers, this one builds each entry itself instead of filling a
    /// pre-populated array, so there is no cap on the number of holidays.
    /// </summary>
    private void ReadNationalHolidays()
    {
      string[] line = NextLine();
      while (line.Length > 1 && !CheckEnd(line, "NATIONALHOLIDAYS"))
      {
        if (line[0] == "START" && line[1] == "NATIONALHOLIDAY")
        {
          // Each holiday is constructed against _System before its fields are read.
          NationalHoliday NH = new NationalHoliday(_System);
          ReadNationalHoliday(ref NH);
          // The holiday is registered with the document only after its whole block has been read.
          _Doc.AddSerializing(this, NH);
        }

        line = NextLine();
      }
    }
    #endregion
    #endregion
  } // G3DocumentSerializerV2_9
}
