/*
 * Writes and reads a line-based text format. Each section is a START name … END name block, and
 * each entry is a keyword, one separator and a value, tab-indented by nesting depth. Write methods
 * send lines through the W and WL helpers to _SW, and also to Globals.AllWrite when it is set.
 * Read methods pull lines through NextLine, which records the raw line in Globals.AllRead, trims
 * it and splits off the keyword. Each section reader starts after its START line and loops until
 * its END line or end of stream, passing the objects it builds to _Doc.AddSerializing, so _Doc,
 * _System and the active reader or writer must be set first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
    {
        #region "Public Properties"

        /// <summary>
        /// Optional. When set and a nonzero file size is known, NextLine updates its Value as
        /// reading moves through the stream.
        /// </summary>
        public System.Windows.Forms.ProgressBar OpenSaveProgressBar { get; set; }

        /// <summary>
        /// Byte length used as the 100 percent mark for the progress bar; while it is zero,
        /// NextLine skips the progress update.
        /// </summary>
        private readonly Int64 _FileSize = 0;

        /// <summary>
        /// Document whose sections are written or filled in; it also resolves stored names in
        /// AssignTimeChannel and AssignAlgorithm.
        /// </summary>
        private IDocument _Doc;
        /// <summary>
        /// Parent handed to every algorithm and output signal period built while reading.
        /// </summary>
        private EBLSystem _System;
        private ControlUnit _CurrentControlUnit;
        /// <summary>
        /// Target of every W and WL helper; they dereference it without a null check.
        /// </summary>
        private StreamWriter _SW;
        /// <summary>
        /// Source for RL and NextLine; RL returns null once the stream is exhausted.
        /// </summary>
        private StreamReader _SR;

        
        public BRARINIA.ZENRELIA.Data.Units.ControlUnit CurrentControlUnit
        {
            get { return _CurrentControlUnit; }
            set { _CurrentControlUnit = value; }
        }

        /// <summary>
        /// Fixed identifier of the format this serializer writes and reads.
        /// </summary>
        public string DocumentVersionString
        {
            get { return "G3 3.0.0"; }
        }

        /// <summary>
        /// Lets callers supply the writer before a Write method runs; each helper uses whatever
        /// writer is set at the moment of the call.
        /// </summary>
        public StreamWriter SW
        {
            get { return _SW; }
            set { _SW = value; }
        }

        public StreamReader SR
        {
            get { return _SR; }
            set { _SR = value; }
        }

        #endregion

        #region "Private Methodes"

        /// <summary>
        /// Writes the text of s as one line, so s must not be null because ToString is called on
        /// it. The same text goes to Globals.AllWrite first when that is set, which keeps it a
        /// line-for-line copy of the output.
        /// </summary>
        private void WL(object s)
        {
            if (Globals.AllWrite != null)
                Globals.AllWrite.AppendLine(s.ToString());

            _SW.WriteLine(s.ToString());
        }

        /// <summary>
        /// Writes without a line break, so a line can be built in pieces; it is mirrored the same
        /// way as WL.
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
        /// Formats s into format before writing, e.g. format "ID {0}" with 7 writes the line "ID
        /// 7", and records the same formatted text.
        /// </summary>
        private void WL(string format, object s)
        {
            if (Globals.AllWrite != null)
                Globals.AllWrite.AppendLine(string.Format(format, s));

            _SW.WriteLine(string.Format(format, s));
        }

        /// <summary>
        /// Reads one raw, untrimmed line and records it in Globals.AllRead when that is set. At end
        /// of stream it returns null, which every loop in this class takes as the end of input.
        /// </summary>
        private string RL()
        {
            string v = _SR.ReadLine();

            if (Globals.AllRead != null)
                Globals.AllRead.AppendLine(v);

            return v;
        }

        private string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Returns the trimmed line split at its first space or tab into at most two parts, or null
        /// at end of stream. Because the count is 2, a value keeps its inner spaces: "\t\tNAME Main
        /// Hall" becomes ["NAME", "Main Hall"], and "END SMOKE" becomes ["END", "SMOKE"]. A line
        /// with no separator gives one part.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string L = RL();

            //Fortschrittsbalken
            if (OpenSaveProgressBar != null && _FileSize != 0)
                OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);

            // An empty line trims to "" and splits into a single empty keyword, which no reader
            // matches, so blank lines are passed over.
            if (L != null)
            {
                L = L.Trim();
                return L.Split(new char[] { ' ', '\t' }, 2);
            }
            else return null;
        }

        /// <summary>
        /// Recognises a closing line with or without a separator: ["END", "SMOKE"] joins to
        /// "ENDSMOKE" and ["ENDSMOKE"] is compared directly, and both equal "END" + "SMOKE". S must
        /// not be null. Anything after the name breaks the match: "END SMOKE X" joins to "ENDSMOKE
        /// X".
        /// </summary>
        private bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
            {
                return (S[0] == "END" + EndString);
            }
            else
            {
                return (S[0] + S[1] == "END" + EndString);
            }
        }

        /// <summary>
        /// Parses the value part into the variable. A keyword with no value leaves the variable as
        /// it was, and a malformed value throws from Parse.
        /// </summary>
        private void Assign(ref UInt32 Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = UInt32.Parse(Values[1]);
        }

        private void Assign(ref Int32 Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = Int32.Parse(Values[1]);
        }

        private void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = bool.Parse(Values[1]);
        }

        /// <summary>
        /// Unlike the numeric overloads, a keyword with no value clears the string to empty instead
        /// of keeping the old value.
        /// </summary>
        private void Assign(ref string Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = Values[1];
            else
                Variable = string.Empty;
        }

        /// <summary>
        /// Single.Parse follows the current culture, so which decimal separator is accepted depends
        /// on the machine's settings.
        /// </summary>
        private void Assign(ref Single Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = Single.Parse(Values[1]);
        }

        /// <summary>
        /// Resolves a stored name through the document's time channel lookup. A bare keyword yields
        /// null, which matches what WriteEBLObject writes for a null object.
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
        /// Same pattern for algorithms, with the lookup also given the algorithm and loop unit type
        /// codes the caller supplies.
        /// </summary>
        private void AssignAlgorithm(ref Algorithm Variable, string[] Values, UInt32 AlgorithmType, UInt32 LoopUnitType)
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
        /// Appends the object's name directly to Name with no separator, so callers include the
        /// trailing space: "\tCHANNEL " with a channel named Ch1 writes "\tCHANNEL Ch1". For null
        /// only the prefix is written. NextLine trims that to a lone keyword, which
        /// AssignTimeChannel and AssignAlgorithm read back as null.
        /// </summary>
        private void WriteEBLObject(string Name, EBLObject Variable)
        {
            if (Variable != null)
                WL(Name + Variable.Name);
            else
                WL(Name);
        }

        /// <summary>
        /// Tries four exact layouts in turn: hours, minutes and seconds joined by colons, then
        /// joined by dots, then the same two layouts without seconds. The first one that parses
        /// wins. If none parses, or S has no value part so S[1] throws, each catch falls through
        /// and the result is DateTime.MinValue. The null provider means the current culture is
        /// used.
        /// </summary>
        private DateTime ParseDownloadedTime(string[] S)
        {
            try
            {
                //Neues Datumsformat, Punkt jetzt :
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
                    try
                    {
                        //Neues Datumsformat, Punkt jetzt :
                        return DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm", null);
                    }
                    catch
                    {
                        try
                        {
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
        /// Writes the convention id as its own three-line section, in the exact shape
        /// ReadConvention consumes.
        /// </summary>
        private void WriteConvention()
        {
            WL("START CONVENTION");
            WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            WL("END CONVENTION");
        }

        /// <summary>
        /// Runs after START CONVENTION has been consumed. The next line must carry the number as
        /// its value, e.g. "CONVENTIONNUMBER 3" sets ConventionId to 3. The line after that, END
        /// CONVENTION, is read and dropped. Keywords are not checked here, so the lines must appear
        /// in exactly this order.
        /// </summary>
        private void ReadConvention()
        {
            string[] S = NextLine();
            _Doc.ConventionId = Int32.Parse(S[1]);

            S = NextLine();
        }

        /// <summary>
        /// Each algorithm block lists ID, LOOPUNITTYPE, NAME and ABBREVIATION first, then its
        /// type's own fields. The matching reader accepts the keys in any order and skips
        /// indentation by trimming.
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
        /// Layout for algorithms that match none of the subclasses: it keeps only ID, loop unit
        /// type and name, so any abbreviation is not written.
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
        /// Chooses the block layout from the runtime type. The casts are checked in a fixed order
        /// and the first one that succeeds wins. So if one of these classes derives from another,
        /// the derived class must be tested earlier, or it would be written with its base layout.
        /// </summary>
        private void WriteAlgorithms()
        {
            WL("START ALGORITHMS");

            foreach (Algorithm A in _Doc.Algorithms)
            {
                var A1 = A as SmokeAlgorithm;
                var A2 = A as FixedAlgorithm;
                var A3 = A as DiffFixedAlgorithm;
                var A4 = A as CombinedDecisionAlgorithm;
                var A5 = A as ClassicAlgorithm;

                if (A1 != null)
                {
                    WriteSmokeAlgorithm(A1);
                }
                else if (A2 != null)
                {
                    WriteFixedAlgorithm(A2);
                }
                else if (A3 != null)
                {
                    WriteDiffFixedAlgorithm(A3);
                }
                else if (A4 != null)
                {
                    WriteCombinedDecisionAlgorithm(A4);
                }
                else if (A5 != null)
                {
                    WriteClassicAlgorithm(A5);
                }
                else
                    WriteAreaAlgorithm(A);
            }

            WL("END ALGORITHMS");
        }

        /// <summary>
        /// Builds a smoke algorithm from key-value lines until END SMOKE or end of stream; at end
        /// of stream the partly filled object is still returned. Unknown keys are skipped. Numeric
        /// keys need a value, because UInt32.Parse(S[1]) throws on a missing or malformed one,
        /// while NAME and ABBREVIATION fall back to empty.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {
            SmokeAlgorithm A = new SmokeAlgorithm(_System);

            for (string[] S = NextLine(); S != null; S = NextLine())
            {
                if (S.Length == 0)
                {
                    break;
                }

                if (CheckEnd(S, "SMOKE"))
                {
                    break;
                }

                if (S[0] == "ID")
                {
                    A.Id = UInt32.Parse(S[1]);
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
                    A.LoopUnitType = UInt32.Parse(S[1]);
                }
                else if (S[0] == "OFFSETSMOULDERING")
                {
                    A.OffsetSmouldering = UInt32.Parse(S[1]);
                }
                else if (S[0] == "OFFSETPREWARNING")
                {
                    A.OffsetPreWarning = UInt32.Parse(S[1]);
                }
                else if (S[0] == "OFFSETALARM")
                {
                    A.OffsetAlarm = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELHEAVYSMOKE")
                {
                    A.LevelHeavySmoke = UInt32.Parse(S[1]);
                }
                else if (S[0] == "STEP")
                {
                    A.Step = UInt32.Parse(S[1]);
                }
            }

            return (Algorithm)A;
        }

        /// <summary>
        /// Same scheme as ReadSmokeAlgorithm, covering the keys WriteFixedAlgorithm emits up to END
        /// FIXED.
        /// </summary>
        private Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm A = new FixedAlgorithm(_System);

            for (string[] S = NextLine(); S != null; S = NextLine())
            {
                if (S.Length == 0)
                    break;

                if (CheckEnd(S, "FIXED"))
                    break;

                if (S[0] == "ID")
                {
                    A.Id = UInt32.Parse(S[1]);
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
                    A.LoopUnitType = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELPREWARNING")
                {
                    A.LevelPreWarning = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELALARM")
                {
                    A.LevelAlarm = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELHEAVYHEAT")
                {
                    A.LevelHeavyHeat = UInt32.Parse(S[1]);
                }
            }

            return (Algorithm)A;
        }

        /// <summary>
        /// Reads the fixed-algorithm keys plus DELAYTIME, DELTAVALUEFORSTEPDOWN and STEPDOWN,
        /// stopping at END DIFFFIXED.
        /// </summary>
        private Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);

            for (string[] S = NextLine(); S != null; S = NextLine())
            {
                if (S.Length == 0)
                    break;

                if (CheckEnd(S, "DIFFFIXED"))
                    break;

                if (S[0] == "ID")
                {
                    A.Id = UInt32.Parse(S[1]);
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
                    A.LoopUnitType = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELPREWARNING")
                {
                    A.LevelPreWarning = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELALARM")
                {
                    A.LevelAlarm = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELHEAVYHEAT")
                {
                    A.LevelHeavyHeat = UInt32.Parse(S[1]);
                }
                else if (S[0] == "DELAYTIME")
                {
                    A.DelayTime = UInt32.Parse(S[1]);
                }
                else if (S[0] == "DELTAVALUEFORSTEPDOWN")
                {
                    A.DeltaValueForStepDown = UInt32.Parse(S[1]);
                }
                else if (S[0] == "STEPDOWN")
                {
                    A.StepDown = UInt32.Parse(S[1]);
                }
            }

            return (Algorithm)A;
        }

        /// <summary>
        /// Reads the offset and level keys that WriteCombinedDecisionAlgorithm emits, stopping at
        /// END COMBINED.
        /// </summary>
        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);

            for (string[] S = NextLine(); S != null; S = NextLine())
            {
                if (S.Length == 0)
                    break;

                if (CheckEnd(S, "COMBINED"))
                    break;

                if (S[0] == "ID")
                {
                    A.Id = UInt32.Parse(S[1]);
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
                    A.LoopUnitType = UInt32.Parse(S[1]);
                }
                else if (S[0] == "OFFSETPREWARNING")
                {
                    A.OffsetPreWarning = UInt32.Parse(S[1]);
                }
                else if (S[0] == "OFFSETALARM")
                {
                    A.OffsetAlarm = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELPREWARNING")
                {
                    A.LevelPreWarning = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELALARM")
                {
                    A.LevelAlarm = UInt32.Parse(S[1]);
                }
            }

            return (Algorithm)A;
        }

        /// <summary>
        /// Reads the offsets, heavy-smoke level and sample interval until END CLASSIC; other keys
        /// are ignored.
        /// </summary>
        private Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm A = new ClassicAlgorithm(_System);

            for (string[] S = NextLine(); S != null; S = NextLine())
            {
                if (S.Length == 0)
                    break;

                if (CheckEnd(S, "CLASSIC"))
                    break;

                if (S[0] == "ID")
                {
                    A.Id = UInt32.Parse(S[1]);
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
                    A.LoopUnitType = UInt32.Parse(S[1]);
                }
                else if (S[0] == "OFFSETPREWARNING")
                {
                    A.OffsetPreWarning = UInt32.Parse(S[1]);
                }
                else if (S[0] == "OFFSETALARM")
                {
                    A.OffsetAlarm = UInt32.Parse(S[1]);
                }
                else if (S[0] == "LEVELHEAVYSMOKE")
                {
                    A.LevelHeavySmoke = UInt32.Parse(S[1]);
                }
                else if (S[0] == "SAMPLEINTERVAL")
                {
                    A.SampleInterval = UInt32.Parse(S[1]);
                }
            }

            return (Algorithm)A;
        }

        /// <summary>
        /// Area blocks use no subclass, so a plain Algorithm is built and its Parent and
        /// AlgorithmType are set here directly. The other readers pass _System to a subclass
        /// constructor instead. An ABBREVIATION line, if present, is ignored.
        /// </summary>
        private Algorithm ReadAreaAlgorithm()
        {
            Algorithm A = new Algorithm();

            A.Parent = _System;
            A.AlgorithmType = 4;

            for (string[] S = NextLine(); S != null; S = NextLine())
            {
                if (S.Length == 0)
                    break;

                if (CheckEnd(S, "AREA"))
                    break;

                if (S[0] == "ID")
                {
                    A.Id = UInt32.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    A.Name = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = UInt32.Parse(S[1]);
                }
            }

            return A;
        }

        /// <summary>
        /// Runs after START ALGORITHMS has been consumed. Only START lines count: the second token
        /// picks the reader, which consumes that block through its END line. A block of an unknown
        /// kind is not entered, so its lines are passed over one by one here, and its END line does
        /// not match ALGORITHMS. Each algorithm is added to the document as soon as it is read, in
        /// file order.
        /// </summary>
        private void ReadAlgorithms()
        {
            for (string[] S = NextLine(); S != null; S = NextLine())
            {
                if (S.Length == 0)
                {
                    break;
                }

                if (CheckEnd(S, "ALGORITHMS"))
                {
                    break;
                }

                if (S[0] == "START" && S.Length > 1)
                {
                    if (S[1] == "SMOKE")
                    {
                        _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    }
                    else
                        if (S[1] == "FIXED")
                    {
                        _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    }
                    else
                        if (S[1] == "DIFFFIXED")
                    {
                        _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    }
                    else
                        if (S[1] == "COMBINED")
                    {
                        _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    }
                    else
                    if (S[1] == "CLASSIC")
                    {
                        _Doc.AddSerializing(this, ReadClassicAlgorithm());
                    }
                    else
                        if (S[1] == "AREA")
                    {
                        _Doc.AddSerializing(this, ReadAreaAlgorithm());
                    }
                }
            }
        }
        #endregion

        #region OSP

        /// <summary>
        /// Fills the given period from lines up to END OUTPUTSIGNALPERIOD. ID and NAME go through
        /// locals because C# cannot pass a property by ref. Type, DelayTime and the rest are passed
        /// by ref directly, so they must be fields. A key with no value leaves its field unchanged,
        /// except NAME, which becomes empty.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] S = NextLine();
            uint ID = 0;
            string NAME = string.Empty;

            for (; S != null; S = NextLine())
            {
                if (S.Length == 0)
                    break;

                if (CheckEnd(S, "OUTPUTSIGNALPERIOD"))
                    break;

                if (S[0] == "ID")
                {
                    Assign(ref ID, S);
                    OSP.Id = ID;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref NAME, S);
                    OSP.Name = NAME;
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
        /// Creates each period with an empty name, id 0 and _System as parent, then overwrites
        /// these from its block before adding it to the document. Lines outside START
        /// OUTPUTSIGNALPERIOD blocks are ignored.
        /// </summary>
        private void ReadOutputSignalPeriods()
        {
            for (string[] S = NextLine(); S != null; S = NextLine())
            {
                if (S.Length == 0)
                    break;

                if (CheckEnd(S, "OUTPUTSIGNALPERIODS"))
                    break;

                if (S.Length > 1 && S[0] == "START" && S[1] == "OUTPUTSIGNALPERIOD")
                {
                    OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);

                    ReadOutputSignalPeriod(OSP);

                    _Doc.AddSerializing(this, OSP);
                }
            }
        }

        /// <summary>
        /// Writes one block per period, in the document's order, with the keys
        /// ReadOutputSignalPeriod reads.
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

        #endregion

        #region Texts

        /// <summary>
        /// Indent is the caller's depth, and the fields get one more tab. The text is written as
        /// the rest of its line, which NextLine returns whole.
        /// </summary>
        private void WriteTextRecord(TextRecord R, string Indent)
        {
            WL(Indent + "START TEXT");
            WL(Indent + "\tZONE " + R.Zone.ToString());
            WL(Indent + "\tADDRESS " + R.Address.ToString());
            {
                WL(Indent + "\tTEXT " + R.Text);
            }
            WL(Indent + "END TEXT");
        }

        /// <summary>
        /// Collects zone, address and text into locals and creates the record through
        /// DB.Records.CreateNew only after END TEXT, so all three values are set together. Missing
        /// keys give 0, 0 and an empty text. The text keeps its inner spaces because NextLine
        /// splits only once.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            UInt32 Zone = 0;
            UInt32 Address = 0;
            string TEXT = "";

            for (string[] S = NextLine(); S.Length > 0; S = NextLine())
            {
                if (CheckEnd(S, "TEXT"))
                    break;

                if (S[0] == "ZONE")
                    Assign(ref Zone, S);
                else if (S[0] == "ADDRESS")
                    Assign(ref Address, S);
                else if (S[0] == "TEXT")
                    Assign(ref TEXT, S);
            }

            TextRecord R = (TextRecord)DB.Records.CreateNew();
            R.Zone = Zone;
            R.Address = Address;
            R.Text = TEXT;

            return R;
        }

        /// <summary>
        /// Each nesting level adds one tab. With Indent "\t", the section lines use one tab, each
        /// TEXT block two, and its fields three.
        /// </summary>
        private void WriteTexts(TextDataBase DB, string Indent)
        {
            WL(Indent + "START TEXTS");

            foreach (TextRecord R in DB.Records)
            {
                WriteTextRecord(R, "\t" + Indent);
            }

            WL(Indent + "END TEXTS");
        }

        /// <summary>
        /// Writes only overrides: a record is saved when the system database has an entry at the
        /// same zone and address with different text. Records whose text matches the system text
        /// are not written, and neither are records with no system counterpart.
        /// ReadDisplayUnitTexts restores those present in the system database.
        /// </summary>
        private void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
        {
            WL(Indent + "START TEXTS");

            foreach (TextRecord R in DB.Records)
            {
                TextRecord SystemRecord = SystemDB.Find(R.Zone, R.Address);

                if (SystemRecord != null && R.Text != SystemRecord.Text)
                {
                    WriteTextRecord(R, "\t" + Indent);
                }
            }

            WL(Indent + "END TEXTS");
        }

        /// <summary>
        /// Runs after START TEXTS has been consumed. Every line before END TEXTS is taken as the
        /// opening of one TEXT block without checking its keyword. ReadTextRecord then consumes
        /// that block through END TEXT.
        /// </summary>
        private void ReadTexts(TextDataBase DB)
        {
            // Anfang der Texte lesen
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }
        }

        /// <summary>
        /// Reads the saved overrides the same way ReadTexts does, then adds a record for every
        /// system entry whose zone and address are still missing. Example: system texts (1,2) Door
        /// and (1,3) Exit with display texts (1,2) Door and (1,3) Gate are written as only (1,3)
        /// Gate. Reading then restores (1,3) Gate and adds (1,2) Door built from the system record.
        /// </summary>
        private void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
        {
            // Anfang der Texte lesen
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }

            foreach (TextRecord R in SystemDB.Records)
            {
                if (DB.Find(R.Zone, R.Address) == null)
                {
                    // Adds a new record constructed from R rather than R itself.
                    TextRecord REcopy = new TextRecord(R);
                    DB.AddSerializing(REcopy);
                }
            }
        }

        #endregion

    }

}
