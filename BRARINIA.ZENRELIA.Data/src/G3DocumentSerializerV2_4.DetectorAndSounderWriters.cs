/*
 * Serializes loop-unit objects into tagged plain-text blocks. Each block is a START line carrying
 * a type tag, then indented "KEY value" lines, then nested lists handed to WriteAlarmPoints,
 * WriteAlgorithmDataList, WriteOutputs or WriteInputs, then a matching END line. Every
 * WriteLoopUnit overload handles one unit class and writes its own fixed keys in a fixed order. C#
 * overload resolution picks the overload by the argument's compile-time type. Nesting depth is
 * carried only by the Indent string: the block's START and END lines use Indent, while its fields
 * and nested lists go one tab deeper. Only the KeyLEDUnit overload takes its tag from a numeric
 * code via GetStartEndTag; every other overload writes a literal tag.
 */
using System;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_4 : IDocumentSerializer
	{
		/// <summary>
		/// Writes ID and NAME, then the alarm points, then the unit's single AlgorithmData wrapped
		/// in a one-element array, since WriteAlgorithmDataList takes an array.
		/// </summary>
		private void WriteLoopUnit(OPT4301 LU, string Indent)
		{
			WL(Indent + "START OPT4301");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			// For example, with Indent "\t" the header is "\tSTART OPT4301" and the ID line is
			// "\t\tID 7". Whenever Indent holds only tabs, "\t" + Indent and Indent + "\t" are the
			// same text, so both forms used in this class give the same depth.
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			WL(Indent + "END OPT4301");
		}
		/// <summary>
		/// Adds SERIAL before the nested lists and SDDISTC after them. SDDISTC holds the Name of
		/// the assigned disable-time channel, so a channel must be set; a null channel throws
		/// NullReferenceException here.
		/// </summary>
		private void WriteLoopUnit(AMD4400 LU, string Indent)
		{
			WL(Indent + "START AMD4400");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
			WL(Indent + "END AMD4400");
		}

		/// <summary>
		/// Same layout as AMD4400, with SEQUENCENUMBER and ONLYHEAT written between NAME and
		/// SERIAL.
		/// </summary>
		private void WriteLoopUnit(AMD4400i LU, string Indent) 
		{
			WL(Indent + "START AMD4400i");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
			WL(Indent + "END AMD4400i");
		}

		/// <summary>
		/// The tag is the literal CODETECTOR rather than the class name. SmokeOnlyRequireCO is
		/// appended through string concatenation's implicit conversion, so a bool prints as "True"
		/// or "False". No algorithm data list is written for this unit.
		/// </summary>
		private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent) 
		{
			WL(Indent + "START CODETECTOR");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END CODETECTOR");
		}

		/// <summary>
		/// Same layout as OPT4301 plus a SERIAL line before the alarm points.
		/// </summary>
		private void WriteLoopUnit(OPT4401 LU, string Indent) 
		{
			WL(Indent + "START OPT4401");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			WL(Indent + "END OPT4401");
		}

		/// <summary>
		/// EXTLED is written after the alarm-point list, so in the output it follows that nested
		/// list rather than preceding it as most keys do.
		/// </summary>
		private void WriteLoopUnit(ADB2330 LU, string Indent) 
		{
			WL(Indent + "START ADB2330");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
			WL(Indent + "END ADB2330");
		}
		/// <summary>
		/// ION2300, OPT2304 and AHD3308 below share the OPT4301 layout: ID, NAME, alarm points and
		/// one algorithm-data entry. Only the tag text differs.
		/// </summary>
		private void WriteLoopUnit(ION2300 LU, string Indent)
		{
			WL(Indent + "START ION2300");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			WL(Indent + "END ION2300");
		}
		private void WriteLoopUnit(OPT2304 LU, string Indent)
		{
			WL(Indent + "START OPT2304");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			WL(Indent + "END OPT2304");
		}
		private void WriteLoopUnit(AHD3308 LU, string Indent)
		{
			WL(Indent + "START AHD3308");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			WL(Indent + "END AHD3308");
		}
		/// <summary>
		/// Writes alarm points but no algorithm data, unlike the other detector writers above.
		/// </summary>
		private void WriteLoopUnit(AHD2340_2341 LU, string Indent) 
		{
			WL(Indent + "START AHD2340_2341");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END AHD2340_2341");
		}
		/// <summary>
		/// FUNCTIONALITY precedes the lists. Two algorithm-data entries are written, smoke first
		/// and heat second; swapping the array elements swaps their order in the output.
		/// </summary>
		private void WriteLoopUnit(AMD4300 LU, string Indent) 
		{
			WL(Indent + "START AMD4300");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, 
															  				 LU.HeatAlgorithmData}, "\t" + Indent);
			WL(Indent + "END AMD4300");
		}
		/// <summary>
		/// MCP3333 and MCP2333 both write only ID, NAME and the alarm points.
		/// </summary>
		private void WriteLoopUnit(MCP3333 LU, string Indent)
		{
			WL(Indent + "START MCP3333");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END MCP3333");
		}
		private void WriteLoopUnit(MCP2333 LU, string Indent) 
		{
			WL(Indent + "START MCP2333");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END MCP2333");
		}
		/// <summary>
		/// SEQUENCENUMBER, MLAR and SERIAL come after the alarm-point list instead of before it.
		/// </summary>
		private void WriteLoopUnit(MCP4433 LU, string Indent)
		{
			WL(Indent + "START MCP4333");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "END MCP4333");
		}
		/// <summary>
		/// Minimal block: ID, NAME and alarm points only.
		/// </summary>
		private void WriteLoopUnit(ZI12821 LU, string Indent) 
		{
			WL(Indent + "START ZI12821");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END ZI12821");
		}
		/// <summary>
		/// SCI4370 and SCI4415 write no nested lists, only ID, NAME and SEQUENCENUMBER.
		/// </summary>
		private void WriteLoopUnit(SCI4370 LU, string Indent)
		{
			WL(Indent + "START SCI4370");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "END SCI4370");
		}
		private void WriteLoopUnit(SCI4415 LU, string Indent)
		{
			WL(Indent + "START SCI4415");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "END SCI4415");
		}
		/// <summary>
		/// The fully qualified Units.Dalrinor type keeps this overload separate from other
		/// PowerSupply1204 names. It writes only ID and NAME.
		/// </summary>
		private void WriteLoopUnit(Units.Dalrinor.PowerSupply1204 LU, string Indent) 
		{
			WL(Indent + "START DALRINOR1204");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "END DALRINOR1204");
		}
		/// <summary>
		/// Maps the voltage output's quiescent value to CONSUMPTIONNORMAL and its active value to
		/// CONSUMPTIONALARM. The battery's normal and alarm backup times follow in that same
		/// normal-then-alarm order.
		/// </summary>
		private void WriteLoopUnit(EPS3366 LU, string Indent)
		{
			WL(Indent + "START EPS3366");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
			WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
			WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
			WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
			WL(Indent + "END EPS3366");
		}
		/// <summary>
		/// Writes the same four consumption and battery keys as EPS3366, preceded by SERIAL and
		/// SEQUENCENUMBER, under the tag EPS4466.
		/// </summary>
		private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
		{
			WL(Indent + "START EPS4466");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
			WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
			WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
			WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
			WL(Indent + "END EPS4466");
		}
		/// <summary>
		/// FDC comes before the outputs list, which is written one tab deeper than the block.
		/// </summary>
		private void WriteLoopUnit(SU23364 LU, string Indent)
		{
			WL(Indent + "START SU23364");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
			WriteOutputs(LU.GetOutputs(),	Indent + "\t");
			WL(Indent + "END SU23364");
		}
		/// <summary>
		/// Writes outputs then inputs, then per-output limits read by index 0 and 1, so Outputs
		/// must hold at least two entries. The limit values are appended by implicit string
		/// conversion, and a null value becomes empty text after the key.
		/// </summary>
		private void WriteLoopUnit(SU24464 LU, string Indent) 
		{
			WL(Indent + "START SU24464");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
			WriteOutputs(LU.GetOutputs(),	Indent + "\t");
			WriteInputs(LU.GetInputs(),	Indent + "\t");
			WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent);
			WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent);
			WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage);
			WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage);
			WL(Indent + "END SU24464");
		}
		/// <summary>
		/// Reads the single Output property, but its keys keep the 0 suffix (MAXCURRENT0,
		/// MINVOLTAGE0). The tag is SU14471.
		/// </summary>
		private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
		{
			WL(Indent + "START SU14471");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WriteOutputs(LU.GetOutputs(),	Indent + "\t");
			WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent);
			WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage);
			WL(Indent + "END SU14471");
		}
		/// <summary>
		/// Writes outputs first, then SEQUENCENUMBER, FREQ, VOL, MLAR and SERIAL in that order.
		/// </summary>
		private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
		{
			WL(Indent + "START VAD4480");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(),	Indent + "\t");		
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());			
			WL(Indent + "\tFREQ " + LU.Frequency.ToString());
			WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());					
			WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "END VAD4480");
		}
		/// <summary>
		/// Same as VAD4480 with three sound-type keys inserted between the outputs and
		/// SEQUENCENUMBER, in high, medium, low order.
		/// </summary>
		private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent) 
		{
			WL(Indent + "START VAD4482");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tFREQ " + LU.Frequency.ToString());
			WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
			WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "END VAD4482");
		}
		/// <summary>
		/// The tag is the bare number 4487. This block has the sound types and MLAR but no FREQ or
		/// VOL keys.
		/// </summary>
		private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
		{
			WL(Indent + "START 4487");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "END 4487");
		}

		/// <summary>
		/// The tag is the bare number 4479. Outputs are written before the three sound-type keys.
		/// </summary>
		private void WriteLoopUnit(ASB4479 LU, string Indent)
		{
			WL(Indent + "START 4479");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode.ToString());
			WL(Indent + "END 4479");
		}

		/// <summary>
		/// Writes the three sound types before the outputs, the reverse of the 4480-series writers
		/// above.
		/// </summary>
		private void WriteLoopUnit(ASI3377 LU, string Indent) 
		{
			WL(Indent + "START ASI3377");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END ASI3377");
		}
		/// <summary>
		/// Same as ASI3377, with SEQUENCENUMBER added after the outputs list.
		/// </summary>
		private void WriteLoopUnit(ASI4477 LU, string Indent) 
		{
			WL(Indent + "START ASI4477");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "END ASI4477");
		}
		/// <summary>
		/// Same layout as ASI3377 under the tag ASB3378.
		/// </summary>
		private void WriteLoopUnit(ASB3378 LU, string Indent) 
		{
			WL(Indent + "START ASB3378");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(),	Indent + "\t");
			WL(Indent + "END ASB3378");
		}
		/// <summary>
		/// Adds HIGHSOUND, taken from HighSoundOutput, after the outputs list.
		/// </summary>
		private void WriteLoopUnit(ASB3379 LU, string Indent) 
		{
			WL(Indent + "START ASB3379");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(),	Indent + "\t");
			WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
			WL(Indent + "END ASB3379");
		}

		/// <summary>
		/// The SCI key holds SequenceNumber. SCI and SERIAL come before NAME, whereas every other
		/// writer here puts NAME directly after ID.
		/// </summary>
		private void WriteLoopUnit(IOUnit4462 LU, string Indent) 
		{
			WL(Indent + "START IO4462");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());										
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteInputs(LU.GetInputs(),	Indent + "\t");
			WL(Indent + "END IO4462");
		}

		/// <summary>
		/// Maps eight numeric type codes to tag text. Any other value, including 0, falls through
		/// to "ERROR". For example, 104 gives "DALRINOR1200" and 101 gives "DALRINOR1203", so
		/// ascending codes do not follow ascending tags.
		/// </summary>
		private string GetStartEndTag(UInt32 lutype)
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
			}
			return "ERROR";
		}

		private void WriteLoopUnit(Units.Dalrinor.KeyLEDUnit LU, string Indent)
		{
			// GetStartEndTag is called again for the END line with the same Type, so the START and
			// END tags match. An unlisted code gives "START ERROR" and "END ERROR".
			WL(Indent + "START " + GetStartEndTag(LU.Type));
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			// Inputs are written before outputs for this unit.
			WriteInputs(LU.GetInputs(),Indent + "\t");
			WriteOutputs(LU.GetOutputs(),Indent + "\t");
			WL(Indent + "END " + GetStartEndTag(LU.Type));
		}
	}
}
