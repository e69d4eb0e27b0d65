/*
 * Builds loop units (detectors, base stations and call points) from a line-based save document,
 * each unit from its own record. Every Read method creates a new unit and pulls tokenized lines
 * with NextLine until a null line, an empty token array or CheckEnd sees that unit's end tag. It
 * dispatches on the first token to set properties and ignores keywords it does not recognise. For
 * START lines it hands the unit's collections to ReadAlarmPoints, ReadOutputs or
 * ReadAlgorithmDataList, which read further lines before control returns to the loop. Alarm points
 * are then linked back to their unit through Parent, and the unit is returned as a LoopUnit even
 * when the input ends before the end tag.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_9 : IDocumentSerializer 
	{
		/// <summary>
		/// Reads one 4601 record, including its outputs and alarm point blocks, and returns the
		/// filled unit. If NextLine returns null before the "4601" end tag, the partly filled unit
		/// is still returned.
		/// </summary>
		private LoopUnit Read4601()
		{
			// Scratch values that the Assign overloads fill by ref before each copy into a
			// property. They are reused across keywords, so each read overwrites the one before
			// it.
			string tmp = string.Empty;
			uint tmpI = 0;

			WirelessPhotoelectricSmokeDetector4601 WirelessPhotoelectricSmokeDetector4601 = new WirelessPhotoelectricSmokeDetector4601();

			// The short-circuit order matters: a null line stops the loop before Length is read,
			// and an empty array stops it before CheckEnd sees it.
			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "4601")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					WirelessPhotoelectricSmokeDetector4601.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					WirelessPhotoelectricSmokeDetector4601.Id = tmpI;
				}
        else if (values[0] == "HIGHPRIORITYSOUNDTYPE")
        {
          // Enum.Parse matches member names case-sensitively and throws ArgumentException for a
          // name not in eSoundType. Any line that reaches this point must carry a second token.
          WirelessPhotoelectricSmokeDetector4601.HighPrioritySoundType = (eSoundType)System.Enum.Parse(typeof(eSoundType), values[1]);
        }
        else if (values[0] == "LOWPRIORITYSOUNDTYPE")
        {
          WirelessPhotoelectricSmokeDetector4601.LowPrioritySoundType = (eSoundType)System.Enum.Parse(typeof(eSoundType), values[1]);
        }
        else if (values[0] == "MEDPRIORITYSOUNDTYPE")
        {
          WirelessPhotoelectricSmokeDetector4601.MediumPrioritySoundType = (eSoundType)System.Enum.Parse(typeof(eSoundType), values[1]);
        }
        else if (values[0] == "START")
				{
					if (values[1] == "OUTPUTS")
					{
            // ReadOutputs fills the collection returned by GetOutputs in place, so the unit holds
            // the outputs without any later assignment.
            ReadOutputs(WirelessPhotoelectricSmokeDetector4601.GetOutputs());
					}
					else if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(WirelessPhotoelectricSmokeDetector4601.GetAlarmPoints());
            // Runs after ReadAlarmPoints and walks the whole collection, so every point in it,
            // including any present before this block, gets this unit as Parent.
            foreach (AlarmPoint alarmPoint in WirelessPhotoelectricSmokeDetector4601.GetAlarmPoints()) alarmPoint.Parent = WirelessPhotoelectricSmokeDetector4601;
          }
				}
			}

			return WirelessPhotoelectricSmokeDetector4601;
		}

		/// <summary>
		/// Reads a 4610 record. It has no START handling, so the lines of any nested block are
		/// checked as ordinary keywords until the "4610" end tag.
		/// </summary>
		private LoopUnit Read4610()
		{
			string tmp = string.Empty;
			uint tmpI = 0;
			
			AddressableBaseStationForWirelessUnits4610 AddressableBaseStationForWirelessUnits4610 = new AddressableBaseStationForWirelessUnits4610();
      for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "4610")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					AddressableBaseStationForWirelessUnits4610.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
          AddressableBaseStationForWirelessUnits4610.Id = tmpI;
				}
				else if (values[0] == "SEQUENCENUMBER")
				{
					// ID and SEQUENCENUMBER share tmpI. Each property takes the value parsed from
					// its own line, because Assign runs right before each copy.
					Assign(ref tmpI, values);
          AddressableBaseStationForWirelessUnits4610.SequenceNumber = tmpI;
				}
			}

			return AddressableBaseStationForWirelessUnits4610;
		}

		/// <summary>
		/// Reads a 4614 record with name, id and alarm points only.
		/// </summary>
		private LoopUnit Read4614()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			WirelessMCP4614 WirelessMCP4614 = new WirelessMCP4614();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "4614")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					WirelessMCP4614.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					WirelessMCP4614.Id = tmpI;
				}
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
          ReadAlarmPoints(WirelessMCP4614.GetAlarmPoints());
          foreach (AlarmPoint alarmPoint in WirelessMCP4614.GetAlarmPoints()) alarmPoint.Parent = WirelessMCP4614;
				}
			}

			return WirelessMCP4614;
		}

		/// <summary>
		/// Reads an OPT4301 record. Its algorithm data is passed to ReadAlgorithmDataList wrapped
		/// in a one-element array, with the integer pair 0 and 2.
		/// </summary>
		private LoopUnit ReadOPT4301()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			OPT4301 OPT4301 = new OPT4301();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "OPT4301")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					OPT4301.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					OPT4301.Id = tmpI;
				}
				else if (values[0] == "START")
				{
					// A START line whose second token matches neither branch is skipped, and the
					// lines of that block then go through the keyword checks above.
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(OPT4301.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in OPT4301.GetAlarmPoints()) alarmPoint.Parent = OPT4301;
          }
					else if (values[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new[] { OPT4301.AlgorithmData }, 0, 2);
				}
			}

			return OPT4301;
		}

		private LoopUnit ReadAspectLazeer()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

	    // Holds the time channel from AssignTimeChannel. A property cannot be passed by ref in C#,
	    // so the result goes through this local before being stored in SpecificInformation.
	    EBLObject channel = null;

			AspectLazeer aspectLazeer = new AspectLazeer();

			// The end tag "ASPECTLAZEER" must match the marker in the file for the loop to stop at
			// the end of this record.
			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "ASPECTLAZEER")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					aspectLazeer.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					aspectLazeer.Id = tmpI;
				}
				else if (values[0] == "DISABLETIME")
				{
					Assign(ref tmpI, values);
					// The cast from uint to int is unchecked by default, so a stored value above
					// int.MaxValue wraps to a negative number, for example 4294967295 becomes -1.
					aspectLazeer.SpecificInformation.DisableTime = (int)tmpI;
				}
				else if (values[0] == "DETECTIONTYPE")
				{
					// The token is first parsed as eAspectDetectionType and then turned by
					// Application.Instance.GetAspectLazeerDetectionType into the object that is
					// stored. This needs Application.Instance to be available during loading.
					aspectLazeer.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)System.Enum.Parse(typeof(eAspectDetectionType), values[1]));
				}
				else if (values[0] == "ALTERNATIVETYPE")
				{
					aspectLazeer.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)System.Enum.Parse(typeof(eAspectDetectionType), values[1]));
				}
        else if (values[0] == "ALTERNATIVETYPETIMECHANNEL")
        {
					// The same channel local is reused, so a repeated ALTERNATIVETYPETIMECHANNEL
					// line replaces the earlier channel.
					AssignTimeChannel(ref channel, values);
					aspectLazeer.SpecificInformation.AlternativeTypeTimeChannel = channel;
        }
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
          ReadAlarmPoints(aspectLazeer.GetAlarmPoints());
          foreach (AlarmPoint alarmPoint in aspectLazeer.GetAlarmPoints()) alarmPoint.Parent = aspectLazeer;
        }
			}

			return aspectLazeer;
		}

    /// <summary>
    /// Reads an AspectNitroGrizzle record. Unlike AspectLazeer, its DisableTime lives on the unit
    /// itself and it has no detection types.
    /// </summary>
    private LoopUnit ReadAspectNitroGrizzle()
    {
      string tmp = string.Empty;
      uint tmpI = 0;

      AspectNitroGrizzle aspectNitroGrizzle = new AspectNitroGrizzle();

      for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "ASPECTNITROGRIZZLE")); values = NextLine())
      {
        if (values[0] == "NAME")
        {
          Assign(ref tmp, values);
          aspectNitroGrizzle.Name = tmp;
        }
        else if (values[0] == "ID")
        {
          Assign(ref tmpI, values);
          aspectNitroGrizzle.Id = tmpI;
        }
        else if (values[0] == "DISABLETIME")
        {
          Assign(ref tmpI, values);
          // The same unchecked uint-to-int cast as for AspectLazeer, so large values wrap to
          // negative numbers.
          aspectNitroGrizzle.DisableTime = (int)tmpI;
        }
        else if (values[0] == "START" && values[1] == "ALARMPOINTS")
        {
          ReadAlarmPoints(aspectNitroGrizzle.GetAlarmPoints());
          foreach (AlarmPoint alarmPoint in aspectNitroGrizzle.GetAlarmPoints()) alarmPoint.Parent = aspectNitroGrizzle;
        }
      }

      return aspectNitroGrizzle;
    }

    /// <summary>
    /// Reads an AMD4400 record, including serial number, smoke detector disable time channel, alarm
    /// points and algorithm data read with the pair 4 and 78.
    /// </summary>
    private LoopUnit ReadAMD4400()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			AMD4400 AMD4400 = new AMD4400();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "AMD4400")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					AMD4400.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					AMD4400.Id = tmpI;
				}
				else if (values[0] == "SDDISTC")
				{
					// SmokeDetectorDisableTimeChannel is passed by ref directly, which C# allows
					// only for a field or a ref-returning member, so no local is needed here.
					AssignTimeChannel(ref AMD4400.SmokeDetectorDisableTimeChannel, values);
				}
				else if (values[0] == "SERIAL")
				{
					Assign(ref tmp, values);
          // The serial text goes into the SerialNumber object that already exists on the unit, via
          // FromSaveString, rather than a new object being assigned.
          AMD4400.SerialNumber.FromSaveString(tmp);
				}
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(AMD4400.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in AMD4400.GetAlarmPoints()) alarmPoint.Parent = AMD4400;
          }
					else if (values[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new[] { AMD4400.AlgorithmData }, 4, 78);
				}
			}

			return AMD4400;
		}

		/// <summary>
		/// Reads an AMD4400i record. It extends the AMD4400 fields with a sequence number and a
		/// heat-only flag, and that flag decides how the algorithm data block is read.
		/// </summary>
		private LoopUnit ReadAMD4400i()
		{
			string tmp = string.Empty;
			uint tmpI = 0;
			bool tmpB = false;

			AMD4400i AMD4400i = new AMD4400i();

      for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "AMD4400i")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					AMD4400i.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					AMD4400i.Id = tmpI;
				}
				else if (values[0] == "SEQUENCENUMBER")
				{
					Assign(ref tmpI, values);
					AMD4400i.SequenceNumber = tmpI;
				}
				else if (values[0] == "SDDISTC")
				{
					AssignTimeChannel(ref AMD4400i.SmokeDetectorDisableTimeChannel, values);
				}
        else if (values[0] == "ONLYHEAT")
        {
					// tmpB is a scratch value filled by ref, in the same way as tmp and tmpI.
					Assign(ref tmpB, values);
					AMD4400i.OnlyHeatDetection = tmpB;
        }
				else if (values[0] == "SERIAL")
				{
					Assign(ref tmp, values);
					AMD4400i.SerialNumber.FromSaveString(tmp);
				}
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(AMD4400i.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in AMD4400i.GetAlarmPoints()) alarmPoint.Parent = AMD4400i;
          }
					else if (values[1] == "ALGORITHMDATALIST")
					{
						// The flag is tested when the block begins, so ONLYHEAT must come earlier
						// in the record. If it comes later, the block is read with whatever value
						// the property held at that moment. With the flag true the call gets 1 and
						// 96, otherwise 4 and 96.
						if(AMD4400i.OnlyHeatDetection)
							ReadAlgorithmDataList(new[] { AMD4400i.AlgorithmData }, 1, 96);
						else
							ReadAlgorithmDataList(new[] { AMD4400i.AlgorithmData }, 4, 96);
					}
				}
			}

			return AMD4400i;
		}

		/// <summary>
		/// Builds a MultiDetectorWithCO4402 even though the record's end tag is "CODETECTOR".
		/// </summary>
		private LoopUnit ReadCODetector()
    {
			string tmp = string.Empty;
			uint tmpI = 0;
			bool tmpB = false;

			MultiDetectorWithCO4402 codetector = new MultiDetectorWithCO4402();

      for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "CODETECTOR")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					codetector.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					codetector.Id = tmpI;
				}
				else if (values[0] == "SMOKEONLYREQUIRECO")
				{
					// SMOKEONLYREQUIRECO is parsed by the bool Assign overload into tmpB before it
					// is copied.
					Assign(ref tmpB, values);
					codetector.SmokeOnlyRequireCO = tmpB;
				}
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
					ReadAlarmPoints(codetector.GetAlarmPoints());
					foreach (AlarmPoint alarmPoint in codetector.GetAlarmPoints()) alarmPoint.Parent = codetector;
				}
			}

			return codetector;
    }

		/// <summary>
		/// Reads an OPT4401 record, including serial number, alarm points and algorithm data read
		/// with the pair 4 and 79.
		/// </summary>
		private LoopUnit ReadOPT4401()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			OPT4401 OPT4401 = new OPT4401();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "OPT4401")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					OPT4401.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					OPT4401.Id = tmpI;
				}
				else if (values[0] == "SERIAL")
				{
					Assign(ref tmp, values);
					OPT4401.SerialNumber.FromSaveString(tmp);
				}
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(OPT4401.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in OPT4401.GetAlarmPoints()) alarmPoint.Parent = OPT4401;
          }
					else if (values[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new[] { OPT4401.AlgorithmData }, 4, 79);
				}
			}

			return OPT4401;
		}

		/// <summary>
		/// Reads an OPT4401i record, which adds a sequence number to the OPT4401 fields and reads
		/// its algorithm data with the pair 4 and 112.
		/// </summary>
		private LoopUnit ReadOPT4401i()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			OPT4401i OPT4401i = new OPT4401i();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "OPT4401i")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					OPT4401i.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					OPT4401i.Id = tmpI;
				}
				else if (values[0] == "SEQUENCENUMBER")
				{
					Assign(ref tmpI, values);
					OPT4401i.SequenceNumber = tmpI;
				}
				else if (values[0] == "SERIAL")
				{
					Assign(ref tmp, values);
					OPT4401i.SerialNumber.FromSaveString(tmp);
				}
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(OPT4401i.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in OPT4401i.GetAlarmPoints()) alarmPoint.Parent = OPT4401i;
          }
					else if (values[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new[] { OPT4401i.AlgorithmData }, 4, 112);
				}
			}

			return OPT4401i;
		}

		/// <summary>
		/// Reads an ADB2330 record. It has alarm points but no algorithm data, and EXTLED sets
		/// UseExternalLine.
		/// </summary>
		private LoopUnit ReadADB2330()
		{
			string tmp = string.Empty;
			uint tmpI = 0;
			bool tmpB = false;

			ADB2330 ADB2330 = new ADB2330();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "ADB2330")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					ADB2330.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					ADB2330.Id = tmpI;
				}
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(ADB2330.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in ADB2330.GetAlarmPoints()) alarmPoint.Parent = ADB2330;
          }
				}
				else if (values[0] == "EXTLED")
				{
					Assign(ref tmpB, values);
          ADB2330.UseExternalLine = tmpB;
				}
			}

			return ADB2330;
		}

		/// <summary>
		/// Reads an ION2300 record, with algorithm data read using the pair 3 and 75.
		/// </summary>
		private LoopUnit ReadION2300()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			ION2300 ION2300 = new ION2300();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "ION2300")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					ION2300.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					ION2300.Id = tmpI;
				}
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(ION2300.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in ION2300.GetAlarmPoints()) alarmPoint.Parent = ION2300;
          }
					else if (values[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new[] { ION2300.AlgorithmData }, 3, 75);
				}
			}

			return ION2300;
		}

		/// <summary>
		/// Reads an OPT2304 record, with algorithm data read using the pair 3 and 76.
		/// </summary>
		private LoopUnit ReadOPT2304()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			OPT2304 OPT2304 = new OPT2304();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "OPT2304")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					OPT2304.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					OPT2304.Id = tmpI;
				}
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(OPT2304.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in OPT2304.GetAlarmPoints()) alarmPoint.Parent = OPT2304;
          }
					else if (values[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new[] { OPT2304.AlgorithmData }, 3, 76);
				}
			}

			return OPT2304;
		}

		/// <summary>
		/// Reads an AHD3308 record, with algorithm data read using the pair 1 and 3.
		/// </summary>
		private LoopUnit ReadAHD3308()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			AHD3308 AHD3308 = new AHD3308();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "AHD3308")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					AHD3308.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					AHD3308.Id = tmpI;
				}
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(AHD3308.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in AHD3308.GetAlarmPoints()) alarmPoint.Parent = AHD3308;
          }
					else if (values[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new[] { AHD3308.AlgorithmData }, 1, 3);
				}
			}

			return AHD3308;
		}

		/// <summary>
		/// Reads an AHD2340_2341 record with name, id and alarm points only.
		/// </summary>
		private LoopUnit ReadAHD2340_2341()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			AHD2340_2341 AHD2340_2341 = new AHD2340_2341();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "AHD2340_2341")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					AHD2340_2341.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					AHD2340_2341.Id = tmpI;
				}
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
          ReadAlarmPoints(AHD2340_2341.GetAlarmPoints());
          foreach (AlarmPoint alarmPoint in AHD2340_2341.GetAlarmPoints()) alarmPoint.Parent = AHD2340_2341;
        }
			}

			return AHD2340_2341;
		}

		/// <summary>
		/// Reads an AAFC record: type, AAF zone and a fixed block of zone and address pairs. It has
		/// no alarm points.
		/// </summary>
		private LoopUnit ReadAAFC()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			AlarmAcknowledgeFacilityControl AAFC = new AlarmAcknowledgeFacilityControl();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "AAFC")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					AAFC.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					AAFC.Id = tmpI;
				}
				else if (values[0] == "TYPE")
				{
          // TYPE is parsed with Enum.Parse, which throws for a name that is not in eAAFCType.
          AAFC.AAFCType = (eAAFCType)System.Enum.Parse(typeof(eAAFCType), values[1]);
				}
				else if (values[0] == "AAFZONE")
				{
					Assign(ref tmpI, values);
					AAFC.AAFCZone = tmpI;
				}
				else if (values[0] == "START" && values[1] == "ZONEADDRESSES")
				{
					// Exactly five pairs are read, each taken from the first token of two lines,
					// zone first and then address. For example, the lines "3" and "12" set
					// ZoneAddresses[0] to zone 3, address 12. The block does not check CheckEnd,
					// so ZoneAddresses needs at least five entries. A null line or text that is
					// not numeric throws instead of ending the loop.
					for (int i = 0; i < 5; ++i)
					{
						values = NextLine();
						AAFC.ZoneAddresses[i].Zone = uint.Parse(values[0]);
						values = NextLine();
						AAFC.ZoneAddresses[i].Address = uint.Parse(values[0]);
					}
				}
			}

			return AAFC;
		}

		/// <summary>
		/// Reads a wireless AAFC record with the same five-pair zone block as ReadAAFC but without
		/// the TYPE keyword.
		/// </summary>
		private LoopUnit ReadWirelessAAFC()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			WirelessAlarmAcknowledgeFacilityControl WAAFC = new WirelessAlarmAcknowledgeFacilityControl();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "WAAFC")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					WAAFC.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					WAAFC.Id = tmpI;
				}
				else if (values[0] == "AAFZONE")
				{
					Assign(ref tmpI, values);
					WAAFC.AAFCZone = tmpI;
				}
				else if (values[0] == "START" && values[1] == "ZONEADDRESSES")
				{
					// The same fixed five-pair read as in ReadAAFC, with the same need for at
					// least five entries and for numeric lines.
					for (int i = 0; i < 5; ++i)
					{
						values = NextLine();
						WAAFC.ZoneAddresses[i].Zone = uint.Parse(values[0]);
						values = NextLine();
						WAAFC.ZoneAddresses[i].Address = uint.Parse(values[0]);
					}
				}
			}

			return WAAFC;
		}

		/// <summary>
		/// Reads an AMD4300 record. Its algorithm data is split into smoke and heat parts that
		/// depend on Functionality.
		/// </summary>
		private LoopUnit ReadAMD4300()
    {
			string tmp = string.Empty;
			uint tmpI = 0;

			AMD4300 AMD4300 = new AMD4300();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "AMD4300")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					AMD4300.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					AMD4300.Id = tmpI;
				}
				else if (values[0] == "FUNCTIONALITY")
				{
					// Functionality is a field, so it is filled by ref directly through the
					// matching Assign overload.
					Assign(ref AMD4300.Functionality, values);
				}
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
            ReadAlarmPoints(AMD4300.GetAlarmPoints());
            foreach (AlarmPoint alarmPoint in AMD4300.GetAlarmPoints()) alarmPoint.Parent = AMD4300;
          }
					else if (values[1] == "ALGORITHMDATALIST")
					{
						// Passes smoke data first and heat data second, along with Functionality
						// as it stands when the block begins. FUNCTIONALITY must therefore come
						// before this block in the record.
						ReadAlgorithmDataListForMultiSensor(new[] { AMD4300.SmokeAlgorithmData, AMD4300.HeatAlgorithmData }, AMD4300.Functionality);
					}
				}
			}

      return AMD4300;
		}

		/// <summary>
		/// Reads an MCP3333 record. After its alarm points are read, each one is given a parent and
		/// a disable time channel.
		/// </summary>
		private LoopUnit ReadMCP3333()
		{
			string tmp = string.Empty;
			uint tmpI = 0;

			MCP3333 MCP3333 = new MCP3333();

			for (string[] values = NextLine(); values != null && (values.Length != 0 && !CheckEnd(values, "MCP3333")); values = NextLine())
			{
				if (values[0] == "NAME")
				{
					Assign(ref tmp, values);
					MCP3333.Name = tmp;
				}
				else if (values[0] == "ID")
				{
					Assign(ref tmpI, values);
					MCP3333.Id = tmpI;
				}
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
          ReadAlarmPoints(MCP3333.GetAlarmPoints());
					foreach (AlarmPoint alarmPoint in MCP3333.GetAlarmPoints())
					{
            alarmPoint.Parent = MCP3333;
            // Each alarm point gets the first of the document's internal time channels, replacing
            // any channel ReadAlarmPoints set. This needs _Doc.InternalTimeChannels to hold at
            // least one entry when the record is read.
            alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
          }
        }
			}

			return MCP3333;
		}
	}
}
