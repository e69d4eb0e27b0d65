/*
 * Converts inputs, outputs and their alarm-point triggers to and from a line-based text format.
 * Every record sits between a "START KIND" line and an "END KIND" line, every field is a keyword
 * followed by its value, and children are indented one tab deeper. Writers take an explicit
 * StreamWriter or fall back to the shared _SW writer, and readers take an explicit StreamReader or
 * fall back to the shared SR reader. Readers do not create inputs or outputs: callers pass arrays
 * that already hold objects of the right kinds, and the records fill them in file order. Trigger
 * objects and alarm points, by contrast, are created while the enclosing input is being read.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_1_5 : IDocumentSerializer
  {
    #region Input
    /// <summary>
    /// Writes one SUPINPUT record: the fixed fields first, then at most one trigger line or nested
    /// block, chosen by the trigger's runtime type; a null trigger or an unlisted trigger type
    /// writes nothing for the trigger.
    /// </summary>
    private void WriteSupervisedInput(System.IO.StreamWriter W, SupervisedInput I, string Indent)
    {
      W.WriteLine(Indent + "START SUPINPUT");
      W.WriteLine(Indent + "\tNAME " + I.Name);
      W.WriteLine(Indent + "\tID " + I.Id);
      W.WriteLine(Indent + "\tLOGIC " + I.Activation);
      W.WriteLine(Indent + "\tTYPE " + I.Type.Id);
      W.WriteLine(Indent + "\tSUP " + I.Supervised);
      W.WriteLine(Indent + "\tIX " + I.InterlockingIndex);
      // A PreAlarmPoint is placed into AlarmPoint arrays, so it must be tested before AlarmPoint
      // or it would be written under ALARMPOINTS and read back as a plain AlarmPoint; nested
      // blocks start one tab deeper, at the same depth as the field lines.
      if (I.Trigger is ZoneLineAlarmPoint)
        WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
      else if (I.Trigger is PreAlarmPoint)
        WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
      else if (I.Trigger is AlarmPoint)
        WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
      else if (I.Trigger is ExternalFault)
        W.WriteLine(Indent + "\tEXTERNALFAULT " + ((I.Trigger as ExternalFault).Id).ToString());
      else if (I.Trigger is TechnicalWarning)
        W.WriteLine(Indent + "\tTECHNICALWARNING " + ((I.Trigger as TechnicalWarning).Id).ToString());
      else if (I.Trigger is ExternalTimeChannel)
        W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + ((I.Trigger as ExternalTimeChannel).Name));
      else if (I.Trigger is TriggerActivateOutput)
      {
        TriggerActivateOutput TAO = (I.Trigger as TriggerActivateOutput);
        // With no selected output the value 0 is written; the readers treat the token "0" as no
        // address and leave OutputEBLAddress unset, so "ACTIVATEDOUTPUT 0" comes back as a trigger
        // with no output.
        if (TAO.SelectedOutput == null)
          W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
        else
          W.WriteLine(Indent + $"\tACTIVATEDOUTPUT {TAO.SelectedOutput.EBLAddress}");
      }
      W.WriteLine(Indent + "END SUPINPUT");
    }
    private void WriteInputs(Input[] Inputs, string Indent)
    {
      WriteInputs(_SW, Inputs, Indent);
    }
    /// <summary>
    /// Each element is dispatched on its runtime type, so supervised inputs get a SUPINPUT record
    /// and all other inputs go to WriteInput; children are indented one tab deeper than the START
    /// INPUTS and END INPUTS lines.
    /// </summary>
    private void WriteInputs(System.IO.StreamWriter W, Input[] Inputs, string Indent)
    {
      W.WriteLine(Indent + "START INPUTS");
      foreach (Input I in Inputs)
        if (I is SupervisedInput)
          WriteSupervisedInput(W, I as SupervisedInput, Indent + "\t");
        else
          WriteInput(W, I, Indent + "\t");
      W.WriteLine(Indent + "END INPUTS");
    }
    private void ReadInput(Input I, bool fAddAlarmPoints)
    {
      ReadInput(SR, I, fAddAlarmPoints);
    }
    private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
    {
      ReadSupervisedInput(SR, I, fAddAlarmPoints);
    }
    private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
    {
      ReadInputs(SR, Inputs, fAddAlarmPoints);
    }
    /// <summary>
    /// Expects the caller to have consumed the START INPUT line already, as ReadInputs does, and
    /// reads field lines until END INPUT or a line that yields no tokens. Unknown keywords are
    /// skipped, and when several trigger lines appear the last one wins, since each replaces
    /// I.Trigger.
    /// </summary>
    private void ReadInput(System.IO.StreamReader R, Input I, bool fAddAlarmPoints)
    {
      bool bLogic = false;
      uint u = 0;
      int i = 0;
      string s = string.Empty;

      string[] Tokens = NextLine(R);

      // Default used when the record has no IX line; a later IX line overwrites it.
      I.InterlockingIndex = 1023;
      while (Tokens.Length != 0 && !CheckEnd(Tokens, "INPUT"))
      {
        if (Tokens[0] == "ID")
        {
          // u is shared with TYPE, but each Assign overwrites it just before the copy, so the
          // order of the ID and TYPE lines does not matter.
          Assign(ref u, Tokens);
          I.Id = u;
        }
        else if (Tokens[0] == "NAME")
        {
          Assign(ref s, Tokens);
          I.Name = s;
        }
        else if (Tokens[0] == "LOGIC")
        {
          Assign(ref bLogic, Tokens);
          I.Activation = bLogic;
        }
        else if (Tokens[0] == "TYPE")
        {
          Assign(ref u, Tokens);
          I.Type = Application.Instance.GetInputType(u);
        }
        else if (Tokens[0] == "IX")
        {
          Assign(ref i, Tokens);
          I.InterlockingIndex = i;
        }
        else if (Tokens[0] == "EXTERNALTIMECHANNEL")
        {
          // The channel is resolved by name against those already held by _Doc; if the lookup
          // returns null, any earlier trigger is still replaced by null.
          I.Trigger = _Doc.FindTimeChannel(Tokens[1]);
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "EXTERNALFAULT")
        {
          // uint.Parse throws FormatException on a non-numeric value, and Tokens[1] throws when
          // the keyword stands alone on its line.
          I.Trigger = _Doc.FindExternalFault(uint.Parse(Tokens[1]));
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "TECHNICALWARNING")
        {
          I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(Tokens[1]));
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "ACTIVATEDOUTPUT")
        {
          // Matches the "0" that WriteSupervisedInput writes for a missing output: only a nonzero
          // token sets the address, which is stored as text and not resolved here.
          TriggerActivateOutput O = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
          if (Tokens[1] != "0")
            O.OutputEBLAddress = Tokens[1];
          O.Parent = I;
          I.Trigger = O;
        }
        else if (Tokens[0] == "START")
        {
          // A nested list creates exactly one trigger and reads one record into it. Because the
          // array has one element, ReadAlarmPoints stops after its first record, but only after
          // its trailing NextLine has consumed the END ALARMPOINTS line, so this loop resumes at
          // the next field.
          if (Tokens[1] == "ALARMPOINTS")
          {
            I.Trigger = new AlarmPoint() { Parent = I };
            ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
          }
          else if (Tokens[1] == "PREALARMPOINTS")
          {
            I.Trigger = new PreAlarmPoint() { Parent = I };
            ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as PreAlarmPoint });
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
    /// Same loop as ReadInput with an extra SUP field, ending on END SUPINPUT; the same START-line
    /// precondition and the same 1023 interlocking default apply.
    /// </summary>
    private void ReadSupervisedInput(System.IO.StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
    {
      bool bLogic = false;
      uint u = 0;
      int i = 0;
      string s = string.Empty;

      string[] Tokens = NextLine(R);

      I.InterlockingIndex = 1023;
      while (Tokens.Length != 0 && !CheckEnd(Tokens, "SUPINPUT"))
      {
        if (Tokens[0] == "ID")
        {
          Assign(ref u, Tokens);
          I.Id = u;
        }
        else if (Tokens[0] == "NAME")
        {
          Assign(ref s, Tokens);
          I.Name = s;
        }
        else if (Tokens[0] == "LOGIC")
        {
          Assign(ref bLogic, Tokens);
          I.Activation = bLogic;
        }
        else if (Tokens[0] == "TYPE")
        {
          Assign(ref u, Tokens);
          I.Type = Application.Instance.GetInputType(u);
        }
        else if (Tokens[0] == "SUP")
        {
          // bLogic is reused for both LOGIC and SUP; each Assign writes it just before it is
          // copied.
          Assign(ref bLogic, Tokens);
          I.Supervised = bLogic;
        }
        else if (Tokens[0] == "IX")
        {
          Assign(ref i, Tokens);
          I.InterlockingIndex = i;
        }
        else if (Tokens[0] == "EXTERNALTIMECHANNEL")
        {
          I.Trigger = _Doc.FindTimeChannel(Tokens[1]);
        }
        else if (Tokens[0] == "EXTERNALFAULT")
        {
          I.Trigger = _Doc.FindExternalFault(uint.Parse(Tokens[1]));
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "TECHNICALWARNING")
        {
          I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(Tokens[1]));
          if (I.Trigger != null)
            I.Trigger.Parent = I;
        }
        else if (Tokens[0] == "ACTIVATEDOUTPUT")
        {
          TriggerActivateOutput O = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
          if (Tokens[1] != "0")
            O.OutputEBLAddress = Tokens[1];
          O.Parent = I;
          I.Trigger = O;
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
    /// Reads the body of an INPUTS block after its START line. Each record is matched on its second
    /// token only and fills Inputs[i] in order. An array shorter than the number of records throws
    /// IndexOutOfRangeException, and a plain Input in the slot of a SUPINPUT record throws
    /// InvalidCastException.
    /// </summary>
    private void ReadInputs(System.IO.StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
    {
      string[] Tokens = NextLine(R);
      int i = 0;

      // Any line with fewer than two tokens, including an empty one, ends the block.
      while (Tokens.Length > 1 && !CheckEnd(Tokens, "INPUTS"))
      {
        if (Tokens[1] == "INPUT")
          ReadInput(R, Inputs[i++], fAddAlarmPoints);
        else if (Tokens[1] == "SUPINPUT")
          ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);

        Tokens = NextLine(R);
      }
    }
    #endregion
    #region Output
    /// <summary>
    /// Control expressions are stored in short-code form and expanded again on reading, so these
    /// two Parser calls must stay inverse to each other for expressions to round-trip.
    /// </summary>
    private string ToShortCodes(string ce)
    {
      return Parser.ToShortCodes(ce);
    }
    private string FromShortCodes(string ce)
    {
      return Parser.FromShortCodes(ce);
    }
    private void WriteOutput(RelayOutput R, string Indent)
    {
      WriteOutput(_SW, R, Indent);
    }
    private void WriteOutput(SupervisedVoltageOutput S, string Indent)
    {
      WriteOutput(_SW, S, Indent);
    }
    /// <summary>
    /// The signal period is written by name and looked up by name on reading; a null SignalPeriod
    /// makes this write throw NullReferenceException.
    /// </summary>
    private void WriteOutput(System.IO.StreamWriter W, RelayOutput R, string Indent)
    {
      W.WriteLine(Indent + "START RELAYOUTPUT");
      W.WriteLine(Indent + "\tNAME " + R.Name);
      W.WriteLine(Indent + "\tID " + R.Id);
      W.WriteLine(Indent + "\tLOGIC " + R.Activation);
      W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
      W.WriteLine(Indent + "\tTYPE " + R.Type);
      W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
      W.WriteLine(Indent + "\tIX " + R.InterlockingIndex);
      W.WriteLine(Indent + "END RELAYOUTPUT");
    }
    private void WriteOutput(System.IO.StreamWriter W, SupervisedVoltageOutput S, string Indent)
    {
      W.WriteLine(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
      W.WriteLine(Indent + "\tNAME " + S.Name);
      W.WriteLine(Indent + "\tID " + S.Id);
      W.WriteLine(Indent + "\tLOGIC " + S.Activation);
      W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
      W.WriteLine(Indent + "\tTYPE " + S.Type);
      W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
      W.WriteLine(Indent + "\tIX " + S.InterlockingIndex);
      W.WriteLine(Indent + "\tSUPERVISED " + S.Supervised);
      W.WriteLine(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
    }
    private void WriteOutputs(Output[] Outputs, string Indent)
    {
      WriteOutputs(_SW, Outputs, Indent);
    }
    /// <summary>
    /// Only relay outputs and supervised voltage outputs are written; any other Output subtype is
    /// skipped without a record, so it is absent when the document is read back.
    /// </summary>
    private void WriteOutputs(System.IO.StreamWriter W, Output[] Outputs, string Indent)
    {
      W.WriteLine(Indent + "START OUTPUTS");
      foreach (Output O in Outputs)
      {
        var R = O as RelayOutput;
        var SO = O as SupervisedVoltageOutput;
        if (R != null)
          WriteOutput(W, R, Indent + "\t");
        else if (SO != null)
          WriteOutput(W, SO, Indent + "\t");
      }
      W.WriteLine(Indent + "END OUTPUTS");
    }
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
    /// Follows the same reading scheme as the inputs: the START RELAYOUTPUT line is already
    /// consumed, IX defaults to 1023 and unknown keywords are skipped. Activation, Type and
    /// ControlExpression are passed by ref, so they are fields that Assign fills directly.
    /// </summary>
    private void ReadOutput(System.IO.StreamReader R, RelayOutput RO)
    {
      uint u = 0;
      int i = 0;
      string s = string.Empty;

      string[] Tokens = NextLine(R);

      RO.InterlockingIndex = 1023;
      while (Tokens.Length != 0 && !CheckEnd(Tokens, "RELAYOUTPUT"))
      {
        if (Tokens[0] == "ID")
        {
          Assign(ref u, Tokens);
          RO.Id = u;
        }
        else if (Tokens[0] == "NAME")
        {
          Assign(ref s, Tokens);
          RO.Name = s;
        }
        else if (Tokens[0] == "LOGIC")
        {
          Assign(ref RO.Activation, Tokens);
        }
        else if (Tokens[0] == "OUTPUTSIGNALPERIOD")
        {
          // Resolved by name against the signal periods already held by _Doc.
          RO.SignalPeriod = _Doc.FindOutputSignalPeriod(Tokens[1]);
        }
        else if (Tokens[0] == "TYPE")
        {
          Assign(ref RO.Type, Tokens);
        }
        else if (Tokens[0] == "CONTROLEXPRESSION")
        {
          // The raw short-code text is read into the field first and then replaced in place by its
          // expanded form, undoing the writer's ToShortCodes.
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
    /// Mirrors the relay reader with the extra SUPERVISED field, ending on END
    /// SUPERVISEDVOLTAGEOUTPUT.
    /// </summary>
    private void ReadOutput(System.IO.StreamReader R, SupervisedVoltageOutput SO)
    {
      uint u = 0;
      int i = 0;
      string s = string.Empty;

      string[] Tokens = NextLine(R);

      SO.InterlockingIndex = 1023;
      while (Tokens.Length != 0 && !CheckEnd(Tokens, "SUPERVISEDVOLTAGEOUTPUT"))
      {
        if (Tokens[0] == "ID")
        {
          Assign(ref u, Tokens);
          SO.Id = u;
        }
        else if (Tokens[0] == "NAME")
        {
          Assign(ref s, Tokens);
          SO.Name = s;
        }
        else if (Tokens[0] == "LOGIC")
        {
          Assign(ref SO.Activation, Tokens);
        }
        else if (Tokens[0] == "SUPERVISED")
        {
          Assign(ref SO.Supervised, Tokens);
        }
        else if (Tokens[0] == "OUTPUTSIGNALPERIOD")
        {
          SO.SignalPeriod = _Doc.FindOutputSignalPeriod(Tokens[1]);
        }
        else if (Tokens[0] == "TYPE")
        {
          Assign(ref SO.Type, Tokens);
        }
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

        Tokens = NextLine(R);
      }
    }
    /// <summary>
    /// Fills Outputs in record order. Elements are converted with as, so a slot whose object is not
    /// of the record's type becomes null, and the called reader then throws NullReferenceException
    /// at its first assignment.
    /// </summary>
    private void ReadOutputs(System.IO.StreamReader R, Output[] Outputs)
    {
      string[] Tokens = NextLine(R);
      int i = 0;

      while (Tokens.Length > 1 && !CheckEnd(Tokens, "OUTPUTS"))
      {
        if (Tokens[1] == "RELAYOUTPUT")
          ReadOutput(R, Outputs[i++] as RelayOutput);
        else if (Tokens[1] == "SUPERVISEDVOLTAGEOUTPUT")
          ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);

        Tokens = NextLine(R);
      }
    }
    #endregion
    #region AlarmPoints
    /// <summary>
    /// Writes one ALARMPOINT record through _SW. The three time channels go through WriteEBLObject
    /// with their keyword as prefix and are read back by AssignTimeChannel.
    /// </summary>
    private void WriteAlarmPoint(AlarmPoint AP, string Indent)
    {
      _SW.WriteLine(Indent + "START ALARMPOINT");
      _SW.WriteLine(Indent + "\tZONE " + AP.Zone);
      _SW.WriteLine(Indent + "\tADDRESS " + AP.Address);
      WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
      WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
      WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
      _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent);
      _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed);
      _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm);
      _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints);
      _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
      _SW.WriteLine(Indent + "END ALARMPOINT");
    }
    /// <summary>
    /// Alarm and pre-alarm lists hold identical ALARMPOINT records. Only the wrapper keyword
    /// differs, and that keyword decides whether the input readers create an AlarmPoint or a
    /// PreAlarmPoint.
    /// </summary>
    private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
    {
      _SW.WriteLine(Indent + "START ALARMPOINTS");

      foreach (AlarmPoint alarmPoint in AP)
        WriteAlarmPoint(alarmPoint, Indent + "\t");

      _SW.WriteLine(Indent + "END ALARMPOINTS");
    }
    private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
    {
      _SW.WriteLine(Indent + "START PREALARMPOINTS");

      foreach (AlarmPoint pAlarmPoint in AP)
        WriteAlarmPoint(pAlarmPoint, Indent + "\t");

      _SW.WriteLine(Indent + "END PREALARMPOINTS");
    }
    /// <summary>
    /// Reads one record after its START ALARMPOINT line, using the parameterless NextLine, until
    /// END ALARMPOINT, an empty token array or null.
    /// </summary>
    private void ReadAlarmPoint(AlarmPoint AP)
    {
      uint u = 0;
      string s = string.Empty;
      bool b = false;
      EBLObject tc = null;

      string[] Tokens = NextLine();
      while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "ALARMPOINT"))
      {
        if (Tokens[0] == "ZONE")
        {
          Assign(ref u, Tokens);
          AP.Zone = u;
        }
        else if (Tokens[0] == "ADDRESS")
        {
          Assign(ref u, Tokens);
          AP.Address = u;
        }
        else if (Tokens[0] == "ALERTANNUNCIATIONTIMECHANNEL")
        {
          // tc is reused for all three time channel keywords and is copied into the alarm point
          // right after each AssignTimeChannel call.
          AssignTimeChannel(ref tc, Tokens);
          AP.AlertAnnunciationTimeChannel = tc;
        }
        else if (Tokens[0] == "DISABLETIMECHANNEL")
        {
          AssignTimeChannel(ref tc, Tokens);
          AP.DisableTimeChannel = tc;
        }
        else if (Tokens[0] == "TWOUNITDEPENDENTTIMECHANNEL")
        {
          AssignTimeChannel(ref tc, Tokens);
          AP.TwoUnitDependentTimeChannel = tc;
        }
        else if (Tokens[0] == "DEPENDENT")
        {
          Assign(ref b, Tokens);
          AP.Dependent = b;
        }
        else if (Tokens[0] == "DELAYED")
        {
          Assign(ref b, Tokens);
          AP.Delayed = b;
        }
        else if (Tokens[0] == "QUIET")
        {
          Assign(ref b, Tokens);
          AP.QuietAlarm = b;
        }
        else if (Tokens[0] == "NUMBEROFALARMPOINTS")
        {
          // u also carries ZONE and ADDRESS; each Assign overwrites it before the copy.
          Assign(ref u, Tokens);
          AP.NumberOfAlarmPoints = u;
        }
        else if (Tokens[0] == "TEXT")
        {
          Assign(ref s, Tokens);
          AP.FreeText = s;
        }

        Tokens = NextLine();
      }
    }
    /// <summary>
    /// Fills APList in order and stops once it is full. With one element, the first NextLine gives
    /// START ALARMPOINT, the record is read, i becomes 1, the next NextLine consumes END
    /// ALARMPOINTS, and the i &lt; 1 test then ends the loop. With more records than elements, the
    /// loop ends after consuming the first surplus START line.
    /// </summary>
    private void ReadAlarmPoints(AlarmPoint[] APList)
    {
      int i = 0;
      string[] Tokens = NextLine();

      while (i < APList.Length && Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "ALARMPOINTS"))
      {
        // Lines other than START ALARMPOINT are skipped; a line whose only token is START makes
        // Tokens[1] throw.
        if (Tokens[0] == "START" && Tokens[1] == "ALARMPOINT")
          ReadAlarmPoint(APList[i++]);

        Tokens = NextLine();
      }
    }
    /// <summary>
    /// Same stopping rule as ReadAlarmPoints, but the list ends on END PREALARMPOINTS; the inner
    /// records still use the ALARMPOINT keyword, as WritePreAlarmPoints writes them.
    /// </summary>
    private void ReadPreAlarmPoints(AlarmPoint[] APList)
    {
      int i = 0;
      string[] Tokens = NextLine();

      while (i < APList.Length && Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "PREALARMPOINTS"))
      {
        if (Tokens[0] == "START" && Tokens[1] == "ALARMPOINT")
          ReadAlarmPoint(APList[i++]);

        Tokens = NextLine();
      }
    }
    #endregion
    #region ZoneLineAlarmPoints
    /// <summary>
    /// Writes the plain alarm point fields plus DEPENDENTZONE and MCP.
    /// </summary>
    private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
    {
      _SW.WriteLine(Indent + "START ZONELINEALARMPOINT");
      _SW.WriteLine(Indent + "\tZONE " + AP.Zone);
      _SW.WriteLine(Indent + "\tADDRESS " + AP.Address);
      WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
      WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
      WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
      _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent);
      _SW.WriteLine(Indent + "\tDEPENDENTZONE " + AP.DependentZone);
      _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed);
      _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm);
      // MCP is a boolean that is True only when AlarmSource is eAlarmSource.GBO, so every other
      // source is written as False and cannot be told apart in the text.
      _SW.WriteLine(Indent + "\tMCP " + (AP.AlarmSource == eAlarmSource.GBO));
      _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints);
      _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
      _SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
    }
    /// <summary>
    /// Wraps the records in START ZONELINEALARMPOINTS and END ZONELINEALARMPOINTS, the keyword that
    /// makes the input readers create a ZoneLineAlarmPoint trigger.
    /// </summary>
    private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
    {
      _SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");

      foreach (ZoneLineAlarmPoint zoneLineAlarmPoint in AP)
        WriteZoneLineAlarmPoint(zoneLineAlarmPoint, Indent + "\t");

      _SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
    }
    #endregion
  }
}
