/*
 * Reads and writes the loop units of a text document format, in which each unit is a block of
 * tab-indented lines that the parser splits into tokens. Writing brackets the whole collection
 * with START LOOPUNITS and END LOOPUNITS lines. Each ReadXxx method builds one new unit of a fixed
 * type and pulls lines through the shared NextLine cursor until its own end marker, a null line or
 * an empty token array. It dispatches on the first token; any line that matches no key is skipped.
 * Nested sections are handed to ReadAlarmPoints, ReadOutputs, ReadInputs and the algorithm-data
 * readers, which advance the same cursor, so the loop resumes on the line after that section.
 */
using System;

using ICSharpCode.SharpZipLib.Zip;

using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV1_0_1 : BRARINIA.ZENRELIA.Data.IDocumentSerializer
  {
    #region Write

    /// <summary>
    /// Writes every unit in the collection through the shared _SW writer, between a START LOOPUNITS
    /// and an END LOOPUNITS line at the given indent. An empty collection still produces both
    /// bracket lines.
    /// </summary>
    void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, String Indent)
    {
      _SW.WriteLine(Indent + "START LOOPUNITS");

      // Each unit gets one more tab than the bracket lines, so with Indent "\t\t" the units start
      // at three tabs.
      foreach (LoopUnit lu in LoopUnits)
        WriteLoopUnit(lu, Indent + "\t");

      _SW.WriteLine(Indent + "END LOOPUNITS");
    }

    #endregion

    #region Read

    /// <summary>
    /// Reads one 4601 block. The loop stops on the END4601 marker, a null line (end of input) or an
    /// empty token array. Name, id and alarm points are taken in whatever order they appear, and a
    /// later duplicate key overwrites an earlier one.
    /// </summary>
    LoopUnit Read4601()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      WirelessPhotoelectricSmokeDetector4601 lu = new WirelessPhotoelectricSmokeDetector4601();

      String[] Args;
      // NextLine is called once before the first test and again after each pass, including after a
      // nested reader has already consumed its own section.
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END4601"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          // Assign fills a local by ref and the value is then copied to the property, because a
          // property cannot be passed as a ref argument.
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        // A START line must carry a second token, because Args[1] is read once the first token
        // matches.
        if (Args[0] == "START" && Args[1] == "ALARMPOINTS")
        {
          ReadAlarmPoints(lu.GetAlarmPoints());
          // Parent is set after ReadAlarmPoints returns, so it also reaches the points that were
          // just read into the unit's collection.
          foreach (AlarmPoint ap in lu.GetAlarmPoints())
            ap.Parent = lu;
          continue;
        }
      }

      return lu;
    }

    /// <summary>
    /// Only NAME and ID are recognised, so any other line inside the END4610 block is read and
    /// ignored.
    /// </summary>
    LoopUnit Read4610()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      AddressableBaseStationForWirelessUnits4610 lu = new AddressableBaseStationForWirelessUnits4610();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END4610"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
      }

      return lu;
    }

    LoopUnit ReadOPT4301()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      OPT4301 lu = new OPT4301();

      String[] Args;
      // Besides name and id, this block can hold an alarm-point section and an algorithm-data
      // section, and they may appear in any order.
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDOPT4301"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START")
        {
          if (Args[1] == "ALARMPOINTS")
          {
            ReadAlarmPoints(lu.GetAlarmPoints());
            foreach (AlarmPoint ap in lu.GetAlarmPoints())
              ap.Parent = lu;
            continue;
          }
          if (Args[1] == "ALGORITHMDATALIST")
          {
            // The unit's AlgorithmData is passed in a one-element array together with the numbers
            // 0 and 2. The 3308, 9909 and 9910 readers pass other number pairs to the same method.
            ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 0, 2);
            continue;
          }
        }
      }
      return lu;
    }

    LoopUnit ReadAHD3308()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      AHD3308 lu = new AHD3308();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDAHD3308"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START")
        {
          if (Args[1] == "ALARMPOINTS")
          {
            ReadAlarmPoints(lu.GetAlarmPoints());
            foreach (AlarmPoint ap in lu.GetAlarmPoints())
              ap.Parent = lu;
            continue;
          }
          if (Args[1] == "ALGORITHMDATALIST")
          {
            // The call matches the 4301 reader, except for the numbers 1 and 3 that go with the
            // single AlgorithmData.
            ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 1, 3);
            continue;
          }
        }
      }
      return lu;
    }

    /// <summary>
    /// Reads the END AAFC block. Besides name and id it can hold the AAFZONE number and a
    /// fixed-length ZONEADDRESSES section.
    /// </summary>
    LoopUnit ReadAAFC()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      AlarmAcknowledgeFacilityControl lu = new AlarmAcknowledgeFacilityControl();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDAAFC"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "AAFZONE")
        {
          // The Uint32 scratch local is shared with ID. This is harmless because each value is
          // copied to its property at once.
          Assign(ref Uint32, Args);
          lu.AAFCZone = Uint32;
          continue;
        }
        if (Args[0] == "START" && Args[1] == "ZONEADDRESSES")
        {
          // The section is read as exactly five zone/address pairs, one value per line, for ten
          // lines in all. The zone comes first in each pair. Lines are not checked for an end
          // marker here, so fewer lines would shift the values into the wrong fields.
          for (int i = 0; i < 5; i++)
          {
            Args = NextLine();
            // Only the first token of each line is parsed. UInt32.Parse throws on text that is not
            // a number and on values above 4294967295.
            lu.ZoneAddresses[i].Zone = UInt32.Parse(Args[0]);

            Args = NextLine();
            lu.ZoneAddresses[i].Address = UInt32.Parse(Args[0]);
          }
          continue;
        }
      }

      return lu;
    }

    LoopUnit ReadAMD4300()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      AMD4300 lu = new AMD4300();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDAMD4300"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "FUNCTIONALITY")
        {
          // Functionality is passed by ref directly, so no scratch local is needed.
          Assign(ref lu.Functionality, Args);
          continue;
        }
        if (Args[0] == "START")
        {
          if (Args[1] == "ALARMPOINTS")
          {
            ReadAlarmPoints(lu.GetAlarmPoints());
            foreach (AlarmPoint ap in lu.GetAlarmPoints())
              ap.Parent = lu;
            continue;
          }
          if (Args[1] == "ALGORITHMDATALIST")
          {
            // lu.Functionality is read at the moment of this call, so a FUNCTIONALITY line has an
            // effect here only if it comes before the ALGORITHMDATALIST section. Both the smoke
            // and the heat algorithm data are passed in that order.
            ReadAlgorithmDataListForMultiSensor
            (
              new AlgorithmData[] { lu.SmokeAlgorithmData, lu.HeatAlgorithmData },
              lu.Functionality
            );
            continue;
          }
        }
      }
      return lu;
    }

    LoopUnit ReadMCP3333()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      MCP3333 lu = new MCP3333();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDMCP3333"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START" && Args[1] == "ALARMPOINTS")
        {
          ReadAlarmPoints(lu.GetAlarmPoints());
          foreach (AlarmPoint ap in lu.GetAlarmPoints())
          {
            ap.Parent = lu;
            // Every alarm point of this unit is bound to the first internal time channel of the
            // document. Because this runs after ReadAlarmPoints, it replaces any
            // DisableTimeChannel that the reader set.
            ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
          }
          continue;
        }
      }

      return lu;
    }

    LoopUnit ReadZI12821()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      ZI12821 lu = new ZI12821();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDZI12821"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START" && Args[1] == "ALARMPOINTS")
        {
          ReadAlarmPoints(lu.GetAlarmPoints());
          foreach (AlarmPoint ap in lu.GetAlarmPoints())
            ap.Parent = lu;
          continue;
        }
      }

      return lu;
    }

    LoopUnit ReadSCI4370()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      SCI4370 lu = new SCI4370();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDSCI4370"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        // SEQUENCENUMBER reuses the same UInt32 scratch local as ID.
        if (Args[0] == "SEQUENCENUMBER")
        {
          Assign(ref Uint32, Args);
          lu.SequenceNumber = Uint32;
          continue;
        }
      }
      return lu;
    }

    LoopUnit ReadEPS3366()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      EPS3366 lu = new EPS3366();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDEPS3366"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
      }

      return lu;
    }

    LoopUnit ReadSU23364()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      SU23364 lu = new SU23364();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDSU23364"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "FDC")
        {
          // FDC is assigned straight into the FireDoorClosing member by ref.
          Assign(ref lu.FireDoorClosing, Args);
          continue;
        }
        if (Args[0] == "START" && Args[1] == "OUTPUTS")
        {
          // ReadOutputs fills the unit's own output collection. Unlike alarm points, no Parent is
          // set here afterwards.
          ReadOutputs(lu.GetOutputs());
          continue;
        }
      }

      return lu;
    }

    LoopUnit ReadASI3377()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      ASI3377 lu = new ASI3377();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDASI3377"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "HIGHPRIORITYSOUNDTYPE")
        {
          // Enum.Parse takes the second token and matches it against the eSoundType names,
          // case-sensitively. It also accepts a numeric string, and it throws on a name that is
          // not defined.
          lu.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Args[1]);
          continue;
        }
        if (Args[0] == "LOWPRIORITYSOUNDTYPE")
        {
          lu.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Args[1]);
          continue;
        }
        if (Args[0] == "MEDPRIORITYSOUNDTYPE")
        {
          lu.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Args[1]);
          continue;
        }
        if (Args[0] == "START" && Args[1] == "OUTPUTS")
        {
          ReadOutputs(lu.GetOutputs());
          continue;
        }
      }

      return lu;
    }

    /// <summary>
    /// Uses the same keys as the 3377 reader, including the three sound-type lines, but builds an
    /// ASB3379 and stops at the ENDASB3378 marker.
    /// </summary>
    LoopUnit ReadASB3378()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      ASB3379 lu = new ASB3379();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDASB3378"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "HIGHPRIORITYSOUNDTYPE")
        {
          lu.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Args[1]);
          continue;
        }
        if (Args[0] == "LOWPRIORITYSOUNDTYPE")
        {
          lu.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Args[1]);
          continue;
        }
        if (Args[0] == "MEDPRIORITYSOUNDTYPE")
        {
          lu.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Args[1]);
          continue;
        }
        if (Args[0] == "START" && Args[1] == "OUTPUTS")
        {
          ReadOutputs(lu.GetOutputs());
          continue;
        }
      }
      return lu;
    }

    LoopUnit ReadMIO3361()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      Boolean Boolean = false;
      MIO3361 lu = new MIO3361();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDMIO3361"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        // The keys ending in 1 and 2 map to array indices 0 and 1, so ALARMWHENSHORTCIRCUIT2 sets
        // AlarmAtShortCircuit[1].
        if (Args[0] == "ALARMWHENSHORTCIRCUIT1")
        {
          Assign(ref Boolean, Args);
          lu.AlarmAtShortCircuit[0] = Boolean;
          continue;
        }
        if (Args[0] == "ALARMWHENSHORTCIRCUIT2")
        {
          Assign(ref Boolean, Args);
          lu.AlarmAtShortCircuit[1] = Boolean;
          continue;
        }
        if (Args[0] == "START")
        {
          if (Args[1] == "OUTPUTS")
          {
            ReadOutputs(lu.GetOutputs());
            continue;
          }
          if (Args[1] == "INPUTS")
          {
            // The false flag passed to ReadInputs is the same one the 9902 and 9904 readers use.
            ReadInputs(lu.GetInputs(), false);
            continue;
          }
        }
      }

      return lu;
    }

    /// <summary>
    /// Reads the fan-control variant. Its SUPERVISED and LATCHOUTPUT flags share one Boolean
    /// scratch local, and FANCONTROL turns a stored global id into a reference to a fan control.
    /// </summary>
    LoopUnit ReadMIO3361ForFanControl()
    {
      String Name = String.Empty;
      Boolean Boolean = false;
      UInt32 Uint32 = 0;
      MIO3361ForFanControl lu = new MIO3361ForFanControl();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDMIO3361FORFANCONTROL"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "SUPERVISED")
        {
          Assign(ref Boolean, Args);
          lu.InputSupervised = Boolean;
          continue;
        }
        if (Args[0] == "FANCONTROL")
        {
          Assign(ref Uint32, Args);
          // The id is looked up on _CurrentControlUnit, which must already be set when this block
          // is read. The cast to Byte keeps only the low eight bits, so an id of 260 would search
          // for 4.
          lu.FanControl = _CurrentControlUnit.FindFanControlWithGlobalId((Byte)Uint32);
          continue;
        }
        if (Args[0] == "LATCHOUTPUT")
        {
          Assign(ref Boolean, Args);
          lu.OutputLatched = Boolean;
          continue;
        }
        if (Args[0] == "START")
        {
          if (Args[1] == "OUTPUTS")
          {
            ReadOutputs(lu.GetOutputs());
            continue;
          }
          if (Args[1] == "INPUTS")
          {
            // Lines are consumed until ENDINPUTS, and their contents are not stored. The loop's
            // own NextLine then moves past that marker.
            while (!CheckEnd(Args, "ENDINPUTS"))
              Args = NextLine(); // the inputs section is skipped

            continue;
          }
        }
      }

      return lu;
    }

    /// <summary>
    /// Reads the END AB4380 block, which holds only name, id and an outputs section.
    /// </summary>
    LoopUnit ReadAddressableBeacon4380()
    {
      string Name = string.Empty;
      uint UInt32 = 0;
      AddressableBeacon4380 lu = new AddressableBeacon4380();
      string[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "ENDAB4380"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref UInt32, Args);
          lu.Id = UInt32;
          continue;
        }
        if (Args[0] == "START" && Args[1] == "OUTPUTS")
        {
          ReadOutputs(lu.GetOutputs());
          continue;
        }
      }
      return lu;
    }

    /// <summary>
    /// Reads a unit whose only nested section is OUTPUTS.
    /// </summary>
    LoopUnit Read9901()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      TwoOutputs9901 lu = new TwoOutputs9901();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END9901"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START" && Args[1] == "OUTPUTS")
        {
          ReadOutputs(lu.GetOutputs());
          continue;
        }
      }

      return lu;
    }

    /// <summary>
    /// Reads a unit whose only nested section is INPUTS, using the same false flag as the other
    /// ReadInputs calls.
    /// </summary>
    LoopUnit Read9902()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      TwoInputs9902 lu = new TwoInputs9902();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END9902"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START" && Args[1] == "INPUTS")
        {
          ReadInputs(lu.GetInputs(), false);
          continue;
        }
      }

      return lu;
    }

    /// <summary>
    /// Reads a unit whose only nested section is alarm points. Each point gets this unit as its
    /// Parent after the section is read.
    /// </summary>
    LoopUnit Read9903()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      ZoneInterface9903 lu = new ZoneInterface9903();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END9903"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START" && Args[1] == "ALARMPOINTS")
        {
          ReadAlarmPoints(lu.GetAlarmPoints());
          foreach (AlarmPoint ap in lu.GetAlarmPoints())
            ap.Parent = lu;
          continue;
        }
      }

      return lu;
    }

    /// <summary>
    /// Both OUTPUTS and INPUTS sections are accepted, in either order, each filling the unit's own
    /// collection.
    /// </summary>
    LoopUnit Read9904()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      TwoOutputsTwoInputs9904 lu = new TwoOutputsTwoInputs9904();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END9904"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START")
        {
          if (Args[1] == "OUTPUTS")
          {
            ReadOutputs(lu.GetOutputs());
            continue;
          }
          if (Args[1] == "INPUTS")
          {
            ReadInputs(lu.GetInputs(), false);
            continue;
          }
        }
      }

      return lu;
    }

    LoopUnit Read9905()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      Boolean Boolean = false;
      ZoneInterfaceFor4Zones9905 lu = new ZoneInterfaceFor4Zones9905();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END9905"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        // USED0 to USED3 set ZoneIsUsed[0] to [3]. These flags must come before the
        // ZONELINEALARMPOINTS section, because that branch reads them when it runs.
        if (Args[0] == "USED0")
        {
          Assign(ref Boolean, Args);
          lu.ZoneIsUsed[0] = Boolean;
          continue;
        }
        if (Args[0] == "USED1")
        {
          Assign(ref Boolean, Args);
          lu.ZoneIsUsed[1] = Boolean;
          continue;
        }
        if (Args[0] == "USED2")
        {
          Assign(ref Boolean, Args);
          lu.ZoneIsUsed[2] = Boolean;
          continue;
        }
        if (Args[0] == "USED3")
        {
          Assign(ref Boolean, Args);
          lu.ZoneIsUsed[3] = Boolean;
          continue;
        }
        if (Args[0] == "START" && Args[1] == "ZONELINEALARMPOINTS")
        {
          // Every slot gets a fresh ZoneLineAlarmPoint whose Parent is this unit before reading,
          // so ReadZoneLineAlarmPoints always writes into existing objects rather than empty
          // slots.
          for (int i = 0; i < lu.ZoneLineAlarmPoints.Length; i++)
            lu.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint() { Parent = lu as EBLObject };
          ReadZoneLineAlarmPoints(lu.ZoneLineAlarmPoints);
          // After reading, slots whose zone is not marked used are set to null. For example, with
          // only USED0 and USED2 true, slots 1 and 3 end up null even if data was read for them.
          for (int i = 0; i < lu.ZoneLineAlarmPoints.Length; i++)
            if (!lu.ZoneIsUsed[i])
              lu.ZoneLineAlarmPoints[i] = null;


          continue;
        }
      }

      return lu;
    }

    LoopUnit Read9906()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      AlarmDeviceUnit9906 lu = new AlarmDeviceUnit9906();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END9906"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START" && Args[1] == "OUTPUTS")
        {
          ReadOutputs(lu.GetOutputs());
          continue;
        }
      }

      return lu;
    }

    /// <summary>
    /// Only NAME and ID are recognised for this unit.
    /// </summary>
    LoopUnit Read9907()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      IsolatorForPowerSupply9907 lu = new IsolatorForPowerSupply9907();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END9907"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
      }

      return lu;
    }

    LoopUnit Read9909()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      OpticalSmokeDetector9909 lu = new OpticalSmokeDetector9909();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END9909"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START")
        {
          if (Args[1] == "ALARMPOINTS")
          {
            ReadAlarmPoints(lu.GetAlarmPoints());
            foreach (AlarmPoint ap in lu.GetAlarmPoints())
              ap.Parent = lu;
            continue;
          }
          if (Args[1] == "ALGORITHMDATALIST")
          {
            // The single AlgorithmData is read with the pair 0, 21.
            ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 0, 21);
            continue;
          }
        }
      }

      return lu;
    }

    LoopUnit Read9910()
    {
      String Name = String.Empty;
      UInt32 Uint32 = 0;
      AHD9910 lu = new AHD9910();

      String[] Args;
      for (Args = NextLine(); Args != null && Args.Length != 0 && !CheckEnd(Args, "END9910"); Args = NextLine())
      {
        if (Args[0] == "NAME")
        {
          Assign(ref Name, Args);
          lu.Name = Name;
          continue;
        }
        if (Args[0] == "ID")
        {
          Assign(ref Uint32, Args);
          lu.Id = Uint32;
          continue;
        }
        if (Args[0] == "START")
        {
          if (Args[1] == "ALARMPOINTS")
          {
            ReadAlarmPoints(lu.GetAlarmPoints());
            foreach (AlarmPoint ap in lu.GetAlarmPoints())
              ap.Parent = lu;
            continue;
          }
          if (Args[1] == "ALGORITHMDATALIST")
          {
            // Only the HeatAlgorithmData is passed here, with the pair 1, 22.
            ReadAlgorithmDataList(new AlgorithmData[] { lu.HeatAlgorithmData }, 1, 22);
            continue;
          }
        }
      }
      return lu;
    }

    #endregion
  }
}
