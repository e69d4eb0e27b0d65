/*
 * Reads and writes the line-based text form of inputs, supervised inputs, relay and
 * supervised-voltage outputs, alarm points, zone-line alarm points, algorithm data and national
 * holidays. Each writer emits a "START X" line, then one tab-indented "KEY value" line per
 * property, then an "END X" line. Each reader pulls tokenized lines, branches on the first token,
 * and stops when CheckEnd sees the matching end marker or the token array is empty. List readers
 * do not create objects; they fill caller-supplied arrays in order with a running index, so the
 * arrays must already hold objects of the right type. Writers share _SW, and readers use either an
 * explicit StreamReader or the parameterless NextLine and SR.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;

using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1 : IDocumentSerializer
    {
        /// <summary>
        /// Fills an existing Input from the lines up to its end marker; unknown keys are skipped.
        /// Keys may come in any order, and a repeated key overwrites the earlier value, so only the
        /// last trigger line decides I.Trigger.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            // Scratch locals that Assign fills by reference; they are reused across keys, so each
            // branch copies the value out at once.
            bool b = false;
            uint U = 0;
            int i = 0;
            string s = string.Empty;

            string[] A = NextLine(R);

            // Applies 1023 as the default interlocking index, because an IX line is optional and
            // only overwrites it when present.
            I.InterlockingIndex = 1023;

            // An empty token array ends the record just like the end marker does.
            while (A.Length > 0 && !CheckEnd(A, "ENDINPUT"))
            {
                if (A[0] == "ID")
                {
                    Assign(ref U, A);
                    I.Id = U;
                }
                else if (A[0] == "NAME")
                {
                    Assign(ref s, A);
                    I.Name = s;
                }

                else if (A[0] == "LOGIC")
                {
                    Assign(ref b, A);
                    I.Activation = b;
                }

                else if (A[0] == "TYPE")
                {
                    Assign(ref U, A);
                    // The file stores the type as a number, and Application.Instance.GetInputType
                    // resolves it to the input type object.
                    I.Type = Application.Instance.GetInputType(U);
                }

                else if (A[0] == "IX")
                {
                    Assign(ref i, A);
                    I.InterlockingIndex = i;
                }

                else if (A[0] == "EXTERNALTIMECHANNEL")
                {
                    // Looks up the time channel by name in the document, so time channels must be
                    // loaded before inputs. If the lookup yields null, Trigger stays null and no
                    // parent is set.
                    I.Trigger = _Doc.FindTimeChannel(A[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }

                else if (A[0] == "EXTERNALFAULT")
                {
                    // uint.Parse throws on a non-numeric or out-of-range token, and a line with no
                    // second token throws an index error before the lookup.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(A[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }

                else if (A[0] == "ACTIVATEDOUTPUT")
                {
                    // The output is only recorded by its EBL address string here; no output object
                    // is resolved while reading.
                    var TActOut = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    TActOut.OutputEBLAddress = A[1];
                    TActOut.Parent = I;
                    I.Trigger = TActOut;
                }

                else if (A[0] == "START")
                {
                    // The nested readers consume the block through the parameterless NextLine, so
                    // they stay in step only when R is the serializer's own reader. The array has
                    // one slot, so reading stops after the first entry. The trailing "END
                    // ALARMPOINTS" line is then read by this loop, matches no key, and is skipped.
                    if (A[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }
                    else if (A[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        // The pre-alarm point is passed through an AlarmPoint array because the
                        // pre-alarm reader fills the same per-point ALARMPOINT blocks. It stops at
                        // ENDPREALARMPOINTS instead.
                        ReadPreAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }
                    else if (A[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint });
                    }

                }


                A = NextLine(R);
            }

        }

        /// <summary>
        /// Same parsing as ReadInput, with one extra SUP key for the supervision flag and
        /// ENDSUPINPUT as the end marker.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool b = false;
            uint U = 0;
            int i = 0;
            string s = string.Empty;

            string[] A = NextLine(R);
            // Gives the same default interlocking index of 1023, used when no IX line appears.
            I.InterlockingIndex = 1023;
            while (A.Length > 0 && !CheckEnd(A, "ENDSUPINPUT"))
            {
                if (A[0] == "ID")
                {
                    Assign(ref U, A);
                    I.Id = U;
                }
                else if (A[0] == "NAME")
                {
                    Assign(ref s, A);
                    I.Name = s;
                }

                else if (A[0] == "LOGIC")
                {
                    Assign(ref b, A);
                    I.Activation = b;
                }

                else if (A[0] == "TYPE")
                {
                    Assign(ref U, A);
                    I.Type = Application.Instance.GetInputType(U);
                }

                else if (A[0] == "SUP")
                {
                    // SUP reuses the shared bool local after LOGIC may have set it. Assign
                    // overwrites it, so the earlier value does not leak into Supervised.
                    Assign(ref b, A);
                    I.Supervised = b;
                }

                else if (A[0] == "IX")
                {
                    Assign(ref i, A);
                    I.InterlockingIndex = i;
                }

                else if (A[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(A[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }

                else if (A[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(A[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }

                else if (A[0] == "ACTIVATEDOUTPUT")
                {
                    var TActOut = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    TActOut.OutputEBLAddress = A[1];
                    TActOut.Parent = I;
                    I.Trigger = TActOut;
                }

                else if (A[0] == "START")
                {
                    if (A[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }

                    else if (A[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        ReadPreAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }

                    else if (A[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint });
                    }

                }


                A = NextLine(R);
            }

        }

        /// <summary>
        /// Entry header lines look like "START INPUT", so the type is taken from the second token.
        /// A line with fewer than two tokens ends the list. Example: "START INPUT" then "START
        /// SUPINPUT" fill Inputs[0] as an Input and cast Inputs[1] to SupervisedInput. The cast
        /// throws if that slot holds a plain Input, and more entries than slots throw an index
        /// error.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] A = NextLine(R);
            int i = 0;
            while (A.Length > 1 && !CheckEnd(A, "ENDINPUTS"))
            {
                // Lines whose second token is neither INPUT nor SUPINPUT are skipped without
                // moving the index.
                if (A[1] == "INPUT")
                {
                    ReadInput(R, Inputs[i++], fAddAlarmPoints);
                }
                else if (A[1] == "SUPINPUT")
                {
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
                }

                A = NextLine(R);
            }
        }

        /// <summary>
        /// Control expressions are stored in short-code form. FromShortCodes reverses this on read,
        /// so both ends must go through Parser to round-trip.
        /// </summary>
        private string ToShortCodes(string ce)
        {
            return Parser.ToShortCodes(ce);
        }

        private string FromShortCodes(string ce)
        {
            return Parser.FromShortCodes(ce);
        }

        /// <summary>
        /// These overloads fix the target to the shared writer _SW.
        /// </summary>
        private void WriteOutput(RelayOutput R, string Indent)
        {
            WriteOutput(_SW, R, Indent);
        }

        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WriteOutput(_SW, S, Indent);
        }

        /// <summary>
        /// Writes one relay output block. SignalPeriod is saved by Name and resolved by name on
        /// read, so it must not be null here. The reader accepts the keys in any order.
        /// </summary>
        private void WriteOutput(StreamWriter W, RelayOutput R, string Indent)
        {
            W.WriteLine(Indent + "START RELAYOUTPUT");
            W.WriteLine(Indent + "\tNAME " + R.Name);
            W.WriteLine(Indent + "\tID " + R.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + R.Activation.ToString());
            W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            W.WriteLine(Indent + "\tTYPE " + R.Type.ToString());
            // Writes the expression in its shortened form; ReadOutput expands it again with
            // FromShortCodes.
            W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
            W.WriteLine(Indent + "\tIX " + R.InterlockingIndex.ToString());
            W.WriteLine(Indent + "END RELAYOUTPUT");
        }

        /// <summary>
        /// Uses the same layout as the relay block, plus a SUPERVISED line and its own start and
        /// end markers so the reader can tell the two apart.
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

        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WriteOutputs(_SW, Outputs, Indent);
        }

        /// <summary>
        /// Dispatches each output on its runtime type and nests its block one tab deeper. An output
        /// that is neither a RelayOutput nor a SupervisedVoltageOutput writes nothing, so the
        /// read-side list will not include it.
        /// </summary>
        private void WriteOutputs(StreamWriter W, Output[] Outputs, string Indent)
        {
            W.WriteLine(Indent + "START OUTPUTS");
            foreach (Output O in Outputs)
            {
                RelayOutput RO = O as RelayOutput;
                SupervisedVoltageOutput SVO = O as SupervisedVoltageOutput;
                if (RO != null)
                {
                    WriteOutput(W, RO, Indent + "\t");
                }
                else if (SVO != null)
                {
                    WriteOutput(W, SVO, Indent + "\t");
                }
            }

            W.WriteLine(Indent + "END OUTPUTS");
        }

        /// <summary>
        /// These overloads read from the shared SR reader instead of a passed-in one.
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
        /// Fills an existing RelayOutput up to ENDRELAYOUTPUT. Activation, Type and
        /// ControlExpression are passed by ref to Assign, so they are fields that are written
        /// directly, not properties.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            uint U = 0;
            int i = 0;
            string s = string.Empty;
            string[] A = NextLine(R);
            // Applies 1023 as the default for a missing IX line, as the input readers do.
            RO.InterlockingIndex = 1023;


            while (A.Length > 0 && !CheckEnd(A, "ENDRELAYOUTPUT"))
            {

                if (A[0] == "ID")
                {
                    Assign(ref U, A);
                    RO.Id = U;
                }
                else if (A[0] == "NAME")
                {
                    Assign(ref s, A);
                    RO.Name = s;
                }

                else if (A[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, A);
                }

                else if (A[0] == "OUTPUTSIGNALPERIOD")
                {
                    // The signal period is found by the name the writer saved, so periods must
                    // already be in the document.
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(A[1]);
                }

                else if (A[0] == "TYPE")
                {
                    Assign(ref RO.Type, A);
                }

                else if (A[0] == "CONTROLEXPRESSION")
                {
                    // Assign first stores the raw short-code text, and the next line replaces it
                    // with the expanded expression.
                    Assign(ref RO.ControlExpression, A);
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }

                else if (A[0] == "IX")
                {
                    Assign(ref i, A);
                    RO.InterlockingIndex = i;
                }

                A = NextLine(R);
            }
        }

        /// <summary>
        /// Same as the relay reader, with a SUPERVISED key and the ENDSUPERVISEDVOLTAGEOUTPUT
        /// marker.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            uint U = 0;
            int i = 0;
            string s = string.Empty;
            string[] A = NextLine(R);
            SO.InterlockingIndex = 1023;


            while (A.Length > 0 && !CheckEnd(A, "ENDSUPERVISEDVOLTAGEOUTPUT"))
            {

                if (A[0] == "ID")
                {
                    Assign(ref U, A);
                    SO.Id = U;
                }
                else if (A[0] == "NAME")
                {
                    Assign(ref s, A);
                    SO.Name = s;
                }

                else if (A[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, A);
                }

                else if (A[0] == "SUPERVISED")
                {
                    Assign(ref SO.Supervised, A);
                }

                else if (A[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(A[1]);
                }

                else if (A[0] == "TYPE")
                {
                    Assign(ref SO.Type, A);
                }

                else if (A[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, A);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                }

                else if (A[0] == "IX")
                {
                    Assign(ref i, A);
                    SO.InterlockingIndex = i;
                }

                A = NextLine(R);
            }
        }

        /// <summary>
        /// Matches output entries to array slots in order, using the second token of each START
        /// line. The as cast yields null when a slot holds the other output type. ReadOutput then
        /// fails at its first member assignment, so slot types must match the file order.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] A = NextLine(R);
            int i = 0;
            while (A.Length > 1 && !CheckEnd(A, "ENDOUTPUTS"))
            {

                if (A[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as RelayOutput);
                }

                else if (A[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);
                }

                A = NextLine(R);
            }
        }

        /// <summary>
        /// Writes one alarm point. The time channels go through WriteEBLObject with the key as
        /// prefix, so their text form is whatever that helper emits. FreeText is written last on
        /// its own line.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ALARMPOINT");
            _SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
            _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ALARMPOINT");
        }

        /// <summary>
        /// Pre-alarm points reuse the same per-point block; only the outer START and END markers
        /// differ.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END ALARMPOINTS");
        }

        /// <summary>
        /// Each entry is still written as "START ALARMPOINT", which is why ReadPreAlarmPoints looks
        /// for ALARMPOINT entries.
        /// </summary>
        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END PREALARMPOINTS");
        }


        /// <summary>
        /// Reads through the parameterless NextLine, so it follows the serializer's shared reader
        /// position. A null line, as well as an empty one, ends the loop.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint U = 0;
            string s = string.Empty;
            bool b = false;
            // One time-channel local is reused for all three channel keys. Each branch copies it
            // out right after AssignTimeChannel sets it.
            EBLObject T = null;

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "ENDALARMPOINT"))
            {
                if (A[0] == "ZONE")
                {
                    Assign(ref U, A);
                    AP.Zone = U;
                }
                else if (A[0] == "ADDRESS")
                {
                    Assign(ref U, A);
                    AP.Address = U;
                }
                else if (A[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref T, A);
                    AP.AlertAnnunciationTimeChannel = T;
                }
                else if (A[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref T, A);
                    AP.DisableTimeChannel = T;
                }
                else if (A[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref T, A);
                    AP.TwoUnitDependentTimeChannel = T;
                }
                else if (A[0] == "DEPENDENT")
                {
                    Assign(ref b, A);
                    AP.Dependent = b;
                }
                else if (A[0] == "DELAYED")
                {
                    Assign(ref b, A);
                    AP.Delayed = b;
                }
                else if (A[0] == "QUIET")
                {
                    Assign(ref b, A);
                    AP.QuietAlarm = b;
                }
                else if (A[0] == "TEXT")
                {
                    Assign(ref s, A);
                    AP.FreeText = s;
                }
                A = NextLine();
            }
        }

        /// <summary>
        /// Fills the array in order, one entry per "START ALARMPOINT" line. It stops as soon as the
        /// array is full, without consuming the END line, and the caller's loop then skips that
        /// line. Example: a one-slot array returns right after the first point, leaving "END
        /// ALARMPOINTS" unread.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] A = NextLine();
            while (i < APList.Length && A != null && A.Length > 0 && !CheckEnd(A, "ENDALARMPOINTS"))
            {
                if (A[0] == "START" && A[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[i++]);
                }

                A = NextLine();
            }
        }

        /// <summary>
        /// Works like ReadAlarmPoints, but the list must end with ENDPREALARMPOINTS.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] A = NextLine();
            while (i < APList.Length && A != null && A.Length > 0 && !CheckEnd(A, "ENDPREALARMPOINTS"))
            {
                if (A[0] == "START" && A[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[i++]);
                }

                A = NextLine();
            }
        }

        /// <summary>
        /// Unlike the plain alarm point, this block has no two-unit time channel but adds
        /// DEPENDENTZONE and an MCP flag.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINT");
            _SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            _SW.WriteLine(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
            _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
            _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            // The alarm source is reduced to a bool. Any source other than MCP is written as
            // False, and reading maps False to ConnectedDevice, so only those two values survive a
            // round trip.
            _SW.WriteLine(Indent + "\tMCP " + (AP.AlarmSource == eAlarmSource.MCP).ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
        }

        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint A in AP)
            {
                WriteZoneLineAlarmPoint(A, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
        }

        /// <summary>
        /// Mirrors ReadAlarmPoint, with the zone-line keys and the ENDZONELINEALARMPOINT marker.
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint U = 0;
            string s = string.Empty;
            bool b = false;
            EBLObject T = null;

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "ENDZONELINEALARMPOINT"))
            {
                if (A[0] == "ZONE")
                {
                    Assign(ref U, A);
                    AP.Zone = U;
                }
                else if (A[0] == "ADDRESS")
                {
                    Assign(ref U, A);
                    AP.Address = U;
                }
                else if (A[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref T, A);
                    AP.AlertAnnunciationTimeChannel = T;
                }
                else if (A[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref T, A);
                    AP.DisableTimeChannel = T;
                }
                else if (A[0] == "DEPENDENT")
                {
                    Assign(ref b, A);
                    AP.Dependent = b;
                }
                else if (A[0] == "DEPENDENTZONE")
                {
                    // Reuses the uint local already used by ZONE and ADDRESS. The value is copied
                    // out right away, so no order between these keys is needed.
                    Assign(ref U, A);
                    AP.DependentZone = U;
                }
                else if (A[0] == "DELAYED")
                {
                    Assign(ref b, A);
                    AP.Delayed = b;
                }
                else if (A[0] == "QUIET")
                {
                    Assign(ref b, A);
                    AP.QuietAlarm = b;
                }
                else if (A[0] == "MCP")
                {
                    // Maps True to MCP and False to ConnectedDevice, the inverse of the writer's
                    // comparison.
                    Assign(ref b, A);
                    if (b)
                    {
                        AP.AlarmSource = eAlarmSource.MCP;
                    }
                    else
                    {
                        AP.AlarmSource = eAlarmSource.ConnectedDevice;
                    }
                }
                else if (A[0] == "TEXT")
                {
                    Assign(ref s, A);
                    AP.FreeText = s;
                }
                A = NextLine();
            }
        }

        /// <summary>
        /// Fills zone-line points in order and stops when the array is full or when
        /// ENDZONELINEALARMPOINTS appears.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int i = 0;
            string[] A = NextLine();
            while (i < APList.Length && A != null && A.Length > 0 && !CheckEnd(A, "ENDZONELINEALARMPOINTS"))
            {
                if (A[0] == "START" && A[1] == "ZONELINEALARMPOINT")
                {
                    ReadZoneLineAlarmPoint(APList[i++]);
                }

                A = NextLine();
            }
        }

        /// <summary>
        /// Each algorithm reference and the time channel are saved by Name, so all three must be
        /// set before writing.
        /// </summary>
        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            _SW.WriteLine(Indent + "START ALGDAT");
            _SW.WriteLine(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            _SW.WriteLine(Indent + "END ALGDAT");
        }

        /// <summary>
        /// Algorithm names are resolved by AssignAlgorithm using the given algorithm type and loop
        /// unit type, so the same name can map to different objects for different callers.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "ENDALGDAT"))
            {
                if (A[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, A, AlgorithmType, LoopUnitType);
                }
                else if (A[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, A, AlgorithmType, LoopUnitType);
                }
                else if (A[0] == "ALTALGTC")
                {
                    // The time channel is assigned straight into the AlgorithmData field by ref.
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, A);
                }
                A = NextLine();
            }
        }

        /// <summary>
        /// Prefixing "\t" gives the same nesting one tab deeper as the other writers' Indent +
        /// "\t".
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
        /// Fills AD in file order with one ALGDAT block per slot. More blocks than slots throw an
        /// index error.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] A = NextLine();
            int i = 0;
            while (A != null && A.Length > 1 && !CheckEnd(A, "ENDALGORITHMDATALIST"))
            {
                if (A[0] == "START" && A[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
                }

                A = NextLine();
            }
        }

        /// <summary>
        /// The first ALGDAT block goes to AD[0]; the index then stays at 1, so every later block is
        /// read into AD[1], and the last one wins. The loop unit type is always 4. Example:
        /// Functionality 2 reads both blocks with algorithm type 2; any other value reads the first
        /// with 0 and the second with 1.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] A = NextLine();
            int i = 0;
            while (A != null && A.Length > 1 && !CheckEnd(A, "ENDALGORITHMDATALIST"))
            {
                if (A[0] == "START" && A[1] == "ALGDAT")
                {
                    if (i == 0)
                    {
                        if (Functionality == 2)
                            ReadAlgorithmData(AD[0], 2, 4);
                        else
                            ReadAlgorithmData(AD[0], 0, 4);
                        i = 1;
                    }
                    else if (i == 1)
                    {
                        if (Functionality == 2)
                            ReadAlgorithmData(AD[1], 2, 4);
                        else
                            ReadAlgorithmData(AD[1], 1, 4);
                    }

                }

                A = NextLine();
            }
        }

        /// <summary>
        /// The date is written with the invariant culture and a fixed year-month-day pattern, so
        /// the text does not depend on the machine's regional settings.
        /// </summary>
        private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            _SW.WriteLine(Indent + "START NATIONALHOLIDAY");
            _SW.WriteLine(Indent + "\tID " + NH.Id.ToString());
            _SW.WriteLine(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            _SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
            _SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);
            _SW.WriteLine(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// A top-level section with no indent. Every holiday in the document is written one tab
        /// deeper, in the collection's order.
        /// </summary>
        private void WriteNationalHolidays()
        {
            _SW.WriteLine("START NATIONALHOLIDAYS");
            foreach (NationalHoliday H in _Doc.NationalHolidays)
            {
                WriteNationalHoliday(H, "\t");
            }

            _SW.WriteLine("END NATIONALHOLIDAYS");
        }
    }
}
