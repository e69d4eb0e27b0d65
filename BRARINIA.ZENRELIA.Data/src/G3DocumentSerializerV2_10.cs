/*
 * Reads and writes a project document as line-oriented text, where each section is a "START X"
 * line, indented "KEY value" lines, and a matching "END X" line. The write methods emit lines
 * through WL and W, which write to _SW and also copy the text into Globals.AllWrite when that is
 * set. The read methods pull lines through RL and NextLine from _SR, copy them into
 * Globals.AllRead, split each line into a key and the rest, and loop until CheckEnd sees the
 * block's END line. Readers build objects parented to _System and add them to _Doc through
 * AddSerializing; writers enumerate _Doc's collections. Each nested reader consumes lines up to
 * and including its own END line, so the enclosing loop resumes at the next sibling block.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using System;
using System.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Serializer für das Projekt Format
    /// </summary>
    public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
    {
        #region Fields

        /// <summary>
        /// Optional progress bar that NextLine sets to a percentage while reading; when it is null,
        /// no progress is reported.
        /// </summary>
        private ProgressBar _OpenSaveProgressBar;

        /// <summary>
        /// Divisor for the progress percentage; NextLine skips the update while this is 0, so a
        /// zero size never causes a division.
        /// </summary>
        readonly long _FileSize;

        /// <summary>
        /// Document that readers fill through AddSerializing and writers enumerate; FindTimeChannel
        /// and FindAlgorithm also resolve names against it.
        /// </summary>
        IDocument _Doc;
        /// <summary>
        /// Parent system passed to every algorithm and output signal period that is created while
        /// reading.
        /// </summary>
        EBLSystem _System;

        private readonly string HausAlarm = "HAUSALARM";
        bool _fEBLWin = true;

        ControlUnit _CurrentControlUnit;
        /// <summary>
        /// Target of all write helpers; it must be set through SW before any Write method runs,
        /// because the helpers dereference it directly.
        /// </summary>
        StreamWriter _SW;
        /// <summary>
        /// Source of all read helpers; it must be set through SR before reading, because RL and the
        /// progress update dereference it directly.
        /// </summary>
        StreamReader _SR;

        #endregion //Fields

        #region Porperties

        public G3DocumentSerializerV2_10()
        {
        }

        public ProgressBar OpenSaveProgressBar
        {
            get { return _OpenSaveProgressBar; }
            set { _OpenSaveProgressBar = value; }
        }

        public ControlUnit CurrentControlUnit { get => _CurrentControlUnit; set => _CurrentControlUnit = value; }

        /// <summary>
        /// Format identifier for the text layout that this serializer reads and writes.
        /// </summary>
        public string DocumentVersionString { get => "G3 2.10.0"; }

        public StreamWriter SW { get => _SW; set => _SW = value; }
        public StreamReader SR { get => _SR; set => _SR = value; }


        #endregion //Properties

        #region Methods

        #region Write

        /// <summary>
        /// Writes the object's ToString text as one line. When Globals.AllWrite is set, the same
        /// text is appended there first, so that buffer holds a copy of everything written.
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
        /// Writes text without a line break and mirrors it into Globals.AllWrite when set, just
        /// like WL.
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

        /// <summary>
        /// Writes an empty line, mirrored as an empty line into Globals.AllWrite when set.
        /// </summary>
        void WL()
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine("");
            }

            _SW.WriteLine();
        }

        /// <summary>
        /// Formats once for the mirror buffer and once for the stream; both produce the same
        /// string.Format result with one argument.
        /// </summary>
        void WL(string format, object s)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine(string.Format(format, s));
            }

            _SW.WriteLine(string.Format(format, s));
        }

        #endregion

        #region Read

        /// <summary>
        /// Reads one raw line, which is null at end of stream, and appends it to Globals.AllRead
        /// when that is set. A null line is passed to AppendLine as it is.
        /// </summary>
        string RL()
        {
            string Res = _SR.ReadLine();

            if (Globals.AllRead != null)
            {
                Globals.AllRead.AppendLine(Res);
            }

            return Res;
        }

        /// <summary>
        /// Convenience overload that reads from _SR.
        /// </summary>
        string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Reads the next line and returns it as at most two parts: the first word, and everything
        /// after the first space or tab. It returns null at end of stream. The reader argument is
        /// not used for reading; RL always reads _SR.
        /// </summary>
        string[] NextLine(StreamReader R)
        {
            string Res = RL();

            // Percentage of the stream consumed so far. For example, position 5000 of a 20000-byte
            // file gives 100*5000/20000 = 25.
            if (_OpenSaveProgressBar != null && _FileSize != 0)
            {
                _OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
            }

            if (Res != null)
            {
                // Trimming removes the writer's leading tabs, so indentation carries no meaning
                // when the file is read back.
                Res = Res.Trim();
                // A limit of 2 keeps spaces inside values: "\t\tNAME Zone North 1" becomes
                // ["NAME", "Zone North 1"]. If two spaces follow the key, the second part keeps
                // one leading space. An empty line yields a one-element array holding "".
                return Res.Split(new char[] { ' ', '\t' }, 2);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Matches both "END SMOKE" (split into ["END","SMOKE"] and joined to "ENDSMOKE") and a
        /// one-token "ENDSMOKE". S must not be null, so callers that can reach end of stream check
        /// for null first.
        /// </summary>
        bool CheckEnd(string[] S, string EndString)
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
        /// The numeric and bool Assign overloads leave the variable unchanged when the line has no
        /// value part. Text that does not parse throws from the Parse call, and nothing here
        /// catches it.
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
            if (Values.Length > 1)
            {
                Variable = bool.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Unlike the other overloads, a key with no value resets the string to empty instead of
        /// keeping its old content.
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
        /// float.Parse without a format provider uses the current culture's number format.
        /// </summary>
        void Assign(ref float Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = float.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Resolves the value part as a time channel name through _Doc.FindTimeChannel; a key with
        /// no value sets the reference to null.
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
        /// Resolves the value part as an algorithm name through _Doc.FindAlgorithm, narrowed by
        /// algorithm type and loop unit type; a key with no value sets the reference to null.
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
        /// Writes the label followed directly by the object's name, so the label must carry its own
        /// trailing separator. A null object writes only the label, which AssignTimeChannel and
        /// AssignAlgorithm read back as null.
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
        /// Tries four layouts in order: seconds with colons, seconds with dots, minutes with
        /// colons, minutes with dots. The first one that parses wins, and a null provider means the
        /// current culture is used. If nothing parses, or S has no second element, every bare catch
        /// falls through and the result is DateTime.MinValue.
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
        #endregion

        #region Document History

        void WriteDocumentHistory()
        {
        }

        void ReadDocumentHistory()
        {
        }

        #endregion

        #region Convention

        /// <summary>
        /// Writes a three-line block holding only the convention number.
        /// </summary>
        void WriteConvention()
        {
            WL("START CONVENTION");
            WL("\tCONVENTIONNUMBER " + _Doc.ConventionId);
            WL("END CONVENTION");
        }

        /// <summary>
        /// Expects the line right after START CONVENTION to carry the number as its second part and
        /// does not check the key. The second NextLine consumes the END CONVENTION line so the
        /// caller continues after the block.
        /// </summary>
        void ReadConvention()
        {
            string[] NextLineValues = NextLine();
            _Doc.ConventionId = int.Parse(NextLineValues[1]);
            NextLineValues = NextLine();
        }
        #endregion //Convention

        #region Algorithms

        /// <summary>
        /// The smoke block's keys match the cases in ReadSmokeAlgorithm. The reader looks keys up
        /// by name, so the order of lines inside the block does not matter when reading back.
        /// </summary>
        void WriteSmokeAlgorithm(SmokeAlgorithm A)
        {
            WL("\tSTART SMOKE");
            WL("\t\tID " + A.Id);
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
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
            WL("\t\tID " + A.Id);
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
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
            WL("\tEND DIFFFIXED");
        }

        void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
        {
            WL("\tSTART COMBINED");
            WL("\t\tID " + A.Id);
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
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
            WL("\t\tID " + A.Id);
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            WL("\t\tNAME " + A.Name);
            WL("\t\tABBREVIATION " + A.Abbreviation);
            WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
            WL("\t\tOFFSETALARM " + A.OffsetAlarm);
            WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
            WL("\t\tSAMPLEINTERVAL " + A.SampleInterval);
            WL("\tEND CLASSIC");
        }

        /// <summary>
        /// Fallback writer for algorithms that are none of the specialised types; only ID, loop
        /// unit type and name are kept.
        /// </summary>
        void WriteAreaAlgorithm(Algorithm A)
        {
            WL("\tSTART AREA");
            WL("\t\tID " + A.Id);
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            WL("\t\tNAME " + A.Name);
            WL("\tEND AREA");
        }

        /// <summary>
        /// Writes every algorithm in _Doc as one typed sub-block. The START keyword chosen here
        /// decides which reader ReadAlgorithms calls later.
        /// </summary>
        void WriteAlgorithms()
        {
            WL("START ALGORITHMS");
            foreach (Algorithm A in _Doc.Algorithms)
            {
                SmokeAlgorithm SmokeA = A as SmokeAlgorithm;
                FixedAlgorithm FixedA = A as FixedAlgorithm;
                DiffFixedAlgorithm DiffA = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CombA = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm CF = A as ClassicAlgorithm;

                // The type checks run in this order, and an object that matches more than one cast
                // takes the first branch that applies.
                if (SmokeA != null)
                {
                    WriteSmokeAlgorithm(SmokeA);
                }
                else
                    if (FixedA != null)
                {
                    WriteFixedAlgorithm(FixedA);
                }
                else if (DiffA != null)
                {
                    WriteDiffFixedAlgorithm(DiffA);
                }
                else if (CombA != null)
                {
                    WriteCombinedDecisionAlgorithm(CombA);
                }
                else if (CF != null)
                {
                    WriteClassicAlgorithm(CF);
                }
                else
                {
                    // Anything not caught above is written as AREA, which ReadAreaAlgorithm reads
                    // back with its fixed type code.
                    WriteAreaAlgorithm(A);
                }
            }

            WL("END ALGORITHMS");
        }

        /// <summary>
        /// Starts on the line after "START SMOKE" and reads key lines until END SMOKE or end of
        /// stream. Keys it does not know are skipped, and properties with no line keep the values
        /// set by the constructor. The specialised readers below follow the same pattern.
        /// </summary>
        Algorithm ReadSmokeAlgorithm()
        {
            SmokeAlgorithm ResA = new SmokeAlgorithm(_System);

            string[] NextLineValues = NextLine();
            // The null check stops the loop at end of stream, so a truncated block returns a
            // partly filled object instead of failing in CheckEnd.
            while (NextLineValues != null && NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "SMOKE"))
            {
                if (NextLineValues[0] == "ID")
                {
                    // ID and the other numeric keys index Values[1] directly, so a key line with
                    // no value throws IndexOutOfRangeException.
                    ResA.Id = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "NAME")
                {
                    // NAME and ABBREVIATION may be empty, and a bare key yields string.Empty.
                    ResA.Name = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "ABBREVIATION")
                {
                    ResA.Abbreviation = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "LOOPUNITTYPE")
                {
                    ResA.LoopUnitType = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "OFFSETSMOULDERING")
                {
                    ResA.OffsetSmouldering = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "OFFSETPREWARNING")
                {
                    ResA.OffsetPreWarning = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "OFFSETALARM")
                {
                    ResA.OffsetAlarm = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELHEAVYSMOKE")
                {
                    ResA.LevelHeavySmoke = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "STEP")
                {
                    ResA.Step = uint.Parse(NextLineValues[1]);
                }

                // The advance sits at the end of the loop body so the END line is tested before it
                // would be handled as a key.
                NextLineValues = NextLine();
            }

            return ResA;
        }

        Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm ResA = new FixedAlgorithm(_System);

            string[] NextLineValues = NextLine();
            while (NextLineValues != null && NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "FIXED"))
            {
                if (NextLineValues[0] == "ID")
                {
                    ResA.Id = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "NAME")
                {
                    ResA.Name = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "ABBREVIATION")
                {
                    ResA.Abbreviation = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "LOOPUNITTYPE")
                {
                    ResA.LoopUnitType = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELPREWARNING")
                {
                    ResA.LevelPreWarning = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELALARM")
                {
                    ResA.LevelAlarm = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELHEAVYHEAT")
                {
                    ResA.LevelHeavyHeat = uint.Parse(NextLineValues[1]);
                }

                NextLineValues = NextLine();
            }

            return ResA;
        }

        Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm ResA = new DiffFixedAlgorithm(_System);

            string[] NextLineValues = NextLine();
            while (NextLineValues != null && NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "DIFFFIXED"))
            {
                if (NextLineValues[0] == "ID")
                {
                    ResA.Id = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "NAME")
                {
                    ResA.Name = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "ABBREVIATION")
                {
                    ResA.Abbreviation = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "LOOPUNITTYPE")
                {
                    ResA.LoopUnitType = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELPREWARNING")
                {
                    ResA.LevelPreWarning = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELALARM")
                {
                    ResA.LevelAlarm = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELHEAVYHEAT")
                {
                    ResA.LevelHeavyHeat = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "DELAYTIME")
                {
                    ResA.DelayTime = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "DELTAVALUEFORSTEPDOWN")
                {
                    ResA.DeltaValueForStepDown = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "STEPDOWN")
                {
                    ResA.StepDown = uint.Parse(NextLineValues[1]);
                }

                NextLineValues = NextLine();
            }

            return ResA;
        }

        Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm ResA = new CombinedDecisionAlgorithm(_System);

            string[] NextLineValues = NextLine();
            while (NextLineValues != null && NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "COMBINED"))
            {
                if (NextLineValues[0] == "ID")
                {
                    ResA.Id = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "NAME")
                {
                    ResA.Name = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "ABBREVIATION")
                {
                    ResA.Abbreviation = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "LOOPUNITTYPE")
                {
                    ResA.LoopUnitType = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "OFFSETPREWARNING")
                {
                    ResA.OffsetPreWarning = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "OFFSETALARM")
                {
                    ResA.OffsetAlarm = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELPREWARNING")
                {
                    ResA.LevelPreWarning = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELALARM")
                {
                    ResA.LevelAlarm = uint.Parse(NextLineValues[1]);
                }


                NextLineValues = NextLine();
            }

            return ResA;
        }

        Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm ResA = new ClassicAlgorithm(_System);

            string[] NextLineValues = NextLine();
            while (NextLineValues != null && NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "CLASSIC"))
            {
                if (NextLineValues[0] == "ID")
                {
                    ResA.Id = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "NAME")
                {
                    ResA.Name = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "ABBREVIATION")
                {
                    ResA.Abbreviation = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "LOOPUNITTYPE")
                {
                    ResA.LoopUnitType = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "OFFSETPREWARNING")
                {
                    ResA.OffsetPreWarning = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "OFFSETALARM")
                {
                    ResA.OffsetAlarm = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "LEVELHEAVYSMOKE")
                {
                    ResA.LevelHeavySmoke = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "SAMPLEINTERVAL")
                {
                    ResA.SampleInterval = uint.Parse(NextLineValues[1]);
                }

                NextLineValues = NextLine();
            }

            return ResA;
        }

        /// <summary>
        /// Builds a plain Algorithm, setting the parent directly because that constructor takes no
        /// system argument.
        /// </summary>
        Algorithm ReadAreaAlgorithm()
        {
            Algorithm ResA = new Algorithm();
            ResA.Parent = _System;
            // The AREA block carries no type line, so the type is fixed here and not read from the
            // file.
            ResA.AlgorithmType = 4;

            string[] NextLineValues = NextLine();
            while (NextLineValues != null && NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "AREA"))
            {
                if (NextLineValues[0] == "ID")
                {
                    ResA.Id = uint.Parse(NextLineValues[1]);
                }
                else if (NextLineValues[0] == "NAME")
                {
                    ResA.Name = NextLineValues.Length > 1 ? NextLineValues[1] : string.Empty;
                }
                else if (NextLineValues[0] == "LOOPUNITTYPE")
                {
                    ResA.LoopUnitType = uint.Parse(NextLineValues[1]);
                }
                NextLineValues = NextLine();
            }

            return ResA;
        }

        /// <summary>
        /// Runs after START ALGORITHMS has been consumed. Each "START &lt;kind&gt;" line sends
        /// control to the matching reader, which consumes the lines through its own END line; the
        /// result is added to _Doc. An unknown kind is skipped line by line, as are its body lines,
        /// since only START lines are acted on.
        /// </summary>
        void ReadAlgorithms()
        {
            string[] NextLineValues = NextLine();
            while (NextLineValues != null && NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "ALGORITHMS"))
            {
                // The length check keeps a bare "START" line from indexing a missing second part.
                if (NextLineValues[0] == "START" && NextLineValues.Length > 1)
                {
                    if (NextLineValues[1] == "SMOKE")
                    {
                        _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    }
                    else if (NextLineValues[1] == "FIXED")
                    {
                        _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    }
                    else if (NextLineValues[1] == "DIFFFIXED")
                    {
                        _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    }
                    else if (NextLineValues[1] == "COMBINED")
                    {
                        _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    }
                    else if (NextLineValues[1] == "CLASSIC")
                    {
                        _Doc.AddSerializing(this, ReadClassicAlgorithm());
                    }
                    else if (NextLineValues[1] == "AREA")
                    {
                        _Doc.AddSerializing(this, ReadAreaAlgorithm());
                    }
                }

                // After a sub-reader returns, this reads the line after its END line, which is
                // either the next START or END ALGORITHMS.
                NextLineValues = NextLine();
            }

            return;
        }

        #endregion //Algorithms

        #region Output Signal Periods

        /// <summary>
        /// Fills an existing period in place from key lines until END OUTPUTSIGNALPERIOD.
        /// </summary>
        void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] NextLineValues = NextLine();
            uint Id = 0;
            string Name = string.Empty;
            while (NextLineValues != null && NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "OUTPUTSIGNALPERIOD"))
            {
                if (NextLineValues[0] == "ID")
                {
                    // Id and Name go through locals because properties cannot be passed by ref.
                    // The other keys are passed straight into OSP's members, which only works
                    // because those members are fields.
                    Assign(ref Id, NextLineValues);
                    OSP.Id = Id;
                }
                else if (NextLineValues[0] == "NAME")
                {
                    Assign(ref Name, NextLineValues);
                    OSP.Name = Name;
                }
                else if (NextLineValues[0] == "TYPE")
                {
                    // With the non-string Assign overloads, a key with no value keeps the field's
                    // current value.
                    Assign(ref OSP.Type, NextLineValues);
                }
                else if (NextLineValues[0] == "DELAYTIME")
                {
                    Assign(ref OSP.DelayTime, NextLineValues);
                }
                else if (NextLineValues[0] == "PULSELENGTH")
                {
                    Assign(ref OSP.PulseLength, NextLineValues);
                }
                else if (NextLineValues[0] == "PULSEOFF")
                {
                    Assign(ref OSP.PulseOff, NextLineValues);
                }
                else if (NextLineValues[0] == "DEACTIVATION")
                {
                    Assign(ref OSP.DeActivation, NextLineValues);
                }

                NextLineValues = NextLine();
            }
        }

        /// <summary>
        /// Only "START OUTPUTSIGNALPERIOD" lines create a period; any other line inside the section
        /// is ignored.
        /// </summary>
        void ReadOutputSignalPeriods()
        {
            string[] NextLineValues = NextLine();
            while (NextLineValues != null && NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "OUTPUTSIGNALPERIODS"))
            {
                if (NextLineValues.Length > 1)
                {
                    if (NextLineValues[0] == "START" && NextLineValues[1] == "OUTPUTSIGNALPERIOD")
                    {
                        // The object starts with an empty name and id 0, and
                        // ReadOutputSignalPeriod overwrites them when the block supplies ID and
                        // NAME.
                        OutputSignalPeriod R = new OutputSignalPeriod("", 0, _System);
                        ReadOutputSignalPeriod(R);
                        _Doc.AddSerializing(this, R);
                    }
                }

                NextLineValues = NextLine();
            }
        }


        /// <summary>
        /// Writes every period in _Doc with the same keys that ReadOutputSignalPeriod expects.
        /// </summary>
        void WriteOutputSignalPeriods()
        {
            WL("START OUTPUTSIGNALPERIODS");
            foreach (OutputSignalPeriod OSP in _Doc.OutputSignalPeriods)
            {
                WL("\tSTART OUTPUTSIGNALPERIOD");
                WL("\t\tID " + OSP.Id);
                WL("\t\tNAME " + OSP.Name);
                WL("\t\tTYPE " + OSP.Type);
                WL("\t\tDELAYTIME " + OSP.DelayTime);
                WL("\t\tPULSELENGTH " + OSP.PulseLength);
                WL("\t\tPULSEOFF " + OSP.PulseOff);
                WL("\t\tDEACTIVATION " + OSP.DeActivation);
                WL("\tEND OUTPUTSIGNALPERIOD");
            }
            WL("END OUTPUTSIGNALPERIODS");
        }

        #endregion // Output Signal Periods

        #region Texts

        /// <summary>
        /// Indent is put in front of the block lines, and the key lines get one more tab.
        /// </summary>
        void WriteTextRecord(TextRecord R, string Indent)
        {
            WL(Indent + "START TEXT");
            WL(Indent + "\tZONE " + R.Zone);
            WL(Indent + "\tADDRESS " + R.Address);
            WL(Indent + "\tTEXT " + R.Text);
            WL(Indent + "END TEXT");
        }

        /// <summary>
        /// Collects zone, address and text into locals and creates the record only after END TEXT.
        /// Missing keys default to 0, 0 and an empty string. NextLineValues is not checked for
        /// null.
        /// </summary>
        TextRecord ReadTextRecord(TextDataBase DB)
        {
            string[] NextLineValues = NextLine();
            uint Zone = 0;
            uint Address = 0;
            string Text = "";
            while (NextLineValues.Length > 0 && !CheckEnd(NextLineValues, "TEXT"))
            {
                if (NextLineValues[0] == "ZONE")
                {
                    Assign(ref Zone, NextLineValues);
                }
                else if (NextLineValues[0] == "ADDRESS")
                {
                    Assign(ref Address, NextLineValues);
                }
                else if (NextLineValues[0] == "TEXT")
                {
                    Assign(ref Text, NextLineValues);
                }

                NextLineValues = NextLine();
            }

            // The record comes from the database's own Records.CreateNew; the caller then adds it
            // with AddSerializing.
            TextRecord NewRecord = (TextRecord)DB.Records.CreateNew();
            NewRecord.Zone = Zone;
            NewRecord.Address = Address;
            NewRecord.Text = Text;
            return NewRecord;
        }

        /// <summary>
        /// Writes every record, each nested one tab deeper than the section lines.
        /// </summary>
        void WriteTexts(TextDataBase DB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                // Prepending the tab gives each record block one more level of indentation than
                // the START TEXTS line.
                WriteTextRecord(R, "\t" + Indent);
            }
            WL(Indent + "END TEXTS");
        }

        /// <summary>
        /// Writes only the records whose text differs from the system database's record with the
        /// same zone and address. Records that are absent from SystemDB, or whose text matches it,
        /// are not written. ReadDisplayUnitTexts rebuilds the full set from SystemDB when reading.
        /// </summary>
        void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                // Example: the system holds (1,1,"A") and (1,2,"B"), and this database holds
                // (1,1,"A") and (1,2,"X"). Only (1,2,"X") is written.
                TextRecord A = SystemDB.Find(R.Zone, R.Address);
                if (A != null)
                {
                    if (R.Text != A.Text)
                    {
                        WriteTextRecord(R, "\t" + Indent);
                    }
                }

            }
            WL(Indent + "END TEXTS");
        }

        /// <summary>
        /// Each line that is not END TEXTS is taken as the start of a record, and ReadTextRecord
        /// reads through that record's END TEXT line. NextLineValues is not checked for null before
        /// CheckEnd.
        /// </summary>
        void ReadTexts(TextDataBase DB)
        {
            string[] NextLineValues = NextLine();
            // After each record, the next line read is either another START TEXT or the closing
            // END TEXTS.
            while (!CheckEnd(NextLineValues, "TEXTS"))
            {
                DB.AddSerializing(ReadTextRecord(DB));
                NextLineValues = NextLine();
            }
        }



        /// <summary>
        /// Reads the stored overrides, then fills in every system record that is still missing. In
        /// the example above, reading (1,2,"X") and then copying (1,1,"A") from SystemDB gives both
        /// records again.
        /// </summary>
        void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
        {
            string[] NextLineValues = NextLine();
            while (!CheckEnd(NextLineValues, "TEXTS"))
            {
                DB.AddSerializing(ReadTextRecord(DB));
                NextLineValues = NextLine();
            }

            // This runs after the loop so that records read from the file take precedence; a
            // system record is copied only when no record with its zone and address exists yet.
            foreach (TextRecord R in SystemDB.Records)
            {
                if (DB.Find(R.Zone, R.Address) == null)
                {
                    // A new TextRecord is built from the system record and added, rather than
                    // adding the system's own instance.
                    TextRecord NewR = new TextRecord(R);
                    DB.AddSerializing(NewR);
                }
            }

        }
        #endregion //Texts        
        #endregion //Methods
    }
}
