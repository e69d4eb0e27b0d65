/*
 * Converts input units to an indented, line-based text format and back. The three writers each
 * emit a START/END block of tab-indented KEY value lines, then at most one trigger description
 * chosen by the trigger's runtime type. WriteInputs picks the writer for each array element by its
 * class. The readers mirror this: each one takes tokenized lines from a StreamReader until the
 * matching END line, matches the first token against the same keys, and rebuilds the trigger in
 * one of three ways: by looking it up in _Doc, by creating a placeholder from the factory, or by
 * creating a fresh alarm point and reading its nested block. The reader overloads that take no
 * stream use the shared SR reader.
 */
using BRARINIA.ZENRELIA.Types;
using System;
namespace BRARINIA.ZENRELIA.Data
{
public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer {
    /// <summary>
    /// Writes one plain input as a START INPUT block, with each field line one tab deeper than
    /// Indent, using the same keys that ReadInput matches on. The field lines come first, then at
    /// most one trigger line or nested trigger block.
    /// </summary>
    private void WriteInput(BRARINIA.ZENRELIA.Data.Units.Input I, string Indent)
    {
        // The kind after START must match the kind after END, because each reader passes that same
        // word to CheckEnd to find where its block stops.
        WL(Indent + "START INPUT");
        WL(Indent + "\tNAME " + I.Name);
        WL(Indent + "\tID " + I.Id.ToString());
        WL(Indent + "\tLOGIC " + I.Activation.ToString());
        WL(Indent + "\tTYPE " + I.Type.Id.ToString());
        // IX is always written, including when it still holds 1023. That is the value the readers
        // assign when a block has no IX line, so a write followed by a read keeps the index either
        // way.
        WL(Indent + "\tIX " + I.InterlockingIndex.ToString());

        // The trigger tests form one if/else chain, so only the first matching test writes
        // anything. Zone-line and pre-alarm points are tested before plain AlarmPoint, so an
        // object that passes several of these tests is written with the earlier, more specific
        // block. A null trigger, or one that matches no test, writes no trigger line at all.
        if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint)
        {
            // The alarm point writers take arrays, so the single trigger is wrapped in a
            // one-element array. "\t" + Indent puts the nested block one tab deeper than this
            // block's START line, at the same depth as the field lines.
            this.WriteZoneLineAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint }, "\t" + Indent);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.PreAlarmPoint)
        {
            this.WritePreAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint }, "\t" + Indent);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.AlarmPoint)
        {
            this.WriteAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint }, "\t" + Indent);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalFault)
        {
            // External faults and technical warnings are written by their numeric Id. The readers
            // pass that Id to uint.Parse and then to the matching _Doc.Find method to bind the
            // existing object again.
            WL(Indent + "\tEXTERNALFAULT " + ((BRARINIA.ZENRELIA.Data.Units.ExternalFault)I.Trigger).Id.ToString());
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)
        {
            WL(Indent + "\tTECHNICALWARNING " + ((BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)I.Trigger).Id.ToString());
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel)
        {
            // Time channels are written by Name rather than by Id, and the readers resolve them
            // with FindTimeChannel on this same string.
            WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput)
        {
            BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput O = (BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput)I.Trigger;
            // When no output is selected, the literal token 0 is written. The readers treat 0 as
            // meaning no address and leave OutputEBLAddress unset.
            if (O.SelectedOutput == null)
            {
                WL(Indent + "\tACTIVATEDOUTPUT 0");
            }
            else
            {
                WL(Indent + "\tACTIVATEDOUTPUT " + O.SelectedOutput.EBLAddress);
            }
        }
        else if (I.Type.Id == 33u && I.Trigger != null)
        {
            // The fan control is taken from the trigger's Tag, and its SystemGlobalFanControlId is
            // written. If Tag is not a FanControl, no FANCONTROL line is written, and reading the
            // block back gives no fan control trigger.
            BRARINIA.ZENRELIA.Data.Units.FanControl fanControlHolder = I.Trigger.Tag as BRARINIA.ZENRELIA.Data.Units.FanControl;
            if (fanControlHolder != null)
                WL(Indent + "\tFANCONTROL " + fanControlHolder.SystemGlobalFanControlId.ToString());
        }
        else if (I.Type.Id == 34u && I.Trigger != null)
        {
            WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
        }

        WL(Indent + "END INPUT");
    }

    /// <summary>
    /// Uses the same layout as WriteInput, adds the SUP and SUPERVISIONMODE lines, and wraps the
    /// block in SUPINPUT markers. The trigger chain is a copy of the one in WriteInput, so a change
    /// to any trigger format has to be made in all three writers and all three readers.
    /// </summary>
    private void WriteSupervisedInput(BRARINIA.ZENRELIA.Data.Units.SupervisedInput I, string Indent)
    {
        WL(Indent + "START SUPINPUT");
        WL(Indent + "\tNAME " + I.Name);
        WL(Indent + "\tID " + I.Id.ToString());
        WL(Indent + "\tLOGIC " + I.Activation.ToString());
        WL(Indent + "\tTYPE " + I.Type.Id.ToString());
        WL(Indent + "\tSUP " + I.Supervised.ToString());
        // The enum is written by name through ToString, so a member named X gives the line
        // SUPERVISIONMODE X. ReadSupervisedInput reads it back with Enum.Parse, which also accepts
        // the plain number that ToString writes for a value with no named member.
        WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode.ToString());
        WL(Indent + "\tIX " + I.InterlockingIndex.ToString());

        if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint)
        {
            this.WriteZoneLineAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint }, "\t" + Indent);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.PreAlarmPoint)
        {
            this.WritePreAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint }, "\t" + Indent);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.AlarmPoint)
        {
            this.WriteAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint }, "\t" + Indent);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalFault)
        {
            WL(Indent + "\tEXTERNALFAULT " + ((BRARINIA.ZENRELIA.Data.Units.ExternalFault)I.Trigger).Id.ToString());
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)
        {
            WL(Indent + "\tTECHNICALWARNING " + ((BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)I.Trigger).Id.ToString());
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel)
        {
            WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput)
        {
            BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput O = (BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput)I.Trigger;
            if (O.SelectedOutput == null)
            {
                WL(Indent + "\tACTIVATEDOUTPUT 0");
            }
            else
            {
                WL(Indent + "\tACTIVATEDOUTPUT " + O.SelectedOutput.EBLAddress);
            }
        }
        else if (I.Type.Id == 33u && I.Trigger != null)
        {
            BRARINIA.ZENRELIA.Data.Units.FanControl fanControlHolder = I.Trigger.Tag as BRARINIA.ZENRELIA.Data.Units.FanControl;
            if (fanControlHolder != null)
                WL(Indent + "\tFANCONTROL " + fanControlHolder.SystemGlobalFanControlId.ToString());
        }
        else if (I.Type.Id == 34u && I.Trigger != null)
        {
            WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
        }
        WL(Indent + "END SUPINPUT");
    }

    /// <summary>
    /// Key inputs add the LATCHED and AUTOMATICLED flags, which bool.ToString writes as True or
    /// False. Lathced is the property name as it stands; ReadKeyInput sets the same property from
    /// the LATCHED line.
    /// </summary>
    private void WriteKeyInput(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, string Indent)
    {
        WL(Indent + "START KEYINPUT");
        WL(Indent + "\tNAME " + I.Name);
        WL(Indent + "\tID " + I.Id.ToString());
        WL(Indent + "\tLOGIC " + I.Activation.ToString());
        WL(Indent + "\tTYPE " + I.Type.Id.ToString());
        WL(Indent + "\tLATCHED " + I.Lathced.ToString());
        WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED.ToString());
        WL(Indent + "\tIX " + I.InterlockingIndex.ToString());

        if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint)
        {
            this.WriteZoneLineAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint }, "\t" + Indent);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.PreAlarmPoint)
        {
            this.WritePreAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint }, "\t" + Indent);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.AlarmPoint)
        {
            this.WriteAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint }, "\t" + Indent);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalFault)
        {
            WL(Indent + "\tEXTERNALFAULT " + ((BRARINIA.ZENRELIA.Data.Units.ExternalFault)I.Trigger).Id.ToString());
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)
        {
            WL(Indent + "\tTECHNICALWARNING " + ((BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)I.Trigger).Id.ToString());
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel)
        {
            WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
        }
        else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput)
        {
            BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput O = (BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput)I.Trigger;
            if (O.SelectedOutput == null)
            {
                WL(Indent + "\tACTIVATEDOUTPUT 0");
            }
            else
            {
                WL(Indent + "\tACTIVATEDOUTPUT " + O.SelectedOutput.EBLAddress);
            }
        }
        else if (I.Type.Id == 33u && I.Trigger != null)
        {
            BRARINIA.ZENRELIA.Data.Units.FanControl fanControlHolder = I.Trigger.Tag as BRARINIA.ZENRELIA.Data.Units.FanControl;
            if (fanControlHolder != null)
                WL(Indent + "\tFANCONTROL " + fanControlHolder.SystemGlobalFanControlId.ToString());
        }
        else if (I.Type.Id == 34u && I.Trigger != null)
        {
            WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
        }
        WL(Indent + "END KEYINPUT");
    }

    /// <summary>
    /// Wraps every input in one INPUTS block, with each child block one tab deeper than this one.
    /// Array order is kept, and an empty array writes only the START and END lines.
    /// </summary>
    private void WriteInputs(BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, string Indent)
    {
        WL(Indent + "START INPUTS");
        for (int i = 0; i < Inputs.Length; i++)
        {
            BRARINIA.ZENRELIA.Data.Units.Input I = Inputs[i];
            // Each element is dispatched on its runtime class: SupervisedInput is tested first,
            // then KeyInput, and anything else is written as a plain input. The order only matters
            // for an object that passes both class tests.
            if (I is BRARINIA.ZENRELIA.Data.Units.SupervisedInput)
            {
                this.WriteSupervisedInput((BRARINIA.ZENRELIA.Data.Units.SupervisedInput)I, Indent + "\t");
            }
            else if (I is BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)
            {
                this.WriteKeyInput((BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)I, Indent + "\t");
            }
            else
            {
                this.WriteInput(I, Indent + "\t");
            }
        }
        WL(Indent + "END INPUTS");
    }

    /// <summary>
    /// This overload and the three below read from the shared SR field. SR must therefore be the
    /// reader the rest of the load uses, already positioned inside the block to be read.
    /// </summary>
    private void ReadInput(BRARINIA.ZENRELIA.Data.Units.Input I, bool fAddAlarmPoints)
    {
        this.ReadInput(this.SR, I, fAddAlarmPoints);
    }

    private void ReadSupervisedInput(BRARINIA.ZENRELIA.Data.Units.SupervisedInput I, bool fAddAlarmPoints)
    {
        this.ReadSupervisedInput(this.SR, I, fAddAlarmPoints);
    }

    private void ReadKeyInput(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, bool fAddAlarmPoints)
    {
        this.ReadKeyInput(this.SR, I, fAddAlarmPoints);
    }

    private void ReadInputs(BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, bool fAddAlarmPoints)
    {
        this.ReadInputs(this.SR, Inputs, fAddAlarmPoints);
    }

    private void ReadInput(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.Input I, bool fAddAlarmPoints)
    {
        // These temporaries are shared by every line. Assign fills the one that matches the
        // property's type from parts just before the property is set.
        bool tmp = false;
        uint tmpU = 0u;
        int tmpI = 0;
        string tmpS = string.Empty;
        string[] parts = this.NextLine(R);
        // The default is set before any line is read, so a block with no IX line leaves the input
        // at 1023.
        I.InterlockingIndex = 1023;
        while (parts.Length != 0 && !this.CheckEnd(parts, "INPUT"))
        {
            if (parts[0] == "ID")
            {
                this.Assign(ref tmpU, parts);
                I.Id = tmpU;
            }
            else if (parts[0] == "NAME")
            {
                this.Assign(ref tmpS, parts);
                I.Name = tmpS;
            }
            else if (parts[0] == "LOGIC")
            {
                this.Assign(ref tmp, parts);
                I.Activation = tmp;
            }
            else if (parts[0] == "TYPE")
            {
                this.Assign(ref tmpU, parts);
                // The file stores only the numeric Id. GetInputType turns it back into a type
                // object; for example, TYPE 33 gives the type whose Id the writers compare with
                // 33.
                I.Type = BRARINIA.ZENRELIA.Data.Application.Instance.GetInputType(tmpU);
            }
            else if (parts[0] == "IX")
            {
                this.Assign(ref tmpI, parts);
                I.InterlockingIndex = tmpI;
            }
            else if (parts[0] == "EXTERNALTIMECHANNEL")
            {
                // The trigger is looked up rather than created, so the matching time channel,
                // fault or warning must already be in _Doc when inputs are read. If a lookup
                // yields null, Trigger becomes null and no Parent is set.
                I.Trigger = (BRARINIA.ZENRELIA.Data.Units.EBLObject)this._Doc.FindTimeChannel(parts[1]);
                if (I.Trigger != null)
                {
                    I.Trigger.Parent = I;
                }
            }
            else if (parts[0] == "EXTERNALFAULT")
            {
                // uint.Parse throws FormatException for a non-numeric value and OverflowException
                // for a negative or too large one. A line with no value throws
                // IndexOutOfRangeException on parts[1].
                I.Trigger = this._Doc.FindExternalFault(uint.Parse(parts[1]));
                if (I.Trigger != null)
                {
                    I.Trigger.Parent = I;
                }
            }
            else if (parts[0] == "TECHNICALWARNING")
            {
                I.Trigger = this._Doc.FindTechnicalWarning(uint.Parse(parts[1]));
                if (I.Trigger != null)
                {
                    I.Trigger.Parent = I;
                }
            }
            else if (parts[0] == "ACTIVATEDOUTPUT")
            {
                // The output is not resolved here. The factory makes a trigger with no Output, and
                // only the address token is kept in OutputEBLAddress: ACTIVATEDOUTPUT 0 leaves it
                // unset, and any other token is stored as it is.
                BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput O = EBLObjectFactory.Instance.CreateTriggerActivateOutput((BRARINIA.ZENRELIA.Data.Units.Output)null);
                if (parts[1] != "0")
                {
                    O.OutputEBLAddress = parts[1];
                }
                O.Parent = I;
                I.Trigger = O;
            }
            else if (parts[0] == "FANCONTROL")
            {
                // The holder is created with no FanControl attached. The number written from
                // SystemGlobalFanControlId is kept in the holder's Id, so the FanControl that the
                // writer takes from Tag is not rebuilt by this method.
                BRARINIA.ZENRELIA.Data.Units.EBLObject afanControlHolder = EBLObjectFactory.Instance.CreateFanControlHolder((BRARINIA.ZENRELIA.Data.Units.FanControl)null);
                afanControlHolder.Parent = I;
                afanControlHolder.Id = uint.Parse(parts[1]);
                I.Trigger = afanControlHolder;
            }
            else if (parts[0] == "FANPHASEFAULT")
            {
                // Unlike the other lookups, this one accepts a missing value: a bare FANPHASEFAULT
                // line searches with an empty name instead of throwing.
                I.Trigger = _Doc.FindFanPhaseFault(parts.Length > 1 ? parts[1] : string.Empty);
                if (I.Trigger != null)
                {
                    I.Trigger.Parent = I;
                }
            }
            else if (parts[0] == "START")
            {
                if (parts[1] == "ALARMPOINTS")
                {
                    I.Trigger = new BRARINIA.ZENRELIA.Data.Units.AlarmPoint();
                    I.Trigger.Parent = I;
                    this.ReadAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint });
                }
                else if (parts[1] == "PREALARMPOINTS")
                {
                    I.Trigger = new BRARINIA.ZENRELIA.Data.Units.PreAlarmPoint();
                    I.Trigger.Parent = I;
                    this.ReadPreAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint });
                }
                else if (parts[1] == "ZONELINEALARMPOINTS")
                {
                    I.Trigger = new BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint();
                    I.Trigger.Parent = I;
                    this.ReadZoneLineAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint });
                }
            }
            // The first line is read before the loop, and the next one at the end of each pass, so
            // every pass handles exactly one line and the END line is never treated as a key.
            parts = this.NextLine(R);
        }
    }

    /// <summary>
    /// Parses the same way as ReadInput, but stops at END SUPINPUT and also reads the SUP and
    /// SUPERVISIONMODE lines.
    /// </summary>
    private void ReadSupervisedInput(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.SupervisedInput I, bool fAddAlarmPoints)
    {
        bool tmp = false;
        uint tmpU = 0u;
        int tmpI = 0;
        string tmpS = string.Empty;
        string[] parts = this.NextLine(R);
        I.InterlockingIndex = 1023;
        while (parts.Length != 0 && !this.CheckEnd(parts, "SUPINPUT"))
        {
            if (parts[0] == "ID")
            {
                this.Assign(ref tmpU, parts);
                I.Id = tmpU;
            }
            else if (parts[0] == "NAME")
            {
                this.Assign(ref tmpS, parts);
                I.Name = tmpS;
            }
            else if (parts[0] == "LOGIC")
            {
                this.Assign(ref tmp, parts);
                I.Activation = tmp;
            }
            else if (parts[0] == "TYPE")
            {
                this.Assign(ref tmpU, parts);
                I.Type = BRARINIA.ZENRELIA.Data.Application.Instance.GetInputType(tmpU);
            }
            else if (parts[0] == "SUP")
            {
                this.Assign(ref tmp, parts);
                I.Supervised = tmp;
            }
            else if (parts[0] == "SUPERVISIONMODE")
            {
                // Enum.Parse here is case-sensitive and throws ArgumentException for a name that
                // is not a member of eSupervisionMode. A line with no value throws on parts[1].
                I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), parts[1]);
            }
            else if (parts[0] == "IX")
            {
                this.Assign(ref tmpI, parts);
                I.InterlockingIndex = tmpI;
            }
            else if (parts[0] == "EXTERNALTIMECHANNEL")
            {
                // In this method the time channel that is found is stored without setting its
                // Parent, which differs from ReadInput and from the other lookups below.
                I.Trigger = this._Doc.FindTimeChannel(parts[1]);
            }
            else if (parts[0] == "EXTERNALFAULT")
            {
                I.Trigger = this._Doc.FindExternalFault(uint.Parse(parts[1]));
                if (I.Trigger != null)
                {
                    I.Trigger.Parent = I;
                }
            }
            else if (parts[0] == "TECHNICALWARNING")
            {
                I.Trigger = this._Doc.FindTechnicalWarning(uint.Parse(parts[1]));
                if (I.Trigger != null)
                {
                    I.Trigger.Parent = I;
                }
            }
            else if (parts[0] == "ACTIVATEDOUTPUT")
            {
                BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput O = EBLObjectFactory.Instance.CreateTriggerActivateOutput((BRARINIA.ZENRELIA.Data.Units.Output)null);
                if (parts[1] != "0")
                {
                    O.OutputEBLAddress = parts[1];
                }
                O.Parent = I;
                I.Trigger = (BRARINIA.ZENRELIA.Data.Units.EBLObject)O;
            }
            else if (parts[0] == "FANCONTROL")
            {
                BRARINIA.ZENRELIA.Data.Units.EBLObject afanControlHolder = EBLObjectFactory.Instance.CreateFanControlHolder((BRARINIA.ZENRELIA.Data.Units.FanControl)null);
                afanControlHolder.Parent = I;
                afanControlHolder.Id = uint.Parse(parts[1]);
                I.Trigger = afanControlHolder;
            }
            else if (parts[0] == "FANPHASEFAULT")
            {
                I.Trigger = this._Doc.FindFanPhaseFault(parts.Length > 1 ? parts[1] : string.Empty);
                if (I.Trigger != null)
                    I.Trigger.Parent = I;
            }
            else if (parts[0] == "START")
            {
                if (parts[1] == "ALARMPOINTS")
                {
                    I.Trigger = new BRARINIA.ZENRELIA.Data.Units.AlarmPoint();
                    I.Trigger.Parent = I;
                    this.ReadAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint });
                }
                else if (parts[1] == "PREALARMPOINTS")
                {
                    I.Trigger = new BRARINIA.ZENRELIA.Data.Units.PreAlarmPoint();
                    I.Trigger.Parent = I;
                    this.ReadPreAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint });
                }
                else if (parts[1] == "ZONELINEALARMPOINTS")
                {
                    I.Trigger = new BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint();
                    I.Trigger.Parent = I;
                    this.ReadZoneLineAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint });
                }
            }
            parts = this.NextLine(R);
        }
    }

    /// <summary>
    /// Parses the same way as ReadInput, but stops at END KEYINPUT and also reads the LATCHED and
    /// AUTOMATICLED lines written by WriteKeyInput.
    /// </summary>
    private void ReadKeyInput(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, bool fAddAlarmPoints)
    {
        bool tmp = false;
        uint tmpU = 0u;
        int tmpI = 0;
        string tmpS = string.Empty;
        string[] parts = this.NextLine(R);
        I.InterlockingIndex = 1023;
        while (parts.Length != 0 && !this.CheckEnd(parts, "KEYINPUT"))
        {
            if (parts[0] == "ID")
            {
                this.Assign(ref tmpU, parts);
                I.Id = tmpU;
            }
            else if (parts[0] == "NAME")
            {
                this.Assign(ref tmpS, parts);
                I.Name = tmpS;
            }
            else if (parts[0] == "LOGIC")
            {
                this.Assign(ref tmp, parts);
                I.Activation = tmp;
            }
            else if (parts[0] == "TYPE")
            {
                this.Assign(ref tmpU, parts);
                I.Type = BRARINIA.ZENRELIA.Data.Application.Instance.GetInputType(tmpU);
            }
            else if (parts[0] == "LATCHED")
            {
                this.Assign(ref tmp, parts);
                I.Lathced = tmp;
            }
            else if (parts[0] == "AUTOMATICLED")
            {
                this.Assign(ref tmp, parts);
                I.AutomaticLED = tmp;
            }
            else if (parts[0] == "IX")
            {
                this.Assign(ref tmpI, parts);
                I.InterlockingIndex = tmpI;
            }
            else if (parts[0] == "EXTERNALTIMECHANNEL")
            {
                // As in ReadSupervisedInput, the time channel is stored without setting its
                // Parent, while the other lookups here do set it.
                I.Trigger = (BRARINIA.ZENRELIA.Data.Units.EBLObject)this._Doc.FindTimeChannel(parts[1]);
            }
            else if (parts[0] == "EXTERNALFAULT")
            {
                I.Trigger = this._Doc.FindExternalFault(uint.Parse(parts[1]));
                if (I.Trigger != null)
                {
                    I.Trigger.Parent = I;
                }
            }
            else if (parts[0] == "TECHNICALWARNING")
            {
                I.Trigger = this._Doc.FindTechnicalWarning(uint.Parse(parts[1]));
                if (I.Trigger != null)
                {
                    I.Trigger.Parent = I;
                }
            }
            else if (parts[0] == "ACTIVATEDOUTPUT")
            {
                BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput O = EBLObjectFactory.Instance.CreateTriggerActivateOutput((BRARINIA.ZENRELIA.Data.Units.Output)null);
                if (parts[1] != "0")
                {
                    O.OutputEBLAddress = parts[1];
                }
                O.Parent = I;
                I.Trigger = O;
            }
            else if (parts[0] == "FANCONTROL")
            {
                BRARINIA.ZENRELIA.Data.Units.EBLObject afanControlHolder = EBLObjectFactory.Instance.CreateFanControlHolder((BRARINIA.ZENRELIA.Data.Units.FanControl)null);
                afanControlHolder.Parent = I;
                afanControlHolder.Id = uint.Parse(parts[1]);
                I.Trigger = afanControlHolder;
            }
            else if (parts[0] == "FANPHASEFAULT")
            {
                I.Trigger = this._Doc.FindFanPhaseFault(parts.Length > 1 ? parts[1] : string.Empty);
                if (I.Trigger != null)
                    I.Trigger.Parent = I;
            }
            else if (parts[0] == "START")
            {
                if (parts[1] == "ALARMPOINTS")
                {
                    I.Trigger = new BRARINIA.ZENRELIA.Data.Units.AlarmPoint();
                    I.Trigger.Parent = I;
                    this.ReadAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint });
                }
                else if (parts[1] == "PREALARMPOINTS")
                {
                    I.Trigger = new BRARINIA.ZENRELIA.Data.Units.PreAlarmPoint();
                    I.Trigger.Parent = I;
                    this.ReadPreAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint });
                }
                else if (parts[1] == "ZONELINEALARMPOINTS")
                {
                    I.Trigger = new BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint();
                    I.Trigger.Parent = I;
                    this.ReadZoneLineAlarmPoints(new BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint[] { I.Trigger as BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint });
                }
            }
            parts = this.NextLine(R);
        }
    }
}
}
