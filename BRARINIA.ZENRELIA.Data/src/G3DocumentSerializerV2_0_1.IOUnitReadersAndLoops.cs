/*
 * Reads and writes the loop sections of a line-based text document. Each reader pulls token arrays
 * from NextLine, matches the first token against known keys, stores parsed values on a unit or
 * loop, and stops at its END line (checked by CheckEnd), at a null line or at an empty token
 * array. A nested START line hands control to a sub-reader, and the calling loop then continues
 * with whatever line follows the point where that sub-reader stopped. ReadLoops and ReadIOMS walk
 * an existing Loop collection by position, ReadLoop reaches ReadLoopUnits, and ReadLoopUnits picks
 * a per-unit reader from the second token of each START line. The writers emit the START/END
 * layout these readers parse, adding one tab of indent per level.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System;

#pragma warning disable 219

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_0_1 : IDocumentSerializer
  {
    /// <summary>
    /// Builds a new ASB3379 from the lines after its START line up to END ASB3379. NAME and ID pass
    /// through Assign into locals before being stored on the unit. The three sound-type keys parse
    /// their second token by enum member name with Enum.Parse, which is case-sensitive here and
    /// throws ArgumentException for a name that is not in eSoundType.
    /// </summary>
    private LoopUnit ReadASB3379()
    {
      string name = string.Empty;
      uint id = 0;
      bool flag = false;
      ASB3379 asb = new ASB3379();
      // Each pass reads one line. Keys that match no branch fall through and are ignored. Values
      // are applied as they are read, so a repeated key overrides an earlier one.
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "ASB3379"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)asb).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)asb).Id = id;
        }
        else if (array[0] == "HIGHPRIORITYSOUNDTYPE")
        {
          ((SounderOrSiren)(object)asb).HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), array[1]);
        }
        else if (array[0] == "LOWPRIORITYSOUNDTYPE")
        {
          ((SounderOrSiren)(object)asb).LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), array[1]);
        }
        else if (array[0] == "MEDPRIORITYSOUNDTYPE")
        {
          ((SounderOrSiren)(object)asb).MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), array[1]);
        }
        else if (array[0] == "START")
        {
          // A START line must carry a section name as its second token. Only OUTPUTS has a
          // sub-reader here. Lines inside any other START section are not consumed by a
          // sub-reader, so they come back through this loop and are matched or ignored key by key.
          if (array[1] == "OUTPUTS")
          {
            // ReadOutputs fills the unit's own output collection. The next NextLine call in this
            // loop returns the line after the one where ReadOutputs stopped.
            ReadOutputs(((LoopUnit)(object)asb).GetOutputs());
          }
        }
        else if (array[0] == "HIGHSOUND")
        {
          Assign(ref flag, array);
          // HIGHSOUND is the only key that uses flag, so the local never carries a value from
          // another key.
          asb.HighSoundOutput = flag;
        }
      }
      // The unit is returned even if input ran out before END ASB3379, holding whatever fields
      // were read up to that point.
      return (LoopUnit)(object)asb;
    }

    /// <summary>
    /// Uses the same line loop as ReadASB3379, closed by END MIO3361, and adds two short-circuit
    /// alarm flags plus both OUTPUTS and INPUTS sections.
    /// </summary>
    private LoopUnit ReadMIO3361()
    {
      string name = string.Empty;
      uint id = 0;
      bool flag = false;
      MIO3361 mIO = new MIO3361();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "MIO3361"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)mIO).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)mIO).Id = id;
        }
        else if (array[0] == "ALARMWHENSHORTCIRCUIT1")
        {
          Assign(ref flag, array);
          // ALARMWHENSHORTCIRCUIT1 and ALARMWHENSHORTCIRCUIT2 map to indices 0 and 1.
          // AlarmAtShortCircuit must already hold at least two entries, or these stores fail.
          mIO.AlarmAtShortCircuit[0] = flag;
        }
        else if (array[0] == "ALARMWHENSHORTCIRCUIT2")
        {
          Assign(ref flag, array);
          mIO.AlarmAtShortCircuit[1] = flag;
        }
        else if (array[0] == "START")
        {
          if (array[1] == "OUTPUTS")
          {
            ReadOutputs(((LoopUnit)(object)mIO).GetOutputs());
          }
          else if (array[1] == "INPUTS")
          {
            // Every ReadInputs call in this file passes false as the second argument.
            ReadInputs(((LoopUnit)(object)mIO).GetInputs(), false);
          }
        }
      }
      return (LoopUnit)(object)mIO;
    }

    /// <summary>
    /// Reads an exit light up to END EXITLIGHT. Only NAME, ID and the OUTPUTS and INPUTS sections
    /// are recognised.
    /// </summary>
    private LoopUnit ReadExitLight()
    {
      string name = string.Empty;
      uint id = 0u;
      ExitLight unit = new ExitLight();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "EXITLIGHT"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START")
        {
          if (array[1] == "OUTPUTS")
          {
            ReadOutputs(((LoopUnit)(object)unit).GetOutputs());
          }
          else if (array[1] == "INPUTS")
          {
            ReadInputs(((LoopUnit)(object)unit).GetInputs(), false);
          }
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a fan-control variant up to END MIO3361FORFANCONTROL. Its flags and numbers are set
    /// directly from keys. Outputs are read, but the INPUTS section is skipped line by line instead
    /// of being parsed.
    /// </summary>
    private LoopUnit ReadMIO3361ForFanControl()
    {
      string name = string.Empty;
      bool flag = false;
      // number is shared by ID, FANCONTROL and FAULTDETECTIONTIME, and flag is shared by five
      // keys. Each branch stores the local right after its own Assign call.
      uint number = 0u;
      MIO3361ForFanControl unit = new MIO3361ForFanControl();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "MIO3361FORFANCONTROL"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref number, array);
          ((EBLObject)(object)unit).Id = number;
        }
        else if (array[0] == "SUPERVISED")
        {
          Assign(ref flag, array);
          unit.InputSupervised = flag;
        }
        else if (array[0] == "FANCONTROL")
        {
          Assign(ref number, array);
          // The narrowing to ushort has no range check. In an unchecked context it keeps the low
          // 16 bits, so 70000 is stored as 4464 (70000 − 65536).
          unit.FanControlSystemGlobalId = (ushort)number;
        }
        else if (array[0] == "LATCHOUTPUT")
        {
          Assign(ref flag, array);
          unit.OutputLatched = flag;
        }
        else if (array[0] == "LATCHOUTPUTSTOPRELAY")
        {
          Assign(ref flag, array);
          unit.OutputStopRelayLatched = flag;
        }
        else if (array[0] == "ENHANCED")
        {
          Assign(ref flag, array);
          unit.EnhancedFanControl = flag;
        }
        else if (array[0] == "FAULTDETECTIONTIME")
        {
          Assign(ref number, array);
          unit.FaultDetectionTime = number;
        }
        else if (array[0] == "ACTIVATION")
        {
          Assign(ref flag, array);
          unit.Activation = flag;
        }
        else if (array[0] == "START")
        {
          if (array[1] == "OUTPUTS")
          {
            ReadOutputs(((LoopUnit)(object)unit).GetOutputs());
          }
          else if (array[1] == "INPUTS")
          {
            // The test starts with the START INPUTS line itself. Lines are then discarded until
            // the END INPUTS line, and the outer for loop's NextLine moves past that line. The
            // unit's inputs are left as the constructor made them.
            while (!CheckEnd(array, "INPUTS"))
            {
              array = NextLine();
            }
          }
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads an AB4380 block with NAME, ID and OUTPUTS only. Because &amp;&amp; short-circuits,
    /// array[1] is read only on START lines.
    /// </summary>
    private LoopUnit ReadAddressableBeacon4380()
    {
      string name = string.Empty;
      uint id = 0u;
      AddressableBeacon4380 unit = new AddressableBeacon4380();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "AB4380"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START" && array[1] == "OUTPUTS")
        {
          // Any START section other than OUTPUTS is not consumed here, so its lines pass through
          // this loop.
          ReadOutputs(((LoopUnit)(object)unit).GetOutputs());
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Same shape as the AB4380 reader, closed by END LI4383, with only NAME, ID and OUTPUTS
    /// recognised.
    /// </summary>
    private LoopUnit ReadEnhancedLightIndicator4383()
    {
      string name = string.Empty;
      uint id = 0u;
      EnhancedLightIndicator4383 unit = new EnhancedLightIndicator4383();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "LI4383"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START" && array[1] == "OUTPUTS")
        {
          ReadOutputs(((LoopUnit)(object)unit).GetOutputs());
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9901 block: NAME, ID and an OUTPUTS section.
    /// </summary>
    private LoopUnit Read9901()
    {
      string name = string.Empty;
      uint id = 0u;
      TwoOutputs9901 unit = new TwoOutputs9901();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9901"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START" && array[1] == "OUTPUTS")
        {
          ReadOutputs(((LoopUnit)(object)unit).GetOutputs());
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9902 block: NAME, ID and an INPUTS section, and no outputs.
    /// </summary>
    private LoopUnit Read9902()
    {
      string name = string.Empty;
      uint id = 0u;
      TwoInputs9902 unit = new TwoInputs9902();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9902"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START" && array[1] == "INPUTS")
        {
          ReadInputs(((LoopUnit)(object)unit).GetInputs(), false);
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9903 block whose only section is ALARMPOINTS.
    /// </summary>
    private LoopUnit Read9903()
    {
      string name = string.Empty;
      uint id = 0u;
      ZoneInterface9903 unit = new ZoneInterface9903();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9903"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START" && array[1] == "ALARMPOINTS")
        {
          ReadAlarmPoints(((LoopUnit)(object)unit).GetAlarmPoints());
          // After ReadAlarmPoints returns, every alarm point now in the unit's collection gets
          // this unit as its Parent. Points that were already in the collection before reading are
          // relinked too.
          foreach (AlarmPoint alarmPoint in ((LoopUnit)(object)unit).GetAlarmPoints())
          {
            ((EBLObject)(object)alarmPoint).Parent = (EBLObject)(object)unit;
          }
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9904 block with both an OUTPUTS and an INPUTS section, each handed to its own
    /// sub-reader.
    /// </summary>
    private LoopUnit Read9904()
    {
      string name = string.Empty;
      uint id = 0u;
      TwoOutputsTwoInputs9904 unit = new TwoOutputsTwoInputs9904();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9904"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START")
        {
          if (array[1] == "OUTPUTS")
          {
            ReadOutputs(((LoopUnit)(object)unit).GetOutputs());
          }
          else if (array[1] == "INPUTS")
          {
            ReadInputs(((LoopUnit)(object)unit).GetInputs(), false);
          }
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9905 block. The USED0 to USED3 flags decide which of the unit's zone line alarm
    /// points survive the ZONELINEALARMPOINTS section, so the file order of these keys matters.
    /// </summary>
    private LoopUnit Read9905()
    {
      string name = string.Empty;
      uint id = 0u;
      bool flag = false;
      ZoneInterfaceFor4Zones9905 unit = new ZoneInterfaceFor4Zones9905();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9905"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "USED0")
        {
          Assign(ref flag, array);
          // USEDn writes ZoneIsUsed[n]. A flag affects pruning only if it comes before the START
          // ZONELINEALARMPOINTS line, because the pruning step reads the flags as they stand at
          // that moment.
          unit.ZoneIsUsed[0] = flag;
        }
        else if (array[0] == "USED1")
        {
          Assign(ref flag, array);
          unit.ZoneIsUsed[1] = flag;
        }
        else if (array[0] == "USED2")
        {
          Assign(ref flag, array);
          unit.ZoneIsUsed[2] = flag;
        }
        else if (array[0] == "USED3")
        {
          Assign(ref flag, array);
          unit.ZoneIsUsed[3] = flag;
        }
        else if (array[0] == "START" && array[1] == "ZONELINEALARMPOINTS")
        {
          // Fresh points, each already parented to the unit, replace whatever the array held.
          // ReadZoneLineAlarmPoints therefore fills new objects, and a second ZONELINEALARMPOINTS
          // section would start again from blank points.
          for (int i = 0; i < unit.ZoneLineAlarmPoints.Length; i++)
          {
            unit.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint
            {
              Parent = (EBLObject)(object)unit
            };
          }
          // Reads data into every slot, including the slots for zones that will be dropped next.
          ReadZoneLineAlarmPoints(unit.ZoneLineAlarmPoints);
          // Slots whose zone is unused are set to null. For example, USED0 True, USED1 False,
          // USED2 True, USED3 False keeps the points at indices 0 and 2 and nulls 1 and 3.
          // ZoneIsUsed must be at least as long as ZoneLineAlarmPoints for this indexing to hold.
          for (int i = 0; i < unit.ZoneLineAlarmPoints.Length; i++)
          {
            if (!unit.ZoneIsUsed[i])
            {
              unit.ZoneLineAlarmPoints[i] = null;
            }
          }
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9906 block: NAME, ID and an OUTPUTS section.
    /// </summary>
    private LoopUnit Read9906()
    {
      string name = string.Empty;
      uint id = 0u;
      AlarmDeviceUnit9906 unit = new AlarmDeviceUnit9906();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9906"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START" && array[1] == "OUTPUTS")
        {
          ReadOutputs(((LoopUnit)(object)unit).GetOutputs());
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9907 block. Only NAME and ID are recognised, and no START section is handed to a
    /// sub-reader.
    /// </summary>
    private LoopUnit Read9907()
    {
      string name = string.Empty;
      uint id = 0u;
      IsolatorForPowerSupply9907 unit = new IsolatorForPowerSupply9907();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9907"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9909 block with an ALARMPOINTS section and an ALGORITHMDATALIST section, in either
    /// order.
    /// </summary>
    private LoopUnit Read9909()
    {
      string name = string.Empty;
      uint id = 0u;
      OpticalSmokeDetector9909 unit = new OpticalSmokeDetector9909();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9909"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START")
        {
          if (array[1] == "ALARMPOINTS")
          {
            ReadAlarmPoints(((LoopUnit)(object)unit).GetAlarmPoints());
            // Same parent relinking as in Read9903: every point in the collection, not only the
            // newly read ones, is parented to this unit.
            foreach (AlarmPoint alarmPoint in ((LoopUnit)(object)unit).GetAlarmPoints())
            {
              ((EBLObject)(object)alarmPoint).Parent = (EBLObject)(object)unit;
            }
          }
          else if (array[1] == "ALGORITHMDATALIST")
          {
            // The unit's AlgorithmData becomes the single element of a new one-element array, with
            // 0 and 21 as the other two arguments. Read9910 passes 1 and 22 with its heat data.
            ReadAlgorithmDataList(new AlgorithmData[1] { unit.AlgorithmData }, 0u, 21u);
          }
        }
      }
      return (LoopUnit)(object)unit;
    }

    private LoopUnit Read9910()
    {
      string name = string.Empty;
      uint id = 0u;
      // Reads a 9910 block with the same two sections as Read9909. Its algorithm data goes to
      // HeatAlgorithmData.
      AHD9910 unit = new AHD9910();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9910"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START")
        {
          if (array[1] == "ALARMPOINTS")
          {
            ReadAlarmPoints(((LoopUnit)(object)unit).GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in ((LoopUnit)(object)unit).GetAlarmPoints())
            {
              ((EBLObject)(object)alarmPoint).Parent = (EBLObject)(object)unit;
            }
          }
          else if (array[1] == "ALGORITHMDATALIST")
          {
            // The unit's HeatAlgorithmData is passed as the single element of a new one-element
            // array, with 1 and 22 as the other arguments.
            ReadAlgorithmDataList(new AlgorithmData[1] { unit.HeatAlgorithmData }, 1u, 22u);
          }
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9911 block whose only section is ALARMPOINTS. Its points are relinked to the unit
    /// after reading, as in Read9903.
    /// </summary>
    private LoopUnit Read9911()
    {
      string name = string.Empty;
      uint id = 0u;
      MCP9911 unit = new MCP9911();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9911"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START" && array[1] == "ALARMPOINTS")
        {
          ReadAlarmPoints(((LoopUnit)(object)unit).GetAlarmPoints());
          foreach (AlarmPoint alarmPoint in ((LoopUnit)(object)unit).GetAlarmPoints())
          {
            ((EBLObject)(object)alarmPoint).Parent = (EBLObject)(object)unit;
          }
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9912 block: NAME, ID and an OUTPUTS section.
    /// </summary>
    private LoopUnit Read9912()
    {
      string name = string.Empty;
      uint id = 0u;
      FourOutputs9912 unit = new FourOutputs9912();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9912"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START" && array[1] == "OUTPUTS")
        {
          ReadOutputs(((LoopUnit)(object)unit).GetOutputs());
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9913 block: NAME, ID and an INPUTS section.
    /// </summary>
    private LoopUnit Read9913()
    {
      string name = string.Empty;
      uint id = 0u;
      EightInputs9913 unit = new EightInputs9913();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9913"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START" && array[1] == "INPUTS")
        {
          ReadInputs(((LoopUnit)(object)unit).GetInputs(), false);
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads a 9915 block with both OUTPUTS and INPUTS sections, laid out like the 9904 reader.
    /// </summary>
    private LoopUnit Read9915()
    {
      string name = string.Empty;
      uint id = 0u;
      TwoOutputsTwoInputs9915 unit = new TwoOutputsTwoInputs9915();
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "9915"); array = NextLine())
      {
        if (array[0] == "NAME")
        {
          Assign(ref name, array);
          ((EBLObject)(object)unit).Name = name;
        }
        else if (array[0] == "ID")
        {
          Assign(ref id, array);
          ((EBLObject)(object)unit).Id = id;
        }
        else if (array[0] == "START")
        {
          if (array[1] == "OUTPUTS")
          {
            ReadOutputs(((LoopUnit)(object)unit).GetOutputs());
          }
          else if (array[1] == "INPUTS")
          {
            ReadInputs(((LoopUnit)(object)unit).GetInputs(), false);
          }
        }
      }
      return (LoopUnit)(object)unit;
    }

    /// <summary>
    /// Reads the body of a LOOPUNITS section up to END LOOPUNITS. For each START line with a known
    /// unit type it builds one unit through its reader, parents it to the loop and registers it
    /// with the document.
    /// </summary>
    private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, Loop theLoop)
    {
      for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "LOOPUNITS"); array = NextLine())
      {
        // Only START lines select a reader. Any other line at this level is skipped.
        if (array[0] != "START")
        {
          continue;
        }
        // Reset for each START line, so an unrecognised type leaves it null and nothing is
        // registered.
        LoopUnit loopUnit = null;
        // The second token must match a type name exactly. An unknown type has no reader, so its
        // body lines come back through this loop, where non-START lines are skipped and nested
        // START lines are checked against the type names.
        if (array[1] == "EXITLIGHT")
        {
          loopUnit = ReadExitLight();
        }
        else if (array[1] == "AAFC")
        {
          loopUnit = ReadAAFC();
        }
        else if (array[1] == "OPT4301")
        {
          loopUnit = ReadOPT4301();
        }
        else if (array[1] == "AMD4400")
        {
          loopUnit = ReadAMD4400();
        }
        else if (array[1] == "OPT4401")
        {
          loopUnit = ReadOPT4401();
        }
        else if (array[1] == "ADB2330")
        {
          loopUnit = ReadADB2330();
        }
        else if (array[1] == "ION2300")
        {
          loopUnit = ReadION2300();
        }
        else if (array[1] == "OPT2304")
        {
          loopUnit = ReadOPT2304();
        }
        else if (array[1] == "AHD3308")
        {
          loopUnit = ReadAHD3308();
        }
        else if (array[1] == "AHD2340_2341")
        {
          loopUnit = ReadAHD2340_2341();
        }
        else if (array[1] == "AMD4300")
        {
          loopUnit = ReadAMD4300();
        }
        else if (array[1] == "MCP3333")
        {
          loopUnit = ReadMCP3333();
        }
        else if (array[1] == "MCP2333")
        {
          loopUnit = ReadMCP2333();
        }
        else if (array[1] == "MCP4333")
        {
          loopUnit = ReadMCP4333();
        }
        else if (array[1] == "ZI12821")
        {
          loopUnit = ReadZI12821();
        }
        else if (array[1] == "SCI4370")
        {
          loopUnit = ReadSCI4370();
        }
        else if (array[1] == "EPS3366")
        {
          loopUnit = ReadEPS3366();
        }
        else if (array[1] == "SU23364")
        {
          loopUnit = ReadSU23364();
        }
        else if (array[1] == "ASI3377")
        {
          loopUnit = ReadASI3377();
        }
        else if (array[1] == "ASI4477")
        {
          loopUnit = ReadASI4477();
        }
        else if (array[1] == "ASB3378")
        {
          loopUnit = ReadASB3378();
        }
        else if (array[1] == "ASB3379")
        {
          loopUnit = ReadASB3379();
        }
        else if (array[1] == "MIO3361")
        {
          loopUnit = ReadMIO3361();
        }
        else if (array[1] == "MIO3361FORFANCONTROL")
        {
          loopUnit = ReadMIO3361ForFanControl();
        }
        else if (array[1] == "AB4380")
        {
          loopUnit = ReadAddressableBeacon4380();
        }
        else if (array[1] == "LI4383")
        {
          loopUnit = ReadEnhancedLightIndicator4383();
        }
        else if (array[1] == "9901")
        {
          loopUnit = Read9901();
        }
        else if (array[1] == "9902")
        {
          loopUnit = Read9902();
        }
        else if (array[1] == "9903")
        {
          loopUnit = Read9903();
        }
        else if (array[1] == "9904")
        {
          loopUnit = Read9904();
        }
        else if (array[1] == "9905")
        {
          loopUnit = Read9905();
        }
        else if (array[1] == "9906")
        {
          loopUnit = Read9906();
        }
        else if (array[1] == "9907")
        {
          loopUnit = Read9907();
        }
        else if (array[1] == "9909")
        {
          loopUnit = Read9909();
        }
        else if (array[1] == "9910")
        {
          loopUnit = Read9910();
        }
        else if (array[1] == "9911")
        {
          loopUnit = Read9911();
        }
        else if (array[1] == "9912")
        {
          loopUnit = Read9912();
        }
        else if (array[1] == "9913")
        {
          loopUnit = Read9913();
        }
        else if (array[1] == "9915")
        {
          loopUnit = Read9915();
        }
        else if (array[1] == "4601")
        {
          loopUnit = Read4601();
        }
        else if (array[1] == "4610")
        {
          loopUnit = Read4610();
        }
        else if (array[1] == "ASPECTLAZEER")
        {
          loopUnit = ReadAspectLazeer();
        }
        else if (array[1] == "ASPECTNITROGRIZZLE")
        {
          loopUnit = ReadAspectNitroGrizzle();
        }
        // A unit returned by a reader is registered even if that reader ran out of input before
        // its own END line.
        if (loopUnit != null)
        {
          ((EBLObject)(object)loopUnit).Parent = (EBLObject)(object)theLoop;
          // The unit's Parent is set before the unit is passed to the document's AddSerializing,
          // with this serializer as the first argument.
          _Doc.AddSerializing((object)this, (EBLObject)(object)loopUnit);
        }
      }
    }

    /// <summary>
    /// Writes one LOOP block in the key order ReadLoop accepts. With Indent set to one tab, this
    /// gives a tab plus START LOOP, then two tabs plus NAME, ID and DISABLE, then the units at two
    /// tabs, then a tab plus END LOOP.
    /// </summary>
    private void WriteLoop(Loop L, string Indent)
    {
      _SW.WriteLine(Indent + "START LOOP");
      _SW.WriteLine(Indent + "\tNAME " + ((EBLObject)(object)L).Name);
      _SW.WriteLine(Indent + "\tID " + ((EBLObject)(object)L).Id);
      // Concatenating the bool writes True or False, which ReadLoop reads back through Assign into
      // DisableAtStartup.
      _SW.WriteLine(Indent + "\tDISABLE " + L.DisableAtStartup);
      // The units are written one level deeper than the START LOOP line, the same depth as the
      // NAME, ID and DISABLE lines.
      WriteLoopUnits(L.LoopUnits, Indent + "\t");
      _SW.WriteLine(Indent + "END LOOP");
    }

    /// <summary>
    /// Writes every loop in collection order. ReadLoops depends on this order, because it maps the
    /// n-th LOOP block to Loops[n].
    /// </summary>
    private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
    {
      _SW.WriteLine(Indent + "START LOOPS");
      foreach (Loop loop in Loops)
      {
        WriteLoop(loop, Indent + "\t");
      }
      _SW.WriteLine(Indent + "END LOOPS");
    }

    /// <summary>
    /// Writes the IOM block for a loop: the loop's NAME and ID again, then its IO matrix boards.
    /// There is no DISABLE line here.
    /// </summary>
    private void WriteIOM(Loop L, string Indent)
    {
      _SW.WriteLine(Indent + "START IOM");
      _SW.WriteLine(Indent + "\tNAME " + ((EBLObject)(object)L).Name);
      _SW.WriteLine(Indent + "\tID " + ((EBLObject)(object)L).Id);
      WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
      _SW.WriteLine(Indent + "END IOM");
    }

    /// <summary>
    /// Makes a second pass over the same Loops collection, so each loop appears once under LOOPS
    /// and once under IOMS, in the same order.
    /// </summary>
    private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
    {
      _SW.WriteLine(Indent + "START IOMS");
      foreach (Loop loop in Loops)
      {
        WriteIOM(loop, Indent + "\t");
      }
      _SW.WriteLine(Indent + "END IOMS");
    }

    /// <summary>
    /// Fills an existing Loop from the lines after START LOOP up to END LOOP. The loop object
    /// itself is not created here.
    /// </summary>
    private void ReadLoop(Loop L)
    {
      string name = string.Empty;
      uint id = 0u;
      bool flag = false;
      for (string[] a = NextLine(); a != null && a.Length != 0 && !CheckEnd(a, "LOOP"); a = NextLine())
      {
        if (a[0] == "NAME")
        {
          Assign(ref name, a);
          ((EBLObject)(object)L).Name = name;
        }
        else if (a[0] == "ID")
        {
          Assign(ref id, a);
          ((EBLObject)(object)L).Id = id;
        }
        else if (a[0] == "DISABLE")
        {
          // Reads back the True or False that WriteLoop writes after DISABLE.
          Assign(ref flag, a);
          L.DisableAtStartup = flag;
        }
        else if (a[0] == "START" && a[1] == "LOOPUNITS")
        {
          // ReadLoopUnits reads the units and sets their Parent to this loop.
          ReadLoopUnits(L.LoopUnits, L);
        }
      }
    }

    /// <summary>
    /// Maps blocks to loops by position. Every line read at this level, normally a START LOOP line,
    /// takes the next loop from the collection, and ReadLoop consumes that loop's body. The
    /// collection must already hold at least as many loops as there are blocks, and a stray line at
    /// this level would also take a loop and shift the mapping.
    /// </summary>
    private void ReadLoops(EBLObjectCollection<Loop> Loops)
    {
      int num = 0;
      for (string[] a = NextLine(); a != null && a.Length != 0 && !CheckEnd(a, "LOOPS"); a = NextLine())
      {
        // Post-increment, so the first line fills Loops[0], and for example the third START LOOP
        // fills Loops[2].
        ReadLoop(Loops[num++]);
      }
    }

    /// <summary>
    /// Reads an IOM block into the same Loop object that ReadLoop fills. NAME and ID here overwrite
    /// the loop's Name and Id, so whichever section is read later decides them.
    /// </summary>
    private void ReadIOM(Loop L)
    {
      string name = string.Empty;
      uint id = 0u;
      for (string[] a = NextLine(); a != null && a.Length != 0 && !CheckEnd(a, "IOM"); a = NextLine())
      {
        if (a[0] == "NAME")
        {
          Assign(ref name, a);
          ((EBLObject)(object)L).Name = name;
        }
        else if (a[0] == "ID")
        {
          Assign(ref id, a);
          ((EBLObject)(object)L).Id = id;
        }
        else if (a[0] == "START" && a[1] == "IOMATRIXBOARDS")
        {
          // The loop is passed along with its board collection so ReadIOMatrixBoards can link the
          // boards to it.
          ReadIOMatrixBoards(L.IOMatrixBoards, L);
        }
      }
    }

    /// <summary>
    /// Pairs IOM blocks with loops by position, following the same counting rule as ReadLoops, so
    /// the n-th IOM block updates Loops[n].
    /// </summary>
    private void ReadIOMS(EBLObjectCollection<Loop> Loops)
    {
      int num = 0;
      for (string[] a = NextLine(); a != null && a.Length != 0 && !CheckEnd(a, "IOMS"); a = NextLine())
      {
        ReadIOM(Loops[num++]);
      }
    }
  }
}
