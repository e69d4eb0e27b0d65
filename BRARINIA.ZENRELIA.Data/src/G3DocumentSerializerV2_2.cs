/*
 * Reads and writes a line-based text format in which each section is a "START name" … "END name"
 * block holding one "KEY value" pair per line; writers indent with tabs and readers trim lines.
 * Write methods emit through the shared _SW writer. Read methods pull lines through NextLine from
 * _SR, which also moves the optional progress bar. Each reader consumes lines up to its matching
 * END marker, fills a new object parented to _System, and hands it to _Doc or to a text database
 * through AddSerializing. The code here covers the convention header, algorithms, output signal
 * periods, texts and inputs.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using System.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This Serializer can Load and Save the currently official G3 Format
    /// </summary>
    public partial class G3DocumentSerializerV2_2 : IDocumentSerializer
    {
        /// <summary>
        /// Optional progress display; when it is null, reading runs without any progress updates.
        /// </summary>
        private ProgressBar _OpenSaveProgressBar;
        /// <summary>
        /// Denominator for the progress percentage in NextLine; a value of zero turns progress
        /// updates off.
        /// </summary>
        private readonly long _FileSize;
        public ProgressBar OpenSaveProgressBar { get { return this._OpenSaveProgressBar; } set { this._OpenSaveProgressBar = value; } }

        /// <summary>
        /// Document that readers add objects to, writers enumerate, and AssignTimeChannel and
        /// AssignAlgorithm search by name.
        /// </summary>
        private IDocument _Doc;
        /// <summary>
        /// Passed as parent or constructor argument to every algorithm and output signal period
        /// that the readers create.
        /// </summary>
        private EBLSystem _System; // Parent des Doumentes
        private ControlUnit _CurrentControlUnit; // Lese/Schreib Bereich
        public ControlUnit CurrentControlUnit { get { return this._CurrentControlUnit; } set { this._CurrentControlUnit = value; } }

        public string DocumentVersionString { get { return "G3 2.2"; } }

        /// <summary>
        /// Writer shared by every Write method except the WriteInput overload that takes its own
        /// writer; it must be set before any Write method runs.
        /// </summary>
        private StreamWriter _SW;
        public StreamWriter SW { get { return this._SW; } set { this._SW = value; } }
        /// <summary>
        /// Reader behind the parameterless NextLine; it must be set before any Read method runs.
        /// </summary>
        private StreamReader _SR;
        public StreamReader SR { get { return this._SR; } set { this._SR = value; } }

        /// <summary>
        /// Shorthand used by every reader in this class, so all of them advance the same stream and
        /// the same progress bar.
        /// </summary>
        private string[] NextLine()
        {
            return NextLine(this._SR);
        }
        /// <summary>
        /// Returns the next line as at most two tokens, the key and the rest, or null at end of
        /// stream, which the reader loops use as their stop condition.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string Line = R.ReadLine();
            // When _FileSize is zero the bar is left alone, which also keeps the division below
            // from dividing by zero.
            if (_OpenSaveProgressBar != null && _FileSize != 0)
            {
                // The division runs in long before the cast. For example, position 2048 of an 8192
                // byte file gives 25. The position is that of the underlying stream, and
                // StreamReader fills its buffer from it in blocks, so the bar moves in jumps.
                _OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
            }
            if (Line != null)
            {
                // Trimming strips the writers' tab indentation, so nesting depth carries no
                // meaning when reading. It also drops leading and trailing spaces of a value.
                Line = Line.Trim();
                // The count of 2 keeps spaces inside the value: "NAME Hall 3 East" gives ["NAME",
                // "Hall 3 East"]. A blank line gives [""], which matches no key and is skipped.
                return Line.Split(new char[] { ' ', '\t' }, 2);
            }
            else
                return null;
        }

        /// <summary>
        /// Compares the two tokens joined without a separator. "END SMOKE" becomes "ENDSMOKE", and
        /// a single token "ENDSMOKE" matches too. S must hold at least one element, which NextLine
        /// guarantees for any non-null line.
        /// </summary>
        private bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
                return S[0] == "END" + EndString;
            else
                return S[0] + S[1] == "END" + EndString;
        }

        /// <summary>
        /// The numeric and bool overloads parse the value token and leave the variable unchanged
        /// when the key has no value. A malformed or out-of-range number throws from Parse.
        /// </summary>
        private void Assign(ref UInt32 Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = UInt32.Parse(Values[1]);
            }
        }

        private void Assign(ref int Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = int.Parse(Values[1]);
            }
        }

        /// <summary>
        /// bool.Parse accepts "True" and "False" in any case, which matches the bool.ToString
        /// output the writers produce.
        /// </summary>
        private void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = bool.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Unlike the numeric overloads, a key without a value clears the string to empty instead
        /// of keeping its previous content.
        /// </summary>
        private void Assign(ref string Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = Values[1];
            else
                Variable = string.Empty;
        }

        /// <summary>
        /// Resolves the time channel by the name stored after the key. A bare key, as
        /// WriteEBLObject writes for a null object, yields null.
        /// </summary>
        private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = _Doc.FindTimeChannel(Values[1]);
            }
            else
                Variable = null;
        }

        /// <summary>
        /// Same pattern as AssignTimeChannel, but the lookup also takes the algorithm type and loop
        /// unit type, so a name alone does not select the algorithm.
        /// </summary>
        private void AssignAlgorithm(ref Algorithm Variable, string[] Values, UInt32 AlgorithmType, UInt32 LoopUnitType)
        {
            if (Values.Length > 1)
            {
                Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
            }
            else
                Variable = null;
        }

        /// <summary>
        /// Appends the name with no separator, so Name must already end in the key's trailing
        /// space. A null object writes the bare key, which trimming turns into a one-token line
        /// read back as null.
        /// </summary>
        private void WriteEBLObject(string Name, EBLObject Variable)
        {
            if (Variable != null)
            {
                this._SW.WriteLine(Name + Variable.Name);
            }
            else
                this._SW.WriteLine(Name);
        }

        private void WriteDocumentHistory() { }
        private void ReadDocumentHistory() { }

        #region Document Header / Convention

        /// <summary>
        /// Written as its own top-level block; ReadConvention reads it back.
        /// </summary>
        private void WriteConvention()
        {
            this._SW.WriteLine("START CONVENTION");
            this._SW.WriteLine("\tCONVENTIONNUMBER " + this._Doc.ConventionId.ToString());
            this._SW.WriteLine("END CONVENTION");
        }

        /// <summary>
        /// Expects the next line to be the CONVENTIONNUMBER line. It takes its value without
        /// checking the key and then reads and discards one more line, the END marker. The START
        /// line must therefore already be consumed.
        /// </summary>
        private void ReadConvention()
        {
            string[] Line = NextLine();
            this._Doc.ConventionId = Int32.Parse(Line[1]);
            Line = NextLine();
        }

        #endregion

        #region Algorithms

        /// <summary>
        /// Each algorithm writer emits a fixed set of keys between tabbed START and END lines. The
        /// matching reader accepts the keys in any order and skips unknown ones, so keys can be
        /// added on the write side without breaking older readers.
        /// </summary>
        private void WriteSmokeAlgorithm(SmokeAlgorithm A)
        {
            this._SW.WriteLine("\tSTART SMOKE");
            this._SW.WriteLine("\t\tID " + A.Id.ToString());
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            this._SW.WriteLine("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering.ToString());
            this._SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
            this._SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
            this._SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
            this._SW.WriteLine("\t\tSTEP " + A.Step.ToString());
            this._SW.WriteLine("\tEND SMOKE");
        }

        private void WriteFixedAlgorithm(FixedAlgorithm A)
        {
            this._SW.WriteLine("\tSTART FIXED");
            this._SW.WriteLine("\t\tID " + A.Id.ToString());
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            this._SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
            this._SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
            this._SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
            this._SW.WriteLine("\tEND FIXED");
        }

        private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
        {
            this._SW.WriteLine("\tSTART DIFFFIXED");
            this._SW.WriteLine("\t\tID " + A.Id.ToString());
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            this._SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
            this._SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
            this._SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
            this._SW.WriteLine("\t\tDELAYTIME " + A.DelayTime.ToString());
            this._SW.WriteLine("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown.ToString());
            this._SW.WriteLine("\t\tSTEPDOWN " + A.StepDown.ToString());
            this._SW.WriteLine("\tEND DIFFFIXED");
        }

        private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
        {
            this._SW.WriteLine("\tSTART COMBINED");
            this._SW.WriteLine("\t\tID " + A.Id.ToString());
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            this._SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
            this._SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
            this._SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
            this._SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
            this._SW.WriteLine("\tEND COMBINED");
        }

        private void WriteClassicAlgorithm(ClassicAlgorithm A)
        {
            this._SW.WriteLine("\tSTART CLASSIC");
            this._SW.WriteLine("\t\tID " + A.Id.ToString());
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            this._SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
            this._SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
            this._SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
            this._SW.WriteLine("\t\tSAMPLEINTERVAL " + A.SampleInterval.ToString());
            this._SW.WriteLine("\tEND CLASSIC");
        }

        /// <summary>
        /// Fallback for any algorithm that is none of the five subclasses. Only ID, LOOPUNITTYPE
        /// and NAME are written, so other values of such an algorithm are not saved.
        /// </summary>
        private void WriteAreaAlgorithm(Algorithm A)
        {
            this._SW.WriteLine("\tSTART AREA");
            this._SW.WriteLine("\t\tID " + A.Id.ToString());
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\tEND AREA");
        }

        /// <summary>
        /// Writes one START/END block per algorithm in _Doc.Algorithms order, and reading adds them
        /// back in the same order.
        /// </summary>
        private void WriteAlgorithms()
        {
            this._SW.WriteLine("START ALGORITHMS");
            foreach (Algorithm A in _Doc.Algorithms)
            {
                // Casting with as gives null on a mismatch. The first non-null cast in the chain
                // below picks the writer, so if one of these classes derives from another, the
                // more derived check must stay earlier.
                SmokeAlgorithm SA = A as SmokeAlgorithm;
                FixedAlgorithm FA = A as FixedAlgorithm;
                DiffFixedAlgorithm DA = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CA = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm LA = A as ClassicAlgorithm;
                if (SA != null) WriteSmokeAlgorithm(SA);
                else if (FA != null) WriteFixedAlgorithm(FA);
                else if (DA != null) WriteDiffFixedAlgorithm(DA);
                else if (CA != null) WriteCombinedDecisionAlgorithm(CA);
                else if (LA != null) WriteClassicAlgorithm(LA);
                else WriteAreaAlgorithm(A);
            }
            this._SW.WriteLine("END ALGORITHMS");
        }

        /// <summary>
        /// The five typed readers share one loop. They read key lines until the matching END marker
        /// or the end of the stream, keep constructor defaults for missing keys, and return the
        /// object even when no END marker was found.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {
            SmokeAlgorithm A = new SmokeAlgorithm(_System);
            string[] Line = NextLine();
            // The Length check never stops the loop, since a non-null line always splits into at
            // least one token. The null check is what ends the loop at the end of the stream.
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "SMOKE"))
            {
                // Numeric keys without a value throw here, because Line[1] is read directly
                // instead of going through Assign.
                if (Line[0] == "ID")
                    A.Id = UInt32.Parse(Line[1]);
                else if (Line[0] == "NAME")
                    A.Name = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "ABBREVIATION")
                    A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = UInt32.Parse(Line[1]);
                else if (Line[0] == "OFFSETSMOULDERING")
                    A.OffsetSmouldering = UInt32.Parse(Line[1]);
                else if (Line[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = UInt32.Parse(Line[1]);
                else if (Line[0] == "OFFSETALARM")
                    A.OffsetAlarm = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELHEAVYSMOKE")
                    A.LevelHeavySmoke = UInt32.Parse(Line[1]);
                else if (Line[0] == "STEP")
                    A.Step = UInt32.Parse(Line[1]);
                Line = NextLine();
            }
            return A;
        }

        private Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm A = new FixedAlgorithm(_System);
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "FIXED"))
            {
                if (Line[0] == "ID")
                    A.Id = UInt32.Parse(Line[1]);
                else if (Line[0] == "NAME")
                    A.Name = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "ABBREVIATION")
                    A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELALARM")
                    A.LevelAlarm = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELHEAVYHEAT")
                    A.LevelHeavyHeat = UInt32.Parse(Line[1]);
                Line = NextLine();
            }
            return A;
        }

        private Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DIFFFIXED"))
            {
                if (Line[0] == "ID")
                    A.Id = UInt32.Parse(Line[1]);
                else if (Line[0] == "NAME")
                    A.Name = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "ABBREVIATION")
                    A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELALARM")
                    A.LevelAlarm = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELHEAVYHEAT")
                    A.LevelHeavyHeat = UInt32.Parse(Line[1]);
                else if (Line[0] == "DELAYTIME")
                    A.DelayTime = UInt32.Parse(Line[1]);
                else if (Line[0] == "DELTAVALUEFORSTEPDOWN")
                    A.DeltaValueForStepDown = UInt32.Parse(Line[1]);
                else if (Line[0] == "STEPDOWN")
                    A.StepDown = UInt32.Parse(Line[1]);
                Line = NextLine();
            }
            return A;
        }

        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "COMBINED"))
            {
                if (Line[0] == "ID")
                    A.Id = UInt32.Parse(Line[1]);
                else if (Line[0] == "NAME")
                    A.Name = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "ABBREVIATION")
                    A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = UInt32.Parse(Line[1]);
                else if (Line[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = UInt32.Parse(Line[1]);
                else if (Line[0] == "OFFSETALARM")
                    A.OffsetAlarm = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELALARM")
                    A.LevelAlarm = UInt32.Parse(Line[1]);
                Line = NextLine();
            }
            return A;
        }

        private Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm A = new ClassicAlgorithm(_System);
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "CLASSIC"))
            {
                if (Line[0] == "ID")
                    A.Id = UInt32.Parse(Line[1]);
                else if (Line[0] == "NAME")
                    A.Name = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "ABBREVIATION")
                    A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = UInt32.Parse(Line[1]);
                else if (Line[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = UInt32.Parse(Line[1]);
                else if (Line[0] == "OFFSETALARM")
                    A.OffsetAlarm = UInt32.Parse(Line[1]);
                else if (Line[0] == "LEVELHEAVYSMOKE")
                    A.LevelHeavySmoke = UInt32.Parse(Line[1]);
                else if (Line[0] == "SAMPLEINTERVAL")
                    A.SampleInterval = UInt32.Parse(Line[1]);
                Line = NextLine();
            }
            return A;
        }

        /// <summary>
        /// The area block stores no algorithm type, so the reader sets AlgorithmType itself and
        /// sets Parent directly instead of through a typed constructor.
        /// </summary>
        private Algorithm ReadAreaAlgorithm()
        {
            Algorithm A = new Algorithm();
            A.Parent = _System;
            A.AlgorithmType = 4;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "AREA"))
            {
                if (Line[0] == "ID")
                    A.Id = UInt32.Parse(Line[1]);
                else if (Line[0] == "NAME")
                    A.Name = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = UInt32.Parse(Line[1]);
                Line = NextLine();
            }
            return A;
        }

        /// <summary>
        /// Dispatches on the second token of each START line. A START line with an unknown type is
        /// skipped, and its inner lines are then scanned at this level. Their END lines do not join
        /// to "ENDALGORITHMS", so scanning goes on until the section end.
        /// </summary>
        private void ReadAlgorithms()
        {
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "ALGORITHMS"))
            {
                // The Length check guards Line[1], because a bare "START" line has a single token.
                if (Line[0] == "START" && Line.Length > 1)
                {
                    if (Line[1] == "SMOKE")
                        _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    else if (Line[1] == "FIXED")
                        _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    else if (Line[1] == "DIFFFIXED")
                        _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    else if (Line[1] == "COMBINED")
                        _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    else if (Line[1] == "CLASSIC")
                        _Doc.AddSerializing(this, ReadClassicAlgorithm());
                    else if (Line[1] == "AREA")
                        _Doc.AddSerializing(this, ReadAreaAlgorithm());
                }
                Line = NextLine();
            }
        }

        #endregion

        #region Output Signal Periods

        /// <summary>
        /// Fills the given period in place from key lines up to "END OUTPUTSIGNALPERIOD". Unknown
        /// keys are ignored.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] Line = NextLine();
            UInt32 Id = 0;
            string Name = string.Empty;
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "OUTPUTSIGNALPERIOD"))
            {
                if (Line[0] == "ID")
                {
                    // ID and NAME go through locals and are then copied over. The other keys are
                    // assigned in place through ref, which C# allows only for fields and
                    // variables. A bare "ID" line as the first ID sets OSP.Id to 0, and a bare
                    // "NAME" line sets an empty name.
                    this.Assign(ref Id, Line);
                    OSP.Id = Id;
                }
                else if (Line[0] == "NAME")
                {
                    this.Assign(ref Name, Line);
                    OSP.Name = Name;
                }
                else if (Line[0] == "TYPE")
                    this.Assign(ref OSP.Type, Line);
                else if (Line[0] == "DELAYTIME")
                    this.Assign(ref OSP.DelayTime, Line);
                else if (Line[0] == "PULSELENGTH")
                    this.Assign(ref OSP.PulseLength, Line);
                else if (Line[0] == "PULSEOFF")
                    this.Assign(ref OSP.PulseOff, Line);
                else if (Line[0] == "DEACTIVATION")
                    this.Assign(ref OSP.DeActivation, Line);
                Line = NextLine();
            }
        }

        /// <summary>
        /// Only "START OUTPUTSIGNALPERIOD" lines start a record; other lines up to "END
        /// OUTPUTSIGNALPERIODS" are ignored.
        /// </summary>
        private void ReadOutputSignalPeriods()
        {
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "OUTPUTSIGNALPERIODS"))
            {
                if (Line.Length > 1 && Line[0] == "START")
                {
                    if (Line[1] == "OUTPUTSIGNALPERIOD")
                    {
                        // Created with an empty name, id 0 and _System. The read values then
                        // overwrite these, and the period is added only after its whole block is
                        // read.
                        OutputSignalPeriod OSP = new OutputSignalPeriod(string.Empty, 0, this._System);
                        this.ReadOutputSignalPeriod(OSP);
                        this._Doc.AddSerializing(this, OSP);
                    }
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// Writes the same keys ReadOutputSignalPeriod recognises, one tab-indented block per
        /// period.
        /// </summary>
        private void WriteOutputSignalPeriods()
        {
            this._SW.WriteLine("START OUTPUTSIGNALPERIODS");
            foreach (OutputSignalPeriod OSP in this._Doc.OutputSignalPeriods)
            {
                this._SW.WriteLine("\tSTART OUTPUTSIGNALPERIOD");
                this._SW.WriteLine("\t\tID " + OSP.Id.ToString());
                this._SW.WriteLine("\t\tNAME " + OSP.Name);
                this._SW.WriteLine("\t\tTYPE " + OSP.Type.ToString());
                this._SW.WriteLine("\t\tDELAYTIME " + OSP.DelayTime.ToString());
                this._SW.WriteLine("\t\tPULSELENGTH " + OSP.PulseLength.ToString());
                this._SW.WriteLine("\t\tPULSEOFF " + OSP.PulseOff.ToString());
                this._SW.WriteLine("\t\tDEACTIVATION " + OSP.DeActivation.ToString());
                this._SW.WriteLine("\tEND OUTPUTSIGNALPERIOD");
            }
            this._SW.WriteLine("END OUTPUTSIGNALPERIODS");
        }

        #endregion

        #region Texts

        /// <summary>
        /// Indent sets the nesting depth. Fields sit one tab deeper, but the reader ignores
        /// indentation after trimming.
        /// </summary>
        private void WriteTextRecord(TextRecord R, string Indent)
        {
            this._SW.WriteLine(Indent + "START TEXT");
            this._SW.WriteLine(Indent + "\tZONE " + R.Zone.ToString());
            this._SW.WriteLine(Indent + "\tADDRESS " + R.Address.ToString());
            this._SW.WriteLine(Indent + "\tTEXT " + R.Text);
            this._SW.WriteLine(Indent + "END TEXT");
        }

        /// <summary>
        /// Collects zone, address and text into locals until "END TEXT" and only then creates the
        /// record through DB.Records.CreateNew. Missing keys give zone 0, address 0 and empty text.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            UInt32 Zone = 0;
            UInt32 Address = 0;
            string _Text = string.Empty;
            string[] Line = NextLine();
            // This loop has no null check, unlike the other readers; reaching the end of the
            // stream inside a record ends in an exception here.
            while (Line.Length != 0 && !CheckEnd(Line, "TEXT"))
            {
                if (Line[0] == "ZONE")
                    this.Assign(ref Zone, Line);
                else if (Line[0] == "ADDRESS")
                    this.Assign(ref Address, Line);
                else if (Line[0] == "TEXT")
                    this.Assign(ref _Text, Line);
                Line = NextLine();
            }
            // The cast assumes DB.Records.CreateNew produces a TextRecord. The record is returned
            // for the caller to add, not added here.
            TextRecord Result = (TextRecord)DB.Records.CreateNew();
            Result.Zone = Zone;
            Result.Address = Address;
            Result.Text = _Text;
            return Result;
        }

        /// <summary>
        /// Each record is written one tab deeper than the section's START and END lines.
        /// </summary>
        private void WriteTexts(TextDataBase DB, string Indent)
        {
            this._SW.WriteLine(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                WriteTextRecord(R, "\t" + Indent);
            }
            this._SW.WriteLine(Indent + "END TEXTS");
        }

        /// <summary>
        /// Treats every line before "END TEXTS" as the header of a record without checking it. The
        /// next lines are read by ReadTextRecord, so a file that does not alternate "START TEXT"
        /// blocks this way is read out of step.
        /// </summary>
        private void ReadTexts(TextDataBase DB)
        {
            string[] Line = NextLine();
            while (!CheckEnd(Line, "TEXTS"))
            {
                // Each record is added to DB as soon as its END TEXT line has been read, so
                // records keep their file order.
                DB.AddSerializing(this.ReadTextRecord(DB));
                Line = NextLine();
            }
        }

        #endregion

        /// <summary>
        /// Writes to the shared _SW.
        /// </summary>
        private void WriteInput(Input I, string Indent)
        {
            WriteInput(_SW, I, Indent);
        }

        /// <summary>
        /// Writes the common input fields and then one trigger-specific part. The LOGIC key carries
        /// Activation, TYPE carries the type's Id, and IX carries InterlockingIndex.
        /// </summary>
        private void WriteInput(StreamWriter W, Input I, string Indent)
        {
            W.WriteLine(Indent + "START INPUT");
            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());
            // The first matching cast decides the trigger kind, so ZoneLineAlarmPoint and
            // PreAlarmPoint are checked before AlarmPoint. A trigger that matches none of the
            // cases writes only the common fields.
            if (I.Trigger as ZoneLineAlarmPoint != null)
            {  // LAP
                // The alarm point writers take arrays, so the single trigger is wrapped in a
                // one-element array and nested one tab deeper than the input's fields.
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger as PreAlarmPoint != null)
            {  // VALM
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger as AlarmPoint != null)
            {  // ALM
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger as ExternalFault != null)
            {  // FLT
                // External faults and technical warnings are written by Id, and the external time
                // channel below by Name.
                W.WriteLine(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
            }
            else if (I.Trigger as TechnicalWarning != null)
            {  // WA
                W.WriteLine(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
            }
            else if (I.Trigger as ExternalTimeChannel != null)
            {  // ZK
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger as TriggerActivateOutput != null)
            {
                TriggerActivateOutput AO = (I.Trigger as TriggerActivateOutput);
                // An input with no selected output writes "0" in place of an output address.
                if (AO.SelectedOutput == null)
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + AO.SelectedOutput.EBLAddress);
            }
            // The END marker goes to W, the same writer as the START line.
            W.WriteLine(Indent + "END INPUT");
        }

        /// <summary>
        /// Writes to the shared _SW through the overload that takes a writer.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WriteSupervisedInput(_SW, I, Indent);
        }
    }
}
