/*
 * Reads and writes the input, output, alarm point, zone line alarm point and algorithm data
 * sections of a line-based text document. Each record is a START line naming its kind, then
 * keyword/value lines, then an END line. Every reader loops on NextLine until CheckEnd sees its
 * end marker or no tokens come back. It dispatches on the first token and skips unknown keywords.
 * Readers fill objects the caller has already created, matched to array slots by position, so a
 * list must be read back into objects in the order it was written. Writers emit the same keywords
 * through _SW or a given StreamWriter, adding one tab of indent per nesting level.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.IO;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_0_2 : IDocumentSerializer
    {
        /// <summary>
        /// Fills an already created Input from the lines after its START line. Each NextLine(R)
        /// result is a token array with the keyword in TA[0] and the value from TA[1] on.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            // Scratch values that Assign fills by reference and that are copied into properties
            // straight away. UI serves both ID and TYPE because neither value is kept in it.
            bool B = false;
            uint UI = 0;
            int N = 0;
            string S = string.Empty;

            string[] TA = NextLine(R);

            // Default interlocking index for a block with no IX line. An IX line later in the
            // block overwrites it.
            I.InterlockingIndex = 1023;

            // The loop ends at the ENDINPUT marker or when NextLine returns an empty token array,
            // so a truncated block does not loop forever.
            while ((TA.Length != 0) && (!CheckEnd(TA, "ENDINPUT")))
            {
                if (TA[0] == "ID")
                {
                    Assign(ref UI, TA);
                    I.Id = UI;
                }
                else if (TA[0] == "NAME")
                {
                    Assign(ref S, TA);
                    I.Name = S;
                }
                else if (TA[0] == "LOGIC")
                {
                    Assign(ref B, TA);
                    I.Activation = B;
                }
                else if (TA[0] == "TYPE")
                {
                    Assign(ref UI, TA);
                    // The numeric type code is not stored raw. It is turned into an input type
                    // object by Application.Instance.GetInputType.
                    I.Type = Application.Instance.GetInputType(UI);
                }
                else if (TA[0] == "IX")
                {
                    Assign(ref N, TA);
                    I.InterlockingIndex = N;
                }
                else if (TA[0] == "EXTERNALTIMECHANNEL")
                {
                    // Every trigger keyword below overwrites I.Trigger, so the last trigger line
                    // in a block wins. A failed name lookup leaves Trigger null, even if an
                    // earlier line had set one. That is why Parent is set only when a channel was
                    // found.
                    I.Trigger = _Doc.FindTimeChannel(TA[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (TA[0] == "EXTERNALFAULT")
                {
                    // uint.Parse throws FormatException on a non-numeric value and
                    // OverflowException above uint.MaxValue. Either exception propagates out of
                    // ReadInput.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(TA[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (TA[0] == "ACTIVATEDOUTPUT")
                {
                    // The trigger is created with a null argument. A value of "0" means no
                    // address, so for ACTIVATEDOUTPUT 0 the OutputEBLAddress is left as the
                    // factory made it.
                    TriggerActivateOutput A = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (TA[1] != "0")
                    {
                        A.OutputEBLAddress = TA[1];
                    }
                    A.Parent = I;
                    I.Trigger = A;
                }
                else if (TA[0] == "START")
                {
                    // This is in fact a programmable alarmpoint
                    if (TA[1] == "ALARMPOINTS")
                    {
                        // A nested START ALARMPOINTS block is read in place as this input's
                        // trigger. Wrapping the new point in a one-element array makes
                        // ReadAlarmPoints stop after one record: it reads START ALARMPOINT through
                        // END ALARMPOINT, calls NextLine once more (normally consuming END
                        // ALARMPOINTS), and exits because n has reached 1.
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (TA[1] == "PREALARMPOINTS")
                    {
                        // Same one-slot pattern for a PREALARMPOINTS block. Its inner records are
                        // still START ALARMPOINT blocks, so only the wrapper keyword and the
                        // trigger's concrete type differ.
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (TA[1] == "ZONELINEALARMPOINTS")
                    {
                        // Same one-slot pattern for a zone line block, which
                        // ReadZoneLineAlarmPoints reads with its own keyword set, including
                        // DEPENDENTZONE and MCP.
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                // Advances to the next line. A nested block read above has already consumed its
                // own lines, so this reads the line after that block.
                TA = NextLine(R);
            }
        }



        /// <summary>
        /// Same parsing as ReadInput, with two differences: the block ends at ENDSUPINPUT, and an
        /// extra SUP keyword sets Supervised.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool B = false;
            uint UI = 0;
            int N = 0;
            string S = string.Empty;

            string[] TA = NextLine(R);

            // Same default as for plain inputs. It applies when the supervised block carries no IX
            // line.
            I.InterlockingIndex = 1023;

            while ((TA.Length != 0) && (!CheckEnd(TA, "ENDSUPINPUT")))
            {
                if (TA[0] == "ID")
                {
                    Assign(ref UI, TA);
                    I.Id = UI;
                }
                else if (TA[0] == "NAME")
                {
                    Assign(ref S, TA);
                    I.Name = S;
                }
                else if (TA[0] == "LOGIC")
                {
                    Assign(ref B, TA);
                    I.Activation = B;
                }
                else if (TA[0] == "TYPE")
                {
                    Assign(ref UI, TA);
                    I.Type = Application.Instance.GetInputType(UI);
                }
                else if (TA[0] == "SUP")
                {
                    // SUP is the only keyword that plain inputs do not accept. In ReadInput a SUP
                    // line would be skipped as unknown.
                    Assign(ref B, TA);
                    I.Supervised = B;
                }
                else if (TA[0] == "IX")
                {
                    Assign(ref N, TA);
                    I.InterlockingIndex = N;
                }
                else if (TA[0] == "EXTERNALTIMECHANNEL")
                {
                    // As in ReadInput, the last trigger line wins, and a failed lookup leaves
                    // Trigger null.
                    I.Trigger = _Doc.FindTimeChannel(TA[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (TA[0] == "EXTERNALFAULT")
                {
                    // A non-numeric or out-of-range value makes uint.Parse throw, ending this
                    // read.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(TA[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (TA[0] == "ACTIVATEDOUTPUT")
                {
                    // A "0" value leaves the trigger without an address.
                    TriggerActivateOutput A = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (TA[1] != "0")
                    {
                        A.OutputEBLAddress = TA[1];
                    }
                    A.Parent = I;
                    I.Trigger = A;
                }
                else if (TA[0] == "START")
                {
                    // This is in fact a programmable alarmpoint
                    if (TA[1] == "ALARMPOINTS")
                    {
                        // A one-element array limits the nested read to a single record.
                        // ReadAlarmPoints also consumes the wrapper's end line.
                        I.Trigger = new AlarmPoint() { Parent = I };

                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (TA[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (TA[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                TA = NextLine(R);
            }
        }

        /// <summary>
        /// Hands each START block in the inputs list to the reader named by TA[1], filling Inputs
        /// by position: the n-th block goes to Inputs[n]. The array must therefore already hold an
        /// object of the matching kind for every block, in file order.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] TA = NextLine(R);
            int n = 0;

            // At least two tokens are needed because TA[1] is inspected. A one-token line ends the
            // list, and a START line of any other kind is skipped without using a slot.
            while ((TA.Length > 1) && (!CheckEnd(TA, "ENDINPUTS")))
            {
                if (TA[1] == "INPUT")
                {
                    ReadInput(R, Inputs[n++], fAddAlarmPoints);
                }
                else if (TA[1] == "SUPINPUT")
                {
                    // The explicit cast throws InvalidCastException when the slot does not hold a
                    // SupervisedInput.
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[n++], fAddAlarmPoints);
                }
                TA = NextLine(R);
            }
        }

        /// <summary>
        /// Both conversions delegate to Parser. The output writers apply ToShortCodes to the
        /// control expression and the output readers apply FromShortCodes after reading it. The two
        /// must stay inverse for an expression to survive a save and load.
        /// </summary>
        private string ToShortCodes(string ce)
        {
            return Parser.ToShortCodes(ce);
        }
        private string FromShortCodes(string ce)
        {
            return Parser.FromShortCodes(ce);
        }

        /***
         *      Output
         *      
		 *          START RELAYOUTPUT
		 *              NAME MB4000A
		 *              ID 100006
		 *              LOGIC true
		 *              OUTPUTSIGNALPERIOD MB4000A
		 *              TYPE 8
		 *              CONTROLEXPRESSION ((X100001 & !X100003) abc "MB4000A")
		 *              IX 1023
		 *          END RELAYOUTPUT
		 *          
		 *          START SUPERVISEDVOLTAGEOUTPUT
		 *              NAME RCS60A
		 *              ID 100026
		 *              LOGIC true
		 *              OUTPUTSIGNALPERIOD F3HZ
		 *              TYPE 16
		 *              CONTROLEXPRESSION ((X100001 & !X100003) abc "RCS60A")
		 *              IX 1023
		 *              SUPERVISED true
		 *          END SUPERVISEDVOLTAGEOUTPUT
         */

        // We need to be able to write single RelayOutputs
        private void WriteOutput(RelayOutput R, string Indent)
        {
            // Forwards to the StreamWriter overload using _SW.
            WriteOutput(_SW, R, Indent);
        }

        /// <summary>
        /// Forwards to the StreamWriter overload using _SW.
        /// </summary>
        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WriteOutput(_SW, S, Indent);
        }

        /// <summary>
        /// Writes one relay output block with every keyword its reader accepts. The reader matches
        /// keywords by name, so line order inside the block does not matter on load. SignalPeriod
        /// must be non-null because its Name is written.
        /// </summary>
        private void WriteOutput(StreamWriter W, RelayOutput R, string Indent)
        {
            W.WriteLine(Indent + "START RELAYOUTPUT");
            W.WriteLine(Indent + "\tNAME " + R.Name);
            W.WriteLine(Indent + "\tID " + R.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + R.Activation.ToString());
            W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            W.WriteLine(Indent + "\tTYPE " + R.Type.ToString());
            // The expression is converted before writing, and ReadOutput expands it back after
            // Assign.
            W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
            W.WriteLine(Indent + "\tIX " + R.InterlockingIndex.ToString());
            W.WriteLine(Indent + "END RELAYOUTPUT");
        }

        /// <summary>
        /// Like the relay writer, plus a SUPERVISED line. The START line's second token is what
        /// ReadOutputs uses to choose the reader.
        /// </summary>
        private void WriteOutput(StreamWriter W, SupervisedVoltageOutput S, string Indent)
        {
            W.WriteLine(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            W.WriteLine(Indent + "\tNAME " + S.Name);
            W.WriteLine(Indent + "\tID " + S.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + S.Activation.ToString());
            W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            W.WriteLine(Indent + "\tTYPE " + S.Type.ToString());
            W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
            W.WriteLine(Indent + "\tIX " + S.InterlockingIndex.ToString());
            W.WriteLine(Indent + "\tSUPERVISED " + S.Supervised.ToString());
            W.WriteLine(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        /// <summary>
        /// Forwards to the StreamWriter overload using _SW.
        /// </summary>
        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WriteOutputs(_SW, Outputs, Indent);
        }

        /// <summary>
        /// Writes, in array order, each output that is a RelayOutput or a SupervisedVoltageOutput,
        /// inside START/END OUTPUTS and one tab deeper. Outputs of any other type are left out, so
        /// the file can hold fewer blocks than the array has elements.
        /// </summary>
        private void WriteOutputs(StreamWriter W, Output[] Outputs, string Indent)
        {
            W.WriteLine(Indent + "START OUTPUTS");
            foreach(Output O in Outputs)
            {
                // RelayOutput is tested first, so an object matching both types is written as a
                // relay output.
                RelayOutput RO = O as RelayOutput;
                SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;
                if (RO != null)
                {
                    WriteOutput(W, RO, Indent + "\t");
                }
                else if (SO != null)
                {
                    WriteOutput(W, SO, Indent + "\t");
                }
            }
            W.WriteLine(Indent + "END OUTPUTS");
        }

        /// <summary>
        /// Forwarders that pass SR to the StreamReader overloads.
        /// </summary>
        private void ReadOutput(RelayOutput R)
        {
            ReadOutput(SR, R);
        }

        private void ReadOutput(SupervisedVoltageOutput SO)
        {
            ReadOutput(SR, SO);
        }

        private void ReadOutputs(Output[] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }

        /// <summary>
        /// Fills an existing RelayOutput from its block, up to ENDRELAYOUTPUT. Unknown keywords are
        /// skipped.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            UInt32 UI = 0;
            int n = 0;
            string s = string.Empty;

            string[] TA = NextLine(R);

            // Default used when the block has no IX line.
            RO.InterlockingIndex = 1023;
            while ((TA.Length != 0) && (!CheckEnd(TA, "ENDRELAYOUTPUT")))
            {
                if (TA[0] == "ID")
                {
                    Assign(ref UI, TA);
                    RO.Id = UI;
                }
                else if (TA[0] == "NAME")
                {
                    Assign(ref s, TA);
                    RO.Name = s;
                }
                else if (TA[0] == "LOGIC")
                {
                    // Activation, Type and ControlExpression are passed by ref directly to Assign.
                    // C# allows that only for fields, not for ordinary properties.
                    Assign(ref RO.Activation, TA);
                }
                else if (TA[0] == "OUTPUTSIGNALPERIOD")
                {
                    // Resolved by name among the document's signal periods, matching the Name that
                    // the writer emits.
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(TA[1]);
                }
                else if (TA[0] == "TYPE")
                {
                    Assign(ref RO.Type, TA);
                }
                else if (TA[0] == "CONTROLEXPRESSION")
                {
                    // Assign stores the token text first, then the field is replaced by its
                    // expanded form, undoing ToShortCodes.
                    Assign(ref RO.ControlExpression, TA);
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (TA[0] == "IX")
                {
                    Assign(ref n, TA);
                    RO.InterlockingIndex = n;
                }
                TA = NextLine(R);
            }
        }

        /// <summary>
        /// Same as the relay reader, with the block ending at ENDSUPERVISEDVOLTAGEOUTPUT and an
        /// extra SUPERVISED keyword.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            UInt32 UI = 0;
            int n = 0;
            string s = string.Empty;

            string[] TA = NextLine(R);

            // Default used when the block has no IX line.
            SO.InterlockingIndex = 1023;
            while ((TA.Length != 0) && (!CheckEnd(TA, "ENDSUPERVISEDVOLTAGEOUTPUT")))
            {
                if (TA[0] == "ID")
                {
                    Assign(ref UI, TA);
                    SO.Id = UI;
                }
                else if (TA[0] == "NAME")
                {
                    Assign(ref s, TA);
                    SO.Name = s;
                }
                else if (TA[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, TA);
                }
                else if (TA[0] == "SUPERVISED")
                {
                    // Supervised is also a field passed by ref, like Activation and Type.
                    Assign(ref SO.Supervised, TA);
                }
                else if (TA[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(TA[1]);
                }
                else if (TA[0] == "TYPE")
                {
                    Assign(ref SO.Type, TA);
                }
                else if (TA[0] == "CONTROLEXPRESSION")
                {
                    // Expanded after reading, as for relay outputs.
                    Assign(ref SO.ControlExpression, TA);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                }
                else if (TA[0] == "IX")
                {
                    Assign(ref n, TA);
                    SO.InterlockingIndex = n;
                }
                TA = NextLine(R);
            }
        }

        /// <summary>
        /// Fills Outputs by position, choosing the reader from the START line's second token. When
        /// a slot's type does not match the block, the as-cast yields null and the reader throws
        /// NullReferenceException on its first member access.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] TA = NextLine(R);
            int n = 0;

            // At least two tokens are needed because TA[1] is inspected. START lines of other
            // kinds are skipped without using a slot.
            while ((TA.Length > 1) && (!CheckEnd(TA, "ENDOUTPUTS")))
            {
                if (TA[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[n++] as RelayOutput);
                }
                else if (TA[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[n++] as SupervisedVoltageOutput);
                }
                TA = NextLine(R);
            }
        }
        /*
		 *          
		 *      Alarm point
		 *      
		 *          START ALARMPOINT
		 *              ZONE 918002
		 *              ADDRESS 1
		 *              ALERTANNUNCIATIONTIMECHANNEL 00141000 Day 24hr max 22msec
		 *              DISABLETIMECHANNEL 00001339 Day 24hr max 9216msec
		 *              TWOUNITDEPENDENTTIMECHANNEL 00141510 s_0 Alarm point max 75msec
		 *              DEPENDENT false
		 *              DELAYED false
		 *              QUIET false
		 *              NUMBEROFALARMPOINTS 1
		 *              TEXT A detector on Loop B A device number 001
		 *          END ALARMPOINT
		 *          
        */
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            // Writes one alarm point to _SW. Its keyword set is shared by WriteAlarmPoints and
            // WritePreAlarmPoints and read back by ReadAlarmPoint.
            _SW.WriteLine(Indent + "START ALARMPOINT");
            _SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
            // WriteEBLObject receives the whole keyword prefix, so that call decides the line's
            // value format. AssignTimeChannel parses it back on read.
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
            _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ALARMPOINT");
        }

        /// <summary>
        /// Wraps every point in START/END ALARMPOINTS, each nested one tab deeper.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint P in AP)
            {
                WriteAlarmPoint(P, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END ALARMPOINTS");
        }

        /// <summary>
        /// Records are identical to WriteAlarmPoints; only the wrapper keyword differs. That
        /// wrapper keyword is how ReadInput chooses between AlarmPoint and PreAlarmPoint.
        /// </summary>
        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint P in AP)
            {
                WriteAlarmPoint(P, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END PREALARMPOINTS");
        }

        /// <summary>
        /// Reads one alarm point block up to ENDALARMPOINT with the parameterless NextLine. The
        /// loop also ends when that call returns null.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            UInt32 UI = 0;
            string s = string.Empty;
            bool B = false;
            // EBLo is reused for all three time channels. Each value is copied into its property
            // right after AssignTimeChannel fills it.
            EBLObject EBLo = null;

            string[] TA = NextLine();

            while (TA != null && TA.Length != 0 && (!CheckEnd(TA, "ENDALARMPOINT")))
            {
                if (TA[0] == "ZONE")
                {
                    // UI is shared by ZONE, ADDRESS and NUMBEROFALARMPOINTS. It is copied out
                    // immediately, so no value carries over between keywords.
                    Assign(ref UI, TA);
                    AP.Zone = UI;
                }
                else if (TA[0] == "ADDRESS")
                {
                    Assign(ref UI, TA);
                    AP.Address = UI;
                }
                else if (TA[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLo, TA);
                    AP.AlertAnnunciationTimeChannel = EBLo;
                }
                else if (TA[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLo, TA);
                    AP.DisableTimeChannel = EBLo;
                }
                else if (TA[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLo, TA);
                    AP.TwoUnitDependentTimeChannel = EBLo;
                }
                else if (TA[0] == "DEPENDENT")
                {
                    Assign(ref B, TA);
                    AP.Dependent = B;
                }
                else if (TA[0] == "DELAYED")
                {
                    Assign(ref B, TA);
                    AP.Delayed = B;
                }
                else if (TA[0] == "QUIET")
                {
                    Assign(ref B, TA);
                    AP.QuietAlarm = B;
                }
                else if (TA[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref UI, TA);
                    AP.NumberOfAlarmPoints = UI;
                }
                else if (TA[0] == "TEXT")
                {
                    Assign(ref s, TA);
                    AP.FreeText = s;
                }

                TA = NextLine();
            }
        }

        /// <summary>
        /// Reads START ALARMPOINT blocks into APList in order until ENDALARMPOINTS, the end of
        /// input, or every slot is filled. With fewer records than slots, the remaining slots keep
        /// their current values.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int n = 0;

            string[] TA = NextLine();

            // The n check is made after the next line has been read. When the last slot is filled,
            // one more line is consumed before the loop exits.
            while ((TA != null) && (n < APList.Length) && (TA.Length != 0) && (!CheckEnd(TA, "ENDALARMPOINTS")))
            {
                if ((TA[0] == "START") && (TA[1] == "ALARMPOINT"))
                {
                    ReadAlarmPoint(APList[n++]);
                }
                TA = NextLine();
            }
        }

        /// <summary>
        /// Same as ReadAlarmPoints, but the list ends at ENDPREALARMPOINTS. The records inside are
        /// still START ALARMPOINT blocks.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int n = 0;

            string[] TA = NextLine();

            while ((TA != null) && (n < APList.Length) && (TA.Length != 0) && (!CheckEnd(TA, "ENDPREALARMPOINTS")))
            {
                if ((TA[0] == "START") && (TA[1] == "ALARMPOINT"))
                {
                    ReadAlarmPoint(APList[n++]);
                }
                TA = NextLine();
            }
        }

        /*
		 *      ZoneLineAlarmPoint
		 *      
		 *          START ZONELINEALARMPOINT
		 *              ZONE 907003
		 *              ADDRESS 1
		 *              ALERTANNUNCIATIONTIMECHANNEL 00040073
		 *              DISABLETIMECHANNEL 00040113
		 *              TWOUNITDEPENDENTTIMECHANNEL 00040000
		 *              DEPENDENT false
		 *              DEPENDENTZONE 907003
		 *              DELAYED false
		 *              QUIET false
		 *              MCP false
		 *              NUMBEROFALARMPOINTS 0
		 *              TEXT
		 *          END ZONELINEALARMPOINT
		 */
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            // Same fields as WriteAlarmPoint, plus DEPENDENTZONE and MCP, wrapped in
            // ZONELINEALARMPOINT markers.
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINT");
            _SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            _SW.WriteLine(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
            _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
            _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            // AlarmSource is written as a bool that is true only for MCP. Reading maps true to MCP
            // and false to NFI, so any other source value comes back as NFI after a save and load.
            _SW.WriteLine(Indent + "\tMCP " + (AP.AlarmSource == eAlarmSource.MCP).ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
        }

        /// <summary>
        /// Wraps every zone line point in START/END ZONELINEALARMPOINTS, one tab deeper.
        /// </summary>
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint P in AP)
            {
                WriteZoneLineAlarmPoint(P, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
        }

        /// <summary>
        /// Reads one zone line block up to ENDZONELINEALARMPOINT. A null or empty token array ends
        /// it early.
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            UInt32 UI = 0;
            string s = string.Empty;
            bool B = false;
            EBLObject EBLo = null;

            string[] TA = NextLine();

            while (TA != null && TA.Length != 0 && (!CheckEnd(TA, "ENDZONELINEALARMPOINT")))
            {
                if (TA[0] == "ZONE")
                {
                    Assign(ref UI, TA);
                    AP.Zone = UI;
                }
                else if (TA[0] == "ADDRESS")
                {
                    Assign(ref UI, TA);
                    AP.Address = UI;
                }
                else if (TA[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLo, TA);
                    AP.AlertAnnunciationTimeChannel = EBLo;
                }
                else if (TA[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLo, TA);
                    AP.DisableTimeChannel = EBLo;
                }
                else if (TA[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLo, TA);
                    AP.TwoUnitDependentTimeChannel = EBLo;
                }
                else if (TA[0] == "DEPENDENT")
                {
                    Assign(ref B, TA);
                    AP.Dependent = B;
                }
                else if (TA[0] == "DEPENDENTZONE")
                {
                    // DEPENDENTZONE reuses UI like ZONE and ADDRESS, and is copied out at once.
                    Assign(ref UI, TA);
                    AP.DependentZone = UI;
                }
                else if (TA[0] == "DELAYED")
                {
                    Assign(ref B, TA);
                    AP.Delayed = B;
                }
                else if (TA[0] == "QUIET")
                {
                    Assign(ref B, TA);
                    AP.QuietAlarm = B;
                }
                else if (TA[0] == "MCP")
                {
                    // Converts the written bool back to a source: MCP true gives eAlarmSource.MCP,
                    // and MCP false gives NFI.
                    Assign(ref B, TA);
                    if (B)
                    {
                        AP.AlarmSource = Types.eAlarmSource.MCP;
                    }
                    else
                    {
                        AP.AlarmSource = Types.eAlarmSource.NFI;
                    }
                }
                else if (TA[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref UI, TA);
                    AP.NumberOfAlarmPoints = UI;
                }
                else if (TA[0] == "TEXT")
                {
                    Assign(ref s, TA);
                    AP.FreeText = s;
                }

                TA = NextLine();
            }
        }

        /// <summary>
        /// Fills APList in order up to ENDZONELINEALARMPOINTS or until every slot is used. Only
        /// START ZONELINEALARMPOINT lines take a slot.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int n = 0;

            string[] TA = NextLine();

            while ((TA != null) && (n < APList.Length) && (TA.Length != 0) && (!CheckEnd(TA, "ENDZONELINEALARMPOINTS")))
            {
                if ((TA[0] == "START") && (TA[1] == "ZONELINEALARMPOINT"))
                {
                    ReadZoneLineAlarmPoint(APList[n++]);
                }
                TA = NextLine();
            }
        }

        /*
		 *      Algorithm data
		 *      
		 *          START ALGDAT
		 *              REGALG ALGA1
		 *              ALTALG ALGA2
		 *              ALTALGTC 00001339
		 *          END ALGDAT
		 *          
		 *      Algorithm data list
		 *      
		 *          START ALGORITHMDATALIST
		 *              START ALGDAT
		 *                  REGALG ALGA1
		 *                  ALTALG ALGA2
		 *                  ALTALGTC 00001339
		 *              END ALGDAT
		 *              START ALGDAT
		 *                  REGALG ALGA19
		 *                  ALTALG ALGA18
		 *                  ALTALGTC 00001339
		 *              END ALGDAT
		 *              START ALGDAT
		 *                  REGALG ALGA29
		 *                  ALTALG ALGA28
		 *                  ALTALGTC 00001339
		 *              END ALGDAT
		 *              START ALGDAT
		 *                  REGALG ALGA9
		 *                  ALTALG ALGA8
		 *                  ALTALGTC 00001339
		 *              END ALGDAT
		 *          END ALGORITHMDATALIST

		 *          
		 *          START ALGORITHMDATALIST
		 *              START ALGDAT
		 *                  REGALG FDC3F
		 *                  ALTALG FDC3F
		 *                  ALTALGTC 00000002
		 *              END ALGDAT
		 *          END ALGORITHMDATALIST
		 *          
        */
        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            // Writes the two algorithms and the time channel by Name, so all three must be
            // non-null. ReadAlgorithmData resolves the names back through AssignAlgorithm and
            // AssignTimeChannel.
            _SW.WriteLine(Indent + "START ALGDAT");
            _SW.WriteLine(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            _SW.WriteLine(Indent + "END ALGDAT");
        }

        /// <summary>
        /// Fills an existing AlgorithmData up to ENDALGDAT. The same AlgorithmType and LoopUnitType
        /// pair is passed to AssignAlgorithm for both REGALG and ALTALG.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] TA = NextLine();

            while ((TA != null) && (TA.Length != 0) && (!CheckEnd(TA, "ENDALGDAT")))
            {
                if (TA[0] == "REGALG")
                {
                    // RegularAlgorithm, AlternativeAlgorithm and AlternativeAlgorithmTimeChannel
                    // are passed by ref, so they are fields that the Assign helpers overwrite in
                    // place.
                    AssignAlgorithm(ref AD.RegularAlgorithm, TA, AlgorithmType, LoopUnitType);
                }
                else if (TA[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, TA, AlgorithmType, LoopUnitType);
                }
                else if (TA[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, TA);
                }
                TA = NextLine();
            }
        }

        /// <summary>
        /// Each entry is nested one tab deeper than the list markers, matching the sample list
        /// above.
        /// </summary>
        private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            _SW.WriteLine(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData A in ADList)
            {
                WriteAlgorithmData(A, "\t" + Indent);
            }
            _SW.WriteLine(Indent + "END ALGORITHMDATALIST");
        }

        /// <summary>
        /// Fills AD by position with one type pair for every entry. More ALGDAT blocks than slots
        /// throws IndexOutOfRangeException.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] TA = NextLine();
            int n = 0;

            // At least two tokens are needed because TA[1] is inspected. A null or one-token line
            // ends the list.
            while ((TA != null) && (TA.Length > 1) && (!CheckEnd(TA, "ENDALGORITHMDATALIST")))
            {
                if ((TA[0] == "START") && (TA[1] == "ALGDAT"))
                {
                    ReadAlgorithmData(AD[n++], AlgorithmType, LoopUnitType);
                }
                TA = NextLine();
            }
        }

        /// <summary>
        /// Fills at most two slots of AD, and the type pair passed on depends on Functionality and
        /// on the slot. The loop unit type is always 4.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] TA = NextLine();
            int n = 0;

            while ((TA != null) && (TA.Length > 1) && (!CheckEnd(TA, "ENDALGORITHMDATALIST")))
            {
                if ((TA[0] == "START") && (TA[1] == "ALGDAT"))
                {
                    // Example: Functionality 2 gives (2, 4) for both slots. Functionality 0 gives
                    // (0, 4) for AD[0] and (1, 4) for AD[1].
                    if (n == 0)
                    {
                        if (Functionality == 2u)
                        {
                            ReadAlgorithmData(AD[0], 2u, 4u);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], 0u, 4u);
                        }
                        // Moves to the second slot. n is never advanced past 1, so every later
                        // ALGDAT block is read into AD[1] again with the same pair.
                        n = 1;
                    }
                    else if (n == 1)
                    {
                        if (Functionality == 2u)
                        {
                            ReadAlgorithmData(AD[1], 2u, 4u);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[1], 1u, 4u);
                        }
                    }
                }
                // Advances past the end line of the block just read, or past a line that is not
                // START ALGDAT.
                TA = NextLine();
            }
        }
    }
}
