/*
 * Reads each kind of loop device from a line-based text format into a new unit object that is
 * returned as a LoopUnit. Every reader builds its unit and pulls tokenized lines through NextLine.
 * It stops on a null or empty token array, or when CheckEnd recognises the closing line for that
 * device's tag. Between those points it dispatches on the first word to fill properties and
 * ignores any key it does not know. Nested START ALARMPOINTS blocks go to ReadAlarmPoints, after
 * which each point is linked back to the unit. START ALGORITHMDATALIST blocks go to
 * ReadAlgorithmDataList with two numbers fixed per device type; some readers also take time
 * channels from the shared _Doc.
 */
using System;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
	{

		#region 루프 기기 읽기(직렬화)

		/// <summary>
		/// Reads a wireless base station unit, taking only NAME, ID and SEQUENCENUMBER; any other
		/// key inside the block is skipped, and the unit is returned as soon as the end tag "4610"
		/// appears.
		/// </summary>
		private LoopUnit Read4610()
		{
			// Scratch locals filled by the Assign overloads; uIntValue is shared by the ID and
			// SEQUENCENUMBER branches, so each value is copied into the unit right after it is
			// assigned.
			String name = string.Empty;
			UInt32 uIntValue = 0;
			AddressableBaseStationForWirelessUnits4610 unit = new AddressableBaseStationForWirelessUnits4610();
			String[] words = NextLine();
			// The loop ends on end of input (null), on a line with no tokens, or on the unit's own
			// end marker, whichever comes first; in every case the partly filled unit is still
			// returned.
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "4610")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "SEQUENCENUMBER")
				{
					Assign(ref uIntValue, words);
					unit.SequenceNumber = uIntValue;
				}

				// Advancing at the bottom of the loop keeps exactly one read per pass, so a nested
				// block reader called above has already consumed its own lines before this read.
				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// Same reading pattern as the 4610 reader, with an alarm point block added; the end marker
		/// checked is "4614".
		/// </summary>
		private LoopUnit Read4614()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			WirelessMCP4614 unit = new WirelessMCP4614();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "4614")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					// ReadAlarmPoints fills the collection returned by GetAlarmPoints, so the
					// parent links can only be set after it returns.
					ReadAlarmPoints(unit.GetAlarmPoints());

					// Every point in the collection gets this unit as Parent, including any that
					// the constructor already placed there.
					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 누산광학 연기 감지기(OPT-4301)를 읽는다.
		/// </summary>
		private LoopUnit ReadOPT4301()
		{
			// Reads the optical detector, which has one algorithm data object besides the alarm
			// points.
			String name = string.Empty;
			UInt32 uIntValue = 0;
			OPT4301 unit = new OPT4301();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "OPT4301")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "START")
				{
					// Both nested blocks share the START keyword, so the second token picks which
					// sub-reader consumes the block's lines.
					if (words[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(unit.GetAlarmPoints());

						foreach (AlarmPoint ap in unit.GetAlarmPoints())
							ap.Parent = unit;
					}
					else if (words[1] == "ALGORITHMDATALIST")
					{
						// The single AlgorithmData is wrapped in a one-element array because
						// ReadAlgorithmDataList takes an array; the two numbers passed are
						// specific to this device type.
						ReadAlgorithmDataList(new AlgorithmData[] { unit.AlgorithmData }, 0, 2);
					}
				}
				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 복합형 감지기(ASPECT-LAZEER)를 읽는다.
		/// </summary>
		private LoopUnit ReadAspectLazeer()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			// eblObj receives the time channel from AssignTimeChannel by ref before it is stored
			// on the unit; it starts as null.
			EBLObject eblObj = null;
			AspectLazeer unit = new AspectLazeer();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "ASPECTLAZEER")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "DISABLETIME")
				{
					Assign(ref uIntValue, words);
					// The parsed unsigned value is cast to Int32; in an unchecked context a stored
					// value above Int32.MaxValue wraps, so 4294967295 becomes -1.
					unit.SpecificInformation.DisableTime = (Int32)uIntValue;
				}
				else if (words[0] == "DETECTIONTYPE")
				{
					// Enum.Parse matches words[1] against the eAspectDetectionType names (or a
					// numeric string) and throws ArgumentException for an unknown name; the enum
					// value is then mapped to the application's detection type object.
					unit.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), words[1]));
				}
				else if (words[0] == "ALTERNATIVETYPE")
				{
					// The alternative type uses the same enum parsing and mapping as
					// DETECTIONTYPE.
					unit.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), words[1]));
				}
				else if (words[0] == "ALTERNATIVETYPETIMECHANNEL")
				{
					// The time channel from ALTERNATIVETYPETIMECHANNEL is stored as the
					// alternative type's time channel.
					AssignTimeChannel(ref eblObj, words);
					unit.SpecificInformation.AlternativeTypeTimeChannel = eblObj;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 복합형 감지기(ASPECT-NITROGRIZZLE)를 읽는다.
		/// </summary>
		private LoopUnit ReadAspectNitroGrizzle()
		{
			// Same as the ASPECT-LAZEER reader but with no detection type settings; DisableTime is
			// stored directly on the unit rather than in SpecificInformation.
			String name = string.Empty;
			UInt32 uIntValue = 0;
			AspectNitroGrizzle unit = new AspectNitroGrizzle();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "ASPECTNITROGRIZZLE")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "DISABLETIME")
				{
					Assign(ref uIntValue, words);
					// Same unsigned-to-Int32 cast as in the ASPECT-LAZEER reader, with the same
					// wrap for values above Int32.MaxValue.
					unit.DisableTime = (Int32)uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 아날로그 누산감지기(AMD-4400)를 읽는다.
		/// </summary>
		private LoopUnit ReadAMD4400()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			AMD4400 unit = new AMD4400();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "AMD4400")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "SDDISTC")
				{
					// Passing the field by ref lets AssignTimeChannel write the unit's smoke
					// detector disable time channel directly; ref works here only because
					// SmokeDetectorDisableTimeChannel is a field, not a property.
					AssignTimeChannel(ref unit.SmokeDetectorDisableTimeChannel, words);
				}
				else if (words[0] == "SERIAL")
				{
					// The name local is reused as a scratch string for the serial text; unit.Name
					// already holds its own string reference, so this does not change the unit's
					// name.
					Assign(ref name, words);
					// The serial text is handed to the serial number object to parse in its own
					// saved format.
					unit.SerialNumber.FromSaveString(name);
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}
				else if ((words[0] == "START") && (words[1] == "ALGORITHMDATALIST"))
				{
					// The numbers 4 and 78 are the fixed arguments this device type passes to the
					// algorithm list reader.
					ReadAlgorithmDataList(new AlgorithmData[] { unit.AlgorithmData }, 4, 78);
				}

				words = NextLine();
			}

			return unit;
		}


		/// <summary>
		/// 아날로그 누산감지기(AMD-4400i)를 읽는다.
		/// </summary>
		private LoopUnit ReadAMD4400i()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			// boolValue starts as false; it is only used for the ONLYHEAT flag.
			Boolean boolValue = false;
			AMD4400i unit = new AMD4400i();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "AMD4400i")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "SEQUENCENUMBER")
				{
					Assign(ref uIntValue, words);
					unit.SequenceNumber = uIntValue;
				}
				else if (words[0] == "SDDISTC")
				{
					AssignTimeChannel(ref unit.SmokeDetectorDisableTimeChannel, words);
				}
				else if (words[0] == "ONLYHEAT")
				{
					// ONLYHEAT must come before the ALGORITHMDATALIST block in the input, because
					// that branch reads the flag at the moment the block starts; otherwise the
					// constructor's value is used.
					Assign(ref boolValue, words);
					unit.OnlyHeatDetection = boolValue;
				}
				else if (words[0] == "SERIAL")
				{
					Assign(ref name, words);
					unit.SerialNumber.FromSaveString(name);
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}
				else if ((words[0] == "START") && (words[1] == "ALGORITHMDATALIST"))
				{
					// The heat-only setting changes the first argument from 4 to 1 while the
					// second stays at 96, so the same block is read differently depending on the
					// flag.
					if (unit.OnlyHeatDetection)
						ReadAlgorithmDataList(new AlgorithmData[] { unit.AlgorithmData }, 1, 96);
					else
						ReadAlgorithmDataList(new AlgorithmData[] { unit.AlgorithmData }, 4, 96);
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// Reads the multi-detector with CO, which has only a name, id, the smoke-only-requires-CO
		/// flag and alarm points; it has no algorithm data block.
		/// </summary>
		private LoopUnit ReadCODetector()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			Boolean boolValue = false;
			BRARINIA.ZENRELIA.Data.Units.MultiDetectorWithCO4402 unit = new BRARINIA.ZENRELIA.Data.Units.MultiDetectorWithCO4402();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "CODETECTOR")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "SMOKEONLYREQUIRECO")
				{
					// boolValue starts as false, so a detector without this line keeps
					// SmokeOnlyRequireCO set to false.
					Assign(ref boolValue, words);
					unit.SmokeOnlyRequireCO = boolValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// Same pattern as the AMD-4400 reader without the time channel key; the algorithm list
		/// uses 4 and 79.
		/// </summary>
		private LoopUnit ReadOPT4401()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			OPT4401 unit = new OPT4401();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "OPT4401")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "SERIAL")
				{
					Assign(ref name, words);
					unit.SerialNumber.FromSaveString(name);
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}
				else if ((words[0] == "START") && (words[1] == "ALGORITHMDATALIST"))
				{
					ReadAlgorithmDataList(new AlgorithmData[] { unit.AlgorithmData }, 4, 79);
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// Adds SEQUENCENUMBER to the OPT4401 pattern and passes 4 and 112 to the algorithm list
		/// reader.
		/// </summary>
		private LoopUnit ReadOPT4401i()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			OPT4401i unit = new OPT4401i();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "OPT4401i")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "SEQUENCENUMBER")
				{
					Assign(ref uIntValue, words);
					unit.SequenceNumber = uIntValue;
				}
				else if (words[0] == "SERIAL")
				{
					Assign(ref name, words);
					unit.SerialNumber.FromSaveString(name);
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}
				else if ((words[0] == "START") && (words[1] == "ALGORITHMDATALIST"))
				{
					ReadAlgorithmDataList(new AlgorithmData[] { unit.AlgorithmData }, 4, 112);
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// Reads the ADB2330 unit; the EXTLED key sets UseExternalLine, and there is no algorithm
		/// data block.
		/// </summary>
		private LoopUnit ReadADB2330()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			Boolean boolValue = false;
			BRARINIA.ZENRELIA.Data.Units.ADB2330 unit = new BRARINIA.ZENRELIA.Data.Units.ADB2330();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "ADB2330")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}
				else if (words[0] == "EXTLED")
				{
					// boolValue stays false until the first EXTLED line, so a unit without that
					// line keeps the flag false.
					Assign(ref boolValue, words);
					unit.UseExternalLine = boolValue;
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// Same pattern as the other algorithm-data detectors, passing 3 and 75.
		/// </summary>
		private LoopUnit ReadION2300()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			BRARINIA.ZENRELIA.Data.Units.ION2300 unit = new BRARINIA.ZENRELIA.Data.Units.ION2300();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "ION2300")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}
				else if ((words[0] == "START") && (words[1] == "ALGORITHMDATALIST"))
				{
					ReadAlgorithmDataList(new AlgorithmData[] { unit.AlgorithmData }, 3, 75);
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// Same pattern, passing 3 and 76 to the algorithm list reader.
		/// </summary>
		private LoopUnit ReadOPT2304()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			BRARINIA.ZENRELIA.Data.Units.OPT2304 unit = new BRARINIA.ZENRELIA.Data.Units.OPT2304();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "OPT2304")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}
				else if ((words[0] == "START") && (words[1] == "ALGORITHMDATALIST"))
				{
					ReadAlgorithmDataList(new AlgorithmData[] { unit.AlgorithmData }, 3, 76);
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// Same pattern, passing 1 and 3 to the algorithm list reader.
		/// </summary>
		private LoopUnit ReadAHD3308()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			BRARINIA.ZENRELIA.Data.Units.AHD3308 unit = new BRARINIA.ZENRELIA.Data.Units.AHD3308();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "AHD3308")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}
				else if ((words[0] == "START") && (words[1] == "ALGORITHMDATALIST"))
				{
					ReadAlgorithmDataList(new AlgorithmData[] { unit.AlgorithmData }, 1, 3);
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// Reads only the name, id and alarm points; any algorithm data block in the input is not
		/// handled by this reader.
		/// </summary>
		private LoopUnit ReadAHD2340_2341()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			AHD2340_2341 unit = new AHD2340_2341();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "AHD2340_2341")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());
					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;

				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 경보 확인 설비 제어기(AAFC)를 읽는다.
		/// </summary>
		private LoopUnit ReadAAFC()
		{
			// Reads the alarm acknowledge facility control, which adds a type, a zone and a fixed
			// table of zone and address pairs.
			String name = string.Empty;
			UInt32 uIntValue = 0;
			BRARINIA.ZENRELIA.Data.Units.AlarmAcknowledgeFacilityControl unit = new BRARINIA.ZENRELIA.Data.Units.AlarmAcknowledgeFacilityControl();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "AAFC")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "TYPE")
				{
					// The type token must be an eAAFCType name or a numeric string, or Enum.Parse
					// throws.
					unit.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), words[1]);
				}
				else if (words[0] == "AAFZONE")
				{
					// AAFZONE shares uIntValue with ID; the value is copied to AAFCZone at once.
					Assign(ref uIntValue, words);
					unit.AAFCZone = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ZONEADDRESSES"))
				{
					// The block is read as exactly five pairs of lines, each giving a zone and
					// then an address, with no end check inside; ZoneAddresses must hold at least
					// five entries.
					for (int i = 0; i < 5; i++)
					{
						words = NextLine();
						// Only the first token of each line is parsed; UInt32.Parse throws on text
						// that is not a non-negative integer in range. For example, lines "3" then
						// "12" give entry 0 zone 3 and address 12.
						unit.ZoneAddresses[i].Zone = UInt32.Parse(words[0]);
						words = NextLine();
						unit.ZoneAddresses[i].Address = UInt32.Parse(words[0]);
					}
				}

				// After the fifth address, this read takes the next line, which the loop then
				// checks for keys or the end tag.
				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 아날로그 복합감지기(AMD-4300)를 읽는다.
		/// </summary>
		private LoopUnit ReadAMD4300()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			AMD4300 unit = new AMD4300();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "AMD4300")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "FUNCTIONALITY")
				{
					// Functionality is written by ref into the field; it must appear before the
					// ALGORITHMDATALIST block, because that branch passes its current value on.
					Assign(ref unit.Functionality, words);
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}
				else if ((words[0] == "START") && (words[1] == "ALGORITHMDATALIST"))
				{
					// Smoke data comes first and heat data second in the array, and the
					// multi-sensor reader is given Functionality to decide how to read the block.
					ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { unit.SmokeAlgorithmData, unit.HeatAlgorithmData }, unit.Functionality);
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 발신기 모듈(MCP-3333)을 읽는다.
		/// </summary>
		private LoopUnit ReadMCP3333()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			MCP3333 unit = new MCP3333();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "MCP3333")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					// The alarm points are read first; the loop below then sets Parent on each
					// point and replaces its disable time channel.
					ReadAlarmPoints(unit.GetAlarmPoints());
					foreach (AlarmPoint ap in unit.GetAlarmPoints())
					{
						ap.Parent = unit;
						// Each point's disable time channel is forced to the document's first
						// internal time channel, replacing any channel set while the points were
						// read; this needs _Doc set and at least one internal channel.
						ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
					}
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 모니터 모듈(MCP-2333)을 읽는다.
		/// </summary>
		private LoopUnit ReadMCP2333()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			MCP2333 unit = new MCP2333();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "MCP2333")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());
					foreach (AlarmPoint ap in unit.GetAlarmPoints())
					{
						ap.Parent = unit;
						// Same as MCP-3333: every point is linked to the unit and given internal
						// time channel 0.
						ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
					}
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 릴레이 출력모듈(MCP-4333)을 읽는다.
		/// </summary>
		private LoopUnit ReadMCP4333()
		{
			String name = string.Empty;
			UInt32 uIntValue = 0;
			Boolean boolValue = false;
			// The unit is built as MCP4433 while the end tag checked is "MCP4333".
			MCP4433 unit = new MCP4433();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "MCP4333")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if (words[0] == "SEQUENCENUMBER")
				{
					Assign(ref uIntValue, words);
					unit.SequenceNumber = uIntValue;
				}
				else if (words[0] == "MLAR")
				{
					// MLAR is read through the shared boolValue; a unit without this line keeps
					// the unit's own default.
					Assign(ref boolValue, words);
					unit.MLAR = boolValue;
				}
				else if (words[0] == "SERIAL")
				{
					Assign(ref name, words);
					unit.SerialNumber.FromSaveString(name);
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());
					foreach (AlarmPoint ap in unit.GetAlarmPoints())
					{
						ap.Parent = unit;
						// Same override as the other MCP modules: internal time channel 0 becomes
						// every point's disable time channel.
						ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
					}
				}

				words = NextLine();
			}

			return unit;
		}

		/// <summary>
		/// 전압계(ZI-12821)를 읽는다.
		/// </summary>
		private LoopUnit ReadZI12821()
		{
			// The voltmeter reader handles only the name, id and alarm points.
			String name = string.Empty;
			UInt32 uIntValue = 0;
			BRARINIA.ZENRELIA.Data.Units.ZI12821 unit = new BRARINIA.ZENRELIA.Data.Units.ZI12821();
			String[] words = NextLine();
			while ((words != null) && (words.Length != 0) && (!CheckEnd(words, "ZI12821")))
			{
				if (words[0] == "NAME")
				{
					Assign(ref name, words);
					unit.Name = name;
				}
				else if (words[0] == "ID")
				{
					Assign(ref uIntValue, words);
					unit.Id = uIntValue;
				}
				else if ((words[0] == "START") && (words[1] == "ALARMPOINTS"))
				{
					ReadAlarmPoints(unit.GetAlarmPoints());

					// Each point read for the voltmeter is given this unit as Parent.
					foreach (AlarmPoint ap in unit.GetAlarmPoints())
						ap.Parent = unit;
				}

				words = NextLine();
			}

			return unit;
		}
		#endregion
	}
}
