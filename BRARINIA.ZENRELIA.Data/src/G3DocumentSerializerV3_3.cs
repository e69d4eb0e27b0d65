/*
 * Reads and writes the sections of a line-based text document format, where each section sits
 * between "START X" and "END X" lines and holds indented keyword-value lines. The write helpers
 * send each line to the StreamWriter in SW and, when Globals.AllWrite is set, copy it into that
 * builder too. The read helpers take a line from SR, copy it into Globals.AllRead, update the
 * optional progress bar, then trim the line and split it into a keyword and the rest. Each section
 * reader calls NextLine until CheckEnd matches its END marker, parses the keywords it knows into a
 * new object or a local, and passes the result to the document through AddSerializing. The
 * routines use _Doc, _System and the streams directly, so these must be assigned before any
 * section is read or written.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;

using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    #region G3 Document Version 3.3.x Serialization Class

    public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
    {
        #region IDocumentSerializer Members

        /// <summary>
        /// Optional. When it is set and _FileSize is nonzero, every NextLine call moves its Value
        /// to the percentage of the file read so far.
        /// </summary>
        public System.Windows.Forms.ProgressBar OpenSaveProgressBar { get; set; }
        /// <summary>
        /// Total size used as the divisor for the progress percentage. A value of zero turns
        /// progress updates off, which also avoids a division by zero.
        /// </summary>
        private readonly long _FileSize;
        private IDocument _Doc;
        private EBLSystem _System;
        private ControlUnit _CurrentControlUnit;
        public ControlUnit CurrentControlUnit { get { return _CurrentControlUnit; } set { _CurrentControlUnit = value; } }
        private StreamWriter _SW;
        private StreamReader _SR;
        /// <summary>
        /// Format identifier reported by this serializer for the text layout it reads and writes.
        /// </summary>
        public string DocumentVersionString => "G3 3.3.0";

        public StreamWriter SW { get => _SW; set => _SW = value; }
        public StreamReader SR { get => _SR; set => _SR = value; }
        #endregion

        #region Write routines
        /// <summary>
        /// Calls ToString on the argument for both outputs, so a null argument throws before
        /// anything is written.
        /// </summary>
        private void WL(object s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.AppendLine(s.ToString());
            _SW.WriteLine(s.ToString());
        }

        /// <summary>
        /// Writes without a line break, so a caller can build one output line from several pieces.
        /// </summary>
        private void W(string s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.Append(s.ToString());
            _SW.Write(s);
        }

        private void W(char s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.Append(s);
            _SW.Write(s);
        }

        private void WL()
        {
            if (Globals.AllWrite != null) Globals.AllWrite.AppendLine("");
            _SW.WriteLine();
        }

        /// <summary>
        /// Formats the text separately for each target, but both targets receive the same string.
        /// </summary>
        private void WL(string format, object s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.AppendLine(String.Format(format, s));
            _SW.WriteLine(String.Format(format, s));
        }
        #endregion

        #region Read Routines

        /// <summary>
        /// Returns null at end of stream. StringBuilder.AppendLine(null) then records only a line
        /// break in the AllRead copy.
        /// </summary>
        private string RL()
        {
            string result = _SR.ReadLine();
            if (Globals.AllRead != null) Globals.AllRead.AppendLine(result);
            return result;
        }

        private string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Trims the line and splits it at the first space or tab into at most two parts, so a
        /// value can keep its inner spaces. For example, "\t\tNAME Main Hall " becomes ["NAME",
        /// "Main Hall"]. A blank line becomes a one-element array holding an empty string, not an
        /// empty array. End of stream returns null.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string result = RL();

            // Update the progress bar if there is one
            if (OpenSaveProgressBar != null && _FileSize != 0)
            {
                // The multiplication is done on long values before the division, so integer
                // truncation happens only once. For example, 4096 of 16384 bytes gives 25. The
                // base stream position counts bytes the reader has buffered, so the bar can run
                // ahead of the line being parsed.
                OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
            }

            if (result != null)
            {
                result = result.Trim();
                return result.Split(new char[] { ' ', '\t' }, 2);
            }
            else
                return null;
        }

        /// <summary>
        /// Joins the two tokens without the space and compares the result with "END" plus the tag.
        /// "END SMOKE" gives "ENDSMOKE" and matches the tag "SMOKE". A single token "ENDSMOKE"
        /// matches as well. The match is exact, so "END TEXTS" does not close a "TEXT" block. S
        /// must not be null.
        /// </summary>
        private bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
                return (S[0] == "END" + EndString);
            else
                return (S[0] + S[1] == "END" + EndString);
        }

        #region Assignment Routines
        /// <summary>
        /// Each numeric and bool overload leaves the variable unchanged when no value follows the
        /// keyword. It throws the Parse exception when the value text is malformed.
        /// </summary>
        private void Assign(ref uint Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = UInt32.Parse(Values[1]);
        }
        private void Assign(ref int Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = Int32.Parse(Values[1]);
        }
        private void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = Boolean.Parse(Values[1]);
        }
        /// <summary>
        /// Unlike the other overloads, a missing value resets the string to empty instead of
        /// leaving it unchanged.
        /// </summary>
        private void Assign(ref string Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = Values[1];
            else
                Variable = String.Empty;
        }

        private void Assign(ref float Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = Single.Parse(Values[1]);
        }

        /// <summary>
        /// Looks up the named time channel in the document. A keyword with no value clears the
        /// reference to null.
        /// </summary>
        private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = _Doc.FindTimeChannel(Values[1]);
            else
                Variable = null;
        }

        /// <summary>
        /// Looks up the named algorithm in the document, passing both type numbers as filters. A
        /// keyword with no value clears the reference to null.
        /// </summary>
        private void AssignAlgorithm(ref Units.Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
        {
            if (Values.Length > 1)
                Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
            else
                Variable = null;
        }
        #endregion

        #region Misc. Routines
        /// <summary>
        /// Name is joined to the object's name with no separator, so the caller must include the
        /// trailing space. A null object writes the bare keyword, which the Assign-style readers
        /// treat as a missing value.
        /// </summary>
        private void WriteEBLObject(string Name, EBLObject Variable)
        {
            if (Variable != null)
                WL(Name + Variable.Name);
            else
                WL(Name);
        }

        /// <summary>
        /// Tries four layouts in order: colon or dot as the time separator, each with and then
        /// without seconds. The first one that parses wins. The bare catch blocks also catch a
        /// missing S[1], so that case and any unparseable text return DateTime.MinValue. The null
        /// provider means the current culture is used.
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
                            return DateTime.MinValue;
                        }
                    }
                }
            }
        }
        #endregion

        #region G3DocumentHistory
        /// <summary>
        /// Writes nothing, so files in this format contain no history section.
        /// </summary>
        private void WriteDocumentHistory()
        {
            // No history in V3.3
        }

        /// <summary>
        /// Consumes nothing, so the stream position is left for the next section reader.
        /// </summary>
        private void ReadDocumentHistory()
        {
            // No history in V3.3
        }
        #endregion

        #region Convention

        /// <summary>
        /// Writes the three-line convention section that ReadConvention reads back line by line.
        /// </summary>
        private void WriteConvention()
        {
            WL("START CONVENTION");
            WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            WL("END CONVENTION");
        }

        /// <summary>
        /// Reads by position, not by keyword. It expects the first line to carry the number as its
        /// second token and the next line to be the END marker. The second NextLine call consumes
        /// that END line, so the next section reader starts on its own START line.
        /// </summary>
        private void ReadConvention()
        {
            string[] line = NextLine();
            _Doc.ConventionId = Int32.Parse(line[1]);
            // Read the END CONVENTION
            line = NextLine();
        }
        #endregion

        #region Zones
        /// <summary>
        /// Each zone is written as its number followed by its name. The name may contain spaces
        /// because the reader splits only once.
        /// </summary>
        private void WriteZones()
        {
            WL("START ZONES");
            foreach (AlarmZone AZ in _Doc.Zones)
            {
                WL(String.Format("\t{0} {1}", AZ.Zone, AZ.Name));
            }
            WL("END ZONES");
        }

        private void ReadZones()
        {
            // Clearing first makes loading replace the zone list instead of adding to what is
            // already there.
            _Doc.Zones.Clear();
            for (string[] S = NextLine(); !IsEnd(S, "ZONES"); S = NextLine())
            {
                // The first token must parse as an unsigned zone number. A line without a name
                // gives an empty name, and AlarmPointCount starts at zero.
                AlarmZone AZ = new AlarmZone() { Zone = UInt32.Parse(S[0]), Name = S.Length > 1 ? S[1] : String.Empty, AlarmPointCount = 0 };
                _Doc.Zones.AddAlarmZone(AZ);
            }
        }
        #endregion

        #region Algorithms
        /// <summary>
        /// The reader looks values up by keyword, so the order of these lines is not significant.
        /// Each keyword written here must match one that ReadSmokeAlgorithm recognises, or that
        /// value is dropped on load.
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

        /// <summary>
        /// Writes the FIXED block with the three level keywords that ReadFixedAlgorithm parses.
        /// </summary>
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

        /// <summary>
        /// Writes the same levels as FIXED plus the delay and step-down fields, which
        /// ReadDiffFixedAlgorithm reads back.
        /// </summary>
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

        /// <summary>
        /// Writes both the offset pair and the level pair that ReadCombinedDecisionAlgorithm
        /// expects.
        /// </summary>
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

        /// <summary>
        /// Writes the CLASSIC block, including the sample interval that ReadClassicAlgorithm reads
        /// back.
        /// </summary>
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
        /// Fallback used for any algorithm that matches none of the five subtypes. It writes only
        /// the identity fields and no abbreviation or thresholds.
        /// </summary>
        private void WriteAreaAlgorithm(Algorithm A)
        {
            WL("\tSTART AREA");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\tEND AREA");
        }

        private void WriteAlgorithms()
        {
            WL("START ALGORITHMS");
            foreach (Algorithm A in _Doc.Algorithms)
            {
                // The checks below run in this order, and the first successful cast decides which
                // block an algorithm gets. This matters only if one object can match more than one
                // cast.
                SmokeAlgorithm SA = A as SmokeAlgorithm;
                FixedAlgorithm FA = A as FixedAlgorithm;
                DiffFixedAlgorithm DFA = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CDA = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm OA = A as ClassicAlgorithm;

                if (SA != null)
                {
                    this.WriteSmokeAlgorithm(SA);
                    continue;
                }
                if (FA != null)
                {
                    this.WriteFixedAlgorithm(FA);
                    continue;
                }
                if (DFA != null)
                {
                    this.WriteDiffFixedAlgorithm(DFA);
                    continue;
                }
                if (CDA != null)
                {
                    this.WriteCombinedDecisionAlgorithm(CDA);
                    continue;
                }
                if (OA != null)
                {
                    this.WriteClassicAlgorithm(OA);
                    continue;
                }
                // Anything not matched above is written as an AREA block, and ReadAreaAlgorithm
                // rebuilds it as a plain Algorithm with type 4.
                this.WriteAreaAlgorithm(A);
            }
            WL("END ALGORITHMS");
        }

        /// <summary>
        /// Called after the "START SMOKE" line has been consumed, and reads through the matching
        /// END line. Unknown keywords are skipped. A numeric keyword with no value throws because
        /// tmpLine[1] does not exist. Name and abbreviation become empty instead.
        /// </summary>
        private Units.Algorithm ReadSmokeAlgorithm()
        {
            SmokeAlgorithm SA = new SmokeAlgorithm(_System);

            string[] tmpLine = NextLine();
            // The loop also stops at end of stream (null), so a truncated file returns a partly
            // filled algorithm instead of throwing.
            while (tmpLine != null && tmpLine.Length != 0 && !CheckEnd(tmpLine, "SMOKE"))
            {
                if (tmpLine[0] == "ID")
                    SA.Id = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "NAME")
                    SA.Name = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "ABBREVIATION")
                    SA.Abbreviation = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "LOOPUNITTYPE")
                    SA.LoopUnitType = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "OFFSETSMOULDERING")
                    SA.OffsetSmouldering = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "OFFSETPREWARNING")
                    SA.OffsetPreWarning = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "OFFSETALARM")
                    SA.OffsetAlarm = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELHEAVYSMOKE")
                    SA.LevelHeavySmoke = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "STEP")
                    SA.Step = UInt32.Parse(tmpLine[1]);
                tmpLine = NextLine();
            };
            return SA;
        }

        /// <summary>
        /// Uses the same read pattern as ReadSmokeAlgorithm, stopping at "END FIXED" and reading
        /// only the fixed-level keywords.
        /// </summary>
        private Units.Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm FA = new FixedAlgorithm(_System);

            string[] tmpLine = NextLine();
            while (tmpLine != null && tmpLine.Length != 0 && !CheckEnd(tmpLine, "FIXED"))
            {
                if (tmpLine[0] == "ID")
                    FA.Id = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "NAME")
                    FA.Name = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "ABBREVIATION")
                    FA.Abbreviation = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "LOOPUNITTYPE")
                    FA.LoopUnitType = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELPREWARNING")
                    FA.LevelPreWarning = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELALARM")
                    FA.LevelAlarm = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELHEAVYHEAT")
                    FA.LevelHeavyHeat = UInt32.Parse(tmpLine[1]);
                tmpLine = NextLine();
            };
            return FA;
        }

        /// <summary>
        /// Reads the FIXED keywords plus the delay and step-down values until "END DIFFFIXED".
        /// </summary>
        private Units.Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm DFA = new DiffFixedAlgorithm(_System);

            string[] tmpLine = NextLine();
            while (tmpLine != null && tmpLine.Length != 0 && !CheckEnd(tmpLine, "DIFFFIXED"))
            {
                if (tmpLine[0] == "ID")
                    DFA.Id = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "NAME")
                    DFA.Name = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "ABBREVIATION")
                    DFA.Abbreviation = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "LOOPUNITTYPE")
                    DFA.LoopUnitType = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELPREWARNING")
                    DFA.LevelPreWarning = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELALARM")
                    DFA.LevelAlarm = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELHEAVYHEAT")
                    DFA.LevelHeavyHeat = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "DELAYTIME")
                    DFA.DelayTime = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "DELTAVALUEFORSTEPDOWN")
                    DFA.DeltaValueForStepDown = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "STEPDOWN")
                    DFA.StepDown = UInt32.Parse(tmpLine[1]);
                tmpLine = NextLine();
            };
            return DFA;
        }

        /// <summary>
        /// Reads both offsets and both levels until "END COMBINED". Any other keyword is ignored.
        /// </summary>
        private Units.Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm CDA = new CombinedDecisionAlgorithm(_System);

            string[] tmpLine = NextLine();
            while (tmpLine != null && tmpLine.Length != 0 && !CheckEnd(tmpLine, "COMBINED"))
            {
                if (tmpLine[0] == "ID")
                    CDA.Id = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "NAME")
                    CDA.Name = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "ABBREVIATION")
                    CDA.Abbreviation = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "LOOPUNITTYPE")
                    CDA.LoopUnitType = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "OFFSETPREWARNING")
                    CDA.OffsetPreWarning = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "OFFSETALARM")
                    CDA.OffsetAlarm = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELPREWARNING")
                    CDA.LevelPreWarning = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELALARM")
                    CDA.LevelAlarm = UInt32.Parse(tmpLine[1]);
                tmpLine = NextLine();
            };
            return CDA;
        }

        /// <summary>
        /// Reads until "END CLASSIC", including the sample interval.
        /// </summary>
        private Units.Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm OA = new ClassicAlgorithm(_System);

            string[] tmpLine = NextLine();
            while (tmpLine != null && tmpLine.Length != 0 && !CheckEnd(tmpLine, "CLASSIC"))
            {
                if (tmpLine[0] == "ID")
                    OA.Id = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "NAME")
                    OA.Name = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "ABBREVIATION")
                    OA.Abbreviation = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "LOOPUNITTYPE")
                    OA.LoopUnitType = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "OFFSETPREWARNING")
                    OA.OffsetPreWarning = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "OFFSETALARM")
                    OA.OffsetAlarm = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "LEVELHEAVYSMOKE")
                    OA.LevelHeavySmoke = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "SAMPLEINTERVAL")
                    OA.SampleInterval = UInt32.Parse(tmpLine[1]);
                tmpLine = NextLine();
            };
            return OA;
        }

        private Units.Algorithm ReadAreaAlgorithm()
        {
            // The plain base type is built with a parameterless constructor, so the parent system
            // and the algorithm type are set afterwards instead of through the constructor.
            Algorithm A = new Algorithm();
            A.Parent = _System;
            A.AlgorithmType = 4; // AreaAlgorithm

            string[] tmpLine = NextLine();
            while (tmpLine != null && tmpLine.Length != 0 && !CheckEnd(tmpLine, "AREA"))
            {
                if (tmpLine[0] == "ID")
                    A.Id = UInt32.Parse(tmpLine[1]);
                else if (tmpLine[0] == "NAME")
                    A.Name = tmpLine.Length > 1 ? tmpLine[1] : string.Empty;
                else if (tmpLine[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = UInt32.Parse(tmpLine[1]);
                tmpLine = NextLine();
            };
            return A;
        }

        /// <summary>
        /// Dispatches on the second token of each START line. A START line with an unknown kind,
        /// and every line inside that block, is skipped because none of them matches "END
        /// ALGORITHMS" or a known START line.
        /// </summary>
        private void ReadAlgorithms()
        {
            for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "ALGORITHMS"); line = NextLine())
            {
                if (line[0] == "START" && line.Length > 1)
                {
                    if (line[1] == "SMOKE")
                        _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    else if (line[1] == "FIXED")
                        _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    else if (line[1] == "DIFFFIXED")
                        _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    else if (line[1] == "COMBINED")
                        _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    else if (line[1] == "CLASSIC")
                        _Doc.AddSerializing(this, ReadClassicAlgorithm());
                    else if (line[1] == "AREA")
                        _Doc.AddSerializing(this, ReadAreaAlgorithm());
                }
            }
        }
        #endregion

        #region Times
        /// <summary>
        /// Id and Name go through locals because they cannot be passed by ref, while Type and the
        /// timing values can be passed straight to Assign. A keyword with no value leaves the
        /// current value in place, except NAME, which becomes empty.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] line = NextLine();
            uint tmpId = 0;
            string tmpName = String.Empty;

            // Stops at "END OUTPUTSIGNALPERIOD" or at end of stream. Lines with unrecognised
            // keywords are ignored.
            while (line != null && line.Length != 0 && !CheckEnd(line, "OUTPUTSIGNALPERIOD"))
            {
                if (line[0] == "ID")
                {
                    this.Assign(ref tmpId, line);
                    OSP.Id = tmpId;
                }
                else if (line[0] == "NAME")
                {
                    this.Assign(ref tmpName, line);
                    OSP.Name = tmpName;
                }
                else if (line[0] == "TYPE")
                    this.Assign(ref OSP.Type, line);
                else if (line[0] == "DELAYTIME")
                    this.Assign(ref OSP.DelayTime, line);
                else if (line[0] == "PULSELENGTH")
                    this.Assign(ref OSP.PulseLength, line);
                else if (line[0] == "PULSEOFF")
                    this.Assign(ref OSP.PulseOff, line);
                else if (line[0] == "DEACTIVATION")
                    this.Assign(ref OSP.DeActivation, line);
                line = NextLine();
            };
        }

        /// <summary>
        /// Reads until "END OUTPUTSIGNALPERIODS". Only lines that are exactly "START
        /// OUTPUTSIGNALPERIOD" start a record, and anything else between records is skipped.
        /// </summary>
        private void ReadOutputSignalPeriods()
        {
            for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "OUTPUTSIGNALPERIODS"); line = NextLine())
            {
                if (line.Length > 1 && line[0] == "START" && line[1] == "OUTPUTSIGNALPERIOD")
                {
                    // Created with an empty name and id 0, then filled from the block before it is
                    // added. A block without ID or NAME keeps these values.
                    OutputSignalPeriod OSP = new OutputSignalPeriod(string.Empty, 0, _System);
                    ReadOutputSignalPeriod(OSP);
                    _Doc.AddSerializing(this, OSP);
                }
            }
        }


        /// <summary>
        /// The keywords written here match the ones ReadOutputSignalPeriod recognises, so a written
        /// period reads back with the same fields.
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
        /// Write a text record
        /// </summary>
        /// <param name="R">The TextRecord to write</param>
        /// <param name="Indent">Amount of indent</param>
        private void WriteTextRecord(TextRecord R, string Indent)
        {
            // Indent is prepended to every line, and the field lines get one extra tab.
            WL(Indent + "START TEXT");
            WL(Indent + "\tZONE " + R.Zone.ToString());
            WL(Indent + "\tADDRESS " + R.Address.ToString());
            WL(Indent + "\tTEXT " + R.Text);
            WL(Indent + "END TEXT");
        }

        /// <summary>
        /// Reads a single text
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint txtZone = 0;
            uint txtAddress = 0;
            string txtString = "";

            // Called after "START TEXT" has been read. Missing keywords leave zone 0, address 0
            // and an empty text. The loop checks only for an empty array, not for null.
            for (string[] S = NextLine(); S.Length != 0 && !CheckEnd(S, "TEXT"); S = NextLine())
            {
                if (S[0] == "ZONE")
                    Assign(ref txtZone, S);
                else if (S[0] == "ADDRESS")
                    Assign(ref txtAddress, S);
                else if (S[0] == "TEXT")
                    Assign(ref txtString, S);
            }

            // The record comes from the collection's CreateNew factory and is cast to TextRecord.
            // It is returned for the caller to register through AddSerializing.
            TextRecord TR = (TextRecord)DB.Records.CreateNew();
            TR.Zone = txtZone;
            TR.Address = txtAddress;
            TR.Text = txtString;
            return TR;

        }

        /// <summary>
        /// Write a collection of text records.  
        /// </summary>
        /// <param name="DB">The collection of text reocrds</param>
        /// <param name="Indent">Indent for each record</param>
        private void WriteTexts(TextDataBase DB, string Indent)
        {
            // Records are indented one tab deeper than the TEXTS frame.
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                WriteTextRecord(R, "\t" + Indent);
            }
            WL(Indent + "END TEXTS");
        }

        /// <summary>
        /// Write only those texts that do not match with the corresponding
        /// TextRecord in the System database.  
        /// </summary>
        /// <param name="DB">The collection of text records</param>
        /// <param name="SystemDB">The System Text Database</param>
        /// <param name="Indent">Indent for each record</param>
        private void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
        {
            // A record is written only when the system database has a record with the same zone
            // and address and that record's text differs. Records that match the system text, or
            // that have no system counterpart, are left out of the file.
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                TextRecord SystemR = SystemDB.Find(R.Zone, R.Address);
                if (SystemR != null && R.Text != SystemR.Text)
                {
                    this.WriteTextRecord(R, "\t" + Indent);
                }
            }
            WL(Indent + "END TEXTS");

        }

        /// <summary>
        /// Reads a collection of texts
        /// </summary>
        /// <param name="DB">The Text Data Base</param>
        private void ReadTexts(TextDataBase DB)
        {
            // Any line other than "END TEXTS" is treated as the opening of a record, and
            // ReadTextRecord consumes through its "END TEXT" line.
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }
        }

        /// <summary>
        /// Reads the stored texts like ReadTexts, then fills in the zone and address pairs that the
        /// file does not contain, using the system database as the list of pairs.
        /// </summary>
        private void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
        {
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }

            // Since Display Units do not support all Zone/Addr Combinations, we need to check if
            // there are any Zone/Addr Combinations that exist in the System Database that
            // do not exist in the Display Unit Database.
            foreach (TextRecord TR in SystemDB.Records)
            {
                // Find by zone and address is what decides whether a system entry is already
                // covered by a record read from the file.
                if (DB.Find(TR.Zone, TR.Address) == null)
                {
                    // We need to add the Text Record to the Display Unit Database with an empty string.
                    // It will use the System Text Record if it exists.  
                    TextRecord newTR;
                    // The empty text stands for a record that was not written because it matched
                    // the system text, as WriteDisplayUnitTexts leaves such records out.
                    newTR = new TextRecord(TR.Zone, TR.Address, String.Empty);
                    DB.AddSerializing(newTR);
                }
            }
        }

        #endregion

        #endregion
    }
    #endregion
}
