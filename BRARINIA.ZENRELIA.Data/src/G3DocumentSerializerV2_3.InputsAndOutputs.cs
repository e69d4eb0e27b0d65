/*
 * Writes a document's inputs, outputs and alarm points as line-based text and reads them back.
 * Each object becomes a block that opens with "START <TAG>" and closes with "END <TAG>", holding
 * one "KEY value" line per property, with one more tab of indent per nesting level. Writers take a
 * StreamWriter or fall back to the _SW field, and readers take a StreamReader or fall back to SR.
 * Readers pull tokenized lines through NextLine until CheckEnd recognizes the block's end.
 * Collection readers fill caller-supplied arrays by position, so the arrays must already hold
 * objects of the right concrete type in file order.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;
using System;
using System.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_3: IDocumentSerializer
  {
    #region Write technical units
    /// <summary>
    /// Emits one SUPINPUT block: the fixed header keys, then at most one trigger line or nested
    /// block chosen by the trigger's runtime type, then the END line. A null trigger, or one
    /// matching none of the branches, writes no trigger entry at all.
    /// </summary>
    private void WriteSupervisedInput(StreamWriter W, SupervisedInput I, String Indent)
    {
      W.WriteLine(Indent + "START SUPINPUT");
      W.WriteLine(Indent + "\tNAME " + I.Name);
      W.WriteLine(Indent + "\tID " + I.Id.ToString());
      W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
      W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
      W.WriteLine(Indent + "\tSUP " + I.Supervised.ToString());
      W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());

      // Branches are tested in this order and only the first match is written, so a trigger
      // passing several casts is written as ZoneLineAlarmPoint before PreAlarmPoint before
      // AlarmPoint. Alarm-point triggers are wrapped in a one-element array because the block
      // writers take arrays.
      if ((I.Trigger as ZoneLineAlarmPoint) != null)
      {
        WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
      }
      else if ((I.Trigger as PreAlarmPoint) != null)
      {
        WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
      }
      else if ((I.Trigger as AlarmPoint) != null)
      {
        WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
      }
      else if ((I.Trigger as ExternalFault) != null)
      {
        // External faults and technical warnings are stored by numeric Id, which the readers
        // resolve back through the document's FindExternalFault and FindTechnicalWarning.
        W.WriteLine(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
      }
      else if ((I.Trigger as TechnicalWarning) != null)
      {
        W.WriteLine(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
      }
      else if ((I.Trigger as ExternalTimeChannel) != null)
      {
        // Time channels are stored by name rather than Id, and the readers look them up again with
        // FindTimeChannel.
        W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
      }
      else if ((I.Trigger as TriggerActivateOutput) != null)
      {
        TriggerActivateOutput tao = (TriggerActivateOutput)I.Trigger;
        // A missing selected output is written as the literal 0, which the readers recognize as
        // "leave OutputEBLAddress unset".
        if (tao.SelectedOutput == null)
          W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
        else
          W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + tao.SelectedOutput.EBLAddress);
      }

      W.WriteLine(Indent + "END SUPINPUT");
    }

    /// <summary>
    /// Overload that writes to the serializer's _SW field.
    /// </summary>
    private void WriteInputs(Input[] Inputs, String Indent)
    {
      WriteInputs(_SW, Inputs, Indent);
    }

    private void WriteInputs(StreamWriter W, Input[] Inputs, String Indent)
    {
      W.WriteLine(Indent + "START INPUTS");

      // SupervisedInput is tested first, and every other Input goes through WriteInput. Each child
      // block is indented one tab deeper than the INPUTS wrapper.
      foreach (Input i in Inputs)
      {
        if (i is SupervisedInput)
          WriteSupervisedInput(W, (SupervisedInput)i, Indent + "\t");
        else
          WriteInput(W, i, Indent + "\t");
      }

      W.WriteLine(Indent + "END INPUTS");
    }
    #endregion

    #region Read technical units
    /// <summary>
    /// These overloads without a reader argument read from the SR field.
    /// </summary>
    private void ReadInput(Input I, Boolean fAddAlarmPoints)
    {
      ReadInput(SR, I, fAddAlarmPoints);
    }

    private void ReadSupervisedInput(SupervisedInput I, Boolean fAddAlarmPoints)
    {
      ReadSupervisedInput(SR, I, fAddAlarmPoints);
    }

    private void ReadInputs(Input[] Inputs, Boolean fAddAlarmPoints)
    {
      ReadInputs(SR, Inputs, fAddAlarmPoints);
    }

    /// <summary>
    /// Reads the key lines of one INPUT block whose START line the caller has already consumed, and
    /// stops at the block's end marker or an empty token array. Unknown keys are ignored, and a
    /// repeated key overwrites the earlier value, so the last occurrence wins.
    /// </summary>
    private void ReadInput(StreamReader R, Input I, Boolean fAddAlarmPoints)
    {
      Boolean b = false;
      UInt32 ui = 0;
      Int32 i = 0;
      String s = String.Empty;

      String[] Tokens = NextLine(R);

      // 1023 is the value kept when the block has no IX line. It is set before the loop so that a
      // later IX line overrides it.
      I.InterlockingIndex = 1023;

      while ((Tokens.Length > 0) && (!CheckEnd(Tokens, "INPUT")))
      {
        if (Tokens[0] == "ID")
        {
          Assign(ref ui, Tokens);
          I.Id = ui;
        }
        else if (Tokens[0] == "NAME")
        {
          Assign(ref s, Tokens);
          I.Name = s;
        }
        else if (Tokens[0] == "LOGIC")
        {
          Assign(ref b, Tokens);
          I.Activation = b;
        }
        else if (Tokens[0] == "TYPE")
        {
          Assign(ref ui, Tokens);
          // TYPE holds a numeric id that GetInputType turns back into an input type object; the
          // writer stores I.Type.Id for this.
          I.Type = Application.Instance.GetInputType(ui);
        }
        else if (Tokens[0] == "IX")
        {
          Assign(ref i, Tokens);
          I.InterlockingIndex = i;
        }
        else if (Tokens[0] == "EXTERNALTIMECHANNEL")
        {
          // The lookup result is assigned even when null, which clears any earlier trigger, and
          // Parent is set only on a found object. Tokens[1] is indexed directly, so a line with
          // only the key throws.
          I.Trigger = _Doc.FindTimeChannel(Tokens[1]);
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "EXTERNALFAULT")
        {
          // UInt32.Parse throws on a non-numeric or out-of-range value instead of skipping the
          // line.
          I.Trigger = _Doc.FindExternalFault(UInt32.Parse(Tokens[1]));
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "TECHNICALWARNING")
        {
          I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(Tokens[1]));
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "ACTIVATEDOUTPUT")
        {
          // Only the EBL address string is recorded on the new trigger, and this method does not
          // turn it into an output object. A value of 0 leaves the address unset, matching what
          // the writer emits for no selected output.
          TriggerActivateOutput tao = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
          if (Tokens[1] != "0")
            tao.OutputEBLAddress = Tokens[1];
          tao.Parent = I;
          I.Trigger = tao;
        }
        else if (Tokens[0] == "START")
        {
          // The trigger object is created and given its Parent before the nested reader fills it
          // through a one-element array. A START line with any other tag is ignored.
          if (Tokens[1] == "ALARMPOINTS")
          {
            I.Trigger = new AlarmPoint() { Parent = I };
            ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });

          }
          else if (Tokens[1] == "PREALARMPOINTS")
          {
            I.Trigger = new PreAlarmPoint() { Parent = I };
            ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });

          }
          else if (Tokens[1] == "ZONELINEALARMPOINTS")
          {
            I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
            ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
          }
        }

        Tokens = NextLine(R);
      }
    }

    /// <summary>
    /// Same parsing as ReadInput, with an extra SUP key for the supervised flag; the loop ends at
    /// the SUPINPUT end marker.
    /// </summary>
    private void ReadSupervisedInput(StreamReader R, SupervisedInput I, Boolean fAddAlarmPoints)
    {
      Boolean b = false;
      UInt32 ui = 0;
      Int32 i = 0;
      String s = String.Empty;

      String[] Tokens = NextLine(R);
      // Default interlocking index used when no IX line appears, overridden by a later IX line.
      I.InterlockingIndex = 1023;
      while ((Tokens.Length > 0) && (!CheckEnd(Tokens, "SUPINPUT")))
      {
        if (Tokens[0] == "ID")
        {
          Assign(ref ui, Tokens);
          I.Id = ui;
        }
        else if (Tokens[0] == "NAME")
        {
          Assign(ref s, Tokens);
          I.Name = s;
        }
        else if (Tokens[0] == "LOGIC")
        {
          Assign(ref b, Tokens);
          I.Activation = b;
        }
        else if (Tokens[0] == "TYPE")
        {
          Assign(ref ui, Tokens);
          I.Type = Application.Instance.GetInputType(ui);
        }
        else if (Tokens[0] == "SUP")
        {
          Assign(ref b, Tokens);
          I.Supervised = b;
        }
        else if (Tokens[0] == "IX")
        {
          Assign(ref i, Tokens);
          I.InterlockingIndex = i;
        }
        else if (Tokens[0] == "EXTERNALTIMECHANNEL")
          I.Trigger = _Doc.FindTimeChannel(Tokens[1]);
        else if (Tokens[0] == "EXTERNALFAULT")
        {
          I.Trigger = _Doc.FindExternalFault(UInt32.Parse(Tokens[1]));
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "TECHNICALWARNING")
        {
          I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(Tokens[1]));
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "ACTIVATEDOUTPUT")
        {
          TriggerActivateOutput tao = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
          if (Tokens[1] != "0")
            tao.OutputEBLAddress = Tokens[1];
          tao.Parent = I;
          I.Trigger = tao;
        }
        else if (Tokens[0] == "START")
        {
          if (Tokens[1] == "ALARMPOINTS")
          {
            I.Trigger = new AlarmPoint() { Parent = I };
            ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });

          }
          else if (Tokens[1] == "PREALARMPOINTS")
          {
            I.Trigger = new PreAlarmPoint() { Parent = I };
            ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });

          }
          else if (Tokens[1] == "ZONELINEALARMPOINTS")
          {
            I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
            ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
          }
        }
        Tokens = NextLine(R);
      }
    }

    /// <summary>
    /// Fills Inputs by position, so the n-th INPUT or SUPINPUT block in the file goes into
    /// Inputs[n]. The array needs at least as many entries as blocks, and each SUPINPUT block must
    /// land on a SupervisedInput element; otherwise the indexing or the cast throws.
    /// </summary>
    private void ReadInputs(StreamReader R, Input[] Inputs, Boolean fAddAlarmPoints)
    {
      // Skip the "START INPUTS" line before reading the following lines
      String[] Tokens = NextLine(R);
      Int32 i = 0;

      // A line with fewer than two tokens ends the loop. A line whose second token is neither tag
      // is skipped without using up an array slot.
      while ((Tokens.Length > 1) && !CheckEnd(Tokens, "INPUTS"))
      {
        // START INPUT|SUPINPUT
        if (Tokens[1] == "INPUT")
          ReadInput(R, Inputs[i++], fAddAlarmPoints);
        else if (Tokens[1] == "SUPINPUT")
          ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);

        Tokens = NextLine(R);
      }
    }
    /// <summary>
    /// Control expressions are kept in the parser's short-code form in the file and expanded again
    /// with FromShortCodes when read.
    /// </summary>
    private String ToShortCodes(String ce)
    {
      return BRARINIA.ZENRELIA.Compiling.Parser.ToShortCodes(ce);

    }

    private String FromShortCodes(String ce)
    {
      return BRARINIA.ZENRELIA.Compiling.Parser.FromShortCodes(ce);

    }

    /// <summary>
    /// Overloads that write to the _SW field.
    /// </summary>
    private void WriteOutput(RelayOutput R, String Indent)
    {
      WriteOutput(_SW, R, Indent);
    }

    private void WriteOutput(SupervisedVoltageOutput S, String Indent)
    {
      WriteOutput(_SW, S, Indent);
    }

    /// <summary>
    /// Keys are written in a fixed order. The signal period is written by name and found again with
    /// FindOutputSignalPeriod on read.
    /// </summary>
    private void WriteOutput(StreamWriter W, RelayOutput R, String Indent)
    {
      W.WriteLine(Indent + "START RELAYOUTPUT");
      W.WriteLine(Indent + "\tNAME " + R.Name);
      W.WriteLine(Indent + "\tID " + R.Id.ToString());
      W.WriteLine(Indent + "\tLOGIC " + R.Activation.ToString());
      W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
      W.WriteLine(Indent + "\tTYPE " + R.Type.ToString());
      W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
      W.WriteLine(Indent + "\tIX " + R.InterlockingIndex.ToString());
      W.WriteLine(Indent + "END RELAYOUTPUT");
    }

    /// <summary>
    /// Writes the same keys as the relay block plus SUPERVISED. For outputs owned by a ControlUnit
    /// or GFBP4583 it also writes that output's consumption, taken from the parent's
    /// Consumption.VoltageOutputs at index Id.
    /// </summary>
    private void WriteOutput(StreamWriter W, SupervisedVoltageOutput S, String Indent)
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

      if (S.Parent is ControlUnit)
      {
        // Only values above zero are written. For example, QuiescentValue 0 and ActiveValue 15 on
        // output Id 2 produce just "CONSUMPTIONALARM 15", so on read the quiescent entry at index
        // 2 keeps whatever value it already had.
        if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0.0f)
          W.WriteLine(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
        if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0.0f)
          W.WriteLine(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
      }
      else if (S.Parent is GFBP4583)
      {
        // Same rule for a GFBP4583 parent; a parent of any other type gets no consumption lines.
        if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0.0f)
          W.WriteLine(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
        if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0.0f)
          W.WriteLine(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
      }

      W.WriteLine(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
    }

    private void WriteOutputs(Output[] Outputs, String Indent)
    {
      WriteOutputs(_SW, Outputs, Indent);
    }

    private void WriteOutputs(StreamWriter W, Output[] Outputs, String Indent)
    {
      W.WriteLine(Indent + "START OUTPUTS");

      // Each output is matched with `as`, and RelayOutput is tried first. An output that is
      // neither type produces no block.
      foreach (Output o in Outputs)
      {
        RelayOutput r = o as RelayOutput;
        SupervisedVoltageOutput s = o as SupervisedVoltageOutput;

        if (r != null)
          WriteOutput(W, r, Indent + "\t");
        else if (s != null)
          WriteOutput(W, s, Indent + "\t");
      }

      W.WriteLine(Indent + "END OUTPUTS");
    }

    #endregion

    #region Read Outputs
    /// <summary>
    /// Overloads that read from the SR field.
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
    /// Parses one RELAYOUTPUT block after its START line. LOGIC, TYPE and CONTROLEXPRESSION are
    /// assigned straight into fields by ref, while the other keys go through scratch variables.
    /// </summary>
    private void ReadOutput(StreamReader R, RelayOutput RO)
    {

      UInt32 ui = 0;
      Int32 i = 0;
      String s = String.Empty;

      String[] Tokens = NextLine(R);
      // Default kept when no IX line is present.
      RO.InterlockingIndex = 1023;

      while ((Tokens.Length > 0) && (!CheckEnd(Tokens, "RELAYOUTPUT")))
      {
        if (Tokens[0] == "ID")
        {
          Assign(ref ui, Tokens);
          RO.Id = ui;
        }
        else if (Tokens[0] == "NAME")
        {
          Assign(ref s, Tokens);
          RO.Name = s;
        }
        else if (Tokens[0] == "LOGIC")
          Assign(ref RO.Activation, Tokens);
        else if (Tokens[0] == "OUTPUTSIGNALPERIOD")
          RO.SignalPeriod = _Doc.FindOutputSignalPeriod(Tokens[1]);
        else if (Tokens[0] == "TYPE")
          Assign(ref RO.Type, Tokens);
        else if (Tokens[0] == "CONTROLEXPRESSION")
        {
          // The raw short-code text is stored first and then replaced by its expanded form.
          Assign(ref RO.ControlExpression, Tokens);
          RO.ControlExpression = FromShortCodes(RO.ControlExpression);
        }
        else if (Tokens[0] == "IX")
        {
          Assign(ref i, Tokens);
          RO.InterlockingIndex = i;
        }

        Tokens = NextLine(R);
      }
    }

    /// <summary>
    /// Same keys as the relay reader plus SUPERVISED and the two consumption keys, which write into
    /// the parent's Consumption table.
    /// </summary>
    private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
    {
      UInt32 ui = 0;
      Int32 i = 0;
      Single f = 0.0f;
      String s = String.Empty;

      String[] Tokens = NextLine(R);
      SO.InterlockingIndex = 1023;

      while ((Tokens.Length > 0) && (!CheckEnd(Tokens, "SUPERVISEDVOLTAGEOUTPUT")))
      {
        if (Tokens[0] == "ID")
        {
          Assign(ref ui, Tokens);
          SO.Id = ui;
        }
        else if (Tokens[0] == "NAME")
        {
          Assign(ref s, Tokens);
          SO.Name = s;
        }
        else if (Tokens[0] == "LOGIC")
          Assign(ref SO.Activation, Tokens);
        else if (Tokens[0] == "SUPERVISED")
          Assign(ref SO.Supervised, Tokens);
        else if (Tokens[0] == "OUTPUTSIGNALPERIOD")
          SO.SignalPeriod = _Doc.FindOutputSignalPeriod(Tokens[1]);
        else if (Tokens[0] == "TYPE")
          Assign(ref SO.Type, Tokens);
        else if (Tokens[0] == "CONTROLEXPRESSION")
        {
          Assign(ref SO.ControlExpression, Tokens);
          SO.ControlExpression = FromShortCodes(SO.ControlExpression);
        }
        else if (Tokens[0] == "IX")
        {
          Assign(ref i, Tokens);
          SO.InterlockingIndex = i;
        }
        else if (Tokens[0] == "CONSUMPTIONNORMAL")
        {
          // The consumption entry is indexed by SO.Id, so the ID line must come earlier in the
          // block, as the writer emits it. If no ID has been read yet, the index is whatever Id
          // the object already had. A parent of neither type ignores the line.
          if (SO.Parent is ControlUnit)
          {
            Assign(ref f, Tokens);
            (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = f;
          }
          else if (SO.Parent is GFBP4583)
          {
            Assign(ref f, Tokens);
            (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = f;
          }
        }
        else if (Tokens[0] == "CONSUMPTIONALARM")
        {
          // Same indexing rule as CONSUMPTIONNORMAL, but filling ActiveValue.
          if (SO.Parent is ControlUnit)
          {
            Assign(ref f, Tokens);
            (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = f;
          }
          else if (SO.Parent is GFBP4583)
          {
            Assign(ref f, Tokens);
            (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = f;
          }
        }
        Tokens = NextLine(R);
      }
    }

    /// <summary>
    /// Positional like ReadInputs. The `as` cast yields null when the array element is the other
    /// output type, and the per-output reader then throws on its first property assignment.
    /// </summary>
    private void ReadOutputs(StreamReader R, Output[] Outputs)
    {
      // Skip the "START OUTPUTS" line before reading the following lines
      String[] Tokens = NextLine(R);
      Int32 i = 0;

      // The loop ends at the OUTPUTS end marker or at any line with fewer than two tokens.
      while ((Tokens.Length > 1) && !CheckEnd(Tokens, "OUTPUTS"))
      {
        // START RELAYOUTPUT|SUPERVISEDVOLTAGEOUTPUT
        if (Tokens[1] == "RELAYOUTPUT")
          ReadOutput(R, Outputs[i++] as RelayOutput);
        else if (Tokens[1] == "SUPERVISEDVOLTAGEOUTPUT")
          ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);
        Tokens = NextLine(R);
      }
    }
    #endregion


    #region Write AlarmPoints
    /// <summary>
    /// Writes one ALARMPOINT block to _SW. The three time-channel references go through
    /// WriteEBLObject with their key prefix.
    /// </summary>
    private void WriteAlarmPoint(AlarmPoint AP, String Indent)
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
      _SW.WriteLine(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
      // The free text is the last key line, and its whole value follows the TEXT key on one line.
      _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
      _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
      _SW.WriteLine(Indent + "END ALARMPOINT");
    }

    /// <summary>
    /// Differs from WritePreAlarmPoints only in the wrapper tag. The input readers use that tag to
    /// decide whether to create an AlarmPoint or a PreAlarmPoint trigger, and the inner ALARMPOINT
    /// blocks are identical.
    /// </summary>
    private void WriteAlarmPoints(AlarmPoint[] AP, String Indent)
    {
      // [{START|END}] ALARMPOINTS
      _SW.WriteLine(Indent + "START ALARMPOINTS");

      // Write all alarmpoints
      foreach (AlarmPoint a in AP)
        WriteAlarmPoint(a, Indent + "\t");

      _SW.WriteLine(Indent + "END ALARMPOINTS");
    }

    /// <summary>
    /// Writes the same ALARMPOINT elements under the PREALARMPOINTS wrapper.
    /// </summary>
    private void WritePreAlarmPoints(AlarmPoint[] AP, String Indent)
    {
      // [{START|END}] PREALARMPOINTS
      _SW.WriteLine(Indent + "START PREALARMPOINTS");

      // Write all alarmpoints
      foreach (AlarmPoint a in AP)
        WriteAlarmPoint(a, Indent + "\t");

      _SW.WriteLine(Indent + "END PREALARMPOINTS");
    }
    #endregion


  } // class G3DocumentSerializerV2_3
} // namespace BRARINIA.ZENRELIA.Data
