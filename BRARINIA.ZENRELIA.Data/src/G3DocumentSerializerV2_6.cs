/*
 * Saves and loads parts of a document as line-based text, where each section runs from a START
 * line to a matching END line and holds one key and value per line, indented by tabs. Writers send
 * text through W and WL to SW, copying it into Globals.AllWrite when that is set. Readers get
 * lines through NextLine, which trims each line, splits off the first word as the key and updates
 * the progress bar. Each section reader loops until CheckEnd matches its own END line and consumes
 * that line, so its caller resumes at the next START. SR or SW must be assigned before reading or
 * writing, _Doc supplies and receives the objects, and _System becomes the parent of each
 * algorithm and output signal period read here.
 */
using System;
using System.Windows.Forms;
using System.IO;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
    {
        /// <summary>
        /// Optional; while it is null, NextLine reports no progress.
        /// </summary>
        private ProgressBar _OpenSaveProgressBar = null;
        public ProgressBar OpenSaveProgressBar
        {
            get { return _OpenSaveProgressBar; }
            set { _OpenSaveProgressBar = value; }
        }

        /// <summary>
        /// Byte length used as the divisor for the progress percentage; while it is 0 no progress
        /// is reported, which also avoids a division by zero.
        /// </summary>
        private readonly long _FileSize = 0;
        /// <summary>
        /// Source of every section written and target of the AddSerializing calls made while
        /// reading.
        /// </summary>
        private IDocument _Doc = null;
        private EBLSystem _System;
        private ControlUnit _CurrentControlUnit;
        bool _fEBLWin = true;
        //--------------------------------------------------------------------
        public ControlUnit CurrentControlUnit
        {
            get { return _CurrentControlUnit; }
            set { _CurrentControlUnit = value; }
        }
        /// <summary>
        /// A fixed format tag that does not depend on the document's contents.
        /// </summary>
        public string DocumentVersionString
        {
            get
            {
                return "G3 2.6.0";
            }
        }
        //--------------------------------------------------------------------
        private StreamWriter _SW;
        private StreamReader _SR;
        /// <summary>
        /// Every W and WL overload uses this writer without a null check, so it must be set before
        /// any Write method runs.
        /// </summary>
        public StreamWriter SW
        {
            get { return (_SW); }
            set { _SW = value; }
        }
        /// <summary>
        /// RL reads from this reader, and NextLine takes the progress position from its BaseStream,
        /// so it must be set before any Read method runs.
        /// </summary>
        public StreamReader SR
        {
            get { return (_SR); }
            set { _SR = value; }
        }
        //--------------------------------------------------------------------
        private void WL(Object s)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine(s.ToString());
            }
            _SW.WriteLine(s.ToString());
        }
        /// <summary>
        /// Writes with no line terminator, so a later WL call finishes the line in both the stream
        /// and the mirror.
        /// </summary>
        private void W(String s)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.Append(s.ToString());
            }
            _SW.Write(s);
        }
        private void W(Char s)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.Append(s);
            }
            _SW.Write(s);
        }
        /// <summary>
        /// Ends the current line, or writes a blank one, in both the stream and the mirror.
        /// </summary>
        private void WL()
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine("");
            }
            _SW.WriteLine();
        }
        /// <summary>
        /// String.Format gets a single argument, so the format may only use {0}; a reference to {1}
        /// throws FormatException.
        /// </summary>
        private void WL(String format, Object s)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine(String.Format(format, s));
            }
            _SW.WriteLine(String.Format(format, s));
        }

        /// <summary>
        /// Returns null at end of stream; the raw, untrimmed line is copied to Globals.AllRead
        /// before it is returned.
        /// </summary>
        private string RL()
        {
            string CurrentLine = _SR.ReadLine();
            if (Globals.AllRead != null)
            {
                Globals.AllRead.AppendLine(CurrentLine);
            }
            return (CurrentLine);
        }
        private string[] NextLine()
        {
            return NextLine(_SR);
        }
        /// <summary>
        /// Trims the line, then splits at most once on the first space or tab: "\t\tNAME Main loop"
        /// gives ["NAME", "Main loop"], "\tEND SMOKE" gives ["END", "SMOKE"], and "ID" gives
        /// ["ID"]. A blank line gives [""] rather than an empty array, and end of stream gives
        /// null.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string CurrentLine = RL();
            if (_OpenSaveProgressBar != null && _FileSize != 0)
            {
                // Percentage of the stream consumed; position 5000 in a 20000-byte file gives 25.
                // The reader buffers ahead of the line it returns, so the value can jump forward,
                // and it must stay within the bar's Minimum to Maximum range or the setter throws.
                _OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
            }
            if (CurrentLine != null)
            {
                CurrentLine = CurrentLine.Trim();
                string[] s = CurrentLine.Split(new Char[] { ' ', '\t' }, 2);
                return s;
            }
            return null;
        }
        //--------------------------------------------------------------------
        private bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
            {
                return S[0] == "END" + EndString;
            }
            return S[0] + S[1] == "END" + EndString;
        }

        /// <summary>
        /// Like the other numeric overloads, this leaves the variable unchanged when the key has no
        /// value; text that is not a number throws FormatException, and "-1" throws
        /// OverflowException for UInt32.
        /// </summary>
        private void Assign(ref UInt32 Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = UInt32.Parse(Values[1]);
            }
        }
        private void Assign(ref Int32 Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = Int32.Parse(Values[1]);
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
        /// Unlike the numeric overloads, a key without a value clears the string to empty instead
        /// of leaving it as it was.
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
        /// float.Parse uses the current culture, so the decimal separator it accepts depends on the
        /// machine's settings.
        /// </summary>
        private void Assign(ref float Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = float.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Looks up the value by name through _Doc.FindTimeChannel; a key with no value sets the
        /// variable to null.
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
        /// Looks up the algorithm by name, algorithm type and loop unit type through _Doc; a key
        /// with no value sets the variable to null.
        /// </summary>
        private void AssignAlgorithm(ref Algorithm Variable, string[] Values, UInt32 AlgorithmType, UInt32 LoopUnitType)
        {
            if (Values.Length > 1)
            {
                Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType,LoopUnitType);
            }
            else
            {
                Variable = null;
            }
        }
        /// <summary>
        /// Name is written directly followed by the object's name with no separator, so Name must
        /// end with the space that NextLine splits on. A null object writes the bare key, which the
        /// string Assign overload reads back as empty.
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
        /// Tries four patterns in order: with seconds before minutes only, and colon before dot in
        /// each case. The null provider means the current culture is used. Every failure is caught,
        /// including the IndexOutOfRangeException thrown when S has no value, and the method then
        /// returns DateTime.MinValue.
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

        private void WriteDocumentHistory()
        {
        }
        private void ReadDocumentHistory()
        {
        }
        /// <summary>
        /// Writes a three-line section: START, the convention number, then END.
        /// </summary>
        private void WriteConvention()
        {
            WL("START CONVENTION");
            WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            WL("END CONVENTION");
        }
        /// <summary>
        /// Expects the stream to be just past START CONVENTION. The first line must carry a value,
        /// or S[1] throws; the second NextLine consumes the END line without checking it.
        /// </summary>
        private void ReadConvention()
        {
            string[] S = NextLine();
            _Doc.ConventionId = int.Parse(S[1]);
            S = NextLine();
        }
        
        /// <summary>
        /// The keys written here match those ReadSmokeAlgorithm accepts, so a new field needs a
        /// line on both sides; the same holds for each Write and Read algorithm pair.
        /// </summary>
        private void WriteSmokeAlgorithm(SmokeAlgorithm A)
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
        private void WriteFixedAlgorithm(FixedAlgorithm A)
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
        private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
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
        private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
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
        private void WriteClassicAlgorithm(ClassicAlgorithm A)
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
        private void WriteAreaAlgorithm(Algorithm A)
        {
            WL("\tSTART AREA");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\tEND AREA");
        }
        /// <summary>
        /// The first cast that succeeds decides the tag, so a type derived from one tested earlier
        /// would be written under the earlier tag. Anything that matches none of them is written as
        /// AREA, which keeps only ID, loop unit type and name.
        /// </summary>
        private void WriteAlgorithms()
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
                    WriteAreaAlgorithm(A);
                }

            }
            WL("END ALGORITHMS");
        }
        /// <summary>
        /// Starts just past START SMOKE and returns after consuming END SMOKE. Keys that do not
        /// appear keep the values the SmokeAlgorithm constructor gave them.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {
            Algorithm A = new SmokeAlgorithm(_System);
            string[] S = NextLine();
            // The loop ends on the matching END line, at end of file, or on an empty array. A numeric
            // key that is present with no value makes S[1] throw. Keys that are not recognised are
            // ignored.
            while (S != null && S.Length != 0 && !CheckEnd(S,"SMOKE"))
            {
                // A was created as a SmokeAlgorithm above, so the casts in this chain succeed; the
                // shared keys are set through the base type.
                if (S[0] == "ID") { A.Id = UInt32.Parse(S[1]); }
                else if (S[0] == "NAME") { A.Name = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "ABBREVIATION") { A.Abbreviation = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "LOOPUNITTYPE") { A.LoopUnitType = UInt32.Parse(S[1]); }
                else if (S[0] == "OFFSETSMOULDERING") { ((SmokeAlgorithm)A).OffsetSmouldering = UInt32.Parse(S[1]); }
                else if (S[0] == "OFFSETPREWARNING") { ((SmokeAlgorithm)A).OffsetPreWarning = UInt32.Parse(S[1]); }
                else if (S[0] == "OFFSETALARM") { ((SmokeAlgorithm)A).OffsetAlarm = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELHEAVYSMOKE") { ((SmokeAlgorithm)A).LevelHeavySmoke = UInt32.Parse(S[1]); }
                else if (S[0] == "STEP") { ((SmokeAlgorithm)A).Step = UInt32.Parse(S[1]); }
                S = NextLine();
            }
            return A;
        }
        /// <summary>
        /// Same pattern as ReadSmokeAlgorithm, ending at END FIXED; the casts succeed because A was
        /// built as a FixedAlgorithm.
        /// </summary>
        private Algorithm ReadFixedAlgorithm()
        {
            Algorithm A = new FixedAlgorithm(_System);
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "FIXED"))
            {
                if (S[0] == "ID") { A.Id = UInt32.Parse(S[1]); }
                else if (S[0] == "NAME") { A.Name = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "ABBREVIATION") { A.Abbreviation = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "LOOPUNITTYPE") { A.LoopUnitType = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELPREWARNING") { ((FixedAlgorithm)A).LevelPreWarning = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELALARM") { ((FixedAlgorithm)A).LevelAlarm = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELHEAVYHEAT") { ((FixedAlgorithm)A).LevelHeavyHeat = UInt32.Parse(S[1]); }
                S = NextLine();
            }
            return A;
        }
        /// <summary>
        /// Same pattern, ending at END DIFFFIXED; it adds the delay and step-down keys to the three
        /// level keys.
        /// </summary>
        private Algorithm ReadDiffFixedAlgorithm()
        {
            Algorithm A = new DiffFixedAlgorithm(_System);
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S,"DIFFFIXED"))
            {
                if (S[0] == "ID") { A.Id = UInt32.Parse(S[1]); }
                else if (S[0] == "NAME") { A.Name = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "ABBREVIATION") { A.Abbreviation = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "LOOPUNITTYPE") { A.LoopUnitType = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELPREWARNING") { ((DiffFixedAlgorithm)A).LevelPreWarning = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELALARM") { ((DiffFixedAlgorithm)A).LevelAlarm = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELHEAVYHEAT") { ((DiffFixedAlgorithm)A).LevelHeavyHeat = UInt32.Parse(S[1]); }
                else if (S[0] == "DELAYTIME") { ((DiffFixedAlgorithm)A).DelayTime = UInt32.Parse(S[1]); }
                else if (S[0] == "DELTAVALUEFORSTEPDOWN") { ((DiffFixedAlgorithm)A).DeltaValueForStepDown = UInt32.Parse(S[1]); }
                else if (S[0] == "STEPDOWN") { ((DiffFixedAlgorithm)A).StepDown = UInt32.Parse(S[1]); }
                S = NextLine();
            }
            return A;
        }
        /// <summary>
        /// Same pattern, ending at END COMBINED; it reads both offsets and both levels.
        /// </summary>
        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            Algorithm A = new CombinedDecisionAlgorithm(_System);
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "COMBINED"))
            {
                if (S[0] == "ID") { A.Id = UInt32.Parse(S[1]); }
                else if (S[0] == "NAME") { A.Name = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "ABBREVIATION") { A.Abbreviation = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "LOOPUNITTYPE") { A.LoopUnitType = UInt32.Parse(S[1]); }
                else if (S[0] == "OFFSETPREWARNING") { ((CombinedDecisionAlgorithm)A).OffsetPreWarning = UInt32.Parse(S[1]); }
                else if (S[0] == "OFFSETALARM") { ((CombinedDecisionAlgorithm)A).OffsetAlarm = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELPREWARNING") { ((CombinedDecisionAlgorithm)A).LevelPreWarning = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELALARM") { ((CombinedDecisionAlgorithm)A).LevelAlarm = UInt32.Parse(S[1]); }
                S = NextLine();
            }
            return A;
        }
        /// <summary>
        /// Same pattern, ending at END CLASSIC; SAMPLEINTERVAL is a key only this reader accepts.
        /// </summary>
        private Algorithm ReadClassicAlgorithm()
        {
            Algorithm A = new ClassicAlgorithm(_System);
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S,"CLASSIC"))
            {
                if (S[0] == "ID") { A.Id = UInt32.Parse(S[1]); }
                else if (S[0] == "NAME") { A.Name = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "ABBREVIATION") { A.Abbreviation = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "LOOPUNITTYPE") { A.LoopUnitType = UInt32.Parse(S[1]); }
                else if (S[0] == "OFFSETPREWARNING") { ((ClassicAlgorithm)A).OffsetPreWarning = UInt32.Parse(S[1]); }
                else if (S[0] == "OFFSETALARM") { ((ClassicAlgorithm)A).OffsetAlarm = UInt32.Parse(S[1]); }
                else if (S[0] == "LEVELHEAVYSMOKE") { ((ClassicAlgorithm)A).LevelHeavySmoke = UInt32.Parse(S[1]); }
                else if (S[0] == "SAMPLEINTERVAL") { ((ClassicAlgorithm)A).SampleInterval = UInt32.Parse(S[1]); }
                S = NextLine();
            }
            return A;
        }
        /// <summary>
        /// Built as a plain Algorithm, so the parent and AlgorithmType are set here rather than by
        /// a subclass constructor. Like WriteAreaAlgorithm, it reads no ABBREVIATION key.
        /// </summary>
        private Algorithm ReadAreaAlgorithm()
        {
            Algorithm A = new Algorithm();
            A.Parent = _System;
            A.AlgorithmType = 4;

            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S,"AREA"))
            {
                if (S[0] == "ID") { A.Id = UInt32.Parse(S[1]); }
                else if (S[0] == "NAME") { A.Name = S.Length > 1 ? S[1] : string.Empty; }
                else if (S[0] == "LOOPUNITTYPE") { A.LoopUnitType = UInt32.Parse(S[1]); }
                S = NextLine();
            }
            return A;
        }
        /// <summary>
        /// For each START line with a known tag, the matching reader consumes the section through
        /// its END line, and the result is passed with this serializer to _Doc.AddSerializing. The
        /// lines of an unknown tag are stepped over one at a time, because none of them matches END
        /// ALGORITHMS.
        /// </summary>
        private void ReadAlgorithms()
        {
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S,"ALGORITHMS"))
            {
                if (S[0] == "START" && S.Length > 1)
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
                S = NextLine();
            }
        }

        /// <summary>
        /// C# allows ref arguments only for variables, fields and array elements, so the members
        /// passed directly here must be fields, while Id and Name are set from locals after Assign.
        /// A NAME line with no value sets the name to empty, and a repeated key overwrites the
        /// earlier value.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] S = NextLine();
            UInt32 ID = 0;
            string Name = string.Empty;
            while (S != null && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIOD"))
            {
                if (S[0] == "ID") { Assign(ref ID, S); OSP.Id = ID; }
                else if (S[0] == "NAME") { Assign(ref Name, S); OSP.Name = Name; }
                else if (S[0] == "TYPE") { Assign(ref OSP.Type, S); }
                else if (S[0] == "DELAYTIME") { Assign(ref OSP.DelayTime, S); }
                else if (S[0] == "PULSELENGTH") { Assign(ref OSP.PulseLength, S); }
                else if (S[0] == "PULSEOFF") { Assign(ref OSP.PulseOff, S); }
                else if (S[0] == "DEACTIVATION") { Assign(ref OSP.DeActivation, S); }
                S = NextLine();
            }
        }
        /// <summary>
        /// Each START OUTPUTSIGNALPERIOD creates a period with an empty name and id 0, fills it
        /// from its section, then adds it to _Doc. Any other line before END OUTPUTSIGNALPERIODS is
        /// ignored.
        /// </summary>
        private void ReadOutputSignalPeriods()
        {
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIODS"))
            {
                if (S.Length > 1 && S[0] == "START" && S[1] == "OUTPUTSIGNALPERIOD")
                {
                    OutputSignalPeriod OSP = new OutputSignalPeriod(string.Empty, 0, _System);
                    ReadOutputSignalPeriod(OSP);
                    _Doc.AddSerializing(this, OSP);
                }
                S = NextLine();
            }
        }
        /// <summary>
        /// The keys written here match those ReadOutputSignalPeriod accepts, so a change on one
        /// side needs the other.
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
        //--------------------------------------------------------------------
        private void WriteTextRecord(TextRecord R, string Indent)
        {
            WL(Indent + "START TEXT");
            WL(Indent + "\tZONE " + R.Zone.ToString());
            WL(Indent + "\tADDRESS " + R.Address.ToString());
            WL(Indent + "\tTEXT " + R.Text);
            WL(Indent + "END TEXT");
        }
        /// <summary>
        /// ZONE, ADDRESS and TEXT default to 0, 0 and empty when missing. Because NextLine splits
        /// only once, a TEXT value keeps its inner spaces but loses leading and trailing
        /// whitespace. The record comes from DB.Records.CreateNew.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            UInt32 Zone = 0;
            UInt32 Address = 0;
            String Text = "";
            string[] S = NextLine();
            while (!(S.Length == 0 || CheckEnd(S,"TEXT")))
            {
                if (S[0] == "ZONE") { Assign(ref Zone, S); }
                else if (S[0] == "ADDRESS") { Assign(ref Address, S); }
                else if (S[0] == "TEXT") { Assign(ref Text, S); }
                S = NextLine();
            }
            TextRecord R = DB.Records.CreateNew() as TextRecord;
            R.Zone = Zone;
            R.Address = Address;
            R.Text = Text;
            return R;
        }
        /// <summary>
        /// Writes every record in DB, each one tab deeper than the TEXTS lines.
        /// </summary>
        private void WriteTexts(TextDataBase DB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach(TextRecord R in DB.Records)
            {
                WriteTextRecord(R, "\t" + Indent);
            }
            WL(Indent + "END TEXTS");
        }
        /// <summary>
        /// Writes only records whose zone and address also exist in SystemDB with a different text.
        /// If the system has (1,1) "A" and (1,2) "B" and the unit has (1,1) "A" and (1,2) "X", only
        /// (1,2) "X" is written.
        /// </summary>
        private void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                TextRecord SR = SystemDB.Find(R.Zone, R.Address) as TextRecord;
                if (SR != null)
                {
                    if (R.Text != SR.Text)
                    {
                        WriteTextRecord(R, "\t" + Indent);
                    }
                }
            }
            WL(Indent + "END TEXTS");
        }
        /// <summary>
        /// Each line before END TEXTS is taken as the start of a record without checking that it
        /// reads START TEXT; ReadTextRecord then consumes the record through its END TEXT.
        /// </summary>
        private void ReadTexts(TextDataBase DB)
        {
            string[] S = NextLine();
            while(!CheckEnd(S,"TEXTS"))
            {
                DB.AddSerializing(ReadTextRecord(DB));
                S = NextLine();
            }
        }
        /// <summary>
        /// Reverses WriteDisplayUnitTexts: it reads the saved texts, then adds every system record
        /// whose zone and address DB lacks. In the example above, "X" is read back at (1,2) and
        /// (1,1) "A" is copied from the system, so both entries are restored.
        /// </summary>
        private void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
        {
            string[] S = NextLine();
            while (!CheckEnd(S, "TEXTS"))
            {
                DB.AddSerializing(ReadTextRecord(DB));
                S = NextLine();
            }
            foreach(TextRecord R in SystemDB.Records)
            {
                if (DB.Find(R.Zone,R.Address) == null)
                {
                    // The new TextRecord is built from the system record, so DB holds its own
                    // instance rather than the one in SystemDB.
                    TextRecord CR = new TextRecord(R);
                    DB.AddSerializing(CR);
                }
            }
        }
        //--------------------------------------------------------------------
    }
}
