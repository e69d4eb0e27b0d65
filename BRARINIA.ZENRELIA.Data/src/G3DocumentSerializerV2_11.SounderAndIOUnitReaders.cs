/*
 * Reads sounder, power-supply, interface and I/O loop units from a line-oriented save format, with
 * one private reader per unit type that returns the unit as a LoopUnit. Every reader creates a
 * fresh unit, then pulls token arrays from NextLine until the input runs out, a blank line
 * arrives, or CheckEnd recognises that type's closing tag. The first token picks the property to
 * fill: scalar values go through the shared Assign helpers, and nested sections go to
 * ReadAlarmPoints, ReadOutputs or ReadInputs, which consume their own lines. All readers share the
 * serializer's line cursor, start at whatever line follows, and leave the cursor just past their
 * closing tag.
 */
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
  {
    /// <summary>
    /// Reads one MCP3333 block: NAME and ID set the identity, and an ALARMPOINTS section fills the
    /// unit's alarm point collection in place. Because the loop also stops on a null or empty token
    /// array, truncated input returns a partly filled unit instead of raising an error.
    /// </summary>
    private LoopUnit ReadMCP3333()
    {
      // strValue and number are scratch locals reused by every key; each branch copies the local
      // into the unit right after Assign fills it, so reuse never mixes two keys' values.
      string strValue = string.Empty;
      uint number = 0;
      MCP3333 mcp3333 = new MCP3333();
      // The null and length tests run before CheckEnd, so CheckEnd and the s[0] comparisons below
      // never see a missing or empty array.
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "MCP3333"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          mcp3333.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          mcp3333.Id = number;
        }
        else if (s[0] == "START" && s[1] == "ALARMPOINTS")
        {
          // ReadAlarmPoints fills the unit's own collection from the nested section, and the loop
          // that follows links each point back to this unit; the linking must come after the whole
          // section has been read.
          this.ReadAlarmPoints(mcp3333.GetAlarmPoints());
          foreach (AlarmPoint alarmPoint in mcp3333.GetAlarmPoints())
          {
            alarmPoint.Parent = (EBLObject) mcp3333;
            // Every alarm point gets the document's first internal time channel as its disable
            // channel, so InternalTimeChannels must already hold at least one entry before this
            // reader runs.
            alarmPoint.DisableTimeChannel = (EBLObject) this._Doc.InternalTimeChannels[0];
          }
        }
      }
      // The cast up to LoopUnit gives every reader in this part the same return type.
      return (LoopUnit) mcp3333;
    }

    /// <summary>
    /// Follows the same pattern as ReadMCP3333 for MCP2333 and ends on the MCP2333 tag; alarm
    /// points again get this unit as parent and the first internal time channel.
    /// </summary>
    private LoopUnit ReadMCP2333()
    {
      string strValue = string.Empty;
      uint number = 0;
      MCP2333 mcp2333 = new MCP2333();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "MCP2333"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          mcp2333.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          mcp2333.Id = number;
        }
        else if (s[0] == "START" && s[1] == "ALARMPOINTS")
        {
          this.ReadAlarmPoints(mcp2333.GetAlarmPoints());
          foreach (AlarmPoint alarmPoint in mcp2333.GetAlarmPoints())
          {
            alarmPoint.Parent = (EBLObject) mcp2333;
            alarmPoint.DisableTimeChannel = (EBLObject) this._Doc.InternalTimeChannels[0];
          }
        }
      }
      return (LoopUnit) mcp2333;
    }

    /// <summary>
    /// Builds an MCP4433 object while checking for the MCP4333 end tag, so the file block is named
    /// by the tag and not by the class. Besides identity, it reads a sequence number, the MLAR flag
    /// and a serial number, and it handles alarm points like the other MCP readers.
    /// </summary>
    private LoopUnit ReadMCP4333()
    {
      string strValue = string.Empty;
      uint number = 0;
      // boolValue only carries the MLAR flag.
      bool boolValue = false;
      MCP4433 mcp4433 = new MCP4433();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "MCP4333"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          mcp4433.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          mcp4433.Id = number;
        }
        else if (s[0] == "SEQUENCENUMBER")
        {
          // number is shared with ID; each key copies it into the unit at once, so ID and
          // SEQUENCENUMBER stay separate whatever their order.
          this.Assign(ref number, s);
          mcp4433.SequenceNumber = number;
        }
        else if (s[0] == "MLAR")
        {
          this.Assign(ref boolValue, s);
          mcp4433.MLAR = boolValue;
        }
        else if (s[0] == "SERIAL")
        {
          this.Assign(ref strValue, s);
          // The serial is not stored as a string: the unit's existing SerialNumber object parses
          // it through FromSaveString, so SerialNumber must be non-null once the unit is
          // constructed.
          mcp4433.SerialNumber.FromSaveString(strValue);
        }
        else if (s[0] == "START" && s[1] == "ALARMPOINTS")
        {
          this.ReadAlarmPoints(mcp4433.GetAlarmPoints());
          foreach (AlarmPoint alarmPoint in mcp4433.GetAlarmPoints())
          {
            alarmPoint.Parent = (EBLObject) mcp4433;
            alarmPoint.DisableTimeChannel = (EBLObject) this._Doc.InternalTimeChannels[0];
          }
        }
      }
      return (LoopUnit) mcp4433;
    }

    /// <summary>
    /// Reads identity and alarm points like the MCP readers but only sets each point's Parent; it
    /// assigns no disable time channel, so it does not depend on InternalTimeChannels.
    /// </summary>
    private LoopUnit ReadZI12821()
    {
      string strValue = string.Empty;
      uint number = 0;
      ZI12821 zi12821 = new ZI12821();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "ZI12821"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          zi12821.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          zi12821.Id = number;
        }
        else if (s[0] == "START" && s[1] == "ALARMPOINTS")
        {
          this.ReadAlarmPoints(zi12821.GetAlarmPoints());
          foreach (AlarmPoint alarmPoint in zi12821.GetAlarmPoints())
            alarmPoint.Parent = (EBLObject) zi12821;
        }
      }
      return (LoopUnit) zi12821;
    }

    /// <summary>
    /// SCI4370 has only NAME, ID and SEQUENCENUMBER; any other first token, START lines included,
    /// matches nothing and is skipped.
    /// </summary>
    private LoopUnit ReadSCI4370()
    {
      string strValue = string.Empty;
      uint number = 0;
      SCI4370 sci4370 = new SCI4370();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "SCI4370"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          sci4370.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          sci4370.Id = number;
        }
        else if (s[0] == "SEQUENCENUMBER")
        {
          this.Assign(ref number, s);
          sci4370.SequenceNumber = number;
        }
      }
      return (LoopUnit) sci4370;
    }

    /// <summary>
    /// Same keys as ReadSCI4370, ending on the SCI4415 tag.
    /// </summary>
    private LoopUnit ReadSCI4415()
    {
      string strValue = string.Empty;
      uint number = 0;
      SCI4415 sci4415 = new SCI4415();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "SCI4415"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          sci4415.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          sci4415.Id = number;
        }
        else if (s[0] == "SEQUENCENUMBER")
        {
          this.Assign(ref number, s);
          sci4415.SequenceNumber = number;
        }
      }
      return (LoopUnit) sci4415;
    }

    /// <summary>
    /// Builds a PowerSupply1204 from a block tagged DALRINOR1204, and only NAME and ID are
    /// recognised.
    /// </summary>
    private LoopUnit ReadDalrinor1204()
    {
      string strValue = string.Empty;
      uint number = 0;
      PowerSupply1204 powerSupply1204 = new PowerSupply1204();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "DALRINOR1204"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          powerSupply1204.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          powerSupply1204.Id = number;
        }
      }
      return (LoopUnit) powerSupply1204;
    }

    /// <summary>
    /// Consumption keys map as follows: CONSUMPTIONNORMAL goes to the voltage output's quiescent
    /// value, CONSUMPTIONALARM to its active value, and the two REQBATTERYBACKUP keys to the
    /// battery's required backup times. For example, if only CONSUMPTIONNORMAL appears, ActiveValue
    /// and both battery times keep whatever the constructor set.
    /// </summary>
    private LoopUnit ReadEPS3366()
    {
      string strValue = string.Empty;
      uint number = 0;
      // One float local serves all four consumption keys; each value is written through before the
      // next line is read.
      float floatValue = 0.0f;
      EPS3366 eps3366 = new EPS3366();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "EPS3366"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          eps3366.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          eps3366.Id = number;
        }
        else if (s[0] == "CONSUMPTIONNORMAL")
        {
          this.Assign(ref floatValue, s);
          // Consumption, VoltageOutput and Battery are reached through property chains, so the
          // constructor must already have created them.
          eps3366.Consumption.VoltageOutput.QuiescentValue = floatValue;
        }
        else if (s[0] == "CONSUMPTIONALARM")
        {
          this.Assign(ref floatValue, s);
          eps3366.Consumption.VoltageOutput.ActiveValue = floatValue;
        }
        else if (s[0] == "REQBATTERYBACKUPNORMAL")
        {
          this.Assign(ref floatValue, s);
          eps3366.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = floatValue;
        }
        else if (s[0] == "REQBATTERYBACKUPALARM")
        {
          this.Assign(ref floatValue, s);
          eps3366.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = floatValue;
        }
      }
      return (LoopUnit) eps3366;
    }

    /// <summary>
    /// Reads the same four consumption keys as ReadEPS3366, plus a serial number parsed by
    /// FromSaveString and a sequence number, and ends on the EPS4466 tag.
    /// </summary>
    private LoopUnit ReadEPS4466()
    {
      string strValue = string.Empty;
      uint number = 0;
      float floatValue = 0.0f;
      PowerSupplyWithIsolator4466 supplyWithIsolator4466 = new PowerSupplyWithIsolator4466();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "EPS4466"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          supplyWithIsolator4466.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          supplyWithIsolator4466.Id = number;
        }
        else if (s[0] == "SERIAL")
        {
          this.Assign(ref strValue, s);
          supplyWithIsolator4466.SerialNumber.FromSaveString(strValue);
        }
        else if (s[0] == "SEQUENCENUMBER")
        {
          this.Assign(ref number, s);
          supplyWithIsolator4466.SequenceNumber = number;
        }
        else if (s[0] == "CONSUMPTIONNORMAL")
        {
          this.Assign(ref floatValue, s);
          supplyWithIsolator4466.Consumption.VoltageOutput.QuiescentValue = floatValue;
        }
        else if (s[0] == "CONSUMPTIONALARM")
        {
          this.Assign(ref floatValue, s);
          supplyWithIsolator4466.Consumption.VoltageOutput.ActiveValue = floatValue;
        }
        else if (s[0] == "REQBATTERYBACKUPNORMAL")
        {
          this.Assign(ref floatValue, s);
          supplyWithIsolator4466.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = floatValue;
        }
        else if (s[0] == "REQBATTERYBACKUPALARM")
        {
          this.Assign(ref floatValue, s);
          supplyWithIsolator4466.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = floatValue;
        }
      }
      return (LoopUnit) supplyWithIsolator4466;
    }

    /// <summary>
    /// Reads identity, a sequence number and an OUTPUTS section; a START INPUTS line is not
    /// matched, and its lines are then read by this loop as ordinary keys.
    /// </summary>
    private LoopUnit ReadIOUnit4460()
    {
      string strValue = string.Empty;
      uint number = 0;
      BRARINIA.ZENRELIA.Data.Units.IO4460 io4460 = new BRARINIA.ZENRELIA.Data.Units.IO4460();
      // A START line must carry a second token, because s[1] is read whenever s[0] is START.
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "IO4460"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          io4460.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          io4460.Id = number;
        }
        else if (s[0] == "SEQUENCENUMBER")
        {
          this.Assign(ref number, s);
          io4460.SequenceNumber = number;
        }
        else if (s[0] == "START" && s[1] == "OUTPUTS")
          this.ReadOutputs(io4460.GetOutputs());
      }
      return (LoopUnit) io4460;
    }

    /// <summary>
    /// MAXCURRENT0 and MINVOLTAGE0 go to the single Output object, while an OUTPUTS section fills
    /// the collection returned by GetOutputs; both numeric keys reuse the number local.
    /// </summary>
    private LoopUnit ReadSU14471()
    {
      string strValue = string.Empty;
      uint number = 0;
      SU1WithSCI4471 su1WithSci4471 = new SU1WithSCI4471();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "SU14471"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          su1WithSci4471.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          su1WithSci4471.Id = number;
        }
        else if (s[0] == "SEQUENCENUMBER")
        {
          this.Assign(ref number, s);
          su1WithSci4471.SequenceNumber = number;
        }
        else if (s[0] == "MAXCURRENT0")
        {
          this.Assign(ref number, s);
          // The key ends in 0 even though this unit has only one Output property; the suffix
          // matches the indexed keys used by ReadSU24464.
          su1WithSci4471.Output.MaxCurrent = number;
        }
        else if (s[0] == "MINVOLTAGE0")
        {
          this.Assign(ref number, s);
          su1WithSci4471.Output.MinVoltage = number;
        }
        else if (s[0] == "START" && s[1] == "OUTPUTS")
          this.ReadOutputs(su1WithSci4471.GetOutputs());
      }
      return (LoopUnit) su1WithSci4471;
    }

    /// <summary>
    /// Reads identity, the fire door closing setting and an OUTPUTS section, ending on the SU23364
    /// tag.
    /// </summary>
    private LoopUnit ReadSU23364()
    {
      string strValue = string.Empty;
      uint number = 0;
      SU23364 su23364 = new SU23364();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "SU23364"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          su23364.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          su23364.Id = number;
        }
        else if (s[0] == "FDC")
        {
          // FireDoorClosing is passed by ref, which C# allows only for a field or array element,
          // so it is filled in place with no scratch local.
          this.Assign(ref su23364.FireDoorClosing, s);
        }
        else
        {
          // OUTPUTS is the only nested section recognised here; a START line that names any other
          // section is skipped.
          if (s[0] == "START" && s[1] == "OUTPUTS")
            this.ReadOutputs(su23364.GetOutputs());
        }
      }
      return (LoopUnit) su23364;
    }

    /// <summary>
    /// Handles a unit with two outputs, whose per-output limits come from keys with a digit suffix,
    /// and with both OUTPUTS and INPUTS sections, ending on the SU24464 tag.
    /// </summary>
    private LoopUnit ReadSU24464()
    {
      string strValue = string.Empty;
      uint number = 0;
      SU24464 su24464 = new SU24464();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "SU24464"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          su24464.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          su24464.Id = number;
        }
        else if (s[0] == "SERIAL")
        {
          this.Assign(ref strValue, s);
          su24464.SerialNumber.FromSaveString(strValue);
        }
        else if (s[0] == "FDC")
        {
          this.Assign(ref su24464.FireDoorClosing, s);
        }
        else if (s[0] == "MAXCURRENT0")
        {
          this.Assign(ref number, s);
          // The digit in the key selects the output, so MAXCURRENT1 writes Outputs[1]; the
          // constructor must leave Outputs with at least two entries for these indexers.
          su24464.Outputs[0].MaxCurrent = number;
        }
        else if (s[0] == "MAXCURRENT1")
        {
          this.Assign(ref number, s);
          su24464.Outputs[1].MaxCurrent = number;
        }
        else if (s[0] == "MINVOLTAGE0")
        {
          this.Assign(ref number, s);
          su24464.Outputs[0].MinVoltage = number;
        }
        else if (s[0] == "MINVOLTAGE1")
        {
          this.Assign(ref number, s);
          su24464.Outputs[1].MinVoltage = number;
        }
        else if (s[0] == "START")
        {
          // Any START line is handled by this branch, and one naming neither OUTPUTS nor INPUTS is
          // ignored.
          if (s[1] == "OUTPUTS")
            this.ReadOutputs(su24464.GetOutputs());
          else if (s[1] == "INPUTS")
            this.ReadInputs(su24464.GetInputs(), false);
        }
      }
      return (LoopUnit) su24464;
    }

    /// <summary>
    /// Sound types are parsed with Enum.Parse on the second token. Enum.Parse matches eSoundType
    /// names case-sensitively, also accepts numeric strings, and throws ArgumentException for
    /// anything else, so one bad value aborts the whole read.
    /// </summary>
    private LoopUnit ReadASI3377()
    {
      string strValue = string.Empty;
      uint number = 0;
      ASI3377 asi3377 = new ASI3377();
      // Unlike the numeric keys, the three sound type keys bypass Assign and read s[1] directly.
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "ASI3377"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          asi3377.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          asi3377.Id = number;
        }
        else if (s[0] == "HIGHPRIORITYSOUNDTYPE")
          asi3377.HighPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "LOWPRIORITYSOUNDTYPE")
          asi3377.LowPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "MEDPRIORITYSOUNDTYPE")
          asi3377.MediumPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "START" && s[1] == "OUTPUTS")
          this.ReadOutputs(asi3377.GetOutputs());
      }
      return (LoopUnit) asi3377;
    }

    /// <summary>
    /// Reads the same keys as ReadASI3377 plus a sequence number. The START branch takes every
    /// START line before SEQUENCENUMBER is tested, which works because the two keys never share a
    /// first token.
    /// </summary>
    private LoopUnit ReadASI4477()
    {
      string strValue = string.Empty;
      uint number = 0;
      ASI4477 asi4477 = new ASI4477();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "ASI4477"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          asi4477.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          asi4477.Id = number;
        }
        else if (s[0] == "HIGHPRIORITYSOUNDTYPE")
          asi4477.HighPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "LOWPRIORITYSOUNDTYPE")
          asi4477.LowPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "MEDPRIORITYSOUNDTYPE")
          asi4477.MediumPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "START")
        {
          // START lines naming a section other than OUTPUTS are ignored here.
          if (s[1] == "OUTPUTS")
            this.ReadOutputs(asi4477.GetOutputs());
        }
        else if (s[0] == "SEQUENCENUMBER")
        {
          // number is reused from ID; the value is copied into the unit immediately.
          this.Assign(ref number, s);
          asi4477.SequenceNumber = number;
        }
      }
      return (LoopUnit) asi4477;
    }

    /// <summary>
    /// Reads the same keys as ReadASI3377, ending on the ASB3378 tag, with sound types parsed by
    /// Enum.Parse.
    /// </summary>
    private LoopUnit ReadASB3378()
    {
      string strValue = string.Empty;
      uint number = 0;
      ASB3378 asb3378 = new ASB3378();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "ASB3378"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          asb3378.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          asb3378.Id = number;
        }
        else if (s[0] == "HIGHPRIORITYSOUNDTYPE")
          asb3378.HighPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "LOWPRIORITYSOUNDTYPE")
          asb3378.LowPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "MEDPRIORITYSOUNDTYPE")
          asb3378.MediumPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "START" && s[1] == "OUTPUTS")
          this.ReadOutputs(asb3378.GetOutputs());
      }
      return (LoopUnit) asb3378;
    }

    /// <summary>
    /// Reads the ASB3378 keys plus a HIGHSOUND flag stored in HighSoundOutput.
    /// </summary>
    private LoopUnit ReadASB3379()
    {
      string strValue = string.Empty;
      uint number = 0;
      bool boolValue = false;
      ASB3379 asb3379 = new ASB3379();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "ASB3379"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          asb3379.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          asb3379.Id = number;
        }
        else if (s[0] == "HIGHPRIORITYSOUNDTYPE")
          asb3379.HighPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "LOWPRIORITYSOUNDTYPE")
          asb3379.LowPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "MEDPRIORITYSOUNDTYPE")
          asb3379.MediumPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), s[1]);
        else if (s[0] == "START")
        {
          if (s[1] == "OUTPUTS")
            this.ReadOutputs(asb3379.GetOutputs());
        }
        else if (s[0] == "HIGHSOUND")
        {
          // boolValue only carries HIGHSOUND.
          this.Assign(ref boolValue, s);
          asb3379.HighSoundOutput = boolValue;
        }
      }
      return (LoopUnit) asb3379;
    }

    /// <summary>
    /// Reads identity, two short-circuit alarm flags, and OUTPUTS and INPUTS sections, ending on
    /// the MIO3361 tag.
    /// </summary>
    private LoopUnit ReadMIO3361()
    {
      string strValue = string.Empty;
      uint number = 0;
      bool boolValue = false;
      MIO3361 mio3361 = new MIO3361();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "MIO3361"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          mio3361.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          mio3361.Id = number;
        }
        else if (s[0] == "ALARMWHENSHORTCIRCUIT1")
        {
          this.Assign(ref boolValue, s);
          // Keys count from 1 while the array counts from 0, so ALARMWHENSHORTCIRCUIT2 sets
          // AlarmAtShortCircuit[1]; the array must have at least two slots after construction.
          mio3361.AlarmAtShortCircuit[0] = boolValue;
        }
        else if (s[0] == "ALARMWHENSHORTCIRCUIT2")
        {
          this.Assign(ref boolValue, s);
          mio3361.AlarmAtShortCircuit[1] = boolValue;
        }
        else if (s[0] == "START")
        {
          if (s[1] == "OUTPUTS")
            this.ReadOutputs(mio3361.GetOutputs());
          else if (s[1] == "INPUTS")
            this.ReadInputs(mio3361.GetInputs(), false);
        }
      }
      return (LoopUnit) mio3361;
    }

    /// <summary>
    /// A generic reader for I/O units identified by a type code. lutype is passed to the IOUnitBase
    /// constructor and, through GetStartEndTag, picks the closing tag, so one method serves every
    /// type code a caller sends here.
    /// </summary>
    private LoopUnit ReadDalrinorIOUnit(uint lutype)
    {
      string strValue = string.Empty;
      uint number = 0;
      IOUnitBase ioUnit = new IOUnitBase(lutype);
      // The closing tag is looked up again on each pass with the same lutype.
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, this.GetStartEndTag(lutype)); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          ioUnit.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          ioUnit.Id = number;
        }
        else if (s[0] == "SCI")
        {
          // In this block the sequence number is stored under the key SCI, not SEQUENCENUMBER.
          this.Assign(ref number, s);
          ioUnit.SequenceNumber = number;
        }
        else if (s[0] == "START")
        {
          // Both OUTPUTS and INPUTS sections are read, and any other START line is ignored.
          if (s[1] == "OUTPUTS")
            this.ReadOutputs(ioUnit.GetOutputs());
          else if (s[1] == "INPUTS")
            this.ReadInputs(ioUnit.GetInputs(), false);
        }
      }
      return (LoopUnit) ioUnit;
    }

    /// <summary>
    /// Follows ReadDalrinorIOUnit, with lutype choosing both the KeyLEDUnit kind and the closing
    /// tag, but it reads no sequence number.
    /// </summary>
    private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
    {
      string strValue = string.Empty;
      uint number = 0;
      KeyLEDUnit keyLedUnit = new KeyLEDUnit(lutype);
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, this.GetStartEndTag(lutype)); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          keyLedUnit.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          keyLedUnit.Id = number;
        }
        else if (s[0] == "START")
        {
          if (s[1] == "OUTPUTS")
            this.ReadOutputs(keyLedUnit.GetOutputs());
          else if (s[1] == "INPUTS")
            this.ReadInputs(keyLedUnit.GetInputs(), false);
        }
      }
      return (LoopUnit) keyLedUnit;
    }

    /// <summary>
    /// Combines the MIO3361 keys with a sequence number read under SCI and a serial number parsed
    /// by FromSaveString, ending on the MIO4461 tag.
    /// </summary>
    private LoopUnit ReadMIO4461()
    {
      string strValue = string.Empty;
      uint number = 0;
      bool boolValue = false;
      MIO4461 mio4461 = new MIO4461();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "MIO4461"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          mio4461.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          mio4461.Id = number;
        }
        else if (s[0] == "SCI")
        {
          this.Assign(ref number, s);
          mio4461.SequenceNumber = number;
        }
        else if (s[0] == "ALARMWHENSHORTCIRCUIT1")
        {
          this.Assign(ref boolValue, s);
          mio4461.AlarmAtShortCircuit[0] = boolValue;
        }
        else if (s[0] == "ALARMWHENSHORTCIRCUIT2")
        {
          this.Assign(ref boolValue, s);
          // As in ReadMIO3361, the key ending in 2 writes index 1.
          mio4461.AlarmAtShortCircuit[1] = boolValue;
        }
        else if (s[0] == "SERIAL")
        {
          this.Assign(ref strValue, s);
          mio4461.SerialNumber.FromSaveString(strValue);
        }
        else if (s[0] == "START")
        {
          if (s[1] == "OUTPUTS")
            this.ReadOutputs(mio4461.GetOutputs());
          else if (s[1] == "INPUTS")
            this.ReadInputs(mio4461.GetInputs(), false);
        }
      }
      return (LoopUnit) mio4461;
    }

    /// <summary>
    /// Reads identity, a serial number, a sequence number under SCI and an INPUTS section only; a
    /// START OUTPUTS line is not matched.
    /// </summary>
    private LoopUnit ReadIO4462()
    {
      string strValue = string.Empty;
      uint number = 0;
      BRARINIA.ZENRELIA.Data.Units.IOUnit4462 ioUnit4462 = new BRARINIA.ZENRELIA.Data.Units.IOUnit4462();
      for (string[] s = this.NextLine(); s != null && s.Length != 0 && !this.CheckEnd(s, "IO4462"); s = this.NextLine())
      {
        if (s[0] == "NAME")
        {
          this.Assign(ref strValue, s);
          ioUnit4462.Name = strValue;
        }
        else if (s[0] == "ID")
        {
          this.Assign(ref number, s);
          ioUnit4462.Id = number;
        }
        else if (s[0] == "SERIAL")
        {
          this.Assign(ref strValue, s);
          ioUnit4462.SerialNumber.FromSaveString(strValue);
        }
        else if (s[0] == "SCI")
        {
          this.Assign(ref number, s);
          ioUnit4462.SequenceNumber = number;
        }
        else if (s[0] == "START" && s[1] == "INPUTS")
          this.ReadInputs(ioUnit4462.GetInputs(), false);
      }
      // The unit comes back even if the loop ended on null input before the IO4462 closing tag.
      return (LoopUnit) ioUnit4462;
    }
  }
}
