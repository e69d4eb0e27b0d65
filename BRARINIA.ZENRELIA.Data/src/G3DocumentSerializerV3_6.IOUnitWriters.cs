/*
 * Turns each kind of loop unit into a block of tab-indented text lines passed to WL, one overload
 * per unit type, with C# choosing the overload from the argument's compile-time type. Each block
 * opens with a START tag and closes with an END tag carrying the same name, then lists ID and NAME
 * followed by type-specific key/value lines. Nested input, output, alarm-point and algorithm
 * sections go to WriteInputs, WriteOutputs, WriteAlarmPoints and WriteAlgorithmData with one more
 * tab of indent, so nesting depth is carried by the Indent string alone. For KeyLEDUnit and
 * IOUnitBase the tag name comes from GetStartEndTag, which maps a numeric type code to a name.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
	{
		/// <summary>
		/// Every line is the caller's Indent plus a keyword and the value's default string
		/// conversion. Child lines get one extra tab, and START and END use the same literal so
		/// each block is bracketed by a matching pair.
		/// </summary>
		private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
		{
			WL(Indent + "START 4487");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			// Here the outputs section comes before the sound-type lines. Several other writers
			// emit it after them, so the position of WriteOutputs differs from unit to unit.
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
			WL(Indent + "\tMLAR " + LU.MLAR);
			// The serial number is written through ToSaveString rather than the default string
			// conversion that every other value here uses.
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "END 4487");
		}

		private void WriteLoopUnit(ASB4479 LU, string Indent)
		{
			WL(Indent + "START 4479");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
			WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode);
			WL(Indent + "END 4479");
		}

		private void WriteLoopUnit(ASI3377 LU, string Indent)
		{
			// Unlike the 4487 and 4479 writers, this one writes the three sound types before
			// delegating to WriteOutputs.
			WL(Indent + "START ASI3377");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);

			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END ASI3377");
		}

		private void WriteLoopUnit(ASI4477 LU, string Indent)
		{
			WL(Indent + "START ASI4477");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
			WL(Indent + "END ASI4477");
		}

		private void WriteLoopUnit(ASB3378 LU, string Indent)
		{
			WL(Indent + "START ASB3378");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END ASB3378");
		}

		private void WriteLoopUnit(ASB3379 LU, string Indent)
		{
			WL(Indent + "START ASB3379");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput);
			WL(Indent + "END ASB3379");
		}

		private void WriteLoopUnit(IOUnit4462 LU, string Indent)
		{
			// The sequence number goes under the key SCI here, while the sounder and VAD writers
			// put the same property under SEQUENCENUMBER.
			WL(Indent + "START IO4462");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tSCI " + LU.SequenceNumber);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "\tNAME " + LU.Name);
			// This unit writes only an inputs section and no outputs section.
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WL(Indent + "END IO4462");
		}

		/// <summary>
		/// The codes do not run in the same order as the names: 101 gives DALRINOR1203, while 104
		/// gives DALRINOR1200. Any code outside 101 to 108 yields "ERROR" instead of throwing, and
		/// that value goes into both the START and the END tag.
		/// </summary>
		private string GetStartEndTag(uint lutype)
		{
			switch (lutype)
			{
				case 104:
					return "DALRINOR1200";
				case 103:
					return "DALRINOR1201";
				case 102:
					return "DALRINOR1202";
				case 101:
					return "DALRINOR1203";
				case 105:
					return "DALRINOR1207";
				case 106:
					return "DALRINOR1208";
				case 107:
					return "DALRINOR1209";
				case 108:
					return "DALRINOR1210";
				default:
					return "ERROR";
			}
		}

		private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
		{
			// GetStartEndTag is called separately for START and END. The two tags match as long as
			// LU.Type returns the same code on both reads.
			WL(Indent + "START " + GetStartEndTag(LU.Type));
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END " + GetStartEndTag(LU.Type));
		}

		private void WriteLoopUnit(IOUnitBase LU, string Indent)
		{
			// This overload writes SCI together with both an inputs and an outputs section, for
			// any IOUnitBase argument that no more specific overload matches at compile time.
			WL(Indent + "START " + GetStartEndTag(LU.Type));
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tSCI " + LU.SequenceNumber);
			WL(Indent + "\tNAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END " + GetStartEndTag(LU.Type));
		}
		private void WriteLoopUnit(MIO3361 LU, string Indent)
		{
			WL(Indent + "START MIO3361");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			// AlarmAtShortCircuit is read at indexes 0 and 1, so it must hold at least two
			// elements or an IndexOutOfRangeException is thrown.
			WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0]);
			WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1]);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END MIO3361");
		}

		private void WriteLoopUnit(MIO4461 LU, string Indent)
		{
			WL(Indent + "START MIO4461");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tSCI " + LU.SequenceNumber);
			WL(Indent + "\tNAME " + LU.Name);
			// The order here is ID, SCI, NAME, then both short-circuit flags and SERIAL. The 3361
			// writer has no SCI or SERIAL line.
			WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0]);
			WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1]);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END MIO4461");
		}

		private void WriteLoopUnit(ExitLight LU, string Indent)
		{
			WL(Indent + "START EXITLIGHT");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tLIGHTTYPE " + LU.LightType);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END EXITLIGHT");
		}

		private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
		{
			WL(Indent + "START MIO3361FORFANCONTROL");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSUPERVISED " + LU.InputSupervised);
			// When FanControl is null the FANCONTROL line is left out entirely, so the number of
			// lines in this block varies. Only the control's SystemGlobalFanControlId is written,
			// not the whole object.
			if (LU.FanControl != null)
			{
				WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId);
			}
			if (LU.FanPhaseFault != null)
			{
				// The phase-fault link is stored by its Name alone.
				WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
			}
			// This variant writes outputs but no inputs section. The latch, enhanced, fault-time
			// and activation settings follow after the outputs.
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan);
			WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched);
			WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched);
			WL(Indent + "\tENHANCED " + LU.EnhancedFanControl);
			WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime);
			WL(Indent + "\tACTIVATION " + LU.Activation);
			WL(Indent + "END MIO3361FORFANCONTROL");
		}

		private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
		{
			WL(Indent + "START MIO4461FORFANCONTROL");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSUPERVISED " + LU.InputSupervised);
			WL(Indent + "\tSCI " + LU.SequenceNumber);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			if (LU.FanControl != null)
			{
				WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId);
			}
			if (LU.FanPhaseFault != null)
			{
				WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
			}
			// The 4461 fan-control variant also writes an inputs section, plus SCI and SERIAL
			// lines placed before the optional fan links.
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan);
			WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched);
			WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched);
			WL(Indent + "\tENHANCED " + LU.EnhancedFanControl);
			WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime);
			WL(Indent + "\tACTIVATION " + LU.Activation);
			WL(Indent + "END MIO4461FORFANCONTROL");
		}

		private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
		{
			WL(Indent + "START AB4380");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END AB4380");
		}

		private void WriteLoopUnit(VisualAlarmDevice4381 LU, string Indent)
		{
			WL(Indent + "START VAD4381");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
			WL(Indent + "\tMLAR " + LU.MLAR);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END VAD4381");
		}

		private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
		{
			WL(Indent + "START LI4383");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END LI4383");
		}

		private void WriteLoopUnit(VAD4483 LU, string Indent)
		{
			WL(Indent + "START VAD4483");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			// The VOL key carries the Coverage value.
			WL(Indent + "\tVOL " + LU.Coverage);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END VAD4483");
		}

		private void WriteLoopUnit(LI4418 LU, string Indent)
		{
			WL(Indent + "START LI4418");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END LI4418");
		}
		private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
		{
			// The 4610 block has no inputs, outputs or sound types; it holds only the identity
			// lines and the sequence number.
			WL(Indent + "START 4610");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
			WL(Indent + "END 4610");
		}

		private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4630 LU, string Indent)
		{
			WL(Indent + "START 4630");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
			// The 4630 block extends the 4610 layout with CHANNEL and MULTIHOP lines after the
			// sequence number.
			WL(Indent + "\tCHANNEL " + LU.Channel);
			WL(Indent + "\tMULTIHOP " + LU.Multihop);
			WL(Indent + "END 4630");
		}

		private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
		{
			WL(Indent + "START 4601");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			// Alarm points are written before the sound types and outputs in the wireless detector
			// blocks.
			WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END 4601");
		}

		private void WriteLoopUnit(WirelessMultiDetector4621 LU, string Indent)
		{
			WL(Indent + "START 4621");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "\tDETECTIONMODE " + LU.DetectorMode);
			// SmokeDetectorDisableTimeChannel must be non-null here, because its Name is read
			// directly; a null value ends the write with a NullReferenceException.
			WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
			// The algorithm-data section appears only in Maximiser mode. In every other detection
			// mode the block goes straight from the sound types to the outputs.
			if (LU.DetectorMode == eDetectionMode.Maximiser)
			{
				WriteAlgorithmData(LU.AlgorithmData, Indent + "\t");
			}
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END 4621");
		}

		private void WriteLoopUnit(WirelessMCP4614 LU, string Indent)
		{
			WL(Indent + "START 4614");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			// The wireless 4614 writes only alarm points, with no outputs or sound types.
			WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
			WL(Indent + "END 4614");
		}

		private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
		{
			// A null unit produces no lines at all, not even START and END, so the output then has
			// no AAFC block.
			if (LU != null)
			{
				WL(Indent + "START AAFC");
				WL(Indent + "\tID " + LU.Id);
				WL(Indent + "\tNAME " + LU.Name);
				WL(Indent + "\tAAFZONE " + LU.AAFCZone);
				WL(Indent + "\tREPEATCOUNTER " + LU.RepeatCounter);
				WL(Indent + "\tABORTDELAYONHEAT " + LU.AbortDelayOnHeat);
				WL(Indent + "\tTYPE " + LU.AAFCType);
				WL(Indent + "\tSTART ZONEADDRESSES");

				// Exactly five zone/address pairs are written, so ZoneAddresses must hold at least
				// five entries. Each pair becomes two bare lines at two extra tabs, zone first and
				// then address, with no keywords; position alone tells them apart. For example,
				// five pairs give ten lines between the ZONEADDRESSES tags.
				for (int i = 0; i < 5; i++)
				{
					WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone);
					WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address);
				}

				WL(Indent + "\tEND ZONEADDRESSES");
				WL(Indent + "END AAFC");
			}
		}

		private void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, string Indent)
		{
			// As in the wired variant, a null unit writes nothing. This block differs from AAFC
			// only in its WAAFC tag and in having no TYPE line.
			if (LU != null)
			{
				WL(Indent + "START WAAFC");
				WL(Indent + "\tID " + LU.Id);
				WL(Indent + "\tNAME " + LU.Name);
				WL(Indent + "\tAAFZONE " + LU.AAFCZone);
				WL(Indent + "\tREPEATCOUNTER " + LU.RepeatCounter);
				WL(Indent + "\tABORTDELAYONHEAT " + LU.AbortDelayOnHeat);
				WL(Indent + "\tSTART ZONEADDRESSES");

				for (int i = 0; i < 5; i++)
				{
					WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone);
					WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address);
				}

				WL(Indent + "\tEND ZONEADDRESSES");
				WL(Indent + "END WAAFC");
			}
		}
	}
}
