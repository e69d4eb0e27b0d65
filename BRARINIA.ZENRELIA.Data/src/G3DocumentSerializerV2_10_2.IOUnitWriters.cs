/*
 * Writes each loop unit as a text block: a "START tag" line, then one "KEY value" line per
 * setting, then a matching "END tag" line, with every inner line one tab deeper than the block.
 * The dispatcher WriteLoopUnit(LoopUnit) tests the unit's runtime type and casts it, so the
 * compiler picks the typed overload for that class. Most overloads write ID and NAME first, then
 * their own fields. Inputs, outputs and alarm points go to WriteInputs, WriteOutputs and
 * WriteAlarmPoints, which get the indent plus one more tab. Every line goes out through WL, so the
 * order of calls inside each overload is the order of lines in the block.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.Data {
	public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer {

		/// <summary>
		/// Writes ID, NAME and the three priority sound types, then hands the outputs to
		/// WriteOutputs one tab deeper. Nothing else is written between that outputs section and
		/// END.
		/// </summary>
		private void WriteLoopUnit(ASB3378 LU, String Indent) {
			WL(Indent + "START ASB3378");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);

			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END ASB3378");
		}

		/// <summary>
		/// Writes the same lines as the ASB3378 writer under its own tag, plus one extra HIGHSOUND
		/// line.
		/// </summary>
		private void WriteLoopUnit(ASB3379 LU, String Indent) {
			WL(Indent + "START ASB3379");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);

			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			// HIGHSOUND comes after the outputs section, not with the other sound settings. In the
			// file it therefore sits between the last output line and END.
			WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
			WL(Indent + "END ASB3379");
		}

		/// <summary>
		/// The tag is IO4462, not the class name. SCI carries SequenceNumber, and SERIAL uses
		/// ToSaveString rather than ToString. Only inputs are written.
		/// </summary>
		private void WriteLoopUnit(IOUnit4462 LU, String Indent) {
			WL(Indent + "START IO4462");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WL(Indent + "END IO4462");
		}

		/// <summary>
		/// Maps a numeric unit type to the tag that opens and closes its block. The numbers are not
		/// in tag order, so 101 maps to DALRINOR1203 and 104 maps to DALRINOR1200. Any value not listed
		/// gives "ERROR", and the unit is still written under that tag.
		/// </summary>
		private string GetStartEndTag(UInt32 lutype) {
			switch(lutype) {
				case 104: return "DALRINOR1200";
				case 103: return "DALRINOR1201";
				case 102: return "DALRINOR1202";
				case 101: return "DALRINOR1203";

				case 105: return "DALRINOR1207";
				case 106: return "DALRINOR1208";
				case 107: return "DALRINOR1209";
				case 108: return "DALRINOR1210";
				default: return "ERROR";
			}
		}

		/// <summary>
		/// Each of the two tag lines calls GetStartEndTag on LU.Type, so START and END match while
		/// Type stays the same. For example, Type 102 gives "START DALRINOR1202" … "END
		/// DALRINOR1202". This block has no SCI line, and inputs come before outputs.
		/// </summary>
		private void WriteLoopUnit(KeyLEDUnit LU, String Indent) {
			WL(Indent + "START " + GetStartEndTag(LU.Type));
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);

			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END " + GetStartEndTag(LU.Type));
		}

		/// <summary>
		/// Builds the same layout as the KeyLEDUnit writer, with an SCI line after ID. A Type
		/// missing from GetStartEndTag still writes the whole block, between "START ERROR" and "END
		/// ERROR".
		/// </summary>
		private void WriteLoopUnit(IOUnitBase LU, String Indent) {
			WL(Indent + "START " + GetStartEndTag(LU.Type));
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END " + GetStartEndTag(LU.Type));
		}

		/// <summary>
		/// Indices 0 and 1 of AlarmAtShortCircuit become the keys ALARMWHENSHORTCIRCUIT1 and 2. The
		/// array must have at least two elements, or the indexer throws before END is written.
		/// </summary>
		private void WriteLoopUnit(MIO3361 LU, String Indent) {
			WL(Indent + "START MIO3361");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
			WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END MIO3361");
		}

		/// <summary>
		/// Writes the MIO3361 layout with SCI after ID and SERIAL after the two short-circuit
		/// flags.
		/// </summary>
		private void WriteLoopUnit(MIO4461 LU, String Indent) {
			WL(Indent + "START MIO4461");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
			WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END MIO4461");
		}

		/// <summary>
		/// LIGHTTYPE is written before the inputs and outputs sections.
		/// </summary>
		private void WriteLoopUnit(ExitLight LU, String Indent) {
			WL(Indent + "START EXITLIGHT");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tLIGHTTYPE " + LU.LightType.ToString());
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END EXITLIGHT");
		}

		/// <summary>
		/// Writes SUPERVISED before the optional links. It writes outputs but no inputs, and every
		/// fan setting comes after the outputs section.
		/// </summary>
		private void WriteLoopUnit(MIO3361ForFanControl LU, String Indent) {
			WL(Indent + "START MIO3361FORFANCONTROL");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());

			// FANCONTROL and FANPHASEFAULT are written only when the linked object is set, so a
			// saved block may have neither, one or both. The fan control is stored as its
			// SystemGlobalFanControlId, and the phase fault by its Name.
			if(LU.FanControl != null) {
				WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
			}
			if(LU.FanPhaseFault != null) {
				WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
			}

			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
			WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
			WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
			WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
			WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
			WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
			WL(Indent + "END MIO3361FORFANCONTROL");
		}

		/// <summary>
		/// Differs from the MIO3361 fan writer in three ways: SCI and SERIAL follow SUPERVISED, an
		/// inputs section comes before the outputs, and the fan settings after them keep the same
		/// order.
		/// </summary>
		private void WriteLoopUnit(MIO4461ForFanControl LU, String Indent) {
			WL(Indent + "START MIO4461FORFANCONTROL");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
			WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

			// The same null rule as the MIO3361 fan writer: each link line appears only when its
			// object is non-null.
			if(LU.FanControl != null) {
				WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
			}
			if(LU.FanPhaseFault != null) {
				WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
			}

			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
			WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
			WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
			WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
			WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
			WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
			WL(Indent + "END MIO4461FORFANCONTROL");
		}

		/// <summary>
		/// Writes ID, NAME and outputs only.
		/// </summary>
		private void WriteLoopUnit(AddressableBeacon4380 LU, String Indent) {
			WL(Indent + "START AB4380");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END AB4380");
		}

		/// <summary>
		/// Here SCI follows NAME, where IOUnitBase puts it before NAME.
		/// </summary>
		private void WriteLoopUnit(VisualAlarmDevice4381 LU, String Indent) {
			WL(Indent + "START VAD4381");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END VAD4381");
		}

		/// <summary>
		/// Writes ID, NAME and outputs only, under the tag LI4383.
		/// </summary>
		private void WriteLoopUnit(EnhancedLightIndicator4383 LU, String Indent) {
			WL(Indent + "START LI4383");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END LI4383");
		}

		/// <summary>
		/// SERIAL goes between NAME and the outputs section.
		/// </summary>
		private void WriteLoopUnit(LI4418 LU, String Indent) {
			WL(Indent + "START LI4418");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END LI4418");
		}

		/// <summary>
		/// The sequence number uses the key SEQUENCENUMBER, not SCI. No inputs or outputs are
		/// written.
		/// </summary>
		private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, String Indent) {
			WL(Indent + "START 4610");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "END 4610");
		}

		/// <summary>
		/// Alarm points come first, then the three sound types, then outputs, each section one tab
		/// deeper than the tag.
		/// </summary>
		private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, String Indent) {
			WL(Indent + "START 4601");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END 4601");
		}

		/// <summary>
		/// Writes ID, NAME and the alarm points only.
		/// </summary>
		private void WriteLoopUnit(WirelessMCP4614 LU, String Indent) {
			WL(Indent + "START 4614");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
			WL(Indent + "END 4614");
		}

		/// <summary>
		/// A null unit writes nothing at all, not even the START line. Through the dispatcher this
		/// cannot happen, because an "is" test is false for null.
		/// </summary>
		private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, String Indent) {
			if(LU != null) {
				WL(Indent + "START AAFC");
				WL(Indent + "\tID " + LU.Id.ToString());
				WL(Indent + "\tNAME " + LU.Name);
				WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
				WL(Indent + "\tTYPE " + LU.AAFCType.ToString());
				// The nested ZONEADDRESSES block has its own START and END lines, and its entries
				// are indented two tabs.
				WL(Indent + "\tSTART ZONEADDRESSES");
				// Exactly five entries are always written, whatever ZoneAddresses holds. Each
				// entry gives two bare lines, zone then address, with no key. So i from 0 to 4
				// puts ten value lines between START ZONEADDRESSES and END ZONEADDRESSES.
				// ZoneAddresses needs at least five non-null entries.
				for(int i = 0; i < 5; i++) {

					WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
					WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
				}
				WL(Indent + "\tEND ZONEADDRESSES");
				WL(Indent + "END AAFC");
			}
		}

		/// <summary>
		/// Same layout as the AAFC writer under the tag WAAFC, but with no TYPE line.
		/// </summary>
		private void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, String Indent) {
			if(LU != null) {
				WL(Indent + "START WAAFC");
				WL(Indent + "\tID " + LU.Id.ToString());
				WL(Indent + "\tNAME " + LU.Name);
				WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
				WL(Indent + "\tSTART ZONEADDRESSES");
				// As in the AAFC writer, five entries give ten unkeyed lines, zone before address,
				// read from indices 0 to 4.
				for(int i = 0; i < 5; i++) {
					WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
					WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
				}
				WL(Indent + "\tEND ZONEADDRESSES");
				WL(Indent + "END WAAFC");
			}
		}

		/// <summary>
		/// Picks the writer from the unit's runtime type. Each cast makes overload resolution
		/// choose the typed method instead of calling this one again.
		/// </summary>
		private void WriteLoopUnit(LoopUnit LU, String Indent) {
			// This test stands apart from the chain below. A KeyLEDUnit is written here and is
			// then still tested against every branch that follows.
			if(LU is KeyLEDUnit) {
				WriteLoopUnit((KeyLEDUnit)LU, Indent);
			}

			// The else-if branches are tried in order and only the first match is written. A class
			// that also matches an earlier test is written by that earlier branch, and later
			// branches are never reached for it.
			if(LU is IOUnitBase) {
				WriteLoopUnit((IOUnitBase)LU, Indent);
			} else if(LU is Repeater4585) {
				WriteLoopUnit((Repeater4585)LU, Indent);
			} else if(LU is VisualAlarmDevice4480) {
				WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
			} else if(LU is VisualAlarmDeviceWithSiren4482) {
				WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
			} else if(LU is SirenWithIsolator4487) {
				WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
			} else if(LU is ASB4479) {
				WriteLoopUnit((ASB4479)LU, Indent);
			} else if(LU is SU1WithSCI4471) {
				WriteLoopUnit((SU1WithSCI4471)LU, Indent);
			} else if(LU is ExitLight) {
				WriteLoopUnit((ExitLight)LU, Indent);
			} else if(LU is MultiDetectorWithCO4402) {
				WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
			} else if(LU is OPT4301) {
				WriteLoopUnit((OPT4301)LU, Indent);
			} else if(LU is AMD4400) {
				WriteLoopUnit((AMD4400)LU, Indent);
			} else if(LU is AMD4400i) {
				WriteLoopUnit((AMD4400i)LU, Indent);
			} else if(LU is OPT4401) {
				WriteLoopUnit((OPT4401)LU, Indent);
			} else if(LU is OPT4401i) {
				WriteLoopUnit((OPT4401i)LU, Indent);
			} else if(LU is ADB2330) {
				WriteLoopUnit((ADB2330)LU, Indent);
			} else if(LU is ION2300) {
				WriteLoopUnit((ION2300)LU, Indent);
			} else if(LU is OPT2304) {
				WriteLoopUnit((OPT2304)LU, Indent);
			} else if(LU is AHD3308) {
				WriteLoopUnit((AHD3308)LU, Indent);
			} else if(LU is AHD2340_2341) {
				WriteLoopUnit((AHD2340_2341)LU, Indent);
			} else if(LU is AMD4300) {
				WriteLoopUnit((AMD4300)LU, Indent);
			} else if(LU is MCP3333) {
				WriteLoopUnit((MCP3333)LU, Indent);
			} else if(LU is MCP2333) {
				WriteLoopUnit((MCP2333)LU, Indent);
			} else if(LU is MCP4433) {
				WriteLoopUnit((MCP4433)LU, Indent);
			} else if(LU is ZI12821) {
				WriteLoopUnit((ZI12821)LU, Indent);
			} else if(LU is SCI4415) {
				WriteLoopUnit((SCI4415)LU, Indent);
			} else if(LU is SCI4370) {
				WriteLoopUnit((SCI4370)LU, Indent);
			} else if(LU is EPS3366) {
				WriteLoopUnit((EPS3366)LU, Indent);
			} else if(LU is PowerSupply1204) {
				WriteLoopUnit((PowerSupply1204)LU, Indent);
			} else if(LU is PowerSupplyWithIsolator4466) {
				WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
			} else if(LU is SU23364) {
				WriteLoopUnit((SU23364)LU, Indent);
			} else if(LU is SU24464) {
				WriteLoopUnit((SU24464)LU, Indent);
			} else if(LU is ASI3377) {
				WriteLoopUnit((ASI3377)LU, Indent);
			} else if(LU is ASI4477) {
				WriteLoopUnit((ASI4477)LU, Indent);
			} else if(LU is ASB3378) {
				WriteLoopUnit((ASB3378)LU, Indent);
			} else if(LU is ASB3379) {
				WriteLoopUnit((ASB3379)LU, Indent);
			} else if(LU is MIO3361) {
				WriteLoopUnit((MIO3361)LU, Indent);
			} else if(LU is MIO4461) {
				WriteLoopUnit((MIO4461)LU, Indent);
			} else if(LU is IOUnit4462) {
				WriteLoopUnit((IOUnit4462)LU, Indent);
			} else if(LU is MIO4461ForFanControl) {
				WriteLoopUnit((MIO4461ForFanControl)LU, Indent);
			} else if(LU is MIO3361ForFanControl) {
				WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
			} else if(LU is AddressableBeacon4380) {
				WriteLoopUnit((AddressableBeacon4380)LU, Indent);
			} else if(LU is VisualAlarmDevice4381) {
				WriteLoopUnit((VisualAlarmDevice4381)LU, Indent);
			} else if(LU is EnhancedLightIndicator4383) {
				WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
			} else if(LU is LI4418) {
				WriteLoopUnit((LI4418)LU, Indent);
			} else if(LU is AddressableBaseStationForWirelessUnits4610) {
				WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
			} else if(LU is WirelessPhotoelectricSmokeDetector4601) {
				WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
			} else if(LU is WirelessMCP4614) {
				WriteLoopUnit((WirelessMCP4614)LU, Indent);
			} else if(LU is AlarmAcknowledgeFacilityControl) {
				WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
			} else if(LU is WirelessAlarmAcknowledgeFacilityControl) {
				WriteLoopUnit((WirelessAlarmAcknowledgeFacilityControl)LU, Indent);
			} else if(LU is AspectLazeer) {
				WriteLoopUnit((AspectLazeer)LU, Indent);
			} else if(LU is AspectNitroGrizzle) {
				WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
			} else if(LU is GenericEightInEightOut) {
				WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
			}

		}
	}
}
