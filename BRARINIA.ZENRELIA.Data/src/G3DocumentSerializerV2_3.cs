/*
 * Reads and writes a document as line-oriented text in which each section opens with a "START
 * name" line, holds tab-indented "KEYWORD value" lines and closes with "END name". Writers send
 * sections from the document's collections through _SW. Readers pull lines through NextLine, which
 * trims each line and splits it into a keyword and the rest of the line, and they stop at the
 * matching END line via CheckEnd. A section reader expects its caller to have consumed the START
 * line, and it consumes its own END line, so the enclosing loop resumes at the next section.
 * Objects that are read are attached to the document through AddSerializing, and names that refer
 * to other objects are looked up in what the document already holds.
 */
using System.IO;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data;

public partial class G3DocumentSerializerV2_3 : IDocumentSerializer
{
    // Fields
    private ProgressBar _OpenSaveProgressBar;

    /// <summary>
    /// Total stream length, used as the divisor for progress percentages; when it is zero NextLine
    /// leaves the progress bar untouched and avoids a division by zero.
    /// </summary>
    private readonly long _FileSize;

    /// <summary>
    /// Document the writers read from and the readers fill; lookups by name for time channels and
    /// algorithms also go through it.
    /// </summary>
    private IDocument _Doc;

    /// <summary>
    /// Parent given to every algorithm and output signal period created while reading.
    /// </summary>
    private EBLSystem _System;

    private ControlUnit _CurrentControlUnit;

    /// <summary>
    /// Writer used by the Write methods, apart from the WriteInput overload that takes its own
    /// writer; it must be assigned before any writing starts.
    /// </summary>
    private StreamWriter _SW;

    /// <summary>
    /// Reader used by the parameterless NextLine; its base stream position also drives the progress
    /// bar.
    /// </summary>
    private StreamReader _SR;

    private const float DefaultBatteryBackupTimeOnNormal = 30f;

    private const float DefaultBatteryBackupTimeOnAlarm = 10f;

    // Properties
    public ProgressBar OpenSaveProgressBar
    {
        get => _OpenSaveProgressBar;
        set => _OpenSaveProgressBar = value;
    }

    public ControlUnit CurrentControlUnit
    {
        get => _CurrentControlUnit;
        set => _CurrentControlUnit = value;
    }

    /// <summary>
    /// Version tag that identifies the text format this serializer handles.
    /// </summary>
    public string DocumentVersionString => "G3 2.3";

    public StreamWriter SW
    {
        get => _SW;
        set => _SW = value;
    }

    public StreamReader SR
    {
        get => _SR;
        set => _SR = value;
    }

    // Methods
    private string[] NextLine()
    {
        // Every section reader goes through this shared reader, so they all advance one common
        // stream position.
        return NextLine(_SR);
    }

    private string[] NextLine(StreamReader R)
    {
        // ReadLine returns null at end of stream; NextLine passes that null on so the section
        // loops can stop.
        string text = R.ReadLine();
        if (_OpenSaveProgressBar != null && _FileSize != 0)
            _OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
        if (text == null)
            return null;
        // Trimming removes the indentation tabs, so nesting depth carries no meaning when reading.
        text = text.Trim();
        // Splits into at most two parts, so spaces inside a value survive: "NAME Main hall"
        // becomes ["NAME", "Main hall"]. A keyword on its own gives one element, and a blank line
        // gives one empty string.
        return text.Split(new char[2] { ' ', '\t' }, 2);
    }

    /// <summary>
    /// Joins keyword and value with no space, so both "END SMOKE" and "ENDSMOKE" close a SMOKE
    /// section, while "END SMOKE X" does not, because its value is "SMOKE X". S must not be null.
    /// </summary>
    private bool CheckEnd(string[] S, string EndString)
    {
        if (S.Length == 1)
            return S[0] == "END" + EndString;
        return S[0] + S[1] == "END" + EndString;
    }

