/*
 * Moves outputs, alarm points, zone-line alarm points, algorithm data and national holidays to and
 * from a line-based text format. Each object is a "START tag" … "END tag" block of tab-indented
 * "KEY value" lines. Writers emit fields through WL in a fixed order, adding one tab per nesting
 * level. Readers pull tokenised lines with NextLine, dispatch on the first token and stop when
 * CheckEnd matches the block's tag, so field order inside a block mostly does not matter and
 * unknown keys are skipped. List readers fill objects already held in the caller's arrays by
 * position, except national holidays, which are created here and handed to the document.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
    {
		#region FromShortCodes, ToShortCodes uses Parser interface
        /// <summary>
        /// Turns the short-code text stored in the file back into the in-memory control-expression
        /// form by delegating to Parser; the output readers apply it right after a
        /// CONTROLEXPRESSION line, mirroring the ToShortCodes call in the writers.
        /// </summary>
        private string FromShortCodes(string ce)
        {
			return Parser.FromShortCodes(ce);
        }

        /// <summary>
        /// Writes one relay output as a RELAYOUTPUT block. The signal period is stored only by its
        /// Name and resolved again with FindOutputSignalPeriod on reading, so that name has to
        /// identify a period in the document.
        /// </summary>
        private void WriteOutput(RelayOutput R, string Indent)
        {
            WL(Indent + "START RELAYOUTPUT");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WL(Indent + "\tLOGIC " + R.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
            WL(Indent + "\tIX " + R.InterlockingIndex.ToString());
            WL(Indent + "END RELAYOUTPUT");
        }

        /// <summary>
        /// Writes a supervised voltage output with the same leading fields as a relay output,
        /// followed by supervision settings, optional consumption figures and the current and
        /// voltage limits.
        /// </summary>
        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");

            WL(Indent + "\tNAME " + S.Name);
            WL(Indent + "\tID " + S.Id.ToString());
            WL(Indent + "\tLOGIC " + S.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + S.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
            WL(Indent + "\tIX " + S.InterlockingIndex.ToString());
			WL(Indent + "\tSUPERVISED " + S.Supervised.ToString());
			WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode.ToString());
            // Consumption figures are not fields of the output; they live in the parent's
            // Consumption.VoltageOutputs table at index Id. They are written only for a
            // ControlUnit or GFBP4583 parent, and each only when it is greater than zero; for
            // example QuiescentValue 0 and ActiveValue 12.5 give just a CONSUMPTIONALARM 12.5
            // line.
            if (S.Parent is ControlUnit)
            {
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                    WL(Indent + "\tCONSUMPTIONNORMAL " + ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue).ToString());
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                    WL(Indent + "\tCONSUMPTIONALARM " + ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue).ToString());
            }
            else if (S.Parent is GFBP4583)
            {
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                    WL(Indent + "\tCONSUMPTIONNORMAL " + ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue).ToString());
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                    WL(Indent + "\tCONSUMPTIONALARM " + ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue).ToString());
            }

            // The limits are written unconditionally, whatever the parent type.
            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage.ToString());

            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        /// <summary>
        /// Wraps every output in an OUTPUTS block one tab deeper. The two as-casts pick the
        /// matching WriteOutput overload, and an output of any other subtype writes no block at
        /// all.
        /// </summary>
        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WL(Indent + "START OUTPUTS");

            foreach (Output O in Outputs)
            {
                var ro = O as RelayOutput;
                var so = O as SupervisedVoltageOutput;

                if (ro != null)
                {
                    WriteOutput(ro, Indent + "\t");
                }
                else if (so != null)
                {
                    WriteOutput(so, Indent + "\t");
                }
            }

            WL(Indent + "END OUTPUTS");
        }        

        /// <summary>
        /// The parameterless readers forward to the StreamReader overloads below using the shared
        /// SR reader.
        /// </summary>
        void ReadOutput(RelayOutput R)
        {
            ReadOutput(SR, R);
        }

        void ReadOutput(SupervisedVoltageOutput SO)
        {
            ReadOutput(SR, SO);
        }

        void ReadOutputs(Output[] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }        

        /// <summary>
        /// Fills an existing RelayOutput from the lines after its START line up to its END line;
        /// keys may arrive in any order and unrecognised keys are ignored.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            uint IntValue = 0;
            int intValue = 0;
            string stringValue = string.Empty;

            string[] s = NextLine(R);
            // InterlockingIndex is preset to 1023 before any line is read, so a block without an
            // IX line still leaves that value; an IX line overrides it.
            RO.InterlockingIndex = 1023;
            while ((s.Length != 0) && (!CheckEnd(s, "RELAYOUTPUT")))
            {
                if (s[0] == "ID")
                {
                    Assign(ref IntValue, s);
                    RO.Id = IntValue;
                }
                else if (s[0] == "NAME")
                {
                    Assign(ref stringValue, s);
                    RO.Name = stringValue;
                }
                else if (s[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, s);
                }
                else if (s[0] == "OUTPUTSIGNALPERIOD")
                {
                    // The period is looked up by name in the document, so the result depends on
                    // the document's periods being available when outputs are read.
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(s[1]);
                }
                else if (s[0] == "TYPE")
                {
                    Assign(ref RO.Type, s);
                }
                else if (s[0] == "CONTROLEXPRESSION")
                {
                    // The short-code text is stored as read and then replaced in place by its
                    // FromShortCodes conversion.
                    Assign(ref RO.ControlExpression, s);
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (s[0] == "IX")
                {
                    Assign(ref intValue, s);
                    RO.InterlockingIndex = intValue;
                }
                s = NextLine(R);
            }
        }

        /// <summary>
        /// Same scheme as the relay reader, with extra keys for supervision, consumption and the
        /// electrical limits.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            uint IntValue = 0;
            int intValue = 0;
            float floatValue = 0;
            string stringValue = string.Empty;

            string[] s = NextLine(R);
            SO.InterlockingIndex = 1023;
            while ((s.Length != 0) && (!CheckEnd(s, "SUPERVISEDVOLTAGEOUTPUT")))
            {
                if (s[0] == "ID")
                {
                    Assign(ref IntValue, s);
                    SO.Id = IntValue;
                }
                else if (s[0] == "NAME")
                {
                    Assign(ref stringValue, s);
                    SO.Name = stringValue;
                }
                else if (s[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, s);
                }
                else if (s[0] == "SUPERVISED")
                {
                    Assign(ref SO.Supervised, s);
                }
				else if (s[0] == "SUPERVISIONMODE")
				{
					// The mode is parsed by enum name, matching what the writer's ToString
					// produced; Enum.Parse throws for a name that eSupervisionMode does not
					// define.
					SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), s[1]);
				}
                else if (s[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(s[1]);
                }
                else if (s[0] == "TYPE")
                {
                    Assign(ref SO.Type, s);
                }
                else if (s[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, s);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                }
                else if (s[0] == "IX")
                {
                    Assign(ref intValue, s);
                    SO.InterlockingIndex = intValue;
                }
                else if (s[0] == "CONSUMPTIONNORMAL")
                {
                    // The value goes into the parent's table at index Id, so the ID line has to be
                    // read before the consumption lines, as the writer emits it; otherwise the Id
                    // held at that moment picks the slot. For a parent of any other type the line
                    // is ignored.
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref floatValue, s);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = floatValue;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref floatValue, s);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = floatValue;
                    }
                }
                else if (s[0] == "CONSUMPTIONALARM")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref floatValue, s);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = floatValue;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref floatValue, s);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = floatValue;
                    }

                }
                else if (s[0] == "MAXCURRENT")
                {
                    // MAXCURRENT and MINVOLTAGE are parsed as unsigned integers through the shared
                    // IntValue temporary.
                    Assign(ref IntValue, s);
                    SO.MaxCurrent = IntValue;
                }
                else if (s[0] == "MINVOLTAGE")
                {
                    Assign(ref IntValue, s);
                    SO.MinVoltage = IntValue;
                }
                s = NextLine(R);
            }
        }

        /// <summary>
        /// Reads an OUTPUTS block into the caller's array by position: the i-th START block fills
        /// Outputs[i]. The array must therefore already hold objects of the written types in the
        /// written order. The block type comes from the second token of the START line, which is
        /// why a line with fewer than two tokens ends the loop.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] s = NextLine(R);
            int i = 0;
            while ((s.Length > 1) && (!CheckEnd(s, "OUTPUTS")))
            {
                if (s[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, (Outputs[i++] as RelayOutput));
                }
                else if (s[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, (Outputs[i++] as SupervisedVoltageOutput));
                }
                
                s = NextLine(R);
            }
        }

        /// <summary>
        /// Writes one alarm point. The three time channels go through WriteEBLObject with their key
        /// as prefix, and ReadAlarmPoint reads them back with AssignTimeChannel.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            WL(Indent + "START ALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone.ToString());
            WL(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString());
            WL(Indent + "END ALARMPOINT");
        }

        /// <summary>
        /// WriteAlarmPoints and WritePreAlarmPoints differ only in the outer tag. The same
        /// ALARMPOINT layout serves both lists, and the tag tells the reader which list it belongs
        /// to.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint PA in AP)
            {
                WriteAlarmPoint(PA, Indent + "\t");
            }
            WL(Indent + "END ALARMPOINTS");
        }

        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint PA in AP)
            {
                WriteAlarmPoint(PA, Indent + "\t");
            }
            WL(Indent + "END PREALARMPOINTS");
        }

        /// <summary>
        /// Fills an existing AlarmPoint. The IntValue, BoolValue and TimeChannel temporaries are
        /// shared across keys; each branch assigns its temporary before copying it out, so no value
        /// leaks from one key to the next.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint IntValue = 0;
            string s = string.Empty;
            bool BoolValue = false;
            EBLObject TimeChannel = null;

            string[] sa = NextLine();
            while ((sa != null) && (sa.Length != 0) && (!CheckEnd(sa, "ALARMPOINT")))
            {
                if (sa[0] == "ZONE")
                {
                    Assign(ref IntValue, sa);
                    AP.Zone = IntValue;
                }
                else if (sa[0] == "ADDRESS")
                {
                    Assign(ref IntValue, sa);
                    AP.Address = IntValue;
                }
                else if (sa[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref TimeChannel, sa);
                    AP.AlertAnnunciationTimeChannel = TimeChannel;
                }
                else if (sa[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref TimeChannel, sa);
                    AP.DisableTimeChannel = TimeChannel;
                }
                else if (sa[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref TimeChannel, sa);
                    AP.TwoUnitDependentTimeChannel = TimeChannel;
                }
                else if (sa[0] == "DEPENDENT")
                {
                    Assign(ref BoolValue, sa);
                    AP.Dependent = BoolValue;
                }
                else if (sa[0] == "DELAYED")
                {
                    Assign(ref BoolValue, sa);
                    AP.Delayed = BoolValue;
                }
                else if (sa[0] == "QUIET")
                {
                    Assign(ref BoolValue, sa);
                    AP.QuietAlarm = BoolValue;
                }
                else if (sa[0] == "FDC")
                {
                    Assign(ref BoolValue, sa);
                    AP.UsedForFireDoorClosing = BoolValue;
                }
                else if (sa[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref IntValue, sa);
                    AP.NumberOfAlarmPoints = IntValue;
                }
                else if (sa[0] == "TEXT")
                {
                    Assign(ref s, sa);
                    AP.FreeText = s;
                }
                else if (sa[0] == "SOURCE")
                {
                    // SOURCE holds the eAlarmSource name written by ToString; Enum.Parse throws on
                    // a name the enum does not define.
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), sa[1]);
                }
                sa = NextLine();
            }
        }

        /// <summary>
        /// Fills APList by position from ALARMPOINT blocks. Reading stops once every slot is
        /// filled, at a null or empty line, or at the ALARMPOINTS end tag, and any line that does
        /// not start an ALARMPOINT block is skipped. For example, with three slots and two blocks,
        /// only APList[0] and APList[1] are filled and the loop ends at the end tag.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] sa = NextLine();
            while ((i<APList.Length) && (sa != null) && (sa.Length!=0) && (!CheckEnd(sa, "ALARMPOINTS")))
            {
                if ((sa[0] == "START" && sa[1] == "ALARMPOINT"))
                {
                    ReadAlarmPoint(APList[i++]);
                }
                sa = NextLine();
            }
        }

        /// <summary>
        /// Same positional fill as ReadAlarmPoints, but ended by the PREALARMPOINTS tag.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] sa = NextLine();
            while ((i < APList.Length) && (sa != null) && (sa.Length != 0) && (!CheckEnd(sa, "PREALARMPOINTS")))
            {
                if ((sa[0] == "START" && sa[1] == "ALARMPOINT"))
                {
                    ReadAlarmPoint(APList[i++]);
                }
                sa = NextLine();
            }
        }
        
        /// <summary>
        /// Writes a zone-line alarm point: the alarm-point layout with DEPENDENTZONE added and
        /// without the FDC line.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone.ToString());
            WL(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            WL(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "END ZONELINEALARMPOINT");
        }

        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint ZLAP in AP)
            {
                WriteZoneLineAlarmPoint(ZLAP, Indent + "\t");
            }
            WL(Indent + "END ZONELINEALARMPOINTS");
        }

        /// <summary>
        /// Mirror of ReadAlarmPoint with DEPENDENTZONE added; ZONE, ADDRESS, DEPENDENTZONE and
        /// NUMBEROFALARMPOINTS all pass through the same IntValue temporary.
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint IntValue = 0;
            string s = string.Empty;
            bool BoolValue = false;
            EBLObject TimeChannel = null;

            string[] sa = NextLine();
            while ((sa != null) && (sa.Length != 0) && (!CheckEnd(sa, "ZONELINEALARMPOINT")))
            {
                if (sa[0] == "ZONE")
                {
                    Assign(ref IntValue, sa);
                    AP.Zone = IntValue;
                }
                else if (sa[0] == "ADDRESS")
                {
                    Assign(ref IntValue, sa);
                    AP.Address = IntValue;
                }
                else if (sa[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref TimeChannel, sa);
                    AP.AlertAnnunciationTimeChannel = TimeChannel;
                }
                else if (sa[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref TimeChannel, sa);
                    AP.DisableTimeChannel = TimeChannel;
                }
                else if (sa[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref TimeChannel, sa);
                    AP.TwoUnitDependentTimeChannel = TimeChannel;
                }
                else if (sa[0] == "DEPENDENT")
                {
                    Assign(ref BoolValue, sa);
                    AP.Dependent = BoolValue;
                }
                else if (sa[0] == "DEPENDENTZONE")
                {
                    Assign(ref IntValue, sa);
                    AP.DependentZone = IntValue;
                }
                else if (sa[0] == "DELAYED")
                {
                    Assign(ref BoolValue, sa);
                    AP.Delayed = BoolValue;
                }
                else if (sa[0] == "QUIET")
                {
                    Assign(ref BoolValue, sa);
                    AP.QuietAlarm = BoolValue;
                }
                else if (sa[0] == "SOURCE")
                {
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), sa[1]);
                }
                else if (sa[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref IntValue, sa);
                    AP.NumberOfAlarmPoints = IntValue;
                }
                else if (sa[0] == "TEXT")
                {
                    Assign(ref s, sa);
                    AP.FreeText = s;
                }
                sa = NextLine();
            }
        }

        /// <summary>
        /// Positional fill from ZONELINEALARMPOINT blocks, with the same stop conditions as
        /// ReadAlarmPoints.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int i = 0;
            string[] sa = NextLine();
            while ((i < APList.Length) && (sa != null) && (sa.Length != 0) && (!CheckEnd(sa, "ZONELINEALARMPOINTS")))
            {
                if ((sa[0] == "START" && sa[1] == "ZONELINEALARMPOINT"))
                {
                    ReadZoneLineAlarmPoint(APList[i++]);
                }
                sa = NextLine();
            }
        }

		#region Write/read algorithm data

		/// <summary>
		/// Writes algorithm data with both algorithms and the time channel stored by Name. LEARNING
		/// is written only when the object is an AdvancedAlgorithmData.
		/// </summary>
		private void WriteAlgorithmData(AlgorithmData AD, string Indent)
		{
			WL(Indent + "START ALGDAT");
			WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
			WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
			WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
			if (AD is AdvancedAlgorithmData)
			{
				WL(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode.ToString());
			}
			WL(Indent + "END ALGDAT");
		}

		/// <summary>
		/// AlgorithmType and LoopUnitType are handed unchanged to AssignAlgorithm for both the
		/// REGALG and the ALTALG line.
		/// </summary>
		private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
		{
			string[] sa = NextLine();
			while ((sa != null) && (sa.Length != 0) && (!CheckEnd(sa, "ALGDAT")))
			{
				if (sa[0] == "REGALG")
				{
					AssignAlgorithm(ref AD.RegularAlgorithm, sa, AlgorithmType, LoopUnitType);
				}
				else if (sa[0] == "ALTALG")
				{
					AssignAlgorithm(ref AD.AlternativeAlgorithm, sa, AlgorithmType, LoopUnitType);
				}
				else if (sa[0] == "ALTALGTC")
				{
					AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, sa);
				}
				else if (sa[0] == "LEARNING")
				{
					// The cast relies on LEARNING lines appearing only in blocks written for
					// AdvancedAlgorithmData, as WriteAlgorithmData does; for any other
					// AlgorithmData the cast throws InvalidCastException.
					Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, sa);
				}
				sa = NextLine();
			}
		}

		/// <summary>
		/// Each entry is written one tab deeper than the list tags.
		/// </summary>
		private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
		{
			WL(Indent + "START ALGORITHMDATALIST");
			foreach (AlgorithmData AD in ADList)
			{
				WriteAlgorithmData(AD, "\t" + Indent);
			}
			WL(Indent + "END ALGORITHMDATALIST");
		}

        /// <summary>
        /// Fills AD by position, using the same AlgorithmType and LoopUnitType for every entry.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] sa = NextLine();
            int i = 0;
            while ((sa != null) && (sa.Length > 1) && (!CheckEnd(sa, "ALGORITHMDATALIST")))
            {
                if (sa[0] == "START" && sa[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
                }
                sa = NextLine();
            }
        }

		/// <summary>
		/// Multi-sensor variant that chooses the algorithm type per entry, always with LoopUnitType
		/// 4. The first ALGDAT block goes to AD[0] and every later one to AD[1], because i is set
		/// to 1 and never moves past it.
		/// </summary>
		private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
		{
			string[] sa = NextLine();
			int i = 0;
			while ((sa != null) && (sa.Length > 1) && (!CheckEnd(sa, "ALGORITHMDATALIST")))
			{
				if (sa[0] == "START" && sa[1] == "ALGDAT")
				{
					// With Functionality 2 both entries are read with type 2. With any other
					// value, for example 3, AD[0] is read with type 0 and AD[1] with type 1.
					if (i == 0)
					{
						if (Functionality == 2)
						{
							ReadAlgorithmData(AD[0], 2, 4);
						}
						else
						{
							ReadAlgorithmData(AD[0], 0, 4);
						}
						i = 1;
					}
					else if (i == 1)
					{
						if (Functionality == 2)
						{
							ReadAlgorithmData(AD[1], 2, 4);
						}
						else
						{
							ReadAlgorithmData(AD[1], 1, 4);
						}

					}
				}
				sa = NextLine();
			}
		}
		#endregion

		#region Write/read national holidays

		/// <summary>
		/// The date is written as yyyy-MM-dd with the invariant culture, so it parses back with
		/// ParseExact regardless of the machine's culture settings.
		/// </summary>
		void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id.ToString());
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring.ToString());
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// The holiday list comes from _Doc.NationalHolidays and its outer tags are written with no
        /// indentation.
        /// </summary>
        void WriteNationalHolidays()
        {
            WL("START NATIONALHOLIDAYS");
            foreach (NationalHoliday NH in _Doc.NationalHolidays)
            {
                WriteNationalHoliday( NH, "\t");
            }
            
            WL("END NATIONALHOLIDAYS");
        }

        /// <summary>
        /// Reads one holiday into NH. It also accepts a NAME key, which WriteNationalHoliday does
        /// not emit.
        /// </summary>
        void ReadNationalHoliday(ref NationalHoliday NH)
        {
            uint IntValue = 0;
            string s = string.Empty;
            bool BoolValue = false;
            string[] sa = NextLine();
            while ((sa.Length != 0) && (!CheckEnd(sa, "NATIONALHOLIDAY")))
            {
                if (sa[0] == "ID")
                {
                    Assign(ref IntValue, sa);
                    NH.Id = IntValue;
                }
                else if (sa[0] == "NAME")
                {
                    Assign(ref s, sa);
                    NH.Name = s;
                }
                else if (sa[0] == "DATE")
                {
                    // A DATE line without a value is ignored and leaves Date unchanged.
                    if (sa.Length > 1)
                    {
                        try
                        {
                            NH.Date = DateTime.ParseExact(sa[1], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (FormatException fex)
                        {
                            // On a malformed date, Date falls back to the current time and the
                            // parse message is kept in Comment. A COMMENT line, which the writer
                            // places after DATE, assigns Comment again and replaces that note.
                            NH.Date = DateTime.Now;
                            NH.Comment = fex.Message + ". Date has been set to current date";
                        }
                    }                    
                }
                else if (sa[0] == "RECURRING")
                {
                    Assign(ref BoolValue, sa);
                    NH.Recurring = BoolValue;
                }
                else if (sa[0] == "COMMENT")
                {
                    Assign(ref s, sa);
                    NH.Comment = s;
                }
                sa = NextLine();
            }
        }

        /// <summary>
        /// Unlike the other list readers, creates each holiday here with _System and registers it
        /// through _Doc.AddSerializing, so the number of holidays comes from the file. The loop
        /// ends at the NATIONALHOLIDAYS end tag or at a line with fewer than two tokens.
        /// </summary>
        void ReadNationalHolidays()
        {
            string[] sa = NextLine();
            while ((sa.Length > 1) && (!CheckEnd(sa, "NATIONALHOLIDAYS")))
            {
                if ((sa[0] == "START" && sa[1] == "NATIONALHOLIDAY"))
                {
                    NationalHoliday NH = new NationalHoliday(_System);

                    ReadNationalHoliday(ref NH);
                    _Doc.AddSerializing(this, NH);
                }
                sa = NextLine();
            }
        }
		#endregion

		#endregion
	}
}
