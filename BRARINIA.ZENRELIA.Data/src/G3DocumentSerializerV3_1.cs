/*
 * Writes and reads the input section of a line-based text document, where each input is a
 * START/END block of keyword-value lines nested inside START INPUTS and END INPUTS. The Write
 * methods emit lines through WL, add one tab of indentation per nesting level, and choose the
 * block kind from the runtime type of each input. Each input's trigger becomes either one extra
 * keyword line or a nested alarm point block. The Read methods fill pre-built Input objects in
 * place, taking lines from NextLine until the matching END keyword, and rebuild triggers by lookup
 * in _Doc, by EBLObjectFactory placeholders, or by reading nested blocks. ToBase64 separately
 * encodes a string as Base64 of its UTF-16 short-code form.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;


namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {
        /// <summary>
        /// Writes the fixed header keys in a set order, then at most one trigger entry. With Indent
        /// "\t" the block is "\tSTART INPUT", then "\t\tNAME …" and the other keys, and any nested
        /// alarm point block is written with "\t\t" as its indent.
        /// </summary>
        private void WriteInput(Input I, string Indent)
        {
            WL(Indent + "START INPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id);
            WL(Indent + "\tLOGIC " + I.Activation);
            WL(Indent + "\tTYPE " + I.Type.Id);
            WL(Indent + "\tIX " + I.InterlockingIndex);

			// The checks run from the most specific trigger type to the least, and only the first
			// match is written. A null trigger matches none of them, so only the header keys
			// appear.
			if(I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if(I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if(I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
            else if (I.Trigger is TechnicalWarning)
                WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id);
            else if (I.Trigger is ExternalTimeChannel)
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
           else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput O = (TriggerActivateOutput)I.Trigger;
                // A missing output is written as the literal "0". The readers check for that value
                // and leave OutputEBLAddress unset, so an empty selection survives a round trip.
                if (O.SelectedOutput == null)
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    WL(Indent + "\tACTIVATEDOUTPUT " + O.SelectedOutput.EBLAddress);
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                // The type-id branches are reached only when the trigger matched none of the type
                // checks above. For type id 33 the fan control is taken from Trigger.Tag, and if
                // Tag is not a FanControl nothing is written, so the input reads back with no
                // trigger.
                FanControl FC = I.Trigger.Tag as FanControl;
                if (FC != null)
                    WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            

			

            // This END keyword must match the CheckEnd(SA, "INPUT") test in ReadInput, or the
            // reader runs on into the next block.
            WL(Indent + "END INPUT");
        }

        /// <summary>
        /// Same layout as WriteInput plus the SUP and SUPERVISIONMODE keys, closed with END
        /// SUPINPUT so ReadSupervisedInput can find its end.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WL(Indent + "START SUPINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id);
            WL(Indent + "\tLOGIC " + I.Activation);
            WL(Indent + "\tTYPE " + I.Type.Id);
            WL(Indent + "\tSUP " + I.Supervised);
            // String concatenation writes the enum member's name, which is the form Enum.Parse in
            // ReadSupervisedInput expects back.
            WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode);
			WL(Indent + "\tIX " + I.InterlockingIndex);

			if(I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if(I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if(I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
            else if (I.Trigger is TechnicalWarning)
                WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id);
            else if (I.Trigger is ExternalTimeChannel)
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput O = (TriggerActivateOutput)I.Trigger;
                if (O.SelectedOutput == null)
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    WL(Indent + "\tACTIVATEDOUTPUT " + O.SelectedOutput.EBLAddress);
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                FanControl FC = I.Trigger.Tag as FanControl;
                if (FC != null)
                    WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);

			WL(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// Same layout as WriteInput plus the LATCHED and AUTOMATICLED flags, closed with END
        /// KEYINPUT for ReadKeyInput.
        /// </summary>
        private void WriteKeyInput(KeyInput I, string Indent)
        {
            WL(Indent + "START KEYINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id);
            WL(Indent + "\tLOGIC " + I.Activation);
            WL(Indent + "\tTYPE " + I.Type.Id);
            // Boolean values are written by concatenation as "True" or "False".
            WL(Indent + "\tLATCHED " + I.Lathced);
            WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED);
			WL(Indent + "\tIX " + I.InterlockingIndex);

			if(I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if(I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if(I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
            else if (I.Trigger is TechnicalWarning)
                WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id);
            else if (I.Trigger is ExternalTimeChannel)
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput O = (TriggerActivateOutput)I.Trigger;
                if (O.SelectedOutput == null)
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    WL(Indent + "\tACTIVATEDOUTPUT " + O.SelectedOutput.EBLAddress);
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                FanControl FC = I.Trigger.Tag as FanControl;
                if (FC != null)
                    WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            
            WL(Indent + "END KEYINPUT");
        }

        /// <summary>
        /// Wraps all inputs in one START INPUTS/END INPUTS block, writing each input one tab
        /// deeper. An empty array produces just the two marker lines, which ReadInputs reads back
        /// as zero inputs.
        /// </summary>
        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WL(Indent + "START INPUTS");
            
            foreach (Input I in Inputs)
            {
                // The subtype checks come before the base writer, so each subclass gets its own
                // keys. A null entry falls through to WriteInput, whose first property access
                // throws.
                if (I is SupervisedInput)
                    WriteSupervisedInput((SupervisedInput)I, Indent + "\t");
                else if (I is KeyInput)
                    WriteKeyInput((KeyInput)I, Indent + "\t");
                else
                    WriteInput(I, Indent + "\t");
            }
                
            WL(Indent + "END INPUTS");
        }

        /// <summary>
        /// These overloads read from the shared SR reader. They match the nested alarm point
        /// readers, which also take no reader argument.
        /// </summary>
        private void ReadInput(Input I, bool fAddAlarmPoints)
        {
            ReadInput(SR, I, fAddAlarmPoints);
        }

        private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
        {
            ReadSupervisedInput(SR, I, fAddAlarmPoints);
        }

        private void ReadKeyInput(KeyInput I, bool fAddAlarmPoints)
        {
            ReadKeyInput(SR, I, fAddAlarmPoints);
        }

        private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
        {
            ReadInputs(SR, Inputs, fAddAlarmPoints);
        }

        /// <summary>
        /// Fills an existing Input from the lines after its START INPUT line, which the caller has
        /// already consumed. Keys may come in any order; when a key repeats, the later line wins,
        /// and for triggers the last trigger line or block replaces any earlier one.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            bool fTemp = false;
            uint iTemp = 0;
            int iTemp2 = 0;
            string sTemp = string.Empty;

            string[] SA = NextLine(R);
            // An input whose block has no IX line keeps 1023 as its interlocking index.
            I.InterlockingIndex = 1023;

            // The loop ends at END INPUT or at an empty token array. Unknown keys are skipped
            // without error.
            while (SA.Length != 0 && !CheckEnd(SA, "INPUT"))
            {
                if (SA[0] == "ID")
                {
                    Assign(ref iTemp, SA);
                    I.Id = iTemp;
                }
                else if (SA[0] == "NAME")
                {
                    Assign(ref sTemp, SA);
                    I.Name = sTemp;
                }
                else if (SA[0] == "LOGIC")
                {
                    Assign(ref fTemp, SA);
                    I.Activation = fTemp;
                }
                else if (SA[0] == "TYPE")
                {
                    Assign(ref iTemp, SA);
                    // TYPE holds only a numeric id, and the type object comes from
                    // Application.Instance.GetInputType.
                    I.Type = Application.Instance.GetInputType(iTemp);
                }
                else if (SA[0] == "IX")
                {
                    Assign(ref iTemp2, SA);
                    I.InterlockingIndex = iTemp2;
                }
                else if (SA[0] == "EXTERNALTIMECHANNEL")
                {
                    // The time channel is found by name, so SA[1] must be present. If it is
                    // missing, indexing throws IndexOutOfRangeException.
                    I.Trigger = _Doc.FindTimeChannel(SA[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "EXTERNALFAULT")
                {
                    // UInt32.Parse throws FormatException on a non-numeric id and
                    // OverflowException on a value above uint.MaxValue. A valid id with no match
                    // in _Doc leaves Trigger null.
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(SA[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(SA[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "ACTIVATEDOUTPUT")
                {                    
                    // Only the output's address text is stored here; the output object itself is
                    // not looked up. A value of "0" matches what the writer emits for no selected
                    // output.
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (SA[1] != "0")
                        T.OutputEBLAddress = SA[1];

                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (SA[0] == "FANCONTROL")
                {
                    // Only the numeric id written from SystemGlobalFanControlId is kept, in a
                    // holder object parented to this input. Note that the writer reads the fan
                    // control from Trigger.Tag, and this holder does not set Tag.
                    EBLObject obj = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    obj.Parent = I;
                    obj.Id = UInt32.Parse(SA[1]);
                    I.Trigger = obj;
                }
                else if (SA[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(SA.Length > 1 ? SA[1] : string.Empty);
                    // As with the other lookups, a missing fan phase fault leaves the input with
                    // no trigger.
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "START")
                {
                    // Each trigger is created and parented before its block is read, so the nested
                    // reader sees a point that is already linked to the input. Those readers use
                    // SR rather than R, so this path depends on R being the same stream as SR.
                    if (SA[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint();
                        I.Trigger.Parent = I;
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint});
                    }
                    else if (SA[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint();
                        I.Trigger.Parent = I;
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint});
                    }
                    else if (SA[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint();
                        I.Trigger.Parent = I;
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                    
                }
                

                // Nested blocks consume lines up to their own END line, so the next line read here
                // is the input's next key.
                SA = NextLine(R);
            }
        }

        /// <summary>
        /// Same parse as ReadInput with two more keys, SUP and SUPERVISIONMODE, ending at END
        /// SUPINPUT.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool fTemp = false;
            uint iTemp = 0;
            int iTemp2 = 0;
            string sTemp = string.Empty;

            string[] SA = NextLine(R);
            I.InterlockingIndex = 1023;

            while (SA.Length != 0 && !CheckEnd(SA, "SUPINPUT"))
            {
                if (SA[0] == "ID")
                {
                    Assign(ref iTemp, SA);
                    I.Id = iTemp;
                }
                else if (SA[0] == "NAME")
                {
                    Assign(ref sTemp, SA);
                    I.Name = sTemp;
                }
                else if (SA[0] == "LOGIC")
                {
                    Assign(ref fTemp, SA);
                    I.Activation = fTemp;
                }
                else if (SA[0] == "TYPE")
                {
                    Assign(ref iTemp, SA);
                    I.Type = Application.Instance.GetInputType(iTemp);

                    
                }
                else if (SA[0] == "SUP")
                {
                    Assign(ref fTemp, SA);
                    I.Supervised = fTemp;
                }
                else if (SA[0] == "SUPERVISIONMODE")
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException on a name
                    // that is not a member of eSupervisionMode. A missing value throws
                    // IndexOutOfRangeException.
                    I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), SA[1]);
                }
                else if (SA[0] == "IX")
                {
                    Assign(ref iTemp2, SA);
                    I.InterlockingIndex = iTemp2;
                }
                else if (SA[0] == "EXTERNALTIMECHANNEL")
                {
                    // ReadKeyInput does not set Parent on a time channel trigger, unlike ReadInput
                    // and this reader.
                    I.Trigger = _Doc.FindTimeChannel(SA[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(SA[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(SA[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "ACTIVATEDOUTPUT")
                {                   
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (SA[1] != "0")
                        T.OutputEBLAddress = SA[1];

                    T.Parent = I;
                    I.Trigger = T;
                }
                else if(SA[0] == "FANCONTROL")
                {
                    EBLObject obj = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    obj.Parent = I;
                    obj.Id = UInt32.Parse(SA[1]);
                    I.Trigger = obj;
                }
                else if (SA[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(SA.Length > 1 ? SA[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "START")
                {
                    if (SA[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint();
                        I.Trigger.Parent = I;
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint});
                    }
                    else if (SA[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint();
                        I.Trigger.Parent = I;
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint});
                    }
                    else if (SA[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint();
                        I.Trigger.Parent = I;
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                    

                SA = NextLine(R);
            }            
        }

        /// <summary>
        /// Same parse as ReadInput with two more flags, LATCHED and AUTOMATICLED, ending at END
        /// KEYINPUT.
        /// </summary>
        private void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            bool fTemp = false;
            uint iTemp = 0;
            int iTemp2 = 0;
            string sTemp = string.Empty;

            string[] SA = NextLine(R);
            I.InterlockingIndex = 1023;

            while (SA.Length != 0 && !CheckEnd(SA, "KEYINPUT"))
            {
                if (SA[0] == "ID")
                {
                    Assign(ref iTemp, SA);
                    I.Id = iTemp;
                }
                else if (SA[0] == "NAME")
                {
                    Assign(ref sTemp, SA);
                    I.Name = sTemp;
                }
                else if (SA[0] == "LOGIC")
                {
                    Assign(ref fTemp, SA);
                    I.Activation = fTemp;
                }
                else if (SA[0] == "TYPE")
                {
                    Assign(ref iTemp, SA);
                    I.Type = Application.Instance.GetInputType(iTemp);
                    
                }
                else if (SA[0] == "LATCHED")
                {
                    Assign(ref fTemp, SA);
                    // Every boolean key in this method goes through the same fTemp, which each
                    // Assign call sets again before it is stored.
                    I.Lathced = fTemp;
                }
                else if (SA[0] == "AUTOMATICLED")
                {
                    Assign(ref fTemp, SA);
                    I.AutomaticLED = fTemp;
                }
                else if (SA[0] == "IX")
                {
                    Assign(ref iTemp2, SA);
                    I.InterlockingIndex = iTemp2;
                }
                else if (SA[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(SA[1]);
                }
                else if (SA[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(SA[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(SA[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "ACTIVATEDOUTPUT")
                {                    
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (SA[1] != "0")
                        T.OutputEBLAddress = SA[1];

                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (SA[0] == "FANCONTROL")
                {
                    EBLObject obj = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    obj.Parent = I;
                    obj.Id = UInt32.Parse(SA[1]);
                    I.Trigger = obj;
                }
                else if (SA[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(SA.Length > 1 ? SA[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (SA[0] == "START")
                {
                    if (SA[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint();
                        I.Trigger.Parent = I;
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint});
                    }
                    else if (SA[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint();
                        I.Trigger.Parent = I;
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint});
                    }
                    else if (SA[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint();
                        I.Trigger.Parent = I;
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                SA = NextLine(R);
            }            
        }

        /// <summary>
        /// Fills the pre-allocated Inputs array in file order. Each element must already be of the
        /// subtype its START line names, because the casts throw InvalidCastException otherwise.
        /// More blocks than elements throw IndexOutOfRangeException.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] SA = NextLine(R);
            int index = 0;

            // The loop stops at END INPUTS or at any line with fewer than two tokens. This means a
            // one-word line also ends the section.
            while (SA.Length > 1 && !CheckEnd(SA, "INPUTS"))
            {
                // SA[1] is the block kind from a START line such as "START SUPINPUT". A START line
                // with an unknown kind does not advance index.
                if (SA[1] == "INPUT")
                {
                    // index moves forward only when a block is read, so blank or unknown lines do
                    // not shift later inputs out of place.
                    ReadInput(R, Inputs[index++], fAddAlarmPoints);
                }
                else if (SA[1] == "SUPINPUT")
                {
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[index++], fAddAlarmPoints);
                }
                else if (SA[1] == "KEYINPUT")
                {
                    ReadKeyInput(R, (KeyInput)Inputs[index++], fAddAlarmPoints);
                }
                
                SA = NextLine(R);
            }
        }

        /// <summary>
        /// Converts the text to short codes with the Parser, then Base64-encodes its UTF-16
        /// little-endian bytes.
        /// </summary>
        private string ToBase64(string ce)
        {
            string shortCodes = BRARINIA.ZENRELIA.Compiling.Parser.ToShortCodes(ce);
            // For example, the short-code string "A" becomes bytes 0x41 0x00, which encode to
            // "QQA=". Every character takes two bytes before encoding.
            return Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(shortCodes));
        }
	}
}