    /// <summary>
    /// Leaves the variable unchanged when the line has no value, so earlier defaults survive. Text
    /// that is not an unsigned integer throws FormatException, and a number outside the uint range
    /// throws OverflowException.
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
        // bool.Parse ignores case, so it reads back the "True" and "False" that bool.ToString
        // produces.
        if (Values.Length > 1)
            Variable = bool.Parse(Values[1]);
    }

    /// <summary>
    /// Unlike the numeric overloads, a keyword with no value clears the string to empty instead of
    /// keeping the old value.
    /// </summary>
    private void Assign(ref string Variable, string[] Values)
    {
        if (Values.Length > 1)
            Variable = Values[1];
        else
            Variable = string.Empty;
    }

    private void Assign(ref float Variable, string[] Values)
    {
        // float.Parse uses the current culture's decimal separator, as the string concatenation in
        // the writers does.
        if (Values.Length > 1)
            Variable = float.Parse(Values[1]);
    }

    private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
    {
        // Looks the name up in the document, so the time channel must already be loaded when this
        // line is read; a line with no value gives null.
        Variable = Values.Length > 1 ? _Doc.FindTimeChannel(Values[1]) : null;
    }

    private void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
    {
        // The lookup uses the name together with the algorithm type and the loop unit type.
        Variable = Values.Length > 1 ? _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType) : null;
    }

    /// <summary>
    /// Name is written as given, so the label must carry its own trailing separator. A null object
    /// writes only the label, which reads back as a keyword with no value.
    /// </summary>
    private void WriteEBLObject(string Name, EBLObject Variable)
    {
        if (Variable != null)
            _SW.WriteLine(Name + Variable.Name);
        else
            _SW.WriteLine(Name);
    }

    private void WriteDocumentHistory()
    {
    }

    private void ReadDocumentHistory()
    {
    }

    private void WriteConvention()
    {
        _SW.WriteLine("START CONVENTION");
        _SW.WriteLine("\tCONVENTIONNUMBER " + _Doc.ConventionId);
        _SW.WriteLine("END CONVENTION");
    }

    /// <summary>
    /// The caller must already have consumed START CONVENTION: the first line read here must be
    /// "CONVENTIONNUMBER n", and array[1] is parsed as an int.
    /// </summary>
    private void ReadConvention()
    {
        string[] array = NextLine();
        _Doc.ConventionId = int.Parse(array[1]);
        // Consumes the END CONVENTION line without checking it, which leaves the reader at the
        // next section.
        array = NextLine();
    }

    private void WriteSmokeAlgorithm(SmokeAlgorithm A)
    {
        // The reader matches keywords in any order, so this order is not binding; each value is
        // written with its default ToString.
        _SW.WriteLine("\tSTART SMOKE");
        _SW.WriteLine("\t\tID " + A.Id);
        _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
        _SW.WriteLine("\t\tNAME " + A.Name);
        _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
        _SW.WriteLine("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering);
        _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
        _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm);
        _SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
        _SW.WriteLine("\t\tSTEP " + A.Step);
        _SW.WriteLine("\tEND SMOKE");
    }

    private void WriteFixedAlgorithm(FixedAlgorithm A)
    {
        _SW.WriteLine("\tSTART FIXED");
        _SW.WriteLine("\t\tID " + A.Id);
        _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
        _SW.WriteLine("\t\tNAME " + A.Name);
        _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
        _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning);
        _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm);
        _SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
        _SW.WriteLine("\tEND FIXED");
    }

    private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
    {
        _SW.WriteLine("\tSTART DIFFFIXED");
        _SW.WriteLine("\t\tID " + A.Id);
        _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
        _SW.WriteLine("\t\tNAME " + A.Name);
        _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
        _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning);
        _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm);
        _SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
        _SW.WriteLine("\t\tDELAYTIME " + A.DelayTime);
        _SW.WriteLine("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown);
        _SW.WriteLine("\t\tSTEPDOWN " + A.StepDown);
        _SW.WriteLine("\tEND DIFFFIXED");
    }

    private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
    {
        _SW.WriteLine("\tSTART COMBINED");
        _SW.WriteLine("\t\tID " + A.Id);
        _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
        _SW.WriteLine("\t\tNAME " + A.Name);
        _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
        _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
        _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm);
        _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning);
        _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm);
        _SW.WriteLine("\tEND COMBINED");
    }

    private void WriteClassicAlgorithm(ClassicAlgorithm A)
    {
        _SW.WriteLine("\tSTART CLASSIC");
        _SW.WriteLine("\t\tID " + A.Id);
        _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
        _SW.WriteLine("\t\tNAME " + A.Name);
        _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
        _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
        _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm);
        _SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
        _SW.WriteLine("\t\tSAMPLEINTERVAL " + A.SampleInterval);
        _SW.WriteLine("\tEND CLASSIC");
    }

    /// <summary>
    /// Writes only the ID, the loop unit type and the name, which is all that ReadAreaAlgorithm
    /// restores.
    /// </summary>
    private void WriteAreaAlgorithm(Algorithm A)
    {
        _SW.WriteLine("\tSTART AREA");
        _SW.WriteLine("\t\tID " + A.Id);
        _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
        _SW.WriteLine("\t\tNAME " + A.Name);
        _SW.WriteLine("\tEND AREA");
    }

    private void WriteAlgorithms()
    {
        _SW.WriteLine("START ALGORITHMS");
        foreach (Algorithm algorithm in _Doc.Algorithms)
        {
            SmokeAlgorithm smokeAlgorithm = algorithm as SmokeAlgorithm;
            FixedAlgorithm fixedAlgorithm = algorithm as FixedAlgorithm;
            DiffFixedAlgorithm diffFixedAlgorithm = algorithm as DiffFixedAlgorithm;
            CombinedDecisionAlgorithm combinedDecisionAlgorithm = algorithm as CombinedDecisionAlgorithm;
            ClassicAlgorithm classicAlgorithm = algorithm as ClassicAlgorithm;
            // The first matching type in this order decides the block. Any algorithm that is none
            // of the five types is written as AREA, so only its ID, loop unit type and name are
            // stored.
            if (smokeAlgorithm != null)
                WriteSmokeAlgorithm(smokeAlgorithm);
            else if (fixedAlgorithm != null)
                WriteFixedAlgorithm(fixedAlgorithm);
            else if (diffFixedAlgorithm != null)
                WriteDiffFixedAlgorithm(diffFixedAlgorithm);
            else if (combinedDecisionAlgorithm != null)
                WriteCombinedDecisionAlgorithm(combinedDecisionAlgorithm);
            else if (classicAlgorithm != null)
                WriteClassicAlgorithm(classicAlgorithm);
            else
                WriteAreaAlgorithm(algorithm);
        }
        _SW.WriteLine("END ALGORITHMS");
    }

    /// <summary>
    /// Reads keyword lines until END SMOKE or end of stream. Unknown keywords are ignored. Fields
    /// that do not appear keep the constructor's values. A name or abbreviation without a value
    /// reads as empty; any other known keyword without a value throws on array[1].
    /// </summary>
    private Algorithm ReadSmokeAlgorithm()
    {
        // Built from the system so that the constructor's defaults hold for any keyword the file
        // leaves out.
        SmokeAlgorithm smokeAlgorithm = new SmokeAlgorithm(_System);
        // The caller has already consumed START SMOKE; reading ends at END SMOKE or at end of
        // stream.
        for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "SMOKE"); array = NextLine())
            switch (array[0])
            {
                case "ID":
                    smokeAlgorithm.Id = uint.Parse(array[1]);
                    break;
                case "NAME":
                    smokeAlgorithm.Name = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "ABBREVIATION":
                    smokeAlgorithm.Abbreviation = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "LOOPUNITTYPE":
                    smokeAlgorithm.LoopUnitType = uint.Parse(array[1]);
                    break;
                case "OFFSETSMOULDERING":
                    smokeAlgorithm.OffsetSmouldering = uint.Parse(array[1]);
                    break;
                case "OFFSETPREWARNING":
                    smokeAlgorithm.OffsetPreWarning = uint.Parse(array[1]);
                    break;
                case "OFFSETALARM":
                    smokeAlgorithm.OffsetAlarm = uint.Parse(array[1]);
                    break;
                case "LEVELHEAVYSMOKE":
                    smokeAlgorithm.LevelHeavySmoke = uint.Parse(array[1]);
                    break;
                case "STEP":
                    smokeAlgorithm.Step = uint.Parse(array[1]);
                    break;
            }
        return smokeAlgorithm;
    }

    /// <summary>
    /// Follows the pattern of ReadSmokeAlgorithm and ends at END FIXED. CheckEnd compares the whole
    /// joined string, so an "END DIFFFIXED" line does not end this loop.
    /// </summary>
    private Algorithm ReadFixedAlgorithm()
    {
        FixedAlgorithm fixedAlgorithm = new FixedAlgorithm(_System);
        for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "FIXED"); array = NextLine())
            switch (array[0])
            {
                case "ID":
                    fixedAlgorithm.Id = uint.Parse(array[1]);
                    break;
                case "NAME":
                    fixedAlgorithm.Name = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "ABBREVIATION":
                    fixedAlgorithm.Abbreviation = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "LOOPUNITTYPE":
                    fixedAlgorithm.LoopUnitType = uint.Parse(array[1]);
                    break;
                case "LEVELPREWARNING":
                    fixedAlgorithm.LevelPreWarning = uint.Parse(array[1]);
                    break;
                case "LEVELALARM":
                    fixedAlgorithm.LevelAlarm = uint.Parse(array[1]);
                    break;
                case "LEVELHEAVYHEAT":
                    fixedAlgorithm.LevelHeavyHeat = uint.Parse(array[1]);
                    break;
            }
        return fixedAlgorithm;
    }

    /// <summary>
    /// Reads the fixed keywords plus DELAYTIME, DELTAVALUEFORSTEPDOWN and STEPDOWN, and ends at END
    /// DIFFFIXED.
    /// </summary>
    private Algorithm ReadDiffFixedAlgorithm()
    {
        DiffFixedAlgorithm diffFixedAlgorithm = new DiffFixedAlgorithm(_System);
        for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "DIFFFIXED");
             array = NextLine())
        {
            switch (array[0])
            {
                case "ID":
                    diffFixedAlgorithm.Id = uint.Parse(array[1]);
                    break;
                case "NAME":
                    diffFixedAlgorithm.Name = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "ABBREVIATION":
                    diffFixedAlgorithm.Abbreviation = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "LOOPUNITTYPE":
                    diffFixedAlgorithm.LoopUnitType = uint.Parse(array[1]);
                    break;
                case "LEVELPREWARNING":
                    diffFixedAlgorithm.LevelPreWarning = uint.Parse(array[1]);
                    break;
                case "LEVELALARM":
                    diffFixedAlgorithm.LevelAlarm = uint.Parse(array[1]);
                    break;
                case "LEVELHEAVYHEAT":
                    diffFixedAlgorithm.LevelHeavyHeat = uint.Parse(array[1]);
                    break;
                case "DELAYTIME":
                    diffFixedAlgorithm.DelayTime = uint.Parse(array[1]);
                    break;
                case "DELTAVALUEFORSTEPDOWN":
                    diffFixedAlgorithm.DeltaValueForStepDown = uint.Parse(array[1]);
                    break;
                case "STEPDOWN":
                    diffFixedAlgorithm.StepDown = uint.Parse(array[1]);
                    break;
            }
        }
        return diffFixedAlgorithm;
    }

    /// <summary>
    /// Reads the offsets and levels for prewarning and alarm, and ends at END COMBINED.
    /// </summary>
    private Algorithm ReadCombinedDecisionAlgorithm()
    {
        CombinedDecisionAlgorithm combinedDecisionAlgorithm = new CombinedDecisionAlgorithm(_System);
        for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "COMBINED");
             array = NextLine())
        {
            switch (array[0])
            {
                case "ID":
                    combinedDecisionAlgorithm.Id = uint.Parse(array[1]);
                    break;
                case "NAME":
                    combinedDecisionAlgorithm.Name = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "ABBREVIATION":
                    combinedDecisionAlgorithm.Abbreviation = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "LOOPUNITTYPE":
                    combinedDecisionAlgorithm.LoopUnitType = uint.Parse(array[1]);
                    break;
                case "OFFSETPREWARNING":
                    combinedDecisionAlgorithm.OffsetPreWarning = uint.Parse(array[1]);
                    break;
                case "OFFSETALARM":
                    combinedDecisionAlgorithm.OffsetAlarm = uint.Parse(array[1]);
                    break;
                case "LEVELPREWARNING":
                    combinedDecisionAlgorithm.LevelPreWarning = uint.Parse(array[1]);
                    break;
                case "LEVELALARM":
                    combinedDecisionAlgorithm.LevelAlarm = uint.Parse(array[1]);
                    break;
            }
        }
        return combinedDecisionAlgorithm;
    }

    /// <summary>
    /// Reads two offsets, the heavy-smoke level and the sample interval, and ends at END CLASSIC.
    /// </summary>
    private Algorithm ReadClassicAlgorithm()
    {
        ClassicAlgorithm classicAlgorithm = new ClassicAlgorithm(_System);
        for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "CLASSIC");
             array = NextLine())
        {
            switch (array[0])
            {
                case "ID":
                    classicAlgorithm.Id = uint.Parse(array[1]);
                    break;
                case "NAME":
                    classicAlgorithm.Name = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "ABBREVIATION":
                    classicAlgorithm.Abbreviation = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "LOOPUNITTYPE":
                    classicAlgorithm.LoopUnitType = uint.Parse(array[1]);
                    break;
                case "OFFSETPREWARNING":
                    classicAlgorithm.OffsetPreWarning = uint.Parse(array[1]);
                    break;
                case "OFFSETALARM":
                    classicAlgorithm.OffsetAlarm = uint.Parse(array[1]);
                    break;
                case "LEVELHEAVYSMOKE":
                    classicAlgorithm.LevelHeavySmoke = uint.Parse(array[1]);
                    break;
                case "SAMPLEINTERVAL":
                    classicAlgorithm.SampleInterval = uint.Parse(array[1]);
                    break;
            }
        }
        return classicAlgorithm;
    }

    private Algorithm ReadAreaAlgorithm()
    {
        // Area algorithms are built as plain Algorithm objects with AlgorithmType 4, and the
        // parent is set by hand because no typed constructor is used.
        Algorithm algorithm = new Algorithm
        {
            Parent = _System,
            AlgorithmType = 4u
        };
        // Only ID, NAME and LOOPUNITTYPE are read; any ABBREVIATION line falls through the switch
        // and is ignored.
        for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "AREA");
             array = NextLine())
            switch (array[0])
            {
                case "ID":
                    algorithm.Id = uint.Parse(array[1]);
                    break;
                case "NAME":
                    algorithm.Name = array.Length > 1 ? array[1] : string.Empty;
                    break;
                case "LOOPUNITTYPE":
                    algorithm.LoopUnitType = uint.Parse(array[1]);
                    break;
            }
        return algorithm;
    }

    /// <summary>
    /// Skips lines that are not START lines. For a START line with an unknown type, this loop walks
    /// through the block's inner lines and its END line, and none of them equals END ALGORITHMS, so
    /// reading carries on after that block.
    /// </summary>
    private void ReadAlgorithms()
    {
        for (string[] array = NextLine();
             array != null && array.Length != 0 && !CheckEnd(array, "ALGORITHMS");
             array = NextLine())
            if (array[0] == "START" && array.Length > 1)
            {
                if (array[1] == "SMOKE")
                    _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                else if (array[1] == "FIXED")
                    _Doc.AddSerializing(this, ReadFixedAlgorithm());
                else if (array[1] == "DIFFFIXED")
                    _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                else if (array[1] == "COMBINED")
                    _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                else if (array[1] == "CLASSIC")
                    _Doc.AddSerializing(this, ReadClassicAlgorithm());
                else if (array[1] == "AREA")
                    _Doc.AddSerializing(this, ReadAreaAlgorithm());
            }
    }

    /// <summary>
    /// Fills OSP in place until END OUTPUTSIGNALPERIOD or end of stream; the caller has already
    /// consumed the START line.
    /// </summary>
    private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
    {
        string[] array = NextLine();
        uint Variable = 0u;
        string Variable2 = string.Empty;
        while (array != null && array.Length != 0 && !CheckEnd(array, "OUTPUTSIGNALPERIOD"))
        {
            // Id and Name are filled through locals and then copied, while the other settings are
            // passed by ref directly. An ID line with no value leaves Variable at 0, so Id is set
            // to 0 instead of being kept.
            if (array[0] == "ID")
            {
                Assign(ref Variable, array);
                OSP.Id = Variable;
            }
            else if (array[0] == "NAME")
            {
                Assign(ref Variable2, array);
                OSP.Name = Variable2;
            }
            else if (array[0] == "TYPE")
                Assign(ref OSP.Type, array);
            else if (array[0] == "DELAYTIME")
                Assign(ref OSP.DelayTime, array);
            else if (array[0] == "PULSELENGTH")
                Assign(ref OSP.PulseLength, array);
            else if (array[0] == "PULSEOFF")
                Assign(ref OSP.PulseOff, array);
            else if (array[0] == "DEACTIVATION")
                Assign(ref OSP.DeActivation, array);

            // Advances at the end of the loop, so the END line is the last line this method
            // consumes.
            array = NextLine();
        }
    }

    /// <summary>
    /// Only "START OUTPUTSIGNALPERIOD" opens a record; any other line before END
    /// OUTPUTSIGNALPERIODS is skipped.
    /// </summary>
    private void ReadOutputSignalPeriods()
    {
        for (string[] array = NextLine();
             array != null && array.Length != 0 && !CheckEnd(array, "OUTPUTSIGNALPERIODS");
             array = NextLine())
            if (array.Length > 1 && array[0] == "START" && array[1] == "OUTPUTSIGNALPERIOD")
            {
                // The empty name and the zero id are placeholders that the ID and NAME lines
                // replace when present.
                OutputSignalPeriod oSP = new OutputSignalPeriod("", 0u, _System);
                ReadOutputSignalPeriod(oSP);
                _Doc.AddSerializing(this, oSP);
            }
    }

    /// <summary>
    /// Writes the same keywords that ReadOutputSignalPeriod accepts, so a written period reads back
    /// field by field.
    /// </summary>
    private void WriteOutputSignalPeriods()
    {
        _SW.WriteLine("START OUTPUTSIGNALPERIODS");
        foreach (OutputSignalPeriod outputSignalPeriod in _Doc.OutputSignalPeriods)
        {
            _SW.WriteLine("\tSTART OUTPUTSIGNALPERIOD");
            _SW.WriteLine("\t\tID " + outputSignalPeriod.Id);
            _SW.WriteLine("\t\tNAME " + outputSignalPeriod.Name);
            _SW.WriteLine("\t\tTYPE " + outputSignalPeriod.Type);
            _SW.WriteLine("\t\tDELAYTIME " + outputSignalPeriod.DelayTime);
            _SW.WriteLine("\t\tPULSELENGTH " + outputSignalPeriod.PulseLength);
            _SW.WriteLine("\t\tPULSEOFF " + outputSignalPeriod.PulseOff);
            _SW.WriteLine("\t\tDEACTIVATION " + outputSignalPeriod.DeActivation);
            _SW.WriteLine("\tEND OUTPUTSIGNALPERIOD");
        }
        _SW.WriteLine("END OUTPUTSIGNALPERIODS");
    }

    /// <summary>
    /// Indent goes before every line, and the fields get one extra tab.
    /// </summary>
    private void WriteTextRecord(TextRecord R, string Indent)
    {
        _SW.WriteLine(Indent + "START TEXT");
        _SW.WriteLine(Indent + "\tZONE " + R.Zone);
        _SW.WriteLine(Indent + "\tADDRESS " + R.Address);
        _SW.WriteLine(Indent + "\tTEXT " + R.Text);
        _SW.WriteLine(Indent + "END TEXT");
    }

    /// <summary>
    /// Zone and address default to 0 and the text defaults to empty when their lines are missing.
    /// The record is created only after END TEXT has been read, so it is never built from half a
    /// block.
    /// </summary>
    private TextRecord ReadTextRecord(TextDataBase DB)
    {
        uint variable = 0u;
        uint variable2 = 0u;
        string empty = string.Empty;
        // The caller has already consumed START TEXT. A "TEXT value" line joins to "TEXTvalue", so
        // it never matches ENDTEXT.
        for (string[] array = NextLine();
             array.Length != 0 && !CheckEnd(array, "TEXT");
             array = NextLine())
            if (array[0] == "ZONE")
                Assign(ref variable, array);
            else if (array[0] == "ADDRESS")
                Assign(ref variable2, array);
            else if (array[0] == "TEXT")
                Assign(ref empty, array);
        // CreateNew on the database's record collection makes the record, and the result must be a
        // TextRecord for this cast to work.
        TextRecord obj = (TextRecord)DB.Records.CreateNew();
        obj.Zone = variable;
        obj.Address = variable2;
        obj.Text = empty;
        return obj;
    }

    /// <summary>
    /// Each record is indented one tab deeper than the enclosing TEXTS block.
    /// </summary>
    private void WriteTexts(TextDataBase DB, string Indent)
    {
        _SW.WriteLine(Indent + "START TEXTS");
        foreach (TextRecord record in DB.Records)
            WriteTextRecord(record, "\t" + Indent);
        _SW.WriteLine(Indent + "END TEXTS");
    }

    /// <summary>
    /// Every line before END TEXTS is treated as the start of a text record, whatever it says;
    /// ReadTextRecord then reads up to that record's END TEXT.
    /// </summary>
    private void ReadTexts(TextDataBase DB)
    {
        for (string[] arg = NextLine(); !CheckEnd(arg, "TEXTS"); arg = NextLine())
            DB.AddSerializing(ReadTextRecord(DB));
    }

    private void WriteInput(Input I, string Indent)
    {
        // Sends the output to the shared writer _SW.
        WriteInput(_SW, I, Indent);
    }

    /// <summary>
    /// Writes the common input fields first and then a part that depends on the kind of trigger.
    /// </summary>
    private void WriteInput(StreamWriter W, Input I, string Indent)
    {
        W.WriteLine(Indent + "START INPUT");
        W.WriteLine(Indent + "\tNAME " + I.Name);
        W.WriteLine(Indent + "\tID " + I.Id);
        W.WriteLine(Indent + "\tLOGIC " + I.Activation);
        // The input type is written as its Id, not as an object.
        W.WriteLine(Indent + "\tTYPE " + I.Type.Id);
        W.WriteLine(Indent + "\tIX " + I.InterlockingIndex);
        // The order of these checks matters because "is" also matches derived types, so the first
        // matching branch decides. A trigger that matches none of them adds nothing before END
        // INPUT.
        if (I.Trigger is ZoneLineAlarmPoint)
            WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[1] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
        else if (I.Trigger is PreAlarmPoint)
            WritePreAlarmPoints(new AlarmPoint[1] { I.Trigger as AlarmPoint }, "\t" + Indent);
        else if (I.Trigger is AlarmPoint)
            WriteAlarmPoints(new AlarmPoint[1] { I.Trigger as AlarmPoint }, "\t" + Indent);
        else if (I.Trigger is ExternalFault)
            W.WriteLine(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id);
        else if (I.Trigger is TechnicalWarning)
            W.WriteLine(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id);
        else if (I.Trigger is ExternalTimeChannel)
        {
            // External time channels are written by name, while faults and warnings are written by
            // Id.
            W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
        }
        else if (I.Trigger is TriggerActivateOutput)
        {
            TriggerActivateOutput triggerActivateOutput = (TriggerActivateOutput)I.Trigger;
            // With no selected output, 0 is written where the address would go.
            if (triggerActivateOutput.SelectedOutput == null)
                W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
            else
                W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + triggerActivateOutput.SelectedOutput.EBLAddress);
        }
        W.WriteLine(Indent + "END INPUT");
    }

    private void WriteSupervisedInput(SupervisedInput I, string Indent)
    {
        // Sends the output to the shared writer _SW.
        WriteSupervisedInput(_SW, I, Indent);
    }
}
