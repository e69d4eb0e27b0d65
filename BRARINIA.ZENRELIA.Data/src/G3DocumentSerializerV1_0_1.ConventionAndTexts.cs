/*
 * Reads and writes part of a line-based text format for a document: the convention number, four
 * kinds of algorithm, output signal periods, text records and inputs. Each section is a "START
 * TAG" / "END TAG" block whose tab-indented lines hold "KEY value" pairs. Writers emit lines
 * through SW, and readers pull lines from SR through NextLine, which trims each line and splits it
 * into key and rest. A reader stops when CheckEnd matches the joined "END"+tag, and it expects its
 * caller to have already consumed the block's START line. Parsed objects are built against _System
 * and handed to _Doc through AddSerializing, and names are resolved through _Doc's Find methods.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using ICSharpCode.SharpZipLib.Zip;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_0_1 : IDocumentSerializer
    {
        /// <summary>
        /// Optional. While it is null, NextLine reads without touching any progress display.
        /// </summary>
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

        /// <summary>
        /// Only stored and returned by the code shown here.
        /// </summary>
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
        /// Fixed identifier of the format this serializer produces and accepts.
        /// </summary>
        public string DocumentVersionString
        {
            get
            {
                return "G3 1.0.1";
            }
        }

        /// <summary>
        /// Target of every writer method that takes no explicit StreamWriter, so it must be set
        /// before any of them is called.
        /// </summary>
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

        /// <summary>
        /// Source for the parameterless NextLine and for the Read* wrappers at the end, so it must
        /// be set before reading.
        /// </summary>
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

        private ProgressBar _OpenSaveProgressBar;

        /// <summary>
        /// Total size used as the denominator for read progress. A value of 0 turns progress
        /// updates off, which also avoids a division by zero.
        /// </summary>
        private readonly long _FileSize;

        /// <summary>
        /// Document that readers fill through AddSerializing and query by name, and that writers
        /// read collections and ConventionId from.
        /// </summary>
        private IDocument _Doc;

        /// <summary>
        /// Passed to the constructor of every algorithm and output signal period created while
        /// reading.
        /// </summary>
        private EBLSystem _System;

        private ControlUnit _CurrentControlUnit;

        private StreamWriter _SW;

        private StreamReader _SR;

        /// <summary>
        /// Reads from the shared reader SR. Returns null at end of stream.
        /// </summary>
        private string[] NextLine()
        {
            return this.NextLine(this._SR);
        }

        /// <summary>
        /// Returns null at end of stream, otherwise at most two tokens: the key and the untouched
        /// rest. For example "\t\tNAME Main hall" gives ["NAME", "Main hall"], and a blank line
        /// gives [""], which matches no key.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string text = R.ReadLine();
            // Progress is updated before the null check, so the final read at end of stream still
            // moves the bar.
            if (this._OpenSaveProgressBar != null && this._FileSize != 0L)
            {
                // Integer percentage. For example, position 3000 of 12000 gives 100*3000/12000 =
                // 25. Multiplying as long before dividing keeps precision and avoids overflow.
                // StreamReader's base position counts bytes already buffered, so the bar moves in
                // buffer-sized steps. ProgressBar rejects values outside Minimum..Maximum.
                this._OpenSaveProgressBar.Value = (int)(100L * this._SR.BaseStream.Position / this._FileSize);
            }
            if (text == null)
            {
                return null;
            }
            // Trimming removes the indentation written by the writers, but it also removes any
            // leading or trailing spaces of a value such as a TEXT string, so those spaces are
            // lost on reload.
            text = text.Trim();
            // The count of 2 keeps spaces inside the value, so names and texts with spaces
            // survive. Any extra separator after the key stays at the start of the value.
            return text.Split(new char[]
            {
                ' ',
                '\t'
            }, 2);
        }

        /// <summary>
        /// Takes a token array from NextLine. Both "END SMOKE" (two tokens joined without a space)
        /// and a single token "ENDSMOKE" match "ENDSMOKE". A null array throws.
        /// </summary>
        private bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1)
            {
                return S[0] == EndString;
            }
            // Anything after the tag stays in S[1], so "END SMOKE x" becomes "ENDSMOKE x" and does
            // not match.
            return S[0] + S[1] == EndString;
        }

        /// <summary>
        /// This and the int and bool overloads leave Variable unchanged when the line has no value.
        /// When a value is present they parse it and throw FormatException or OverflowException on
        /// bad text. For example, "LEVELALARM 300" yields 300.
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

        private void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = bool.Parse(Values[1]);
            }
        }

        /// <summary>
        /// Unlike the numeric overloads, a key with no value clears the string to empty instead of
        /// keeping its old value.
        /// </summary>
        private void Assign(ref string Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = Values[1];
                return;
            }
            Variable = string.Empty;
        }

        /// <summary>
        /// Resolves the value by name through the document. A missing value gives null, and the
        /// lookup's result on an unknown name is passed through unchanged.
        /// </summary>
        private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
        {
            if (Values.Length > 1)
            {
                Variable = this._Doc.FindTimeChannel(Values[1]);
                return;
            }
            Variable = null;
        }

        /// <summary>
        /// Same pattern as AssignTimeChannel, with the lookup also narrowed by algorithm type and
        /// loop unit type.
        /// </summary>
        private void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
        {
            if (Values.Length > 1)
            {
                Variable = this._Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
                return;
            }
            Variable = null;
        }

        /// <summary>
        /// Name is written as a prefix with no separator added, so any space before the object's
        /// name must be part of Name. A null object writes the prefix alone.
        /// </summary>
        private void WriteEBLObject(string Name, EBLObject Variable)
        {
            if (Variable != null)
            {
                SW.WriteLine(Name + Variable.Name);
                return;
            }
            SW.WriteLine(Name);
        }

        private void WriteDocumentHistory()
        {
        }

        private void ReadDocumentHistory()
        {
        }

        /// <summary>
        /// Writes a single-key block holding the document's convention id.
        /// </summary>
        private void WriteConvention()
        {
            SW.WriteLine("START CONVENTION");
            SW.WriteLine("\tCONVENTIONNUMBER " + this._Doc.ConventionId.ToString());
            SW.WriteLine("END CONVENTION");
        }

        /// <summary>
        /// Expects the reader to be positioned just after "START CONVENTION". The next line must be
        /// "CONVENTIONNUMBER n", and the line after it is consumed as the block end.
        /// </summary>
        private void ReadConvention()
        {
            string[] array = NextLine();
            // Indexes array[1] without checks, so a missing value throws IndexOutOfRangeException,
            // non-numeric text throws FormatException, and end of stream throws on null.
            this._Doc.ConventionId = int.Parse(array[1]);
            // Consumes the END line without checking it, which keeps SR aligned for the next
            // section.
            array = NextLine();
        }

        /// <summary>
        /// The keys written here are the ones ReadSmokeAlgorithm recognises. Values are written
        /// with ToString, which the reader parses back as uint.
        /// </summary>
        private void WriteSmokeAlgorithm(SmokeAlgorithm A)
        {
            SW.WriteLine("\tSTART SMOKE");
            SW.WriteLine("\t\tID " + A.Id.ToString());
            SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            SW.WriteLine("\t\tNAME " + A.Name);
            SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            SW.WriteLine("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering.ToString());
            SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
            SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
            SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
            SW.WriteLine("\t\tSTEP " + A.Step.ToString());
            SW.WriteLine("\tEND SMOKE");
        }

        private void WriteFixedAlgorithm(FixedAlgorithm A)
        {
            SW.WriteLine("\tSTART FIXED");
            SW.WriteLine("\t\tID " + A.Id.ToString());
            SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            SW.WriteLine("\t\tNAME " + A.Name);
            SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
            SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
            SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
            SW.WriteLine("\tEND FIXED");
        }

        private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
        {
            SW.WriteLine("\tSTART DIFFFIXED");
            SW.WriteLine("\t\tID " + A.Id.ToString());
            SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            SW.WriteLine("\t\tNAME " + A.Name);
            SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
            SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
            SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
            SW.WriteLine("\t\tDELAYTIME " + A.DelayTime.ToString());
            SW.WriteLine("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown.ToString());
            SW.WriteLine("\t\tSTEPDOWN " + A.StepDown.ToString());
            SW.WriteLine("\tEND DIFFFIXED");
        }

        private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
        {
            SW.WriteLine("\tSTART COMBINED");
            SW.WriteLine("\t\tID " + A.Id.ToString());
            SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            SW.WriteLine("\t\tNAME " + A.Name);
            SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
            SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
            SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
            SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm.ToString());
            SW.WriteLine("\tEND COMBINED");
        }

        /// <summary>
        /// Writes each algorithm as a typed block that ReadAlgorithms recognises by its START tag.
        /// </summary>
        private void WriteAlgorithms()
        {
            SW.WriteLine("START ALGORITHMS");
            // Iterates over an array copy of the document's algorithm collection.
            Algorithm[] algorithms = this._Doc.Algorithms.ToArray();
            for (int i = 0; i < algorithms.Length; i++)
            {
                object A_ = algorithms[i];
                SmokeAlgorithm sA = ((A_ as SmokeAlgorithm));
                FixedAlgorithm fA = ((A_ as FixedAlgorithm));

                DiffFixedAlgorithm dfA = ((A_ as DiffFixedAlgorithm));
                CombinedDecisionAlgorithm cdA = ((A_ as CombinedDecisionAlgorithm));

                // The type tests are checked in this order, so the first one that matches decides
                // the block. An algorithm of none of the four types is skipped and not saved.
                if (sA != null)
                {
                    this.WriteSmokeAlgorithm(sA);
                }
                else if (fA != null)
                {
                    this.WriteFixedAlgorithm(fA);
                }
                else if (dfA != null)
                {
                    this.WriteDiffFixedAlgorithm(dfA);
                }
                else if (cdA != null)
                {
                    this.WriteCombinedDecisionAlgorithm(cdA);
                }
            }
            SW.WriteLine("END ALGORITHMS");
        }

        /// <summary>
        /// Reads keys until ENDSMOKE or end of stream, and ignores unknown keys. Numeric keys read
        /// value[1] directly, so a numeric key line without a value throws IndexOutOfRangeException,
        /// while NAME or ABBREVIATION without a value becomes empty.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {

            // The START SMOKE line has already been consumed by ReadAlgorithms. Fields with no key
            // line in the block keep the values set by the constructor.
            SmokeAlgorithm smokeAlgorithm = new SmokeAlgorithm(this._System);

            // A null line (end of stream) also ends the block, so a truncated file returns a
            // partly filled algorithm instead of throwing.
            for (string[] value = this.NextLine(); value != null && value.Length != 0 && !this.CheckEnd(value, "ENDSMOKE"); value = this.NextLine())
            {
                if (value[0] == "ID")
                {
                    smokeAlgorithm.Id = uint.Parse(value[1]);
                }
                else if (value[0] == "NAME")
                {
                    smokeAlgorithm.Name = value.Length > 1 ? value[1] : string.Empty;

                }
                else if (value[0] == "ABBREVIATION")
                {
                    smokeAlgorithm.Abbreviation = value.Length > 1 ? value[1] : string.Empty;
                }
                else if (value[0] == "LOOPUNITTYPE")
                {
                    smokeAlgorithm.LoopUnitType = uint.Parse(value[1]);
                }
                else if (value[0] == "OFFSETSMOULDERING")
                {
                    smokeAlgorithm.OffsetSmouldering = uint.Parse(value[1]);
                }
                else if (value[0] == "OFFSETPREWARNING")
                {
                    smokeAlgorithm.OffsetPreWarning = uint.Parse(value[1]);
                }
                else if (value[0] == "OFFSETALARM")
                {
                    smokeAlgorithm.OffsetAlarm = uint.Parse(value[1]);

                }
                else if (value[0] == "LEVELHEAVYSMOKE")
                {
                    smokeAlgorithm.LevelHeavySmoke = uint.Parse(value[1]);

                }
                else if (value[0] == "STEP")
                {
                    smokeAlgorithm.Step = uint.Parse(value[1]);

                }

            }
            return smokeAlgorithm;
        }

        /// <summary>
        /// Same rules as ReadSmokeAlgorithm: unknown keys are ignored, a numeric key without a
        /// value throws, and a missing NAME or ABBREVIATION value becomes empty. The block ends at
        /// "END FIXED" or at end of stream.
        /// </summary>
        private Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm fixedAlgorithm = new FixedAlgorithm(this._System);

            string[] array = NextLine();
            while (array != null && array.Length != 0 && !CheckEnd(array, "ENDFIXED"))
            {
                if (array[0] == "ID")
                {
                    fixedAlgorithm.Id = uint.Parse(array[1]);
                }
                else if (array[0] == "NAME")
                {
                    fixedAlgorithm.Name = array.Length > 1 ? array[1] : string.Empty;

                }
                else if (array[0] == "ABBREVIATION")
                {
                    fixedAlgorithm.Abbreviation = array.Length > 1 ? array[1] : string.Empty;

                }
                else if (array[0] == "LOOPUNITTYPE")
                {
                    fixedAlgorithm.LoopUnitType = uint.Parse(array[1]);

                }
                else if (array[0] == "LEVELPREWARNING")
                {
                    fixedAlgorithm.LevelPreWarning = uint.Parse(array[1]);

                }
                else if (array[0] == "LEVELALARM")
                {
                    fixedAlgorithm.LevelAlarm = uint.Parse(array[1]);
                }
                else if (array[0] == "LEVELHEAVYHEAT")
                {
                    fixedAlgorithm.LevelHeavyHeat = uint.Parse(array[1]);

                }

                array = NextLine();
            }

            return fixedAlgorithm;
        }

        /// <summary>
        /// Reads the DIFFFIXED block written by WriteDiffFixedAlgorithm, the FIXED keys plus
        /// DELAYTIME, DELTAVALUEFORSTEPDOWN and STEPDOWN. It has the same empty-value and
        /// end-of-stream rules as the other algorithm readers.
        /// </summary>
        private Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm diffFixedAlgorithm = new DiffFixedAlgorithm(this._System);

            string[] array = NextLine();
            while (array != null && array.Length != 0 && !CheckEnd(array, "ENDDIFFFIXED"))
            {
                if (array[0] == "ID")
                {
                    diffFixedAlgorithm.Id = uint.Parse(array[1]);
                }
                else if (array[0] == "NAME")
                {
                    diffFixedAlgorithm.Name = array.Length > 1 ? array[1] : string.Empty;

                }
                else if (array[0] == "ABBREVIATION")
                {
                    diffFixedAlgorithm.Abbreviation = array.Length > 1 ? array[1] : string.Empty;
                }
                else if (array[0] == "LOOPUNITTYPE")
                {
                    diffFixedAlgorithm.LoopUnitType = uint.Parse(array[1]);

                }
                else if (array[0] == "LEVELPREWARNING")
                {
                    diffFixedAlgorithm.LevelPreWarning = uint.Parse(array[1]);

                }
                else if (array[0] == "LEVELALARM")
                {
                    diffFixedAlgorithm.LevelAlarm = uint.Parse(array[1]);

                }
                else if (array[0] == "LEVELHEAVYHEAT")
                {
                    diffFixedAlgorithm.LevelHeavyHeat = uint.Parse(array[1]);

                }
                else if (array[0] == "DELAYTIME")
                {
                    diffFixedAlgorithm.DelayTime = uint.Parse(array[1]);

                }
                else if (array[0] == "DELTAVALUEFORSTEPDOWN")
                {
                    diffFixedAlgorithm.DeltaValueForStepDown = uint.Parse(array[1]);
                }
                else if (array[0] == "STEPDOWN")
                {
                    diffFixedAlgorithm.StepDown = uint.Parse(array[1]);
                }

                array = NextLine();
            }

            return diffFixedAlgorithm;
        }

        /// <summary>
        /// Reads the COMBINED block, with offsets and levels for pre-warning and alarm, under the
        /// same rules as the other algorithm readers.
        /// </summary>
        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm combinedDecisionAlgorithm = new CombinedDecisionAlgorithm(this._System);

            string[] array = NextLine();
            while (array != null && array.Length != 0 && !CheckEnd(array, "ENDCOMBINED"))
            {
                if (array[0] == "ID")
                {
                    combinedDecisionAlgorithm.Id = uint.Parse(array[1]);

                }
                else if (array[0] == "NAME")
                {
                    combinedDecisionAlgorithm.Name = array.Length > 1 ? array[1] : string.Empty;

                }
                else if (array[0] == "ABBREVIATION")
                {
                    combinedDecisionAlgorithm.Abbreviation = array.Length > 1 ? array[1] : string.Empty;

                }
                else if (array[0] == "LOOPUNITTYPE")
                {
                    combinedDecisionAlgorithm.LoopUnitType = uint.Parse(array[1]);

                }
                else if (array[0] == "OFFSETPREWARNING")
                {
                    combinedDecisionAlgorithm.OffsetPreWarning = uint.Parse(array[1]);
                }
                else if (array[0] == "OFFSETALARM")
                {
                    combinedDecisionAlgorithm.OffsetAlarm = uint.Parse(array[1]);
                }
                else if (array[0] == "LEVELPREWARNING")
                {
                    combinedDecisionAlgorithm.LevelPreWarning = uint.Parse(array[1]);

                }
                else if (array[0] == "LEVELALARM")
                {
                    combinedDecisionAlgorithm.LevelAlarm = uint.Parse(array[1]);

                }

                array = NextLine();
            }

            return combinedDecisionAlgorithm;
        }

        /// <summary>
        /// Expects the reader just after "START ALGORITHMS" and stops at "END ALGORITHMS" or end of
        /// stream.
        /// </summary>
        private void ReadAlgorithms()
        {
            string[] value = NextLine();
            while (value != null && value.Length != 0 && !CheckEnd(value, "ENDALGORITHMS"))
            {
                // Lines inside an unknown block, including its START and END lines, fall through
                // and are skipped one at a time, because their END line never matches
                // ENDALGORITHMS.
                if (value[0] == "START" && value.Length > 1)
                {
                    if (value[1] == "SMOKE")
                    {
                        // Each sub-reader consumes lines up to and including its own END line
                        // before returning. The serializer passes itself as the first argument.
                        this._Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    }
                    else if (value[1] == "FIXED")
                    {
                        this._Doc.AddSerializing(this, ReadFixedAlgorithm());

                    }
                    else if (value[1] == "DIFFFIXED")
                    {
                        this._Doc.AddSerializing(this, ReadDiffFixedAlgorithm());

                    }
                    else if (value[1] == "COMBINED")
                    {
                        this._Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());

                    }
                }
                value = NextLine();
            }
        }

        /// <summary>
        /// Fills an existing object from key lines up to "END OUTPUTSIGNALPERIOD" or end of stream.
        /// The matching START line must already be consumed.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] array = NextLine();
            // Id and Name are set through these locals. An ID line without a value stores the
            // local's current value (0 unless an earlier ID line set it), and a NAME line without
            // a value stores empty.
            uint variable = 0u;
            string variable2 = string.Empty;
            while (array != null && array.Length != 0 && !CheckEnd(array, "ENDOUTPUTSIGNALPERIOD"))
            {
                if (array[0] == "ID")
                {
                    Assign(ref variable, array);
                    OSP.Id = variable;
                }
                else if (array[0] == "NAME")
                {
                    Assign(ref variable2, array);
                    OSP.Name = variable2;
                }
                else if (array[0] == "TYPE")
                {
                    // These members are passed by ref, so which Assign overload runs depends on
                    // each member's declared type. A missing value leaves the member unchanged.
                    Assign(ref OSP.Type, array);
                }
                else if (array[0] == "DELAYTIME")
                {
                    Assign(ref OSP.DelayTime, array);
                }
                else if (array[0] == "PULSELENGTH")
                {
                    Assign(ref OSP.PulseLength, array);
                }
                else if (array[0] == "PULSEOFF")
                {
                    Assign(ref OSP.PulseOff, array);
                }
                else if (array[0] == "DEACTIVATION")
                {
                    Assign(ref OSP.DeActivation, array);
                }
                array = NextLine();
            }
        }

        /// <summary>
        /// Creates a fresh period for each START OUTPUTSIGNALPERIOD line, fills it, then adds it to
        /// the document. Other lines are skipped.
        /// </summary>
        private void ReadOutputSignalPeriods()
        {
            string[] array = NextLine();
            while (array != null && array.Length != 0 && !CheckEnd(array, "ENDOUTPUTSIGNALPERIODS"))
            {
                if (array.Length > 1 && array[0] == "START" && array[1] == "OUTPUTSIGNALPERIOD")
                {
                    // Starts with an empty name, id 0 and the serializer's system, so keys absent
                    // from the file keep these values.
                    OutputSignalPeriod oSP = new OutputSignalPeriod("", 0u, this._System);
                    ReadOutputSignalPeriod(oSP);
                    this._Doc.AddSerializing(this, oSP);
                }
                array = NextLine();
            }
        }

        /// <summary>
        /// Writes every period with all seven keys, in the form ReadOutputSignalPeriods and
        /// ReadOutputSignalPeriod expect.
        /// </summary>
        private void WriteOutputSignalPeriods()
        {
            SW.WriteLine("START OUTPUTSIGNALPERIODS");
            OutputSignalPeriod[] outputSignalPeriods = this._Doc.OutputSignalPeriods.ToArray();
            for (int i = 0; i < outputSignalPeriods.Length; i++)
            {
                OutputSignalPeriod outputSignalPeriod = outputSignalPeriods[i];
                SW.WriteLine("\tSTART OUTPUTSIGNALPERIOD");
                SW.WriteLine("\t\tID " + outputSignalPeriod.Id.ToString());
                SW.WriteLine("\t\tNAME " + outputSignalPeriod.Name);
                SW.WriteLine("\t\tTYPE " + outputSignalPeriod.Type.ToString());
                SW.WriteLine("\t\tDELAYTIME " + outputSignalPeriod.DelayTime.ToString());
                SW.WriteLine("\t\tPULSELENGTH " + outputSignalPeriod.PulseLength.ToString());
                SW.WriteLine("\t\tPULSEOFF " + outputSignalPeriod.PulseOff.ToString());
                SW.WriteLine("\t\tDEACTIVATION " + outputSignalPeriod.DeActivation.ToString());
                SW.WriteLine("\tEND OUTPUTSIGNALPERIOD");
            }
            SW.WriteLine("END OUTPUTSIGNALPERIODS");
        }

        /// <summary>
        /// Indent sets the block's depth, and the keys go one tab deeper.
        /// </summary>
        private void WriteTextRecord(TextRecord R, string Indent)
        {
            SW.WriteLine(Indent + "START TEXT");
            SW.WriteLine(Indent + "\tZONE " + R.Zone.ToString());
            SW.WriteLine(Indent + "\tADDRESS " + R.Address.ToString());
            // The text goes after a single space. Leading or trailing spaces in it are trimmed
            // away when read back.
            SW.WriteLine(Indent + "\tTEXT " + R.Text);
            SW.WriteLine(Indent + "END TEXT");
        }

        /// <summary>
        /// Collects ZONE, ADDRESS and TEXT into locals, and only after "END TEXT" creates the
        /// record from DB.Records. Absent keys give zone 0, address 0 and empty text. The stream
        /// must reach "END TEXT" before it ends, because a null line throws here.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint variable = 0u;
            uint variable2 = 0u;
            string variable3 = string.Empty;
            string[] array = NextLine();
            while (array.Length != 0 && !CheckEnd(array, "ENDTEXT"))
            {
                if (array[0] == "ZONE")
                {
                    Assign(ref variable, array);
                }
                else if (array[0] == "ADDRESS")
                {
                    Assign(ref variable2, array);
                }
                else if (array[0] == "TEXT")
                {
                    Assign(ref variable3, array);
                }
                array = NextLine();
            }
            // The record is only created and filled here. ReadTexts adds it to DB.
            TextRecord textRecord = (TextRecord)DB.Records.CreateNew();
            textRecord.Zone = variable;
            textRecord.Address = variable2;
            textRecord.Text = variable3;
            return textRecord;
        }

        /// <summary>
        /// Each record is nested one tab deeper than the TEXTS block.
        /// </summary>
        private void WriteTexts(TextDataBase DB, string Indent)
        {
            SW.WriteLine(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                // Prepending the tab to Indent gives the same string as appending it, since Indent
                // holds only tabs as used here.
                WriteTextRecord(R, "\t" + Indent);
            }
            SW.WriteLine(Indent + "END TEXTS");
        }

        /// <summary>
        /// Expects the reader just after "START TEXTS". Every line before "END TEXTS" is taken as
        /// the start of one record, so a blank or foreign line there would also start a record. End
        /// of stream before the END line throws.
        /// </summary>
        private void ReadTexts(TextDataBase DB)
        {
            string[] array = NextLine();
            while (!CheckEnd(array, "ENDTEXTS"))
            {
                // ReadTextRecord consumes through "END TEXT", so the next line read is either the
                // next START TEXT or END TEXTS.
                DB.AddSerializing(ReadTextRecord(DB));
                array = NextLine();
            }
        }

        /// <summary>
        /// Writes to the shared writer SW.
        /// </summary>
        private void WriteInput(Input I, string Indent)
        {
            WriteInput(SW, I, Indent);
        }

        /// <summary>
        /// Writes the common keys, then at most one trigger. The type tests are checked in order,
        /// so the first match decides. A null trigger, or one matching no test, writes nothing for
        /// the trigger.
        /// </summary>
        private void WriteInput(StreamWriter W, Input I, string Indent)
        {
            W.WriteLine(Indent + "START INPUT");
            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());
            // Point triggers are written as nested point blocks one tab deeper, each wrapped in a
            // one-element array for the list writers.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[]
                {
                     I.Trigger as ZoneLineAlarmPoint
                }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[]
                {
                     I.Trigger as AlarmPoint
                }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[]
                {
                     I.Trigger as AlarmPoint
                }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                W.WriteLine(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput outputTriggerValue = (TriggerActivateOutput)I.Trigger;
                // With no output selected, the address is written as 0.
                if (outputTriggerValue.SelectedOutput == null)
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + 0);
                }
                else
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + outputTriggerValue.SelectedOutput.EBLAddress);
                }
            }
            W.WriteLine(Indent + "END INPUT");
        }

        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WriteSupervisedInput(SW, I, Indent);
        }

        /// <summary>
        /// Same layout as WriteInput but tagged SUPINPUT, with an extra SUP line for the Supervised
        /// flag.
        /// </summary>
        private void WriteSupervisedInput(StreamWriter W, SupervisedInput I, string Indent)
        {
            W.WriteLine(Indent + "START SUPINPUT");
            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
            // SUP comes between TYPE and IX. Only supervised inputs carry this key.
            W.WriteLine(Indent + "\tSUP " + I.Supervised.ToString());
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[]
                {
                     I.Trigger as ZoneLineAlarmPoint
                }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[]
                {
                     I.Trigger as AlarmPoint
                }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[]
                {
                     I.Trigger as AlarmPoint
                }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                W.WriteLine(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput outputTriggerValue = ((TriggerActivateOutput)I.Trigger);
                if (outputTriggerValue.SelectedOutput == null)
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + 0);
                }
                else
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + outputTriggerValue.SelectedOutput.EBLAddress);
                }
            }
            W.WriteLine(Indent + "END SUPINPUT");
        }

        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WriteInputs(SW, Inputs, Indent);
        }

        /// <summary>
        /// Wraps all inputs in one INPUTS block, with each input one tab deeper.
        /// </summary>
        private void WriteInputs(StreamWriter W, Input[] Inputs, string Indent)
        {
            W.WriteLine(Indent + "START INPUTS");
            foreach (Input I in Inputs)
            {
                // Supervised inputs are written as SUPINPUT blocks so their SUP value is saved.
                // Every other input is written as a plain INPUT block.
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

        /// <summary>
        /// Reads from the shared reader SR and passes fAddAlarmPoints through unchanged.
        /// </summary>
        private void ReadInput(Input I, bool fAddAlarmPoints)
        {
            ReadInput(SR, I, fAddAlarmPoints);
        }

        /// <summary>
        /// Reads from the shared reader SR and passes fAddAlarmPoints through unchanged.
        /// </summary>
        private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
        {
            ReadSupervisedInput(SR, I, fAddAlarmPoints);
        }

        /// <summary>
        /// Reads from the shared reader SR and passes fAddAlarmPoints through unchanged.
        /// </summary>
        private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
        {
            ReadInputs(SR, Inputs, fAddAlarmPoints);
        }

    }
}
