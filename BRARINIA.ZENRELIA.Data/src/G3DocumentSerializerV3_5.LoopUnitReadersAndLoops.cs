/*
 * Reads and writes the loop sections of the text document: loops, their loop units, IO matrix
 * entries, and DET4580 boards with their lines. Each reader pulls word arrays from NextLine and
 * matches the first word against a keyword. It stores the value through the Assign overload chosen
 * by the type of the ref variable. It stops at the end line recognised by CheckEnd, or when
 * NextLine yields null or an empty array. A START line hands control to a nested reader that
 * consumes its own block, so ReadLoops, ReadLoop, ReadLoopUnits and the per-unit readers walk the
 * tree depth-first, and a repeater recurses back into ReadLoop. Loop and IO matrix blocks are
 * matched to existing collection entries by position, so both sections depend on the same loop
 * order.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
  {
    /// <summary>
    /// Builds an EnhancedLightIndicator4383 from the lines after its START LI4383 line, which
    /// ReadLoopUnits has already consumed. Only NAME, ID and an OUTPUTS block are taken, and any
    /// other key is skipped, so extra lines do not stop the load.
    /// </summary>
    LoopUnit ReadEnhancedLightIndicator4383()
    {
      string s = String.Empty;
      uint i = 0;
      EnhancedLightIndicator4383 ELI = new EnhancedLightIndicator4383();
      String[] Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        // The end check runs before the key tests so an END line is never read as a key; a START
        // line is expected to carry a second word naming its block.
        if (CheckEnd(Words, "LI4383")) break;

        if (Words[0] == "NAME")
        {
          // s and i are scratch variables shared by all keys; the Assign overload is picked by the
          // ref type, so s receives text and i an unsigned number.
          Assign(ref s, Words);
          ELI.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          ELI.Id = i;
        }
        else if (Words[0] == "START" && Words[1] == "OUTPUTS")
        {
          // ReadOutputs fills the collection returned by GetOutputs in place and consumes lines
          // through the end of the OUTPUTS block, so this loop resumes on the line after that
          // block.
          ReadOutputs(ELI.GetOutputs());
        }
        Words = NextLine();
      }

      return ELI;
    }

    /// <summary>
    /// Same pattern as the LI4383 reader, plus a VOL key whose value is a VolumeCoverage member
    /// name.
    /// </summary>
    LoopUnit ReadVAD4483()
    {
      string s = String.Empty;
      uint i = 0;
      VAD4483 vad = new VAD4483();
      String[] Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "VAD4483")) break;
        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          vad.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          vad.Id = i;
        }
        else if (Words[0] == "VOL")
        {
          // Enum.Parse matches the member name case-sensitively and also accepts a numeric string;
          // an unknown name throws ArgumentException, which ends the whole load.
          vad.Coverage = (VolumeCoverage)Enum.Parse(typeof(VolumeCoverage), Words[1]);
        }
        else if (Words[0] == "START" && Words[1] == "OUTPUTS")
        {
          ReadOutputs(vad.GetOutputs());
        }
        Words = NextLine();
      }

      return vad;
    }

    /// <summary>
    /// Reads an LI4418; besides NAME, ID and outputs it restores the serial number from SERIAL.
    /// </summary>
    LoopUnit ReadLI4418()
    {
      string s = String.Empty;
      uint i = 0;
      LI4418 li = new LI4418();
      String[] Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "LI4418")) break;
        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          li.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          li.Id = i;
        }
        else if (Words[0] == "SERIAL")
        {
          Assign(ref s, Words);
          // The serial text is loaded into the unit's existing SerialNumber object through
          // FromSaveString, so the unit keeps its own instance.
          li.SerialNumber.FromSaveString(s);
        }
        else if (Words[0] == "START" && Words[1] == "OUTPUTS")
        {
          ReadOutputs(li.GetOutputs());
        }
        Words = NextLine();
      }

      return li;
    }

    /// <summary>
    /// Reads a VisualAlarmDevice4480 block. Here FREQ and VOL are booleans, while the VAD4483
    /// reader treats VOL as an enum name, so the same keyword has a different value format per unit
    /// type.
    /// </summary>
    LoopUnit ReadVAD4480()
    {
      string s = "";
      uint i = 0;
      bool b = false;
      VisualAlarmDevice4480 vad = new VisualAlarmDevice4480();
      String[] Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "VAD4480")) break;

        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          vad.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          vad.Id = i;
        }
        else if (Words[0] == "FREQ")
        {
          // b is shared by FREQ, VOL and MLAR, and each value is copied to the device right after
          // its Assign call.
          Assign(ref b, Words);
          vad.Frequency = b;
        }
        else if (Words[0] == "VOL")
        {
          Assign(ref b, Words);
          vad.VolumeCoverage = b;
        }
        else if (Words[0] == "SEQUENCENUMBER")
        {
          // i serves both ID and SEQUENCENUMBER; each is stored on the device immediately, before
          // the other key can overwrite it.
          Assign(ref i, Words);
          vad.SequenceNumber = i;
        }
        else if (Words[0] == "MLAR")
        {
          Assign(ref b, Words);
          vad.MLAR = b;
        }
        else if (Words[0] == "SERIAL")
        {
          Assign(ref s, Words);
          vad.SerialNumber.FromSaveString(s);
        }
        else if (Words[0] == "START")
        {
          if (Words[1] == "OUTPUTS")
          {
            ReadOutputs(vad.GetOutputs());
          }
        }

        Words = NextLine();
      }

      return vad;
    }

    /// <summary>
    /// Reads a VisualAlarmDeviceWithSiren4482: the VAD4480 keys plus three sound-type settings,
    /// which are signed integers read through the int overload of Assign.
    /// </summary>
    LoopUnit ReadVAD4482()
    {
      string s = "";
      int sound = 0;
      uint i = 0;
      bool b = false;
      VisualAlarmDeviceWithSiren4482 vad = new VisualAlarmDeviceWithSiren4482();
      String[] Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "VAD4482")) break;

        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          vad.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          vad.Id = i;
        }
        else if (Words[0] == "FREQ")
        {
          Assign(ref b, Words);
          vad.Frequency = b;
        }
        else if (Words[0] == "VOL")
        {
          Assign(ref b, Words);
          vad.VolumeCoverage = b;
        }
        else if (Words[0] == "SEQUENCENUMBER")
        {
          Assign(ref i, Words);
          vad.SequenceNumber = i;
        }
        else if (Words[0] == "HIGHPRIORITYSOUNDTYPE")
        {
          // sound serves all three priority keys; the keyword decides which property is set, so
          // the three lines may appear in any order.
          Assign(ref sound, Words);
          vad.HighPrioritySoundType = sound;
        }
        else if (Words[0] == "LOWPRIORITYSOUNDTYPE")
        {
          Assign(ref sound, Words);
          vad.LowPrioritySoundType = sound;
        }
        else if (Words[0] == "MEDPRIORITYSOUNDTYPE")
        {
          Assign(ref sound, Words);
          vad.MediumPrioritySoundType = sound;
        }
        else if (Words[0] == "MLAR")
        {
          Assign(ref b, Words);
          vad.MLAR = b;
        }
        else if (Words[0] == "SERIAL")
        {
          Assign(ref s, Words);
          vad.SerialNumber.FromSaveString(s);
        }
        else if (Words[0] == "START")
        {
          if (Words[1] == "OUTPUTS")
          {
            ReadOutputs(vad.GetOutputs());
          }
        }

        Words = NextLine();
      }

      return vad;
    }

    /// <summary>
    /// Reads a SirenWithIsolator4487 block, whose start and end tag is the bare string "4487".
    /// </summary>
    LoopUnit Read4487()
    {
      string s = "";
      int sound = 0;
      uint i = 0;
      bool b = false;
      SirenWithIsolator4487 siren = new SirenWithIsolator4487();
      String[] Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        // CheckEnd receives the same tag text that ReadLoopUnits matched on the START line, so the
        // writer and this reader must use identical tag strings.
        if (CheckEnd(Words, "4487")) break;

        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          siren.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          siren.Id = i;
        }
        else if (Words[0] == "SEQUENCENUMBER")
        {
          Assign(ref i, Words);
          siren.SequenceNumber = i;
        }
        else if (Words[0] == "MLAR")
        {
          Assign(ref b, Words);
          siren.MLAR = b;
        }
        else if (Words[0] == "SERIAL")
        {
          Assign(ref s, Words);
          siren.SerialNumber.FromSaveString(s);
        }
        else if (Words[0] == "HIGHPRIORITYSOUNDTYPE")
        {
          Assign(ref sound, Words);
          siren.HighPrioritySoundType = sound;
        }
        else if (Words[0] == "LOWPRIORITYSOUNDTYPE")
        {
          Assign(ref sound, Words);
          siren.LowPrioritySoundType = sound;
        }
        else if (Words[0] == "MEDPRIORITYSOUNDTYPE")
        {
          Assign(ref sound, Words);
          siren.MediumPrioritySoundType = sound;
        }
        else if (Words[0] == "START" && Words[1] == "OUTPUTS")
        {
          ReadOutputs(siren.GetOutputs());
        }

        Words = NextLine();
      }

      return siren;
    }

    /// <summary>
    /// Reads an ASB4479 block: name, ID, three sound types, a boolean flag and an OUTPUTS block.
    /// </summary>
    LoopUnit Read4479()
    {
      string s = "";
      int sound = 0;
      uint i = 0;
      bool b = false;
      ASB4479 sb = new ASB4479();
      var Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "4479"))
          break;

        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          sb.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          sb.Id = i;
        }
        else if (Words[0] == "HIGHPRIORITYSOUNDTYPE")
        {
          Assign(ref sound, Words);
          sb.HighPrioritySoundType = sound;
        }
        else if (Words[0] == "LOWPRIORITYSOUNDTYPE")
        {
          Assign(ref sound, Words);
          sb.LowPrioritySoundType = sound;
        }
        else if (Words[0] == "MEDPRIORITYSOUNDTYPE")
        {
          Assign(ref sound, Words);
          sb.MediumPrioritySoundType = sound;
        }
        else if (Words[0] == "START")
        {
          if (Words[1] == "OUTPUTS")
          {
            ReadOutputs(sb.GetOutputs());
          }
        }
        else if (Words[0] == "HIGHSOUND")
        {
          // The HIGHSOUND keyword feeds LowPowerMode; saved files carry this keyword, so it has to
          // stay as written for those files to load.
          Assign(ref b, Words);
          sb.LowPowerMode = b;
        }

        Words = NextLine();
      }
      return sb;
    }

    /// <summary>
    /// Reads a GenericEightInEightOut and its child items. Each START SUPINPUT, INPUT, RELAYOUTPUT
    /// or SUPERVISEDVOLTAGEOUTPUT block becomes a new child that is read in full, given the unit as
    /// Parent and appended to Items, so Items keeps the file order.
    /// </summary>
    LoopUnit ReadGeneric()
    {
      string s = "";
      uint i = 0;
      GenericEightInEightOut generic = new GenericEightInEightOut();
      String[] Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "GENERIC")) break;
        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          generic.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          generic.Id = i;
        }
        else if (Words[0] == "SEQUENCENUMBER")
        {
          Assign(ref i, Words);
          generic.SequenceNumber = i;
        }
        else if (Words[0] == "TEMPLATE")
        {
          // TEMPLATE reuses s after NAME; the name was already copied to the unit, so overwriting
          // s does not change it.
          Assign(ref s, Words);
          generic.TemplateName = s;
        }
        else if (Words[0] == "START")
        {
          if (Words[1] == "SUPINPUT")
          {
            SupervisedInput SupInput = new SupervisedInput();
            ReadSupervisedInput(SupInput, false);
            // Parent is set only after the child's reader returns, so code inside
            // ReadSupervisedInput sees the input before it is attached to the unit.
            SupInput.Parent = generic;
            generic.Items.Add(SupInput);
          }
          else if (Words[1] == "INPUT")
          {
            Input input = new Input();
            ReadInput(input, false);
            input.Parent = generic;
            generic.Items.Add(input);
          }
          else if (Words[1] == "RELAYOUTPUT")
          {
            RelayOutput relayOutput = new RelayOutput();
            // Both output kinds go through the same ReadOutput, which fills the object already
            // constructed here, so the tag, not the block contents, fixes the concrete type.
            ReadOutput(relayOutput);
            relayOutput.Parent = generic;
            generic.Items.Add(relayOutput);
          }
          else if (Words[1] == "SUPERVISEDVOLTAGEOUTPUT")
          {
            SupervisedVoltageOutput supOutput = new SupervisedVoltageOutput();
            ReadOutput(supOutput);
            supOutput.Parent = generic;
            generic.Items.Add(supOutput);
          }
        }
        Words = NextLine();
      }

      return generic;
    }

    /// <summary>
    /// Reads the body of a LOOPUNITS block for one loop. The second word of each START line selects
    /// a reader, which consumes its block up to the matching END. The unit it returns is given the
    /// loop as Parent and passed to _Doc.AddSerializing together with this serializer.
    /// </summary>
    void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
    {
      string[] Words;
      Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "LOOPUNITS")) break;
        if (Words[0] == "START")
        {
          // L is reset for every START line, so a tag that matches no branch leaves it null and
          // nothing is registered for that block.
          LoopUnit L = null;
          // The numeric codes are compared against the tag text GetStartEndTag produces for them.
          // The same code is passed on, so one shared reader builds the matching unit variant.
          if (Words[1] == GetStartEndTag(105)) { L = ReadDalrinorKeyLEDUnit((uint)105); }
          else if (Words[1] == GetStartEndTag(106)) { L = ReadDalrinorKeyLEDUnit((uint)106); }
          else if (Words[1] == GetStartEndTag(107)) { L = ReadDalrinorKeyLEDUnit((uint)107); }
          else if (Words[1] == GetStartEndTag(108)) { L = ReadDalrinorKeyLEDUnit((uint)108); }
          else if (Words[1] == GetStartEndTag(104)) { L = ReadDalrinorIOUnit((uint)104); }
          else if (Words[1] == GetStartEndTag(103)) { L = ReadDalrinorIOUnit((uint)103); }
          else if (Words[1] == GetStartEndTag(102)) { L = ReadDalrinorIOUnit((uint)102); }
          else if (Words[1] == GetStartEndTag(101)) { L = ReadDalrinorIOUnit((uint)101); }
          else if (Words[1] == "GENERIC") { L = ReadGeneric(); }

          // This begins a second, separate if chain rather than an else branch of the first; when
          // none of its literal tags equals the word, L keeps whatever the first chain set.
          if(Words[1] == "EXITLIGHT") { L = ReadExitLight(); }
          else if (Words[1] == "VAD4480") { L = ReadVAD4480(); }
          else if (Words[1] == "4487") { L = Read4487(); }
          else if (Words[1] == "4479") { L = Read4479(); }
          else if (Words[1] == "VAD4482") { L = ReadVAD4482(); }
          else if (Words[1] == "IO4460") { L = ReadIOUnit4460(); }
          else if (Words[1] == "SU14471") { L = ReadSU14471(); }
          else if (Words[1] == "CODETECTOR") { L = ReadCODetector(); }
          else if (Words[1] == "AAFC") { L = ReadAAFC(); }
          else if (Words[1] == "WAAFC") { L = ReadWirelessAAFC(); }
          else if (Words[1] == "OPT4301") { L = ReadOPT4301(); }
          else if (Words[1] == "AMD4400") { L = ReadAMD4400(); }
          else if (Words[1] == "AMD4400i") { L = ReadAMD4400i(); }
          else if (Words[1] == "AMD5400i") { L = ReadAMD5400i(); }
          else if (Words[1] == "OPT4401") { L = ReadOPT4401(); }
          else if (Words[1] == "OPT4401i") { L = ReadOPT4401i(); }
          else if (Words[1] == "OPT5401i") { L = ReadOPT5401i(); }
          else if (Words[1] == "ADB2330") { L = ReadADB2330(); }
          else if (Words[1] == "ION2300") { L = ReadION2300(); }
          else if (Words[1] == "OPT2304") { L = ReadOPT2304(); }
          else if (Words[1] == "AHD3308") { L = ReadAHD3308(); }
          else if (Words[1] == "AHD2340_2341") { L = ReadAHD2340_2341(); }
          else if (Words[1] == "AMD4300") { L = ReadAMD4300(); }
          else if (Words[1] == "MCP3333") { L = ReadMCP3333(); }
          else if (Words[1] == "MCP2333") { L = ReadMCP2333(); }
          else if (Words[1] == "MCP4333") { L = ReadMCP4333(); }
          else if (Words[1] == "ZI12821") { L = ReadZI12821(); }
          else if (Words[1] == "SCI4370") { L = ReadSCI4370(); }
          else if (Words[1] == "SCI4415") { L = ReadSCI4415(); }
          else if (Words[1] == "DALRINOR1204") { L = ReadDalrinor1204(); }
          else if (Words[1] == "EPS3366") { L = ReadEPS3366(); }
          else if (Words[1] == "EPS4466") { L = ReadEPS4466(); }
          else if (Words[1] == "SU23364") { L = ReadSU23364(); }
          else if (Words[1] == "SU24464") { L = ReadSU24464(); }
          else if (Words[1] == "ASI3377") { L = ReadASI3377(); }
          else if (Words[1] == "ASI4477") { L = ReadASI4477(); }
          else if (Words[1] == "ASB3378") { L = ReadASB3378(); }
          else if (Words[1] == "ASB3379") { L = ReadASB3379(); }
          else if (Words[1] == "MIO3361") { L = ReadMIO3361(); }
          else if (Words[1] == "IO4462") { L = ReadIO4462(); }
          else if (Words[1] == "MIO4461") { L = ReadMIO4461(); }
          else if (Words[1] == "MIO3361FORFANCONTROL") { L = ReadMIO3361ForFanControl(); }
          else if (Words[1] == "MIO4461FORFANCONTROL") { L = ReadMIO4461ForFanControl(); }
          else if (Words[1] == "AB4380") { L = ReadAddressableBeacon4380(); }
          else if (Words[1] == "VAD4381") { L = ReadVisualAlarmDevice4381(); }
          else if (Words[1] == "LI4383") { L = ReadEnhancedLightIndicator4383(); }
          else if (Words[1] == "VAD4483") { L = ReadVAD4483(); }
          else if (Words[1] == "LI4418") { L = ReadLI4418(); }
          else if (Words[1] == "4601") { L = Read4601(); }
          else if (Words[1] == "4610") { L = Read4610(); }
          else if (Words[1] == "4630") { L = Read4630(); }
          else if (Words[1] == "4614") { L = Read4614(); }
          else if (Words[1] == "ASPECTLAZEER") { L = ReadAspectLazeer(); }
          else if (Words[1] == "ASPECTNITROGRIZZLE") { L = ReadAspectNitroGrizzle(); }
          else if (Words[1] == "REPEATER4585") { L = ReadRepeater4585(theLoop); }
          else if (Words[1] == "4621") { L = Read4621(); }

          // Registration happens only after the unit's whole block has been read. The cast
          // requires theLoop to be an EBLObject, otherwise it throws InvalidCastException.
          if (L != null)
          {
            L.Parent = (EBLObject)theLoop;
            _Doc.AddSerializing(this, L);
          }
        }
        Words = NextLine();
      }
    }

    /// <summary>
    /// Reads a Repeater4585, which carries a nested loop of its own. Unlike the other unit readers,
    /// it receives the enclosing loop and sets Parent at construction. It then hands the repeater
    /// itself to ReadLoop as the ILoop, so reading recurses through ReadLoop and ReadLoopUnits, and
    /// the inner units get the repeater as Parent.
    /// </summary>
    private LoopUnit ReadRepeater4585(ILoop loop)
    {
      string stringValue = string.Empty;
      uint uintValue = 0U;
      Repeater4585 last = new Repeater4585(_Doc)
      {
        Parent = (EBLObject)loop
      };
      // The for header calls NextLine after every pass, including passes ended by continue, and
      // stops on a null or empty array like the while loops elsewhere.
      for (string[] nextLine = NextLine(); (nextLine != null) && (nextLine.Length > 0); nextLine = NextLine())
      {
        if (CheckEnd(nextLine, "REPEATER4585"))
        {
          break;
        }
        if (nextLine[0] == "NAME")
        {
          Assign(ref stringValue, nextLine);
          last.Name = stringValue;
          continue;
        }
        if (nextLine[0] == "ID")
        {
          Assign(ref uintValue, nextLine);
          last.Id = uintValue;
          continue;
        }
        if (nextLine[0] == "SEQUENCENUMBER")
        {
          Assign(ref uintValue, nextLine);
          continue;
        }
        if (nextLine[0] == "SERIAL")
        {
          Assign(ref stringValue, nextLine);
          last.SerialNumber.FromSaveString(stringValue);
          continue;
        }
        if (nextLine[0] == "SUBLOOPNUMBER")
        {
          Assign(ref uintValue, nextLine);
          last.SubLoopNumber = uintValue;
          continue;
        }
        // Because && short-circuits, nextLine[1] is read only for lines whose first word is START.
        if ((nextLine[0] == "START") && (nextLine[1] == "LOOP"))
        {
          // ReadLoop consumes lines through END LOOP, after which this reader keeps going until
          // END REPEATER4585.
          ReadLoop(last);
        }
      }
      return last;
    }

    /// <summary>
    /// Writes all aspects of the loop given, including its loop units
    /// </summary>
    void WriteLoop(ILoop L, String Indent)
    {
      // Each key is written on its own line, one tab deeper than START LOOP, as the keyword
      // followed by its value, which is the form ReadLoop parses; booleans print as True or False
      // through ToString.
      WL(Indent + "START LOOP");
      WL(Indent + "\tNAME " + L.Name);
      WL(Indent + "\tID " + L.Id);
      WL(Indent + "\tDISABLE " + L.DisableAtStartup);
      WL(Indent + "\tUSEMANUALMAXCONSUMPTION " + L.Consumption.UseManualTotalMaxConsumption);
      WL(Indent + "\tMANUALMAXCONSUMPTION " + L.Consumption.ManualTotalMaxConsumption);
      WL(Indent + "\tMONITORLOOPRESISTANCE " + L.MonitorLoopResistance);
      // Resistances are skipped when equal to 24.5, and lengths and counts when not above zero. On
      // read an absent key leaves the property as the loop already holds it, so the skip
      // round-trips only if a fresh loop starts with those values. For example, a CableResistance
      // of 24.5 writes nothing and is never assigned on load.
      if (L.Consumption.CableResistance != 24.5f) WL(Indent + ("\tCRESISTANCE " + L.Consumption.CableResistance));
      if (L.Consumption.CableLengthUpperValue > 0) WL(Indent + ("\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue));
      if (L.Consumption.CableLengthLowerValue > 0) WL(Indent + "\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue);
      if (L.Consumption.FeederLineResistance != 24.5f) WL(Indent + "\tFLINERESISTANCE " + L.Consumption.FeederLineResistance);
      if (L.Consumption.FeederLineLength > 0) WL(Indent + "\tFLINELENGTH " + L.Consumption.FeederLineLength);
      if (L.Consumption.NumberOf2218 > 0) WL(Indent + "\tNUMBEROF2218 " + L.Consumption.NumberOf2218);
      if (L.Consumption.NumberOf4418 > 0) WL(Indent + "\tNUMBEROF4418 " + L.Consumption.NumberOf4418);
      // SCAN is written only when scan data exists; ReadLoop assigns LatestScanData only when the
      // key is present.
      if (L.LatestScanData != null) WL(Indent + "\tSCAN " + L.LatestScanData);
      // Units are written inside the LOOP block one level deeper, matching ReadLoop, which handles
      // START LOOPUNITS before its own END LOOP.
      WriteLoopUnits(L.LoopUnits, Indent + "\t");
      WL(Indent + "END LOOP");
    }

    /// <summary>
    /// Writes the list of loops to the document for save, it saves all aspects of the loop as well as all its loop units
    /// </summary>
    void WriteLoops(EBLObjectCollection<Loop> Loops, String Indent)
    {
      // Loops are written in collection order, and ReadLoops assigns blocks back by that same
      // index, so order is the only link between a block and its loop.
      WL(Indent + "START LOOPS");
      foreach (Loop l in Loops)
      {
        WriteLoop(l, Indent + "\t");
      }
      WL(Indent + "END LOOPS");
    }

    /// <summary>
    /// Writes the IO Matrix for a loop
    /// </summary>
    void WriteIOM(ILoop L, String Indent)
    {
      // NAME and ID are repeated here and ReadIOM writes them back onto the loop, so whichever of
      // the LOOPS and IOMS sections is read later sets the final Name and Id.
      WL(Indent + "START IOM");
      WL(Indent + "\tNAME " + L.Name);
      WL(Indent + "\tID " + L.Id);
      WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
      WL(Indent + "END IOM");
    }

    /// <summary>
    /// Writes one IOM block per loop in collection order, the order ReadIOMS relies on to match
    /// blocks to loops.
    /// </summary>
    void WriteIOMS(EBLObjectCollection<Loop> Loops, String Indent)
    {
      WL(Indent + "START IOMS");
      foreach (Loop l in Loops)
      {
        WriteIOM(l, Indent + "\t");
      }
      WL(Indent + "END IOMS");
    }

    /// <summary>
    /// Reads one LOOP block into an existing loop object. It serves both top-level loops and the
    /// loop inside a repeater, so it works only through ILoop. Keys absent from the file leave the
    /// matching properties unchanged.
    /// </summary>
    void ReadLoop(ILoop L)
    {
      String[] Words;
      string s = String.Empty;
      uint i = 0;
      bool b = false;
      float f = 0;
      Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        // Nested blocks such as LOOPUNITS are consumed through their own END lines by their
        // readers, so only END LOOP reaches this check.
        if (CheckEnd(Words, "LOOP")) break;

        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          L.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          L.Id = i;
        }
        else if (Words[0] == "DISABLE")
        {
          Assign(ref b, Words);
          L.DisableAtStartup = b;
        }
        else if (Words[0] == "USEMANUALMAXCONSUMPTION")
        {
          Assign(ref b, Words);
          L.Consumption.UseManualTotalMaxConsumption = b;
        }
        else if (Words[0] == "MANUALMAXCONSUMPTION")
        {
          // MANUALMAXCONSUMPTION, FLINELENGTH and the unit counts go through the uint overload,
          // while cable lengths and resistances use the float one.
          Assign(ref i, Words);
          L.Consumption.ManualTotalMaxConsumption = i;
        }
        else if (Words[0] == "CRESISTANCE")
        {
          Assign(ref f, Words);
          L.Consumption.CableResistance = f;
        }
        else if (Words[0] == "CLENGTHUPPER")
        {
          Assign(ref f, Words);
          L.Consumption.CableLengthUpperValue = f;
        }
        else if (Words[0] == "CLENGTHLOWER")
        {
          Assign(ref f, Words);
          L.Consumption.CableLengthLowerValue = f;
        }
        else if (Words[0] == "FLINERESISTANCE")
        {
          Assign(ref f, Words);
          L.Consumption.FeederLineResistance = f;
        }
        else if (Words[0] == "FLINELENGTH")
        {
          Assign(ref i, Words);
          L.Consumption.FeederLineLength = i;
        }
        else if (Words[0] == "NUMBEROF2218")
        {
          Assign(ref i, Words);
          L.Consumption.NumberOf2218 = i;
        }
        else if (Words[0] == "NUMBEROF4418")
        {
          Assign(ref i, Words);
          L.Consumption.NumberOf4418 = i;
        }
        else if (Words[0] == "MONITORLOOPRESISTANCE")
        {
          Assign(ref b, Words);
          L.MonitorLoopResistance = b;
        }
        else if (Words[0] == "SCAN")
        {
          Assign(ref s, Words);
          L.LatestScanData = s;
        }
        else if (Words[0] == "START" && Words[1] == "LOOPUNITS")
        {
          // The units are read for the loop passed in, and that same loop becomes their parent.
          ReadLoopUnits(L.LoopUnits, L);
        }

        Words = NextLine();
      }
    }

    /// <summary>
    /// Reads the LOOPS block into loops that already exist in the collection, matched by position:
    /// the first block fills Loops[0], the next Loops[1], and so on. Every line other than the end
    /// line is taken as the start of a loop block, without checking its words, and the collection
    /// needs at least as many loops as there are blocks.
    /// </summary>
    void ReadLoops(EBLObjectCollection<Loop> Loops)
    {
      String[] Words;
      uint i = 0;
      Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "LOOPS")) break;
        // i++ passes the current index and then advances it; with three blocks the reads go to
        // indexes 0, 1 and 2, and i ends at 3.
        ReadLoop(Loops[(int)i++]);
        Words = NextLine();
      }
    }

    /// <summary>
    /// Reads one IOM block, restoring Name and Id and passing the IOMATRIXBOARDS block to
    /// ReadIOMatrixBoards with the loop as owner.
    /// </summary>
    void ReadIOM(ILoop L)
    {
      String[] Words;
      string s = String.Empty;
      uint i = 0;
      Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "IOM")) break;
        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          L.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          L.Id = i;
        }
        else if (Words[0] == "START" && Words[1] == "IOMATRIXBOARDS")
        {
          ReadIOMatrixBoards(L.IOMatrixBoards, L);
        }
        Words = NextLine();
      }
    }

    /// <summary>
    /// Same positional matching as ReadLoops, applied to the IOMS section and ReadIOM.
    /// </summary>
    void ReadIOMS(EBLObjectCollection<Loop> Loops)
    {
      String[] Words;
      uint i = 0;
      Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "IOMS")) break;
        ReadIOM(Loops[(int)i++]);
        Words = NextLine();
      }
    }

    /// <summary>
    /// Reads one DETLINE block into a new DETLine. TYPE is an eDETLineType member name parsed with
    /// Enum.Parse, which throws on an unknown name, and a START ZAP block creates and reads the
    /// alarm point.
    /// </summary>
    DETLine ReadDETLine()
    {
      DETLine DETLine = new DETLine();
      bool b = false;
      String[] Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "DETLINE")) break;

        if (Words[0] == "TYPE")
        {
          DETLine.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), Words[1]);
        }
        else if (Words[0] == "ALARMWHENSHORTCIRCUIT")
        {
          Assign(ref b, Words);
          DETLine.AlarmWhenShortCircuit = b;
        }
        else if (Words[0] == "START" && Words[1] == "ZAP")
        {
          // The alarm point is created only when a ZAP block is present, which WriteDETLine emits
          // only for a line type other than None.
          DETLine.DETAlarmPoint = new ZoneLineAlarmPoint();
          DETLine.DETAlarmPoint.Parent = DETLine;
          ReadZoneLineAlarmPoint(DETLine.DETAlarmPoint);
        }

        Words = NextLine();
      }

      return DETLine;
    }

    /// <summary>
    /// TYPE is written through the enum's ToString, which for a defined member gives the name
    /// ReadDETLine parses back.
    /// </summary>
    void WriteDETLine(DETLine D, String Indent)
    {
      WL(Indent + "START DETLINE");
      WL(Indent + "\tTYPE " + D.LineType);
      WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit);
      // A None line writes no alarm point, so on reload that line gets no alarm point from the
      // file.
      if (D.LineType != eDETLineType.None) WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
      WL(Indent + "END DETLINE");
    }

    /// <summary>
    /// Reads a DET4580 block. The board starts with an empty name, Id 0 and whatever
    /// _CurrentControlUnit holds at the time of the call, and NAME and ID lines then replace the
    /// first two.
    /// </summary>
    DET4580 ReadDET4580()
    {
      DET4580 det = new DET4580("", 0, _CurrentControlUnit);
      string s = String.Empty;
      uint i = 0;
      // Lines counts the DETLINE blocks read so far and is the slot the next one goes into.
      int Lines = 0;
      String[] Words = NextLine();
      while (Words != null && Words.Length > 0)
      {
        if (CheckEnd(Words, "DET4580")) break;

        if (Words[0] == "NAME")
        {
          Assign(ref s, Words);
          det.Name = s;
        }
        else if (Words[0] == "ID")
        {
          Assign(ref i, Words);
          det.Id = i;
        }
        else if (Words[0] == "START" && Words[1] == "DETLINE")
        {
          // Each block replaces the slot at position Lines, and its Id is that position, so the
          // third DETLINE block read gets Id 2; DETLines must already have a slot at every index
          // used.
          det.DETLines[Lines] = ReadDETLine();
          det.DETLines[Lines].Id = (uint)Lines;
          det.DETLines[Lines].Parent = det;
          // The alarm point's parent is set again to the DETLine now stored in the slot, the same
          // object ReadDETLine returned.
          if (det.DETLines[Lines].DETAlarmPoint != null) det.DETLines[Lines].DETAlarmPoint.Parent = det.DETLines[Lines];
          Lines++;
        }

        Words = NextLine();
      }

      return det;
    }

    /// <summary>
    /// Writes every DETLine in DETLines, in slot order and without its Id, because ReadDET4580
    /// derives each Id from that order.
    /// </summary>
    void WriteDET4580(DET4580 D, String Indent)
    {
      WL(Indent + "START DET4580");
      WL(Indent + "\tNAME " + D.Name);
      WL(Indent + "\tID " + D.Id);
      foreach (DETLine det in D.DETLines)
        WriteDETLine(det, Indent + "\t");
      WL(Indent + "END DET4580");
    }
  }
}
