/*
 * Reads and writes a line-based text format made of sections, each opened by a "START X" line and
 * closed by an "END X" line, holding tab-indented "KEY value" lines. Writing goes through the WL/W
 * helpers, which write to SW and also copy the text into Globals.AllWrite when that is set.
 * Reading goes through RL and NextLine, which copy each line into Globals.AllRead, update the
 * optional progress bar, trim the line and split it into a key and the rest of the line. The Read
 * methods start on the line after their own START line and stop at the matching END line, ignoring
 * keys they do not know. Objects they build get _System as parent and are handed to _Doc or a text
 * database through AddSerializing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
    {
        /// <summary>
        /// Byte length of the file being read, used only to scale the progress bar; while it is 0
        /// the bar is never touched, which also avoids dividing by zero.
        /// </summary>
        readonly long _FileSize;
        /// <summary>
        /// Document whose zones, algorithms, output signal periods and convention the Read and
        /// Write methods fill or emit.
        /// </summary>
        IDocument _Doc;

        /// <summary>
        /// Passed as owner to every algorithm and output signal period created while reading.
        /// </summary>
        EBLSystem _System;
        ControlUnit _CurrentControlUnit;

        /// <summary>
        /// Optional; when left null, reading runs without any progress reporting.
        /// </summary>
        public ProgressBar OpenSaveProgressBar { get; set; }
        public ControlUnit CurrentControlUnit
        { get { return _CurrentControlUnit; } set { _CurrentControlUnit = value; } }

        public string DocumentVersionString => "G3 3.2.0";
        
        /// <summary>
        /// Every helper writes through _SW or reads through _SR directly, so SW must be assigned
        /// before any Write method runs and SR before any Read method runs.
        /// </summary>
        StreamWriter _SW;
        StreamReader _SR;
        public StreamWriter SW { get { return _SW; } set { _SW = value; } }
        public StreamReader SR { get { return _SR; } set { _SR = value; } }

        /// <summary>
        /// Writes the value's ToString plus a line end to the output, and the same text to
        /// Globals.AllWrite when it is set, so both hold identical output.
        /// </summary>
        void WL(object s)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine(s.ToString());
            }

            _SW.WriteLine(s.ToString());
        }

        /// <summary>
        /// Same as WL but without a line end, for building a line from several pieces.
        /// </summary>
        void W(string s)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.Append(s.ToString());
            }

            _SW.Write(s);
        }

        void W(char s)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.Append(s);
            }

            _SW.Write(s);
        }

        void WL()
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine("");
            }

            _SW.WriteLine();
        }

        /// <summary>
        /// Formats once for each target; the format must use only placeholder {0}, since a single
        /// argument is supplied.
        /// </summary>
        void WL(string format, object s)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine(string.Format(format, s));
            }

            _SW.WriteLine(string.Format(format, s));
        }

        /// <summary>
        /// Returns null at end of stream, and that null is what lets the section loops that test S
        /// != null stop on a truncated file.
        /// </summary>
        string RL()
        {
            string ret = _SR.ReadLine();
            if (Globals.AllRead != null)
            {
                Globals.AllRead.AppendLine(ret);
            }

            return ret;
        }

        string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Reads through RL, so the line always comes from _SR. Returns null at end of stream,
        /// otherwise the trimmed line split into at most two parts.
        /// </summary>
        string[] NextLine(StreamReader R)
        {
            string L = RL();

            if (OpenSaveProgressBar != null && _FileSize != 0)
            {
                // Percentage of bytes consumed, e.g. position 512 of 2048 gives 100*512/2048 = 25.
                // StreamReader reads its base stream in buffered blocks, so Position runs ahead of
                // the line just parsed and the bar can reach 100 before the last lines are
                // handled.
                OpenSaveProgressBar.Value = (int)((100L * _SR.BaseStream.Position) / _FileSize);
            }

            if (L != null)
            {
                // Trimming removes the tab indentation the writers add. The split limit of 2 keeps
                // the value whole, e.g. "\t\tNAME Zone A east" becomes ["NAME", "Zone A east"], so
                // names and texts may contain spaces. A blank line gives a one-element array
                // holding an empty string.
                L = L.Trim();
                return L.Split(new char[] { ' ', '\t' }, 2);
            }

            return null;
        }

        /// <summary>
        /// Joins the two parts before comparing, so both "END SMOKE" and "ENDSMOKE" match EndString
        /// "SMOKE". A line with extra words such as "END SMOKE X" does not match, because the
        /// second part is "SMOKE X".
        /// </summary>
        bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
            {
                return S[0] == "END" + EndString;
            }

            return (S[0] + S[1]) == ("END" + EndString);
        }

        /// <summary>
        /// When the line has only a key, Variable keeps its previous value, so defaults set before
        /// the call survive; a value that is not a whole number, or is negative, makes uint.Parse
        /// throw.
        /// </summary>
        void Assign(ref uint Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = uint.Parse(Values[1]);
            }
        }

        void Assign(ref int Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = int.Parse(Values[1]);
            }
        }

        /// <summary>
        /// bool.Parse accepts "True" or "False" in any letter case, which matches what
        /// bool.ToString writes.
        /// </summary>
        void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = bool.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Unlike the numeric overloads, a key with no value resets the target to an empty string.
        /// This is how a value written as empty reads back, since trimming removes the trailing
        /// space.
        /// </summary>
        void Assign(ref string Variable, string[] Values)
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
        /// float.Parse uses the current culture, so the decimal separator expected here depends on
        /// the machine's regional settings.
        /// </summary>
        void Assign(ref float Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = float.Parse(Values[1]);
            }
        }

        /// <summary>
        /// A key with no value yields null, otherwise whatever _Doc.FindTimeChannel returns for the
        /// name.
        /// </summary>
        void AssignTimeChannel(ref EBLObject Variable, string[] Values)
        {
            Variable = Values.Length > 1 ? _Doc.FindTimeChannel(Values[1]) : null;
        }

        /// <summary>
        /// A key with no value yields null; otherwise the name is looked up in _Doc together with
        /// the given algorithm type and loop unit type.
        /// </summary>
        void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
        {
            Variable = Values.Length > 1 ? _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType) : null;
        }

        /// <summary>
        /// Name must already end with its separator, since the object's name is appended directly.
        /// For a null object only the key is written, which trims to a single token on reading and
        /// so comes back as null through AssignTimeChannel.
        /// </summary>
        void WriteEBLObject(string Name, EBLObject Variable)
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
        /// Tries four exact formats in turn: with and without seconds, with ':' or '.' as time
        /// separator. A null format provider means the current culture.
        /// </summary>
        DateTime ParseDownloadedTime(string[] S)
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
                    try
                    {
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
                            // No format matched. The catch also covers a line with no value, where
                            // S[1] throws, so that case returns MinValue as well.
                            return DateTime.MinValue;
                        }
                    }
                }
            }
        }

        void WriteDocumentHistory()
        {
            
        }

        void ReadDocumentHistory()
        {
            
        }

        void WriteConvention()
        {
            // Three-line section; ReadConvention depends on the number line coming directly after
            // START.
            WL("START CONVENTION");
            WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            WL("END CONVENTION");
        }

        /// <summary>
        /// Expects START CONVENTION to be consumed already: the first line read must be the number
        /// line, whose value is parsed with Int32.Parse.
        /// </summary>
        void ReadConvention()
        {
            String[] S = NextLine();
            _Doc.ConventionId = Int32.Parse(S[1]);

            // Consumes the END CONVENTION line without checking it, so the next reader starts on
            // the following section.
            S = NextLine();
        }


        void WriteZones()
        {
            // Each zone is one line: the zone number, then the name, which may contain spaces
            // because the reader keeps the rest of the line as the name.
            WL("START ZONES");
            foreach (AlarmZone Z in _Doc.Zones)
            {
                WL(string.Format("\t{0} {1}", Z.Zone, Z.Name));
            }
            WL("END ZONES");
        }

        void ReadZones()
        {
            // Existing zones are dropped first, so reading replaces the zone list instead of
            // merging into it.
            _Doc.Zones.Clear();

            String[] S = NextLine();
            while (!IsEnd(S, "ZONES"))
            {
                // S[0] is the zone number itself, not a key. The point count starts at 0 because
                // the section does not store it.
                AlarmZone Zone = new AlarmZone
                {
                    Zone = UInt32.Parse(S[0]), 
                    Name = S.Length > 1 ? S[1] : String.Empty,
                    AlarmPointCount = 0
                };
                _Doc.Zones.AddAlarmZone(Zone);

                S = NextLine();
            }
        }


        /// <summary>
        /// Key names written here must match the branches in ReadSmokeAlgorithm; a key with no
        /// matching branch would be ignored on reading.
        /// </summary>
        void WriteSmokeAlgorithm(SmokeAlgorithm A)
        {
            WL("\tSTART SMOKE");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\t\tABBREVIATION " + A.Abbreviation);
            WL("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering);
            WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
            WL("\t\tOFFSETALARM " + A.OffsetAlarm);
            WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
            WL("\t\tSTEP " + A.Step); 
            WL("\tEND SMOKE");
        }

        void WriteFixedAlgorithm(FixedAlgorithm A)
        {
            WL("\tSTART FIXED");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\t\tABBREVIATION " + A.Abbreviation);
            WL("\t\tLEVELPREWARNING " + A.LevelPreWarning);
            WL("\t\tLEVELALARM " + A.LevelAlarm);
            WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
            WL("\tEND FIXED");
        }

        void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
        {
            WL("\tSTART DIFFFIXED");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\t\tABBREVIATION " + A.Abbreviation);
            WL("\t\tLEVELPREWARNING " + A.LevelPreWarning);
            WL("\t\tLEVELALARM " + A.LevelAlarm);
            WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
            WL("\t\tDELAYTIME " + A.DelayTime);
            WL("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown);
            WL("\t\tSTEPDOWN " + A.StepDown);
            WL("\tEND DIFFFIXED");
        }

        void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
        {
            WL("\tSTART COMBINED");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\t\tABBREVIATION " + A.Abbreviation);
            WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
            WL("\t\tOFFSETALARM " + A.OffsetAlarm);
            WL("\t\tLEVELPREWARNING " + A.LevelPreWarning);
            WL("\t\tLEVELALARM " + A.LevelAlarm);
            WL("\tEND COMBINED");
        }

        void WriteClassicAlgorithm(ClassicAlgorithm A)
        {
            WL("\tSTART CLASSIC");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\t\tABBREVIATION " + A.Abbreviation);
            WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
            WL("\t\tOFFSETALARM " + A.OffsetAlarm);
            WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
            WL("\t\tSAMPLEINTERVAL " + A.SampleInterval);
            WL("\tEND CLASSIC");
        }

        /// <summary>
        /// Fallback writer for any algorithm that matched none of the typed checks; only the id,
        /// loop unit type and name are kept.
        /// </summary>
        void WriteAreaAlgorithm(Algorithm A)
        {
            WL("\tSTART AREA");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\tEND AREA");
        }

        /// <summary>
        /// Picks one writer for each algorithm by its runtime type, tried in the order listed; an
        /// object matching several casts gets the first writer that fits.
        /// </summary>
        void WriteAlgorithms()
        {
            WL("START ALGORITHMS");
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
                    // The result is always read back as a plain Algorithm through
                    // ReadAreaAlgorithm.
                    WriteAreaAlgorithm(A);
                }
            }
            WL("END ALGORITHMS");
        }

        /// <summary>
        /// Called after ReadAlgorithms has consumed START SMOKE. Fills a new SmokeAlgorithm until
        /// END SMOKE or end of stream; unknown keys are skipped, and missing keys leave the
        /// constructor's defaults.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {
            SmokeAlgorithm A = new SmokeAlgorithm(_System);

            String[] S = NextLine();
            while ((S != null) && (S.Length != 0) && !CheckEnd(S, "SMOKE"))
            {
                if (S[0] == "ID")
                {
                    // Numeric keys need a value: a bare "ID" line makes S[1] throw an
                    // IndexOutOfRangeException.
                    A.Id = UInt32.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    // Text keys tolerate a missing value and become empty, as happens when an
                    // empty name was written.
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
                S = NextLine();
            }
            return A;
        }

        /// <summary>
        /// Same loop as ReadSmokeAlgorithm, with the fixed-level keys and END FIXED as terminator.
        /// </summary>
        private Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm A = new FixedAlgorithm(_System);

            string[] S = NextLine();
            while ((S != null) && (S.Length != 0) && !CheckEnd(S, "FIXED"))
            {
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
                S = NextLine();
            }
            return A;
        }

        /// <summary>
        /// Same loop as ReadFixedAlgorithm plus the delay and step-down keys, ending at END
        /// DIFFFIXED.
        /// </summary>
        private Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);

            string[] S = NextLine();
            while ((S != null) && (S.Length != 0) && !CheckEnd(S, "DIFFFIXED"))
            {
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
                S = NextLine();
            }
            return A;
        }

        /// <summary>
        /// Reads the offset and level keys until END COMBINED.
        /// </summary>
        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);

            string[] S = NextLine();
            while ((S != null) && (S.Length != 0) && !CheckEnd(S, "COMBINED"))
            {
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
                S = NextLine();
            }
            return A;
        }

        /// <summary>
        /// Reads offsets, heavy smoke level and sample interval until END CLASSIC.
        /// </summary>
        private Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm A = new ClassicAlgorithm(_System);

            string[] S = NextLine();
            while ((S != null) && (S.Length != 0) && !CheckEnd(S, "CLASSIC"))
            {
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
                S = NextLine();
            }
            return A;
        }

        /// <summary>
        /// Builds a plain Algorithm, because the AREA block has no type line of its own.
        /// </summary>
        private Algorithm ReadAreaAlgorithm()
        {
            // AlgorithmType is fixed to 4 for every AREA block, since WriteAreaAlgorithm does not
            // write a type.
            Algorithm A = new Algorithm
            {
                Parent = _System, 
                AlgorithmType = 4
            };

            string[] S = NextLine();
            while ((S != null) && (S.Length != 0) && !CheckEnd(S, "AREA"))
            {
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
                S = NextLine();
            }
            return A;
        }

        /// <summary>
        /// Dispatches on "START &lt;kind&gt;" lines until END ALGORITHMS. A START line with an
        /// unknown kind is not an error: its inner lines and its END line match nothing here and
        /// are skipped one by one.
        /// </summary>
        void ReadAlgorithms()
        {
            string[] S = NextLine();

            while ((S != null) && (S.Length != 0) && !CheckEnd(S, "ALGORITHMS"))
            {
                if ((S[0] == "START") && (S.Length > 1))
                {
                    if (S[1] == "SMOKE")
                    {
                        // Each algorithm is added only after its whole block has been read, so it
                        // reaches the document with all its fields set.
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
                S = NextLine();
            }
        }

        /// <summary>
        /// Fills the given period in place until END OUTPUTSIGNALPERIOD; lines with unknown keys
        /// are skipped.
        /// </summary>
        void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            String[] S = NextLine();
            UInt32 ID = 0;
            String Name = String.Empty;

            while ((S != null) && (S.Length != 0) && !CheckEnd(S, "OUTPUTSIGNALPERIOD"))
            {
                if (S[0] == "ID")
                {
                    // Id and Name are read into locals and copied onto OSP, while the remaining
                    // members are passed by ref directly, which C# allows only for fields and not
                    // for properties.
                    Assign(ref ID, S);
                    OSP.Id = ID;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    OSP.Name = Name;
                }
                else if (S[0] == "TYPE")
                {
                    // A key with no value leaves the field as set by the OutputSignalPeriod
                    // constructor.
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

                S = NextLine();
            }
        }

        /// <summary>
        /// Reads periods until END OUTPUTSIGNALPERIODS; any line other than "START
        /// OUTPUTSIGNALPERIOD" is skipped.
        /// </summary>
        void ReadOutputSignalPeriods()
        {
            String[] S = NextLine();

            while ((S != null) && (S.Length != 0) && !CheckEnd(S, "OUTPUTSIGNALPERIODS"))
            {
                if ((S.Length > 1) && (S[0] == "START") && (S[1] == "OUTPUTSIGNALPERIOD"))
                {
                    // Created with an empty name and id 0, then overwritten by whatever ID and
                    // NAME lines the block holds.
                    OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
                    ReadOutputSignalPeriod(OSP);
                    _Doc.AddSerializing(this, OSP);
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes one START/END OUTPUTSIGNALPERIOD block per period, with keys matching those
        /// ReadOutputSignalPeriod looks for.
        /// </summary>
        void WriteOutputSignalPeriods()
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

        /// <summary>
        /// The inner key lines get one extra tab relative to the START and END lines. Indentation
        /// is only for readability, since the reader trims it.
        /// </summary>
        void WriteTextRecord(TextRecord R, String Indent)
        {
            WL(Indent + "START TEXT");
            WL(Indent + "\tZONE " + R.Zone.ToString());
            WL(Indent + "\tADDRESS " + R.Address.ToString());
            WL(Indent + "\tTEXT " + R.Text);
            WL(Indent + "END TEXT");
        }

        /// <summary>
        /// Called after the START TEXT line has been consumed. Collects zone, address and text
        /// until END TEXT; missing zone or address stay 0 and a missing text becomes empty.
        /// </summary>
        TextRecord ReadTextRecord(TextDataBase DB)
        {
            UInt32 Zone = 0, Address = 0;
            String Text = "";
            String[] S = NextLine();
            while (S.Length != 0 && !CheckEnd(S, "TEXT"))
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
                S = NextLine();
            }
            // The record comes from the database's own factory and is filled here; adding it to
            // the database is left to the caller.
            TextRecord TR = (TextRecord)DB.Records.CreateNew();
            TR.Zone = Zone;
            TR.Address = Address;
            TR.Text = Text;

            return TR;
        }

        /// <summary>
        /// Each record is nested one tab deeper than the TEXTS block that contains it.
        /// </summary>
        void WriteTexts(TextDataBase DB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                WriteTextRecord(R, "\t" + Indent);
            }
            WL(Indent + "END TEXTS");
        }


        /// <summary>
        /// Writes only the records that override a system text: a record is written when the system
        /// database has an entry at the same zone and address and the two texts differ. Records
        /// without a system counterpart are not written.
        /// </summary>
        void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
        {

            WL(Indent + "START TEXTS");

            foreach (TextRecord R in DB.Records)
            {
                TextRecord SysTextRecord = SystemDB.Find(R.Zone, R.Address);
                // E.g. zone 2, address 7 with text "Hall" against a system text "Corridor" is
                // written; if both read "Hall", the record is left out.
                if ((SysTextRecord != null) && (R.Text != SysTextRecord.Text))
                {
                    WriteTextRecord(R, "\t" + Indent);
                }
            }
            WL(Indent + "END TEXTS");
        }

        /// <summary>
        /// Consumes the START TEXT line of each record itself and lets ReadTextRecord read the
        /// body, so any line other than END TEXTS is taken as the start of a record.
        /// </summary>
        void ReadTexts(TextDataBase DB)
        {
            String[] S = NextLine();
            while (!CheckEnd(S, "TEXTS"))
            {
                // Records are added in file order, one for each START TEXT block.
                DB.AddSerializing(ReadTextRecord(DB));
                S = NextLine();
            }
        }

        /// <summary>
        /// Reads the stored override texts the same way as ReadTexts, then adds an entry for every
        /// system text the display unit database still lacks.
        /// </summary>
        void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
        {
            string[] S = NextLine();
            while (!CheckEnd(S, "TEXTS"))
            {
                DB.AddSerializing(ReadTextRecord(DB));
                S = NextLine();
            }

            // Are there texts missing in Display Unit data base (memory)
            // Add missing System texts to Display Unit data base
            foreach (TextRecord R in SystemDB.Records)
            {
                // Matching is by zone and address. Entries left out on writing because their text
                // equalled the system text come back here with an empty Text, not with the system
                // text.
                TextRecord DRecord = DB.Find(R.Zone, R.Address);
                if (DRecord == null)
                {
                    TextRecord TR = new TextRecord(R.Zone, R.Address, String.Empty);
                    DB.AddSerializing(TR);
                }
            }


        }

    }
}
