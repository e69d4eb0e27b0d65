/*
 * Turns each kind of loop unit into a text block that opens with a START line, closes with a
 * matching END line and holds one keyword-value line per setting in between. Each WriteLoopUnit
 * overload takes one unit type plus the current Indent string. It builds every line by prefixing
 * Indent, or Indent plus a tab for content, passes the line to WL, and hands nested lists to
 * WriteInputs, WriteOutputs, WriteAlarmPoints or WriteAlgorithmData with one extra tab so they sit
 * one level deeper. The compiler picks the overload from the argument's static type. Values become
 * text through string concatenation, so any enum appears by its member name, a bool as True or
 * False, and a null string as nothing after the keyword.
 */
using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
    {

	#region Loop Unit
	/// <summary>
	/// Writes a [4487] Siren Isolator to the buffer.
	/// </summary>
	private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
	{
	    // Outputs come between NAME and the sound types here, while ASI3377 and ASB3378 put the
	    // sound types first; the line order inside each block is fixed only by the sequence of
	    // these calls.
	    WL(Indent + "START 4487");
	    WL(Indent + "\tID " + LU.Id);
	    WL(Indent + "\tNAME " + LU.Name);
	    WriteOutputs(LU.GetOutputs(), Indent + "\t");
	    WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
	    WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
	    WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
	    WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
	    WL(Indent + "\tMLAR " + LU.MLAR);
	    // SERIAL is rendered by ToSaveString, so its text form is set by that method rather than
	    // by the ToString call that plain concatenation would use.
	    WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
	    WL(Indent + "END 4487");
	}

	/// <summary>
	/// Writes a [4479] Addressable 24V Sounder Base to the buffer.
	/// </summary>
	private void WriteLoopUnit(ASB4479 LU, string Indent)
	{
	    // Follows the 4487 layout up to the sound types, then ends with a HIGHSOUND line and
	    // carries no sequence number, MLAR or serial.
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
    #region ASI3377
    /// <summary>
    /// Writes a [ASI3377] siren to the buffer.
    /// </summary>
	private void WriteLoopUnit(ASI3377 LU, string Indent)
	{
		// Sound types precede the nested outputs in this block, which is the reverse of the 4487
		// and 4479 writers.
		WL(Indent + "START ASI3377");
        WL(Indent + "\tID " + LU.Id);
		WL(Indent + "\tNAME " + LU.Name);
		WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
		WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
		WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
		WriteOutputs(LU.GetOutputs(), Indent + "\t");
		WL(Indent + "END ASI3377");
	}
	#endregion

	#region ASI4477
	/// <summary>
	/// Writes a [ASI4477] addressable siren to the buffer.
	/// </summary>
	private void WriteLoopUnit(ASI4477 LU, string Indent)
	{
		WL(Indent + "START ASI4477");
        WL(Indent + "\tID " + LU.Id);
		WL(Indent + "\tNAME " + LU.Name);
		WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
		WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
		WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
		WriteOutputs(LU.GetOutputs(), Indent + "\t");
		// SEQUENCENUMBER is written after the nested outputs, so it follows the output block
		// instead of sitting among the header lines.
		WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
		WL(Indent + "END ASI4477");
	}
	#endregion


	#region ASB3378 PBOPSounders
	/// <summary>
	/// Writes a [ASB3378] PBOP Sounder Base data to the stream.
	/// </summary>
	private void WriteLoopUnit(ASB3378 LU, string Indent)
	{
		// Apart from the START and END tag, this matches the ASI3377 layout line for line.
		WL(Indent + "START ASB3378");
        WL(Indent + "\tID " + LU.Id);
        WL(Indent + "\tNAME " + LU.Name);
		WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
		WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
		WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
		WriteOutputs(LU.GetOutputs(), Indent + "\t");
		WL(Indent + "END ASB3378");
	}
	#endregion

	#region ASB3379
    /// <summary>
    /// Writes a [ASB3379] PBOPv2 Sounder Base data to the stream.
    /// </summary>
	private void WriteLoopUnit(ASB3379 LU, string Indent)
	{
		WL(Indent + "START ASB3379");
        WL(Indent + "\tID " + LU.Id);
		WL(Indent + "\tNAME " + LU.Name);
		WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
		WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
		WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
		WriteOutputs(LU.GetOutputs(), Indent + "\t");
		// Apart from its tag, this block differs from ASB3378 only by this trailing HIGHSOUND
		// line, which is written after the outputs.
		WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput);
		WL(Indent + "END ASB3379");
	}
	#endregion


	/// <summary>
	/// Writes a [4462] IO Unit to the buffer.
	/// </summary>
	private void WriteLoopUnit(IOUnit4462 LU, string Indent)
	{
		WL(Indent + "START IO4462");
        WL(Indent + "\tID " + LU.Id);
        // The sequence number is stored under the keyword SCI here, not SEQUENCENUMBER as in the
        // siren writers, and this unit nests only inputs, with no outputs.
        WL(Indent + "\tSCI " + LU.SequenceNumber);
        WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
        WL(Indent + "\tNAME " + LU.Name);
		WriteInputs(LU.GetInputs(), Indent + "\t");
		WL(Indent + "END IO4462");
    }

    /// <summary>
    /// Returns the shared tag for units identified only by a numeric Type code; any code outside
    /// 101 to 108 falls through the switch to the literal ERROR, which then appears on both the
    /// START and END lines.
    /// </summary>
    private String GetStartEndTag(uint lutype)
    {
        // Maps a unit type code to the tag used on both the START and END lines. The mapping is
        // not in numeric order: for example, 104 maps to DALRINOR1200 and 101 maps to DALRINOR1203.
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
        }

        return "ERROR";
    }


    private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
    {
        // GetStartEndTag is called for START and again for END with the same LU.Type, so the tags
        // match; for Type 105 the block opens with START DALRINOR1207 and closes with END
        // DALRINOR1207.
        WL(Indent + "START " + GetStartEndTag(LU.Type));
        WL(Indent + "\tID " + LU.Id);
        WL(Indent + "\tNAME " + LU.Name);
        // Inputs are nested before outputs, and neither this overload nor the IOUnitBase one
        // writes a serial.
        WriteInputs(LU.GetInputs(), Indent + "\t");
        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END " + GetStartEndTag(LU.Type));
    }

    private void WriteLoopUnit(IOUnitBase LU, string Indent)
    {
        WL(Indent + "START " + GetStartEndTag(LU.Type));
        WL(Indent + "\tID " + LU.Id);
        // This SCI line after ID is the only difference from the KeyLEDUnit overload.
        WL(Indent + "\tSCI " + LU.SequenceNumber);
        WL(Indent + "\tNAME " + LU.Name);
        WriteInputs(LU.GetInputs(), Indent + "\t");
        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END " + GetStartEndTag(LU.Type));
    }

	/// <summary>
	/// Writes a [MIO3361] MICC Unit to the buffer.
	/// </summary>
	private void WriteLoopUnit(MIO3361 LU, string Indent)
	{
	    WL(Indent + "START MIO3361");
        WL(Indent + "\tID " + LU.Id);
        WL(Indent + "\tNAME " + LU.Name);
		// The loop runs exactly twice, so AlarmAtShortCircuit needs at least two entries. The
		// parentheses around i+1 matter: for i = 0 they give ALARMWHENSHORTCIRCUIT1. Without them,
		// i and then 1 would be appended as text, giving ALARMWHENSHORTCIRCUIT01.
		for(int i=0;i<2;++i)
		{
			WL(Indent + "\tALARMWHENSHORTCIRCUIT"+(i+1) + " " + LU.AlarmAtShortCircuit[i]);
		}
		WriteInputs(LU.GetInputs(), Indent + "\t");
		WriteOutputs(LU.GetOutputs(), Indent + "\t");
		WL(Indent + "END MIO3361");
	}
	/// <summary>
	/// Writes a [MIO4461] MICC Unit to the buffer.
	/// </summary>
	private void WriteLoopUnit(MIO4461 LU, string Indent)
	{
	    WL(Indent + "START MIO4461");
        WL(Indent + "\tID " + LU.Id);
        WL(Indent + "\tSCI " + LU.SequenceNumber);
        WL(Indent + "\tNAME " + LU.Name);
		// This writes the same two short-circuit lines as MIO3361, and this variant adds SCI
		// before NAME and SERIAL after the loop.
		for(int i=0;i<2;++i)
		{
			WL(Indent + "\tALARMWHENSHORTCIRCUIT"+(i+1) + " " + LU.AlarmAtShortCircuit[i]);
		}
        WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
		WriteInputs(LU.GetInputs(), Indent + "\t");
		WriteOutputs(LU.GetOutputs(), Indent + "\t");
		WL(Indent + "END MIO4461");
	}
	#region Exitlight
	/// <summary>
	/// Writes a [ExitLight] data to the buffer.
	/// </summary>
	private void WriteLoopUnit(ExitLight LU, string Indent)
	{
	    WL(Indent + "START EXITLIGHT");
        WL(Indent + "\tID " + LU.Id);
        WL(Indent + "\tNAME " + LU.Name);
		// LIGHTTYPE is written before the nested inputs and outputs.
		WL(Indent + "\tLIGHTTYPE "+LU.LightType);
		WriteInputs(LU.GetInputs(), Indent + "\t");
        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END EXITLIGHT");
    }
    #endregion

    #region MIO3361ForFanControl

    /// <summary>
    /// Writes a [MIO3361ForFanControl] to the stream
    /// </summary>
    private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
    {
        WL(Indent + "START MIO3361FORFANCONTROL");
        WL(Indent + "\tID " + LU.Id);
        WL(Indent + "\tNAME " + LU.Name);

        // SUPERVISED comes before the optional fan lines; this overload nests outputs only,
        // whereas the MIO4461 fan-control writer also nests inputs.
        WL(Indent + "\tSUPERVISED " + LU.InputSupervised);
        // FANCONTROL is written only when a fan control is linked, and it stores that object's
        // SystemGlobalFanControlId rather than its name, so a block may have no FANCONTROL line at
        // all.
        if (LU.FanControl != null)
            WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId);
        // FANPHASEFAULT stores the linked object's Name instead of an id, and the line is omitted
        // when no phase fault object is set.
        if (LU.FanPhaseFault != null)
            WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);

        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        // These fan settings follow the nested output block and are written at the same indent as
        // the header lines.
        WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan);
        WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched);
        WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched);
        WL(Indent + "\tENHANCED " + LU.EnhancedFanControl);
        WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime);
        WL(Indent + "\tACTIVATION " + LU.Activation);

        WL(Indent + "END MIO3361FORFANCONTROL");
    }
    #endregion

    #region MIO4461ForFanControl

    /// <summary>
    /// Writes a [MIO4461ForFanControl] to the stream
    /// </summary>
    private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
    {
        WL(Indent + "START MIO4461FORFANCONTROL");
        WL(Indent + "\tID " + LU.Id);
        WL(Indent + "\tNAME " + LU.Name);
        // Unlike the MIO3361 fan-control writer, this one writes SCI and SERIAL after SUPERVISED,
        // and it nests inputs before outputs.
        WL(Indent + "\tSUPERVISED " + LU.InputSupervised);
        WL(Indent + "\tSCI " + LU.SequenceNumber);
        WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
        if (LU.FanControl != null)
            WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId);
        if (LU.FanPhaseFault != null)
            WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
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

    #endregion

    #region AddressableBeacon4380

    private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
    {
        WL(Indent + "START AB4380");
        // Calling ToString on Id explicitly gives the same text as the implicit conversion that
        // the other writers rely on.
        WL(Indent + "\tID " + LU.Id.ToString());
        WL(Indent + "\tNAME " + LU.Name);
        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END AB4380");
    }

    #endregion

    #region VisualAlarmDevice4381

    private void WriteLoopUnit(VisualAlarmDevice4381 LU, string Indent)
    {
        WL(Indent + "START VAD4381");
        WL(Indent + "\tID " + LU.Id.ToString());
        WL(Indent + "\tNAME " + LU.Name);
        // As in the 4487 writer, SEQUENCENUMBER and MLAR are recorded, but here they come before
        // the outputs.
        WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
        WL(Indent + "\tMLAR " + LU.MLAR);
        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END VAD4381");
    }

    #endregion

    #region EnhancedLightIndicator4383

    private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
    {
        WL(Indent + "START LI4383");
        WL(Indent + "\tID " + LU.Id.ToString());
        WL(Indent + "\tNAME " + LU.Name);
        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END LI4383");
    }

    #endregion

    #region VisualAlarmDevice4483

    private void WriteLoopUnit(VAD4483 LU, string Indent)
    {
        WL(Indent + "START VAD4483");
        WL(Indent + "\tID " + LU.Id.ToString());
        WL(Indent + "\tNAME " + LU.Name);

        // volume  setting
        WL(Indent + "\tVOL " + LU.Coverage);
        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END VAD4483");
    }

    #endregion

    #region LI4418

    private void WriteLoopUnit(LI4418 LU, String Indent)
    {
        WL(Indent + "START LI4418");
        WL(Indent + "\tID " + LU.Id.ToString());
        WL(Indent + "\tNAME " + LU.Name);
        // Unlike the LI4383 writer, this light indicator also stores SERIAL, ahead of its outputs.
        WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END LI4418");
    }

    #endregion

    #region AddressableBaseStationForWirelessUnits4610 - AddressableBaseStationForWirelessUnits4630

    private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
    {
        // Base stations nest no inputs, outputs or alarm points; they write only their header
        // fields and sequence number.
        WL(Indent + "START 4610");
        WL(Indent + "\tID " + LU.Id.ToString());
        WL(Indent + "\tNAME " + LU.Name);
        WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
        WL(Indent + "END 4610");
    }

    private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4630 LU, string Indent)
    {
        WL(Indent + "START 4630");
        WL(Indent + "\tID " + LU.Id.ToString());
        WL(Indent + "\tNAME " + LU.Name);
        WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
        // CHANNEL and MULTIHOP follow the sequence number and are the only fields beyond those
        // written for the 4610.
        WL(Indent + "\tCHANNEL " + LU.Channel.ToString());
        WL(Indent + "\tMULTIHOP " + LU.Multihop.ToString());
        WL(Indent + "END 4630");
    }

    #endregion

    #region WirelessPhotoelectricSmokeDetector4601

    private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
    {
        WL(Indent + "START 4601");
        WL(Indent + "\tID " + LU.Id.ToString());
        WL(Indent + "\tNAME " + LU.Name);
        // Alarm points are nested first, then the sound types, then the outputs, and each list
        // sits one tab deeper than the START line.
        WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
        WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
        WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
        WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END 4601");
    }

    #endregion

    #region WirelessMultiDetector4621

    private void WriteLoopUnit(WirelessMultiDetector4621 LU, string Indent)
    {
        WL(Indent + "START 4621");
        WL(Indent + "\tID " + LU.Id.ToString());
        // SmokeDetectorDisableTimeChannel must be non-null when this runs, because its Name is
        // read for the SDDISTC line; a null would throw after START, ID and NAME have already been
        // passed on.
        WL(Indent + "\tNAME " + LU.Name);

        // Serial number
        WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

        // Detection Mode
        WL(Indent + "\tDETECTIONMODE " + LU.DetectorMode.ToString());

        // SD disable timer channel
        WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);

        WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
        WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
        WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
        WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);

        // Only the SenseAir mode nests an algorithm block between the sound types and the outputs;
        // in any other mode the outputs follow the sound types directly.
        if (LU.DetectorMode == eDetectionMode.eDetectionMode_SenseAir)
        {
            // Means using custom profile, so write down it's setting
            WriteAlgorithmData(LU.AlgorithmData, Indent + "\t");
        }

        WriteOutputs(LU.GetOutputs(), Indent + "\t");
        WL(Indent + "END 4621");
    }

    #endregion

    #region WirelessMCP4614

    private void WriteLoopUnit(WirelessMCP4614 LU, string Indent)
    {
        WL(Indent + "START 4614");
        WL(Indent + "\tID " + LU.Id.ToString());
        WL(Indent + "\tNAME " + LU.Name);
        // This unit carries only its alarm points, with no sound types or outputs.
        WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
        WL(Indent + "END 4614");
    }

    #endregion

	#region AAFC

	/// <summary>
	/// Writes a Alarm Acknowledge Facility Control data to the buffer.
	/// </summary>
	private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
	{
        // A null unit produces no lines at all, rather than an empty START and END pair.
        if (LU != null)
        {
            WL(Indent + "START AAFC");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tAAFZONE " + LU.AAFCZone);
            WL(Indent + "\tREPEATCOUNTER " + LU.RepeatCounter);
            WL(Indent + "\tABORTDELAYONHEAT " + LU.AbortDelayOnHeat);
            // TYPE appears only in the wired writer; the wireless writer below writes the same
            // fields apart from this one.
            WL(Indent + "\tTYPE " + LU.AAFCType);
            WL(Indent + "\tSTART ZONEADDRESSES");
            // Exactly five entries are written, so ZoneAddresses needs at least five items. Each
            // entry becomes two bare lines, two tabs in, with Zone first and then Address. These
            // lines carry no keyword, so only their position tells Zone from Address. Five entries
            // give ten value lines between START ZONEADDRESSES and END ZONEADDRESSES.
            for (int i = 0; i < 5; i++)
            {
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone);
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address);
            }

            WL(Indent + "\tEND ZONEADDRESSES");
            WL(Indent + "END AAFC");
        }
    }

    #endregion

    #region WAAFC

    /// <summary>
    /// Writes a Wireless Alarm Acknowledge Facility Control data to the buffer.
    /// </summary>
    private void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, string Indent)
    {
        // This uses the same null guard and five-entry zone-address layout as the AAFC writer,
        // without the TYPE line and under the WAAFC tag.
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
	#endregion
	#endregion
    }
}
