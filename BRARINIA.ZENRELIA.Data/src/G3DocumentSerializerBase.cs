using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// What the G3 text file serializers of format 3.5 and later share: the reader and writer
    /// state, the line helpers (WL, NextLine, CheckEnd, Assign ...), the document-wide sections
    /// (convention, zones, algorithms, output signal periods, texts, CUID, fan controls, IO matrix
    /// boards, web server units, display units) and the top-level Read, Write and ReadFromBackup.
    /// A version supplies its own control unit, system and loop sections through the Versioned
    /// members and names its format in DocumentVersionString and UpgradeFromVersion.
    /// </summary>
    public abstract class G3DocumentSerializerBase : IDocumentSerializer
    {
        /// <summary>
        /// Index of the keyword and of its value in a line split by NextLine.
        /// </summary>
        protected const int TOKEN_COMMAND = 0;
        protected const int TOKEN_PARAMETER = 1;

        /// <summary>
        /// Keywords of the file format, each spelled as it stands in the file.
        /// </summary>
        protected static class G3Load
        {
            public const string START = "START";
            public const string NAME = "NAME";
            public const string ID = "ID";
            public const string SERIAL = "SERIAL";
            public const string SEQUENCENUMBER = "SEQUENCENUMBER";
            public const string SCI = "SCI";
            public const string INPUTS = "INPUTS";
            public const string OUTPUTS = "OUTPUTS";
            public const string CONSUMPTIONNORMAL = "CONSUMPTIONNORMAL";
            public const string CONSUMPTIONALARM = "CONSUMPTIONALARM";
            public const string REQBATTERYBACKUPNORMAL = "REQBATTERYBACKUPNORMAL";
            public const string REQBATTERYBACKUPALARM = "REQBATTERYBACKUPALARM";
            public const string ACTIVATION = "ACTIVATION";
            public const string ALARMWHENSHORTCIRCUIT1 = "ALARMWHENSHORTCIRCUIT1";
            public const string ALARMWHENSHORTCIRCUIT2 = "ALARMWHENSHORTCIRCUIT2";
            public const string ENHANCED = "ENHANCED";
            public const string FANCONTROL = "FANCONTROL";
            public const string FANPHASEFAULT = "FANPHASEFAULT";
            public const string FAULTDETECTIONTIME = "FAULTDETECTIONTIME";
            public const string FDC = "FDC";
            public const string HIGHPRIORITYSOUNDTYPE = "HIGHPRIORITYSOUNDTYPE";
            public const string MEDPRIORITYSOUNDTYPE = "MEDPRIORITYSOUNDTYPE";
            public const string LOWPRIORITYSOUNDTYPE = "LOWPRIORITYSOUNDTYPE";
            public const string HIGHSOUND = "HIGHSOUND";
            public const string LATCHOUTPUT = "LATCHOUTPUT";
            public const string LATCHOUTPUTSTOPRELAY = "LATCHOUTPUTSTOPRELAY";
            public const string LIGHTTYPE = "LIGHTTYPE";
            public const string MAXCURRENT0 = "MAXCURRENT0";
            public const string MAXCURRENT1 = "MAXCURRENT1";
            public const string MINVOLTAGE0 = "MINVOLTAGE0";
            public const string MINVOLTAGE1 = "MINVOLTAGE1";
            public const string MLAR = "MLAR";
            public const string SUPERVISED = "SUPERVISED";
            public const string SUPPLYAIRFAN = "SUPPLYAIRFAN";
        }

        /// <summary>
        /// The Dalrinor key/LED and I/O unit types (LoopUnit.DalrinorKeyLEDUnit1207 ... 1210 and
        /// DalrinorIOUnit1203 ... 1200) by the names the loop readers give them.
        /// </summary>
        protected enum eIndexForProtocol : uint
        {
            Light = 101,
            Siren = 102,
            Valve = 103,
            IO = 104,
            DalrinorKLI = 105,
            AspectKLIMB = 106,
            NoshiroKLI = 107,
            RitronKLI = 108
        }
        /// <summary>
        /// Total length used to scale the progress bar; when it is zero the bar is left untouched.
        /// </summary>
        protected readonly long _FileSize;
        protected IDocument _Doc;
        protected BRARINIA.ZENRELIA.Data.Units.EBLSystem _System;
        protected ControlUnit _CurrentControlUnit;
        protected System.Windows.Forms.ProgressBar _OpenSaveProgressBar;
        protected StreamWriter _SW;
        protected StreamReader _SR;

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
        /// The version line the writer puts first in the file, e.g. "G3 3.7.0".
        /// </summary>
        public abstract string DocumentVersionString { get; }

        /// <summary>
        /// The format's version number as DocumentUpgradeHelper.Upgrade counts them (3.7.0 is 370).
        /// </summary>
        protected abstract int UpgradeFromVersion { get; }

        public StreamWriter SW
        {
            get { return _SW; }
            set { _SW = value; }
        } // SW

        public StreamReader SR
        {
            get { return _SR; }
            set { _SR = value; }
        } // SR

        /// <summary>
        /// Every write is mirrored into Globals.AllWrite when that builder is set, so the copy
        /// matches the file text exactly.
        /// </summary>
        protected void WL(object s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.AppendLine(s.ToString());
            _SW.WriteLine(s.ToString());

        } // WL

        protected void W(string s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.Append(s.ToString());
            _SW.Write(s);
        } // W

        protected void W(char s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.Append(s);
            _SW.Write(s);
        } // W

        protected void WL()
        {
            if (Globals.AllWrite != null) Globals.AllWrite.AppendLine("");
            _SW.WriteLine();
        } // WL

        /// <summary>
        /// The format is applied once for the copy and once for the file; both get the same text.
        /// </summary>
        protected void WL(string format, object s)
        {
            if (Globals.AllWrite != null) Globals.AllWrite.AppendLine(string.Format(format, s));
            _SW.WriteLine(string.Format(format, s));

        } // WL

        /// <summary>
        /// Returns null at end of stream; that null is still appended to Globals.AllRead as an
        /// empty line.
        /// </summary>
        protected string RL()
        {
            string S = _SR.ReadLine();
            if (Globals.AllRead != null) Globals.AllRead.AppendLine(S);
            return S;
        } // RL

        protected string[] NextLine()
        {
            return NextLine(_SR);
        } // NextLine

        /// <summary>
        /// Splits a trimmed line into at most two parts at the first space or tab, so the value
        /// keeps its inner spaces. "NAME Ground floor east" gives ["NAME", "Ground floor east"],
        /// and a bare keyword gives a one-element array. Returns null at end of stream.
        /// </summary>
        protected string[] NextLine(StreamReader R)
        {
            string S = RL();
            // Percentage of the base stream consumed. Position 5000 of a 20000 byte file gives 25.
            // The reader buffers ahead, so the bar can run ahead of the line being parsed.
            if (OpenSaveProgressBar != null) if (_FileSize != 0) OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
            if (S != null)
            {
                S = S.Trim();
                return S.Split(new char[] { ' ', '\t' }, 2);
            }
            else return null;
        } // NextLine

        /// <summary>
        /// Matches both "END ZONES", which splits into ["END", "ZONES"] and joins to "ENDZONES",
        /// and the one-token form "ENDZONES". The array must not be null.
        /// </summary>
        protected bool CheckEnd(string[] S, string EndString)
        {
            if (S.Length == 1) return (S[0] == "END" + EndString);
            return ((S[0] + S[1]) == ("END" + EndString));
        } // CheckEnd

        protected bool IsStart(string[] S, string category)
        {
            return ((S != null) && (S.Length > 1) && (S[0] == "START") && (S[1] == category));
        }

        protected bool IsEnd(string[] S, string category)
        {
            return ((S != null) && (S.Length > 1) && (S[0] == "END") && (S[1] == category));
        }

        /// <summary>
        /// These overloads leave the variable unchanged when the line has no value, except the
        /// string overload, which sets it to empty. Parse throws on text that is not a number or
        /// bool.
        /// </summary>
        protected void Assign(ref uint Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = uint.Parse(Values[1]);
        }
        protected void Assign(ref int Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = int.Parse(Values[1]);
        }
        protected void Assign(ref bool Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = bool.Parse(Values[1]);
        }
        protected void Assign(ref string Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = Values[1]; else Variable = string.Empty;
        }
        protected void Assign(ref float Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = float.Parse(Values[1]);
        }

        /// <summary>
        /// The overloads above for callers that name the type: a line without a value leaves the
        /// variable unchanged, except a string, which becomes empty.
        /// </summary>
        protected void Assign<T>(ref T Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = (T)Convert.ChangeType(Values[1], typeof(T));
            else if (typeof(T) == typeof(string)) Variable = (T)(object)string.Empty;
        }

        /// <summary>
        /// A missing value clears the reference; lookup by name is left to the document.
        /// </summary>
        protected void AssignTimeChannel(ref BRARINIA.ZENRELIA.Data.Units.EBLObject Variable, string[] Values)
        {
            if (Values.Length > 1) Variable = _Doc.FindTimeChannel(Values[1]);
            else Variable = null;
        }

        protected void AssignAlgorithm(ref BRARINIA.ZENRELIA.Data.Units.Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
        {
            if (Values.Length > 1) Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
            else Variable = null;
        }

        /// <summary>
        /// The name is appended with no separator, so the caller's label must end in a space, as in
        /// "ZONE ".
        /// </summary>
        protected void WriteEBLObject(string Name, EBLObject Variable)
        {
            if (Variable != null) WL(Name + Variable.Name); else WL(Name);
        }

        /// <summary>
        /// Tries four timestamp layouts in turn: colon or dot separators, with or without seconds.
        /// The first one that parses wins. DateTime.MinValue means none matched. A null provider
        /// means the current culture.
        /// </summary>
        protected DateTime ParseDownloadedTime(string[] S)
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

        } // ParseDownloadedTime

        protected void WriteDocumentHistory()
        {
        } // WriteDocumentHistory

        protected void ReadDocumentHistory()
        {
        } // ReadDocumentHistory

        protected void WriteConvention()
        {
            WL("START CONVENTION");
            WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
            WL("END CONVENTION");
        } // WriteConvention


        /// <summary>
        /// Expects the START line to be consumed already. It reads the CONVENTIONNUMBER line, then
        /// discards the END line without checking it.
        /// </summary>
        protected void ReadConvention()
        {
            string[] S = NextLine();
            _Doc.ConventionId = int.Parse(S[1]);
            S = NextLine();
        } // ReadConvention

        protected void WriteZones()
        {
            WL("START ZONES");
            foreach (AlarmZone AZ in _Doc.Zones)
            {
                WL(string.Format("\t{0} {1}", AZ.Zone, AZ.Name));
            }
            WL("END ZONES");

        } // WriteZones
        /// <summary>
        /// Existing zones are dropped first, so loading replaces rather than merges. Each line is
        /// "&lt;zone&gt; &lt;name&gt;", and the point count restarts at zero for later recounting.
        /// </summary>
        protected void ReadZones()
        {
            _Doc.Zones.Clear();
            for (string[] S = NextLine(); !IsEnd(S, "ZONES"); S = NextLine())
            {
                AlarmZone AZ = new AlarmZone();
                // The zone number is the first token, so a zone line cannot start with a keyword.
                AZ.Zone = uint.Parse(S[0]);
                AZ.Name = S.Length > 1 ? S[1] : string.Empty;
                AZ.AlarmPointCount = 0;
                _Doc.Zones.AddAlarmZone(AZ);
            }
        } // ReadZones

        /// <summary>
        /// Each algorithm block is written as keyword/value lines between START and END markers;
        /// the readers below accept the keys in any order.
        /// </summary>
        protected void WriteSmokeAlgorithm(SmokeAlgorithm A)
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

        protected void WriteFixedAlgorithm(FixedAlgorithm A)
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

        protected void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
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

        protected void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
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

        protected void WriteClassicAlgorithm(ClassicAlgorithm A)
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

        protected void WriteAreaAlgorithm(Algorithm A)
        {
            WL("\tSTART AREA");
            WL("\t\tID " + A.Id.ToString());
            WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
            WL("\t\tNAME " + A.Name);
            WL("\tEND AREA");
        }

        /// <summary>
        /// Only the first matching type is written. Anything that is none of the five typed
        /// algorithms is saved as an AREA block with ID, type and name only.
        /// </summary>
        protected void WriteAlgorithms()
        {
            WL("START ALGORITHMS");
            foreach (Algorithm A in _Doc.Algorithms)
            {
                SmokeAlgorithm SA = A as SmokeAlgorithm;
                FixedAlgorithm FA = A as FixedAlgorithm;
                DiffFixedAlgorithm DFA = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CDA = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm CA = A as ClassicAlgorithm;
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

        /// <summary>
        /// Unknown keys are ignored and missing keys keep the constructor's values. The loop also
        /// stops at end of file instead of at the END line.
        /// </summary>
        protected Algorithm ReadSmokeAlgorithm()
        {
            SmokeAlgorithm A = new SmokeAlgorithm(_System);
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

        protected Algorithm ReadFixedAlgorithm()
        {
            FixedAlgorithm A = new FixedAlgorithm(_System);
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

        protected Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);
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

        protected Algorithm ReadCombinedDecisionAlgorithm()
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

        protected Algorithm ReadClassicAlgorithm()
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

        /// <summary>
        /// Area algorithms have no subclass here, so the base type is built and its type code set
        /// by hand before the fields are read.
        /// </summary>
        protected Algorithm ReadAreaAlgorithm()
        {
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
        /// Only START lines with a known kind open a block. Lines of other kinds are read at this
        /// level and skipped, because their END lines do not match ALGORITHMS.
        /// </summary>
        protected void ReadAlgorithms()
        {
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "ALGORITHMS"); S = NextLine())
            {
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
        /// Reads up to END OUTPUTSIGNALPERIOD; the START line is already consumed by the caller.
        /// </summary>
        protected void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] S = NextLine();

            uint IntTemp = 0;
            string StringTemp = string.Empty;
            while (S!=null && S.Length > 0 && !CheckEnd(S, "OUTPUTSIGNALPERIOD"))
            {
                // Id and Name go through locals because properties cannot be passed by ref; the
                // other values are assigned straight into the object's fields.
                if (S[0] == "ID") { Assign(ref IntTemp, S); OSP.Id = IntTemp; }
                else if (S[0] == "NAME") { Assign(ref StringTemp, S); OSP.Name = StringTemp; }
                else if (S[0] == "TYPE") { Assign(ref OSP.Type, S);  }
                else if (S[0] == "DELAYTIME") { Assign(ref OSP.DelayTime, S); }
                else if (S[0] == "PULSELENGTH") { Assign(ref OSP.PulseLength, S); }
                else if (S[0] == "PULSEOFF") { Assign(ref OSP.PulseOff, S); }
                else if (S[0] == "DEACTIVATION") { Assign(ref OSP.DeActivation, S); }
                S = NextLine();
            }

        } // ReadOutputSignalPeriod

        protected void ReadOutputSignalPeriods()
        {
            // Lines outside a START OUTPUTSIGNALPERIOD block are skipped. The loop also ends at
            // end of file.
            for(string[] S = NextLine();  S!=null && S.Length >0  && !CheckEnd(S, "OUTPUTSIGNALPERIODS"); S = NextLine() )
            {
                if( S.Length >1 && S[0] == "START" && S [1]== "OUTPUTSIGNALPERIOD")
                {
                    // Placeholder name and id, overwritten by the ID and NAME lines when present.
                    OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
                    ReadOutputSignalPeriod(OSP);
                    _Doc.AddSerializing(this, OSP);
                }
            }


        } // ReadOutputSignalPeriods

        protected void WriteOutputSignalPeriods()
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
        /// The inner lines are indented one tab deeper than the START and END lines; the reader
        /// trims, so indentation only helps readability.
        /// </summary>
        protected void WriteTextRecord(TextRecord R, string Indent)
        {
            WL(Indent + "START TEXT");
            WL(Indent + "\tZONE " + R.Zone.ToString());
            WL(Indent + "\tADDRESS " + R.Address.ToString());
            WL(Indent + "\tTEXT " + R.Text );
            WL(Indent + "END TEXT");
        } // WriteTextRecord

        /// <summary>
        /// Fields missing from the block stay 0, 0 and empty. A TEXT key with no value also gives
        /// an empty text.
        /// </summary>
        protected TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint Zone = 0;
            uint Address = 0;
            string Text = "";

            for (string[] S = NextLine(); S.Length > 0 && !CheckEnd(S, "TEXT"); S = NextLine())
            {
                if (S[0] == "ZONE") Assign(ref Zone, S);
                else if (S[0] == "ADDRESS") Assign(ref Address, S);
                else if (S[0] == "TEXT") Assign(ref Text, S);
            }


            // The record is created through the collection but added by the caller.
            TextRecord TR = (TextRecord)DB.Records.CreateNew();
            TR.Zone = Zone;
            TR.Address = Address;
            TR.Text = Text;
            return TR;

        } // ReadTextRecord

        /// <summary>
        /// All records are written here, unlike the display-unit variant below.
        /// </summary>
        protected void WriteTexts(TextDataBase DB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                WriteTextRecord(R, "\t" + Indent);
            }
            WL(Indent + "END TEXTS");

        } // WriteTexts

        /// <summary>
        /// Saves only records whose system text exists at the same zone and address and differs
        /// from it. A display record that matches its system text, or has no system counterpart, is
        /// left out of the file.
        /// </summary>
        protected void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
        {
            WL(Indent + "START TEXTS");
            foreach (TextRecord R in DB.Records)
            {
                TextRecord S = SystemDB.Find(R.Zone, R.Address);
                if (S != null)
                {
                    if (R.Text != S.Text) WriteTextRecord(R, "\t" + Indent);
                }
            }
            WL(Indent + "END TEXTS");

        } // WriteDisplayUnitTexts




        protected void ReadTexts(TextDataBase DB)
        {
            // Each pass reads one line, expected to be START TEXT, then one whole record; the loop
            // ends at END TEXTS.
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }
        } // ReadTexts

        /// <summary>
        /// Reverses the sparse save: after the stored overrides are read, every system zone/address
        /// still missing gets a record with empty text. Texts that matched the system text on save
        /// therefore come back empty, not as copies of the system text.
        /// </summary>
        protected void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
        {
            for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
            {
                DB.AddSerializing(ReadTextRecord(DB));
            }

            // Must run after the overrides are added, or the placeholders would occupy positions
            // the file defines.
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

        protected void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            // The as-casts are tried from the most specific display-unit class to the plain base.
            // If one of these classes derives from another, checking the base first would write
            // the derived unit under the wrong START tag, and its extra fields would be lost on
            // reading.
            foreach (DisplayUnit DU in L)
            {
                DisplayUnit5054GeneralControlPanel du = DU as DisplayUnit5054GeneralControlPanel;

                if (du != null)
                    VersionedWriteDisplayUnit5054GeneralControlPanel(du, Indent + "\t");
                else
                {
                    DisplayUnit5054_V2_11 du2 = DU as DisplayUnit5054_V2_11;

                    if (du2 != null)
                        VersionedWriteDisplayUnit5054_V2_11(du2, Indent + "\t");
                    else
                    {
                        DisplayUnit5054 du15054 = DU as DisplayUnit5054;

                        if (du15054 != null)
                            VersionedWriteDisplayUnit5054(du15054, Indent + "\t");
                        else
                            VersionedWriteDisplayUnit(DU, Indent + "\t");
                    }
                }
            }
            WL(Indent + "END DISPLAYUNITS");
        }

        #region Writer

        protected void WriteVersion()
        {
            WL(DocumentVersionString);
        }

        protected void WriteDocumentType()
        {
            WL(_Doc.DocumentType);
        }

        protected void WriteSiteIdentifier()
        {
            WL(_Doc.SiteIdentifier);
        }

        #endregion

        /// <summary>
        /// This consumes every line up to and including the matching END line. The loop stops only
        /// when CheckEnd reports a match.
        /// </summary>
        protected void SkipToEND(string S)
        {
            for (var f = NextLine(); !CheckEnd(f, S); f = NextLine()) { }
        }

        #region Display units

        protected void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");
            // One "ID <n>" line is written per selected control unit. An empty list still writes
            // the START/END pair.
            foreach (AlarmPresentationSelectedControlUnit SAP in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + "\tID " + SAP.ContainedEBLObject.Id.ToString());
            }
            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Reads the block opened by "START SELECTIVEALARMPRESENTATION" up to its END line. Only
        /// the numeric ID is restored, so each entry holds just the id, not the object that
        /// WriteSelectedAlarmPresentationControlUnits took it from.
        /// </summary>
        protected void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            string[] S = NextLine();
            // A null or empty line also ends the block, so a truncated file or a blank line stops
            // reading without an error.
            while (S != null && S.Length != 0 && !CheckEnd(S, "SELECTIVEALARMPRESENTATION"))
            {
                // Lines other than ID are skipped, so unknown keys inside the block are ignored.
                if (S[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit SP = new AlarmPresentationSelectedControlUnit(CU);
                    UInt32 id = 0;
                    Assign(ref id, S);
                    SP.Id = id;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(SP);
                }
                S = NextLine();
            }
        }

        #region RS485UnitSelectorMethoden

        /// <summary>
        /// Reads one RS485SELECTOR block. Keys may come in any order, and a key that is missing
        /// keeps the value the DisplayUnitSelector constructor gives it.
        /// </summary>
        protected DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector Selector = new DisplayUnitSelector();
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "RS485SELECTOR"))
            {
                // Enum.Parse throws on a name that is not a DisplayUnitSelectorFunction member.
                // The name must match exactly, because the writer stores the enum's ToString()
                // form.
                if (S[0] == "FUNCTION")
                    Selector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), S[1]);
                else if (S[0] == "CU1")
                    Assign(ref Selector.CU1, S);
                else if (S[0] == "CU2")
                    Assign(ref Selector.CU2, S);
                else if (S[0] == "Z1")
                    Assign(ref Selector.Z1, S);
                else if (S[0] == "Z2")
                    Assign(ref Selector.Z2, S);
                else if (S[0] == "A1")
                    Assign(ref Selector.A1, S);
                else if (S[0] == "A2")
                    Assign(ref Selector.A2, S);
                S = NextLine();
            }
            return Selector;
        }

        /// <summary>
        /// Each nested "START ..." line begins one selector. The line after START is not checked,
        /// so any nested START block is read as a selector.
        /// </summary>
        protected void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "RS485SELECTORS"))
            {
                if (S[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// The field order here does not need to match the reader, which goes by key. The END names
        /// must stay exactly as they are, because CheckEnd looks for them.
        /// </summary>
        protected void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector DUS in Selectors)
            {
                WL(Indent + "\tSTART RS485SELECTOR");
                WL(Indent + "\t\tFUNCTION " + DUS.SelectorFunction.ToString());
                WL(Indent + "\t\tCU1 " + DUS.CU1.ToString());
                WL(Indent + "\t\tCU2 " + DUS.CU2.ToString());
                WL(Indent + "\t\tZ1 " + DUS.Z1.ToString());
                WL(Indent + "\t\tZ2 " + DUS.Z2.ToString());
                WL(Indent + "\t\tA1 " + DUS.A1.ToString());
                WL(Indent + "\t\tA2 " + DUS.A2.ToString());
                WL(Indent + "\tEND RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }

        #endregion

        #region RS485Texte

        /// <summary>
        /// Texts are read through a TextDataBase over the unit's own list together with the
        /// document-wide _Doc.Texts. The writer builds the same pairing, so both directions see the
        /// same view.
        /// </summary>
        protected void ReadRS485UnitTexts(TextRecordList L)
        {
            TextDataBase DataBase = new TextDataBase(_Doc, L);
            ReadDisplayUnitTexts(DataBase, _Doc.Texts);
        }

        protected void WriteRS485Texts(TextRecordList L, string Indent)
        {
            TextDataBase DataBase = new TextDataBase(_Doc, L);
            WriteDisplayUnitTexts(DataBase, _Doc.Texts, Indent);
        }

        #endregion

        #region DisplayEinheit

        /// <summary>
        /// Reads a plain DISPLAYUNIT block. The local id, Type, B and S are scratch values reused
        /// for each key, and every Assign overwrites the previous value.
        /// </summary>
        protected DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit DU = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
            UInt32 id = 0;
            int Type = 0;
            bool B = false;
            string S = string.Empty;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNIT"))
            {
                if (Line[0] == "NAME") { Assign(ref S, Line); DU.Name = S; }
                else if (Line[0] == "ID") { Assign(ref id, Line); DU.Id = id; }
                else if (Line[0] == "TYPE") { Assign(ref Type, Line); DU.Type = Type; }
                else if (Line[0] == "BUZZERDISABLED") { Assign(ref B, Line); DU.BuzzerDisabled = B; }
                else if (Line[0] == "EXTERNALPS") { Assign(ref B, Line); DU.ExternalPowerSupply = B; }
                else if (Line[0] == "IS5054") { Assign(ref B, Line); DU.Is5054 = B; }
                else if (Line[0] == "FBPPRINTER") { Assign(ref B, Line); DU.FBPPrinter = B; }
                else if (Line[0] == "NUMBEROFFATKY") { Assign(ref id, Line); DU.NoOfGermanFATKY = id; }
                else if (Line[0] == "NUMBEROFFATS") { Assign(ref id, Line); DU.NoOfGermanFATS = id; }
                else if (Line[0] == "START")
                {
                    // Line[1] is read right after "START", so a START line with no second token
                    // throws here.
                    if (Line[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (Line[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
                Line = NextLine();
            }
            return DU;
        }

        /// <summary>
        /// The END tag "DISPLAYUNIT5054_V2_11" is different from "DISPLAYUNIT5054". This keeps one
        /// block type from ending on the other's END line.
        /// </summary>
        protected DisplayUnit5054_V2_11 ReadDisplayUnit5054_V2_11()
        {
            DisplayUnit5054_V2_11 DU = new DisplayUnit5054_V2_11("", 0, _CurrentControlUnit, 0, false);
            UInt32 id = 0;
            int Type = 0;
            bool B = false;
            string S = string.Empty;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNIT5054_V2_11"))
            {
                if (Line[0] == "NAME") { Assign(ref S, Line); DU.Name = S; }
                else if (Line[0] == "ID") { Assign(ref id, Line); DU.Id = id; }
                else if (Line[0] == "TYPE") { Assign(ref Type, Line); DU.Type = Type; }
                else if (Line[0] == "BUZZERDISABLED") { Assign(ref B, Line); DU.BuzzerDisabled = B; }
                else if (Line[0] == "SUPRESSSTANDBYLIST") { Assign(ref B, Line); DU.SupressStandbyList = B; }
                else if (Line[0] == "ACTIVATEBUZZERONFAULT") { Assign(ref B, Line); DU.ActivateBuzzerOnFault = B; }
                else if (Line[0] == "EXTERNALPS") { Assign(ref B, Line); DU.ExternalPowerSupply = B; }
                else if (Line[0] == "USEDHCP") { Assign(ref B, Line); DU.UseDHCP = B; }
                // DEVICENAME through SERVERPORT are tested on their own rather than joined to the
                // chain above. Each key still matches only one branch, because the keys are
                // different.
                if (Line[0] == "DEVICENAME") { Assign(ref S, Line); DU.DeviceName = S; }
                if (Line[0] == "IPADDRESS") { Assign(ref S, Line); DU.IPAddress = S; }
                if (Line[0] == "NETMASK") { Assign(ref S, Line); DU.Netmask = S; }
                if (Line[0] == "GATEWAY") { Assign(ref S, Line); DU.Gateway = S; }
                if (Line[0] == "SERVERIP") { Assign(ref S, Line); DU.ServerIPAddress = S; }
                // Here ServerPort is kept as the raw text. The general control panel reads its
                // port as an integer instead.
                if (Line[0] == "SERVERPORT") { Assign(ref S, Line); DU.ServerPort = S; }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (Line[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
                Line = NextLine();
            }
            return DU;
        }

        /// <summary>
        /// Writes a general control panel. Its server host and port come from EBLServiceSettings,
        /// not from separate fields, and the reader writes them back there.
        /// </summary>
        protected void WriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, String Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054GENERALCONTROLPANEL");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tCC " + DU.ChangeCounter.ToString());
            WL(Indent + "\tHEADER " + DU.Header);

            WL(Indent + "\tUSEDHCP " + DU.UseDHCP.ToString());
            WL(Indent + "\tDEVICENAME " + DU.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU.IPAddress);
            WL(Indent + "\tNETMASK " + DU.Netmask);
            WL(Indent + "\tGATEWAY " + DU.Gateway);
            WL(Indent + "\tSERVERIP " + DU.EBLServiceSettings.HostName);
            WL(Indent + "\tSERVERPORT " + DU.EBLServiceSettings.Port.ToString());

            // Sub-panels are written after all scalar keys. The reader handles "START SUBPANELS"
            // wherever it appears, so this position is not required for reading.
            WriteSubPanelCollection(DU.SubPanels, Indent + "\t");

            WL(Indent + "END DISPLAYUNIT5054GENERALCONTROLPANEL");
        }

        protected void WriteSubPanelCollection(DU5054SubPanelCollection subPanels, string Indent)
        {
            WL(Indent + "START SUBPANELS");
            foreach (DU5054SubPanel sp in subPanels.Items)
            {
                this.WriteSubPanel(sp, Indent + "\t");
            }
            WL(Indent + "END SUBPANELS");
        }

        /// <summary>
        /// Splits only at the first Environment.NewLine. For example, "Line A" + NewLine + "Line B"
        /// gives { "Line A", "Line B" }, and text without a newline gives a single part. Any later
        /// newlines stay in the second part.
        /// </summary>
        protected string[] Split(string s)
        {
            int index = s.IndexOf(Environment.NewLine);
            if (index >= 0)
            {
                string first = s.Substring(0, index);
                string last = s.Substring(index + Environment.NewLine.Length);

                return new string[] { first, last };
            }
            else
                return new string[] { s };


        }

        /// <summary>
        /// The custom text is stored as TEXT plus an optional TEXT2, because each value must fit on
        /// one line of the file. ReadSubPanel joins them again with Environment.NewLine, and TEXT
        /// must come before TEXT2 for that to work.
        /// </summary>
        protected void WriteSubPanel(DU5054SubPanel sp, string Indent)
        {
            WL(Indent + "START SUBPANEL");
            WL(Indent + "\tTYPE " + sp.Type.ToString());
            string[] splitted = this.Split(sp.CustomText);
            if (splitted.Length >= 1) WL(Indent + "\tTEXT " + splitted[0]);
            if (splitted.Length >= 2) WL(Indent + "\tTEXT2 " + splitted[1]);
            WL(Indent + "\tHEADER " + sp.Header);
            // Only these four types write a nested object. Input and VoiceAlarm share the same
            // input format, and any other type writes no nested block.
            switch (sp.Type)
            {
                case eSubPanel.FanControl:
                    WriteFanControl(sp.SubPanelFanControl, Indent + "\t");
                    break;
                case eSubPanel.Input:
                    VersionedWriteInput(sp.SubPanelInput, Indent + "\t");
                    break;
                case eSubPanel.VoiceAlarm:
                    VersionedWriteInput(sp.SubPanelInput, Indent + "\t");
                    break;
                case eSubPanel.OutputGroup:
                    this.WriteOutputGroupSubPanel(sp, Indent + "\t");
                    break;
            }
            WL(Indent + "END SUBPANEL");
        }

        /// <summary>
        /// The four lines are written in a fixed order, and ReadSubPanel reads them by position,
        /// not by key. Reordering or adding a line here means changing the reader too.
        /// </summary>
        protected void WriteOutputGroupSubPanel(DU5054SubPanel sp, string indent)
        {
            WL(indent + "START SUBPANELOUTPUTGROUP");
            WL(indent + "\tNAME " + sp.Name);
            // The output group is saved by name only. On reading, it is looked up by name in
            // _Doc.OutputGroups.
            WL(indent + "\tGROUP " + (sp.SubPanelOutputGroup != null ? sp.SubPanelOutputGroup.Name : string.Empty));
            WL(indent + string.Format("\tINV {0}", sp.InvestigationTime));
            WL(indent + string.Format("\tACK {0}", sp.AcknowledgeTime));
            WL(indent + "END SUBPANELOUTPUTGROUP");
        }

        /// <summary>
        /// The first line of the NAME/HEADER pair and the network keys are separate ifs. Each key
        /// still matches one branch. CC and SERVERPORT are read as int through the scratch Type
        /// variable.
        /// </summary>
        protected DisplayUnit5054GeneralControlPanel ReadDisplayUnit5054GeneralControlPanel()
        {
            DisplayUnit5054GeneralControlPanel DU = new DisplayUnit5054GeneralControlPanel();
            UInt32 id = 0;
            int Type = 0;
            bool B = false;
            string S = string.Empty;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNIT5054GENERALCONTROLPANEL"))
            {
                if (Line[0] == "NAME") { Assign(ref S, Line); DU.Name = S; }
                if (Line[0] == "HEADER") { Assign(ref S, Line); DU.Header = S; }
                else if (Line[0] == "ID") { Assign(ref id, Line); DU.Id = id; }
                else if (Line[0] == "EXTERNALPS") { Assign(ref B, Line); DU.ExternalPowerSupply = B; }
                else if (Line[0] == "CC") { Assign(ref Type, Line); DU.ChangeCounter = Type; }
                else if (Line[0] == "USEDHCP") { Assign(ref B, Line); DU.UseDHCP = B; }
                if (Line[0] == "DEVICENAME") { Assign(ref S, Line); DU.DeviceName = S; }
                if (Line[0] == "IPADDRESS") { Assign(ref S, Line); DU.IPAddress = S; }
                if (Line[0] == "NETMASK") { Assign(ref S, Line); DU.Netmask = S; }
                if (Line[0] == "GATEWAY") { Assign(ref S, Line); DU.Gateway = S; }
                if (Line[0] == "SERVERIP") { Assign(ref S, Line); DU.EBLServiceSettings.HostName = S; }
                // The port is parsed as an integer into EBLServiceSettings.Port, which matches the
                // writer's Port.ToString().
                if (Line[0] == "SERVERPORT") { Assign(ref Type, Line); DU.EBLServiceSettings.Port = Type; }
                else if (Line[0] == "START" && Line[1] == "SUBPANELS") { this.ReadSubPanels(DU); }
                Line = NextLine();
            }
            return DU;
        }

        protected void ReadSubPanels(DisplayUnit5054GeneralControlPanel du)
        {
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "SUBPANELS"))
            {
                // Line[1] is accessed only after Line[0] is "START", so the check depends on that
                // token being present.
                if (Line[0] == "START" && Line[1] == "SUBPANEL")
                {
                    DU5054SubPanel subPanel = this.ReadSubPanel();
                    // Each sub-panel gets its owning panel set as Parent before it is added to the
                    // collection.
                    subPanel.Parent = du;
                    du.SubPanels.Add(subPanel);
                }
                Line = NextLine();
            }
        }

        protected DU5054SubPanel ReadSubPanel()
        {
            DU5054SubPanel sp = new DU5054SubPanel();

            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "SUBPANEL"))
            {
                if (Line[0] == "TYPE") { sp.Type = (eSubPanel)Enum.Parse(typeof(eSubPanel), Line[1]); }
                else if (Line[0] == "TEXT") { string s = string.Empty; Assign(ref s, Line); sp.CustomText = s; }
                else if (Line[0] == "TEXT2") { string s = string.Empty; Assign(ref s, Line); sp.CustomText = sp.CustomText + Environment.NewLine + s; }
                else if (Line[0] == "HEADER") { string s = string.Empty; Assign(ref s, Line); sp.Header = s; }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "FANCONTROL")
                    {
                        // A fan control read here is also added to the document's FanControls
                        // list, so it belongs both to the sub-panel and to the document.
                        FanControl fc = ReadFanControl(this.SR);
                        fc.Parent = sp;
                        sp.SubPanelObject = fc;
                        _Doc.FanControls.Add(fc);
                    }
                    else if (Line[1] == "INPUT")
                    {
                        Input input = new Input();
                        input.Parent = sp;
                        // Parent is set before ReadInput is called, so the input already has its
                        // sub-panel while it is being read.
                        VersionedReadInput(input, true);
                        sp.SubPanelObject = input;
                    }
                    else if (Line[1] == "SUBPANELOUTPUTGROUP")
                    {
                        // The lines are positional: NAME, GROUP, INV, ACK. The NAME value is
                        // optional, because an empty name gives a line with only the key.
                        Line = NextLine();
                        if (Line.Length > 1)
                            sp.Name = Line[1];
                        Line = NextLine();
                        // FirstOrDefault returns null when no output group has this name. This
                        // also happens when the output groups are not yet loaded into _Doc, so in
                        // that case the sub-panel ends up with no object.
                        sp.SubPanelObject = Line.Length > 1 ? _Doc.OutputGroups.FirstOrDefault(x => x.Name == Line[1]) : null;
                        Line = NextLine();
                        // UInt32.Parse throws on a missing, negative or non-numeric value. The
                        // time is written as a plain unsigned number by string.Format.
                        sp.InvestigationTime = UInt32.Parse(Line[1]);
                        Line = NextLine();
                        sp.AcknowledgeTime = UInt32.Parse(Line[1]);
                    }
                }
                // After the positional reads, this call takes the "END SUBPANELOUTPUTGROUP" line,
                // and the loop then carries on to the SUBPANEL END line.
                Line = NextLine();
            }

            return sp;
        }

        /// <summary>
        /// The field order matches what ReadDisplayUnit5054_V2_11 accepts. SERVERPORT is written as
        /// a string, unlike the general control panel.
        /// </summary>
        protected void WriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054_V2_11");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tSUPRESSSTANDBYLIST " + DU.SupressStandbyList.ToString());
            WL(Indent + "\tACTIVATEBUZZERONFAULT " + DU.ActivateBuzzerOnFault.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tUSEDHCP " + DU.UseDHCP.ToString());
            WL(Indent + "\tDEVICENAME " + DU.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU.IPAddress);
            WL(Indent + "\tNETMASK " + DU.Netmask);
            WL(Indent + "\tGATEWAY " + DU.Gateway);
            WL(Indent + "\tSERVERIP " + DU.ServerIPAddress);
            WL(Indent + "\tSERVERPORT " + DU.ServerPort);
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT5054_V2_11");
        }

        /// <summary>
        /// Reads "DISPLAYUNIT5054" blocks. The same keys as the V2_11 reader are handled here, but
        /// IS5054 is read in place of the buzzer and standby options.
        /// </summary>
        protected DisplayUnit5054 ReadDisplayUnit5054()
        {
            DisplayUnit5054 DU = new DisplayUnit5054("", 0, _CurrentControlUnit, 0, false);
            UInt32 id = 0;
            int Type = 0;
            bool B = false;
            string S = string.Empty;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNIT5054"))
            {
                if (Line[0] == "NAME") { Assign(ref S, Line); DU.Name = S; }
                else if (Line[0] == "ID") { Assign(ref id, Line); DU.Id = id; }
                else if (Line[0] == "TYPE") { Assign(ref Type, Line); DU.Type = Type; }
                else if (Line[0] == "BUZZERDISABLED") { Assign(ref B, Line); DU.BuzzerDisabled = B; }
                else if (Line[0] == "EXTERNALPS") { Assign(ref B, Line); DU.ExternalPowerSupply = B; }
                else if (Line[0] == "IS5054") { Assign(ref B, Line); DU.Is5054 = B; }
                else if (Line[0] == "USEDHCP") { Assign(ref B, Line); DU.UseDHCP = B; }
                if (Line[0] == "DEVICENAME") { Assign(ref S, Line); DU.DeviceName = S; }
                if (Line[0] == "IPADDRESS") { Assign(ref S, Line); DU.IPAddress = S; }
                if (Line[0] == "NETMASK") { Assign(ref S, Line); DU.Netmask = S; }
                if (Line[0] == "GATEWAY") { Assign(ref S, Line); DU.Gateway = S; }
                if (Line[0] == "SERVERIP") { Assign(ref S, Line); DU.ServerIPAddress = S; }
                if (Line[0] == "SERVERPORT") { Assign(ref S, Line); DU.ServerPort = S; }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (Line[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
                Line = NextLine();
            }
            return DU;
        }

        /// <summary>
        /// The tag after START decides which reader runs. Unknown unit tags are skipped line by
        /// line, so their inner lines are looked at by this loop as well.
        /// </summary>
        protected void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNITS"))
            {
                if (Line[0] == "START")
                {
                    if (Line[1] == "DISPLAYUNIT") { DisplayUnit D = ReadDisplayUnit(); D.Parent = L; L.Add(D); }
                    else if (Line[1] == "DISPLAYUNIT5054") { DisplayUnit5054 D = ReadDisplayUnit5054(); D.Parent = L; L.Add(D); }
                    else if (Line[1] == "DISPLAYUNIT5054_V2_11") { DisplayUnit5054_V2_11 D = ReadDisplayUnit5054_V2_11(); D.Parent = L; L.Add(D); }
                    else if (Line[1] == "DISPLAYUNIT5054GENERALCONTROLPANEL")
                    {
                        // Parent is set before the sub-panel inputs are registered, so each input
                        // can be reached through its full chain of owners.
                        DisplayUnit5054GeneralControlPanel D = ReadDisplayUnit5054GeneralControlPanel();
                        D.Parent = L; L.Add(D);
                        // Handle SubPanel Input backwards referencing
                        foreach (DU5054SubPanel SubPanel in D.SubPanels.Items)
                        {
                            // Only sub-panels whose SubPanelInput is set are registered. Fan
                            // control and output group sub-panels are not registered here.
                            if (SubPanel.SubPanelInput != null)
                            {
                                _Doc.AddSerializing(this, SubPanel.SubPanelInput);
                            }
                        }
                    }
                }
                Line = NextLine();
            }
        }

        protected void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tIS5054 " + DU.Is5054.ToString());
            // FBPPRINTER is written only for Type 0, and the two NUMBEROF... counts only for Type
            // 5. The reader takes these keys for any type, so a file edited by hand can still set
            // them.
            if (DU.Type == 0) WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter.ToString());
            if (DU.Type == 5)
            {
                WL(Indent + "\tNUMBEROFFATKY " + DU.NoOfGermanFATKY.ToString());
                WL(Indent + "\tNUMBEROFFATS " + DU.NoOfGermanFATS.ToString());
            }
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");

            WL(Indent + "END DISPLAYUNIT");
        }

        /// <summary>
        /// Writes the keys that ReadDisplayUnit5054 reads, including IS5054. The nested selector
        /// and text blocks come last.
        /// </summary>
        protected void WriteDisplayUnit5054(DisplayUnit5054 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tIS5054 " + DU.Is5054.ToString());
            WL(Indent + "\tUSEDHCP " + DU.UseDHCP.ToString());
            WL(Indent + "\tDEVICENAME " + DU.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU.IPAddress);
            WL(Indent + "\tNETMASK " + DU.Netmask);
            WL(Indent + "\tGATEWAY " + DU.Gateway);
            WL(Indent + "\tSERVERIP " + DU.ServerIPAddress);
            WL(Indent + "\tSERVERPORT " + DU.ServerPort);
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");

            WL(Indent + "END DISPLAYUNIT5054");
        }

        #endregion

        #endregion

        #region Read

        public void Read(IDocument doc, System.IO.Stream S, bool fEBLWin = true)
        {
            // AllRead is reset on every load so that the integrity hash below covers only this
            // file's text.
            Globals.AllRead = new StringBuilder();
            _fEBLWin = fEBLWin;

            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            string Id="";

            using (System.IO.StreamReader R = _SR = new System.IO.StreamReader(S, Encoding.Unicode))
            {
                // Read the Header Line

                string[] Words = null;
                RL();
                ReadDocumentType();

                // Read the Site UUID
                string UID = RL();
                // Older files have no site UUID line. In that case this line is already the first
                // "START" section header, so it is split here and handled by the loop instead of
                // being parsed as a Guid.
                if (! UID.StartsWith("START"))
                {
                    doc.SiteIdentifier = new Guid(UID);
                    Words = NextLine();
                }
                else
                {
                    Words = UID.Split(new char[] { ' ', '\t' }, 2);
                }

                // Every section header has at least two words. A line with one word ends the loop
                // and is taken as the stored hash. A null line means end of stream, and then no
                // hash check happens.
                while (Words != null && Words.Length > 1)
                {
                    if (Words[0] == "START")
                    {
                        if (Words[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                        }
                        else if (Words[1] == "CUID")
                        {
                            ReadCUId();
                        }
                        else if (Words[1] == "CONVENTION")
                        {
                            ReadConvention();
                        }
                        else if (Words[1] == "ZONES")
                        {
                            ReadZones();
                        }
                        else if (Words[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                        }
                        else if (Words[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (Words[1] == "SYSTEM")
                        {
                            VersionedReadSystem();
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT")
                        {
                            // The control unit must be added to the document before the
                            // interlocking lookups below, because those lookups search the
                            // document for the unit's inputs and outputs.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            VersionedReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                // Interlocking combinations are stored by index only. Their input
                                // and output are resolved after the whole unit, including its
                                // loops and boards, has been read.
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            VersionedReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);
                            VersionedReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "TEXTS") 
                        { 
                            // Clear the existing records so the file's texts replace the
                            // document's current texts instead of being appended to them.
                            _Doc.Texts.Records.Clear(); 
                            ReadTexts(_Doc.Texts); 
                        }
                        else if (Words[1] == "TIMECHANNELS")
                        {
                            VersionedReadTimeChannels();
                        }
                        else if (Words[1] == "NATIONALHOLIDAYS")
                        {
                            VersionedReadNationalHolidays();
                        }
                        else if (Words[1] == "EXTERNALFAULTS")
                        {
                            VersionedReadExternalFaults();
                        }
                        else if (Words[1] == "FANPHASEFAULTS")
                        {
                            VersionedReadFanPhaseFaults();
                        }
                        else if (Words[1] == "TECHNICALWARNINGS")
                        {
                            VersionedReadTechnicalWarnings();
                        }
                        else if (Words[1] == "EXTERNALTIMECHANNELS")
                        {
                            VersionedReadExternalTimeChannels();
                        }
                    }

                    Words = NextLine();
                }

                // The hash is checked against the file text without its own line. The last
                // Id.Length + 2 characters of AllRead are the hash plus its line break ("\r\n").
                // For a 32-character MD5 that removes 34 characters.
                if (Words != null && Words.Length == 1)
                {
                    Id = Words[0];
                    _Doc.File_MD5 = Id;

                    int Index = Globals.AllRead.Length - Id.Length - 2;// -2 for last return
                    Globals.AllRead.Remove(Index, (Id.Length + 2));

                    // Read_MD5 is stored next to File_MD5 so that a mismatch shows the content was
                    // changed outside this program. Both sides hash the same text, because Write
                    // computes its hash before it writes the hash line.
                    _Doc.Read_MD5 = CalculateMD5Hash(Globals.AllRead.ToString());
                }
            }

            // These fix-ups run only after every section has been read, because they resolve
            // references between control units and other sections that may appear later in the
            // file.
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlLoopUnits();
            UpdateFanControlForInputs();
            Update4400iAlgorithms();

            // Output groups are assigned before the version upgrade so the upgrade sees no null
            // groups.
            DocumentUpgradeHelper.AssignNullOutputGroups(_Doc);

            if (fEBLWin)
            {
                // Older content is upgraded only when fEBLWin is set. Other callers get the data
                // exactly as it was stored.
                DocumentUpgradeHelper.Upgrade(_Doc, UpgradeFromVersion);
            }

            // Loading and upgrading must not leave the document flagged as changed.
            _Doc.Modified = false;
        }

        /// <summary>
        /// For algorithms on loop unit type 96 only, the stored Ids are remapped to other Ids
        /// (21→29, 22→30, 23→31, 24→32, 25→33). Any other Id is left unchanged. A remapped Id never
        /// falls in 21–25 again, so running this twice has no further effect.
        /// </summary>
        protected void Update4400iAlgorithms()
        {
            foreach(Algorithm algo in _Doc.Algorithms)
            {
                if(algo.LoopUnitType == 96)
                {
                    if(algo.Id == 21)
                    {
                        algo.Id = 29;
                    }
                    else if (algo.Id == 24)
                    {
                        algo.Id = 32;
                    }
                    else if (algo.Id == 25)
                    {
                        algo.Id = 33;
                    }
                    else if (algo.Id == 23)
                    {
                        algo.Id = 31;
                    }
                    else if (algo.Id == 22)
                    {
                        algo.Id = 30;
                    }
                }
            }
        }

        protected void ReadDocumentType()
        {
            // Only the first field of the line is used. Enum.Parse throws if that field is not an
            // eDocumentType name.
            string[] fields = NextLine();   // Read field list line
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), fields[0]);
        }

        /// <summary>
        /// Loads one unit's backup into the document. The shared sections (history, CUID,
        /// algorithms, texts, time channels and the others) are read only for the first unit and
        /// skipped for later units, so they are not read twice. Zones and control units are always
        /// read. There is no hash line or hash check here, and no post-load fix-ups run.
        /// </summary>
        public void ReadFromBackup(IDocument doc, System.IO.Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (System.IO.StreamReader R = _SR = new System.IO.StreamReader(S, Encoding.Unicode)) 
            {
                // Read the Header Line

                string[] Words = null;
                RL();
                ReadDocumentType();


                // Read the Site UUID
                string UID = RL();
                // Unlike Read, a backup must start with a site UUID line. A "START" line here
                // makes the Guid constructor throw.
                doc.SiteIdentifier = new Guid(UID);

                Words = NextLine();

                while (Words != null && Words.Length > 1)
                {
                    if (Words[0] == "START") {
                        if (Words[1] == "DOCUMENTHISTORY")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadDocumentHistory();
                            }
                            else {
                                SkipToEND("DOCUMENTHISTORY");
                            }
                        }
                        else if (Words[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadCUId();
                            }
                            else {
                                SkipToEND("CUID");
                            }
                        }
                        else if (Words[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadConvention();
                            }
                            else {
                                SkipToEND("CONVENTION");
                            }
                        }
                        else if (Words[1] == "ZONES")
                        {
                            // Zones are read for every backup unit, not just the first, so the
                            // zones from all units are collected.
                            ReadZones();
                        }
                        else if (Words[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadAlgorithms();
                            }
                            else {
                                SkipToEND("ALGORITHMS");
                            }
                        }
                        else if (Words[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadOutputSignalPeriods();
                            }
                            else {
                                SkipToEND("OUTPUTSIGNALPERIODS");
                            }
                        }
                        else if (Words[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                            {
                                VersionedReadSystem();
                            }
                            else {
                                SkipToEND("SYSTEM");
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT")
                        {
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            VersionedReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            VersionedReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);
                            VersionedReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                            {
                                SkipToEND("TEXTS");
                            }
                        }
                        else if (Words[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                            {
                                VersionedReadTimeChannels();
                            }
                            else {
                                SkipToEND("TIMECHANNELS");
                            }
                        }
                        else if (Words[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                            {
                                VersionedReadNationalHolidays();
                            }
                            else {
                                SkipToEND("NATIONALHOLIDAYS");
                            }
                        }
                        else if (Words[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                            {
                                VersionedReadExternalFaults();
                            }
                            else
                            {
                                SkipToEND("EXTERNALFAULTS");
                            }
                        }
                        else if (Words[1] == "FANPHASEFAULTS")
                        {
                            if (fFirstControlUnit)
                            {
                                VersionedReadFanPhaseFaults();
                            }
                            else
                            {
                                SkipToEND("FANPHASEFAULTS");
                            }
                        }
                        else if (Words[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                            {
                                VersionedReadTechnicalWarnings();
                            }
                            else
                            {
                                SkipToEND("TECHNICALWARNINGS");
                            }
                        }
                        else if (Words[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                            {
                                VersionedReadExternalTimeChannels();
                            }
                            else
                            {
                                SkipToEND("EXTERNALTIMECHANNELS");
                            }
                        }
                    }

                    Words = NextLine();
                }
            }

            _Doc.Modified = false;
        }

        /// <summary>
        /// Rebuilds each unit's selective alarm presentation list. Entries are first loaded holding
        /// only an Id; each is replaced by an entry bound to the control unit with that Id. Ids
        /// that match no unit are dropped. The new list is built separately and then swapped in,
        /// because the list being iterated cannot be changed.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit Cu in _Doc.ControlUnits)
            {
                SelectiveAlarmPresentationControlUnitCollection Cus = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit item in Cu.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit TheAssiociatedControlUnit = _Doc.FindControlUnit(item.Id);
                    if (TheAssiociatedControlUnit != null)
                    {
                        AlarmPresentationSelectedControlUnit xControlUnit = new AlarmPresentationSelectedControlUnit(TheAssiociatedControlUnit) {Parent = Cu.SelectiveAlarmPresentationControlUnits };
                        Cus.Add(xControlUnit);
                    }
                }

                Cu.SelectiveAlarmPresentationControlUnits.Clear();
                Cu.SelectiveAlarmPresentationControlUnits.AddRange(Cus.ToArray());
            }
        }

        /// <summary>
        /// The CUID line holds one character per unit Id from 0 to 29, as written by WriteCUIds.
        /// Only '0' means absent; any other character means present. A line shorter than 30
        /// characters throws.
        /// </summary>
        protected void ReadCUId()
        {
            DocumentG3 DocumentG3 = (DocumentG3)_Doc;
            string A = RL().Trim();
            for (int i = 0;i<30 ;i++)
            {
            	if(A[i]=='0'){
                    DocumentG3.CUId[i] = false;
                }else{
                    DocumentG3.CUId[i] = true;
                }
            }
            // Consumes the "END CUID" line.
            A = RL();
        }

        /// <summary>
        /// The input is encoded as ASCII, so every non-ASCII character is hashed as '?'. Two texts
        /// that differ only in such characters give the same hash. The result is 32 uppercase hex
        /// digits (16 bytes × "X2").
        /// </summary>
        public string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }
        #endregion
        
        #region Write

        protected void WriteOneControlUnit(ControlUnit C, bool fForBackup = false)
        {
            _CurrentControlUnit = C;
            VersionedWriteControlUnit(C, fForBackup);
        }

        /// <summary>
        /// The order here is the section order in the file. Read accepts sections in any order, but
        /// the version and document type lines must come first and the site identifier second. A
        /// backup omits the texts.
        /// </summary>
        protected void WriteSystem(bool fForBackup = false)
        {
            WriteVersion();
            WriteDocumentType();
            WriteSiteIdentifier();
            WriteCUIds();
            WriteDocumentHistory();
            WriteConvention();
            WriteZones();
            WriteAlgorithms();
            WriteOutputSignalPeriods();
            VersionedWriteTimeChannels();
            VersionedWriteExternalTimeChannels(string.Empty); 
            VersionedWriteExternalFaults(string.Empty);
            VersionedWriteFanPhaseFaults(string.Empty);
            VersionedWriteTechnicalWarnings(string.Empty);
            VersionedWriteNationalHolidays();
            VersionedWriteSystemData();
            if (!fForBackup)
            {
                WriteTexts(_Doc.Texts, string.Empty);
            }
        }

        public void Write(IDocument doc, System.IO.Stream S)
        {
            _Doc = doc;
            // AllWrite is reset so that the hash covers only this save.
            Globals.AllWrite = new StringBuilder();
            using (System.IO.StreamWriter W = _SW = new System.IO.StreamWriter(S, Encoding.Unicode))
            {
                // Write the Document File version identifier
                WriteSystem(false);

                foreach (ControlUnit cu in _Doc.ControlUnits)
                {
                    WriteOneControlUnit(cu, false);
                }

                // The hash is taken before the hash line is written, so the file's last line is
                // not part of what it hashes. Read strips that line before checking.
                _Doc.File_MD5 = CalculateMD5Hash(Globals.AllWrite.ToString());
                _SW.WriteLine(_Doc.File_MD5);

                Debug.WriteLine(_Doc.File_MD5,"DocSerialize","Write");
            }
        }

        public void Write(IDocument doc, System.IO.Stream S, ControlUnit C)
        {
            _Doc = doc;

            // The backup writer does not reset AllWrite and writes no hash line.
            using (System.IO.StreamWriter W = _SW = new System.IO.StreamWriter(S, Encoding.Unicode))
            {
                // Write the Document File version identifier
                WriteSystem(true);
                WriteOneControlUnit(C, true);
            }
        }

        protected bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                if (CU.Id == Id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes one '0' or '1' for each unit Id from 0 to 29. Units with Id 30 or above are not
        /// recorded in this line.
        /// </summary>
        protected void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            for (uint i = 0; i < 30; i++) {
                if (ControlUnitIdExist(i))
                    W("1");
                else
                    W("0");
            }
            WL();
            WL("END CUID");
        }
        #endregion

        public int VersionNumber
        {
            get { return 1; }
        }

        protected FanControl ReadFanControl(System.IO.StreamReader R)
        {
            uint Id = 0;
            string Name = string.Empty;
            FanControl FC = new FanControl();

            // Unknown keywords are skipped, so extra keys in newer files do not stop the read.
            string[] KWV = NextLine(R);
            while ((KWV != null) && (KWV.Length != 0) && !CheckEnd(KWV, "FANCONTROL"))
            {
                if (KWV[0] == "NAME")
                {
                    Assign(ref Name, KWV);
                    FC.Name = Name;
                }
                else if (KWV[0] == "ID")
                {
                    Assign(ref Id, KWV);
                    FC.Id = Id;
                }
                else if (KWV[0] == "GID")
                {
                    Assign(ref Id, KWV);
                    // GID and SGID are read as uint and narrowed without a check. Values above 255
                    // and 65535 respectively are truncated.
                    FC.GlobalFanControlId = (byte)Id;
                }
                else if (KWV[0] == "SGID")
                {
                    Assign(ref Id, KWV);
                    FC.SystemGlobalFanControlId = (ushort)Id;
                }

                KWV = NextLine(R);
            }

            return FC;
        }

        protected void ReadFanControls(System.IO.StreamReader R, EBLObjectCollection<FanControl> F)
        {
            string[] KWV = NextLine(R);
            while ((KWV != null) && (KWV.Length != 0) && !CheckEnd(KWV, "FANCONTROLS"))
            {
                if (KWV[0] == "START" && KWV[1] == "FANCONTROL")
                {
                    F.Add(ReadFanControl(R));
                }

                KWV = NextLine(R);
            }
        }

        protected void WriteFanControl(FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());
            WL(Indent + "\tGID " + F.GlobalFanControlId .ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId .ToString());
            WL(Indent + "END FANCONTROL");
        }

        protected void WriteFanControl(System.IO.StreamWriter W, FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());
            WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
            WL(Indent + "END FANCONTROL");
        }

        protected void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(SW, F, Indent);
        }

        protected void WriteFanControls(System.IO.StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            WL(Indent + "START FANCONTROLS");
            foreach (FanControl item in F.Items)
            {
                WriteFanControl(W, item, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }

        protected void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard wMli in B.Items)
            {
                WriteIOMatrixBoard(wMli, Indent + "\t", SW);
            }

            WL(Indent + "END IOMATRIXBOARDS");
        }

        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, System.IO.StreamWriter W)
        {
            WL(Indent + "START IOMATRIXBOARD");
            WL(Indent + "\tNAME " + B.Name);
            WL(Indent + "\tID " + B.Id.ToString());
            WL(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
            WL(Indent + "\tTYPE " + B.BoardType.ToString());
            // Only the data for the board's own type is written. Read uses TYPE to decide which
            // Device cast is valid.
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric Generic = (IOMatrixBoardGeneric)B.Device;

                WL(Indent + "\tO " + Generic.Outputs.Count.ToString());
                WL(Indent + "\tI " + Generic.Inputs.Count.ToString());

                VersionedWriteOutputs(Generic.Outputs.Items.ToArray(), Indent + "\t");
                VersionedWriteInputs(Generic.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl FanControl = (IOMatrixBoardFanControl)B.Device;

                WriteFanControls(W, FanControl.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl ZoneControl = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\tSTART ZONES");
                // Exactly MaxZonesInZoneControl zone lines are written. Read expects the same
                // count, so changing that constant makes files written before the change
                // unreadable.
                for (int z = 0; z < _Doc.Constants.MaxZonesInZoneControl; z++)
                    WL(Indent + "\t\t" + ZoneControl.Zones[z].ToString());
                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }

        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, System.IO.StreamReader R, ILoop parent, bool fAddChildren)
        {
            IOMatrixBoard I = new IOMatrixBoard("", 0, (EBLObject)parent);
            int O=0;
            int ipt = 0;
            string Name = string.Empty;
            uint Id = 0;
            bool LED = false;

            string[] KWV = NextLine(R);

            while (KWV != null && (KWV.Length != 0 && !CheckEnd( KWV,"IOMATRIXBOARD")))
            {
                if (KWV[0] == "NAME")
                {
                    Assign(ref Name, KWV);
                    I.Name = Name;
                }
                else if (KWV[0] == "ID")
                {
                    Assign(ref Id, KWV);
                    I.Id = Id;
                }
                else if (KWV[0] == "LED")
                {
                    Assign(ref LED, KWV);
                    I.LEDTestOnLastInput = LED;
                }
                else if (KWV[0] == "TYPE")
                {
                    I.BoardType = (IOMatrixBoard.eBoardType) Enum.Parse(typeof (IOMatrixBoard.eBoardType), KWV[1]);
                }
                else if (KWV[0] == "I")
                {
                    Assign(ref ipt, KWV);
                }
                else if (KWV[0] == "O")
                {
                    Assign(ref O, KWV);
                }
                else if (KWV[0] == "START")
                {
                    if (KWV[1] == "INPUTS")
                    {
                        IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)I.Device;
                        Input[] N = new Input[ipt];
                        for (int i = 0; i < ipt; i++)
                        {
                            N[i] = new Input() {Parent = I };
                            G.Inputs.Add(N[i]);
                        }
                        VersionedReadInputs(R, N,fAddChildren);
                        // Children are added to the document only when the caller asks, so a board
                        // can be read without registering its inputs and outputs.
                        if (fAddChildren)
                        {
                            foreach (Input input in N)
                            {
                                _Doc.AddSerializing(this, input);
                            }
                        }
                    }
                    else if (KWV[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)I.Device;
                        Output[] O1 = new Output[O];
                        for (int i = 0; i < O; i++)
                        {
                            O1[i] = new RelayOutput() {Parent = I };
                        }
                        VersionedReadOutputs(R, O1);
                        if (fAddChildren)
                        {
                            foreach (Output output in O1)
                            {
                                _Doc.AddSerializing(this,output);
                            }
                        }
                    }
                    else if (KWV[1] == "FANCONTROLS")
                    {
                        IOMatrixBoardFanControl FCB = (IOMatrixBoardFanControl)I.Device;
                        ReadFanControls(R, FCB.FanControls);
                        foreach (FanControl FC in FCB.FanControls.Items)
                        {
                            // Fan controls are also listed at document level and reparented to the
                            // board, so the board owns them.
                            _Doc.FanControls.Add(FC);
                            FC.Parent = I;
                        }
                    }
                    else if (KWV[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl ZC = (IOMatrixBoardZoneControl)I.Device;

                        // Reads exactly MaxZonesInZoneControl lines. The "END ZONES" line after
                        // them is then read by the loop and ignored, because it is not a START or
                        // a known key.
                        for (int z = 0; z < _Doc.Constants.MaxZonesInZoneControl; z++)
                        {
                            KWV = NextLine(R);
                            ZC.Zones[z] = uint.Parse(KWV[0]);
                        }
                    }
                }

                KWV = NextLine(R);
            }
            return I;
        }

        protected void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, BRARINIA.ZENRELIA.Data.Units.ILoop theLoop)
        {
            IOMatrixBoard IOMatrixBoard;
            string[] KWV = NextLine();

            while ((KWV != null) && (KWV.Length != 0) && !CheckEnd(KWV, "IOMATRIXBOARDS"))
            {
                if (KWV[0] == "START" && KWV[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    // Each board is added to the document as soon as it is read, in file order.
                    _Doc.AddSerializing(this, IOMatrixBoard);
                }
                KWV = NextLine();
            }
        }
        /// <summary>
        /// Must run after the whole document is loaded, because fan controls are looked up by
        /// system global id and may appear later in the file than the loops that use them.
        /// </summary>
        public void UpdateFanControlLoopUnits()
        {
            foreach (var cu in _Doc.ControlUnits)
            {
                foreach (var loop in cu.Loops)
                {
                    // The cast assumes every entry in Loops is a Units.Loop; any other type gives
                    // null and a NullReferenceException when AllLoopUnits is read.
                    foreach (var lu in (loop as BRARINIA.ZENRELIA.Data.Units.Loop).AllLoopUnits)
                    {
                        if(lu is IFanController)
                        {
                            (lu as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId((lu as IFanController).FanControlSystemGlobalId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only inputs of type id 33 that have a trigger are linked. Other inputs keep whatever Tag
        /// they already had.
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            foreach (BRARINIA.ZENRELIA.Data.Units.Input i in _Doc.Inputs)
            {
                if (i.Type.Id == 33 && i.Trigger != null)
                {
                    // The trigger id is narrowed to UInt16 for the lookup, so only its low 16 bits
                    // are used. The Tag gets the lookup result as is, which may be null.
                    i.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((UInt16)i.Trigger.Id);
                }
            }
        }

        // 0044286: [C-BACnet Server V3.1] Ausbindung V3.2
        protected WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit su = new WebserverUnit("", 0, _CurrentControlUnit);
            UInt32 tID = 0;
            string sName = string.Empty;
            var line = NextLine();
            // Stops at end of input, at an empty line or at END WEBSERVERUNIT. Unknown keys are
            // skipped without error.
            for (/*Nothing to initialize*/; line != null && line.Length > 0 && !CheckEnd(line, "WEBSERVERUNIT") /*Nothing to increment*/; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref sName, line);
                    (su).Name = sName;
                }
                else
                if (line[0] == "ID")
                {
                    Assign(ref tID, line);
                    (su).Id = tID;
                }
                else
                if (line[0] == "HID")
                {
                    // sName is reused as a scratch buffer. NAME is already stored on the unit, so
                    // overwriting it with the HID does not change the name.
                    Assign(ref sName, line);
                    su.HardwareId = sName;
                }
            }
            if (_fEBLWin)
            {
                string sHID = su.HardwareId;
                // Units without a hardware id fall back to "000000" in the companion file name.
                // Two such units in the same control unit therefore share one file.
                if (sHID == string.Empty)
                    sHID = "000000";
                if (_Doc.FilePath.Length > 0)
                {
                    // Example: document C:\p\plant.g3, HID 1A2B3C, control unit 7 gives
                    // C:\p\plant.1A2B3CCU07.eblweb.
                    su.FileName = string.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)),
                        sHID, su.ParentControlUnit.Id);
                }
                // Called even when FilePath is empty, in which case FileName keeps its previous
                // value.
                su.ReadWebserverUnit();
            }
            return su;
        }

        protected void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");
            // The companion file is only written when the document file already exists on disk. A
            // first save of a new document writes just the section.
            if (System.IO.File.Exists(_Doc.FilePath))
            {
                string sName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string sPath = Path.GetDirectoryName(_Doc.FilePath);
                if (sName != string.Empty)
                {
                    string sHID = WU.HardwareId;
                    if (sHID == string.Empty)
                        sHID = "000000";
                    // Builds the same name as the read path, so reading finds what was written
                    // here. It uses a literal backslash instead of Path.Combine.
                    WU.FileName = string.Format("{0}\\{1}.{2}CU{3:00}.eblweb", sPath, sName, sHID, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }
        protected WebserverUnit ReadGateway5088()
        {
            // The same layout as the web server unit, under its own section tag. It is told apart
            // only by Type.
            WebserverUnit su = new WebserverUnit("", 0, _CurrentControlUnit) { Type = WebserverUnit.UnitType.Gateway5088 };
            UInt32 tID = 0;
            string sName = string.Empty;
            var line = NextLine();
            for (/*Nothing to initialize*/; line != null && line.Length > 0 && !CheckEnd(line, "GATEWAY5088") /*Nothing to increment*/; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref sName, line);
                    (su).Name = sName;
                }
                else
                if (line[0] == "ID")
                {
                    Assign(ref tID, line);
                    (su).Id = tID;
                }
                else
                if (line[0] == "HID")
                {
                    Assign(ref sName, line);
                    su.HardwareId = sName;
                }
            }
            if (_fEBLWin)
            {
                string sHID = su.HardwareId;
                if (sHID == string.Empty)
                    sHID = "000000";
                if (_Doc.FilePath.Length > 0)
                {
                    su.FileName = string.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)),
                        sHID, su.ParentControlUnit.Id);
                }
                su.ReadWebserverUnit();
            }
            return su;
        }

        protected void WriteGateway5088(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START GATEWAY5088");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END GATEWAY5088");
            if (System.IO.File.Exists(_Doc.FilePath))
            {
                string sName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string sPath = Path.GetDirectoryName(_Doc.FilePath);
                if (sName != string.Empty)
                {
                    string sHID = WU.HardwareId;
                    if (sHID == string.Empty)
                        sHID = "000000";
                    WU.FileName = string.Format("{0}\\{1}.{2}CU{3:00}.eblweb", sPath, sName, sHID, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        protected readonly string HausAlarm = "HAUSALARM";
        protected readonly string Network = "NETWORK";

        public eDocumentType DocumentType
        {
            get { return eDocumentType.SystemG3; }
        }

        /// <summary>
        /// Set by Read from its fEBLWin argument: only then are the web server companion files
        /// read and the document upgraded.
        /// </summary>
        protected bool _fEBLWin = true;

        /// <summary>
        /// A board read on its own, with no loop as its parent.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }

        #region Sections each version writes in its own way

        protected abstract void VersionedReadSystem();
        protected abstract void VersionedWriteSystemData();
        protected abstract void VersionedReadControlUnit();
        protected abstract void VersionedWriteControlUnit(ControlUnit CU, bool fForBackup);
        protected abstract void VersionedReadTimeChannels();
        protected abstract void VersionedWriteTimeChannels();
        protected abstract void VersionedReadNationalHolidays();
        protected abstract void VersionedWriteNationalHolidays();
        protected abstract void VersionedReadExternalFaults();
        protected abstract void VersionedWriteExternalFaults(string Indent);
        protected abstract void VersionedReadFanPhaseFaults();
        protected abstract void VersionedWriteFanPhaseFaults(string Indent);
        protected abstract void VersionedReadTechnicalWarnings();
        protected abstract void VersionedWriteTechnicalWarnings(string Indent);
        protected abstract void VersionedReadExternalTimeChannels();
        protected abstract void VersionedWriteExternalTimeChannels(string Indent);
        protected abstract void VersionedReadInput(Input I, bool fAddAlarmPoints);
        protected abstract void VersionedWriteInput(Input I, string Indent);
        protected abstract void VersionedReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints);
        protected abstract void VersionedWriteInputs(Input[] Inputs, string Indent);
        protected abstract void VersionedReadOutputs(StreamReader R, Output[] Outputs);
        protected abstract void VersionedWriteOutputs(Output[] Outputs, string Indent);

        /// <summary>
        /// The display unit blocks written above; a version with blocks of its own overrides these.
        /// </summary>
        protected virtual void VersionedWriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            WriteDisplayUnit(DU, Indent);
        }

        protected virtual void VersionedWriteDisplayUnit5054(DisplayUnit5054 DU, string Indent)
        {
            WriteDisplayUnit5054(DU, Indent);
        }

        protected virtual void VersionedWriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent)
        {
            WriteDisplayUnit5054_V2_11(DU, Indent);
        }

        protected virtual void VersionedWriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent)
        {
            WriteDisplayUnit5054GeneralControlPanel(DU, Indent);
        }

        #endregion
    }
}
