/*
 * Serializes inputs and relay outputs into a line-based text format made of START/END blocks, with
 * one keyword and value per line. It also reads input blocks back into objects the caller has
 * already created. WriteInputs picks a writer by each input's runtime type, and each writer emits
 * the shared fields, the kind-specific flags and then at most one trigger line or nested alarm
 * point block. On reading, ReadInputs walks the START lines and hands each block to the matching
 * reader, which sets fields by keyword until CheckEnd recognises that block's end. The reader
 * methods without a StreamReader argument forward to the same methods using the SR field.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
    {
        /// <summary>
        /// Writes any input object to the stream, at the given indent level. This changes based upon the type passed in
        /// </summary>
        /// <param name="I"></param>
        /// <param name="Indent"></param>
        private void WriteInput(Input I, string Indent)
        {
            // With Indent set to one tab, START INPUT is written at one tab and NAME, ID and the
            // other fields at two tabs. The fields therefore sit one level inside the block, and
            // the END line returns to Indent.
            WL(Indent + "START INPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            // Activation and InterlockingIndex are written with ToString, and ReadInput reads them
            // back through Assign under the same LOGIC and IX keywords.
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            // Only the type's Id is stored; ReadInput turns it back into a type object through
            // Application.Instance.GetInputType.
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
         
            // Only the first matching branch writes the trigger, so the order of these tests
            // decides which format an object gets when it matches more than one.
            // ZoneLineAlarmPoint and PreAlarmPoint are tested before AlarmPoint. Nested alarm
            // point blocks get one more tab than Indent.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                // External faults and technical warnings are stored by Id and time channels by
                // Name; the readers look them up again in the document with FindExternalFault,
                // FindTechnicalWarning and FindTimeChannel.
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput tao = (TriggerActivateOutput)I.Trigger;

                // A trigger with no selected output is written as 0, and the readers treat 0 as no
                // address, so it never becomes an OutputEBLAddress.
                if (tao.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + tao.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33u)
            {
                if (I.Trigger != null)
                {
                    if (I.Trigger.Tag is FanControl)
                    {
                        FanControl fc = I.Trigger.Tag as FanControl;

                        WL(Indent + "\tFANCONTROL " + fc.SystemGlobalFanControlId.ToString());
                    }
                }
            }

            // The END keyword has to match what ReadInput passes to CheckEnd, or its loop would
            // not stop at this block.
            WL(Indent + "END INPUT");
        }

        /// <summary>
        /// Writes any input object to the stream, at the given indent level. This changes based upon the type passed in
        /// </summary>
        /// <param name="I"></param>
        /// <param name="Indent"></param>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            // Same layout as WriteInput under the SUPINPUT keyword, with SUP and SUPERVISIONMODE
            // added before IX. SupervisionMode is written as its enum name, which
            // ReadSupervisedInput parses back with Enum.Parse.
            WL(Indent + "START SUPINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tSUP " + I.Supervised.ToString());
            WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());

            // Trigger handling matches WriteInput branch for branch, including the first-match
            // order and the type Id 33 fan control case. A change to the trigger format therefore
            // has to be made in all three writers and all three readers.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput tao = (TriggerActivateOutput)I.Trigger;

                if (tao.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + tao.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33u)
            {
                if (I.Trigger != null)
                {
                    if (I.Trigger.Tag is FanControl)
                    {
                        FanControl fc = I.Trigger.Tag as FanControl;

                        WL(Indent + "\tFANCONTROL " + fc.SystemGlobalFanControlId.ToString());
                    }
                }
            }

            // Must stay SUPINPUT because ReadSupervisedInput loops until CheckEnd matches this
            // keyword.
            WL(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// Writes any input object to the stream, at the given indent level. This changes based upon the type passed in
        /// </summary>
        /// <param name="I"></param>
        /// <param name="Indent"></param>
        private void WriteKeyInput(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, string Indent)
        {
            // Key inputs add LATCHED, taken from the Lathced property, and AUTOMATICLED between
            // TYPE and IX. ReadKeyInput branches on each line's keyword, so it does not depend on
            // this order.
            WL(Indent + "START KEYINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tLATCHED " + I.Lathced.ToString());
            WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());

            // Same trigger order as the other two writers, so a key input's trigger is written in
            // the same format.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput tao = (TriggerActivateOutput)I.Trigger;

                if (tao.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + tao.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33u)
            {
                if (I.Trigger != null)
                {
                    if (I.Trigger.Tag is FanControl)
                    {
                        FanControl fc = I.Trigger.Tag as FanControl;

                        WL(Indent + "\tFANCONTROL " + fc.SystemGlobalFanControlId.ToString());
                    }
                }
            }

            // ReadKeyInput ends its loop on this KEYINPUT keyword.
            WL(Indent + "END KEYINPUT");
        }

        /// <summary>
        /// Writes an array of Input Objects to the stream at the given indent level
        /// </summary>
        /// <param name="Inputs"></param>
        /// <param name="Indent"></param>
        private void WriteInputs(Input[] Inputs, string Indent)
        {
            // Inputs are written in array order, each one tab deeper than the INPUTS markers.
            // ReadInputs fills the array again in that same order.
            WL(Indent + "START INPUTS");

            // SupervisedInput is tested before KeyInput, and anything matching neither uses the
            // plain Input writer. The block keyword chosen here must agree with the object type
            // the caller places at the same index before reading.
            foreach (Input input in Inputs)
            {
              // Cascade down looking for the most specialized input type
                if (input is SupervisedInput)
                    WriteSupervisedInput((SupervisedInput)input, Indent + "\t");
                else if (input is BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)
                    WriteKeyInput((BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)input, Indent + "\t");
                else
                    WriteInput(input, Indent + "\t");
            }

            WL(Indent + "END INPUTS");
        }

        /// <summary>
        /// reads one standard input from the serialized data
        /// </summary>
        /// <param name="I"></param>
        private void ReadInput(Input I, bool fAddAlarmPoints)
        {
            // Forwards to the reader overload using the SR field. SR must already be past the
            // START INPUT line, since the first NextLine call expects a field line.
            ReadInput(SR, I, fAddAlarmPoints);
        }

        /// <summary>
        /// Reads a supervised input from the stream
        /// </summary>
        /// <param name="I"></param>
        private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
        {
            // Forwards to the reader overload using the SR field, with the same positioning rule
            // as ReadInput.
            ReadSupervisedInput(SR, I, fAddAlarmPoints);
        }

        private void ReadKeyInput(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, bool fAddAlarmPoints)
        {
            // Forwards to the reader overload using the SR field, with the same positioning rule
            // as ReadInput.
            ReadKeyInput(SR, I, fAddAlarmPoints);
        }

        /// <summary>
        /// Reads a load of inputs of indeterminate type from the stream
        /// </summary>
        /// <param name="Inputs"></param>
        private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
        {
            // Reads from SR until the INPUTS end line, or until NextLine yields fewer than two
            // tokens.
            ReadInputs(SR, Inputs, fAddAlarmPoints);
        }

        #region input and output readers/writers
        /// <summary>
        /// reads one standard input from the serialized data
        /// </summary>
        /// <param name="I"></param>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            bool B = false;
            uint UI = 0;
            int Int = 0;
            string S = string.Empty;

            string[] P = NextLine(R);
            // IX lines are optional: an input whose block has no IX line keeps 1023.
            I.InterlockingIndex = 1023;

            // The caller has already consumed the START line, so P begins at the first field. The
            // loop ends when NextLine returns no tokens or CheckEnd matches INPUT, and any keyword
            // not listed below is skipped.
            while ((P.Length > 0) && (!CheckEnd(P, "INPUT")))
            {
                if (P[0] == "ID")
                {
                    Assign(ref UI, P);
                    I.Id = UI;
                }
                else if (P[0] == "NAME")
                {
                    Assign(ref S, P);
                    I.Name = S;
                }
                else if (P[0] == "LOGIC")
                {
                    Assign(ref B, P);
                    I.Activation = B;
                }
                else if (P[0] == "TYPE")
                {
                    Assign(ref UI, P);
                    I.Type = Application.Instance.GetInputType(UI);
                }
                else if (P[0] == "IX")
                {
                    Assign(ref Int, P);
                    I.InterlockingIndex = Int;
                }
                else if (P[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(P[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (P[0] == "EXTERNALFAULT")
                {
                    // UInt32.Parse throws a FormatException for text that is not an unsigned
                    // number.
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(P[1]));

                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (P[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(P[1]));

                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (P[0] == "ACTIVATEDOUTPUT")
                {
                    // A fresh trigger is created for each ACTIVATEDOUTPUT line. A value of 0
                    // leaves OutputEBLAddress unset, matching the 0 the writers emit when no
                    // output is selected. Only the address text is kept here, not an output
                    // object.
                    TriggerActivateOutput TAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (P[1] != "0")
                    {
                        TAO.OutputEBLAddress = P[1];
                    }

                    TAO.Parent = I;
                    I.Trigger = TAO;
                }
                else if (P[0] == "FANCONTROL")
                {
                    // Only a holder carrying the saved global fan control id as its Id is created;
                    // the FanControl object that the writers read from Tag is not looked up here.
                    EBLObject Ref = EBLObjectFactory.Instance.CreateFanControlHolder(null);

                    Ref.Parent = I;
                    Ref.Id = uint.Parse(P[1]);
                    I.Trigger = Ref;
                }
                else if (P[0] == "START")
                {
                    if (P[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (P[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (P[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }


                // Advancing at the bottom means the END line is checked by the loop test and ends
                // the method without any branch handling it.
                P = NextLine(R);
            }
        }

        /// <summary>
        /// Reads a supervised input from the stream
        /// </summary>
        /// <param name="I"></param>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            // Same parsing rules as ReadInput, with SUP and SUPERVISIONMODE added and SUPINPUT as
            // the end keyword.
            bool B = false;
            uint UI = 0;
            int Int = 0;
            string S = string.Empty;

            string[] P = NextLine(R);
            I.InterlockingIndex = 1023;

            while ((P.Length > 0) && (!CheckEnd(P, "SUPINPUT")))
            {
                if (P[0] == "ID")
                {
                    Assign(ref UI, P);
                    I.Id = UI;
                }
                else if (P[0] == "NAME")
                {
                    Assign(ref S, P);
                    I.Name = S;
                }
                else if (P[0] == "LOGIC")
                {
                    Assign(ref B, P);
                    I.Activation = B;
                }
                else if (P[0] == "TYPE")
                {
                    Assign(ref UI, P);
                    I.Type = Application.Instance.GetInputType(UI);
                }
                else if (P[0] == "SUP")
                {
                    Assign(ref B, P);
                    I.Supervised = B;
                }
                else if (P[0] == "SUPERVISIONMODE")
                {
                    // Enum.Parse matches the name WriteSupervisedInput wrote, and throws
                    // ArgumentException for a name that eSupervisionMode does not define.
                    I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), P[1]);
                }
                else if (P[0] == "IX")
                {
                    Assign(ref Int, P);
                    I.InterlockingIndex = Int;
                }
                else if (P[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(P[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (P[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(P[1]));

                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (P[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(P[1]));

                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (P[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput TAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (P[1] != "0")
                    {
                        TAO.OutputEBLAddress = P[1];
                    }

                    TAO.Parent = I;
                    I.Trigger = TAO;
                }
                else if (P[0] == "FANCONTROL")
                {
                    EBLObject Ref = EBLObjectFactory.Instance.CreateFanControlHolder(null);

                    Ref.Parent = I;
                    Ref.Id = uint.Parse(P[1]);
                    I.Trigger = Ref;
                }
                else if (P[0] == "START")
                {
                    if (P[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (P[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (P[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                P = NextLine(R);
            }
        }

        private void ReadKeyInput(StreamReader R, BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, bool fAddAlarmPoints)
        {
            // Same parsing rules as ReadInput, with LATCHED and AUTOMATICLED added and KEYINPUT as
            // the end keyword.
            bool B = false;
            uint UI = 0;
            int Int = 0;
            string S = string.Empty;

            string[] P = NextLine(R);
            I.InterlockingIndex = 1023;

            while ((P.Length > 0) && (!CheckEnd(P, "KEYINPUT")))
            {
                if (P[0] == "ID")
                {
                    Assign(ref UI, P);
                    I.Id = UI;
                }
                else if (P[0] == "NAME")
                {
                    Assign(ref S, P);
                    I.Name = S;
                }
                else if (P[0] == "LOGIC")
                {
                    Assign(ref B, P);
                    I.Activation = B;
                }
                else if (P[0] == "TYPE")
                {
                    Assign(ref UI, P);
                    I.Type = Application.Instance.GetInputType(UI);
                }
                else if (P[0] == "LATCHED")
                {
                    Assign(ref B, P);
                    // LATCHED is stored into the Lathced property, the same one WriteKeyInput
                    // writes from.
                    I.Lathced = B;
                }
                else if (P[0] == "AUTOMATICLED")
                {
                    Assign(ref B, P);
                    I.AutomaticLED = B;
                }
                else if (P[0] == "IX")
                {
                    Assign(ref Int, P);
                    I.InterlockingIndex = Int;
                }
                else if (P[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(P[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (P[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(P[1]));

                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (P[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(P[1]));

                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (P[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput TAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (P[1] != "0")
                    {
                        TAO.OutputEBLAddress = P[1];
                    }

                    TAO.Parent = I;
                    I.Trigger = TAO;
                }
                else if (P[0] == "FANCONTROL")
                {
                    EBLObject Ref = EBLObjectFactory.Instance.CreateFanControlHolder(null);

                    Ref.Parent = I;
                    Ref.Id = uint.Parse(P[1]);
                    I.Trigger = Ref;
                }
                else if (P[0] == "START")
                {
                    if (P[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (P[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (P[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                P = NextLine(R);
            }
        }


        /// <summary>
        /// Reads a load of inputs of indeterminate type from the stream
        /// </summary>
        /// <param name="Inputs"></param>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            // i counts the blocks read, so for blocks INPUT, SUPINPUT, KEYINPUT, Inputs[0] is read
            // as an Input, Inputs[1] must be a SupervisedInput and Inputs[2] a KeyInput. A
            // mismatched object throws InvalidCastException, and too short an array throws
            // IndexOutOfRangeException.
            int i = 0;

            string[] P = NextLine(R);

            // Lines with fewer than two tokens end the loop, since P[1] is read. For the line
            // START SUPINPUT, P[1] is SUPINPUT; the called reader consumes lines through that
            // block's end, so the next NextLine returns the following block's START line. Other
            // second tokens are skipped without advancing i.
            while ((P.Length > 1) && (!CheckEnd(P, "INPUTS")))
            {
                if (P[1] == "INPUT")
                    ReadInput(R, Inputs[i++], fAddAlarmPoints);
                else if (P[1] == "SUPINPUT")
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
                else if (P[1] == "KEYINPUT")
                    ReadKeyInput(R, (BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)Inputs[i++], fAddAlarmPoints);

                P = NextLine(R);
            }
        }
        #endregion

        #region toshortcode conversion
        private string ToShortCodes(string ce)
        {
            // Both methods forward straight to Parser. WriteOutput passes each control expression
            // through ToShortCodes before writing it.
            return BRARINIA.ZENRELIA.Compiling.Parser.ToShortCodes(ce);
        }

        private string FromShortCodes(string ce)
        {
            return BRARINIA.ZENRELIA.Compiling.Parser.FromShortCodes(ce);
        }
#endregion

        #region Write Output
        private void WriteOutput(RelayOutput R, string Indent)
        {
            // Relay outputs use a RELAYOUTPUT block. Unlike the input writers, TYPE is written
            // with the type's own ToString rather than an Id, the signal period is stored by Name,
            // and the control expression is converted to short codes first.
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
#endregion
    }
}
