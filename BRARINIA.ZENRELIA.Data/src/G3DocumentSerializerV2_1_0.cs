/*
 * Saves and loads a document as line-oriented text, where each section sits between a "START X"
 * line and an "END X" line and each field is one keyword followed by its value. Write methods emit
 * these lines through the shared writer _SW, indenting with tabs. Read methods pull lines through
 * NextLine, dispatch on the first token, and stop when CheckEnd matches the section's end marker
 * or the stream runs out. Finished objects go to _Doc through AddSerializing. Each reader expects
 * its caller to have already consumed the START line, and it consumes its own END line, so the
 * enclosing loop carries on after the block. The SW and SR properties must be set before the
 * matching calls, and _Doc and _System must be set before reading.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using System.Windows.Forms;
using Resources = BRARINIA.ZENRELIA.Resources;
using System.IO;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_1_0 : IDocumentSerializer
  {
    #region Privates
    /// <summary>
    /// Optional progress display; while it is null, NextLine skips all progress updates.
    /// </summary>
    private ProgressBar _OpenSaveProgressBar;
		/// <summary>
		/// Divisor for the progress percentage in NextLine; a value of zero skips the update, so no
		/// division by zero can occur.
		/// </summary>
		private readonly long _FileSize;
		/// <summary>
		/// Supplies the collections that the write methods walk, and receives every object the read
		/// methods build through AddSerializing; the time-channel and algorithm lookups also go
		/// through it.
		/// </summary>
		private IDocument _Doc;
    /// <summary>
    /// Passed as owner to each algorithm and output signal period that the readers create.
    /// </summary>
    private EBLSystem _System;
    private ControlUnit _CurrentControlUnit;
    /// <summary>
    /// Writer used by all write methods; WriteInput also has an overload that takes an explicit
    /// writer for its header lines.
    /// </summary>
    private StreamWriter _SW;
    private StreamReader _SR;
    #endregion

    #region Properties
    public ProgressBar OpenSaveProgressBar
    {
      get
      {
        return _OpenSaveProgressBar;
      }
      set
      {
        _OpenSaveProgressBar = value;
      }
    }

    public ControlUnit CurrentControlUnit
    {
      get { return _CurrentControlUnit; }
      set { _CurrentControlUnit = value; }
    }

    public string DocumentVersionString
    {
      get { return "G3 2.1.0"; }
    }

    /// <summary>
    /// Must be assigned before any write method runs, since those methods dereference _SW without a
    /// null check.
    /// </summary>
    public StreamWriter SW
    {
      get { return _SW; }
      set { _SW = value; }
    }

    /// <summary>
    /// Must be assigned before any read method runs; NextLine also uses its BaseStream position for
    /// progress.
    /// </summary>
    public StreamReader SR
    {
      get { return _SR; }
      set { _SR = value; }
    }
    #endregion

    #region Methods

    #region Generics
    //Diese Methode wird in den Read Methoden aufgerufen, da wir innerhalb des While-Schleife nur ReadLine aufrufen können.
    private string[] NextLine()
    {
      return NextLine(_SR);
    }

    /// <summary>
    /// Returns the trimmed line split into at most two parts, so a value can keep inner spaces:
    /// "\t\tNAME Main hall" becomes ["NAME", "Main hall"]. A blank line becomes [""], which has
    /// length 1, so the callers' Length &gt; 0 tests pass for it. Returns null at end of stream,
    /// which ends every read loop.
    /// </summary>
    private string[] NextLine(StreamReader R)
    {
      String Line = R.ReadLine();

      // StreamReader reads ahead in buffers, so the base stream position leads the consumed lines
      // and the bar moves in jumps. Integer maths example: position 2048 of a 8192-byte file gives
      // 204800 / 8192 = 25.
      if (_OpenSaveProgressBar != null && _FileSize != 0)
      {
        _OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
      }

      if (Line != null)
      {
        Line = Line.Trim();
        return Line.Split(new char[] { ' ', '\t' }, 2);
      }

      else
      {
        return null;
      }
    }

    /// <summary>
    /// Joins the two tokens without a space, so both "END SMOKE" and "ENDSMOKE" match "END" +
    /// "SMOKE". A line with extra words, such as "END SMOKE X", gives S[1] = "SMOKE X" and does not
    /// match. S must not be empty; NextLine never returns an empty array.
    /// </summary>
    private bool CheckEnd(String[] S, String EndString)
    {
      if (S.Length == 1)
      {
        return S[0] == "END" + EndString;
      }
      else
      {
        return S[0] + S[1] == "END" + EndString;
      }
    }

    /// <summary>
    /// Leaves Variable unchanged when the line has no value. A malformed number makes uint.Parse
    /// throw FormatException, and a value above uint.MaxValue throws OverflowException.
    /// </summary>
    private void Assign(ref uint Variable, string[] Values)
    {
      if (Values.Length > 1)
      {
        Variable = uint.Parse(Values[1]);
      }
    }

    private void Assign(ref int Variable, string[] Values)
    {
      if (Values.Length > 1)
      {
        Variable = int.Parse(Values[1]);
      }
    }

    private void Assign(ref bool Variable, string[] Values)
    {
      if (Values.Length > 1)
      {
        Variable = bool.Parse(Values[1]);
      }
    }

    /// <summary>
    /// Unlike the numeric overloads, a line without a value resets the string to empty instead of
    /// keeping the old value.
    /// </summary>
    private void Assign(ref string Variable, string[] Values)
    {
      if (Values.Length > 1)
      {
        Variable = Values[1];
      }

      else
      {
        Variable = string.Empty;
      }
    }

    /// <summary>
    /// Looks up the time channel by name in _Doc. A bare keyword maps to null, which is the form
    /// WriteEBLObject writes for a null object.
    /// </summary>
    private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
    {
      if (Values.Length > 1)
      {
        Variable = _Doc.FindTimeChannel(Values[1]);
      }

      else
      {
        Variable = null;
      }
    }

    /// <summary>
    /// Looks up the algorithm by name, narrowed by the given algorithm and loop unit type codes; a
    /// bare keyword yields null.
    /// </summary>
    private void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
    {
      if (Values.Length > 1)
      {
        Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
      }

      else
      {
        Variable = null;
      }
    }

    /// <summary>
    /// Name is concatenated without a separator, so the label must end in its own space. For a null
    /// object only the label is written; on reading, Trim drops the trailing space, the line splits
    /// into one token, and the assign helpers turn that into null.
    /// </summary>
    private void WriteEBLObject(string Name, EBLObject Variable)
    {
      if (Variable != null)
      {
        _SW.WriteLine(Name + Variable.Name);
      }

      else
      {
        _SW.WriteLine(Name);
      }
    }

    #endregion

    #region DocumentHistory

    private void WriteDocumentHistory()
    {

    }

    private void ReadDocumentHistory()
    {

    }
    #endregion

    #region Convention
    private void WriteConvention()
    {
      _SW.WriteLine("START CONVENTION");
      _SW.WriteLine("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
      _SW.WriteLine("END CONVENTION");
    }

    /// <summary>
    /// Expects "START CONVENTION" to be consumed already and exactly one CONVENTIONNUMBER line to
    /// follow. Line[1] throws IndexOutOfRangeException if that line has no value.
    /// </summary>
    private void ReadConvention()
    {
      string[] Line = NextLine();
      _Doc.ConventionId = int.Parse(Line[1]);
      // Consumes the END CONVENTION line without checking it, so the caller resumes on the next
      // section.
      Line = NextLine();
    }
    #endregion

    #region Algorithms
    /// <summary>
    /// Indentation is only cosmetic, because NextLine trims every line. The matching reader accepts
    /// the keys in any order.
    /// </summary>
    private void WriteSmokeAlgorithm(SmokeAlgorithm A)
    {
      _SW.WriteLine("\tSTART SMOKE");
      
      _SW.WriteLine("\t\tID " + A.Id.ToString());
      _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      _SW.WriteLine("\t\tNAME " + A.Name);
      _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
      _SW.WriteLine("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering.ToString());
      _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
      _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
      _SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
      _SW.WriteLine("\t\tSTEP " + A.Step.ToString());
      
      _SW.WriteLine("\tEND SMOKE");
    }

    private void WriteFixedAlgorithm(FixedAlgorithm A)
    {
      _SW.WriteLine("\tSTART FIXED");

      _SW.WriteLine("\t\tID " + A.Id.ToString());
      _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      _SW.WriteLine("\t\tNAME " + A.Name);
      _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
      _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
      _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
      _SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
      
      _SW.WriteLine("\tEND FIXED");
    }

    private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
    {
      _SW.WriteLine("\tSTART DIFFFIXED");

      _SW.WriteLine("\t\tID " + A.Id.ToString());
      _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      _SW.WriteLine("\t\tNAME " + A.Name);
      _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
      _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
      _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
      _SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
      _SW.WriteLine("\t\tDELAYTIME " + A.DelayTime.ToString());
      _SW.WriteLine("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown.ToString());
      _SW.WriteLine("\t\tSTEPDOWN " + A.StepDown.ToString());
      
      _SW.WriteLine("\tEND DIFFFIXED");
    }

    private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
    {
      _SW.WriteLine("\tSTART COMBINED");

      _SW.WriteLine("\t\tID " + A.Id.ToString());
      _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      _SW.WriteLine("\t\tNAME " + A.Name);
      _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
      _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
      _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
      _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
      _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
      
      _SW.WriteLine("\tEND COMBINED");
    }

    private void WriteClassicAlgorithm(ClassicAlgorithm A)
    {
      _SW.WriteLine("\tSTART CLASSIC");

      _SW.WriteLine("\t\tID " + A.Id.ToString());
      _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      _SW.WriteLine("\t\tNAME " + A.Name);
      _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
      _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
      _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
      _SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
      _SW.WriteLine("\t\tSAMPLEINTERVAL " + A.SampleInterval.ToString());
      
      _SW.WriteLine("\tEND CLASSIC");
    }

    /// <summary>
    /// Writes only ID, loop unit type and name; ReadAreaAlgorithm restores the algorithm type
    /// itself, because the block does not store it.
    /// </summary>
    private void WriteAreaAlgorithm(Algorithm A)
    {
      _SW.WriteLine("\tSTART AREA");

      _SW.WriteLine("\t\tID " + A.Id.ToString());
      _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      _SW.WriteLine("\t\tNAME " + A.Name);

      _SW.WriteLine("\tEND AREA");
    }

    private void WriteAlgorithms()
    {
      _SW.WriteLine("START ALGORITHMS");

      // The first cast that succeeds picks the block. If one of these classes ever derived from
      // another class checked earlier, its objects would be written under the earlier block.
      // Anything that matches none of them is written as AREA.
      foreach (var A in _Doc.Algorithms)
      {
        SmokeAlgorithm SA = A as SmokeAlgorithm;
        FixedAlgorithm FA = A as FixedAlgorithm;
        DiffFixedAlgorithm DFA = A as DiffFixedAlgorithm;
        CombinedDecisionAlgorithm CDA = A as CombinedDecisionAlgorithm;
        ClassicAlgorithm CA = A as ClassicAlgorithm;
        if (SA != null)
        {
          WriteSmokeAlgorithm(SA);
        }

        else if (FA != null)
        {
          WriteFixedAlgorithm(FA);
        }

        else if (DFA != null)
        {
          WriteDiffFixedAlgorithm(DFA);
        }

        else if (CDA != null)
        {
          WriteCombinedDecisionAlgorithm(CDA);
        }

        else if (CA != null)
        {
          WriteClassicAlgorithm(CA);
        }

        else
        {
          WriteAreaAlgorithm(A);
        }
      }

      _SW.WriteLine("END ALGORITHMS");
    }

    /// <summary>
    /// Fields missing from the block keep the values set by the constructor, and unknown keys are
    /// skipped. Reading stops at END SMOKE or at end of stream, so a truncated file returns a
    /// partly filled algorithm.
    /// </summary>
    private Algorithm ReadSmokeAlgorithm()
    {
      SmokeAlgorithm A = new SmokeAlgorithm(_System);

      for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "SMOKE"); Line = NextLine())
      {
        if (Line[0] == "ID")
        {
          // Numeric keys index Line[1] directly, so a key written without a value throws
          // IndexOutOfRangeException here.
          A.Id = uint.Parse(Line[1]);
        }

        else if (Line[0] == "NAME")
        {
          // NAME and ABBREVIATION accept a missing value and store an empty string, matching what
          // the writer produces for an empty name.
          A.Name = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "ABBREVIATION")
        {
          A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(Line[1]);
        }

        else if (Line[0] == "OFFSETSMOULDERING")
        {
          A.OffsetSmouldering = uint.Parse(Line[1]);
        }

        else if (Line[0] == "OFFSETPREWARNING")
        {
          A.OffsetPreWarning = uint.Parse(Line[1]);
        }

        else if (Line[0] == "OFFSETALARM")
        {
          A.OffsetAlarm = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELHEAVYSMOKE")
        {
          A.LevelHeavySmoke = uint.Parse(Line[1]);
        }

        else if (Line[0] == "STEP")
        {
          A.Step = uint.Parse(Line[1]);
        }
      }

      return A;
    }

    /// <summary>
    /// Reads fields until END FIXED, following the same rules as ReadSmokeAlgorithm.
    /// </summary>
    private Algorithm ReadFixedAlgorithm()
    {
      FixedAlgorithm A = new FixedAlgorithm(_System);

      for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "FIXED"); Line = NextLine())
      {
        if (Line[0] == "ID")
        {
          A.Id = uint.Parse(Line[1]);
        }

        else if (Line[0] == "NAME")
        {
          A.Name = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "ABBREVIATION")
        {
          A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELPREWARNING")
        {
          A.LevelPreWarning = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELALARM")
        {
          A.LevelAlarm = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELHEAVYHEAT")
        {
          A.LevelHeavyHeat = uint.Parse(Line[1]);
        }

      }

      return A;
    }

    /// <summary>
    /// DiffFixed blocks add DELAYTIME, DELTAVALUEFORSTEPDOWN and STEPDOWN to the fixed fields, and
    /// reading stops at END DIFFFIXED.
    /// </summary>
    private Algorithm ReadDiffFixedAlgorithm()
    {
      DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);

      for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "DIFFFIXED"); Line = NextLine())
      {
        if (Line[0] == "ID")
        {
          A.Id = uint.Parse(Line[1]);
        }

        else if (Line[0] == "NAME")
        {
          A.Name = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "ABBREVIATION")
        {
          A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELPREWARNING")
        {
          A.LevelPreWarning = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELALARM")
        {
          A.LevelAlarm = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELHEAVYHEAT")
        {
          A.LevelHeavyHeat = uint.Parse(Line[1]);
        }

        else if (Line[0] == "DELAYTIME")
        {
          A.DelayTime = uint.Parse(Line[1]);
        }

        else if (Line[0] == "DELTAVALUEFORSTEPDOWN")
        {
          A.DeltaValueForStepDown = uint.Parse(Line[1]);
        }

        else if (Line[0] == "STEPDOWN")
        {
          A.StepDown = uint.Parse(Line[1]);
        }
      }

      return A;
    }

    private Algorithm ReadCombinedDecisionAlgorithm()
    {
      CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);

      for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "COMBINED"); Line = NextLine())
      {
        if (Line[0] == "ID")
        {
          A.Id = uint.Parse(Line[1]);
        }

        else if (Line[0] == "NAME")
        {
          A.Name = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "ABBREVIATION")
        {
          A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(Line[1]);
        }

        else if (Line[0] == "OFFSETPREWARNING")
        {
          A.OffsetPreWarning = uint.Parse(Line[1]);
        }

        else if (Line[0] == "OFFSETALARM")
        {
          A.OffsetAlarm = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELPREWARNING")
        {
          A.LevelPreWarning = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELALARM")
        {
          A.LevelAlarm = uint.Parse(Line[1]);
        }
      }

      return A;
    }

    private Algorithm ReadClassicAlgorithm()
    {
      ClassicAlgorithm A = new ClassicAlgorithm(_System);

      for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "CLASSIC"); Line = NextLine())
      {
        if (Line[0] == "ID")
        {
          A.Id = uint.Parse(Line[1]);
        }

        else if (Line[0] == "NAME")
        {
          A.Name = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "ABBREVIATION")
        {
          A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(Line[1]);
        }

        else if (Line[0] == "OFFSETPREWARNING")
        {
          A.OffsetPreWarning = uint.Parse(Line[1]);
        }

        else if (Line[0] == "OFFSETALARM")
        {
          A.OffsetAlarm = uint.Parse(Line[1]);
        }

        else if (Line[0] == "LEVELHEAVYSMOKE")
        {
          A.LevelHeavySmoke = uint.Parse(Line[1]);
        }

        else if (Line[0] == "SAMPLEINTERVAL")
        {
          A.SampleInterval = uint.Parse(Line[1]);
        }
      }

      return A;
    }

    private Algorithm ReadAreaAlgorithm()
    {
      // The algorithm type code is fixed here, because the AREA block written by
      // WriteAreaAlgorithm carries no type field.
      Algorithm A = new Algorithm() { Parent = _System, AlgorithmType = 4 };

      for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "AREA"); Line = NextLine())
      {
        if (Line[0] == "ID")
        {
          A.Id = uint.Parse(Line[1]);
        }

        else if (Line[0] == "NAME")
        {
          A.Name = Line.Length > 1 ? Line[1] : string.Empty;
        }

        else if (Line[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(Line[1]);
        }
      }

      return A;
    }

    private void ReadAlgorithms()
    {
      // The loop itself consumes each START line before handing off, and each sub-reader consumes
      // its own END line. A START with an unknown tag is ignored, and its inner lines are then
      // skipped one at a time, because none of them matches END ALGORITHMS.
      for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "ALGORITHMS"); Line = NextLine())
      {
        if (Line[0] == "START" && Line.Length > 1)
        {
          if (Line[1] == "SMOKE")
          {
            _Doc.AddSerializing(this, ReadSmokeAlgorithm() as EBLObject);
          }

          else if (Line[1] == "FIXED")
          {
            _Doc.AddSerializing(this,ReadFixedAlgorithm() as EBLObject);
          }

          else if (Line[1] == "DIFFFIXED")
          {
            _Doc.AddSerializing(this, ReadDiffFixedAlgorithm() as EBLObject);
          }

          else if (Line[1] == "COMBINED")
          {
            _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm() as EBLObject);
          }

          else if (Line[1] == "CLASSIC")
          {
            _Doc.AddSerializing(this, ReadClassicAlgorithm() as EBLObject);
          }

          else if (Line[1] == "AREA")
          {
            _Doc.AddSerializing(this, ReadAreaAlgorithm() as EBLObject);
          }
        }
      }
    }
    #endregion

    #region OutputSignalPeriods

    private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
    {
      string[] Values = NextLine();
      uint ID = 0;
      string Name = string.Empty;

      while (Values != null && Values.Length > 0 && !CheckEnd(Values, "OUTPUTSIGNALPERIOD"))
      {
        if (Values[0] == "ID")
        {
          // ID and Name are passed through locals, because C# cannot pass a property by ref; the
          // fields of OSP below are passed by ref directly.
          Assign(ref ID, Values);
          OSP.Id = ID;

        }

        else if (Values[0] == "NAME")
        {
          Assign(ref Name, Values);
          OSP.Name = Name;
        }

        else if (Values[0] == "TYPE")
        {
          // Which Assign overload applies depends on the declared type of each OSP field. A key
          // with no value leaves that field as set by the constructor.
          Assign(ref OSP.Type, Values);
        }

        else if (Values[0] == "DELAYTIME")
        {
          Assign(ref OSP.DelayTime, Values);
        }

        else if (Values[0] == "PULSELENGTH")
        {
          Assign(ref OSP.PulseLength, Values);
        }

        else if (Values[0] == "PULSEOFF")
        {
          Assign(ref OSP.PulseOff, Values);
        }

        else if (Values[0] == "DEACTIVATION")
        {
          Assign(ref OSP.DeActivation, Values);
        }

        Values = NextLine();
      }
    }

    private void ReadOutputSignalPeriods()
    {
      string[] Line = NextLine();

      // Lines other than "START OUTPUTSIGNALPERIOD" are skipped. The Length check keeps Line[1]
      // from being read on a one-token line.
      while (Line != null && Line.Length > 0 && !CheckEnd(Line, "OUTPUTSIGNALPERIODS"))
      {
        if (Line.Length > 1 && Line[0] == "START" && Line[1] == "OUTPUTSIGNALPERIOD")
        {
          // Placeholder name and id; ReadOutputSignalPeriod overwrites them when the block
          // contains ID and NAME lines.
          OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
          ReadOutputSignalPeriod(OSP);
          _Doc.AddSerializing(this, OSP);
        }
        Line = NextLine();
      }
    }

    private void WriteOutputSignalPeriods()
    {
      _SW.WriteLine("START OUTPUTSIGNALPERIODS");

      // Writes the same seven keys that ReadOutputSignalPeriod recognises.
      foreach (OutputSignalPeriod OSP in _Doc.OutputSignalPeriods)
      {
        _SW.WriteLine("\tSTART OUTPUTSIGNALPERIOD");
        _SW.WriteLine("\t\tID " + OSP.Id.ToString());
        _SW.WriteLine("\t\tNAME " + OSP.Name);
        _SW.WriteLine("\t\tTYPE " + OSP.Type.ToString());
        _SW.WriteLine("\t\tDELAYTIME " + OSP.DelayTime.ToString());
        _SW.WriteLine("\t\tPULSELENGTH " + OSP.PulseLength.ToString());
        _SW.WriteLine("\t\tPULSEOFF " + OSP.PulseOff.ToString());
        _SW.WriteLine("\t\tDEACTIVATION " + OSP.DeActivation.ToString());
        _SW.WriteLine("\tEND OUTPUTSIGNALPERIOD");
      }

      _SW.WriteLine("END OUTPUTSIGNALPERIODS");
    }
    #endregion

    #region Texts
    private void WriteTextRecord(TextRecord R, string Indent)
    {
      _SW.WriteLine(Indent + "START TEXT");
      _SW.WriteLine(Indent + "\tZONE " + R.Zone.ToString());
      _SW.WriteLine(Indent + "\tADDRESS " + R.Address.ToString());
      // The text may contain spaces, because NextLine splits only at the first one. Leading and
      // trailing whitespace in the text is lost when it is read back. An empty text yields "TEXT
      // ", which reads back as empty.
      _SW.WriteLine(Indent + "\tTEXT " + R.Text);
      _SW.WriteLine(Indent + "END TEXT");
    }

    /// <summary>
    /// Collects the values into locals first and creates the record only once END TEXT is reached.
    /// A missing ZONE or ADDRESS stays 0 and a missing TEXT stays empty. The record comes from
    /// DB.Records.CreateNew, but it is added to the database by ReadTexts, not here.
    /// </summary>
    private TextRecord ReadTextRecord(TextDataBase DB)
    {
      uint Zone = 0;
      uint Address = 0;
      string Text = string.Empty;

      for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "TEXT"); Line = NextLine())
      {

        if (Line[0] == "ZONE")
        {
          Assign(ref Zone, Line);
        }

        else if (Line[0] == "ADDRESS")
        {
          Assign(ref Address, Line);
        }

        else if (Line[0] == "TEXT")
        {
          Assign(ref Text, Line);
        }
      }

      TextRecord R = (TextRecord)DB.Records.CreateNew(); 
      R.Zone = Zone;
      R.Address = Address;
      R.Text = Text;

      return R;
    }

    /// <summary>
    /// Records are indented one tab deeper than the TEXTS frame, so nested callers only pass their
    /// own indent.
    /// </summary>
    private void WriteTexts(TextDataBase DB, string Indent)
    {
      _SW.WriteLine(Indent + "START TEXTS");
      foreach (TextRecord TR in DB.Records)
      {
        WriteTextRecord(TR, "\t" + Indent);
      }
      _SW.WriteLine(Indent + "END TEXTS");
    }

    private void ReadTexts(TextDataBase DB)
    {
      // Every line that is not END TEXTS is taken as the opening of a record, without checking its
      // keyword; ReadTextRecord then reads up to the next END TEXT.
      for (string[] Line = NextLine(); Line != null && !CheckEnd(Line, "TEXTS"); Line = NextLine())
      {
        DB.AddSerializing(ReadTextRecord(DB));
      }
    }
    #endregion

    #region Inputs
    private void WriteInput(Input I, string Indent)
    {
      WriteInput(_SW, I, Indent);
    }

    /// <summary>
    /// The header fields are written in a fixed order: NAME, ID, LOGIC (the Activation value), TYPE
    /// (the Id of I.Type, which therefore must not be null) and IX.
    /// </summary>
    private void WriteInput(StreamWriter W, Input I, string Indent)
    {
      W.WriteLine(Indent + "START INPUT");
      W.WriteLine(Indent + "\tNAME " + I.Name);
      W.WriteLine(Indent + "\tID " + I.Id.ToString());
      W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
      W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
      W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());

      // ZoneLineAlarmPoint
      if (I.Trigger is ZoneLineAlarmPoint)
      {
        // Alarm-point triggers are written as a nested block, one tab deeper, using the list
        // writers with a one-element array. The 'is' tests run in order, so a trigger matching
        // several types is written by the first branch that matches.
        WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
      }

      // PreAlarmPoint
      else if (I.Trigger is PreAlarmPoint)
      {
        WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
      }

      // AlarmPoint
      else if (I.Trigger is AlarmPoint)
      {
        WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
      }

      else if (I.Trigger is ExternalFault)
      {
        // External faults and technical warnings are written by Id, while the external time
        // channel below is written by Name.
        W.WriteLine(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
      }

      else if (I.Trigger is TechnicalWarning)
      {
        W.WriteLine(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
      }

      else if (I.Trigger is ExternalTimeChannel)
      {
        W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
      }

      else if (I.Trigger is TriggerActivateOutput)
      {
        var T = (TriggerActivateOutput)I.Trigger;

        // 0 marks a trigger with no selected output; otherwise the output's EBLAddress is written.
        if (T.SelectedOutput == null)
        {
          W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
        }

        else
        {
          W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
        }
      }

      // A null trigger, or one of any other type, writes no trigger line, so the block holds only
      // the header fields.
      W.WriteLine(Indent + "END INPUT");
    }

    /// <summary>
    /// Same as WriteInput: delegates to the overload that takes an explicit writer, passing _SW.
    /// </summary>
    private void WriteSupervisedInput(SupervisedInput I, string Indent)
    {
      WriteSupervisedInput(_SW, I, Indent);
    }
    #endregion

    #endregion
  }
}
