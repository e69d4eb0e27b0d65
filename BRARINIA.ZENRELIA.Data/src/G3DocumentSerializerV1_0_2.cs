/*
 * Saves a document to text and loads it back. The text is built from sections that open with
 * "START X" and close with "END X", and each field line holds a keyword, one separator and a
 * value. The writers take objects from _Doc and emit lines through _SW. The readers pull lines
 * through NextLine from _SR, split each line into a keyword and the rest, and loop until CheckEnd
 * sees the matching END marker; they then pass the new objects to the document or a text database
 * through AddSerializing. The streams, the document and _System are shared fields, so they must be
 * assigned before any Read or Write call.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_0_2 : IDocumentSerializer
    {
        /// <summary>
        /// Optional progress bar; when it is null, NextLine skips the progress update.
        /// </summary>
        private ProgressBar _OpenSaveProgressBar;
        /// <summary>
        /// Divisor for the progress percentage; while it is zero, NextLine skips the update, which
        /// also avoids a division by zero.
        /// </summary>
        private readonly long _FileSize;
        /// <summary>
        /// Document being read or written; every writer reads from it and the readers add objects
        /// to it, so it must be set before any call.
        /// </summary>
        private IDocument _Doc;

        /// <summary>
        /// Passed to every algorithm and output signal period constructor while reading.
        /// </summary>
        private EBLSystem _System;
        private ControlUnit _CurrentControlUnit;

        public ProgressBar OpenSaveProgressBar
        {
            get
            {
                return this._OpenSaveProgressBar;
            }
            set
            {
                this._OpenSaveProgressBar = value;
            }
        }
        public ControlUnit CurrentControlUnit
        {
            get
            {
                return this._CurrentControlUnit;
            }
            set
            {
                this._CurrentControlUnit = value;
            }
        }


        /// <summary>
        /// Fixed text naming the format that this serializer reads and writes.
        /// </summary>
        public string DocumentVersionString
        {
            get
            {
                return "G3 1.0.2";
            }
        }

        /// <summary>
        /// All Write methods without a StreamWriter parameter write to _SW, and all reads without a
        /// StreamReader parameter read from _SR; both are set through the public properties below.
        /// </summary>
        private StreamWriter _SW;
        private StreamReader _SR;
        public StreamWriter SW
        {
            get
            {
                return this._SW;
            }
            set
            {
                this._SW = value;
            }
        }

        public StreamReader SR
        {
            get
            {
                return this._SR;
            }
            set
            {
                this._SR = value;
            }
        }

        /// <summary>
        /// Shorthand used by every section reader; each call consumes exactly one line of _SR.
        /// </summary>
        private string[] NextLine()
        {
            return this.NextLine(_SR);
        }

        /// <summary>
        /// Returns null at end of stream; otherwise returns one or two words. For example "\t\tNAME
        /// Main hall 2" gives ["NAME", "Main hall 2"], so a value may contain spaces.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string str = R.ReadLine();

            // Position belongs to the underlying stream, which StreamReader reads in buffered
            // blocks, so the percentage moves in block-sized steps. For example position 2500 of
            // 10000 bytes gives 100 * 2500 / 10000 = 25.
            if (this._OpenSaveProgressBar != null && this._FileSize != 0)
            {
                this._OpenSaveProgressBar.Value = (int)(100L * this._SR.BaseStream.Position / this._FileSize);
            }

            if (str != null)
            {
                // Trimming removes the tab indentation and any trailing separator, so a line
                // written as "\t\tNAME " with an empty value comes back as the single word
                // ["NAME"].
                str = str.Trim();
                // The count of 2 stops splitting after the first space or tab; only the keyword is
                // separated off and the rest of the line stays whole.
                return str.Split(new char[] { ' ', '\t' }, 2);
            }
            else
            {
                // Callers test for null to stop at end of file instead of looping forever when an
                // END marker is missing.
                return null;
            }
        }

        /// <summary>
        /// Matches both the split form "END SMOKE" and a one-word "ENDSMOKE" against the joined
        /// marker "ENDSMOKE". A blank line yields [""], which never matches.
        /// </summary>
        private bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
            {
                return S[0] == EndString;
            }
            else
            {
                // The two words are joined with no separator, which is why every marker passed in
                // is written without a space.
                return S[0] + S[1] == EndString;
            }
        }

        /// <summary>
        /// The numeric and bool overloads leave Variable unchanged when the line has no value, so
        /// the caller's default survives. Unparsable text makes Parse throw a FormatException,
        /// which ends the read.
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

        /// <summary>
        /// bool.Parse accepts "True" and "False" in any case, which matches what string
        /// concatenation writes for a bool.
        /// </summary>
        private void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = bool.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Unlike the other overloads, a missing value clears the string to empty instead of
        /// keeping the old one.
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
        /// Resolves the value by name through the document, so the named time channel must already
        /// be known to _Doc when this line is read. A bare keyword gives null.
        /// </summary>
        private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = this._Doc.FindTimeChannel(Values[1]);
            }
            else
            {
                Variable = null;
            }
        }

        /// <summary>
        /// Looks the algorithm up by name together with both type numbers, so algorithms must be
        /// read before anything that refers to them. A bare keyword gives null.
        /// </summary>
        private void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
        {
            if (Values.Length > 1)
            {
                Variable = this._Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
            }
            else
            {
                Variable = null;
            }
        }

        /// <summary>
        /// Name is the full line prefix, including indentation and the trailing separator. With a
        /// null object only the prefix is written, and trimming on read turns that into a bare
        /// keyword, which AssignTimeChannel and AssignAlgorithm read back as null.
        /// </summary>
        private void WriteEBLObject(string Name, EBLObject Variable)
        {
            if (Variable != null)
            {
                this._SW.WriteLine(Name + Variable.Name);
            }
            else
            {
                this._SW.WriteLine(Name);
            }
        }

        private void WriteDocumentHistory()
        {
        }

        private void ReadDocumentHistory()
        {
        }

        /// <summary>
        /// Matching reader is ReadConvention, which expects the caller to have already consumed the
        /// START line.
        /// </summary>
        private void WriteConvention()
        {
            this._SW.WriteLine("START CONVENTION");

            this._SW.WriteLine("\tCONVENTIONNUMBER " + this._Doc.ConventionId);

            this._SW.WriteLine("END CONVENTION");
        }

        /// <summary>
        /// Assumes the next line is the CONVENTIONNUMBER line; the keyword is not checked, and
        /// Words[1] is parsed as the convention id.
        /// </summary>
        private void ReadConvention()
        {
            string[] Words = this.NextLine();

            this._Doc.ConventionId = int.Parse(Words[1]);

            // This second read consumes the END CONVENTION line, so the next section reader starts
            // on its own START line; without it that reader would see the END line first.
            Words = this.NextLine();
        }

        /// <summary>
        /// The readers accept keywords in any order, so the order written here only affects how the
        /// file looks.
        /// </summary>
        private void WriteSmokeAlgorithm(SmokeAlgorithm A)
        {
            this._SW.WriteLine("\tSTART SMOKE");

            this._SW.WriteLine("\t\tID " + A.Id);
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            this._SW.WriteLine("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering);
            this._SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
            this._SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm);
            this._SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
            this._SW.WriteLine("\t\tSTEP " + A.Step);

            this._SW.WriteLine("\tEND SMOKE");
        }

        private void WriteFixedAlgorithm(FixedAlgorithm A)
        {
            this._SW.WriteLine("\tSTART FIXED");

            this._SW.WriteLine("\t\tID " + A.Id);
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            this._SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning);
            this._SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm);
            this._SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);

            this._SW.WriteLine("\tEND FIXED");
        }

        private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
        {
            this._SW.WriteLine("\tSTART DIFFFIXED");

            this._SW.WriteLine("\t\tID " + A.Id);
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);

            this._SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning);
            this._SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm);
            this._SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
            this._SW.WriteLine("\t\tDELAYTIME " + A.DelayTime);
            this._SW.WriteLine("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown);
            this._SW.WriteLine("\t\tSTEPDOWN " + A.StepDown);

            this._SW.WriteLine("\tEND DIFFFIXED");
        }

        private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
        {
            this._SW.WriteLine("\tSTART COMBINED");

            this._SW.WriteLine("\t\tID " + A.Id);
            this._SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            this._SW.WriteLine("\t\tNAME " + A.Name);
            this._SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);

            this._SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
            this._SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm);

            this._SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning);
            this._SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm);

            this._SW.WriteLine("\tEND COMBINED");
        }

        /// <summary>
        /// The type tests run in order and the first match wins, so an algorithm of any other type
        /// writes no section at all.
        /// </summary>
        private void WriteAlgorithms()
        {
            this._SW.WriteLine("START ALGORITHMS");

            foreach (Algorithm Algo in this._Doc.Algorithms)
            {
                SmokeAlgorithm SA = Algo as SmokeAlgorithm;
                FixedAlgorithm FA = Algo as FixedAlgorithm;
                DiffFixedAlgorithm DFA = Algo as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CDA = Algo as CombinedDecisionAlgorithm;

                if (SA != null)
                {
                    this.WriteSmokeAlgorithm(SA);
                }
                else if (FA != null)
                {
                    this.WriteFixedAlgorithm(FA);
                }
                else if (DFA != null)
                {
                    this.WriteDiffFixedAlgorithm(DFA);
                }
                else if (CDA != null)
                {
                    this.WriteCombinedDecisionAlgorithm(CDA);
                }
            }

            this._SW.WriteLine("END ALGORITHMS");
        }

        /// <summary>
        /// The four algorithm readers consume keyword lines until their own END marker or end of
        /// file. Unknown keywords are ignored, so fields added later do not break older readers.
        /// NAME or ABBREVIATION without a value is read back as an empty string.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {
            // Fields not present in the file keep whatever values the constructor gives them.
            SmokeAlgorithm A = new SmokeAlgorithm(this._System);

            // The loop ends on the END SMOKE marker, at end of file, or on an array of length 0; a
            // blank line gives length 1 and is skipped as an unknown keyword.
            for (string[] Words = this.NextLine(); Words != null && Words.Length > 0 && !this.CheckEnd(Words, "ENDSMOKE"); Words = this.NextLine())
            {
                if (Words[0] == "ID")
                {
                    // Numeric keywords need a value, because a bare keyword leaves Words[1] out of
                    // range and the read ends with an exception.
                    A.Id = uint.Parse(Words[1]);
                }
                else if (Words[0] == "NAME")
                {
                    A.Name = Words.Length > 1 ? Words[1] : string.Empty;
                }
                else if (Words[0] == "ABBREVIATION")
                {
                    A.Abbreviation = Words.Length > 1 ? Words[1] : string.Empty;
                }
                else if (Words[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(Words[1]);
                }
                else if (Words[0] == "OFFSETSMOULDERING")
                {
                    A.OffsetSmouldering = uint.Parse(Words[1]);
                }
                else if (Words[0] == "OFFSETPREWARNING")
                {
                    A.OffsetPreWarning = uint.Parse(Words[1]);
                }
                else if (Words[0] == "OFFSETALARM")
                {
                    A.OffsetAlarm = uint.Parse(Words[1]);
                }
                else if (Words[0] == "LEVELHEAVYSMOKE")
                {
                    A.LevelHeavySmoke = uint.Parse(Words[1]);
                }
                else if (Words[0] == "STEP")
                {
                    A.Step = uint.Parse(Words[1]);
                }
            }

            return A;
        }

        private Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm A = new FixedAlgorithm(this._System);

            for (string[] Words = this.NextLine(); Words != null && Words.Length > 0 && !this.CheckEnd(Words, "ENDFIXED"); Words = this.NextLine())
            {
                if (Words[0] == "ID")
                {
                    A.Id = uint.Parse(Words[1]);
                }
                else if (Words[0] == "NAME")
                {
                    A.Name = Words.Length > 1 ? Words[1] : string.Empty;
                }
                else if (Words[0] == "ABBREVIATION")
                {
                    A.Abbreviation = Words.Length > 1 ? Words[1] : string.Empty;
                }
                else if (Words[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(Words[1]);
                }
                else if (Words[0] == "LEVELPREWARNING")
                {
                    A.LevelPreWarning = uint.Parse(Words[1]);
                }
                else if (Words[0] == "LEVELALARM")
                {
                    A.LevelAlarm = uint.Parse(Words[1]);
                }
                else if (Words[0] == "LEVELHEAVYHEAT")
                {
                    A.LevelHeavyHeat = uint.Parse(Words[1]);
                }
            }

            return A;
        }

        private Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(this._System);

            // Same pattern as the fixed algorithm reader, with three extra step-down keywords.
            for (string[] Words = this.NextLine(); Words != null && Words.Length > 0 && !this.CheckEnd(Words, "ENDDIFFFIXED"); Words = this.NextLine())
            {
                if (Words[0] == "ID")
                {
                    A.Id = uint.Parse(Words[1]);
                }
                else if (Words[0] == "NAME")
                {
                    A.Name = Words.Length > 1 ? Words[1] : string.Empty;
                }
                else if (Words[0] == "ABBREVIATION")
                {
                    A.Abbreviation = Words.Length > 1 ? Words[1] : string.Empty;
                }
                else if (Words[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(Words[1]);
                }
                else if (Words[0] == "LEVELPREWARNING")
                {
                    A.LevelPreWarning = uint.Parse(Words[1]);
                }
                else if (Words[0] == "LEVELALARM")
                {
                    A.LevelAlarm = uint.Parse(Words[1]);
                }
                else if (Words[0] == "LEVELHEAVYHEAT")
                {
                    A.LevelHeavyHeat = uint.Parse(Words[1]);
                }
                else if (Words[0] == "DELAYTIME")
                {
                    A.DelayTime = uint.Parse(Words[1]);
                }
                else if (Words[0] == "DELTAVALUEFORSTEPDOWN")
                {
                    A.DeltaValueForStepDown = uint.Parse(Words[1]);
                }
                else if (Words[0] == "STEPDOWN")
                {
                    A.StepDown = uint.Parse(Words[1]);
                }
            }

            return A;
        }

        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(this._System);

            for (string[] Words = this.NextLine(); Words != null && Words.Length > 0 && !this.CheckEnd(Words, "ENDCOMBINED"); Words = this.NextLine())
            {
                if (Words[0] == "ID")
                {
                    A.Id = uint.Parse(Words[1]);
                }
                else if (Words[0] == "NAME")
                {
                    A.Name = Words.Length > 1 ? Words[1] : string.Empty;
                }
                else if (Words[0] == "ABBREVIATION")
                {
                    A.Abbreviation = Words.Length > 1 ? Words[1] : string.Empty;
                }
                else if (Words[0] == "LOOPUNITTYPE")
                {
                    A.LoopUnitType = uint.Parse(Words[1]);
                }
                else if (Words[0] == "OFFSETPREWARNING")
                {
                    A.OffsetPreWarning = uint.Parse(Words[1]);
                }
                else if (Words[0] == "OFFSETALARM")
                {
                    A.OffsetAlarm = uint.Parse(Words[1]);
                }
                else if (Words[0] == "LEVELPREWARNING")
                {
                    A.LevelPreWarning = uint.Parse(Words[1]);
                }
                else if (Words[0] == "LEVELALARM")
                {
                    A.LevelAlarm = uint.Parse(Words[1]);
                }
            }

            return A;
        }

        /// <summary>
        /// The line "START ALGORITHMS" must already be consumed by the caller. A START line with an
        /// unknown type is skipped: its inner lines match no START branch, and its END line does
        /// not match ENDALGORITHMS, so the loop carries on to the next section.
        /// </summary>
        private void ReadAlgorithms()
        {
            for (string[] Words = this.NextLine(); Words != null && Words.Length > 0 && !this.CheckEnd(Words, "ENDALGORITHMS"); Words = this.NextLine())
            {
                if (Words[0] == "START")
                {
                    if (Words.Length > 1)
                    {
                        if (Words[1] == "SMOKE")
                        {
                            // The nested reader consumes lines up to and including END SMOKE, so
                            // this loop resumes on the line after that section.
                            this._Doc.AddSerializing(this, this.ReadSmokeAlgorithm());
                        }
                        else if (Words[1] == "FIXED")
                        {
                            this._Doc.AddSerializing(this, this.ReadFixedAlgorithm());
                        }
                        else if (Words[1] == "DIFFFIXED")
                        {
                            this._Doc.AddSerializing(this, this.ReadDiffFixedAlgorithm());
                        }
                        else if (Words[1] == "COMBINED")
                        {
                            this._Doc.AddSerializing(this, this.ReadCombinedDecisionAlgorithm());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills OSP in place. Id and Name go through locals, while the other values are passed by
        /// ref straight into OSP, which C# allows only for fields and array elements.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] Words = this.NextLine();
            uint ID = 0;
            string Name = string.Empty;

            while (Words != null && Words.Length > 0 && !this.CheckEnd(Words, "ENDOUTPUTSIGNALPERIOD"))
            {
                if (Words[0] == "ID")
                {
                    // With a bare ID the local stays 0, so OSP.Id is set to 0; with a bare NAME,
                    // Name becomes empty.
                    this.Assign(ref ID, Words);
                    OSP.Id = ID;
                }
                else if (Words[0] == "NAME")
                {
                    this.Assign(ref Name, Words);
                    OSP.Name = Name;
                }
                else if (Words[0] == "TYPE")
                {
                    // Type, DelayTime, PulseLength, PulseOff and DeActivation keep their current
                    // values when their line has no value.
                    this.Assign(ref OSP.Type, Words);
                }
                else if (Words[0] == "DELAYTIME")
                {
                    this.Assign(ref OSP.DelayTime, Words);
                }
                else if (Words[0] == "PULSELENGTH")
                {
                    this.Assign(ref OSP.PulseLength, Words);
                }
                else if (Words[0] == "PULSEOFF")
                {
                    this.Assign(ref OSP.PulseOff, Words);
                }
                else if (Words[0] == "DEACTIVATION")
                {
                    this.Assign(ref OSP.DeActivation, Words);
                }

                // This while loop advances at the end of each pass, so every line, including an
                // unknown keyword, is consumed exactly once before the END marker is checked
                // again.
                Words = this.NextLine();
            }
        }

        private void ReadOutputSignalPeriods()
        {
            // A START line needs a second word to be considered, so a bare "START" is ignored.
            for (string[] Words = this.NextLine(); Words != null && Words.Length > 0 && !this.CheckEnd(Words, "ENDOUTPUTSIGNALPERIODS"); Words = this.NextLine())
            {
                if (Words.Length > 1)
                {
                    if (Words[0] == "START")
                    {
                        if (Words[1] == "OUTPUTSIGNALPERIOD")
                        {
                            // Created with empty name and zero id as a placeholder;
                            // ReadOutputSignalPeriod then overwrites whatever the file provides
                            // before the object is added to the document.
                            OutputSignalPeriod O = new OutputSignalPeriod("", 0, this._System);

                            this.ReadOutputSignalPeriod(O);

                            this._Doc.AddSerializing(this, O);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the layout that ReadOutputSignalPeriods and ReadOutputSignalPeriod parse; each
        /// period is nested one tab deeper, though the indentation is removed on read.
        /// </summary>
        private void WriteOutputSignalPeriods()
        {
            _SW.WriteLine("START OUTPUTSIGNALPERIODS");
            foreach (OutputSignalPeriod OSP in _Doc.OutputSignalPeriods)
            {
                _SW.WriteLine("\tSTART OUTPUTSIGNALPERIOD");
                _SW.WriteLine("\t\tID " + OSP.Id);
                _SW.WriteLine("\t\tNAME " + OSP.Name);
                _SW.WriteLine("\t\tTYPE " + OSP.Type);
                _SW.WriteLine("\t\tDELAYTIME " + OSP.DelayTime);
                _SW.WriteLine("\t\tPULSELENGTH " + OSP.PulseLength);
                _SW.WriteLine("\t\tPULSEOFF " + OSP.PulseOff);
                _SW.WriteLine("\t\tDEACTIVATION " + OSP.DeActivation);
                _SW.WriteLine("\tEND OUTPUTSIGNALPERIOD");
            }
            _SW.WriteLine("END OUTPUTSIGNALPERIODS");
        }

        /// <summary>
        /// Indent is the prefix for the START and END lines, and each field is indented one tab
        /// further.
        /// </summary>
        private void WriteTextRecord(TextRecord R, string Indent)
        {
            _SW.WriteLine(Indent + "START TEXT");
            _SW.WriteLine(Indent + "\tZONE " + R.Zone);
            _SW.WriteLine(Indent + "\tADDRESS " + R.Address);
            _SW.WriteLine(Indent + "\tTEXT " + R.Text);
            _SW.WriteLine(Indent + "END TEXT");
        }

        /// <summary>
        /// Fields are gathered into locals with defaults of zero and empty, so a missing ZONE or
        /// ADDRESS line yields 0.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint Zone = 0;
            uint Address = 0;
            string Text = string.Empty;

            for (string[] Words = this.NextLine(); Words.Length > 0 && !this.CheckEnd(Words, "ENDTEXT"); Words = this.NextLine())
            {
                if (Words[0] == "ZONE")
                {
                    this.Assign(ref Zone, Words);
                }
                else if (Words[0] == "ADDRESS")
                {
                    this.Assign(ref Address, Words);
                }
                else if (Words[0] == "TEXT")
                {
                    this.Assign(ref Text, Words);
                }
            }

            // The record is created through the database's own factory only after its END TEXT
            // line is reached, then filled from the locals. The caller is still responsible for
            // adding it.
            TextRecord R = (TextRecord)DB.Records.CreateNew();

            R.Zone = Zone;
            R.Address = Address;
            R.Text = Text;

            return R;
        }

        private void WriteTexts(TextDataBase DB, string Indent)
        {
            _SW.WriteLine(Indent + "START TEXTS");
            // The cast requires DB.Records to actually be a Collection of TextRecord; otherwise it
            // throws an InvalidCastException.
            foreach (TextRecord R in (Collection<TextRecord>)DB.Records)
            {
                this.WriteTextRecord(R, "\t" + Indent);
            }
            _SW.WriteLine(Indent + "END TEXTS");
        }

        private void ReadTexts(TextDataBase DB)
        {
            // The line read here is not inspected. Any line before END TEXTS, normally "START
            // TEXT", starts a record, and ReadTextRecord then consumes lines up to that record's
            // END TEXT.
            for (string[] Words = this.NextLine(); !this.CheckEnd(Words, "ENDTEXTS"); Words = this.NextLine())
            {
                // Each record is added in file order, so the database receives records in the
                // order WriteTexts wrote them.
                DB.AddSerializing(this.ReadTextRecord(DB));
            }
        }

        private void WriteInput(Input I, string Indent)
        {
            this.WriteInput(_SW, I, Indent);
        }

        /// <summary>
        /// The section contains name, id, logic, type id and interlocking index, followed by at
        /// most one trigger description, chosen by the trigger's runtime type.
        /// </summary>
        private void WriteInput(StreamWriter W, Input I, string Indent)
        {
            W.WriteLine(Indent + "START INPUT");

            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id);
            W.WriteLine(Indent + "\tLOGIC " + I.Activation);
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id);
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex);

            // Alarm point triggers are written as nested sections one tab deeper than the input's
            // fields. The is-tests run in order and the first match wins, so a type listed earlier
            // takes precedence over any base type listed after it.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                this.WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                this.WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                this.WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                // An external fault is stored only by its Id, and a time channel only by its Name,
                // so reading them back needs a lookup against objects already loaded.
                W.WriteLine(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput A = (TriggerActivateOutput)I.Trigger;
                // An input with no selected output writes ACTIVATEDOUTPUT 0; otherwise the output
                // is identified by its EBLAddress.
                if (A.SelectedOutput == null)
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + A.SelectedOutput.EBLAddress);
                }
            }
            W.WriteLine(Indent + "END INPUT");
        }

        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            this.WriteSupervisedInput(_SW, I, Indent);
        }

        /// <summary>
        /// Mirrors WriteInput, except for the SUPINPUT markers and an extra SUP line holding the
        /// Supervised value, so the two section kinds can be told apart when read.
        /// </summary>
        private void WriteSupervisedInput(StreamWriter W, SupervisedInput I, string Indent)
        {
            W.WriteLine(Indent + "START SUPINPUT");

            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id);
            W.WriteLine(Indent + "\tLOGIC " + I.Activation);
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id);
            W.WriteLine(Indent + "\tSUP " + I.Supervised);
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex);

            if (I.Trigger is ZoneLineAlarmPoint)
            {
                this.WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                this.WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                this.WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                W.WriteLine(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput A = (TriggerActivateOutput)I.Trigger;
                if (A.SelectedOutput == null)
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + A.SelectedOutput.EBLAddress);
                }
            }
            W.WriteLine(Indent + "END SUPINPUT");
        }

        private void WriteInputs(Input[] Inputs, string Indent)
        {
            this.WriteInputs(_SW, Inputs, Indent);
        }

        private void WriteInputs(StreamWriter W, Input[] Inputs, string Indent)
        {
            W.WriteLine(Indent + "START INPUTS");
            // The check for SupervisedInput must come before the plain write, because a
            // SupervisedInput passed to WriteInput would lose its SUP line and SUPINPUT markers.
            foreach (Input I in Inputs)
            {
                if (I is SupervisedInput)
                {
                    this.WriteSupervisedInput(W, (SupervisedInput)I, Indent + "\t");
                }
                else
                {
                    this.WriteInput(W, I, Indent + "\t");
                }
            }
            W.WriteLine(Indent + "END INPUTS");
        }

        /// <summary>
        /// These three wrappers pass the shared reader SR to the overloads that take a
        /// StreamReader, and forward fAddAlarmPoints unchanged.
        /// </summary>
        private void ReadInput(Input I, bool fAddAlarmPoints)
        {
            this.ReadInput(SR, I, fAddAlarmPoints);
        }

        private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
        {
            this.ReadSupervisedInput(SR, I, fAddAlarmPoints);
        }

        private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
        {
            this.ReadInputs(SR, Inputs, fAddAlarmPoints);
        }
    }
}
