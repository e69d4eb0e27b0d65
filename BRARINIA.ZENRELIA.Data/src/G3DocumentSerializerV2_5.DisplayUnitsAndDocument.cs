/*
 * Turns a fire-alarm document into a line-based UTF-16 text stream and back, using START/END
 * blocks of "KEY value" lines read through the shared NextLine, CheckEnd and Assign helpers and
 * written through WL. Read and ReadFromBackup walk the top-level blocks and dispatch to section
 * readers; each reader loops until its own END marker and fills the object it was given or builds.
 * Control units are read one at a time into the shared _CurrentControlUnit, which display units
 * pick up as their owner. Cross-references between control units are resolved only after the whole
 * stream is read. Write emits the same sections in a fixed order and ends with a hash line.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Data.Units;
using System.Linq;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
    {
        /// <summary>
        /// Writes the combination's fields as one START/END block; the key names here must match
        /// what ReadInterlockingCombination looks for.
        /// </summary>
        void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATION");
            WL(Indent + "\t" + "ID " + I.Id.ToString());
            WL(Indent + "\t" + "NAME " + I.Name);
            WL(Indent + "\t" + "AREA " + I.Area.ToString());
            WL(Indent + "\t" + "POINT " + I.Point.ToString());
            WL(Indent + "\t" + "ACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
            WL(Indent + "\t" + "LATCHINGOUTPUT " + I.LatchingOutput.ToString());
            WL(Indent + "\t" + "FAULT " + I.Fault.ToString());
            WL(Indent + "\t" + "FAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
            WL(Indent + "\t" + "TEXT " + I.Text);
            WL(Indent + "END INTERLOCKINGCOMBINATION");
        }

        /// <summary>
        /// Each combination block is written at the same indent as the list markers, not one tab
        /// deeper.
        /// </summary>
        void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATIONS");
            foreach (InterlockingCombination I in L)
            {
                WriteInterlockingCombination(I, Indent);
            }
            WL(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Reads until END INTERLOCKINGCOMBINATIONS or until NextLine gives null or an empty split;
        /// any line that is not a START INTERLOCKINGCOMBINATION opener is ignored.
        /// </summary>
        void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            string[] ss = NextLine();
            while (ss != null && ss.Length > 0)
            {
                if (CheckEnd(ss, "INTERLOCKINGCOMBINATIONS"))
                    break;

                if (ss[0] == "START" && ss[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination IC = ReadInterlockingCombination();
                    // The parent link is set to the collection before the item is added to its
                    // Items list.
                    IC.Parent = I;
                    I.Items.Add(IC);
                }

                ss = NextLine();
            }
        }

        /// <summary>
        /// Only the Id of each selected control unit's contained object is stored; the reader
        /// rebuilds the links from these Ids later.
        /// </summary>
        void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit A in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + "\t" + "ID " + A.ContainedEBLObject.Id.ToString());
            }
            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Each ID line becomes a placeholder entry that wraps the owning unit and carries only the
        /// stored Id. UpdateSelectiveAlarmPresentation later swaps it for an entry that wraps the
        /// real unit with that Id.
        /// </summary>
        void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            string[] ss = NextLine();
            while (ss != null && ss.Length > 0)
            {
                if (CheckEnd(ss, "SELECTIVEALARMPRESENTATION"))
                    break;

                if (ss[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit A = new AlarmPresentationSelectedControlUnit(CU);
                    uint Id = 0;
                    Assign(ref Id, ss);
                    A.Id = Id;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(A);
                }

                ss = NextLine();
            }
        }

        /// <summary>
        /// Builds one selector from FUNCTION, CU1, CU2, Z1, Z2 and A1, A2 lines until END
        /// RS485SELECTOR; keys that are missing keep the selector's default values.
        /// </summary>
        DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector SS = new DisplayUnitSelector();

            string[] ss = NextLine();
            while (ss != null && ss.Length > 0)
            {
                if (CheckEnd(ss, "RS485SELECTOR"))
                    break;

                if (ss[0] == "FUNCTION")
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException when the text
                    // names no DisplayUnitSelectorFunction member.
                    SS.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), ss[1]);
                }
                else if (ss[0] == "CU1")
                {
                    // Passing the field by ref lets Assign write the parsed value straight into
                    // the selector.
                    Assign(ref SS.CU1, ss);
                }
                else if (ss[0] == "CU2")
                {
                    Assign(ref SS.CU2, ss);
                }
                else if (ss[0] == "Z1")
                {
                    Assign(ref SS.Z1, ss);
                }
                else if (ss[0] == "Z2")
                {
                    Assign(ref SS.Z2, ss);
                }
                else if (ss[0] == "A1")
                {
                    Assign(ref SS.A1, ss);
                }
                else if (ss[0] == "A2")
                {
                    Assign(ref SS.A2, ss);
                }

                ss = NextLine();
            }

            return SS;
        }

        /// <summary>
        /// Inside the RS485SELECTORS block, any line whose first token is START begins a new
        /// selector, whatever its second token is.
        /// </summary>
        void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            string[] ss = NextLine();
            while (ss != null && ss.Length > 0)
            {
                if (CheckEnd(ss, "RS485SELECTORS"))
                    break;

                if (ss[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }

                ss = NextLine();
            }
        }

        /// <summary>
        /// Selector fields are nested one tab deeper than their START/END RS485SELECTOR lines, and
        /// in the same order that ReadRS485Selector accepts them.
        /// </summary>
        void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector S in Selectors)
            {
                WL(Indent + "\t" + "START RS485SELECTOR");
                WL(Indent + "\t\t" + "FUNCTION " + S.SelectorFunction.ToString());
                WL(Indent + "\t\t" + "CU1 " + S.CU1.ToString());
                WL(Indent + "\t\t" + "CU2 " + S.CU2.ToString());
                WL(Indent + "\t\t" + "Z1 " + S.Z1.ToString());
                WL(Indent + "\t\t" + "Z2 " + S.Z2.ToString());
                WL(Indent + "\t\t" + "A1 " + S.A1.ToString());
                WL(Indent + "\t\t" + "A2 " + S.A2.ToString());
                WL(Indent + "\t" + "END RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }

        /// <summary>
        /// Wraps the unit's own text list in a TextDataBase bound to the document, then reuses the
        /// shared display-unit text reader together with the document-wide texts.
        /// </summary>
        void ReadRS485UnitTexts(TextRecordList L)
        {
            TextDataBase TDB = new TextDataBase(_Doc, L);
            ReadDisplayUnitTexts(TDB, _Doc.Texts);
        }


        /// <summary>
        /// Mirrors ReadRS485UnitTexts: the same wrapper and document texts go to the shared writer,
        /// so the block can be read back by that path.
        /// </summary>
        void WriteRS485Texts(TextRecordList L, string Indent)
        {
            TextDataBase TDB = new TextDataBase(_Doc, L);
            WriteDisplayUnitTexts(TDB, _Doc.Texts, Indent);
        }


        /// <summary>
        /// Starts from a blank unit owned by _CurrentControlUnit, so a control unit has to be
        /// current before any display unit in it is read.
        /// </summary>
        DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit DU = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
        
            uint Id = 0;
            int Type = 0;
            // This bool is used as a scratch value for every boolean key below, not only
            // BUZZERDISABLED; the field it is copied into decides which flag it sets.
            bool _BuzzerDisabled = false;
            string Name = string.Empty;

            string[] ss = NextLine();
            while (ss != null && ss.Length > 0)
            {
                if (CheckEnd(ss, "DISPLAYUNIT"))
                    break;

                // Each known key is parsed into a local and then copied onto the unit; unknown
                // keys are skipped.
                if (ss[0] == "NAME")
                {
                    Assign(ref Name, ss);
                    DU.Name = Name;
                }
                else if (ss[0] == "ID")
                {
                    Assign(ref Id, ss);
                    DU.Id = Id;
                }
                else if (ss[0] == "TYPE")
                {
                    Assign(ref Type, ss);
                    DU.Type = Type;
                }
                else if (ss[0] == "BUZZERDISABLED")
                {
                    Assign(ref _BuzzerDisabled, ss);
                    DU.BuzzerDisabled = _BuzzerDisabled;
                }
                else if (ss[0] == "EXTERNALPS")
                {
                    Assign(ref _BuzzerDisabled, ss);
                    DU.ExternalPowerSupply = _BuzzerDisabled;
                }
                else if (ss[0] == "IS5054")
                {
                    Assign(ref _BuzzerDisabled, ss);
                    DU.Is5054 = _BuzzerDisabled;
                }
                else if(ss[0] == "FBPPRINTER")
                {
                    Assign(ref _BuzzerDisabled, ss);
                    DU.FBPPrinter = _BuzzerDisabled; 
                }
                else if (ss[0] == "NUMBEROFFATKY")
                {
                    // Id is used again as scratch storage for the two German panel counts.
                    Assign(ref Id, ss);
                    DU.NoOfGermanFATKY = Id;
                }
                else if (ss[0] == "NUMBEROFFATS")
                {
                    Assign(ref Id, ss);
                    DU.NoOfGermanFATS = Id;
                }
                else if (ss[0] == "START")
                {
                    if (ss[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    }
                    else if (ss[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(DU.Texts);
                    }
                }

                ss = NextLine();
            }

            return DU;
        }

        /// <summary>
        /// Each DISPLAYUNIT block is read in full, linked to the collection as its parent and then
        /// added.
        /// </summary>
        void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] ss = NextLine();
            while (ss != null && ss.Length > 0)
            {
                if (CheckEnd(ss, "DISPLAYUNITS"))
                    break;

                if (ss[0] == "START" && ss[1] == "DISPLAYUNIT")
                {
                    DisplayUnit DU = ReadDisplayUnit();
                    DU.Parent = L;
                    L.Add(DU);
                }

                ss = NextLine();
            }
        }

        /// <summary>
        /// Writes the plain flags unconditionally and the type-specific keys only for the matching
        /// unit type; on reading, a key that is absent leaves the constructor's default.
        /// </summary>
        void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tIS5054 " + DU.Is5054.ToString());
            // Example: an FBP_II unit gets FBPPRINTER but no FATKY counts, while an FBP_II_FATKY
            // unit gets NUMBEROFFATKY and NUMBEROFFATS but no FBPPRINTER line.
            if (DU.Type == (int)EBLIIIConstants.DisplayUnitTypes.FBP_II)
            {
                WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter.ToString());
            }
            if (DU.Type == (int)EBLIIIConstants.DisplayUnitTypes.FBP_II_FATKY)
            {
                WL(Indent + "\tNUMBEROFFATKY " + DU.NoOfGermanFATKY.ToString());
                WL(Indent + "\tNUMBEROFFATS " + DU.NoOfGermanFATS.ToString());
            }

            // The selector and text blocks go last and one tab deeper, inside the unit's START/END
            // pair.
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");

            WL(Indent + "END DISPLAYUNIT");
        }

        /// <summary>
        /// Each unit is indented one tab deeper than the DISPLAYUNITS markers.
        /// </summary>
        void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit DU in L)
            {
                WriteDisplayUnit(DU, Indent + "\t");
            }
            WL(Indent + "END DISPLAYUNITS");
        }

        /// <summary>
        /// The three header lines (version, document type, site identifier) come first and in this
        /// order; Read skips the first line, parses the second and treats the third as a Guid.
        /// </summary>
        void WriteVersion()
        {
            WL(DocumentVersionString);
        }

        void WriteDocumentType()
        {
            WL(_Doc.DocumentType);
        }

        void WriteSiteIdentifier()
        {
            WL(_Doc.SiteIdentifier);
        }

        /// <summary>
        /// Consumes lines until CheckEnd matches the given section name, which drops the whole
        /// block without interpreting it.
        /// </summary>
        void SkipToEND(string S)
        {
            string[] ss = NextLine();
            while (!CheckEnd(ss, S))
            {
                ss = NextLine();
            }
        }


        /// <summary>
        /// Resets the read capture buffer, binds the document and its fire alarm system, and reads
        /// the stream as UTF-16. It then post-processes cross-references and clears the modified
        /// flag.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            Globals.AllRead = new StringBuilder();

            _fEBLWin = fEBLWin;

            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            _SR = new System.IO.StreamReader(S, Encoding.Unicode);

            // Disposing the reader at the end of the using block also closes the stream that the
            // caller passed in.
            using (_SR)
            {
                string[] ss = null;

                // Skip version
                RL();

                // Read doc type
                ReadDocumentType();

                // Read site identifier
                string S1 = RL();
                // An older file may have no site identifier; then the third line is already the
                // first section header and is split into at most two parts so the loop below can
                // dispatch on it.
                if (S1.StartsWith("START"))
                {
                    ss = S1.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    // The Guid constructor throws FormatException when this line is neither a
                    // START header nor a valid Guid.
                    _Doc.SiteIdentifier = new Guid(S1);
                    ss = NextLine();
                }

                // The loop stops at end of input or at the first line that does not split into at
                // least two parts.
                while (ss != null && ss.Length > 1)
                {
                    if (ss[0] == "START")
                    {
                        if (ss[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                        }
                        else if (ss[1] == "CUID")
                        {
                            ReadCUId();
                        }
                        else if (ss[1] == "CONVENTION")
                        {
                            ReadConvention();
                        }
                        else if (ss[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                        }
                        else if (ss[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (ss[1] == "SYSTEM")
                        {
                            ReadSystem();
                        }
                        else if (ss[1] == "EBLG3CONTROLUNIT")
                        {
                            // A fresh unit becomes current before its block is read so that nested
                            // readers, such as ReadDisplayUnit, attach their objects to it.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            // Once the unit is added, each interlocking combination is linked to
                            // the input and output whose interlocking index equals the
                            // combination's Id.
                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (ss[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit_V25();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (ss[1] == "TEXTS")
                        {
                            // Document texts are cleared first, so loaded records replace whatever
                            // the document held rather than being appended.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (ss[1] == "TIMECHANNELS")
                        {
                            ReadTimeChannels();
                        }
                        else if (ss[1] == "NATIONALHOLIDAYS")
                        {
                            ReadNationalHolidays();
                        }
                        else if (ss[1] == "EXTERNALFAULTS")
                        {
                            ReadExternalFaults();
                        }
                        else if (ss[1] == "TECHNICALWARNINGS")
                        {
                            ReadTechnicalWarnings();
                        }
                        else if (ss[1] == "EXTERNALTIMECHANNELS")
                        {
                            ReadExternalTimeChannels();
                        }

                    }

                    ss = NextLine();
                }
            }

            // These updates run after every control unit is loaded, so a reference to a unit that
            // appears later in the stream can still be resolved.
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlForMIO3361FC();
            UpdateFanControlForInputs();

            if (fEBLWin)
            {
                // The upgrade step runs only when the caller leaves fEBLWin true; 250 is passed as
                // the source version.
                DocumentUpgradeHelper.Upgrade(_Doc, 250);
            }

            // Loading itself counts as no user change, so the modified flag is cleared last, after
            // the upgrade.
            _Doc.Modified = false;
        }

        /// <summary>
        /// Returns early unless both capture buffers exist. Otherwise it writes the read capture
        /// and the write capture to two temp files and launches an external compare program on
        /// them.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null || Globals.AllWrite == null)
                return;
            string S1 = Globals.AllRead.ToString();
            string S2 = Globals.AllWrite.ToString();

            string F1 = System.IO.Path.GetTempFileName();
            string F2 = System.IO.Path.GetTempFileName();

            System.IO.FileStream FS1 = System.IO.File.OpenWrite(F1);
            System.IO.FileStream FS2 = System.IO.File.OpenWrite(F2);
            StreamWriter SW1 = new StreamWriter(FS1);
            SW1.Write(S1);
            SW1.Close();
            StreamWriter SW2 = new StreamWriter(FS2);
            SW2.Write(S2);
            SW2.Close();

            Tools.LaunchProcess("C:\\Program Files\\WinMerge2011\\WinMergeU.exe", "\"" + F1 + "\" \"" + F2 + "\"");
        }


        /// <summary>
        /// Only the first token of the line is parsed; Enum.Parse throws on a name that
        /// eDocumentType lacks.
        /// </summary>
        void ReadDocumentType()
        {
            string[] ss = NextLine();
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), ss[0]);
        }

        /// <summary>
        /// Follows the same layout as Read, but when fFirstControlUnit is false only the
        /// control-unit blocks are loaded and every document-wide block is skipped to its END line.
        /// Unlike Read, it leaves the capture buffer and _fEBLWin alone, runs no post-processing
        /// and does no upgrade.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            _SR = new System.IO.StreamReader(S, Encoding.Unicode);

            using (_SR)
            {
                string[] ss = null;

                // Skip version
                RL();

                // Read doc type
                ReadDocumentType();

                // Read site identifier
                string S1 = RL();
                if (S1.StartsWith("START"))
                {
                    ss = S1.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    _Doc.SiteIdentifier = new Guid(S1);
                    ss = NextLine();
                }

                while (ss != null && ss.Length > 1)
                {
                    if (ss[0] == "START")
                    {
                        if (ss[1] == "DOCUMENTHISTORY")
                        {
                            // Document-wide sections are taken only from the backup of the first
                            // control unit; later backups skip them so settings already loaded are
                            // not overwritten.
                            if (fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        }
                        else if (ss[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        }
                        else if (ss[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        }
                        else if (ss[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        }
                        else if (ss[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        }
                        else if (ss[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        }
                        else if (ss[1] == "EBLG3CONTROLUNIT")
                        {
                            // Control units are read from every backup, whatever fFirstControlUnit
                            // is, so the units of several backups build up in one document.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (ss[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit_V25();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (ss[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                        }
                        else if (ss[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        }
                        else if (ss[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        }
                        else if (ss[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        }
                        else if (ss[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                                ReadTechnicalWarnings();
                            else
                                SkipToEND("TECHNICALWARNINGS");
                        }
                        else if (ss[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                        }
                    }

                    ss = NextLine();
                }
            }

            _Doc.Modified = false;
        }

        /// <summary>
        /// Rebuilds each unit's selective-alarm list from the stored Ids. An Id that matches a
        /// control unit becomes an entry wrapping that unit, and any Id with no match is dropped.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                // New entries go into a separate collection and are swapped in afterwards, because
                // the list being enumerated cannot be changed inside the loop.
                SelectiveAlarmPresentationControlUnitCollection collCUs = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit CUItem in CU.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit CUFound = _Doc.FindControlUnit(CUItem.Id);
                    if (!CUFound.IsNull())
                    {
                        AlarmPresentationSelectedControlUnit Item = new AlarmPresentationSelectedControlUnit(CUFound);
                        Item.Parent = CU.SelectiveAlarmPresentationControlUnits;
                        collCUs.Add(Item);
                    }
                }
                // Clearing and refilling keeps the same collection instance, and each new entry
                // already has it as its parent.
                CU.SelectiveAlarmPresentationControlUnits.Clear();
                CU.SelectiveAlarmPresentationControlUnits.AddRange(collCUs.ToArray());
            }
        }


        /// <summary>
        /// Reads the line after START CUID as a string of flags for control-unit Ids 0 to 29; the
        /// leading tab written by WriteCUIds is removed by Trim.
        /// </summary>
        void ReadCUId()
        {
            DocumentG3 DocG3 = (DocumentG3)_Doc;

            string S1 = RL().Trim();

            // Example: "1010" followed by 26 zeros marks Ids 0 and 2. Any character other than '0'
            // counts as set, and a line shorter than 30 characters throws
            // IndexOutOfRangeException.
            for (int i = 0; i < 30; i++)
            {
                if (S1[i] == '0')
                    DocG3.CUId[i] = false;
                else
                    DocG3.CUId[i] = true;
            }

            // This consumes the END CUID line so the main loop does not see it.
            S1 = RL();
        }

        /// <summary>
        /// Returns 32 uppercase hex characters, two per byte of the 16-byte digest. Encoding.ASCII
        /// turns each non-ASCII character into '?' before hashing, so strings that differ only in
        /// such characters give the same hash.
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

        /// <summary>
        /// Writes the whole document: header, document-wide sections, shared texts and then every
        /// control unit in collection order, and finishes with a hash line.
        /// </summary>
        public void Write(IDocument doc, Stream S)
        {
            _Doc = doc;

            // The capture buffer is reset before any output so that the final hash covers only
            // what this call produces.
            Globals.AllWrite = new StringBuilder();

            _SW = new System.IO.StreamWriter(S, Encoding.Unicode);
            using (_SW)
            {

                WriteVersion();

                WriteDocumentType();

                WriteSiteIdentifier();

                WriteCUIds();

                WriteDocumentHistory();

                WriteConvention();

                WriteAlgorithms();

                WriteOutputSignalPeriods();

                WriteTimeChannels();

                WriteExternalTimeChannels(string.Empty);

                WriteExternalFaults(string.Empty);

                WriteTechnicalWarnings(string.Empty);

                WriteNationalHolidays();

                WriteSystem();

                WriteTexts(_Doc.Texts, string.Empty);

                foreach (ControlUnit CU in _Doc.ControlUnits)
                {
                    _CurrentControlUnit = CU;
                    // Units with the MB5012 type are written in the V25 block form, which Read
                    // turns back into the same unit type.
                    if (CU is G3ControlUnitWithMB5012)
                    {
                        WriteControlUnit_V25(CU, false);
                    }
                    else
                    {
                        WriteControlUnit(CU, false);
                    }
                }
                // The hash is written straight to the writer rather than through WL, so the hash
                // line is not part of the text it covers.
                _SW.WriteLine(CalculateMD5Hash(Globals.AllWrite.ToString()));
            }
        }


        /// <summary>
        /// Writes one control unit with the document-wide settings. It has no document history, no
        /// shared texts block and no hash line, and it does not reset the capture buffer.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            _CurrentControlUnit = C;
            _Doc = doc;

            _SW = new System.IO.StreamWriter(S, Encoding.Unicode);
            using (_SW)
            {
                WriteVersion();

                WriteDocumentType();

                WriteSiteIdentifier();

                // The CUID line still lists every unit in the document, not only the unit being
                // written.
                WriteCUIds();

                WriteConvention();

                WriteAlgorithms();

                WriteOutputSignalPeriods();

                WriteTimeChannels();

                WriteExternalTimeChannels(string.Empty);

                WriteExternalFaults(string.Empty);

                WriteTechnicalWarnings(string.Empty);

                WriteNationalHolidays();

                WriteSystem();

                if (C is G3ControlUnitWithMB5012)
                {
                    WriteControlUnit_V25(C, true);
                }
                else
                {
                    WriteControlUnit(C, true);
                }
            }
        }

        /// <summary>
        /// A linear scan over the document's control units; WriteCUIds runs it once for each of the
        /// 30 Ids.
        /// </summary>
        bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                if (CU.Id == Id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a tab and then exactly 30 '0'/'1' characters, one per Id from 0 to 29, on a
        /// single line. Ids of 30 or more are not recorded.
        /// </summary>
        void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            for (uint i = 0; i < 30; i++)
            {
                if (ControlUnitIdExist(i))
                    W("1");
                else
                    W("0");
            }
            WL();
            WL("END CUID");
        }

        public int VersionNumber
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Reads one fan control from the given reader until END FANCONTROL; Id is reused as the
        /// parse buffer for the ID, GID and SGID keys.
        /// </summary>
        FanControl ReadFanControl(StreamReader R)
        {
            uint Id = 0;
            string Name = string.Empty;
            FanControl F = new FanControl();

            string[] ss = NextLine(R);
            while (ss != null && ss.Length > 0)
            {
                if (CheckEnd(ss, "FANCONTROL"))
                    break;

                if (ss[0] == "NAME")
                {
                    Assign(ref Name, ss);
                    F.Name = Name;
                }
                else if (ss[0] == "ID")
                {
                    Assign(ref Id, ss);
                    F.Id = Id;
                }
                else if (ss[0] == "GID")
                {
                    Assign(ref Id, ss);
                    // The stored value is cut down to a byte; in an unchecked context a value of
                    // 300 becomes 44.
                    F.GlobalFanControlId = (byte)Id;
                }
                else if (ss[0] == "SGID")
                {
                    Assign(ref Id, ss);
                    // This one is cut down to 16 bits, so 70000 becomes 4464 in an unchecked
                    // context.
                    F.SystemGlobalFanControlId = (ushort)Id;
                }

                ss = NextLine(R);
            }

            return F;
        }

        /// <summary>
        /// Reads from the serializer's current reader; the overload below accepts any reader, and
        /// ReadFanControl follows the same pattern.
        /// </summary>
        void ReadFanControls(EBLObjectCollection<FanControl> F)
        {
            ReadFanControls(SR, F);
        }

        void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            string[] ss = NextLine(R);
            while (ss != null && ss.Length > 0)
            {
                if (CheckEnd(ss, "FANCONTROLS"))
                    break;

                // Fan controls are added to the collection as they are read; any line that is not
                // a START FANCONTROL opener is ignored.
                if (ss[0] == "START" && ss[1] == "FANCONTROL")
                {
                    F.Add(ReadFanControl(R));
                }

                ss = NextLine(R);
            }
        }

        /// <summary>
        /// The key order matches the keys ReadFanControl accepts, though that reader does not
        /// depend on the order.
        /// </summary>
        void WriteFanControl(FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\t" + "NAME " + F.Name);
            WL(Indent + "\t" + "ID " + F.Id.ToString());
            WL(Indent + "\t" + "GID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\t" + "SGID " + F.SystemGlobalFanControlId.ToString());
            WL(Indent + "END FANCONTROL");
        }

    }
}
