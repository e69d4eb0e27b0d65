/*
 * Writes and reads the input section of a line-based text document, where each input is a
 * START/END block of keyword lines nested inside a START INPUTS block. The writers choose plain,
 * supervised or key input by runtime type, emit the shared fields, and then emit at most one
 * trigger line or nested alarm-point block. The readers work in the opposite direction over a
 * caller-supplied array: ReadInputs takes each START line and hands the stream to the matching
 * block reader, which loops over keyword lines until its own END marker. The array must already
 * hold objects of the right types, in the same order the blocks were written.
 */
using System;
using System.IO;
using System.Text;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
    {
        #region Write Methods

        /// <summary>
        /// Emits one plain input block at the given indent, with the fields one tab deeper. The
        /// trigger chain tests PreAlarmPoint before AlarmPoint because a PreAlarmPoint is also an
        /// AlarmPoint; moving the AlarmPoint test up would write pre-alarm points as APS blocks. A
        /// null trigger, or a trigger that matches no branch, writes no trigger line.
        /// </summary>
        void WriteInput(Input I, string Indent)
        {
            WL(Indent + "START INPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            // IX is written for every input, including the default 1023 that the readers assign
            // when the line is absent.
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());

            // Nested alarm-point blocks get one more tab. With Indent "\t" the field lines and the
            // nested block header both start at "\t\t", so the nested block sits at the same depth
            // as the fields.
            if (I.Trigger is ZoneLineAlarmPoint)
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { (ZoneLineAlarmPoint)I.Trigger }, "\t" + Indent);
            else if (I.Trigger is PreAlarmPoint)
                WritePreAlarmPoints(new AlarmPoint[] { (PreAlarmPoint)I.Trigger }, "\t" + Indent);
            else if (I.Trigger is AlarmPoint)
                WriteAlarmPoints(new AlarmPoint[] { (AlarmPoint)I.Trigger }, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            else if (I.Trigger is TechnicalWarning)
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            else if (I.Trigger is ExternalTimeChannel)
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            else if (I.Trigger is TriggerActivateOutput)
            {
                var T = (TriggerActivateOutput)I.Trigger;
                // An output trigger with no selected output is written as the literal 0. The
                // readers treat "0" as "leave the address unset".
                if (T.SelectedOutput == null)
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    WL(Indent + "\tACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
            }
            else if (I.Type.Id == 33 && I.Trigger != null) // FAN CONTROL
            {
                // The fan-control line holds the id of the FanControl stored in the trigger's Tag,
                // not an id on the trigger itself. If Tag is not a FanControl, nothing is written
                // and the input reads back with no trigger.
                var FC = I.Trigger.Tag as FanControl;

                if (FC != null)
                    WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
            }
            else if (I.Type.Id == 34 && I.Trigger != null) // FAN PHASE FAULT
            {
                // The fan phase fault is written by name, and the readers look it up again with
                // FindFanPhaseFault.
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }

            WL(Indent + "END INPUT");
        }

        /// <summary>
        /// Emits a supervised-input block, which has the same layout as a plain input plus the SUP
        /// and SUPERVISIONMODE lines. The trigger branches match WriteInput exactly, so a change to
        /// the trigger format must be made in all three writers and all three readers.
        /// </summary>
        void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WL(Indent + "START SUPINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tSUP " + I.Supervised.ToString());
            // The enum is written with ToString, normally its member name, and ReadSupervisedInput
            // parses it back with Enum.Parse.
            WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            
            if (I.Trigger is ZoneLineAlarmPoint)
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { (ZoneLineAlarmPoint)I.Trigger }, "\t" + Indent);
            else if (I.Trigger is PreAlarmPoint)
                WritePreAlarmPoints(new AlarmPoint[] { (PreAlarmPoint)I.Trigger }, "\t" + Indent);
            else if (I.Trigger is AlarmPoint)
                WriteAlarmPoints(new AlarmPoint[] { (AlarmPoint)I.Trigger }, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            else if (I.Trigger is TechnicalWarning)
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            else if (I.Trigger is ExternalTimeChannel)
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            else if (I.Trigger is TriggerActivateOutput)
            {
                var T = (TriggerActivateOutput)I.Trigger;
                if (T.SelectedOutput == null)
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    WL(Indent + "\tACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
            }
            else if (I.Type.Id == 33 && I.Trigger != null) // FAN CONTROL
            {
                var FC = I.Trigger.Tag as FanControl;

                if (FC != null)
                    WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
            }
            else if (I.Type.Id == 34 && I.Trigger != null) // FAN PHASE FAULT
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }

            WL(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// Emits a key-input block: the plain-input fields plus LATCHED (from Lathced) and
        /// AUTOMATICLED, followed by the same trigger branches as the other writers.
        /// </summary>
        void WriteKeyInput(KeyInput I, string Indent)
        {
            WL(Indent + "START KEYINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tLATCHED " + I.Lathced.ToString());
            WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            
            if (I.Trigger is ZoneLineAlarmPoint)
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { (ZoneLineAlarmPoint)I.Trigger }, "\t" + Indent);
            else if (I.Trigger is PreAlarmPoint)
                WritePreAlarmPoints(new AlarmPoint[] { (PreAlarmPoint)I.Trigger }, "\t" + Indent);
            else if (I.Trigger is AlarmPoint)
                WriteAlarmPoints(new AlarmPoint[] { (AlarmPoint)I.Trigger }, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            else if (I.Trigger is TechnicalWarning)
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            else if (I.Trigger is ExternalTimeChannel)
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            else if (I.Trigger is TriggerActivateOutput)
            {
                var T = (TriggerActivateOutput)I.Trigger;
                if (T.SelectedOutput == null)
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    WL(Indent + "\tACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
            }
            else if (I.Type.Id == 33 && I.Trigger != null) // FAN CONTROL
            {
                var FC = I.Trigger.Tag as FanControl;

                if (FC != null)
                    WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
            }
            else if (I.Type.Id == 34 && I.Trigger != null) // FAN PHASE FAULT
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }

            WL(Indent + "END KEYINPUT");
        }

        /// <summary>
        /// Wraps all inputs in one INPUTS block and indents each child by one more tab.
        /// SupervisedInput is tested before KeyInput, and anything else is written as a plain
        /// input. An empty array writes only the START and END lines.
        /// </summary>
        void WriteInputs(Input[] Inputs, string Indent)
        {
            WL(Indent + "START INPUTS");
            foreach (var I in Inputs)
            {
                if (I is SupervisedInput)
                    WriteSupervisedInput((SupervisedInput)I, Indent + "\t");
                else if (I is KeyInput)
                    WriteKeyInput((KeyInput)I, Indent + "\t");
                else
                    WriteInput(I, Indent + "\t");
            }
            WL(Indent + "END INPUTS");
        }

        #endregion

        #region Read Methods

        /// <summary>
        /// These four overloads read from the serializer's SR reader. The StreamReader overloads
        /// below do the parsing.
        /// </summary>
        void ReadInput(Input I, bool fAddAlarmPoints)
        {
            ReadInput(SR,I,fAddAlarmPoints);
        }

        void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
        {
            ReadSupervisedInput(SR, I, fAddAlarmPoints);
        }

        void ReadKeyInput(KeyInput I, bool fAddAlarmPoints)
        {
            ReadKeyInput(SR, I, fAddAlarmPoints);
        }

        void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
        {
            ReadInputs(SR, Inputs, fAddAlarmPoints);
        }


        /// <summary>
        /// Fills an existing Input from the lines after its START INPUT header. Each line is split
        /// into tokens: N[0] is the keyword and N[1] the value. Unknown keywords are skipped. The
        /// loop stops on an empty token array or on the END INPUT marker, so that marker is
        /// consumed here and not by ReadInputs.
        /// </summary>
        void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            bool B = false; uint U = 0;
            int C = 0;
            string s = string.Empty;

            string[] N = NextLine(R);
            
            // This default stays in place when the block has no IX line.
            I.InterlockingIndex = 1023;
           
            while (N.Length > 0 && !CheckEnd(N, "INPUT"))
            {

                if (N[0] == "ID")
                {
                    // Assign fills the local from the line's tokens. The same locals are reused
                    // across lines, so each branch copies the value to the input right away.
                    Assign(ref U, N); I.Id = U;
                }
                else if (N[0] == "NAME")
                {
                    Assign(ref s, N); I.Name = s;
                }
                else if (N[0] == "LOGIC")
                {
                    Assign(ref B, N); I.Activation = B;
                }
                else if (N[0] == "TYPE")
                {
                    // Only the numeric type id is stored in the file. The type object comes from
                    // the application-wide registry, which must already know that id.
                    Assign(ref U, N); I.Type = Application.Instance.GetInputType(U);
                }
                else if (N[0] == "IX")
                {
                    Assign(ref C, N); I.InterlockingIndex = C;
                }
                else if (N[0] == "EXTERNALTIMECHANNEL")
                {
                    // Time channels are matched by the name written in WriteInput. When the lookup
                    // gives null, the input is left with no trigger and no parent link is set.
                    I.Trigger = _Doc.FindTimeChannel(N[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (N[0] == "EXTERNALFAULT")
                {
                    // uint.Parse throws on a non-numeric or missing value, and that aborts the
                    // whole read.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(N[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (N[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(N[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (N[0] == "ACTIVATEDOUTPUT")
                {
                    // Only the address text is kept on the new trigger. Linking it to an actual
                    // output object happens somewhere else. "0" stands for no output, as written
                    // by WriteInput.
                    var T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (N[1] != "0")
                        T.OutputEBLAddress = N[1];

                    T.Parent = I;

                    I.Trigger = T;
                }
                else if (N[0] == "FANCONTROL")
                {
                    // A holder that carries only the numeric id is created here. It is not
                    // resolved to a fan control during this read.
                    var T = EBLObjectFactory.Instance.CreateFanControlHolder(null);

                    T.Parent = I;
                    T.Id = uint.Parse(N[1]);

                    I.Trigger = T;
                }
                else if (N[0] == "FANPHASEFAULT")
                {
                    // When no fan phase fault has this name, Trigger is left null and no parent
                    // is set.
                    I.Trigger = _Doc.FindFanPhaseFault(N.Length > 1 ? N[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (N[0] == "START")
                {
                    // A nested START line sets the trigger with its Parent already filled, then
                    // passes it to the matching alarm-point reader so that the reader fills the
                    // object already attached to this input. An unknown block name after START
                    // leaves the trigger unchanged.
                    if (N[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (N[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (N[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                // Advance before retesting. When NextLine returns no tokens, the loop ends even if
                // no END marker has appeared.
                N = NextLine(R);
            }
        }

        /// <summary>
        /// Parses a supervised-input block. It follows ReadInput with two extra keywords and stops
        /// at END SUPINPUT.
        /// </summary>
        void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool B = false; uint U = 0;
            int C = 0;
            string s = string.Empty;

            string[] N = NextLine(R);

            // If there is no IX line, the index keeps this default, just as in ReadInput.
            I.InterlockingIndex = 1023;
            while (N.Length > 0 && !CheckEnd(N, "SUPINPUT"))
            {
                if (N[0] == "ID")
                {
                    Assign(ref U, N); I.Id = U;
                }
                else if (N[0] == "NAME")
                {
                    Assign(ref s, N); I.Name = s;
                }
                else if (N[0] == "LOGIC")
                {
                    Assign(ref B, N); I.Activation = B;
                }
                else if (N[0] == "TYPE")
                {
                    Assign(ref U, N); I.Type = Application.Instance.GetInputType(U);
                }
                else if (N[0] == "SUP")
                {
                    // The same bool local serves LOGIC and SUP. Each value is copied to its
                    // property at once, so one line's value never carries over to the next.
                    Assign(ref B, N); I.Supervised = B;
                }
                else if (N[0] == "SUPERVISIONMODE")
                {
                    // Enum.Parse accepts a member name or a numeric string and throws
                    // ArgumentException on anything else. The line must also have a second token,
                    // or N[1] throws.
                    I.SupervisionMode = (Types.eSupervisionMode)Enum.Parse(typeof(Types.eSupervisionMode), N[1]);
                }
                else if (N[0] == "IX")
                {
                    Assign(ref C, N); I.InterlockingIndex = C;
                }
                else if (N[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(N[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (N[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(N[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }               
                else if (N[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(N[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (N[0] == "ACTIVATEDOUTPUT")
                {
                    var T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (N[1] != "0")
                        T.OutputEBLAddress = N[1];

                    T.Parent = I;

                    I.Trigger = T;
                }
                else if (N[0] == "FANCONTROL")
                {
                    var T = EBLObjectFactory.Instance.CreateFanControlHolder(null);

                    T.Parent = I;
                    T.Id = uint.Parse(N[1]);

                    I.Trigger = T;
                }
                else if (N[0] == "FANPHASEFAULT")
                {
                    // When the line has no name token, an empty string is looked up instead of
                    // indexing past the end of the array.
                    I.Trigger = _Doc.FindFanPhaseFault(N.Length > 1 ? N[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (N[0] == "START")
                {
                    // This uses the same nested alarm-point dispatch as ReadInput. The new object
                    // is set as the trigger and parented before its block is read.
                    if (N[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (N[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (N[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                N = NextLine(R);
            }
        }

        /// <summary>
        /// Parses a key-input block. LATCHED is stored in Lathced and AUTOMATICLED in AutomaticLED.
        /// The loop stops at END KEYINPUT.
        /// </summary>
        void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            bool B = false; uint U = 0;
            int C = 0;
            string s = string.Empty;

            string[] N = NextLine(R);

            // The index defaults to 1023 when no IX line is present.
            I.InterlockingIndex = 1023;
            while (N.Length > 0 && !CheckEnd(N, "KEYINPUT"))
            {
                if (N[0] == "ID")
                {
                    Assign(ref U, N); I.Id = U;
                }
                else if (N[0] == "NAME")
                {
                    Assign(ref s, N); I.Name = s;
                }
                else if (N[0] == "LOGIC")
                {
                    Assign(ref B, N); I.Activation = B;
                }
                else if (N[0] == "TYPE")
                {
                    Assign(ref U, N); I.Type = Application.Instance.GetInputType(U);
                }
                else if (N[0] == "LATCHED")
                {
                    Assign(ref B, N); I.Lathced = B;
                }
                else if (N[0] == "AUTOMATICLED")
                {
                    Assign(ref B, N); I.AutomaticLED = B;
                }
                else if (N[0] == "IX")
                {
                    Assign(ref C, N); I.InterlockingIndex = C;
                }
                else if (N[0] == "EXTERNALTIMECHANNEL")
                {
                    // The time channel found by name becomes the trigger directly. A failed lookup
                    // leaves the trigger null.
                    I.Trigger = _Doc.FindTimeChannel(N[1]);
                }
                else if (N[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(N[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (N[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(N[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (N[0] == "ACTIVATEDOUTPUT")
                {
                    // As in the other readers, only the address text is stored, and "0" leaves it
                    // unset.
                    var T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (N[1] != "0")
                        T.OutputEBLAddress = N[1];

                    T.Parent = I;

                    I.Trigger = T;
                }
                else if (N[0] == "FANCONTROL")
                {
                    var T = EBLObjectFactory.Instance.CreateFanControlHolder(null);

                    T.Parent = I;
                    // The parsed id is the value WriteKeyInput took from the FanControl's
                    // SystemGlobalFanControlId.
                    T.Id = uint.Parse(N[1]);

                    I.Trigger = T;
                }
                else if (N[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(N.Length > 1 ? N[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (N[0] == "START")
                {
                    // A nested APS, PREAPS or ZAPS block becomes the key input's trigger. The
                    // object is parented first and then filled by its reader.
                    if (N[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (N[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (N[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                N = NextLine(R);
            }
        }

        /// <summary>
        /// Walks the INPUTS block and uses the second token of each START line to pick the block
        /// reader. Each matched block uses the next array slot, so the array must list the inputs
        /// in written order and with matching runtime types. A mismatch throws
        /// InvalidCastException, and extra blocks throw IndexOutOfRangeException.
        /// </summary>
        void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] N = NextLine(R);
            int i = 0;

            // A line with fewer than two tokens ends the loop, as does END INPUTS. The inner END
            // lines never reach this test, because each block reader consumes its own END line.
            while (N.Length > 1 && !CheckEnd(N, "INPUTS"))
            {
                // A START line for any other kind is skipped, and i does not advance.
                if (N[1] == "INPUT")
                    ReadInput(R, Inputs[i++], fAddAlarmPoints);
                else if (N[1] == "SUPINPUT")
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
                else if (N[1] == "KEYINPUT")
                    ReadKeyInput(R, (KeyInput)Inputs[i++], fAddAlarmPoints);

                N = NextLine(R);
            }
        }
        #endregion

        /// <summary>
        /// Converts the text to short codes with Parser, then Base64-encodes its UTF-16
        /// little-endian bytes. For example, a short-code string "A" gives the bytes 41 00, which
        /// encode as "QQA=".
        /// </summary>
        string ToBase64(string ce)
        {
            string shortCodes = Parser.ToShortCodes(ce);
            string base64 = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(shortCodes));
            return base64;
        }
    }
}
