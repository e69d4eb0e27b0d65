/*
 * Writes input units as tab-indented text blocks that open with a START line and close with an END
 * line, and reads those blocks back into input objects that already exist. Each writer emits NAME,
 * ID, LOGIC, TYPE and IX lines, plus any fields of its own subclass, then at most one trigger line
 * or nested alarm-point block, and finally its END line. The readers walk the same lines one
 * keyword at a time until they reach the matching END marker. They copy each value onto the object
 * and rebuild the trigger, linking it back to the input through its Parent. WriteInputs and
 * ReadInputs both keep array order, so reading fills entry i from the i-th block in the file.
 */
using System;
using System.IO;
using System.Text;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

using Input = BRARINIA.ZENRELIA.Data.Units.Input;
using Output = BRARINIA.ZENRELIA.Data.Units.Output;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
    {
        /// <summary>
        /// Writes one plain input as an INPUT block: the fixed fields at Indent + one tab, then the
        /// trigger. The trigger is either a single keyword line or a nested alarm-point block at
        /// the same depth, and the END line returns to Indent.
        /// </summary>
        private void WriteInput(Input I, string Indent)
        {
            WL(Indent + "START INPUT");

            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id);
            WL(Indent + "\tLOGIC " + I.Activation);
            WL(Indent + "\tTYPE " + I.Type.Id);
            // IX is always written, so on reading it replaces the default that ReadInput sets
            // before its loop.
            WL(Indent + "\tIX " + I.InterlockingIndex);

            // The branches are tested in order and only the first match writes anything. So a
            // trigger that is both a ZoneLineAlarmPoint and an AlarmPoint goes to the zone writer,
            // and a PreAlarmPoint goes to the pre-alarm writer rather than the plain AlarmPoint
            // one.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                // Each alarm-point writer takes an array, so the single trigger is wrapped in a
                // one-element array, and its block is nested one tab deeper than this input's
                // header.
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] {I.Trigger as ZoneLineAlarmPoint}, "\t"+Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] {I.Trigger as AlarmPoint}, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t"+Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                // External faults and technical warnings are written by numeric Id, while time
                // channels are written by Name. The readers look each one up in the document by
                // the same key.
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id);
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent+"\tTECHNICALWARNING "+((TechnicalWarning)I.Trigger).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent+"\tEXTERNALTIMECHANNEL "+I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput T = (TriggerActivateOutput)I.Trigger;

                // With no output selected the line carries the literal 0, and the readers treat
                // "0" as no address and leave OutputEBLAddress unset.
                if (T.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
                }
            }
            else
            {
                // This is reached only when the trigger matched none of the typed branches above.
                // A null trigger, or a type Id other than 33 or 34, writes no trigger line at all.
                if ((I.Type.Id == 33u) && (I.Trigger != null))
                {
                    // The fan control is taken from the trigger's Tag. If Tag is not a FanControl,
                    // the FANCONTROL line is silently left out.
                    FanControl FC = I.Trigger.Tag as FanControl;

                    if (FC != null)
                    {
                        WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
                    }
                }
                else if (I.Type.Id == 34u && I.Trigger != null)
                {
                    WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
                }
            }

            WL(Indent + "END INPUT");
            return;
        }

        /// <summary>
        /// Writes the same content as WriteInput inside a SUPINPUT block, with two extra lines, SUP
        /// and SUPERVISIONMODE, placed before IX. The trigger handling is identical.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WL(Indent + "START SUPINPUT");

            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id);
            WL(Indent + "\tLOGIC " + I.Activation);
            WL(Indent + "\tTYPE " + I.Type.Id);
            WL(Indent + "\tSUP " + I.Supervised);
            // The enum is written by its name, which ReadSupervisedInput turns back into a value
            // with Enum.Parse.
            WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode);
            WL(Indent + "\tIX " + I.InterlockingIndex);

            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id);
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput T = (TriggerActivateOutput)I.Trigger;

                if (T.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
                }
            }
            else
            {
                if ((I.Type.Id == 33u) && (I.Trigger != null))
                {
                    FanControl FC = I.Trigger.Tag as FanControl;

                    if (FC != null)
                    {
                        WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
                    }
                }
                else if (I.Type.Id == 34u && I.Trigger != null)
                {
                    WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
                }
            }

            WL(Indent + "END SUPINPUT");
            return;
        }

        /// <summary>
        /// Writes a KEYINPUT block with the common fields plus LATCHED and AUTOMATICLED. The
        /// trigger is written the same way as in WriteInput.
        /// </summary>
        private void WriteKeyInput(KeyInput I, string Indent)
        {
            WL(Indent + "START KEYINPUT");

            // The casts reach the Name, Id, Activation, Type, InterlockingIndex and Trigger
            // members through the EBLObject and Input base types. The output is the same as
            // WriteInput's for those fields.
            WL(Indent + "\tNAME " + ((EBLObject)I).Name);
            WL(Indent + "\tID " + ((EBLObject)I).Id);
            WL(Indent + "\tLOGIC " + ((Input)I).Activation);
            WL(Indent + "\tTYPE " + ((Input)I).Type.Id);
            // The value written here is read back into the same Lathced property by ReadKeyInput.
            WL(Indent + "\tLATCHED " + I.Lathced);
            WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED);
            WL(Indent + "\tIX " + ((Input)I).InterlockingIndex);

            if (((Input)I).Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { ((Input)I).Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (((Input)I).Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] { ((Input)I).Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (((Input)I).Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { ((Input)I).Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (((Input)I).Trigger is ExternalFault)
            {
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)((Input)I).Trigger).Id);
            }
            else if (((Input)I).Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)((Input)I).Trigger).Id);
            }
            else if (((Input)I).Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + ((Input)I).Trigger.Name);
            }
            else if (((Input)I).Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput T = (TriggerActivateOutput)((Input)I).Trigger;

                if (T.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
                }
            }
            else
            {
                if ((((Input)I).Type.Id == 33u) && (((Input)I).Trigger != null))
                {
                    FanControl FC = ((Input)I).Trigger.Tag as FanControl;

                    if (FC != null)
                    {
                        WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
                    }
                }
                else if ((((Input)I).Type.Id == 34u) && (((Input)I).Trigger != null))
                {
                    WL(Indent + "\tFANPHASEFAULT " + ((Input)I).Trigger.Name);
                }
            }

            WL(Indent + "END KEYINPUT");
            return;
        }

        /// <summary>
        /// Wraps all inputs in one INPUTS block and writes each input one tab deeper, in array
        /// order. ReadInputs relies on that order to fill a matching array.
        /// </summary>
        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WL(Indent + "START INPUTS");

            foreach (Input I in Inputs)
            {
                // SupervisedInput is tested before KeyInput, and any other Input falls through to
                // the plain writer. The block header written here decides which reader and which
                // cast ReadInputs uses later.
                if (I is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)I, Indent + "\t");
                }
                else if (I is KeyInput)
                {
                    WriteKeyInput((KeyInput)I, Indent + "\t");
                }
                else
                {
                    WriteInput(I, Indent + "\t");
                }
            }

            WL(Indent + "END INPUTS");
            return;
        }

        #region DESERIALIZATION

        /// <summary>
        /// These four overloads read from the serializer's SR reader field. They forward to the
        /// StreamReader overloads below, which do the parsing.
        /// </summary>
        private void ReadInput(Input I, bool fAddAlarmPoints)
        {
            ReadInput(this.SR, I, fAddAlarmPoints);
            return;
        }

        private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
        {
            ReadSupervisedInput(this.SR, I, fAddAlarmPoints);
            return;
        }

        private void ReadKeyInput(KeyInput I, bool fAddAlarmPoints)
        {
            ReadKeyInput(this.SR, I, fAddAlarmPoints);
            return;
        }

        private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
        {
            ReadInputs(this.SR, Inputs, fAddAlarmPoints);
            return;
        }

        /// <summary>
        /// Fills an existing Input from the lines after a START INPUT header, up to and including
        /// the END INPUT line. Unknown keywords are skipped, and a line with no tokens stops the
        /// loop early.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            // defaults
            bool fBool = false;
            // These scratch values are reused by every keyword. Each field is set only when its
            // own keyword line appears, so a missing NAME or ID leaves the object's previous value
            // in place.
            uint Value = 0;
            int InterlockingValue = 0;
            string Addr = String.Empty;

            // The header line was already consumed by the caller, so the first line read here is
            // the first field inside the block.
            string[] PT = NextLine(R);

            // The default is set before parsing and stays in place when the block has no IX line.
            // Files written by WriteInput always include IX.
            I.InterlockingIndex = 1023;

            // CheckEnd on "INPUT" stops at this block's END INPUT line, and that line is consumed
            // by the loop.
            while ((PT.Length > 0) && (!CheckEnd(PT, "INPUT")))
            {
                if (PT[0] == "ID")
                {
                    Assign(ref Value, PT);
                    I.Id = Value;
                }
                else if (PT[0] == "NAME")
                {
                    Assign(ref Addr, PT);
                    I.Name = Addr;
                }
                else if (PT[0] == "LOGIC")
                {
                    Assign(ref fBool, PT);
                    I.Activation = fBool;
                }
                else if (PT[0] == "TYPE")
                {
                    Assign(ref Value, PT);
                    I.Type = Application.Instance.GetInputType(Value);
                }
                else if (PT[0] == "IX")
                {
                    Assign(ref InterlockingValue, PT);
                    I.InterlockingIndex = InterlockingValue;
                }

                // The trigger keywords form a separate chain from the field keywords. No keyword
                // appears in both chains, so for any line at most one branch runs overall.
                if (PT[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(PT[1]);

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (PT[0] == "EXTERNALFAULT")
                {
                    // uint.Parse throws a FormatException or OverflowException for text that is
                    // not a 32-bit unsigned number. If no fault has that Id, Trigger becomes null
                    // and no Parent is set.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(PT[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (PT[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(PT[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (PT[0] == "ACTIVATEDOUTPUT")
                {
                    // The trigger holds only the address text taken from the file. For "0" the
                    // address is not set, which mirrors the null SelectedOutput case in the
                    // writer.
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (PT[1] != "0")
                        T.OutputEBLAddress = PT[1];
                    
                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (PT[0] == "FANCONTROL")
                {
                    // Only the numeric fan-control id is kept here, stored as the Id of a holder
                    // object created by the factory. It is not looked up at this point.
                    EBLObject TriggerHolder = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    TriggerHolder.Parent = I;
                    TriggerHolder.Id = uint.Parse(PT[1]);

                    I.Trigger = TriggerHolder;
                }
                else if (PT[0] == "FANPHASEFAULT")
                {
                    // When no fan phase fault has this name, Trigger is left null and no parent
                    // is set.
                    I.Trigger = _Doc.FindFanPhaseFault(PT.Length > 1 ? PT[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (PT[0] == "START")
                {
                    // A nested alarm-point block is read by building a fresh trigger of the
                    // matching kind and passing it to the list reader. That reader consumes the
                    // nested block, so this loop continues after it. Other START kinds are
                    // ignored.
                    if (PT[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint {Parent = I};
                        ReadAlarmPoints(new AlarmPoint[] { (AlarmPoint)I.Trigger });
                    }
                    else if (PT[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { (AlarmPoint)I.Trigger });
                    }
                    else if (PT[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { (ZoneLineAlarmPoint)I.Trigger });
                    }
                }

                // Advances one line. The loop ends at END INPUT or at a line that yields no
                // tokens.
                PT = NextLine(R);
            }
        }

        /// <summary>
        /// Works the same way as ReadInput, but for a SUPINPUT block with the extra SUP and
        /// SUPERVISIONMODE fields. It stops at END SUPINPUT.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            // defaults
            bool fBool = false;
            uint Value = 0;
            int InterlockingValue = 0;
            string Addr = String.Empty;
            
            string[] PT = NextLine(R);

            I.InterlockingIndex = 1023;

            // The end marker must match the writer's SUPINPUT header word, otherwise the loop
            // would run past this block.
            while ((PT.Length > 0) && (!CheckEnd(PT, "SUPINPUT")))
            {
                if (PT[0] == "ID")
                {
                    Assign(ref Value, PT);
                    I.Id = Value;
                }
                else if (PT[0] == "NAME")
                {
                    Assign(ref Addr, PT);
                    I.Name = Addr;
                }
                else if (PT[0] == "LOGIC")
                {
                    Assign(ref fBool, PT);
                    I.Activation = fBool;
                }
                else if (PT[0] == "TYPE")
                {
                    Assign(ref Value, PT);
                    I.Type = Application.Instance.GetInputType(Value);
                }
                else if (PT[0] == "SUP")
                {
                    Assign(ref fBool, PT);
                    I.Supervised = fBool;
                }
                else if (PT[0] == "SUPERVISIONMODE")
                {
                    // Enum.Parse throws an ArgumentException if the text is not a defined name or
                    // number of eSupervisionMode, and an IndexOutOfRangeException if the line has
                    // no value.
                    I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), PT[1]);
                }
                else if (PT[0] == "IX")
                {
                    Assign(ref InterlockingValue, PT);
                    I.InterlockingIndex = InterlockingValue;
                }

                if (PT[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(PT[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (PT[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(PT[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (PT[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(PT[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (PT[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (PT[1] != "0")
                        T.OutputEBLAddress = PT[1];

                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (PT[0] == "FANCONTROL")
                {
                    EBLObject TriggerHolder = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    TriggerHolder.Parent = I;
                    TriggerHolder.Id = uint.Parse(PT[1]);

                    I.Trigger = TriggerHolder;
                }
                else if (PT[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(PT.Length > 1 ? PT[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (PT[0] == "START")
                {
                    if (PT[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { (AlarmPoint)I.Trigger });
                    }
                    else if (PT[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { (AlarmPoint)I.Trigger });
                    }
                    else if (PT[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { (ZoneLineAlarmPoint)I.Trigger });
                    }
                }

                PT = NextLine(R);
            }
        }

        /// <summary>
        /// Works the same way as ReadInput, but for a KEYINPUT block with the extra LATCHED and
        /// AUTOMATICLED flags. It stops at END KEYINPUT.
        /// </summary>
        private void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            // defaults
            bool fBool = false;
            uint Value = 0;
            int InterlockingValue = 0;
            string Addr = String.Empty;
            
            string[] PT = NextLine(R);

            I.InterlockingIndex = 1023;

            while ((PT.Length > 0) && (!CheckEnd(PT, "KEYINPUT")))
            {
                if (PT[0] == "ID")
                {
                    Assign(ref Value, PT);
                    I.Id = Value;
                }
                else if (PT[0] == "NAME")
                {
                    Assign(ref Addr, PT);
                    I.Name = Addr;
                }
                else if (PT[0] == "LOGIC")
                {
                    Assign(ref fBool, PT);
                    I.Activation = fBool;
                }
                else if (PT[0] == "TYPE")
                {
                    Assign(ref Value, PT);
                    I.Type = Application.Instance.GetInputType(Value);
                }
                else if (PT[0] == "LATCHED")
                {
                    Assign(ref fBool, PT);
                    // LATCHED and AUTOMATICLED each set fBool just before use, so the two flags
                    // stay independent of each other and of LOGIC.
                    I.Lathced = fBool;
                }
                else if (PT[0] == "AUTOMATICLED")
                {
                    Assign(ref fBool, PT);
                    I.AutomaticLED = fBool;
                }
                else if (PT[0] == "IX")
                {
                    Assign(ref InterlockingValue, PT);
                    I.InterlockingIndex = InterlockingValue;
                }

                if (PT[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(PT[1]);
                }
                else if (PT[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(PT[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (PT[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(PT[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (PT[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (PT[1] != "0")
                        T.OutputEBLAddress = PT[1];

                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (PT[0] == "FANCONTROL")
                {
                    EBLObject TriggerHolder = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    TriggerHolder.Parent = I;
                    TriggerHolder.Id = uint.Parse(PT[1]);

                    I.Trigger = TriggerHolder;
                }
                else if (PT[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(PT.Length > 1 ? PT[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (PT[0] == "START")
                {
                    if (PT[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { (AlarmPoint)I.Trigger });
                    }
                    else if (PT[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { (AlarmPoint)I.Trigger });
                    }
                    else if (PT[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { (ZoneLineAlarmPoint)I.Trigger });
                    }
                }

                PT = NextLine(R);
            }
        }

        /// <summary>
        /// Fills the caller's pre-built Inputs array in order, giving the n-th block to
        /// Inputs[n-1]. No input objects are created here.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] PT = NextLine(R);

            int i = 0;

            // A line needs at least two tokens, such as START INPUT, to be dispatched. A shorter
            // line ends the loop as well as END INPUTS does.
            while ((PT.Length > 1) && !(CheckEnd(PT, "INPUTS")))
            {
                // The second token chooses the reader. For example, START SUPINPUT sends the
                // current entry to ReadSupervisedInput. Lines with any other second token are
                // skipped without advancing i.
                if (PT[1] == "INPUT")
                {
                    ReadInput(R, Inputs[i], fAddAlarmPoints);
                    i++;
                }
                else if (PT[1] == "SUPINPUT")
                {
                    // The array entry must already be of the block's type. A SUPINPUT block facing
                    // a plain Input throws InvalidCastException, and more blocks than entries
                    // throws IndexOutOfRangeException.
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[i], fAddAlarmPoints);
                    i++;
                }
                else if (PT[1] == "KEYINPUT")
                {
                    ReadKeyInput(R, (KeyInput)Inputs[i], fAddAlarmPoints);
                    i++;
                }

                PT = NextLine(R);
            }
        }


        #endregion

        /// <summary>
        /// Converts the text with Parser.ToShortCodes, encodes the result as UTF-16 little-endian
        /// bytes, and returns those bytes in Base64.
        /// </summary>
        private string ToBase64(string ce)
        {
            
            String sShortCode = Parser.ToShortCodes(ce);

            // Encoding.Unicode uses two bytes per UTF-16 code unit. For example, short-code text
            // "A" becomes bytes 0x41 0x00, which encode to "QQA=".
            byte[] ss = System.Text.Encoding.Unicode.GetBytes(sShortCode);

            return Convert.ToBase64String(ss);
        }
    }; // end class G3DocumentSerializerV3_5
} // end namespace BRARINIA.ZENRELIA.Data
