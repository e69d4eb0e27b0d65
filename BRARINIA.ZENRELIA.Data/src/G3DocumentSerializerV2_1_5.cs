/*
 * Saves and loads a document in a line-based text format. Each section opens with a "START X"
 * line, holds one "KEY value" pair per line and closes with "END X". Write methods emit through
 * the shared _SW writer and use tabs to show nesting. Read methods pull lines through NextLine,
 * which trims each line and splits it into a keyword and the rest, and they stop at the matching
 * end line tested by CheckEnd. Each section reader expects its caller to have consumed the START
 * line already, and it fills _Doc with new objects parented to _System. Readers ignore keys they
 * do not know, so a key spelled differently by a writer is silently lost on reading.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_5 : IDocumentSerializer
    {
        #region Fields

        /// <summary>
        /// Optional; when set, NextLine moves it to the percentage of the input read so far.
        /// </summary>
        private System.Windows.Forms.ProgressBar _OpenSaveProgressBar;
        /// <summary>
        /// Length of the input in bytes, used as the divisor for that percentage; zero turns the
        /// progress update off.
        /// </summary>
        readonly private long _FileSize;
        /// <summary>
        /// Document being written out or filled while reading; readers register new objects in it
        /// and look up time channels and algorithms in it by name.
        /// </summary>
        IDocument _Doc;
        /// <summary>
        /// Passed as the parent of every algorithm and output signal period created while reading.
        /// </summary>
        EBLSystem _System;
        ControlUnit _CurrentControlUnit;
        /// <summary>
        /// Writer and reader shared by all Write and Read methods; they must be assigned, through
        /// SW and SR, before any of those methods runs.
        /// </summary>
        StreamWriter _SW;
        StreamReader _SR;

        #endregion Fields

        #region Properties

        public System.Windows.Forms.ProgressBar OpenSaveProgressBar
        {
            get { return _OpenSaveProgressBar; }
            set { _OpenSaveProgressBar = value; }
        }
        public ControlUnit CurrentControlUnit
        {
            get { return _CurrentControlUnit; }
            set { _CurrentControlUnit = value; }
        }

        /// <summary>
        /// Fixed label for the format that this serializer reads and writes.
        /// </summary>
        public string DocumentVersionString
        {
            get { return "G3 2.1.5"; }
        }

        public StreamWriter SW { get { return _SW; } set { _SW = value; } }
        public StreamReader SR { get { return _SR; } set { _SR = value; } }

        #endregion Properties

        #region Methods

        private string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Returns the line trimmed and split at its first space or tab into at most two parts, so
        /// "NAME Smoke detector A" gives ["NAME", "Smoke detector A"] and values may contain
        /// spaces; a blank line gives one empty string and end of stream gives null.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string L = R.ReadLine();
            if (_OpenSaveProgressBar != null)
            {
                // The percentage comes from the position of _SR's base stream and is multiplied in
                // long before dividing: 5000 of 20000 bytes sets the bar to 25.
                if (_FileSize != 0)
                    _OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
            }
            if (L != null)
            {
                L = L.Trim();
                return L.Split(new char[] { ' ', '\t' }, 2);
            }
            else
                return null;
        }

        /// <summary>
        /// Joins the first two tokens with no space and compares them with "END" plus the section
        /// name, so "END SMOKE" and "ENDSMOKE" both close SMOKE, while "END DIFFFIXED" gives
        /// "ENDDIFFFIXED" and does not close FIXED. A second space, as in "END  SMOKE", leaves "
        /// SMOKE" as the second token and does not match. S must not be null.
        /// </summary>
        private bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
                return S[0] == "END" + EndString;
            else
                return S[0] + S[1] == "END" + EndString;
        }

        /// <summary>
        /// The numeric and bool overloads leave Variable untouched when the line has no value, so a
        /// bare key keeps the previous value; a value that does not parse throws FormatException,
        /// and an out-of-range number throws OverflowException.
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

        /// <summary>
        /// Unlike the other overloads, a bare key clears the string to empty.
        /// </summary>
        private void Assign(ref string Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = Values[1];
            else
                Variable = string.Empty;
        }

        /// <summary>
        /// Looks the value up in the document as a time channel name; a bare key sets null.
        /// </summary>
        private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
        {
            if (Values.Length > 1)
                Variable = _Doc.FindTimeChannel(Values[1]);
            else
                Variable = null;
        }

        /// <summary>
        /// Looks the value up as an algorithm name, passing the algorithm and loop-unit types to
        /// the lookup as well; a bare key sets null.
        /// </summary>
        private void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
        {
            if (Values.Length > 1)
                Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
            else
                Variable = null;
        }

        /// <summary>
        /// Name is written directly before the object's name with nothing added, so callers pass a
        /// key that already ends in a space. A null object writes the key alone; after trimming,
        /// that reads back as a line with no value.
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
        /// Writes a three-line top-level block holding the convention id.
        /// </summary>
        private void WriteConvention()
        {
            _SW.WriteLine("START CONVENTION");
            _SW.WriteLine("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            _SW.WriteLine("END CONVENTION");
        }

        /// <summary>
        /// Expects "START CONVENTION" to be consumed already. It takes the value of the next line
        /// whatever its key, so CONVENTIONNUMBER must come right after, and then it consumes the
        /// closing line without checking it. A line with no value throws IndexOutOfRangeException.
        /// </summary>
        private void ReadConvention()
        {
            string[] L = NextLine();
            _Doc.ConventionId = int.Parse(L[1]);
            L = NextLine();
        }

        /// <summary>
        /// Each algorithm writer emits a one-tab START/END pair around two-tab key lines; the keys
        /// must match those tested in the matching Read method, which accepts them in any order.
        /// </summary>
        private void WriteSmokeAlgorithm(SmokeAlgorithm A)
        {
            _SW.WriteLine("\tSTART SMOKE");
            _SW.WriteLine("\t\tID " + (A).Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME " + (A).Name);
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
            _SW.WriteLine("\t\tID " + (A).Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME " + (A).Name);
            _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
            _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
            _SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
            _SW.WriteLine("\tEND FIXED");
        }

        private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
        {
            _SW.WriteLine("\tSTART DIFFFIXED");
            _SW.WriteLine("\t\tID " + (A).Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME " + (A).Name);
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
            _SW.WriteLine("\t\tID " + (A).Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME " + (A).Name);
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
            _SW.WriteLine("\t\tID " + (A).Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME " + (A).Name);
            _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
            _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
            _SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
            _SW.WriteLine("\t\tSAMPLEINTERVAL " + A.SampleInterval.ToString());
            _SW.WriteLine("\tEND CLASSIC");
        }

        /// <summary>
        /// Used for any algorithm not of the five specific types; only Id, LoopUnitType and Name
        /// are written, and reading this block creates a plain Algorithm.
        /// </summary>
        private void WriteAreaAlgorithm(Algorithm A)
        {
            _SW.WriteLine("\tSTART AREA");
            _SW.WriteLine("\t\tID " + (A).Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME " + (A).Name);
            _SW.WriteLine("\tEND AREA");
        }

        private void WriteAlgorithms()
        {
            _SW.WriteLine("START ALGORITHMS");
            // The as-casts are tested in this order and the first match decides the block. Because
            // as also succeeds for derived types, a type deriving from one tested earlier would be
            // written in that earlier block.
            foreach (Algorithm A in _Doc.Algorithms)
            {
                SmokeAlgorithm SA = A as SmokeAlgorithm;
                FixedAlgorithm FA = A as FixedAlgorithm;
                DiffFixedAlgorithm DFA = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CA = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm CLA = A as ClassicAlgorithm;

                if (SA != null)
                    WriteSmokeAlgorithm(SA);
                else if (FA != null)
                    WriteFixedAlgorithm(FA);
                else if (DFA != null)
                    WriteDiffFixedAlgorithm(DFA);
                else if (CA != null)
                    WriteCombinedDecisionAlgorithm(CA);
                else if (CLA != null)
                    WriteClassicAlgorithm(CLA);
                else
                    WriteAreaAlgorithm(A);
            }
            _SW.WriteLine("END ALGORITHMS");
        }

        /// <summary>
        /// Expects "START SMOKE" to be consumed already, and reads key lines until "END SMOKE" or
        /// end of stream. Unknown keys are skipped and absent keys keep the constructor's defaults.
        /// A numeric key with no value throws IndexOutOfRangeException because L[1] is read
        /// directly, whereas NAME and ABBREVIATION fall back to empty.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {
            SmokeAlgorithm A = new SmokeAlgorithm(_System);

            for (string[] L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, "SMOKE"); L = NextLine())
            {
                if (L[0] == "ID")
                    (A).Id = uint.Parse(L[1]);
                else if (L[0] == "NAME")
                    (A).Name = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "ABBREVIATION")
                    (A).Abbreviation = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "LOOPUNITTYPE")
                    (A).LoopUnitType = uint.Parse(L[1]);
                else if (L[0] == "OFFSETSMOULDERING")
                    A.OffsetSmouldering = uint.Parse(L[1]);
                else if (L[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = uint.Parse(L[1]);
                else if (L[0] == "OFFSETALARM")
                    A.OffsetAlarm = uint.Parse(L[1]);
                else if (L[0] == "LEVELHEAVYSMOKE")
                    A.LevelHeavySmoke = uint.Parse(L[1]);
                else if (L[0] == "STEP")
                    A.Step = uint.Parse(L[1]);
            }
            return A;
        }

        /// <summary>
        /// Same pattern as ReadSmokeAlgorithm, closed by "END FIXED" and reading the three LEVEL
        /// keys.
        /// </summary>
        private Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm A = new FixedAlgorithm(_System);

            for (string[] L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, "FIXED"); L = NextLine())
            {
                if (L[0] == "ID")
                    (A).Id = uint.Parse(L[1]);
                else if (L[0] == "NAME")
                    (A).Name = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "ABBREVIATION")
                    (A).Abbreviation = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "LOOPUNITTYPE")
                    (A).LoopUnitType = uint.Parse(L[1]);
                else if (L[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = uint.Parse(L[1]);
                else if (L[0] == "LEVELALARM")
                    A.LevelAlarm = uint.Parse(L[1]);
                else if (L[0] == "LEVELHEAVYHEAT")
                    A.LevelHeavyHeat = uint.Parse(L[1]);
            }
            return A;
        }

        /// <summary>
        /// Same pattern, closed by "END DIFFFIXED"; DELAYTIME, DELTAVALUEFORSTEPDOWN and STEPDOWN
        /// are read only in this block.
        /// </summary>
        private Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);

            for (string[] L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, "DIFFFIXED"); L = NextLine())
            {
                if (L[0] == "ID")
                    (A).Id = uint.Parse(L[1]);
                else if (L[0] == "NAME")
                    (A).Name = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "ABBREVIATION")
                    (A).Abbreviation = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "LOOPUNITTYPE")
                    (A).LoopUnitType = uint.Parse(L[1]);
                else if (L[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = uint.Parse(L[1]);
                else if (L[0] == "LEVELALARM")
                    A.LevelAlarm = uint.Parse(L[1]);
                else if (L[0] == "LEVELHEAVYHEAT")
                    A.LevelHeavyHeat = uint.Parse(L[1]);
                else if (L[0] == "DELAYTIME")
                    A.DelayTime = uint.Parse(L[1]);
                else if (L[0] == "DELTAVALUEFORSTEPDOWN")
                    A.DeltaValueForStepDown = uint.Parse(L[1]);
                else if (L[0] == "STEPDOWN")
                    A.StepDown = uint.Parse(L[1]);
            }
            return A;
        }

        /// <summary>
        /// Same pattern, closed by "END COMBINED", with two OFFSET and two LEVEL keys.
        /// </summary>
        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);

            for (string[] L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, "COMBINED"); L = NextLine())
            {
                if (L[0] == "ID")
                    (A).Id = uint.Parse(L[1]);
                else if (L[0] == "NAME")
                    (A).Name = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "ABBREVIATION")
                    (A).Abbreviation = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "LOOPUNITTYPE")
                    (A).LoopUnitType = uint.Parse(L[1]);
                else if (L[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = uint.Parse(L[1]);
                else if (L[0] == "OFFSETALARM")
                    A.OffsetAlarm = uint.Parse(L[1]);
                else if (L[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = uint.Parse(L[1]);
                else if (L[0] == "LEVELALARM")
                    A.LevelAlarm = uint.Parse(L[1]);
            }
            return A;
        }

        /// <summary>
        /// Same pattern, closed by "END CLASSIC"; SAMPLEINTERVAL is read only here.
        /// </summary>
        private Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm A = new ClassicAlgorithm(_System);

            for (string[] L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, "CLASSIC"); L = NextLine())
            {
                if (L[0] == "ID")
                    (A).Id = uint.Parse(L[1]);
                else if (L[0] == "NAME")
                    (A).Name = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "ABBREVIATION")
                    (A).Abbreviation = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "LOOPUNITTYPE")
                    (A).LoopUnitType = uint.Parse(L[1]);
                else if (L[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = uint.Parse(L[1]);
                else if (L[0] == "OFFSETALARM")
                    A.OffsetAlarm = uint.Parse(L[1]);
                else if (L[0] == "LEVELHEAVYSMOKE")
                    A.LevelHeavySmoke = uint.Parse(L[1]);
                else if (L[0] == "SAMPLEINTERVAL")
                    A.SampleInterval = uint.Parse(L[1]);
            }
            return A;

        }

        private Algorithm ReadAreaAlgorithm()
        {
            // The area block carries no type key, so AlgorithmType is set to 4 here; Parent is set
            // through the initializer rather than a constructor argument.
            Algorithm A = new Algorithm() { Parent = _System, AlgorithmType = 4 };

            for (string[] L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, "AREA"); L = NextLine())
            {
                if (L[0] == "ID")
                    (A).Id = uint.Parse(L[1]);
                else if (L[0] == "NAME")
                    (A).Name = L.Length > 1 ? L[1] : string.Empty;
                else if (L[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(L[1]);
            }
            return A;
        }

        /// <summary>
        /// Expects "START ALGORITHMS" to be consumed already, and dispatches on the second token of
        /// each START line. Each sub-reader consumes lines up to its own END line, so the next line
        /// seen here follows the block. A START of an unknown kind is not skipped as a block: its
        /// lines are read and dropped one at a time by this loop.
        /// </summary>
        private void ReadAlgorithms()
        {
            for (string[] L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, "ALGORITHMS"); L = NextLine())
            {
                if (L[0] == "START" && L.Length > 1)
                {
                    if (L[1] == "SMOKE")
                        _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    else if (L[1] == "FIXED")
                        _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    else if (L[1] == "DIFFFIXED")
                        _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    else if (L[1] == "COMBINED")
                        _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    else if (L[1] == "CLASSIC")
                        _Doc.AddSerializing(this, ReadClassicAlgorithm());
                    else if (L[1] == "AREA")
                        _Doc.AddSerializing(this, ReadAreaAlgorithm());
                }
            }
        }

        /// <summary>
        /// Id and Name go through locals because they are assigned to properties, which cannot be
        /// passed by ref; the other five keys are passed by ref, so they are fields. "END
        /// OUTPUTSIGNALPERIODS" does not satisfy this CheckEnd, so a missing inner end line lets
        /// this loop consume the outer one.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] L = NextLine();
            uint _ID = 0;
            string _Name = string.Empty;

            while (L != null && L.Length > 0 && !CheckEnd(L, "OUTPUTSIGNALPERIOD"))
            {
                if (L[0] == "ID")
                {
                    Assign(ref _ID, L);
                    OSP.Id = _ID;
                }
                else if (L[0] == "NAME")
                {
                    Assign(ref _Name, L);
                    OSP.Name = _Name;
                }
                else if (L[0] == "TYPE")
                    Assign(ref OSP.Type, L);
                else if (L[0] == "DELAYTIME")
                    Assign(ref OSP.DelayTime, L);
                else if (L[0] == "PULSELENGTH")
                    Assign(ref OSP.PulseLength, L);
                else if (L[0] == "PULSEOFF")
                    Assign(ref OSP.PulseOff, L);
                else if (L[0] == "DEACTIVATION")
                    Assign(ref OSP.DeActivation, L);

                L = NextLine();
            }
        }

        private void ReadOutputSignalPeriods()
        {
            for (string[] L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, "OUTPUTSIGNALPERIODS"); L = NextLine())
            {
                if (L.Length > 1 && L[0] == "START" && L[1] == "OUTPUTSIGNALPERIOD")
                {
                    // The period starts with an empty name and id 0; it is filled before being
                    // added, and keeps those values only if the block omits ID or NAME.
                    OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
                    ReadOutputSignalPeriod(OSP);
                    _Doc.AddSerializing(this, OSP);
                }
            }
        }

        /// <summary>
        /// Writes every period in the document's enumeration order, nested one tab under the
        /// section lines.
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
        /// Indent prefixes the START/END lines; key lines go one tab deeper.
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
        /// Values are collected in locals, and the record is created through DB.Records.CreateNew
        /// only after the block ends; the caller adds it. Missing keys leave Zone and Address at 0
        /// and Text empty, and trailing spaces of Text are lost to NextLine's trim. The loop has no
        /// null test, so "END TEXT" must come before the stream ends.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint _Zone = 0, _Address = 0;
            string _Text = string.Empty;

            for (string[] L = NextLine(); L.Length > 0 && !CheckEnd(L, "TEXT"); L = NextLine())
            {
                if (L[0] == "ZONE")
                    Assign(ref _Zone, L);
                else if (L[0] == "ADDRESS")
                    Assign(ref _Address, L);
                else if (L[0] == "TEXT")
                    Assign(ref _Text, L);
            }
            TextRecord R = (TextRecord)DB.Records.CreateNew();
            R.Zone = _Zone;
            R.Address = _Address;
            R.Text = _Text;

            return R;
        }

        /// <summary>
        /// Records are indented one tab deeper than the TEXTS lines around them.
        /// </summary>
        private void WriteTexts(TextDataBase DB, string Indent)
        {
            _SW.WriteLine(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                WriteTextRecord(R, "\t" + Indent);
            }
            _SW.WriteLine(Indent + "END TEXTS");
        }

        /// <summary>
        /// Expects "START TEXTS" to be consumed already. The line that opens each record is not
        /// checked; ReadTextRecord skips unknown keys, so a stray line before "START TEXT" is
        /// absorbed into the same record. "END TEXTS" must be present, since a null line fails in
        /// CheckEnd.
        /// </summary>
        private void ReadTexts(TextDataBase DB)
        {
            for (string[] L = NextLine(); !CheckEnd(L, "TEXTS"); L = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }
        }

        /// <summary>
        /// Writes through the shared _SW writer.
        /// </summary>
        private void WriteInput(Input I, string Indent)
        {
            WriteInput(_SW, I, Indent);
        }

        /// <summary>
        /// LOGIC carries Activation and TYPE the id of the input's type. The trigger is written
        /// only for the types tested below; a trigger of any other type, or none, leaves just the
        /// five header lines.
        /// </summary>
        private void WriteInput(StreamWriter W, Input I, string Indent)
        {
            W.WriteLine(Indent + "START INPUT");
            W.WriteLine(Indent + "\tNAME " + (I).Name);
            W.WriteLine(Indent + "\tID " + I.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());

            // Since is matches derived types too, the test order decides the block: a trigger that
            // is both a PreAlarmPoint and an AlarmPoint is written as a pre-alarm point.
            // Alarm-point triggers are wrapped in one-element arrays for the list writers and
            // nested one tab deeper.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                // External faults and technical warnings are written by Id, and an external time
                // channel by Name.
                W.WriteLine(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                W.WriteLine(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput Output = (TriggerActivateOutput)I.Trigger;
                // 0 marks that no output is selected; otherwise the selected output's EBLAddress
                // is written.
                if (Output.SelectedOutput == null)
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + Output.SelectedOutput.EBLAddress);
            }

            W.WriteLine(Indent + "END INPUT");
        }

        /// <summary>
        /// Writes through the shared _SW writer, like the WriteInput overload above.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WriteSupervisedInput(_SW, I, Indent);
        }
        #endregion Methods
    }
}
