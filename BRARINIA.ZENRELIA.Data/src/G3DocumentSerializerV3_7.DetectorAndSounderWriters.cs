/*
 * Reads national-holiday records from a line-based text document and writes hardware units back
 * out as nested blocks. On the read side, ReadNationalHolidays scans the rows of a holidays
 * section. For each START NATIONALHOLIDAY row it builds a NationalHoliday, lets
 * ReadNationalHoliday fill it from keyed rows, and hands it to _Doc.AddSerializing. On the write
 * side, one WriteLoopUnit overload per unit class is picked by the argument's static type. Each
 * overload emits a START tag, tab-indented key/value lines (always ID and NAME first), any nested
 * sections through the shared WriteAlarmPoints, WriteAlgorithmDataList, WriteInputs, WriteOutputs
 * or WriteLoop helpers, and a matching END tag. Reading depends on the shared cursor behind
 * NextLine, and all output goes through WL.
 */
using System;
using System.Globalization;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
  //-------------------------------------------------------------------------
  //  V3.7  2017-11-24
  // 		added NationalHolidays
  // (V3.6.8292) 2017-03-17 
  // 		In order to work with using international word make the serialization
  // 		use the culture info invariant with numbers. So every program country should
  // 		work with another country.
  //--------------------------------------------------------------------------
  public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
  {
    /// <summary>
    /// Consumes the rows that follow a START NATIONALHOLIDAY line and copies recognised keys (ID,
    /// NAME, DATE, RECURRING, COMMENT) into NH. Rows with any other first field are ignored. It
    /// returns on the matching END row or on an empty row, leaving the cursor just past that row
    /// for the caller's loop.
    /// </summary>
    private void ReadNationalHoliday(ref NationalHoliday NH)
    {

      // Parsed values go into these locals before each is copied into the holiday. StringValue is
      // shared by the NAME and COMMENT branches.
      uint IDValue = 0;
      string StringValue = String.Empty;
      bool Recurring = false;

      // The Length > 0 test stops the loop on an empty row as well as on END NATIONALHOLIDAY, so a
      // truncated block still returns with whatever fields were read.
      for (string[] row = NextLine(); row.Length > 0 && !CheckEnd(row, "NATIONALHOLIDAY"); row = NextLine())
      {
        if (row[0] == "ID")
        {
          Assign(ref IDValue, row);
          NH.Id = IDValue;
        }
        else if (row[0] == "NAME")
        {
          Assign(ref StringValue, row);
          NH.Name = StringValue;
        }
        else if (row[0] == "DATE")
        {
          // A DATE row with no value is skipped, so the holiday keeps the date it had on
          // construction.
          if ((row.Length > 1))
          {
            // The exact pattern with invariant culture means "2019-12-25" parses whatever the
            // machine's locale, while "25.12.2019" throws FormatException. In that case the date
            // falls back to the current time and Comment records the parser message. A COMMENT row
            // later in the same block overwrites that note.
            try { NH.Date = DateTime.ParseExact(row[1], "yyyy-MM-dd", CultureInfo.InvariantCulture); }
            catch (FormatException e)
            { NH.Date = DateTime.Now; NH.Comment = e.Message + ". Date has been set to current date"; }
          }
        }
        else if (row[0] == "RECURRING")
        {
          Assign(ref Recurring, row);
          NH.Recurring = Recurring;
        }
        else if (row[0] == "COMMENT")
        {
          Assign(ref StringValue, row);
          NH.Comment = StringValue;
        }
      }
    }
    /// <summary>
    /// Reads a national-holidays section up to its END NATIONALHOLIDAYS row. Rows other than START
    /// NATIONALHOLIDAY are skipped.
    /// </summary>
    private void ReadNationalHolidays()
    {
      // The Length > 1 guard both protects the row[1] access below and ends the section on any row
      // with fewer than two fields.
      for (string[] row = NextLine(); row.Length > 1 && !CheckEnd(row, "NATIONALHOLIDAYS"); row = NextLine())
      {
        if (row[0] == "START" && row[1] == "NATIONALHOLIDAY")
        {
          // Each holiday is created against the current _System and starts fresh, so fields
          // missing from a block keep the constructor's defaults.
          NationalHoliday NH = new NationalHoliday(_System);
          ReadNationalHoliday(ref NH);
          // The holiday is registered only after ReadNationalHoliday has consumed its whole block,
          // so the document receives a fully populated object.
          _Doc.AddSerializing(this, NH);
        }
      }
    }

    #region Write
    /// <summary>
    /// Writes a laser-type unit. DETECTIONTYPE and ALTERNATIVETYPE take the inner DetectionType
    /// value of their wrappers, and the alternative-type time channel is written by WriteEBLObject
    /// under the given key prefix.
    /// </summary>
    private void WriteLoopUnit(AspectLazeer LU, string Indent)
    {
      WL(Indent + "START ASPECTLAZEER");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
      WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
      WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
      WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);

      // Alarm points are written after the scalar fields, as a nested section one tab deeper,
      // before the END line.
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WL(Indent + "END ASPECTLAZEER");
    }
    /// <summary>
    /// Unlike the laser unit, DisableTime is read directly from the unit rather than from
    /// SpecificInformation. Alarm points are written before inputs.
    /// </summary>
    private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
    {
      WL(Indent + "START ASPECTNITROGRIZZLE");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());

      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteInputs(LU.GetInputs(), "\t" + Indent);
      WL(Indent + "END ASPECTNITROGRIZZLE");
    }
    /// <summary>
    /// A repeater carries its own loop. WriteLoop is given the repeater itself and a deeper indent,
    /// so the units attached to the sub-loop are nested inside this START/END pair.
    /// </summary>
    private void WriteLoopUnit(Repeater4585 LU, string Indent)
    {
      WL(Indent + "START REPEATER4585");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber.ToString());
      // The sub-loop is written after SUBLOOPNUMBER and before END REPEATER4585.
      WriteLoop(LU, Indent + "\t");
      WL(Indent + "END REPEATER4585");
    }
    private void WriteLoopUnit(OPT4301 LU, string Indent)
    {
      WL(Indent + "START OPT4301");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      // The single AlgorithmData is wrapped in a one-element array so the shared list writer can
      // be reused. Units with two algorithm sets pass both in the same way.
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      WL(Indent + "END OPT4301");
    }

    /// <summary>
    /// Along with the serial number, this unit writes the disable time channel as SDDISTC after its
    /// nested sections.
    /// </summary>
    private void WriteLoopUnit(AMD4400 LU, string Indent)
    {
      WL(Indent + "START AMD4400");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      // Only the channel's Name is written, so the channel must be non-null here or this line
      // throws NullReferenceException.
      WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
      WL(Indent + "END AMD4400");
    }

    private void WriteLoopUnit(AMD4400i LU, string Indent)
    {
      // The START and END tags keep the lowercase "i" exactly as they appear, matching the END
      // line below.
      WL(Indent + "START AMD4400i");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      // ONLYHEAT is written from a bool through ToString, which gives "True" or "False".
      WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
      WL(Indent + "END AMD4400i");
    }

    /// <summary>
    /// Adds DETECTIONMODE to the fields written for the 4400i variant. SDDISTC again follows the
    /// nested sections.
    /// </summary>
    private void WriteLoopUnit(AMD5400i LU, string Indent)
    {
      WL(Indent + "START AMD5400i");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WL(Indent + "\tDETECTIONMODE " + LU.DetectorMode.ToString());
      WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
      WL(Indent + "END AMD5400i");

    }

    private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
    {
      // The block tag CODETECTOR differs from the class name. SMOKEONLYREQUIRECO is the unit's
      // single extra flag.
      WL(Indent + "START CODETECTOR");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO.ToString());
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WL(Indent + "END CODETECTOR");
    }

    /// <summary>
    /// Same layout as OPT4301, with a SERIAL line added after NAME.
    /// </summary>
    private void WriteLoopUnit(OPT4401 LU, string Indent)
    {
      WL(Indent + "START OPT4401");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      WL(Indent + "END OPT4401");
    }

    private void WriteLoopUnit(OPT4401i LU, string Indent)
    {
      WL(Indent + "START OPT4401i");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      WL(Indent + "END OPT4401i");
    }

    private void WriteLoopUnit(OPT5401i LU, string Indent)
    {
      WL(Indent + "START OPT5401i");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      WL(Indent + "END OPT5401i");
    }

    /// <summary>
    /// EXTLED is written after the alarm points rather than before them, unlike most scalar fields
    /// in these blocks.
    /// </summary>
    private void WriteLoopUnit(ADB2330 LU, string Indent)
    {
      WL(Indent + "START ADB2330");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WL(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
      WL(Indent + "END ADB2330");
    }
    private void WriteLoopUnit(ION2300 LU, string Indent)
    {
      WL(Indent + "START ION2300");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      WL(Indent + "END ION2300");
    }
    private void WriteLoopUnit(OPT2304 LU, string Indent)
    {
      WL(Indent + "START OPT2304");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      WL(Indent + "END OPT2304");
    }
    private void WriteLoopUnit(AHD3308 LU, string Indent)
    {
      WL(Indent + "START AHD3308");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
      WL(Indent + "END AHD3308");
    }
    /// <summary>
    /// This unit writes only identity and alarm points, with no algorithm data.
    /// </summary>
    private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
    {
      WL(Indent + "START AHD2340_2341");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WL(Indent + "END AHD2340_2341");
    }

    /// <summary>
    /// FUNCTIONALITY is written before the nested sections.
    /// </summary>
    private void WriteLoopUnit(AMD4300 LU, string Indent)
    {
      WL(Indent + "START AMD4300");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      // Two algorithm data sets are written in a fixed order, smoke first and heat second.
      WriteAlgorithmDataList(new[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
      WL(Indent + "END AMD4300");
    }

    /// <summary>
    /// Call-point style units (MCP3333, MCP2333, ZI12821) write only ID, NAME and their alarm
    /// points.
    /// </summary>
    private void WriteLoopUnit(MCP3333 LU, string Indent)
    {
      WL(Indent + "START MCP3333");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WL(Indent + "END MCP3333");
    }

    private void WriteLoopUnit(MCP2333 LU, string Indent)
    {
      WL(Indent + "START MCP2333");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WL(Indent + "END MCP2333");
    }

    /// <summary>
    /// SEQUENCENUMBER, MLAR and SERIAL are written after the alarm points.
    /// </summary>
    private void WriteLoopUnit(MCP4433 LU, string Indent)
    {
      WL(Indent + "START MCP4333");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WL(Indent + "\tMLAR " + LU.MLAR.ToString());
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WL(Indent + "END MCP4333");
    }

    private void WriteLoopUnit(ZI12821 LU, string Indent)
    {
      WL(Indent + "START ZI12821");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
      WL(Indent + "END ZI12821");
    }

    /// <summary>
    /// These interface units write no nested sections, only ID, NAME and SEQUENCENUMBER.
    /// </summary>
    private void WriteLoopUnit(SCI4370 LU, string Indent)
    {
      WL(Indent + "START SCI4370");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WL(Indent + "END SCI4370");

    }

    private void WriteLoopUnit(SCI4415 LU, string Indent)
    {
      WL(Indent + "START SCI4415");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WL(Indent + "END SCI4415");
    }
    /// <summary>
    /// The block tag DALRINOR1204 differs from the class name, and only ID and NAME are stored.
    /// </summary>
    private void WriteLoopUnit(PowerSupply1204 LU, string Indent)
    {
      WL(Indent + "START DALRINOR1204");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "END DALRINOR1204");
    }
    /// <summary>
    /// Stores the output consumption, as quiescent and active values, and the required battery
    /// backup times for normal and alarm states.
    /// </summary>
    private void WriteLoopUnit(EPS3366 LU, string Indent)
    {
      WL(Indent + "START EPS3366");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
      WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
      WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
      WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
      WL(Indent + "END EPS3366");
    }

    /// <summary>
    /// Same consumption and battery fields as EPS3366, preceded by SERIAL and SEQUENCENUMBER.
    /// </summary>
    private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
    {
      WL(Indent + "START EPS4466");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
      WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
      WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
      WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
      WL(Indent + "END EPS4466");
    }

    /// <summary>
    /// FDC holds the FireDoorClosing value, followed by the nested outputs.
    /// </summary>
    private void WriteLoopUnit(SU23364 LU, string Indent)
    {
      WL(Indent + "START SU23364");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
      WriteOutputs(LU.GetOutputs(), Indent + "\t");
      WL(Indent + "END SU23364");
    }

    /// <summary>
    /// Writes outputs, then inputs, then per-output limits indexed by position.
    /// </summary>
    private void WriteLoopUnit(SU24464 LU, string Indent)
    {
      WL(Indent + "START SU24464");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
      WriteOutputs(LU.GetOutputs(), Indent + "\t");
      WriteInputs(LU.GetInputs(), Indent + "\t");
      // Outputs[0] and Outputs[1] are read directly, so the unit must expose at least two outputs
      // or this throws IndexOutOfRangeException. The values are written as numbered keys
      // MAXCURRENT0/1 and MINVOLTAGE0/1.
      WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent.ToString());
      WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent.ToString());
      WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage.ToString());
      WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage.ToString());
      WL(Indent + "END SU24464");

    }

    /// <summary>
    /// The tag SU14471 differs from the class name. Limits come from the single Output property and
    /// use the suffix 0.
    /// </summary>
    private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
    {
      WL(Indent + "START SU14471");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WriteOutputs(LU.GetOutputs(), Indent + "\t");
      WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent.ToString());
      WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage.ToString());
      WL(Indent + "END SU14471");
    }

    /// <summary>
    /// Writes SEQUENCENUMBER before the nested outputs.
    /// </summary>
    private void WriteLoopUnit(IO4460 LU, string Indent)
    {
      WL(Indent + "START IO4460");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WriteOutputs(LU.GetOutputs(), Indent + "\t");
      WL(Indent + "END IO4460");
    }

    /// <summary>
    /// The tag VAD4480 differs from the class name. The outputs come first, then sequence number,
    /// frequency, volume coverage, MLAR and serial.
    /// </summary>
    private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
    {
      WL(Indent + "START VAD4480");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteOutputs(LU.GetOutputs(), Indent + "\t");
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WL(Indent + "\tFREQ " + LU.Frequency.ToString());
      WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
      WL(Indent + "\tMLAR " + LU.MLAR.ToString());
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WL(Indent + "END VAD4480");
    }

    /// <summary>
    /// Extends the VAD4480 layout with three sound-type lines (high, medium and low priority),
    /// written right after the outputs.
    /// </summary>
    private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
    {
      WL(Indent + "START VAD4482");
      WL(Indent + "\tID " + LU.Id.ToString());
      WL(Indent + "\tNAME " + LU.Name);
      WriteOutputs(LU.GetOutputs(), Indent + "\t");
      WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
      WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
      WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
      WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
      WL(Indent + "\tFREQ " + LU.Frequency.ToString());
      WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
      WL(Indent + "\tMLAR " + LU.MLAR.ToString());
      WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
      WL(Indent + "END VAD4482");
    }
    #endregion Write
  }
}
