/*
 * Writes a document to a line-oriented text format and reads it back. Each section sits between a
 * "START X" line and an "END X" line, and each inner line is a keyword, then a value after the
 * first space or tab. Writers go through WL and W, which copy every piece of text into
 * Globals.AllWrite when it is set. Readers go through NextLine and RL, which copy into
 * Globals.AllRead and advance the progress bar. _SW, _SR, _Doc and _System must be set first. Each
 * reader starts after its section's START line has been consumed and reads through the matching
 * END line.
 */
#region REFERENCES

#region NAMESPACES

using System;
using BRARINIA.ZENRELIA.Data.Units;

using System.IO;
using System.Windows.Forms;

#endregion NAMESPACES

#endregion REFERENCES

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
  {
    #region FIELDS

    /// <summary>
    /// Divisor for the progress percentage in NextLine; while it is zero the progress bar is left
    /// alone, so no division by zero occurs.
    /// </summary>
    private readonly long _FileSize;
    /// <summary>
    /// Writers read sections from this document; readers clear or add to it and resolve names
    /// through it.
    /// </summary>
    private IDocument _Doc;
    /// <summary>
    /// Passed as the parent of every algorithm and output signal period built while reading.
    /// </summary>
    private EBLSystem _System;

    private ControlUnit _CurrentControlUnit;
    /// <summary>
    /// Optional; when null, NextLine skips the progress update.
    /// </summary>
    public ProgressBar OpenSaveProgressBar { get; set; }
    public ControlUnit CurrentControlUnit { get => _CurrentControlUnit; set => _CurrentControlUnit = value; }
    public string DocumentVersionString { get => "G3 3.4.0"; }
    /// <summary>
    /// Must be set before any write helper runs, just as _SR must be set before any read helper.
    /// </summary>
    private StreamWriter _SW;
    public StreamWriter SW { get => _SW; set => _SW = value; }
    private StreamReader _SR;
    public StreamReader SR { get => _SR; set => _SR = value; }

    #endregion FIELDS

    #region PROTECTED

    #region METHODS

    /// <summary>
    /// Converts s with ToString once for each target, so both get the same text; a null s throws
    /// before anything is written.
    /// </summary>
    private void WL(object s)
    {

      if (Globals.AllWrite != null)
      {
        Globals.AllWrite.AppendLine(s.ToString());
      }

      _SW.WriteLine(s.ToString());
    }

    /// <summary>
    /// Writes without a line break, so callers finish the line themselves.
    /// </summary>
    private void W(string s)
    {
      if (Globals.AllWrite != null)
      {
        Globals.AllWrite.Append(s.ToString());
      }
      _SW.Write(s);
    }
    private void W(char s)
    {
      if (Globals.AllWrite != null)
      {
        Globals.AllWrite.Append(s);
      }
      _SW.Write(s);
    }
    private void WL()
    {
      if (Globals.AllWrite != null)
      {
        Globals.AllWrite.AppendLine("");
      }

      _SW.WriteLine();
    }
    /// <summary>
    /// Formats once for each target; for example ("\t{0}", 5) gives a tab followed by "5" in both.
    /// </summary>
    private void WL(string format, object s)
    {
      if (Globals.AllWrite != null)
      {
        Globals.AllWrite.AppendLine(string.Format(format, s));
      }
      _SW.WriteLine(string.Format(format, s));
    }

    /// <summary>
    /// Returns null at end of stream; the copy in Globals.AllRead then receives just a line break.
    /// </summary>
    private string RL()
    {
      string tmp = _SR.ReadLine();
      if (Globals.AllRead != null)
      {
        Globals.AllRead.AppendLine(tmp);
      }
      return tmp;
    }

    private string[] NextLine()
    {
      return NextLine(_SR);
    }

    /// <summary>
    /// Reads the line through RL, trims it and splits it at the first space or tab into at most two
    /// parts: "\t\tNAME Main hall" becomes ["NAME", "Main hall"]. A blank line becomes [""], with
    /// length 1, so it does not stop the Length != 0 loop tests. The percentage uses the base
    /// stream position, which counts buffered bytes and can run ahead of the line just read; at
    /// 5000 of 20000 bytes the bar shows 25.
    /// </summary>
    private string[] NextLine(StreamReader R)
    {
      string l;
      l = RL();
      if ((OpenSaveProgressBar != null) && (_FileSize != 0))
        OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
      if (l != null)
      {
        l = l.Trim();
        return l.Split(new char[] { ' ', '\t' }, 2);
      }
      else
        return null;
    }

    /// <summary>
    /// Joins the two parts with no separator, so both "END SMOKE" and "ENDSMOKE" match "SMOKE".
    /// "END SMOKE x" does not match, because its second part is "SMOKE x". An empty array or null S
    /// throws.
    /// </summary>
    private bool CheckEnd(string[] S, string EndString)
    {
      if (S.Length == 1)
        return S[0] == "END" + EndString;
      else
        return S[0] + S[1] == "END" + EndString;
    }

    /// <summary>
    /// These overloads leave the variable unchanged when the line has no value part; the string
    /// overload sets it to empty instead. Text that does not parse throws FormatException.
    /// </summary>
    private void Assign(ref uint Variable, string[] Values)
    {
      if (Values.Length > 1)
        Variable = uint.Parse(Values[1]);
    }

    private void Assign(ref int Variable, string[] Values)
    {
      if (Values.Length > 1)
        Variable = int.Parse(Values[1]);
    }

    private void Assign(ref bool Variable, string[] Values)
    {
      if (Values.Length > 1)
        Variable = bool.Parse(Values[1]);
    }

    private void Assign(ref string Variable, string[] Values)
    {

      if (Values.Length > 1)
        Variable = Values[1];
      else
        Variable = string.Empty;
    }

    private void Assign(ref float Variable, string[] Values)
    {
      if (Values.Length > 1)
        Variable = float.Parse(Values[1]);
    }

    /// <summary>
    /// Resolves the value as a time channel name through the document; a keyword without a value
    /// clears the variable to null.
    /// </summary>
    private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
    {
      if (Values.Length > 1)
        Variable = _Doc.FindTimeChannel(Values[1]);
      else
        Variable = null;
    }

    /// <summary>
    /// Same as AssignTimeChannel, but the lookup also takes the two type codes.
    /// </summary>
    private void AssignAlgorithm(ref Algorithm Variable, string[] Values,
                                 uint AlgorithmType, uint LoopUnitType)
    {
      if (Values.Length > 1)
        Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
      else
        Variable = null;
    }

    /// <summary>
    /// Name is joined directly to the object's name, so it must carry its own trailing separator. A
    /// null object writes the keyword alone, which the Assign helpers read back as null or empty.
    /// </summary>
    private void WriteEBLObject(string Name, EBLObject Variable)
    {
      if (Variable != null)
        WL(Name + Variable.Name);
      else
        WL(Name);
    }

    /// <summary>
    /// S[1] holds the date and the time together, because NextLine splits only at the first space.
    /// The four formats are tried in order: colon with seconds, dot with seconds, colon without
    /// seconds, dot without seconds. A value like "yyyy-MM-dd HH.mm" fails the first three and
    /// matches the fourth. When none match, or S has no second part, the result is
    /// DateTime.MinValue. The null provider means the current culture is used.
    /// </summary>
    private DateTime ParseDownloadedTime(string[] S)
    {
      try
      {
        return DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm:ss", null);
      }

      catch
      {
        try
        {
          return DateTime.ParseExact(S[1], "yyyy-MM-dd HH.mm.ss", null);
        }
        catch
        {
          // The old date time format
          try
          {
            return DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm", null);
          }
          catch
          {
            try
            {
              // The old date time format
              return DateTime.ParseExact(S[1], "yyyy-MM-dd HH.mm", null);
            }
            catch
            {
              return DateTime.MinValue;
            }
          }
        }
      }
    }

    private void WriteDocumentHistory()
    {

    }

    private void ReadDocumentHistory()
    {
    }

    /// <summary>
    /// Three fixed lines; ReadConvention depends on this exact layout.
    /// </summary>
    private void WriteConvention()
    {
      WL("START CONVENTION");
      WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
      WL("END CONVENTION");
    }

    /// <summary>
    /// Takes the second part of the next line as the number without checking its keyword. It then
    /// consumes the END CONVENTION line without checking it, so the block must be exactly the three
    /// lines WriteConvention writes.
    /// </summary>
    private void ReadConvention()
    {
      string[] Variable = NextLine();
      _Doc.ConventionId = int.Parse(Variable[1]);
      Variable = NextLine();
    }

    /// <summary>
    /// Zone lines have no keyword: the zone number comes first, then the name.
    /// </summary>
    private void WriteZones()
    {
      WL("START ZONES");
      foreach (AlarmZone AlarmZone in _Doc.Zones)
      {
        WL(string.Format("\t{0} {1}", AlarmZone.Zone, AlarmZone.Name));
      }
      WL("END ZONES");
    }

    /// <summary>
    /// Clears the zones first, so reading replaces them rather than merging. "\t3 Ground floor
    /// east" gives zone 3 named "Ground floor east"; a line with only a number gets an empty name.
    /// Each zone starts with an alarm point count of 0.
    /// </summary>
    private void ReadZones()
    {
      _Doc.Zones.Clear();
      string[] Line = NextLine();
      while (!IsEnd(Line, "ZONES"))
      {
        AlarmZone AlarmZone = new AlarmZone()
        {
          Zone = uint.Parse(Line[0]),
          Name = Line.Length > 1 ? Line[1] : string.Empty,
          AlarmPointCount = 0
        };
        _Doc.Zones.AddAlarmZone(AlarmZone);
        Line = NextLine();
      }
    }

    /// <summary>
    /// The algorithm writers put one keyword per line inside the block. An empty Name writes "NAME
    /// ", which trims to the one part "NAME", and the reader turns that back into an empty string.
    /// </summary>
    private void WriteSmokeAlgorithm(SmokeAlgorithm A)
    {
      WL("\tSTART SMOKE");
      WL("\t\tID " + A.Id.ToString());
      WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      WL("\t\tNAME " + A.Name);
      WL("\t\tABBREVIATION " + A.Abbreviation);
      WL("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering.ToString());
      WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
      WL("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
      WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
      WL("\t\tSTEP " + A.Step.ToString());
      WL("\tEND SMOKE");
    }

    private void WriteFixedAlgorithm(FixedAlgorithm A)
    {
      WL("\tSTART FIXED");
      WL("\t\tID " + A.Id.ToString());
      WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      WL("\t\tNAME " + A.Name);
      WL("\t\tABBREVIATION " + A.Abbreviation);
      WL("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
      WL("\t\tLEVELALARM " + A.LevelAlarm.ToString());
      WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
      WL("\tEND FIXED");
    }

    private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
    {
      WL("\tSTART DIFFFIXED");
      WL("\t\tID " + A.Id.ToString());
      WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      WL("\t\tNAME " + A.Name);
      WL("\t\tABBREVIATION " + A.Abbreviation);
      WL("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
      WL("\t\tLEVELALARM " + A.LevelAlarm.ToString());
      WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
      WL("\t\tDELAYTIME " + A.DelayTime.ToString());
      WL("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown.ToString());
      WL("\t\tSTEPDOWN " + A.StepDown.ToString());
      WL("\tEND DIFFFIXED");
    }

    private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
    {
      WL("\tSTART COMBINED");
      WL("\t\tID " + A.Id.ToString());
      WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      WL("\t\tNAME " + A.Name);
      WL("\t\tABBREVIATION " + A.Abbreviation);
      WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
      WL("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
      WL("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
      WL("\t\tLEVELALARM " + A.LevelAlarm.ToString());
      WL("\tEND COMBINED");
    }

    private void WriteClassicAlgorithm(ClassicAlgorithm A)
    {
      WL("\tSTART CLASSIC");
      WL("\t\tID " + A.Id.ToString());
      WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      WL("\t\tNAME " + A.Name);
      WL("\t\tABBREVIATION " + A.Abbreviation);
      WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
      WL("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
      WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
      WL("\t\tSAMPLEINTERVAL " + A.SampleInterval.ToString());
      WL("\tEND CLASSIC");
    }

    /// <summary>
    /// Fallback for any algorithm that is none of the five subtypes, so only ID, loop unit type and
    /// name are saved.
    /// </summary>
    private void WriteAreaAlgorithm(Algorithm A)
    {
      WL("\tSTART AREA");
      WL("\t\tID " + A.Id.ToString());
      WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
      WL("\t\tNAME " + A.Name);
      WL("\tEND AREA");
    }

    /// <summary>
    /// The type checks run in a fixed order and the first match wins; anything that matches none of
    /// them is written as an AREA block.
    /// </summary>
    private void WriteAlgorithms()
    {
      WL("START ALGORITHMS");
      foreach (Algorithm A in _Doc.Algorithms)
      {
        SmokeAlgorithm Smoke = A as SmokeAlgorithm;
        FixedAlgorithm Fixed = A as FixedAlgorithm;
        DiffFixedAlgorithm DiffF = A as DiffFixedAlgorithm;
        CombinedDecisionAlgorithm Comb = A as CombinedDecisionAlgorithm;
        ClassicAlgorithm Class = A as ClassicAlgorithm;

        if (Smoke != null)
        {
          WriteSmokeAlgorithm(Smoke);
        }
        else if (Fixed != null)
        {
          WriteFixedAlgorithm(Fixed);
        }
        else if (DiffF != null)
        {
          WriteDiffFixedAlgorithm(DiffF);
        }
        else if (Comb != null)
        {
          WriteCombinedDecisionAlgorithm(Comb);
        }
        else if (Class != null)
        {
          WriteClassicAlgorithm(Class);
        }
        else
        {
          WriteAreaAlgorithm(A);
        }
      }

      WL("END ALGORITHMS");
    }

    /// <summary>
    /// The loop stops at END SMOKE or at end of stream, and unknown keywords are skipped. Numeric
    /// keywords index L[1] directly, so a bare "ID" throws IndexOutOfRangeException, while NAME and
    /// ABBREVIATION fall back to empty. Fields with no line keep the values the constructor gives
    /// them.
    /// </summary>
    private Algorithm ReadSmokeAlgorithm()
    {
      SmokeAlgorithm A = new SmokeAlgorithm(_System);

      string[] L = NextLine();
      while (L != null && L.Length != 0 && !CheckEnd(L, "SMOKE"))
      {
        if (L[0] == "ID")
        {
          A.Id = uint.Parse(L[1]);
        }
        else if (L[0] == "NAME")
        {
          A.Name = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "ABBREVIATION")
        {
          A.Abbreviation = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(L[1]);
        }
        else if (L[0] == "OFFSETSMOULDERING")
        {
          A.OffsetSmouldering = uint.Parse(L[1]);
        }
        else if (L[0] == "OFFSETPREWARNING")
        {
          A.OffsetPreWarning = uint.Parse(L[1]);
        }
        else if (L[0] == "OFFSETALARM")
        {
          A.OffsetAlarm = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELHEAVYSMOKE")
        {
          A.LevelHeavySmoke = uint.Parse(L[1]);
        }
        else if (L[0] == "STEP")
        {
          A.Step = uint.Parse(L[1]);
        }
        L = NextLine();
      }

      return A;
    }

    /// <summary>
    /// Same pattern as ReadSmokeAlgorithm, reading the three heat levels up to END FIXED.
    /// </summary>
    private Algorithm ReadFixedAlgorithm()
    {
      FixedAlgorithm A = new FixedAlgorithm(_System);

      string[] L = NextLine();
      while (L != null && L.Length != 0 && !CheckEnd(L, "FIXED"))
      {
        if (L[0] == "ID")
        {
          A.Id = uint.Parse(L[1]);
        }
        else if (L[0] == "NAME")
        {
          A.Name = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "ABBREVIATION")
        {
          A.Abbreviation = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELPREWARNING")
        {
          A.LevelPreWarning = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELALARM")
        {
          A.LevelAlarm = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELHEAVYHEAT")
        {
          A.LevelHeavyHeat = uint.Parse(L[1]);
        }
        L = NextLine();
      }

      return A;
    }

    /// <summary>
    /// Like ReadFixedAlgorithm, plus the delay and step-down fields, and ends at END DIFFFIXED.
    /// </summary>
    private Algorithm ReadDiffFixedAlgorithm()
    {
      DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);

      string[] L = NextLine();
      while (L != null && L.Length != 0 && !CheckEnd(L, "DIFFFIXED"))
      {
        if (L[0] == "ID")
        {
          A.Id = uint.Parse(L[1]);
        }
        else if (L[0] == "NAME")
        {
          A.Name = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "ABBREVIATION")
        {
          A.Abbreviation = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELPREWARNING")
        {
          A.LevelPreWarning = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELALARM")
        {
          A.LevelAlarm = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELHEAVYHEAT")
        {
          A.LevelHeavyHeat = uint.Parse(L[1]);
        }
        else if (L[0] == "DELAYTIME")
        {
          A.DelayTime = uint.Parse(L[1]);
        }
        else if (L[0] == "DELTAVALUEFORSTEPDOWN")
        {
          A.DeltaValueForStepDown = uint.Parse(L[1]);
        }
        else if (L[0] == "STEPDOWN")
        {
          A.StepDown = uint.Parse(L[1]);
        }
        L = NextLine();
      }
      return A;
    }

    /// <summary>
    /// Reads the two offsets and two levels up to END COMBINED, using the same keyword dispatch.
    /// </summary>
    private Algorithm ReadCombinedDecisionAlgorithm()
    {
      CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);

      string[] L = NextLine();
      while (L != null && L.Length != 0 && !CheckEnd(L, "COMBINED"))
      {
        if (L[0] == "ID")
        {
          A.Id = uint.Parse(L[1]);
        }
        else if (L[0] == "NAME")
        {
          A.Name = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "ABBREVIATION")
        {
          A.Abbreviation = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(L[1]);
        }
        else if (L[0] == "OFFSETPREWARNING")
        {
          A.OffsetPreWarning = uint.Parse(L[1]);
        }
        else if (L[0] == "OFFSETALARM")
        {
          A.OffsetAlarm = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELPREWARNING")
        {
          A.LevelPreWarning = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELALARM")
        {
          A.LevelAlarm = uint.Parse(L[1]);
        }
        L = NextLine();
      }

      return A;
    }

    /// <summary>
    /// Reads offsets, heavy smoke level and sample interval up to END CLASSIC.
    /// </summary>
    private Algorithm ReadClassicAlgorithm()
    {
      ClassicAlgorithm A = new ClassicAlgorithm(_System);

      string[] L = NextLine();
      while (L != null && L.Length != 0 && !CheckEnd(L, "CLASSIC"))
      {
        if (L[0] == "ID")
        {
          A.Id = uint.Parse(L[1]);
        }
        else if (L[0] == "NAME")
        {
          A.Name = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "ABBREVIATION")
        {
          A.Abbreviation = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(L[1]);
        }
        else if (L[0] == "OFFSETPREWARNING")
        {
          A.OffsetPreWarning = uint.Parse(L[1]);
        }
        else if (L[0] == "OFFSETALARM")
        {
          A.OffsetAlarm = uint.Parse(L[1]);
        }
        else if (L[0] == "LEVELHEAVYSMOKE")
        {
          A.LevelHeavySmoke = uint.Parse(L[1]);
        }
        else if (L[0] == "SAMPLEINTERVAL")
        {
          A.SampleInterval = uint.Parse(L[1]);
        }
        L = NextLine();
      }

      return A;
    }

    /// <summary>
    /// Builds a plain Algorithm with AlgorithmType 4 and the parent set in the initializer, because
    /// no subclass is used for AREA blocks.
    /// </summary>
    private Algorithm ReadAreaAlgorithm()
    {
      Algorithm A = new Algorithm()
      {
        Parent = _System,
        AlgorithmType = 4
      };

      string[] L = NextLine();
      while (L != null && L.Length != 0 && !CheckEnd(L, "AREA"))
      {
        if (L[0] == "ID")
        {
          A.Id = uint.Parse(L[1]);
        }
        else if (L[0] == "NAME")
        {
          A.Name = L.Length > 1 ? L[1] : string.Empty;
        }
        else if (L[0] == "LOOPUNITTYPE")
        {
          A.LoopUnitType = uint.Parse(L[1]);
        }
        L = NextLine();
      }

      return A;
    }

    /// <summary>
    /// Chooses a reader from the second part of each "START X" line and hands each result to the
    /// document with this serializer. A START line of an unknown kind is skipped. Its inner lines,
    /// including its END line, are then seen at this level and ignored, since none of them reads
    /// "END ALGORITHMS".
    /// </summary>
    private void ReadAlgorithms()
    {
      string[] L = NextLine();
      while (L != null && L.Length != 0 && !CheckEnd(L, "ALGORITHMS"))
      {
        if ((L[0] == "START") && (L.Length > 1))
        {
          if (L[1] == "SMOKE")
          {
            _Doc.AddSerializing(this, ReadSmokeAlgorithm());
          }
          else if (L[1] == "FIXED")
          {
            _Doc.AddSerializing(this, ReadFixedAlgorithm());
          }
          else if (L[1] == "DIFFFIXED")
          {
            _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
          }
          else if (L[1] == "COMBINED")
          {
            _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
          }
          else if (L[1] == "CLASSIC")
          {
            _Doc.AddSerializing(this, ReadClassicAlgorithm());
          }
          else if (L[1] == "AREA")
          {
            _Doc.AddSerializing(this, ReadAreaAlgorithm());
          }
        }
        L = NextLine();
      }
    }

    /// <summary>
    /// ID and NAME pass through locals because Assign needs ref variables, while TYPE, DELAYTIME
    /// and the rest are passed straight by ref. ULngVar keeps its last value, so a bare "ID" line
    /// sets Id to 0 if it comes first, or to the previously parsed number otherwise.
    /// </summary>
    private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
    {
      string[] L = NextLine();
      uint ULngVar = 0;
      string SVar = string.Empty;
      while ((L != null) && (L.Length != 0) && !CheckEnd(L, "OUTPUTSIGNALPERIOD"))
      {
        if (L[0] == "ID")
        {
          Assign(ref ULngVar, L);
          OSP.Id = ULngVar;
        }
        else if (L[0] == "NAME")
        {
          Assign(ref SVar, L);
          OSP.Name = SVar;
        }
        else if (L[0] == "TYPE")
        {
          Assign(ref OSP.Type, L);
        }
        else if (L[0] == "DELAYTIME")
        {
          Assign(ref OSP.DelayTime, L);
        }
        else if (L[0] == "PULSELENGTH")
        {
          Assign(ref OSP.PulseLength, L);
        }
        else if (L[0] == "PULSEOFF")
        {
          Assign(ref OSP.PulseOff, L);
        }
        else if (L[0] == "DEACTIVATION")
        {
          Assign(ref OSP.DeActivation, L);
        }
        L = NextLine();
      }
    }

    /// <summary>
    /// Each "START OUTPUTSIGNALPERIOD" line starts a new period with an empty name, id 0 and
    /// _System, which is filled in and then added. Other lines at this level are ignored.
    /// </summary>
    private void ReadOutputSignalPeriods()
    {
      string[] L = NextLine();
      while ((L != null) && (L.Length != 0) && (!CheckEnd(L, "OUTPUTSIGNALPERIODS")))
      {
        if ((L.Length > 1) && (L[0] == "START") && (L[1] == "OUTPUTSIGNALPERIOD"))
        {
          OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
          ReadOutputSignalPeriod(OSP);
          _Doc.AddSerializing(this, OSP);
        }
        L = NextLine();
      }
    }

    /// <summary>
    /// The keyword set matches what ReadOutputSignalPeriod dispatches on; the order of the lines is
    /// free because the reader matches by keyword.
    /// </summary>
    private void WriteOutputSignalPeriods()
    {
      WL("START OUTPUTSIGNALPERIODS");
      foreach (OutputSignalPeriod OSP in _Doc.OutputSignalPeriods)
      {
        WL("\tSTART OUTPUTSIGNALPERIOD");
        WL("\t\tID " + OSP.Id.ToString());
        WL("\t\tNAME " + OSP.Name);
        WL("\t\tTYPE " + OSP.Type.ToString());
        WL("\t\tDELAYTIME " + OSP.DelayTime.ToString());
        WL("\t\tPULSELENGTH " + OSP.PulseLength.ToString());
        WL("\t\tPULSEOFF " + OSP.PulseOff.ToString());
        WL("\t\tDEACTIVATION " + OSP.DeActivation.ToString());
        WL("\tEND OUTPUTSIGNALPERIOD");
      }
      WL("END OUTPUTSIGNALPERIODS");
    }
    #endregion METHODS

    #endregion PROTECTED

    #region LANGUAGE

    /// <summary>
    /// Indent prefixes the START and END lines, and the field lines get one extra tab.
    /// </summary>
    private void WriteTextRecord(TextRecord R, string Indent)
    {
      WL(Indent + "START TEXT");
      WL(Indent + "\tZONE " + R.Zone.ToString());
      WL(Indent + "\tADDRESS " + R.Address.ToString());
      WL(Indent + "\tTEXT " + R.Text);
      WL(Indent + "END TEXT");
    }

    /// <summary>
    /// Zone and address default to 0 and the text to empty when their lines are missing. The record
    /// is created from the database only after its END TEXT line. This loop has no null test, so
    /// the stream must contain END TEXT.
    /// </summary>
    private TextRecord ReadTextRecord(TextDataBase DB)
    {
      uint Zone = 0;
      uint Address = 0;
      string Text = "";
      string[] L = NextLine();
      while (L.Length != 0 && !CheckEnd(L, "TEXT"))
      {
        if (L[0] == "ZONE")
        {
          Assign(ref Zone, L);
        }
        else if (L[0] == "ADDRESS")
        {
          Assign(ref Address, L);
        }
        else if (L[0] == "TEXT")
        {
          Assign(ref Text, L);
        }
        L = NextLine();
      }

      TextRecord R = (TextRecord)DB.Records.CreateNew();
      R.Zone = Zone;
      R.Address = Address;
      R.Text = Text;

      return R;
    }

    /// <summary>
    /// Each record is written one tab deeper than the TEXTS block lines.
    /// </summary>
    private void WriteTexts(TextDataBase DB, string Indent)
    {
      WL(Indent + "START TEXTS");
      foreach (TextRecord TextRecord in DB.Records)
      {
        WriteTextRecord(TextRecord, "\t" + Indent);
      }
      WL(Indent + "END TEXTS");
    }

    /// <summary>
    /// Writes only records whose system counterpart at the same zone and address has different
    /// text. For example, "Entrance" against a system text "Lobby" is written, while "Lobby"
    /// against "Lobby" is not. Records with no system counterpart are not written.
    /// </summary>
    private void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
    {
      WL(Indent + "START TEXTS");
      foreach (TextRecord r in DB.Records)
      {
        TextRecord R2 = SystemDB.Find(r.Zone, r.Address);
        if ((R2 != null) && (r.Text != R2.Text))
        {
          WriteTextRecord(r, "\t" + Indent);
        }
      }
      WL(Indent + "END TEXTS");
    }

    /// <summary>
    /// Every line before END TEXTS is taken as the opening line of a record, without checking that
    /// it reads "START TEXT". ReadTextRecord then reads that record's fields.
    /// </summary>
    private void ReadTexts(TextDataBase DB)
    {
      string[] L = NextLine();
      while (!CheckEnd(L, "TEXTS"))
      {
        DB.AddSerializing(ReadTextRecord(DB));
        L = NextLine();
      }
    }

    /// <summary>
    /// After reading the written records, adds an empty-text record for each system zone and
    /// address still missing. The database then holds an entry for every system entry. Entries that
    /// matched the system text when written come back with empty text.
    /// </summary>
    private void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
    {
      string[] L = NextLine();
      while (!CheckEnd(L, "TEXTS"))
      {
        DB.AddSerializing(ReadTextRecord(DB));
        L = NextLine();
      }
      foreach (TextRecord r in SystemDB.Records)
      {
        if (DB.Find(r.Zone, r.Address) == null)
        {
          TextRecord R = new TextRecord(r.Zone, r.Address, string.Empty);
          DB.AddSerializing(R);
        }
      }
    }
    #endregion LANGUAGE
  }
}
