/*
 * Reads and writes a line-oriented text format in which every section is framed by a START line
 * and a matching END line, and every value sits on its own line as a key followed by the rest of
 * the line. Each Write method emits one section through the WL/W helpers, which mirror all output
 * into Globals.AllWrite when that buffer exists. The Read methods pull tokenised lines through
 * NextLine, which mirrors input into Globals.AllRead and moves the progress bar. Most readers
 * expect their START line to be consumed already, and they consume lines up to and including their
 * own END line. SW or SR must be set, and _Doc and _System must be in place, before any Write or
 * Read method runs.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {
        private readonly string HausAlarm = "HAUSALARM";

        private ProgressBar _OpenSaveProgressBar;
        /// <summary>
        /// The progress bar that NextLine updates while reading; when it is null, reading runs
        /// without progress reporting.
        /// </summary>
        public ProgressBar OpenSaveProgressBar
        {
            get { return _OpenSaveProgressBar; }
            set { _OpenSaveProgressBar = value; }
        }

        /// <summary>
        /// Total length used as the denominator for read progress; while it is zero, NextLine
        /// leaves the progress bar alone, which also avoids a division by zero.
        /// </summary>
        private readonly long _FileSize;
        private IDocument _Doc;
        private EBLSystem _System;
        private ControlUnit _CurrentControlUnit;

        public ControlUnit CurrentControlUnit
        {
            get { return _CurrentControlUnit; }
            set { _CurrentControlUnit = value; }
        }

        public string DocumentVersionString
        {
            get { return "G3 2.8.0"; }
        }

        private StreamWriter _SW;
        private StreamReader _SR;

        /// <summary>
        /// Target of every write helper; it must be set before any Write method runs, because the
        /// helpers dereference it without a check.
        /// </summary>
        public StreamWriter SW
        {
            get { return _SW; }
            set { _SW = value; }
        }

        /// <summary>
        /// Source for RL and NextLine; it must be set before any Read method runs.
        /// </summary>
        public StreamReader SR
        {
            get { return _SR; }
            set { _SR = value; }
        }

        private bool _fEBLWin = true;

        /// <summary>
        /// Writes the object's ToString text as a full line, first appending the same text to
        /// Globals.AllWrite so a copy of the whole output can be kept.
        /// </summary>
        private void WL(object s)
        {
            if (Globals.AllWrite != null)
                Globals.AllWrite.AppendLine(s.ToString());

            _SW.WriteLine(s.ToString());
        }

        /// <summary>
        /// Writes text with no line break, mirrored the same way as WL.
        /// </summary>
        private void W(string s)
        {
            if (Globals.AllWrite != null)
                Globals.AllWrite.Append(s.ToString());

            _SW.Write(s);
        }

        private void W(char s)
        {
            if (Globals.AllWrite != null)
                Globals.AllWrite.Append(s);

            _SW.Write(s);
        }

        private void WL()
        {
            if (Globals.AllWrite != null)
                Globals.AllWrite.AppendLine("");

            _SW.WriteLine();
        }

        /// <summary>
        /// Formats once for the mirror buffer and once for the stream, so both receive identical
        /// text.
        /// </summary>
        private void WL(string format, object s)
        {
            if (Globals.AllWrite != null)
                Globals.AllWrite.AppendLine(string.Format(format, s));

            _SW.WriteLine(string.Format(format, s));
        }

        /// <summary>
        /// Single point where raw lines are read, so Globals.AllRead, when present, receives every
        /// line exactly as it appears in the file, before trimming.
        /// </summary>
        private string RL()
        {
            string l = _SR.ReadLine();

            if (Globals.AllRead != null)
                Globals.AllRead.AppendLine(l);

            return l;
        }

        private string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Returns the trimmed line split at its first space or tab into at most two parts, so a
        /// value can itself contain spaces. For "NAME Main hall" the result is ["NAME", "Main
        /// hall"]. A blank line gives a single empty string, which matches no key, and the end of
        /// the stream gives null. Progress is taken from the underlying stream position, which
        /// advances in whole buffers because StreamReader reads ahead. For example, position 2048
        /// in a file of 8192 bytes gives 100 * 2048 / 8192 = 25. The multiplication is done in
        /// long, so large files do not overflow.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string l = RL();
            if (_OpenSaveProgressBar != null && _FileSize != 0)
            {
                _OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
            }

            if (l != null)
            {
                l = l.Trim();
                return l.Split(new char[] { ' ', '\t' }, 2);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Compares the tokens joined without a separator, so "END SMOKE" becomes "ENDSMOKE" and
        /// matches EndString "SMOKE". Because the split keeps any further whitespace in the second
        /// part, "END  SMOKE" with two spaces does not match. S must not be null.
        /// </summary>
        private bool CheckEnd(string[] S, string EndString)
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
        /// The Assign overloads store the parsed value only when the line carries one, so a bare
        /// key keeps the variable's earlier value. Text that is not a valid number or bool throws
        /// from Parse.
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
        /// Unlike the numeric overloads, a bare key clears the string to empty instead of keeping
        /// its earlier value.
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
        /// float.Parse without a format provider uses the current culture, so the decimal separator
        /// it accepts depends on the machine.
        /// </summary>
        private void Assign(ref float Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = float.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Resolves the named time channel through the document; a key with no name sets the
        /// reference to null.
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
        /// Looks up the algorithm by name together with both type numbers; a key with no name sets
        /// the reference to null.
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
        /// Writes Name directly followed by the object's name with no separator, so the caller puts
        /// the key and its trailing space into Name. A null object writes only the key, which reads
        /// back as a single token, and the Assign* readers then set the reference to null.
        /// </summary>
        private void WriteEBLObject(string Name, EBLObject Variable)
        {
            if (Variable != null)
            {
                WL(Name + Variable.Name);
            }
            else
            {
                WL(Name);
            }
        }

        /// <summary>
        /// Tries four layouts in turn: colons with seconds, dots with seconds, colons without
        /// seconds, and dots without seconds. The first that fits wins. If none fits,
        /// DateTime.MinValue is returned. A line with no value also returns MinValue, because the
        /// failing S[1] access is caught by the same handlers. A null provider means the current
        /// culture is used.
        /// </summary>
        private DateTime ParseDownloadedTime(string[] S)
        {
            try
            {
                return DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm:ss", null/*zur Zeit nicht benötigt*/);
            }
            catch
            {
                try
                {
                    return DateTime.ParseExact(S[1], "yyyy-MM-dd HH.mm.ss", null/*zur Zeit nicht benötigt*/);
                }
                catch
                {
                    try
                    {
                        return DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm", null/*zur Zeit nicht benötigt*/);
                    }
                    catch
                    {
                        try
                        {
                            return DateTime.ParseExact(S[1], "yyyy-MM-dd HH.mm", null/*zur Zeit nicht benötigt*/);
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

        /*************************************************************************************************************/
        private void WriteConvention()
        {
            WL("START CONVENTION");
            // Indented with a tab like the other value lines; the reader trims lines, so
            // indentation carries no meaning.
            WL("\tCONVENTIONNUMBER " + _Doc.ConventionId); //Add Convention Id
            WL("END CONVENTION");
        }

        /// <summary>
        /// Reads by position, not by key. The first line after START CONVENTION must hold the
        /// number as its value, otherwise int.Parse or the S[1] access throws. The next line is
        /// consumed as the END line without being checked.
        /// </summary>
        private void ReadConvention()
        {
            string[] S = NextLine();

            _Doc.ConventionId = int.Parse(S[1]);

            S = NextLine(); // END CONVENTION
        }
        /*************************************************************************************************************/
        private void WriteSmokeAlgorithm(SmokeAlgorithm A)
        {
            // Every algorithm block is written one tab deeper than START ALGORITHMS, with its
            // fields another tab deeper; the matching reader accepts the keys in any order.
            WL("\tSTART SMOKE");
            {
                WL("\t\tID " + A.Id);
                WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
                // Because NextLine trims whole lines, trailing spaces in a name are lost when it
                // is read back.
                WL("\t\tNAME " + A.Name);
                WL("\t\tABBREVIATION " + A.Abbreviation);
                WL("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering);
                WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
                WL("\t\tOFFSETALARM " + A.OffsetAlarm);
                WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
                WL("\t\tSTEP " + A.Step);
            }
            WL("\tEND SMOKE");
        }

        private void WriteFixedAlgorithm(FixedAlgorithm A)
        {
            WL("\tSTART FIXED");
            {
                WL("\t\tID " + A.Id);
                WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
                WL("\t\tNAME " + A.Name);
                WL("\t\tABBREVIATION " + A.Abbreviation);

                WL("\t\tLEVELPREWARNING " + A.LevelPreWarning);
                WL("\t\tLEVELALARM " + A.LevelAlarm);
                WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
            }
            WL("\tEND FIXED");
        }

        private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
        {
            WL("\tSTART DIFFFIXED");
            {
                WL("\t\tID " + A.Id);
                WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
                WL("\t\tNAME " + A.Name);
                WL("\t\tABBREVIATION " + A.Abbreviation);

                WL("\t\tLEVELPREWARNING " + A.LevelPreWarning);
                WL("\t\tLEVELALARM " + A.LevelAlarm);
                WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
                WL("\t\tDELAYTIME " + A.DelayTime);
                WL("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown);
                WL("\t\tSTEPDOWN " + A.StepDown);
            }
            WL("\tEND DIFFFIXED");
        }

        private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
        {
            WL("\tSTART COMBINED");
            {
                WL("\t\tID " + A.Id);
                WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
                WL("\t\tNAME " + A.Name);
                WL("\t\tABBREVIATION " + A.Abbreviation);

                WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
                WL("\t\tOFFSETALARM " + A.OffsetAlarm);
                WL("\t\tLEVELPREWARNING " + A.LevelPreWarning);
                WL("\t\tLEVELALARM " + A.LevelAlarm);
            }
            WL("\tEND COMBINED");
        }

        private void WriteClassicAlgorithm(ClassicAlgorithm A)
        {
            WL("\tSTART CLASSIC");
            {
                WL("\t\tID " + A.Id);
                WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
                WL("\t\tNAME " + A.Name);
                WL("\t\tABBREVIATION " + A.Abbreviation);
                WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
                WL("\t\tOFFSETALARM " + A.OffsetAlarm);
                WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
                WL("\t\tSAMPLEINTERVAL " + A.SampleInterval);
            }
            WL("\tEND CLASSIC");
        }

        /// <summary>
        /// Used for any algorithm that is not one of the five specialised types, so only the common
        /// fields ID, LOOPUNITTYPE and NAME are written.
        /// </summary>
        private void WriteAreaAlgorithm(Algorithm A)
        {
            WL("\tSTART AREA");
            {
                WL("\t\tID " + A.Id);
                WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
                WL("\t\tNAME " + A.Name);
            }
            WL("\tEND AREA");
        }

        private void WriteAlgorithms()
        {
            WL("START ALGORITHMS");
            // The casts are tested in a fixed order and the first match decides the block kind. An
            // object whose class derives from an earlier-tested type is therefore written as that
            // earlier kind. Anything unmatched falls through to AREA.
            foreach (Algorithm A in _Doc.Algorithms)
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
            WL("END ALGORITHMS");

        }

        /// <summary>
        /// The algorithm readers take keys in any order. Keys they do not know are skipped, and
        /// keys not present keep the constructor defaults. A numeric key without a value throws,
        /// because S[1] is read directly; a name or abbreviation without a value reads as empty.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {
            // Starts from the constructor defaults of an object tied to _System, then overwrites
            // only the keys that appear before END SMOKE or the end of the stream.
            SmokeAlgorithm A = new SmokeAlgorithm(_System);

            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "SMOKE"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    A.Id = uint.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "ABBREVIATION")
                {
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(S[1]);
                }
                else if (S[0] == "OFFSETSMOULDERING")
                {
                    A.OffsetSmouldering = uint.Parse(S[1]);
                }
                else if (S[0] == "OFFSETPREWARNING")
                {
                    A.OffsetPreWarning = uint.Parse(S[1]);
                }
                else if (S[0] == "OFFSETALARM")
                {
                    A.OffsetAlarm = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELHEAVYSMOKE")
                {
                    A.LevelHeavySmoke = uint.Parse(S[1]);
                }
                else if (S[0] == "STEP")
                {
                    A.Step = uint.Parse(S[1]);
                }
            }

            return A;
        }

        private Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm A = new FixedAlgorithm(_System);

            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "FIXED"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    A.Id = uint.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "ABBREVIATION")
                {
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELPREWARNING")
                {
                    A.LevelPreWarning = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELALARM")
                {
                    A.LevelAlarm = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELHEAVYHEAT")
                {
                    A.LevelHeavyHeat = uint.Parse(S[1]);
                }
            }

            return A;
        }

        private Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);

            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "DIFFFIXED"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    A.Id = uint.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "ABBREVIATION")
                {
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELPREWARNING")
                {
                    A.LevelPreWarning = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELALARM")
                {
                    A.LevelAlarm = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELHEAVYHEAT")
                {
                    A.LevelHeavyHeat = uint.Parse(S[1]);
                }
                else if (S[0] == "DELAYTIME")
                {
                    A.DelayTime = uint.Parse(S[1]);
                }
                else if (S[0] == "DELTAVALUEFORSTEPDOWN")
                {
                    A.DeltaValueForStepDown = uint.Parse(S[1]);
                }
                else if (S[0] == "STEPDOWN")
                {
                    A.StepDown = uint.Parse(S[1]);
                }
            }

            return A;
        }

        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);

            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "COMBINED"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    A.Id = uint.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "ABBREVIATION")
                {
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(S[1]);
                }
                else if (S[0] == "OFFSETPREWARNING")
                {
                    A.OffsetPreWarning = uint.Parse(S[1]);
                }
                else if (S[0] == "OFFSETALARM")
                {
                    A.OffsetAlarm = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELPREWARNING")
                {
                    A.LevelPreWarning = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELALARM")
                {
                    A.LevelAlarm = uint.Parse(S[1]);
                }
            }

            return A;
        }

        private Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm A = new ClassicAlgorithm(_System);

            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "CLASSIC"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    A.Id = uint.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "ABBREVIATION")
                {
                    A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(S[1]);
                }
                else if (S[0] == "OFFSETPREWARNING")
                {
                    A.OffsetPreWarning = uint.Parse(S[1]);
                }
                else if (S[0] == "OFFSETALARM")
                {
                    A.OffsetAlarm = uint.Parse(S[1]);
                }
                else if (S[0] == "LEVELHEAVYSMOKE")
                {
                    A.LevelHeavySmoke = uint.Parse(S[1]);
                }
                else if (S[0] == "SAMPLEINTERVAL")
                {
                    A.SampleInterval = uint.Parse(S[1]);
                }
            }

            return A;
        }

        private Algorithm ReadAreaAlgorithm()
        {
            // The AREA block carries no type key, so the algorithm type number is set here, and
            // the parent is set directly.
            Algorithm A = new Algorithm();
            A.Parent = _System;
            A.AlgorithmType = 4;

            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "AREA"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    A.Id = uint.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(S[1]);
                }
            }

            return A;
        }

        private void ReadAlgorithms()
        {
            // Reads until END ALGORITHMS or the end of the stream. A START line of an unknown kind
            // is not handed to any reader, so its inner lines and its END line are skipped one by
            // one by this loop. A bare START line is ignored because of the length check.
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "ALGORITHMS"); S = NextLine())
            {
                if (S[0] == "START" && S.Length > 1)
                {
                    if (S[1] == "SMOKE")
                    {
                        // Each kind's reader consumes its block through its own END line, so the
                        // next line this loop sees follows that block.
                        _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    }
                    else if (S[1] == "FIXED")
                    {
                        _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    }
                    else if (S[1] == "DIFFFIXED")
                    {
                        _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    }
                    else if (S[1] == "COMBINED")
                    {
                        _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    }
                    else if (S[1] == "CLASSIC")
                    {
                        _Doc.AddSerializing(this, ReadClassicAlgorithm());
                    }
                    else if (S[1] == "AREA")
                    {
                        _Doc.AddSerializing(this, ReadAreaAlgorithm());
                    }
                }
            }
        }

        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] S = NextLine();
            uint Id = 0;
            string Name = string.Empty;

            // Local variables carry ID and NAME because C# can pass only fields and variables by
            // ref, not properties. The remaining keys are passed by ref straight into OSP. For
            // example, a bare "ID" line leaves Id at 0 and still sets OSP.Id to 0.
            for (; (S != null) && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIOD"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    OSP.Id = Id;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    OSP.Name = Name;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref OSP.Type, S);
                }
                else if (S[0] == "DELAYTIME")
                {
                    Assign(ref OSP.DelayTime, S);
                }
                else if (S[0] == "PULSELENGTH")
                {
                    Assign(ref OSP.PulseLength, S);
                }
                else if (S[0] == "PULSEOFF")
                {
                    Assign(ref OSP.PulseOff, S);
                }
                else if (S[0] == "DEACTIVATION")
                {
                    Assign(ref OSP.DeActivation, S);
                }
            }
        }

        /// <summary>
        /// Only a START OUTPUTSIGNALPERIOD line opens a record; any other line inside the section
        /// is ignored.
        /// </summary>
        private void ReadOutputSignalPeriods()
        {
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIODS"); S = NextLine())
            {
                if (S.Length > 1 && S[0] == "START" && S[1] == "OUTPUTSIGNALPERIOD")
                {
                    // Created with an empty name, zero id and _System as owner;
                    // ReadOutputSignalPeriod fills the rest before the record is added to the
                    // document.
                    OutputSignalPeriod OSP = new OutputSignalPeriod(string.Empty, 0, _System);

                    ReadOutputSignalPeriod(OSP);

                    _Doc.AddSerializing(this, OSP);
                }
            }
        }

        private void WriteOutputSignalPeriods()
        {
            WL("START OUTPUTSIGNALPERIODS");
            foreach (OutputSignalPeriod OSP in _Doc.OutputSignalPeriods)
            {
                WL("\tSTART OUTPUTSIGNALPERIOD");
                {
                    WL("\t\tID " + OSP.Id);
                    WL("\t\tNAME " + OSP.Name);
                    WL("\t\tTYPE " + OSP.Type);
                    WL("\t\tDELAYTIME " + OSP.DelayTime);
                    WL("\t\tPULSELENGTH " + OSP.PulseLength);
                    WL("\t\tPULSEOFF " + OSP.PulseOff);
                    WL("\t\tDEACTIVATION " + OSP.DeActivation);
                }
                WL("\tEND OUTPUTSIGNALPERIOD");
            }
            WL("END OUTPUTSIGNALPERIODS");
        }

        /// <summary>
        /// The Indent prefix sets the nesting depth of the START/END lines, and the value lines go
        /// one tab deeper. Readers trim lines, so the depth only affects how the file looks.
        /// </summary>
        private void WriteTextRecord(TextRecord R, string Indent)
        {
            WL(Indent + "START TEXT");
            {
                WL(Indent + "\tZONE " + R.Zone);
                WL(Indent + "\tADDRESS " + R.Address);
                WL(Indent + "\tTEXT " + R.Text);
            }
            WL(Indent + "END TEXT");
        }

        /// <summary>
        /// Collects the three values first and only then creates the record through
        /// DB.Records.CreateNew, so a record is made only after its block has been read. A missing
        /// ZONE or ADDRESS stays 0, and a missing TEXT stays empty. The block must be closed by END
        /// TEXT before the stream ends, because the loop does not test for null.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint Zone = 0;
            uint Address = 0;
            string Text = "";

            for (string[] S = NextLine(); S.Length != 0 && !CheckEnd(S, "TEXT"); S = NextLine())
            {
                if (S[0] == "ZONE")
                {
                    Assign(ref Zone, S);
                }
                else if (S[0] == "ADDRESS")
                {
                    Assign(ref Address, S);
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref Text, S);
                }
            }

            TextRecord TR = (TextRecord)DB.Records.CreateNew();

            TR.Zone = Zone;
            TR.Address = Address;
            TR.Text = Text;

            return TR;
        }

        private void WriteTexts(TextDataBase DB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                // Records are nested one tab deeper than the START TEXTS line.
                WriteTextRecord(R, "\t" + Indent);
            }
            WL(Indent + "END TEXTS");
        }

        /// <summary>
        /// Writes only overrides: records whose zone and address also exist in SystemDB and whose
        /// text differs there. For example, if SystemDB holds "A" at zone 1, address 2, then a
        /// display record "B" there is written and a display record "A" is not. Records with no
        /// match in SystemDB are not written at all.
        /// </summary>
        private void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                TextRecord TR = SystemDB.Find(R.Zone, R.Address);

                if (TR != null && R.Text != TR.Text)
                {
                    WriteTextRecord(R, "\t" + Indent);
                }
            }
            WL(Indent + "END TEXTS");
        }

        /// <summary>
        /// Every line up to END TEXTS is taken as the start of one text record, without checking
        /// its tokens, and ReadTextRecord then consumes that record through END TEXT. The section
        /// must be closed before the stream ends, because CheckEnd needs a non-null line.
        /// </summary>
        private void ReadTexts(TextDataBase DB)
        {
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }
        }

        /// <summary>
        /// Counterpart of WriteDisplayUnitTexts. The overrides from the file are read first, and
        /// then every SystemDB record whose zone and address are still absent from DB is added as a
        /// new TextRecord built from it. For example, with three system records and one override in
        /// the file, a DB that starts empty ends with the override plus two records copied from the
        /// system.
        /// </summary>
        private void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
        {
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }
            foreach (TextRecord R in SystemDB.Records)
            {
                // Checking DB after the overrides have been added ensures that a system record
                // never replaces an override read from the file.
                if (DB.Find(R.Zone, R.Address) == null)
                {
                    TextRecord TR = new TextRecord(R);
                    DB.AddSerializing(TR);
                }
            }
        }
    }
}
