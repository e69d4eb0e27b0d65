/*
 * Reads and writes a document as line-based text in which each section is framed by a "START X"
 * line and an "END X" line, and each value is a key followed by a space or tab and then the rest
 * of the line. Writers emit tab-indented lines to _SW from the document's algorithms, output
 * signal periods, text records and inputs. Readers pull lines from _SR through NextLine, branch on
 * the first token, and pass each finished object to the document or text database through
 * AddSerializing. The indentation only aids reading, because NextLine trims every line. Each
 * reader expects its section's START line to be already consumed and stops at the matching END
 * line, which CheckEnd recognises.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;
using System;
using System.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        #region fields

        /// <summary>
        /// Optional; when it is null, or when _FileSize is 0, reading skips the progress update, so
        /// no division by zero can occur.
        /// </summary>
        private ProgressBar _OpenSaveProgressBar;
        /// <summary>
        /// Denominator of the progress percentage computed in NextLine; a value of 0 turns progress
        /// reporting off.
        /// </summary>
        private readonly long _FileSize;
        /// <summary>
        /// Document that the writers read from and the readers fill through AddSerializing and the
        /// Find lookups; it must be set before any read or write method runs.
        /// </summary>
        private IDocument _Doc;
        /// <summary>
        /// Parent passed to every algorithm and output signal period created while reading.
        /// </summary>
        private EBLSystem _System;
        private ControlUnit _CurrentControlUnit;
        private StreamWriter _SW;
        private StreamReader _SR;

        #endregion fields

        #region properties

        public ProgressBar OpenSaveProgressBar
        {
            get { return _OpenSaveProgressBar; }
            set { _OpenSaveProgressBar = value; }
        }

        public ControlUnit CurrentControlUnit
        {
            set { _CurrentControlUnit = value; }
            get { return _CurrentControlUnit; }
        }

        public string DocumentVersionString
        {
            // Format name for the text layout this class reads and writes.
            get { return "G3 2.0"; }
        }

        /// <summary>
        /// Writer used by every Write method except the WriteInput overload that takes its own
        /// writer; it must be set before writing.
        /// </summary>
        public StreamWriter SW
        {
            get { return _SW; }
            set { _SW = value; }
        }

        /// <summary>
        /// Reader used by every Read method through NextLine; it must be set before reading.
        /// </summary>
        public StreamReader SR
        {
            get { return _SR; }
            set { _SR = value; }
        }

        #endregion properties

        #region reading/writing base methods

        /// <summary>
        /// Reads from the reader held in _SR; every parser in this class advances through this
        /// overload.
        /// </summary>
        private string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Returns null at end of stream; otherwise returns the trimmed line split at its first
        /// space or tab into at most two parts, key and value. For example "\t\tNAME Main loop"
        /// yields ["NAME", "Main loop"], "END SMOKE" yields ["END", "SMOKE"], and an empty line
        /// yields [""].
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string S = R.ReadLine();
            // The percentage comes from the _SR stream position whichever reader is passed, e.g.
            // position 5000 with _FileSize 20000 gives 100 * 5000 / 20000 = 25.
            if (_OpenSaveProgressBar != null && _FileSize != 0)
                _OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
            if (S != null)
            {
                S = S.Trim();
                // Only the first separator is consumed, so spaces inside a value survive, and a
                // second separator right after the key stays at the start of the value.
                return S.Split(new char[] { ' ', '\t' }, 2);
            }
            else
                return null;
        }

        /// <summary>
        /// Matches both "END SMOKE" (split as "END" + "SMOKE") and a single token "ENDSMOKE"
        /// against "END" + EndString. Extra text after the name breaks the match. S must not be
        /// null, so callers test for end of stream first where they test at all.
        /// </summary>
        private bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
                return S[0] == "END" + EndString;
            else
                return S[0] + S[1] == "END" + EndString;
        }

        /// <summary>
        /// The numeric and bool overloads leave Variable unchanged when the line has no value, and
        /// Parse throws on text that is not a valid number or boolean.
        /// </summary>
        private void Assign(ref uint Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = UInt32.Parse(Values[1]);
        }

        private void Assign(ref int Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = Int32.Parse(Values[1]);
        }

        private void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = Boolean.Parse(Values[1]);
        }

        /// <summary>
        /// Unlike the other overloads, a key with no value sets the string to empty rather than
        /// keeping the old value.
        /// </summary>
        private void Assign(ref string Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = Values[1];
            else
                Variable = string.Empty;
        }

        /// <summary>
        /// Resolves the value as a time channel name through the document. A key with no value
        /// yields null, which is the form WriteEBLObject writes for a null object, since the
        /// trailing space is trimmed on reading.
        /// </summary>
        private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = _Doc.FindTimeChannel(Values[1]);
            else
                Variable = null;
        }

        /// <summary>
        /// Same as AssignTimeChannel but looks the algorithm up by name restricted to the given
        /// algorithm and loop unit types.
        /// </summary>
        private void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
        {
            if (Values.Length > 1)
                Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
            else
                Variable = null;
        }

        /// <summary>
        /// Name is written directly before the object's name with no separator, so the caller's key
        /// must end with one; a null object writes the key alone.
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

        /// <summary>
        /// Writes a three-line block whose middle line carries the convention id; ReadConvention
        /// depends on exactly this layout.
        /// </summary>
        private void WriteConvention()
        {
            _SW.WriteLine("START CONVENTION");
            _SW.WriteLine("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            _SW.WriteLine("END CONVENTION");
        }

        /// <summary>
        /// Expects the START CONVENTION line to be already consumed.
        /// </summary>
        private void ReadConvention()
        {
            string[] S = NextLine();
            // The key is not checked: whatever the first line after START holds, its second token
            // is parsed as the id, and a missing value or non-number throws.
            _Doc.ConventionId = Int32.Parse(S[1]);
            // Reads and discards the END CONVENTION line so that the next reader starts after this
            // block.
            S = NextLine();
        }

        /// <summary>
        /// Each algorithm writer emits a START line, ID, LOOPUNITTYPE and NAME, then its own keys
        /// in a fixed order, then END. The matching reader accepts the keys in any order.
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
        /// Fallback for algorithms of none of the other types; only ID, LOOPUNITTYPE and NAME are
        /// written, and the block is read back by ReadAreaAlgorithm.
        /// </summary>
        private void WriteAreaAlgorithm(Algorithm A)
        {
            _SW.WriteLine("\tSTART AREA");
            _SW.WriteLine("\t\tID " + A.Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME " + A.Name);
            _SW.WriteLine("\tEND AREA");
        }

        /// <summary>
        /// Writes every algorithm of the document as one block inside START/END ALGORITHMS,
        /// choosing the block by the object's runtime type.
        /// </summary>
        private void WriteAlgorithms()
        {
            _SW.WriteLine("START ALGORITHMS");
            foreach (Algorithm A in _Doc.Algorithms)
            {
                SmokeAlgorithm SA = A as SmokeAlgorithm;
                FixedAlgorithm FA = A as FixedAlgorithm;
                DiffFixedAlgorithm DFA = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CDA = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm CA = A as ClassicAlgorithm;
                // The first matching check wins, so if one of these types derived from another
                // one, the earlier check in this chain would claim its objects.
                if (SA != null)
                    WriteSmokeAlgorithm(SA);
                else if (FA != null)
                    WriteFixedAlgorithm(FA);
                else if (DFA != null)
                    WriteDiffFixedAlgorithm(DFA);
                else if (CDA != null)
                    WriteCombinedDecisionAlgorithm(CDA);
                else if (CA != null)
                    WriteClassicAlgorithm(CA);
                else
                    WriteAreaAlgorithm(A);
            }
            _SW.WriteLine("END ALGORITHMS");
        }

        /// <summary>
        /// Called after the "START SMOKE" line was consumed. Reads up to and including the matching
        /// END line. Unknown keys are ignored. A name or abbreviation with no value reads as empty,
        /// and any other known key with no value throws on S[1]. The
        /// other Read...Algorithm methods follow the same rules.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {
            SmokeAlgorithm A = new SmokeAlgorithm(_System);
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "SMOKE"); S = NextLine())
            {
                if (S[0] == "ID")
                    A.Id = uint.Parse(S[1]);
                else if (S[0] == "NAME")
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "ABBREVIATION")
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(S[1]);
                else if (S[0] == "OFFSETSMOULDERING")
                    A.OffsetSmouldering = uint.Parse(S[1]);
                else if (S[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = uint.Parse(S[1]);
                else if (S[0] == "OFFSETALARM")
                    A.OffsetAlarm = uint.Parse(S[1]);
                else if (S[0] == "LEVELHEAVYSMOKE")
                    A.LevelHeavySmoke = uint.Parse(S[1]);
                else if (S[0] == "STEP")
                    A.Step = uint.Parse(S[1]);
            }
            return A;
        }

        /// <summary>
        /// Reads the keys written by WriteFixedAlgorithm until END FIXED or end of stream,
        /// following the rules given for ReadSmokeAlgorithm.
        /// </summary>
        private Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm A = new FixedAlgorithm(_System);
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "FIXED"); S = NextLine())
            {
                if (S[0] == "ID")
                    A.Id = uint.Parse(S[1]);
                else if (S[0] == "NAME")
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "ABBREVIATION")
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(S[1]);
                else if (S[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = uint.Parse(S[1]);
                else if (S[0] == "LEVELALARM")
                    A.LevelAlarm = uint.Parse(S[1]);
                else if (S[0] == "LEVELHEAVYHEAT")
                    A.LevelHeavyHeat = uint.Parse(S[1]);
            }
            return A;
        }

        /// <summary>
        /// Reads the keys written by WriteDiffFixedAlgorithm, including DELAYTIME,
        /// DELTAVALUEFORSTEPDOWN and STEPDOWN, until END DIFFFIXED or end of stream.
        /// </summary>
        private Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "DIFFFIXED"); S = NextLine())
            {
                if (S[0] == "ID")
                    A.Id = uint.Parse(S[1]);
                else if (S[0] == "NAME")
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "ABBREVIATION")
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(S[1]);
                else if (S[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = uint.Parse(S[1]);
                else if (S[0] == "LEVELALARM")
                    A.LevelAlarm = uint.Parse(S[1]);
                else if (S[0] == "LEVELHEAVYHEAT")
                    A.LevelHeavyHeat = uint.Parse(S[1]);
                else if (S[0] == "DELAYTIME")
                    A.DelayTime = uint.Parse(S[1]);
                else if (S[0] == "DELTAVALUEFORSTEPDOWN")
                    A.DeltaValueForStepDown = uint.Parse(S[1]);
                else if (S[0] == "STEPDOWN")
                    A.StepDown = uint.Parse(S[1]);
            }
            return A;
        }

        /// <summary>
        /// Reads the keys written by WriteCombinedDecisionAlgorithm until END COMBINED or end of
        /// stream.
        /// </summary>
        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "COMBINED"); S = NextLine())
            {
                if (S[0] == "ID")
                    A.Id = uint.Parse(S[1]);
                else if (S[0] == "NAME")
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "ABBREVIATION")
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(S[1]);
                else if (S[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = uint.Parse(S[1]);
                else if (S[0] == "OFFSETALARM")
                    A.OffsetAlarm = uint.Parse(S[1]);
                else if (S[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = uint.Parse(S[1]);
                else if (S[0] == "LEVELALARM")
                    A.LevelAlarm = uint.Parse(S[1]);
            }
            return A;
        }

        /// <summary>
        /// Reads the keys written by WriteClassicAlgorithm, including SAMPLEINTERVAL, until END
        /// CLASSIC or end of stream.
        /// </summary>
        private Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm A = new ClassicAlgorithm(_System);
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "CLASSIC"); S = NextLine())
            {
                if (S[0] == "ID")
                    A.Id = uint.Parse(S[1]);
                else if (S[0] == "NAME")
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "ABBREVIATION")
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(S[1]);
                else if (S[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = uint.Parse(S[1]);
                else if (S[0] == "OFFSETALARM")
                    A.OffsetAlarm = uint.Parse(S[1]);
                else if (S[0] == "LEVELHEAVYSMOKE")
                    A.LevelHeavySmoke = uint.Parse(S[1]);
                else if (S[0] == "SAMPLEINTERVAL")
                    A.SampleInterval = uint.Parse(S[1]);
            }
            return A;
        }

        /// <summary>
        /// An AREA block carries no type key, so the algorithm type is fixed here when the object
        /// is created, along with its parent system.
        /// </summary>
        private Algorithm ReadAreaAlgorithm()
        {
            Algorithm A = new Algorithm()
            {
                Parent = _System,
                AlgorithmType = 4u
            }
            ;
            // Only ID, NAME and LOOPUNITTYPE are read; an ABBREVIATION line inside an AREA block
            // is ignored.
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "AREA"); S = NextLine())
            {
                if (S[0] == "ID")
                    A.Id = uint.Parse(S[1]);
                else if (S[0] == "NAME")
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                else if (S[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(S[1]);
            }
            return A;
        }

        /// <summary>
        /// Scans lines until END ALGORITHMS or end of stream and hands each START block to the
        /// reader for its name, then passes the result to the document in file order.
        /// </summary>
        private void ReadAlgorithms()
        {
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "ALGORITHMS"); S = NextLine())
            {
                // A block with an unknown name, e.g. "START FOO", is passed over line by line: its
                // "ID 5" lines fail the START test, and "END FOO" does not match END ALGORITHMS.
                if (S[0] == "START" && S.Length > 1)
                {
                    if (S[1] == "SMOKE")
                        _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    else if (S[1] == "FIXED")
                        _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    else if (S[1] == "DIFFFIXED")
                        _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    else if (S[1] == "COMBINED")
                        _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    else if (S[1] == "CLASSIC")
                        _Doc.AddSerializing(this, ReadClassicAlgorithm());
                    else if (S[1] == "AREA")
                        _Doc.AddSerializing(this, ReadAreaAlgorithm());
                }
            }
        }

        /// <summary>
        /// Fills OSP from lines up to END OUTPUTSIGNALPERIOD or end of stream; the START line is
        /// consumed by the caller.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] S = NextLine();
            uint tmpu = 0;
            string tmps = string.Empty;
            while (S != null && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIOD"))
            {
                // Id and Name go through temporaries, while the other keys are assigned by ref
                // directly, which C# allows only on fields and not on properties.
                if (S[0] == "ID")
                {
                    // An ID line with no value leaves tmpu at 0 and so sets the Id to 0, whereas
                    // the by-ref keys keep their previous value when the value is missing.
                    Assign(ref tmpu, S);
                    OSP.Id = tmpu;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref tmps, S);
                    OSP.Name = tmps;
                }
                else if (S[0] == "TYPE")
                    Assign(ref OSP.Type, S);
                else if (S[0] == "DELAYTIME")
                    Assign(ref OSP.DelayTime, S);
                else if (S[0] == "PULSELENGTH")
                    Assign(ref OSP.PulseLength, S);
                else if (S[0] == "PULSEOFF")
                    Assign(ref OSP.PulseOff, S);
                else if (S[0] == "DEACTIVATION")
                    Assign(ref OSP.DeActivation, S);

                // Advances at the end of the loop body; the while loop does the same work as the
                // for loops used elsewhere.
                S = NextLine();
            }
        }

        /// <summary>
        /// Builds an output signal period for each START OUTPUTSIGNALPERIOD line and skips any
        /// other line until END OUTPUTSIGNALPERIODS or end of stream.
        /// </summary>
        private void ReadOutputSignalPeriods()
        {
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIODS"); S = NextLine())
            {
                if (S.Length > 1 && S[0] == "START" && S[1] == "OUTPUTSIGNALPERIOD")
                {
                    // The period is filled completely before AddSerializing, so the document
                    // receives it only after its values are set.
                    OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
                    ReadOutputSignalPeriod(OSP);
                    _Doc.AddSerializing(this, OSP);
                }
            }
        }

        /// <summary>
        /// Writes the same keys that ReadOutputSignalPeriod recognises, one block per period of the
        /// document.
        /// </summary>
        private void WriteOutputSignalPeriods()
        {
            _SW.WriteLine("START OUTPUTSIGNALPERIODS");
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

        /// <summary>
        /// Indent is the prefix for the START and END lines, and the value lines get one more tab.
        /// </summary>
        private void WriteTextRecord(TextRecord R, string Indent)
        {
            _SW.WriteLine(Indent + "START TEXT");
            _SW.WriteLine(Indent + "\tZONE " + R.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + R.Address.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + R.Text);
            _SW.WriteLine(Indent + "END TEXT");
        }

        /// <summary>
        /// Collects ZONE, ADDRESS and TEXT into temporaries up to END TEXT. With no null check, the
        /// block must end with END TEXT before the stream ends. For example "TEXT Boiler room 2"
        /// keeps its inner spaces as the value.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint tmpu = 0;
            uint tmpAddress = 0;
            string tmps = string.Empty;
            for (string[] S = NextLine(); S.Length != 0 && !CheckEnd(S, "TEXT"); S = NextLine())
            {
                if (S[0] == "ZONE")
                    Assign(ref tmpu, S);
                else if (S[0] == "ADDRESS")
                    Assign(ref tmpAddress, S);
                else if (S[0] == "TEXT")
                    Assign(ref tmps, S);
            }
            // The record is created only after the whole block is read; keys that were missing
            // leave zone 0, address 0 and an empty text.
            TextRecord R = (TextRecord)DB.Records.CreateNew();

            R.Zone = tmpu;
            R.Address = tmpAddress;
            R.Text = tmps;
            return R;
        }

        /// <summary>
        /// Records are written one tab deeper than the TEXTS lines, and their values two tabs
        /// deeper.
        /// </summary>
        private void WriteTexts(TextDataBase DB, string Indent)
        {
            _SW.WriteLine(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
                WriteTextRecord(R, "\t" + Indent);
            _SW.WriteLine(Indent + "END TEXTS");
        }

        /// <summary>
        /// Each line before END TEXTS is taken as a record's START line without checking it, and
        /// ReadTextRecord then consumes the rest of that record. The section must end with END
        /// TEXTS, because a null line reaching CheckEnd throws.
        /// </summary>
        private void ReadTexts(TextDataBase DB)
        {
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
                DB.AddSerializing(ReadTextRecord(DB));
        }

        /// <summary>
        /// Writes to the writer held in _SW.
        /// </summary>
        private void WriteInput(Input I, string Indent)
        {
            WriteInput(_SW, I, Indent);
        }

        /// <summary>
        /// Writes the header keys, then at most one trigger line or block one level deeper, then
        /// END INPUT.
        /// </summary>
        private void WriteInput(StreamWriter W, Input I, string Indent)
        {
            W.WriteLine(Indent + "START INPUT");
            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id.ToString());
            // Note the key names: LOGIC holds Activation and TYPE holds the id of the input's type
            // object, not the type itself.
            W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());

            // Checks run in this order, so PreAlarmPoint is tested before AlarmPoint, and a
            // trigger that is both is written as a pre-alarm point. A single point is wrapped in a
            // one-element array for the point writers. A null trigger, or one of no listed type,
            // writes no trigger line.
            if (I.Trigger is ZoneLineAlarmPoint)
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            else if (I.Trigger is PreAlarmPoint)
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            else if (I.Trigger is AlarmPoint)
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                W.WriteLine(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            else if (I.Trigger is TechnicalWarning)
                W.WriteLine(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            else if (I.Trigger is ExternalTimeChannel)
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput T = (TriggerActivateOutput)I.Trigger;
                // With no output selected, "0" is written in place of an address.
                if (T.SelectedOutput == null)
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
            }
            W.WriteLine(Indent + "END INPUT");
        }

        /// <summary>
        /// Writes to the writer held in _SW through the overload that takes a StreamWriter.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WriteSupervisedInput(_SW, I, Indent);
        }
    }
        #endregion reading/writing base methods
}
