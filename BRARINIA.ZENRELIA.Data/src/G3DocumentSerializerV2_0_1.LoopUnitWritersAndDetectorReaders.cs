/*
 * Turns loop units into a line-based text format and reads some of them back. Each typed writer
 * emits a START tag line, tab-indented KEY value lines, nested blocks written by shared helpers
 * (outputs, inputs, alarm points, algorithm data), and then a matching END line. The LoopUnit
 * overload picks the typed writer from the runtime type, and WriteLoopUnits wraps a whole
 * collection in a LOOPUNITS block. The readers pull tokenized lines with NextLine until CheckEnd
 * sees their END tag. They match each line by its first token, so the order of keys in a block
 * does not matter to them.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.IO;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_0_1 : IDocumentSerializer
	{

		/// <summary>
		/// The FANCONTROL line stores only the linked control's SystemGlobalFanControlId, not the
		/// object itself. Outputs are nested between the supervision and fan-control lines and the
		/// latch, enhanced, timing and activation lines that follow.
		/// </summary>
		private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
		{
			SW.WriteLine(Indent + "START MIO3361FORFANCONTROL");
			SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			SW.WriteLine(Indent + "\t" + "SUPERVISED " + LU.InputSupervised.ToString());

			// With no linked fan control the FANCONTROL key is left out entirely, so whatever
			// reads this block has to cope with the key being absent.
			if (LU.FanControl != null)
				SW.WriteLine(Indent + "\t" + "FANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());

			WriteOutputs(LU.GetOutputs(), Indent + "\t");

			SW.WriteLine(Indent + "\t" + "LATCHOUTPUT " + LU.OutputLatched.ToString());
			SW.WriteLine(Indent + "\t" + "LATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
			SW.WriteLine(Indent + "\t" + "ENHANCED " + LU.EnhancedFanControl.ToString());
			SW.WriteLine(Indent + "\t" + "FAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
			SW.WriteLine(Indent + "\t" + "ACTIVATION " + LU.Activation.ToString());
			SW.WriteLine(Indent + "END MIO3361FORFANCONTROL");
		}

		/// <summary>
		/// Output-only units all share one shape: ID and NAME lines, then the outputs block nested
		/// one tab deeper than the tag lines.
		/// </summary>
		private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START AB4380");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");

			_SW.WriteLine(Indent + "END AB4380");
		}

		private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START LI4383");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");

			_SW.WriteLine(Indent + "END LI4383");
		}

		private void WriteLoopUnit(TwoOutputs9901 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9901");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");

			_SW.WriteLine(Indent + "END 9901");
		}

		/// <summary>
		/// Input-only counterpart of the output-only writers, with the inputs block nested one tab
		/// deeper.
		/// </summary>
		private void WriteLoopUnit(TwoInputs9902 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9902");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");

			_SW.WriteLine(Indent + "END 9902");
		}

		private void WriteLoopUnit(ZoneInterface9903 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9903");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

			// Alarm points are nested one tab deeper than the START/END tag lines.
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

			_SW.WriteLine(Indent + "END 9903");
		}

		/// <summary>
		/// Inputs are written before outputs for this unit.
		/// </summary>
		private void WriteLoopUnit(TwoOutputsTwoInputs9904 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9904");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");

			_SW.WriteLine(Indent + "END 9904");
		}

		private void WriteLoopUnit(ZoneInterfaceFor4Zones9905 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9905");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			// The four usage flags are written by fixed index, so ZoneIsUsed must hold at least
			// four entries. With fewer, an IndexOutOfRangeException stops the write partway
			// through the block.
			_SW.WriteLine(Indent + "\t" + "USED0 " + LU.ZoneIsUsed[0].ToString());
			_SW.WriteLine(Indent + "\t" + "USED1 " + LU.ZoneIsUsed[1].ToString());
			_SW.WriteLine(Indent + "\t" + "USED2 " + LU.ZoneIsUsed[2].ToString());
			_SW.WriteLine(Indent + "\t" + "USED3 " + LU.ZoneIsUsed[3].ToString());

			// Every unused zone gets a fresh ZoneLineAlarmPoint, so the list writer receives an
			// object in every slot. For example, flags true,false,true,false put placeholders at
			// indexes 1 and 3, while 0 and 2 keep their real alarm points.
			for (int i = 0; i < LU.ZoneIsUsed.Length; i++)
			{
				if (!LU.ZoneIsUsed[i])
					LU.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint();
			}

			WriteZoneLineAlarmPoints(LU.ZoneLineAlarmPoints, "\t" + Indent);

			// Afterwards the unused slots are set back to null, so writing leaves those zones
			// empty. Any object an unused slot held before the write is lost, because the
			// placeholder overwrote it.
			for (int i = 0; i < LU.ZoneIsUsed.Length; i++)
			{
				if (!LU.ZoneIsUsed[i])
					LU.ZoneLineAlarmPoints[i] = null;
			}


			_SW.WriteLine(Indent + "END 9905");
		}

		private void WriteLoopUnit(AlarmDeviceUnit9906 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9906");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");

			_SW.WriteLine(Indent + "END 9906");
		}

		/// <summary>
		/// This unit carries nothing beyond its ID and NAME lines.
		/// </summary>
		private void WriteLoopUnit(IsolatorForPowerSupply9907 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9907");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

			_SW.WriteLine(Indent + "END 9907");
		}

		private void WriteLoopUnit(OpticalSmokeDetector9909 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9909");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

			// The single AlgorithmData is wrapped in a one-element array so the list writer can be
			// reused for it.
			WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

			_SW.WriteLine(Indent + "END 9909");
		}

		private void WriteLoopUnit(AHD9910 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9910");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

			// Only the heat algorithm data is written, wrapped in a one-element array like the
			// smoke detector's.
			WriteAlgorithmDataList(new AlgorithmData[] { LU.HeatAlgorithmData }, "\t" + Indent);

			_SW.WriteLine(Indent + "END 9910");
		}

		private void WriteLoopUnit(MCP9911 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9911");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

			_SW.WriteLine(Indent + "END 9911");
		}

		private void WriteLoopUnit(FourOutputs9912 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9912");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");

			_SW.WriteLine(Indent + "END 9912");
		}

		private void WriteLoopUnit(EightInputs9913 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9913");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");

			_SW.WriteLine(Indent + "END 9913");
		}

		private void WriteLoopUnit(TwoOutputsTwoInputs9915 LU, string Indent)
		{
			_SW.WriteLine(Indent + "START 9915");

			_SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");

			_SW.WriteLine(Indent + "END 9915");
		}

		/// <summary>
		/// SEQUENCENUMBER is written as a plain number; Read4610 reads it back with the same Assign
		/// call used for ID.
		/// </summary>
		private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
		{
			SW.WriteLine(Indent + "START 4610");

			SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			SW.WriteLine(Indent + "\t" + "SEQUENCENUMBER " + LU.SequenceNumber.ToString());

			SW.WriteLine(Indent + "END 4610");
		}

		private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
		{
			SW.WriteLine(Indent + "START 4601");

			SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
			SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
			// The sound types are written as enum names through ToString, which is the form
			// Read4601 parses back with Enum.Parse.
			_SW.WriteLine(Indent + "\t" + "HIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\t" + "MEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\t" + "LOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");

			SW.WriteLine(Indent + "END 4601");
		}

		private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
		{
			// A null unit produces no output at all, not even an empty START/END pair.
			if (LU != null)
			{
				SW.WriteLine(Indent + "START AAFC");

				SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());
				SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);
				SW.WriteLine(Indent + "\t" + "AAFZONE " + LU.AAFCZone.ToString());

				SW.WriteLine(Indent + "\t" + "START ZONEADDRESSES");
				// Exactly five zone/address pairs are written, each value on its own doubly
				// indented line, zone first and then address. ZoneAddresses must hold at least
				// five entries, and any entries past the fifth are not written.
				for (int i = 0; i < 5; i++)
				{
					SW.WriteLine(Indent + "\t" + "\t" + LU.ZoneAddresses[i].Zone.ToString());
					SW.WriteLine(Indent + "\t" + "\t" + LU.ZoneAddresses[i].Address.ToString());
				}
				SW.WriteLine(Indent + "\t" + "END ZONEADDRESSES");

				SW.WriteLine(Indent + "END AAFC");
			}
		}

		/// <summary>
		/// The unit is dispatched by an is-chain on its runtime type, so the order of the branches
		/// matters: is also matches derived types, and the first branch that matches wins. A unit
		/// that matches no branch, including null, writes nothing and raises no error.
		/// </summary>
		private void WriteLoopUnit(LoopUnit LU, string Indent)
		{
			if (LU is ExitLight)
				WriteLoopUnit((ExitLight)LU, Indent);
			else if (LU is MultiDetectorWithCO4402)
				WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
			else if (LU is OPT4301)
				WriteLoopUnit((OPT4301)LU, Indent);
			else if (LU is AMD4400)
				WriteLoopUnit((AMD4400)LU, Indent);
			else if (LU is OPT4401)
				WriteLoopUnit((OPT4401)LU, Indent);
			else if (LU is ADB2330)
				WriteLoopUnit((ADB2330)LU, Indent);
			else if (LU is ION2300)
				WriteLoopUnit((ION2300)LU, Indent);
			else if (LU is OPT2304)
				WriteLoopUnit((OPT2304)LU, Indent);
			else if (LU is AHD3308)
				WriteLoopUnit((AHD3308)LU, Indent);
			else if (LU is AHD2340_2341)
				WriteLoopUnit((AHD2340_2341)LU, Indent);
			else if (LU is AMD4300)
				WriteLoopUnit((AMD4300)LU, Indent);
			else if (LU is MCP3333)
				WriteLoopUnit((MCP3333)LU, Indent);
			else if (LU is MCP2333)
				WriteLoopUnit((MCP2333)LU, Indent);
			else if (LU is MCP4433)
				WriteLoopUnit((MCP4433)LU, Indent);
			else if (LU is ZI12821)
				WriteLoopUnit((ZI12821)LU, Indent);
			else if (LU is SCI4370)
				WriteLoopUnit((SCI4370)LU, Indent);
			else if (LU is EPS3366)
				WriteLoopUnit((EPS3366)LU, Indent);
			else if (LU is SU23364)
				WriteLoopUnit((SU23364)LU, Indent);
			else if (LU is ASI3377)
				WriteLoopUnit((ASI3377)LU, Indent);
			else if (LU is ASI4477)
				WriteLoopUnit((ASI4477)LU, Indent);
            else if (LU is ASB3378)
                WriteLoopUnit((ASB3378)LU, Indent);
			else if (LU is ASB3379)
				WriteLoopUnit((ASB3379)LU, Indent);
			else if (LU is MIO3361)
				WriteLoopUnit((MIO3361)LU, Indent);
			else if (LU is MIO3361ForFanControl)
				WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
			else if (LU is AddressableBeacon4380)
				WriteLoopUnit((AddressableBeacon4380)LU, Indent);
			else if (LU is EnhancedLightIndicator4383)
				WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
			else if (LU is TwoOutputs9901)
				WriteLoopUnit((TwoOutputs9901)LU, Indent);
			else if (LU is TwoInputs9902)
				WriteLoopUnit((TwoInputs9902)LU, Indent);
			else if (LU is ZoneInterface9903)
				WriteLoopUnit((ZoneInterface9903)LU, Indent);
			else if (LU is TwoOutputsTwoInputs9904)
				WriteLoopUnit((TwoOutputsTwoInputs9904)LU, Indent);
			else if (LU is ZoneInterfaceFor4Zones9905)
				WriteLoopUnit((ZoneInterfaceFor4Zones9905)LU, Indent);
			else if (LU is AlarmDeviceUnit9906)
				WriteLoopUnit((AlarmDeviceUnit9906)LU, Indent);
			else if (LU is IsolatorForPowerSupply9907)
				WriteLoopUnit((IsolatorForPowerSupply9907)LU, Indent);
			else if (LU is OpticalSmokeDetector9909)
				WriteLoopUnit((OpticalSmokeDetector9909)LU, Indent);
			else if (LU is AHD9910)
				WriteLoopUnit((AHD9910)LU, Indent);
			else if (LU is MCP9911)
				WriteLoopUnit((MCP9911)LU, Indent);
			else if (LU is FourOutputs9912)
				WriteLoopUnit((FourOutputs9912)LU, Indent);
			else if (LU is EightInputs9913)
				WriteLoopUnit((EightInputs9913)LU, Indent);
			else if (LU is TwoOutputsTwoInputs9915)
				WriteLoopUnit((TwoOutputsTwoInputs9915)LU, Indent);
			else if (LU is AddressableBaseStationForWirelessUnits4610)
				WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
			else if (LU is WirelessPhotoelectricSmokeDetector4601)
				WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
			else if (LU is AlarmAcknowledgeFacilityControl)
				WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            else if (LU is AspectLazeer)
                WriteLoopUnit((AspectLazeer)LU, Indent);
            else if (LU is AspectNitroGrizzle)
                WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
        }

		/// <summary>
		/// Each unit is written one tab deeper than the LOOPUNITS tags; an empty collection still
		/// yields the START and END lines.
		/// </summary>
		private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
		{
			_SW.WriteLine(Indent + "START LOOPUNITS");

			foreach (LoopUnit LU in LoopUnits)
				WriteLoopUnit(LU, Indent + "\t");

			_SW.WriteLine(Indent + "END LOOPUNITS");
		}

		/// <summary>
		/// Builds a new wireless smoke detector from the lines that follow, up to its END line.
		/// </summary>
		private LoopUnit Read4601()
		{
			string String = string.Empty;

			uint Key = 0;

			WirelessPhotoelectricSmokeDetector4601 LU = new WirelessPhotoelectricSmokeDetector4601();

			// The loop stops on a null line, an empty token array or the matching END 4601. Keys
			// it does not recognise are skipped silently, and any field not present in the file
			// keeps its constructor default.
			for (string[] Strings = NextLine(); (Strings != null) && (Strings.Length > 0) && !CheckEnd(Strings, "4601"); Strings = NextLine())
			{
				if (Strings[0] == "NAME")
				{
					// The String and Key locals are reused for each field, and every value is
					// copied onto the unit at once, so the reuse never mixes fields.
					Assign(ref String, Strings);
					LU.Name = String;
				}
				else if (Strings[0] == "ID")
				{
					Assign(ref Key, Strings);
					LU.Id = Key;
				}
				else if (Strings[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					// Enum.Parse is case-sensitive by default and throws ArgumentException for a
					// name that is not in eSoundType. A line holding only the key throws
					// IndexOutOfRangeException at Strings[1].
					LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Strings[1]);
				}
				else if (Strings[0] == "LOWPRIORITYSOUNDTYPE")
				{
					LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Strings[1]);
				}
				else if (Strings[0] == "MEDPRIORITYSOUNDTYPE")
				{
					LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Strings[1]);
				}
				else if (Strings[0] == "START")
				{
					// Only OUTPUTS and ALARMPOINTS blocks are handled here. A START line naming
					// any other block is ignored, and its inner lines then reach this loop as
					// ordinary keys.
					if (Strings[1] == "OUTPUTS")
						ReadOutputs(LU.GetOutputs());
					else if (Strings[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(LU.GetAlarmPoints());

						// Each alarm point's Parent is set once reading is done, so every point
						// read into the unit links back to it.
						foreach (AlarmPoint AP in LU.GetAlarmPoints())
							AP.Parent = LU;
					}
				}
			}

			return LU;
		}

		/// <summary>
		/// Reads a wireless base station's ID, NAME and SEQUENCENUMBER; any of the three missing
		/// from the file keeps its default.
		/// </summary>
		private LoopUnit Read4610()
		{
			string String = string.Empty;

			uint Key = 0;

			AddressableBaseStationForWirelessUnits4610 LU = new AddressableBaseStationForWirelessUnits4610();

			for (string[] Strings = NextLine(); (Strings != null) && (Strings.Length > 0) && !CheckEnd(Strings, "4610"); Strings = NextLine())
			{
				if (Strings[0] == "NAME")
				{
					Assign(ref String, Strings);
					LU.Name = String;
				}
				else if (Strings[0] == "ID")
				{
					Assign(ref Key, Strings);
					LU.Id = Key;
				}
				else if (Strings[0] == "SEQUENCENUMBER")
				{
					Assign(ref Key, Strings);
					LU.SequenceNumber = Key;
				}
			}

			return LU;
		}

		/// <summary>
		/// Reads alarm points and one algorithm-data entry for this detector type, ending at END
		/// OPT4301.
		/// </summary>
		private LoopUnit ReadOPT4301()
		{
			string String = string.Empty;

			uint Key = 0;

			OPT4301 LU = new OPT4301();

			for (string[] Strings = NextLine(); (Strings != null) && (Strings.Length > 0) && !CheckEnd(Strings, "OPT4301"); Strings = NextLine())
			{
				if (Strings[0] == "NAME")
				{
					Assign(ref String, Strings);
					LU.Name = String;
				}
				else if (Strings[0] == "ID")
				{
					Assign(ref Key, Strings);
					LU.Id = Key;
				}
				else if (Strings[0] == "START")
				{
					if (Strings[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(LU.GetAlarmPoints());

						foreach (AlarmPoint AP in LU.GetAlarmPoints())
							AP.Parent = LU;
					}
					else if (Strings[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 0, 2);
				}
			}

			return LU;
		}
	}
}
