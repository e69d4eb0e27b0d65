/*
 * Reads and writes a line-based text format in which each line is a keyword with an optional
 * value, and nested sections sit between "START X" and "END X" lines. Writers emit tab-indented
 * sections through the shared writer _SW. Readers pull lines from _SR through NextLine, branch on
 * the first token, and loop until CheckEnd matches the section's end marker. Parsed objects are
 * built against _System and handed to _Doc through AddSerializing, while named references such as
 * time channels and algorithms are looked up in _Doc by name. SW or SR must be set before any
 * write or read call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1 : IDocumentSerializer
    {
        /// <summary>
        /// Optional progress bar. When it is null, NextLine skips progress updates entirely.
        /// </summary>
        private ProgressBar _OpenSaveProgressBar;
        /// <summary>
        /// Byte length used as the divisor for the progress percentage. A value of zero turns
        /// progress updates off, which also keeps NextLine from dividing by zero.
        /// </summary>
        private readonly long _FileSize;

        /// <summary>
        /// Document that the writers enumerate and the readers add parsed objects to.
        /// </summary>
        private IDocument _Doc;
        /// <summary>
        /// Passed to the constructor of every algorithm and output signal period this class creates
        /// while reading.
        /// </summary>
        private EBLSystem _System;
        private ControlUnit _CurrentControlUnit;

        /// <summary>
        /// Shared writer used by the write methods that take no writer argument. Nothing in this
        /// class opens, flushes or closes it; it is supplied through SW.
        /// </summary>
        private StreamWriter _SW;
        /// <summary>
        /// Shared reader behind the parameterless NextLine and the read overloads that delegate
        /// through SR. It is supplied from outside and is not closed here.
        /// </summary>
        private StreamReader _SR;

        //##################################################################
        //################################ PROPERTIES
        public ProgressBar OpenSaveProgressBar
        {
            get { return _OpenSaveProgressBar; }
            set { _OpenSaveProgressBar = value; }
        }

        public ControlUnit CurrentControlUnit
        {
            get {  return _CurrentControlUnit; }
            set {  _CurrentControlUnit = value; }
        }

        public string DocumentVersionString
        {
            // Fixed format tag for this serializer; it returns the same text on every call.
            get {  return "G3 1.0"; }
        }

        //##################################################################
        //################################ STREAMWRITER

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

        /// <summary>
        /// Convenience overload that reads from the shared reader _SR.
        /// </summary>
        private string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Trims the line first, so indentation never matters, then splits at most once at the
        /// first space or tab. For example "NAME Main hall" gives ["NAME", "Main hall"], "START
        /// SMOKE" gives ["START", "SMOKE"] and "ID" alone gives ["ID"]. An empty line gives [""],
        /// so callers never receive an empty array. At end of stream the method returns null.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string S = R.ReadLine();

            if (_OpenSaveProgressBar != null && _FileSize != 0)
            {
                // The percentage uses the base stream position, which counts bytes the reader has
                // already buffered rather than characters parsed. For example, position 5000 in a
                // 20000-byte file sets the bar to 25. The multiplication by 100 is done in long
                // before the division, so small fractions are not lost to integer truncation.
                _OpenSaveProgressBar.Value = (int)((100 * _SR.BaseStream.Position) / _FileSize);
            }

            if (S != null)
            {
                S = S.Trim();
                return S.Split(new char[] { ' ', '\t' }, 2);
            }
            else
            {
                // A null result marks end of stream, and the section loops stop on it.
                return null;
            }
        }

        /// <summary>
        /// Joins the two tokens with no separator, so the line "END SMOKE" arrives as ["END",
        /// "SMOKE"] and compares equal to "ENDSMOKE". A single-token line is compared whole. S must
        /// be non-null, and NextLine guarantees at least one element. Because the comparison is on
        /// the whole joined string, a data line only matches when its key and value together spell
        /// the marker exactly.
        /// </summary>
        private bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
            {
                return S[0] == EndString;

            }
            else
            {
                return S[0] + S[1] == EndString;
            }
        }

        //##################################################################
        //################################ ASSIGN

        private void Assign(ref uint Variable, string[] Values)
        {
            // When the key has no value, the variable keeps its current value. Text that is not a
            // valid number makes uint.Parse throw, and that exception propagates out of the whole
            // read.
            if (Values.Length > 1)
            {
                Variable = uint.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Same rule as the uint overload: a missing value leaves the variable unchanged, and
        /// malformed text throws from int.Parse.
        /// </summary>
        private void Assign(ref int Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = int.Parse(Values[1]);
            }
        }

        /// <summary>
        /// bool.Parse accepts "True" or "False" in any letter case, which is the text that
        /// bool.ToString produces. Any other text throws.
        /// </summary>
        private void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = bool.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Unlike the numeric overloads, a missing value clears the string to empty instead of
        /// leaving it unchanged. This lets a written "NAME " line with an empty name read back as
        /// empty.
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
        /// Resolves a time channel by the name in the value. A key with no value sets the reference
        /// to null, which pairs with WriteEBLObject writing only the key for a null object.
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
        /// Resolves an algorithm by name, narrowed by the algorithm type and loop unit type passed
        /// in. A missing value gives null.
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

        //##################################################################
        //################################ WRITE

        private void WriteEBLObject(string Name, EBLObject Variable)
        {
            // The key prefix and the object's name are concatenated with no separator, so the
            // prefix must end in a space or tab for NextLine to split the line back apart. When
            // the object is null, only the key is written.
            if (Variable != null)
            {
                _SW.WriteLine(Name + Variable.Name);
            }
            else
            {
                _SW.WriteLine(Name);
            }
        }

        private void WriteDocumentHistory()
        {
        }

        private void ReadDocumentHistory()
        {
        }

        /// <summary>
        /// Writes a three-line section holding only the document's convention id.
        /// </summary>
        private void WriteConvention()
        {
            _SW.WriteLine("START CONVENTION");
            _SW.WriteLine("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            _SW.WriteLine("END CONVENTION");
        }

        /// <summary>
        /// Reads by fixed position and does not look at keys. It expects the START line to have
        /// been consumed already, treats the next line as the convention number and takes its
        /// second token, which throws if the value is missing.
        /// </summary>
        private void ReadConvention()
        {
            string[] Values = NextLine();
            _Doc.ConventionId = int.Parse(Values[1]);
            // Consumes the END CONVENTION line without checking it, so the caller resumes reading
            // after the section.
            Values = NextLine();
        }


        /// <summary>
        /// Writes the same keys that ReadSmokeAlgorithm recognises. The reader branches on the key,
        /// so the order of these lines does not matter when reading.
        /// </summary>
        private void WriteSmokeAlgorithm(SmokeAlgorithm A)
        {
            _SW.WriteLine("\tSTART SMOKE");
            _SW.WriteLine("\t\tID "                         + A.Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE "               + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME "                       + A.Name);
            _SW.WriteLine("\t\tABBREVIATION "               + A.Abbreviation);
            _SW.WriteLine("\t\tOFFSETSMOULDERING "          + A.OffsetSmouldering.ToString());
            _SW.WriteLine("\t\tOFFSETPREWARNING "           + A.OffsetPreWarning.ToString());
            _SW.WriteLine("\t\tOFFSETALARM "                + A.OffsetAlarm.ToString());
            _SW.WriteLine("\t\tLEVELHEAVYSMOKE "            + A.LevelHeavySmoke.ToString());
            _SW.WriteLine("\t\tSTEP "                       + A.Step.ToString());
            _SW.WriteLine("\tEND SMOKE");
        }

        /// <summary>
        /// Fixed algorithms use absolute levels rather than the offsets written for smoke
        /// algorithms. The keys match ReadFixedAlgorithm.
        /// </summary>
        private void WriteFixedAlgorithm(FixedAlgorithm A)
        {
            _SW.WriteLine("\tSTART FIXED");
            _SW.WriteLine("\t\tID "                         + A.Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE "               + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME "                       + A.Name);
            _SW.WriteLine("\t\tABBREVIATION "               + A.Abbreviation);
            _SW.WriteLine("\t\tLEVELPREWARNING "            + A.LevelPreWarning.ToString());
            _SW.WriteLine("\t\tLEVELALARM "                 + A.LevelAlarm.ToString());
            _SW.WriteLine("\t\tLEVELHEAVYHEAT "             + A.LevelHeavyHeat.ToString());
            _SW.WriteLine("\tEND FIXED");
        }

        private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
        {
            // Writes every key used by fixed algorithms, plus the three step-down keys below, all
            // under its own DIFFFIXED section name.
            _SW.WriteLine("\tSTART DIFFFIXED");
            _SW.WriteLine("\t\tID "                         + A.Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE "               + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME "                       + A.Name);
            _SW.WriteLine("\t\tABBREVIATION "               + A.Abbreviation);
            _SW.WriteLine("\t\tLEVELPREWARNING "            + A.LevelPreWarning.ToString());
            _SW.WriteLine("\t\tLEVELALARM "                 + A.LevelAlarm.ToString());
            _SW.WriteLine("\t\tLEVELHEAVYHEAT "             + A.LevelHeavyHeat.ToString());

            _SW.WriteLine("\t\tDELAYTIME "                  + A.DelayTime.ToString());
            _SW.WriteLine("\t\tDELTAVALUEFORSTEPDOWN "      + A.DeltaValueForStepDown.ToString());
            _SW.WriteLine("\t\tSTEPDOWN "                   + A.StepDown.ToString());
            _SW.WriteLine("\tEND DIFFFIXED");
        }

        private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
        {
            // Writes both offset and level values. ReadCombinedDecisionAlgorithm reads back
            // exactly these keys.
            _SW.WriteLine("\tSTART COMBINED");
            _SW.WriteLine("\t\tID "                         + A.Id.ToString());
            _SW.WriteLine("\t\tLOOPUNITTYPE "               + A.LoopUnitType.ToString());
            _SW.WriteLine("\t\tNAME "                       + A.Name);
            _SW.WriteLine("\t\tABBREVIATION "               + A.Abbreviation);
            _SW.WriteLine("\t\tOFFSETPREWARNING "           + A.OffsetPreWarning.ToString());
            _SW.WriteLine("\t\tOFFSETALARM "                + A.OffsetAlarm.ToString());

            _SW.WriteLine("\t\tLEVELPREWARNING "            + A.LevelPreWarning.ToString());
            _SW.WriteLine("\t\tLEVELALARM "                 + A.LevelAlarm.ToString());
            _SW.WriteLine("\tEND COMBINED");
        }

        private void WriteAlgorithms()
        {
            _SW.WriteLine("START ALGORITHMS");

            // Only the first matching cast decides the section written. An algorithm that is none
            // of the four types is skipped with no output, so it does not survive a save and
            // reload.
            foreach (Algorithm Al in _Doc.Algorithms)
            {
                SmokeAlgorithm SA = Al as SmokeAlgorithm;
                FixedAlgorithm FA = Al as FixedAlgorithm;
                DiffFixedAlgorithm DFA = Al as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CDA = Al as CombinedDecisionAlgorithm;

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
            }
            _SW.WriteLine("END ALGORITHMS");
        }

        private Algorithm ReadSmokeAlgorithm()
        {
            // Called just after the START SMOKE line has been consumed. It reads through the END
            // SMOKE line, so the caller's next NextLine starts after the section. Keys that are
            // absent keep the values set by the constructor.
            SmokeAlgorithm SA = new SmokeAlgorithm(_System);
            string[] Values = NextLine();

            // The loop stops at the end marker or at end of stream. Keys it does not recognise are
            // ignored, so older readers tolerate newer fields. A recognised numeric key with no
            // value throws IndexOutOfRangeException on Values[1].
            while (Values != null && Values.Length > 0 && !CheckEnd(Values, "ENDSMOKE"))
            {
                if (Values[0] == "ID")
                {
                    SA.Id = uint.Parse(Values[1]);
                } 
                else if (Values[0] == "NAME")
                {
                    // A NAME line with no value sets an empty name rather than throwing, unlike
                    // the numeric keys.
                    SA.Name = Values.Length > 1 ? Values[1] : string.Empty;
                }
                else if (Values[0] == "ABBREVIATION")
                {
                    SA.Abbreviation = Values.Length > 1 ? Values[1] : string.Empty;
                }
                else if (Values[0] == "LOOPUNITTYPE")
                {
                    SA.LoopUnitType = uint.Parse(Values[1]);
                }
                else if (Values[0] == "OFFSETSMOULDERING")
                {
                    SA.OffsetSmouldering = uint.Parse(Values[1]);
                }
                else if (Values[0] == "OFFSETPREWARNING")
                {
                    SA.OffsetPreWarning = uint.Parse(Values[1]);
                }
                else if (Values[0] == "OFFSETALARM")
                {
                    SA.OffsetAlarm = uint.Parse(Values[1]);
                }
                else if (Values[0] == "LEVELHEAVYSMOKE")
                {
                    SA.LevelHeavySmoke = uint.Parse(Values[1]);
                }
                else if (Values[0] == "STEP")
                {
                    SA.Step = uint.Parse(Values[1]);
                }

                Values = NextLine();
            }

            return SA;
        }

        private Algorithm ReadFixedAlgorithm()
        {
            // Follows the same loop pattern as ReadSmokeAlgorithm, but with the level keys of a
            // fixed algorithm and END FIXED as its terminator.
            FixedAlgorithm FA = new FixedAlgorithm(_System);
            string[] Values = NextLine();

            while (Values != null && Values.Length > 0 && !CheckEnd(Values, "ENDFIXED"))
            {
                if (Values[0] == "ID")
                {
                    FA.Id = uint.Parse(Values[1]);
                }
                else if (Values[0] == "NAME")
                {
                    FA.Name = Values.Length > 1 ? Values[1] : string.Empty;
                }
                else if (Values[0] == "ABBREVIATION")
                {
                    FA.Abbreviation = Values.Length > 1 ? Values[1] : string.Empty;
                }
                else if (Values[0] == "LOOPUNITTYPE")
                {
                    FA.LoopUnitType = uint.Parse(Values[1]);
                }
                else if (Values[0] == "LEVELPREWARNING")
                {
                    FA.LevelPreWarning = uint.Parse(Values[1]);
                }
                else if (Values[0] == "LEVELALARM")
                {
                    FA.LevelAlarm = uint.Parse(Values[1]);
                }
                else if (Values[0] == "LEVELHEAVYHEAT")
                {
                    FA.LevelHeavyHeat = uint.Parse(Values[1]);
                }

                Values = NextLine();
            }

            return FA;
        }

        private Algorithm ReadDiffFixedAlgorithm()
        {
            // Accepts all of the fixed-algorithm keys plus DELAYTIME, DELTAVALUEFORSTEPDOWN and
            // STEPDOWN, and stops at END DIFFFIXED.
            DiffFixedAlgorithm DFA = new DiffFixedAlgorithm(_System);
            string[] Values = NextLine();

            while (Values != null && Values.Length > 0 && !CheckEnd(Values, "ENDDIFFFIXED"))
            {
                if (Values[0] == "ID")
                {
                    DFA.Id = uint.Parse(Values[1]);
                }
                else if (Values[0] == "NAME")
                {
                    DFA.Name = Values.Length > 1 ? Values[1] : string.Empty;
                }
                else if (Values[0] == "ABBREVIATION")
                {
                    DFA.Abbreviation = Values.Length > 1 ? Values[1] : string.Empty;
                }
                else if (Values[0] == "LOOPUNITTYPE")
                {
                    DFA.LoopUnitType = uint.Parse(Values[1]);
                }
                else if (Values[0] == "LEVELPREWARNING")
                {
                    DFA.LevelPreWarning = uint.Parse(Values[1]);
                }
                else if (Values[0] == "LEVELALARM")
                {
                    DFA.LevelAlarm = uint.Parse(Values[1]);
                }
                else if (Values[0] == "LEVELHEAVYHEAT")
                {
                    DFA.LevelHeavyHeat = uint.Parse(Values[1]);
                }
                else if (Values[0] == "DELAYTIME")
                {
                    DFA.DelayTime = uint.Parse(Values[1]);
                }
                else if (Values[0] == "DELTAVALUEFORSTEPDOWN")
                {
                    DFA.DeltaValueForStepDown = uint.Parse(Values[1]);
                }
                else if (Values[0] == "STEPDOWN")
                {
                    DFA.StepDown = uint.Parse(Values[1]);
                }

                Values = NextLine();
            }

            return DFA;
        }

        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            // Accepts both offset and level keys and stops at END COMBINED. Any other key is
            // ignored.
            CombinedDecisionAlgorithm CDA = new CombinedDecisionAlgorithm(_System);
            string[] Values = NextLine();

            while (Values != null && Values.Length > 0 && !CheckEnd(Values, "ENDCOMBINED"))
            {
                if (Values[0] == "ID")
                {
                    CDA.Id = uint.Parse(Values[1]);
                }
                else if (Values[0] == "NAME")
                {
                    CDA.Name = Values.Length > 1 ? Values[1] : string.Empty;
                }
                else if (Values[0] == "ABBREVIATION")
                {
                    CDA.Abbreviation = Values.Length > 1 ? Values[1] : string.Empty;
                }
                else if (Values[0] == "LOOPUNITTYPE")
                {
                    CDA.LoopUnitType = uint.Parse(Values[1]);
                }
                else if (Values[0] == "OFFSETPREWARNING")
                {
                    CDA.OffsetPreWarning = uint.Parse(Values[1]);
                }
                else if (Values[0] == "OFFSETALARM")
                {
                    CDA.OffsetAlarm = uint.Parse(Values[1]);
                }
                else if (Values[0] == "LEVELPREWARNING")
                {
                    CDA.LevelPreWarning = uint.Parse(Values[1]);
                }
                else if (Values[0] == "LEVELALARM")
                {
                    CDA.LevelAlarm = uint.Parse(Values[1]);
                }

                Values = NextLine();
            }

            return CDA;
        }

        private void ReadAlgorithms()
        {
            // Expects START ALGORITHMS to have been consumed already. Each sub-reader consumes its
            // own END line, so this loop only ever sees START lines, stray lines or the closing
            // marker.
            string[] Values = NextLine();

            while (Values != null && Values.Length > 0 && !CheckEnd(Values, "ENDALGORITHMS"))
            {
                // Only a START line that names one of the four known kinds opens a sub-reader. The
                // lines of a section with an unknown kind are read one at a time here and ignored,
                // including that section's END line.
                if (Values[0] == "START" && Values.Length > 1)
                {
                    if (Values[1] == "SMOKE")
                    {
                        // The fully populated object is passed to the document together with this
                        // serializer.
                        _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    }
                    else if (Values[1] == "FIXED")
                    {
                        _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    }
                    else if (Values[1] == "DIFFFIXED")
                    {
                        _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    }
                    else if (Values[1] == "COMBINED")
                    {
                        _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    }
                }

                Values = NextLine();
            }
        }



        /// <summary>
        /// ID and NAME are read into locals and then copied, because a property cannot be passed by
        /// ref. The other fields are passed by ref directly, and each field's type picks which
        /// Assign overload runs. A key with no value leaves the field as constructed, except that
        /// NAME becomes empty and an empty ID writes the local's starting value 0 into Id.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] Values = NextLine();
            // Starts at 0 so that an ID key with no value copies 0 into the period.
            uint NewId = 0;
            string NewName = string.Empty;

            while (Values != null && Values.Length > 0 && !CheckEnd(Values, "ENDOUTPUTSIGNALPERIOD"))
            {
                if (Values[0] == "ID")
                {
                    Assign(ref NewId, Values);
                    OSP.Id = NewId;
                }
                else if (Values[0] == "NAME")
                {
                    Assign(ref NewName, Values);
                    OSP.Name = NewName;
                }
                else if (Values[0] == "TYPE")
                {
                    Assign(ref OSP.Type, Values);
                }
                else if (Values[0] == "DELAYTIME")
                {
                    Assign(ref OSP.DelayTime, Values);
                }
                else if (Values[0] == "PULSELENGTH")
                {
                    Assign(ref OSP.PulseLength, Values);
                }
                else if (Values[0] == "PULSEOFF")
                {
                    Assign(ref OSP.PulseOff, Values);
                }
                else if (Values[0] == "DEACTIVATION")
                {
                    Assign(ref OSP.DeActivation, Values);
                }

                Values = NextLine();
            }
        }

        private void ReadOutputSignalPeriods()
        {
            string[] Values = NextLine();

            // Only an exact "START OUTPUTSIGNALPERIOD" line opens a period. Other lines are
            // skipped until END OUTPUTSIGNALPERIODS.
            while (Values != null && Values.Length > 0 && !CheckEnd(Values, "ENDOUTPUTSIGNALPERIODS"))
            {
                if (Values.Length > 1 && Values[0] == "START" && Values[1] == "OUTPUTSIGNALPERIOD")
                {
                    // Created with an empty name and id 0 as placeholders. ReadOutputSignalPeriod
                    // fills them in before the period is added to the document.
                    OutputSignalPeriod A = new OutputSignalPeriod(string.Empty, 0, _System);
                    ReadOutputSignalPeriod(A);
                    _Doc.AddSerializing(this, A);
                }

                Values = NextLine();
            }
        }

        private void WriteOutputSignalPeriods()
        {
            _SW.WriteLine("START OUTPUTSIGNALPERIODS");

            // Each period is written with the seven keys that ReadOutputSignalPeriod recognises,
            // inside its own START and END OUTPUTSIGNALPERIOD lines.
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


        //##################################################################
        //################################ TEXT

        private void WriteTextRecord(TextRecord R, string Indent)
        {
            // Indent is the caller's nesting prefix, and the fields go one tab deeper.
            _SW.WriteLine(Indent + "START TEXT");
            _SW.WriteLine(Indent + "\tZONE " + R.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + R.Address.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + R.Text);
            _SW.WriteLine(Indent + "END TEXT");
        }

        /// <summary>
        /// Collects the values into locals and creates the record only after END TEXT has been
        /// read, through the database's record factory. The result must be a TextRecord or the cast
        /// throws. ZONE and ADDRESS default to 0 and TEXT to empty when absent.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            string[] Values = NextLine();
            uint NewZone = 0;
            uint NewAddress = 0;
            string NewText = string.Empty;


            while (Values.Length > 0 && !CheckEnd(Values, "ENDTEXT"))
            {
                if (Values[0] == "ZONE")
                {
                    Assign(ref NewZone, Values);
                }
                else if (Values[0] == "ADDRESS")
                {
                    Assign(ref NewAddress, Values);
                }
                else if (Values[0] == "TEXT")
                {
                    // Text can contain spaces, because NextLine splits only at the first
                    // separator.
                    Assign(ref NewText, Values);
                }
                Values = NextLine();
            }

            TextRecord NewRecord = (TextRecord)DB.Records.CreateNew();
            NewRecord.Zone = NewZone;
            NewRecord.Address = NewAddress;
            NewRecord.Text = NewText;

            return NewRecord;
        }

        private void WriteTexts(TextDataBase DB, string Indent)
        {
            _SW.WriteLine(Indent + "START TEXTS");

            // Each record is indented one tab deeper than the TEXTS section lines.
            foreach (TextRecord TR in DB.Records)
            {
                WriteTextRecord(TR, "\t" + Indent);
            }

            _SW.WriteLine(Indent + "END TEXTS");
        }

        /// <summary>
        /// Each pass of the loop assumes the current line is a START TEXT line, without checking
        /// it. ReadTextRecord then consumes lines through END TEXT, and the next NextLine fetches
        /// either another START line or END TEXTS. Any other line is therefore taken as the start
        /// of a record.
        /// </summary>
        private void ReadTexts(TextDataBase DB)
        {
            string[] Values = NextLine();

            while (!CheckEnd(Values, "ENDTEXTS"))
            {
                // The record is built first and then added through the database's serializing add
                // path.
                DB.AddSerializing(ReadTextRecord(DB));

                Values = NextLine();
            }
        }



        //##################################################################
        //################################ I/O

        // Write
        private void WriteInput(Input I, string Indent)
        {
            // Writes through the shared writer _SW.
            WriteInput(_SW, I, Indent);
        }

        /// <summary>
        /// Writes the fixed fields first and then at most one trigger entry. The trigger branches
        /// are tested in order and the first match wins, so ZoneLineAlarmPoint and PreAlarmPoint
        /// are tested before the general AlarmPoint. When Trigger is null or of another type, no
        /// trigger line is written.
        /// </summary>
        private void WriteInput(StreamWriter W, Input I, string Indent)
        {
            W.WriteLine(Indent + "START INPUT");
            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
            // Writes only the type's Id, not the type object itself.
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());

            if (I.Trigger is ZoneLineAlarmPoint)
            {
                // An alarm-point trigger is written as a one-element nested alarm-point section,
                // one tab deeper than the input's fields.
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
                // An external fault is written by its numeric Id, while an external time channel
                // is written by its Name.
                W.WriteLine(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput TAO = (TriggerActivateOutput)I.Trigger;
                // An output-activation trigger is written as the selected output's EBLAddress
                // value.
                W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
            }

            W.WriteLine(Indent + "END INPUT");
        }

        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WriteSupervisedInput(_SW, I, Indent);
        }

        /// <summary>
        /// Follows the same layout as WriteInput, but under the section name SUPINPUT and with an
        /// extra SUP line holding the Supervised value.
        /// </summary>
        private void WriteSupervisedInput(StreamWriter W, SupervisedInput I, string Indent)
        {
            W.WriteLine(Indent + "START SUPINPUT");
            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
            W.WriteLine(Indent + "\tSUP " + I.Supervised.ToString());
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());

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
                W.WriteLine(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput TAO = (TriggerActivateOutput)I.Trigger;
                W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
            }

            W.WriteLine(Indent + "END SUPINPUT");
        }

        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WriteInputs(_SW, Inputs, Indent);
        }

        /// <summary>
        /// Each input is written with one more tab than the INPUTS lines. Entries that are
        /// SupervisedInput are written as SUPINPUT sections with the SUP key, and all others are
        /// written as plain INPUT sections.
        /// </summary>
        private void WriteInputs(StreamWriter W, Input[] Inputs, string Indent)
        {
            W.WriteLine(Indent + "START INPUTS");

            foreach (Input I in Inputs)
            {
                if (I is SupervisedInput)
                {
                    WriteSupervisedInput(W, (SupervisedInput)I, Indent + "\t");
                }
                else
                {
                    WriteInput(W, I, Indent + "\t");
                }
            }

            W.WriteLine(Indent + "END INPUTS");
        }


        // Read
        private void ReadInput(Input I, bool fAddAlarmPoints)
        {
            // Reads through the SR property, which returns the shared _SR. The fAddAlarmPoints
            // flag is passed through unchanged.
            ReadInput(SR, I, fAddAlarmPoints);
        }


        private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
        {
            // Delegates to the overload that takes a reader, passing the shared reader from SR and
            // the flag unchanged.
            ReadSupervisedInput(SR, I, fAddAlarmPoints);
        }

        private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
        {
            // Reads the inputs section with the shared reader from SR, in the same way as the
            // single-input overloads.
            ReadInputs(SR, Inputs, fAddAlarmPoints);
        }
    }
}
