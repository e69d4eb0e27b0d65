/*
 * Reads and writes a document as indented plain text, one keyword and one value per line, with
 * each section wrapped in a "START X" and "END X" pair. Writers emit lines through WL and W, which
 * copy every line to Globals.AllWrite when it is set. Readers pull lines through RL and NextLine,
 * which copy each line to Globals.AllRead, trim it, split it into a keyword and the rest, and move
 * the progress bar. Each Read method starts just after its START line and loops until CheckEnd
 * matches its END line, leaving the reader on the next section. Readers and writers rely on _Doc,
 * _System and the matching SW or SR being set first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Document serializer Version 2.9
    /// </summary>
    public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
    {
        #region Fields

        private readonly string HausAlarm = "HAUSALARM";
        private ProgressBar _OpenSaveProgressBar;
        /// <summary>
        /// NextLine moves the progress bar only when this is nonzero; it is the divisor of the
        /// percentage.
        /// </summary>
        private readonly long _FileSize;
        private bool _fEBLWin = true;

        /// <summary>
        /// Target of the read results (through AddSerializing) and source of the name lookups in
        /// AssignTimeChannel and AssignAlgorithm.
        /// </summary>
        private IDocument _Doc;
        /// <summary>
        /// Passed as the parent to every algorithm and output signal period that the readers
        /// create.
        /// </summary>
        private EBLSystem _System;
        private ControlUnit _CurrentControlUnit;

        private StreamWriter _SW;
        private StreamReader _SR;

        #endregion

        #region Constructors

        public G3DocumentSerializerV2_9()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Set : For each open/save progress counting
        /// </summary>
        public ProgressBar OpenSaveProgressBar
        {
            get { return _OpenSaveProgressBar; }
            set { _OpenSaveProgressBar = value; }
        }


        /// <summary>
        /// Get/Set the current ControlUnit object
        /// </summary>
        public ControlUnit CurrentControlUnit
        {
            get { return _CurrentControlUnit; }
            set { _CurrentControlUnit = value; }
        }

        /// <summary>
        /// Get the document version string
        /// </summary>
        public string DocumentVersionString
        {
            // Fixed version text that callers can compare with the version a file was written
            // with.
            get { return "G3 2.9.0"; }
        }

        /// <summary>
        /// Get/Set the Document file write stream
        /// </summary>
        public StreamWriter SW
        {
            get { return _SW; }
            set { _SW = value; }
        }

        /// <summary>
        /// Get/Set the Document file read stream
        /// </summary>
        public StreamReader SR
        {
            get { return _SR; }
            set { _SR = value; }
        }
        #endregion

        /// <summary>
        /// Write string line
        /// </summary>
        /// <param name="S"></param>
        void WL(object S)
        {
            // The capture is written before the file so that it matches the file output line for
            // line. S must not be null, because ToString is called on it.
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine(S.ToString());
            }
            _SW.WriteLine(S.ToString());
        }

        void W(string S)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.Append(S.ToString());
            }
            _SW.Write(S);
        }

        void W(char S)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.Append(S);
            }
            _SW.Write(S);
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
        /// The text is formatted twice, once for the capture and once for the file, so both get the
        /// same line.
        /// </summary>
        void WL(string format, object S)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine(string.Format(format, S));
            }
            _SW.WriteLine(string.Format(format, S));
        }

        string RL()
        {
            // Returns null at end of stream, and NextLine passes that null on as its end signal.
            var item = _SR.ReadLine();
            if (Globals.AllRead != null)
            {
                Globals.AllRead.AppendLine(item);
            }
            return item;
        }

        string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Read line fromt file;
        /// when a document is read, the progress bar will
        /// count for total progress
        /// </summary>
        /// <returns></returns>
        string[] NextLine(StreamReader R)
        {
            var item = RL();

            // Example: after 5120 bytes of a 20480-byte file the bar shows 100 * 5120 / 20480 =
            // 25. The long arithmetic keeps 100 * Position from overflowing on large files.
            // Position counts the bytes the StreamReader has buffered, so the bar can run ahead of
            // the line just read.
            if ((_OpenSaveProgressBar != null) && (_FileSize != 0))
            {
                _OpenSaveProgressBar.Value = (int)(100L * _SR.BaseStream.Position / _FileSize);
            }

            if (item != null)
            {
                // Trim drops the tab indentation, so the depth of a line has no meaning when it is
                // read. A split limit of 2 keeps values that contain spaces in one piece:
                // "\t\tNAME Main hall" becomes ["NAME", "Main hall"]. A key with no value becomes
                // a one-element array.
                item = item.Trim();
                return item.Split(new[] { ' ', '\t' }, 2);
            }

            return null;
        }

        /// <summary>
        /// Joins the first two tokens without a space, so both "END SMOKE" and "ENDSMOKE" match
        /// EndString "SMOKE". "END SMOKE X" does not match, because its second token is "SMOKE X".
        /// S must not be null.
        /// </summary>
        bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
            {
                return S[0] == "END" + EndString;
            }

            return (S[0] + S[1]) == "END" + EndString;
        }

        /// <summary>
        /// Each numeric and bool overload leaves Variable unchanged when the line has only a key,
        /// so the value from before the line stays. Text that does not parse throws.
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

        void Assign(ref bool Variable, string[] Values)
        {
            // bool.Parse accepts "True" and "False" in any case, which is what bool.ToString
            // writes.
            if (Values.Length > 1)
            {
                Variable = bool.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Unlike the numeric overloads, a key with no value clears the string to empty.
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

        void Assign(ref float Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = float.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Looks up the time channel by its stored name. A bare key gives null, which is the form
        /// WriteEBLObject writes for a missing object.
        /// </summary>
        void AssignTimeChannel(ref EBLObject Variable, string[] Values)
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
        /// Looks up the algorithm by name together with its algorithm type and loop unit type, so
        /// an equal name under other types does not match.
        /// </summary>
        void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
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
        /// Name is the key together with its separator, so a missing object writes just the key. On
        /// read the key alone splits to one element, and the Assign readers turn that into null.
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
        /// Tries four layouts in turn: colon or dot as the time separator, each with and without
        /// seconds. If none matches, or S has no value element, the catch returns DateTime.MinValue
        /// rather than throwing.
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
                            return DateTime.MinValue;
                        }
                    }
                }
            }
        }

        #region DocumentHistory
        void WriteDocumentHistory()
        {
            
        }

        void ReadDocumentHistory()
        {

        }
        #endregion

        #region Convention
        /// <summary>
        /// Uses the same START/END framing as the other sections, and ReadConvention expects
        /// exactly this order of lines.
        /// </summary>
        void WriteConvention()
        {
            WL("START CONVENTION");
            WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            WL("END CONVENTION");
        }

        void ReadConvention()
        {
            // Reads by position, not by keyword. The first line must be CONVENTIONNUMBER with a
            // value, or the parse or the S[1] access throws. The second read only consumes the END
            // CONVENTION line.
            string[] S;
            S = NextLine();
            _Doc.ConventionId = Int32.Parse(S[1]);
            S = NextLine();
        }
        #endregion

        #region Algorithms
        /// <summary>
        /// Each algorithm block is indented one tab and its fields two. The matching Read method
        /// accepts the fields in any order.
        /// </summary>
        void WriteSmokeAlgorithm(SmokeAlgorithm A)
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

        void WriteFixedAlgorithm(FixedAlgorithm A)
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

        void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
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

        void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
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

        void WriteClassicAlgorithm(ClassicAlgorithm A)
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
        /// Writes only the fields shared by every algorithm. ReadAreaAlgorithm reads back ID,
        /// LOOPUNITTYPE and NAME and does not read an abbreviation.
        /// </summary>
        void WriteAreaAlgorithm(Algorithm A)
        {
            WL("\tSTART AREA");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\tEND AREA");
        }

        void WriteAlgorithms()
        {
            WL("START ALGORITHMS");

            // The first cast that succeeds picks the block. If one of these types derived from
            // another earlier in the chain, it would be written under the earlier tag. Any
            // algorithm that matches none of the casts is written as AREA.
            foreach (var A in _Doc.Algorithms)
            {
                var SA = A as SmokeAlgorithm;
                var FA = A as FixedAlgorithm;
                var DFA = A as DiffFixedAlgorithm;
                var CDA = A as CombinedDecisionAlgorithm;
                var CA = A as ClassicAlgorithm;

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
        /// Fields may come in any order, and keys it does not know are skipped. If END SMOKE is
        /// missing, the loop stops at end of stream and returns what it has read. A numeric key
        /// without a value throws on S[1].
        /// </summary>
        Algorithm ReadSmokeAlgorithm()
        {
            var A = new SmokeAlgorithm(_System);
            var S = NextLine();

            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "SMOKE"))
            {
                if (S[0] == "ID")
                {
                    A.Id = uint.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    // Unlike the numeric keys, a NAME or ABBREVIATION line without a value gives
                    // an empty string rather than throwing.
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

                S = NextLine();
            }

            return A;
        }

        /// <summary>
        /// Same key loop as ReadSmokeAlgorithm, with the three level fields of the FIXED block.
        /// </summary>
        Algorithm ReadFixedAlgorithm()
        {
            var A = new FixedAlgorithm(_System);
            var S = NextLine();

            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "FIXED"))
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

                S = NextLine();
            }

            return A;
        }

        /// <summary>
        /// Reads the FIXED fields plus the three step-down and delay fields that only the DIFFFIXED
        /// block carries.
        /// </summary>
        Algorithm ReadDiffFixedAlgorithm()
        {
            var A = new DiffFixedAlgorithm(_System);
            var S = NextLine();

            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "DIFFFIXED"))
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

                S = NextLine();
            }

            return A;
        }

        /// <summary>
        /// Reads both the offset and the level thresholds that the COMBINED block writes.
        /// </summary>
        Algorithm ReadCombinedDecisionAlgorithm()
        {
            var A = new CombinedDecisionAlgorithm(_System);
            var S = NextLine();

            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "COMBINED"))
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

                S = NextLine();
            }

            return A;
        }

        /// <summary>
        /// Reads the CLASSIC block, which adds SAMPLEINTERVAL to the smoke-style offsets.
        /// </summary>
        Algorithm ReadClassicAlgorithm()
        {
            var A = new ClassicAlgorithm(_System);
            var S = NextLine();

            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "CLASSIC"))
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

                S = NextLine();
            }

            return A;
        }

        Algorithm ReadAreaAlgorithm()
        {
            // A plain Algorithm with AlgorithmType 4 set here, because the AREA block carries no
            // type of its own.
            var A = new Algorithm()
            {
                Parent = _System,
                AlgorithmType = 4,
            };
            var S = NextLine();

            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "AREA"))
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

                S = NextLine();
            }

            return A;
        }

        void ReadAlgorithms()
        {
            var S = NextLine();

            // Dispatches on the tag after START, and each sub-reader consumes its block up to its
            // END line. A START line with an unknown tag is ignored. Its body and its END line are
            // then read by this loop as ordinary lines and skipped, because none of them is END
            // ALGORITHMS.
            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "ALGORITHMS"))
            {
                if (S[0] == "START")
                {
                    if (S.Length > 1)
                    {
                        if (S[1] == "SMOKE")
                        {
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

                S = NextLine();
            }
        }
        #endregion

        #region OutputSignalPeriods
        void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            var S = NextLine();
            // ID and NAME go through the locals U1 and T because ref can only take a field or
            // variable. Type and the fields after it are passed by ref directly, so they must be
            // fields of OutputSignalPeriod. U1 carries over between IDs only within one call, and
            // starts at 0.
            uint U1 = 0;
            var T = string.Empty;

            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "OUTPUTSIGNALPERIOD"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref U1, S);
                    OSP.Id = U1;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref T, S);
                    OSP.Name = T;
                }
                else if (S[0] == "TYPE")
                {
                    // The overload picked here follows the declared type of each field. A key
                    // without a value leaves that field at the value it had when the object was
                    // built.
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

        void ReadOutputSignalPeriods()
        {
            var S = NextLine();
            
            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "OUTPUTSIGNALPERIODS"))
            {
                // A new period is made with an empty name and id 0, filled from its block, and
                // only then added. A block with no ID line therefore keeps id 0.
                if ((S.Length > 1) && (S[0] == "START") && (S[1] == "OUTPUTSIGNALPERIOD"))
                {
                    var OSP = new OutputSignalPeriod("", 0, _System);
                    ReadOutputSignalPeriod(OSP);
                    _Doc.AddSerializing(this, OSP);
                }

                S = NextLine();
            }
        }

        void WriteOutputSignalPeriods()
        {
            WL("START OUTPUTSIGNALPERIODS");

            // Writes the periods in the order of the document's collection, and
            // ReadOutputSignalPeriods adds them back in file order.
            foreach (var E1 in _Doc.OutputSignalPeriods)
            {
                WL("\tSTART OUTPUTSIGNALPERIOD");
                WL("\t\tID " + E1.Id.ToString());
                WL("\t\tNAME " + E1.Name);
                WL("\t\tTYPE " + E1.Type.ToString());
                WL("\t\tDELAYTIME " + E1.DelayTime.ToString());
                WL("\t\tPULSELENGTH " + E1.PulseLength.ToString());
                WL("\t\tPULSEOFF " + E1.PulseOff.ToString());
                WL("\t\tDEACTIVATION " + E1.DeActivation.ToString());
                WL("\tEND OUTPUTSIGNALPERIOD");
            }

            WL("END OUTPUTSIGNALPERIODS");
        }
        #endregion

        #region Texts
        /// <summary>
        /// Indent sets the depth of the START and END lines, and the fields go one tab deeper. The
        /// depth is only for readability, because NextLine trims it away.
        /// </summary>
        void WriteTextRecord(TextRecord R, string Indent)
        {
            WL(Indent + "START TEXT");
            WL(Indent + "\tZONE " + R.Zone.ToString());
            WL(Indent + "\tADDRESS " + R.Address.ToString());
            WL(Indent + "\tTEXT " + R.Text);
            WL(Indent + "END TEXT");
        }

        /// <summary>
        /// Gathers zone, address and text into locals and creates the record only after END TEXT,
        /// so missing fields keep 0, 0 and "". The record is returned without being added; the
        /// caller adds it. The block must end with END TEXT, because at end of stream S is null and
        /// the loop condition throws.
        /// </summary>
        TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint Z = 0;
            uint A = 0;
            string T = "";

            for (var S = NextLine(); (S.Length != 0) && !CheckEnd(S, "TEXT"); S = NextLine())
            {
                if (S[0] == "ZONE")
                {
                    Assign(ref Z, S);
                }
                else if (S[0] == "ADDRESS")
                {
                    Assign(ref A, S);
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref T, S);
                }
            }

            // CreateNew comes from DB's record collection, so the record has the type that this
            // database expects.
            var R = (TextRecord)DB.Records.CreateNew();
            R.Zone = Z;
            R.Address = A;
            R.Text = T;
            return R;
        }

        void WriteTexts(TextDataBase DB, string Indent)
        {
            WL(Indent + "START TEXTS");

            // Records are written one tab deeper than the TEXTS frame and are read back in the
            // same order.
            foreach (var R in DB.Records)
            {
                WriteTextRecord(R, "\t" + Indent);
            }

            WL(Indent + "END TEXTS");
        }

        /// <summary>
        /// Stores only the overrides. A record is written only when the system database has one at
        /// the same zone and address and its text differs. Example: system (1, 6, "Stairs") and
        /// display (1, 6, "Stair") is written, while an equal text is skipped. A display record
        /// with no system counterpart is not written at all.
        /// </summary>
        void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
        {
            WL(Indent + "START TEXTS");

            foreach (var R in DB.Records)
            {
                var SystemRecord = SystemDB.Find(R.Zone, R.Address);

                if ((SystemRecord != null) && (R.Text != SystemRecord.Text))
                {
                    WriteTextRecord(R, "\t" + Indent);
                }
            }

            WL(Indent + "END TEXTS");
        }

        void ReadTexts(TextDataBase DB)
        {
            // Treats every line before END TEXTS as the start of a text record, without checking
            // that it reads START TEXT. At end of stream S is null and CheckEnd throws.
            for (var S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }
        }

        /// <summary>
        /// Counterpart of WriteDisplayUnitTexts. It first reads the stored overrides, then copies
        /// in every system record that has no entry at the same zone and address, which rebuilds
        /// the full set.
        /// </summary>
        void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
        {
            for (var S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }

            // This runs after the overrides are loaded, so Find sees them and does not add a
            // system copy that would duplicate an overridden record.
            foreach (var Record in SystemDB.Records)
            {
                if (DB.Find(Record.Zone, Record.Address) == null)
                {
                    // Copies through the TextRecord constructor that takes the system record, and
                    // adds that copy to DB rather than the system record itself.
                    var R = new TextRecord(Record);
                    DB.AddSerializing(R);
                }
            }
        }
        #endregion
    }
}
