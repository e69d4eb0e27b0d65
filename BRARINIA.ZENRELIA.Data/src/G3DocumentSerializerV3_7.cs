/*
 * Saves and loads a document as line-based text, where each section opens with "START name",
 * closes with "END name" and holds one "KEY value" line per setting. The writers emit through WL
 * and W, which copy all output into Globals.AllWrite when it is set. The readers pull lines
 * through NextLine, which trims each line, splits off its first token, moves the optional progress
 * bar and copies input into Globals.AllRead. The readers build objects for _System, fill them key
 * by key and hand them to _Doc or a TextDataBase through AddSerializing. The readers consume lines
 * through their closing END line, so the next section's reader starts at its own START. _SW or
 * _SR, _Doc, _System and _FileSize must be set before the matching read or write methods run.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using System.IO;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Compiling;
using System.Linq;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
    {
        /// <summary>
        /// Optional: NextLine updates it only when it is non-null and the file size is non-zero.
        /// </summary>
        public ProgressBar OpenSaveProgressBar
        {
            get { return _OpenSaveProgressBar; }
            set { _OpenSaveProgressBar = value; }
        } // OpenSaveProgressBar 

        public BRARINIA.ZENRELIA.Data.Units.ControlUnit CurrentControlUnit
        {
            get { return _CurrentControlUnit; }
            set { _CurrentControlUnit = value; }
        } // CurrentControlUnit

        /// <summary>
        /// Fixed version label for this serializer; it overrides the inherited property, so callers
        /// see this value for documents handled here.
        /// </summary>
        public override string DocumentVersionString
        {
            get { return "G3 3.7.0"; }
        } // DocumentVersionString

        /// <summary>
        /// The write helpers use the backing field directly, so this writer must be assigned before
        /// any Write method is called.
        /// </summary>
        public StreamWriter SW
        {
            get { return _SW; }
            set { _SW = value; }
        } // SW

        /// <summary>
        /// The read helpers use the backing field directly, so this reader must be assigned before
        /// any Read method is called.
        /// </summary>
        public StreamReader SR
        {
            get { return _SR; }
            set { _SR = value; }
        } // SR

        /// <summary>
        /// Each write helper sends the same text to both targets: first the optional
        /// Globals.AllWrite copy, then the stream.
        /// </summary>
        void WL(object s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.AppendLine(s.ToString());
            _SW.WriteLine(s.ToString());

        } // WL

        void W(string s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.Append(s.ToString());
            _SW.Write(s);
        } // W

        void W(char s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.Append(s);
            _SW.Write(s);
        } // W

        void WL()
        {
            if (Globals.AllWrite != null) Globals.AllWrite.AppendLine("");
            _SW.WriteLine();
        } // WL

        /// <summary>
        /// The line is formatted once for each target; both get the same text, because format and
        /// argument are unchanged between the two calls.
        /// </summary>
        void WL(string format, object s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.AppendLine(string.Format(format, s));
            _SW.WriteLine(string.Format(format, s));

        } // WL

        /// <summary>
        /// Each raw line, including the null returned at end of stream, is passed on to the
        /// optional Globals.AllRead copy before it reaches the caller.
        /// </summary>
        string RL()
        {
            string S = _SR.ReadLine();
            if (Globals.AllRead != null) Globals.AllRead.AppendLine(S);
            return S;
        } // RL

        string[] NextLine()
        {
            return NextLine(_SR);
        } // NextLine

        /// <summary>
        /// Returns null at end of stream; otherwise at most two parts, the key and the rest of the
        /// line, so values may contain spaces. For example, "\t\tNAME Main hall" becomes ["NAME",
        /// "Main hall"].
        /// </summary>
        string[] NextLine(StreamReader R)
        {
            string S = RL();
            // The bar shows the percentage of the base stream consumed: at position 512 of 2048
            // bytes, 100 * 512 / 2048 gives 25. A zero file size skips the update instead of
            // dividing by zero.
            if (OpenSaveProgressBar != null) if (_FileSize != 0) OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
            if (S != null)
            {
                S = S.Trim();
                // The limit of two parts keeps everything after the first space or tab as one
                // value. A blank line yields a single empty string, not an empty array.
                return S.Split(new char[] { ' ', '\t' }, 2);
            }
            else return null;
        } // NextLine

        /// <summary>
        /// Accepts both the spaced form "END SMOKE" and the joined form "ENDSMOKE" as the closing
        /// marker for "SMOKE".
        /// </summary>
        bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1) return (S[0] == "END" + EndString);
            // The key and value are joined without a space, so ["END", "SMOKE"] gives "ENDSMOKE".
            // An extra word, as in "END SMOKE X", gives "ENDSMOKE X" and does not match.
            return ((S[0] + S[1]) == ("END" + EndString));
        } // CheckEnd

        /// <summary>
        /// Like the other numeric and bool overloads, this leaves the variable unchanged when the
        /// line has no value, and Parse throws on malformed text.
        /// </summary>
        void Assign(ref uint Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = uint.Parse(Values[1]);
        }
        void Assign(ref int Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = int.Parse(Values[1]);
        }
        void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = bool.Parse(Values[1]);
        }
        /// <summary>
        /// Unlike the other overloads, this one resets the variable to an empty string when the
        /// line carries only a key.
        /// </summary>
        void Assign(ref string Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = Values[1]; else Variable = string.Empty;
        }
        void Assign(ref float Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = float.Parse(Values[1]);
        }

        /// <summary>
        /// Looks up the time channel by its stored name in _Doc; a key with no value clears the
        /// reference to null.
        /// </summary>
        void AssignTimeChannel(ref BRARINIA.ZENRELIA.Data.Units.EBLObject Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = _Doc.FindTimeChannel(Values[1]);
            else Variable = null;
        }

        /// <summary>
        /// Looks up the algorithm by name, restricted to the given algorithm type and loop unit
        /// type; a key with no value clears the reference to null.
        /// </summary>
        void AssignAlgorithm(ref BRARINIA.ZENRELIA.Data.Units.Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
        {
            if (Values.Length > 1) Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
            else Variable = null;
        }

        /// <summary>
        /// The prefix is joined to the object's name without a separator, so the prefix must end in
        /// a space for NextLine to split it back into key and name. A null object writes the bare
        /// prefix.
        /// </summary>
        void WriteEBLObject(string Name, EBLObject Variable)
        {
            if (Variable != null) WL(Name + Variable.Name); else WL(Name);
        }

        /// <summary>
        /// The date and time sit together in S[1] because NextLine splits only at the first space.
        /// Four layouts are tried in turn: colon or dot as the time separator, each with and
        /// without seconds.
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
                            // Text that matches none of the four layouts yields DateTime.MinValue
                            // instead of an exception.
                            return DateTime.MinValue;
                        }
                    }
                }
            }

        } // ParseDownloadedTime

        void WriteDocumentHistory()
        {
        } // WriteDocumentHistory

        void ReadDocumentHistory()
        {
        } // ReadDocumentHistory

        /// <summary>
        /// Writes one value line, CONVENTIONNUMBER, between the START and END markers.
        /// </summary>
        void WriteConvention()
        {
            WL("START CONVENTION");
            WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            WL("END CONVENTION");
        } // WriteConvention


        /// <summary>
        /// Expects the next line to be the convention number line, so only its value in S[1] is
        /// used and its key is not checked.
        /// </summary>
        void ReadConvention()
        {
            string[] S = NextLine();
            _Doc.ConventionId = int.Parse(S[1]);
            // Reads and discards the END CONVENTION line, so the next section's reader starts in
            // the right place.
            S = NextLine();
        } // ReadConvention

        /// <summary>
        /// Each zone is one line, the zone number followed by its name, so ReadZones can split them
        /// back into key and value.
        /// </summary>
        void WriteZones()
        {
            WL("START ZONES");
            foreach (AlarmZone AZ in _Doc.Zones)
            {
                WL(string.Format("\t{0} {1}", AZ.Zone, AZ.Name));
            }
            WL("END ZONES");

        } // WriteZones
        /// <summary>
        /// Replaces the document's zones: the list is cleared first, then rebuilt from lines until
        /// IsEnd reports the ZONES closing marker.
        /// </summary>
        void ReadZones()
        {
            _Doc.Zones.Clear();
            for (string[] S = NextLine(); !IsEnd(S, "ZONES"); S = NextLine())
            {
                AlarmZone AZ = new AlarmZone();
                // The first token is the zone number here rather than a key, so a non-numeric line
                // inside the section throws.
                AZ.Zone = uint.Parse(S[0]);
                AZ.Name = S.Length > 1 ? S[1] : string.Empty;
                // The alarm point count is not stored in the file, so each loaded zone starts at
                // zero.
                AZ.AlarmPointCount = 0;
                _Doc.Zones.AddAlarmZone(AZ);
            }
        } // ReadZones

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

        void WriteAreaAlgorithm(Algorithm A)
        {
            WL("\tSTART AREA");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\tEND AREA");
        }

        /// <summary>
        /// Each algorithm is written by the first of the five subtype casts that succeeds, tested
        /// in the order below.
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
                // An algorithm that matches none of the five subtypes falls through to the AREA
                // block, which keeps only ID, LOOPUNITTYPE and NAME.
                if (SA != null) WriteSmokeAlgorithm(SA);
                else
                    if (FA != null) WriteFixedAlgorithm(FA);
                else
                        if (DFA != null) WriteDiffFixedAlgorithm(DFA);
                else
                            if (CDA != null) WriteCombinedDecisionAlgorithm(CDA);
                else
                                if (CA != null) WriteClassicAlgorithm(CA);
                else WriteAreaAlgorithm(A);
            }
            WL("END ALGORITHMS");
        }

        Algorithm ReadSmokeAlgorithm()
        {
            SmokeAlgorithm A = new SmokeAlgorithm(_System);
            // Reading stops at the END marker or at end of stream. Unknown keys are ignored, and
            // keys are matched case-sensitively.
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "SMOKE"); S = NextLine())
            {
                // The numeric keys need a value; a numeric key alone on its line makes S[1] throw.
                if (S[0] == "ID") A.Id = uint.Parse(S[1]);
                else
                    if (S[0] == "NAME") A.Name = S.Length > 1 ? S[1] : string.Empty;
                else
                        if (S[0] == "ABBREVIATION") A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else
                            if (S[0] == "LOOPUNITTYPE") A.LoopUnitType = uint.Parse(S[1]);
                else
                                if (S[0] == "OFFSETSMOULDERING") A.OffsetSmouldering = uint.Parse(S[1]);
                else
                                    if (S[0] == "OFFSETPREWARNING") A.OffsetPreWarning = uint.Parse(S[1]);
                else
                                        if (S[0] == "OFFSETALARM") A.OffsetAlarm = uint.Parse(S[1]);
                else
                                            if (S[0] == "LEVELHEAVYSMOKE") A.LevelHeavySmoke = uint.Parse(S[1]);
                else
                                                if (S[0] == "STEP") A.Step = uint.Parse(S[1]);

            }
            return A;
        }

        Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm A = new FixedAlgorithm(_System);
            // Same key-by-key loop as the smoke reader; only the fixed-level keys are recognised,
            // and other keys are skipped.
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "FIXED"); S = NextLine())
            {
                if (S[0] == "ID") A.Id = uint.Parse(S[1]);
                else
                    if (S[0] == "NAME") A.Name = S.Length > 1 ? S[1] : string.Empty;
                else
                        if (S[0] == "ABBREVIATION") A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else
                            if (S[0] == "LOOPUNITTYPE") A.LoopUnitType = uint.Parse(S[1]);
                else
                                if (S[0] == "LEVELPREWARNING") A.LevelPreWarning = uint.Parse(S[1]);
                else
                                    if (S[0] == "LEVELALARM") A.LevelAlarm = uint.Parse(S[1]);
                else
                                        if (S[0] == "LEVELHEAVYHEAT") A.LevelHeavyHeat = uint.Parse(S[1]);
            }
            return A;
        }

        Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);
            // The differential reader accepts the fixed-level keys plus DELAYTIME,
            // DELTAVALUEFORSTEPDOWN and STEPDOWN, matching what WriteDiffFixedAlgorithm writes.
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "DIFFFIXED"); S = NextLine())
            {
                if (S[0] == "ID") A.Id = uint.Parse(S[1]);
                else
                    if (S[0] == "NAME") A.Name = S.Length > 1 ? S[1] : string.Empty;
                else
                        if (S[0] == "ABBREVIATION") A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else
                            if (S[0] == "LOOPUNITTYPE") A.LoopUnitType = uint.Parse(S[1]);
                else
                                if (S[0] == "LEVELPREWARNING") A.LevelPreWarning = uint.Parse(S[1]);
                else
                                    if (S[0] == "LEVELALARM") A.LevelAlarm = uint.Parse(S[1]);
                else
                                        if (S[0] == "LEVELHEAVYHEAT") A.LevelHeavyHeat = uint.Parse(S[1]);
                else
                                            if (S[0] == "DELAYTIME") A.DelayTime = uint.Parse(S[1]);
                else
                                                if (S[0] == "DELTAVALUEFORSTEPDOWN") A.DeltaValueForStepDown = uint.Parse(S[1]);
                else
                                                    if (S[0] == "STEPDOWN") A.StepDown = uint.Parse(S[1]);
            }
            return A;
        }

        Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "COMBINED"); S = NextLine())
            {
                if (S[0] == "ID") A.Id = uint.Parse(S[1]);
                else
                    if (S[0] == "NAME") A.Name = S.Length > 1 ? S[1] : string.Empty;
                else
                        if (S[0] == "ABBREVIATION") A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else
                            if (S[0] == "LOOPUNITTYPE") A.LoopUnitType = uint.Parse(S[1]);
                else
                                if (S[0] == "OFFSETPREWARNING") A.OffsetPreWarning = uint.Parse(S[1]);
                else
                                    if (S[0] == "OFFSETALARM") A.OffsetAlarm = uint.Parse(S[1]);
                else
                                        if (S[0] == "LEVELPREWARNING") A.LevelPreWarning = uint.Parse(S[1]);
                else
                                            if (S[0] == "LEVELALARM") A.LevelAlarm = uint.Parse(S[1]);
            }
            return A;

        }

        Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm A = new ClassicAlgorithm(_System);
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "CLASSIC"); S = NextLine())
            {
                if (S[0] == "ID") A.Id = uint.Parse(S[1]);
                else
                    if (S[0] == "NAME") A.Name = S.Length > 1 ? S[1] : string.Empty;
                else
                        if (S[0] == "ABBREVIATION") A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
                else
                            if (S[0] == "LOOPUNITTYPE") A.LoopUnitType = uint.Parse(S[1]);
                else
                                if (S[0] == "OFFSETPREWARNING") A.OffsetPreWarning = uint.Parse(S[1]);
                else
                                    if (S[0] == "OFFSETALARM") A.OffsetAlarm = uint.Parse(S[1]);
                else
                                        if (S[0] == "LEVELHEAVYSMOKE") A.LevelHeavySmoke = uint.Parse(S[1]);
                else
                                            if (S[0] == "SAMPLEINTERVAL") A.SampleInterval = uint.Parse(S[1]);
            }
            return A;
        }

        Algorithm ReadAreaAlgorithm()
        {
            // A plain Algorithm has no constructor taking the parent here, so Parent and
            // AlgorithmType are set by hand before its keys are read.
            Algorithm A = new Algorithm();
            A.Parent = _System;
            A.AlgorithmType = 4;
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "AREA"); S = NextLine())
            {
                if (S[0] == "ID") A.Id = uint.Parse(S[1]);
                else
                    if (S[0] == "NAME") A.Name = S.Length > 1 ? S[1] : string.Empty;
                else
                        if (S[0] == "LOOPUNITTYPE") A.LoopUnitType = uint.Parse(S[1]);
            }
            return A;
        }

        /// <summary>
        /// The outer loop dispatches only on "START &lt;type&gt;" lines. Each sub-reader consumes
        /// its block through its END line, so the outer loop resumes at the next block.
        /// </summary>
        void ReadAlgorithms()
        {
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "ALGORITHMS"); S = NextLine())
            {
                // A START line with an unknown type is skipped. The lines of that block then reach
                // this loop one by one and are ignored, because none of them is a known START
                // line.
                if (S[0] == "START" && S.Length > 1)
                {
                    if (S[1] == "SMOKE") _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    else
                       if (S[1] == "FIXED") _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    else
                           if (S[1] == "DIFFFIXED") _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    else
                               if (S[1] == "COMBINED") _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    else
                               if (S[1] == "CLASSIC") _Doc.AddSerializing(this, ReadClassicAlgorithm());
                    else
                                   if (S[1] == "AREA") _Doc.AddSerializing(this, ReadAreaAlgorithm());
                }
            }
        }






        /// <summary>
        /// Fills an existing period in place until the END OUTPUTSIGNALPERIOD line or end of
        /// stream; unknown keys are skipped.
        /// </summary>
        void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] S = NextLine();

            // Id and Name are set through temporaries because properties cannot be passed by ref.
            // The other keys are passed directly as fields, and the Assign overload is chosen by
            // each field's type.
            uint IntTemp = 0;
            string StringTemp = string.Empty;
            while (S!=null && S.Length > 0 && !CheckEnd(S, "OUTPUTSIGNALPERIOD"))
            {
                if (S[0] == "ID") { Assign(ref IntTemp, S); OSP.Id = IntTemp; }
                else if (S[0] == "NAME") { Assign(ref StringTemp, S); OSP.Name = StringTemp; }
                else if (S[0] == "TYPE") { Assign(ref OSP.Type, S);  }
                else if (S[0] == "DELAYTIME") { Assign(ref OSP.DelayTime, S); }
                else if (S[0] == "PULSELENGTH") { Assign(ref OSP.PulseLength, S); }
                else if (S[0] == "PULSEOFF") { Assign(ref OSP.PulseOff, S); }
                else if (S[0] == "DEACTIVATION") { Assign(ref OSP.DeActivation, S); }
                // The next line is read at the bottom of the loop, so the END line ends the loop
                // and is consumed with it.
                S = NextLine();
            }

        } // ReadOutputSignalPeriod

        void ReadOutputSignalPeriods()
        {
            // Only "START OUTPUTSIGNALPERIOD" lines begin a period; any other line inside the
            // section is ignored.
            for(string[] S = NextLine();  S!=null && S.Length >0  && !CheckEnd(S, "OUTPUTSIGNALPERIODS"); S = NextLine() )
            {
                if( S.Length >1 && S[0] == "START" && S [1]== "OUTPUTSIGNALPERIOD")
                {
                    // Each period is created with an empty name, zero and _System as placeholders,
                    // and the stored keys then overwrite what they cover.
                    OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
                    ReadOutputSignalPeriod(OSP);
                    _Doc.AddSerializing(this, OSP);
                }
            }


        } // ReadOutputSignalPeriods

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

        } // WriteOutputSignalPeriods

        /// <summary>
        /// The record's fields sit one tab deeper than its START and END lines. The text value may
        /// contain spaces, because NextLine keeps the rest of the line intact.
        /// </summary>
        void WriteTextRecord(TextRecord R, string Indent)
        {
            WL(Indent + "START TEXT");
            WL(Indent + "\tZONE " + R.Zone.ToString());
            WL(Indent + "\tADDRESS " + R.Address.ToString());
            WL(Indent + "\tTEXT " + R.Text );
            WL(Indent + "END TEXT");
        } // WriteTextRecord

        /// <summary>
        /// Fields missing from the block keep their defaults of zone 0, address 0 and empty text.
        /// The record is created by the database's own factory, and the caller adds it.
        /// </summary>
        TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint Zone = 0;
            uint Address = 0;
            string Text = "";

            // The loop consumes lines through END TEXT, leaving the stream at the next record's
            // START line or at the END TEXTS line.
            for (string[] S = NextLine(); S.Length > 0 && !CheckEnd(S, "TEXT"); S = NextLine())
            {
                if (S[0] == "ZONE") Assign(ref Zone, S);
                else if (S[0] == "ADDRESS") Assign(ref Address, S);
                else if (S[0] == "TEXT") Assign(ref Text, S);
            }


            TextRecord TR = (TextRecord)DB.Records.CreateNew();
            TR.Zone = Zone;
            TR.Address = Address;
            TR.Text = Text;
            return TR;

        } // ReadTextRecord

        /// <summary>
        /// Records are written in the order the database enumerates them, each indented one tab
        /// deeper than the section markers.
        /// </summary>
        void WriteTexts(TextDataBase DB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                WriteTextRecord(R, "\t" + Indent);
            }
            WL(Indent + "END TEXTS");

        } // WriteTexts

        /// <summary>
        /// Stores a display unit's texts as differences: a record is written only when the system
        /// database has a record at the same zone and address and the two texts differ.
        /// </summary>
        void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                TextRecord S = SystemDB.Find(R.Zone, R.Address);
                if (S != null)
                {
                    // Records with no system counterpart are never written, and records equal to
                    // the system text are omitted as well.
                    if (R.Text != S.Text) WriteTextRecord(R, "\t" + Indent);
                }
            }
            WL(Indent + "END TEXTS");

        } // WriteDisplayUnitTexts




        /// <summary>
        /// The loop header consumes each record's START TEXT line, and ReadTextRecord reads the
        /// rest of that record. Any line other than the END TEXTS marker starts a record.
        /// </summary>
        void ReadTexts(TextDataBase DB)
        {
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }
        } // ReadTexts

        /// <summary>
        /// Reads the stored differences the same way as ReadTexts, then fills in every system
        /// record that is still missing.
        /// </summary>
        void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
        {
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }

            // Each system record with no display-unit entry at its zone and address gets one with
            // empty text. A record that WriteDisplayUnitTexts omitted because its text matched the
            // system text therefore comes back with empty text.
            foreach (TextRecord R in SystemDB.Records)
            {
                TextRecord Doc = DB.Find(R.Zone, R.Address);
                if (Doc == null)
                {
                    TextRecord TR = new TextRecord(R.Zone, R.Address, string.Empty);
                    DB.AddSerializing(TR);

                }

            }

        } // ReadDisplayUnitTexts

    } // class
} // namespace
