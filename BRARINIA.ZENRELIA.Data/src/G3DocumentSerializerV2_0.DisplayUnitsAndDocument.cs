/*
 * Reads and writes part of a line-based, UTF-16 text format for a fire alarm document. Each
 * section sits between a START NAME line and an END NAME line, with KEY value lines between them.
 * Readers pull lines with NextLine and branch on the first token until they reach their END line,
 * an empty token array or end of input. Writers emit the same keys with tab indentation. Read and
 * ReadFromBackup run the top-level loop and create one control unit per EBLG3CONTROLUNIT section,
 * storing it in _CurrentControlUnit, which the nested readers use as owner. References such as
 * interlocking inputs and selected alarm-presentation units are read as ids and resolved only
 * after the data they point to has been loaded.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        /// <summary>
        /// Builds one interlocking combination from the lines after its START line and consumes its
        /// END line. Keys may come in any order. Keys it does not recognise are skipped, and
        /// missing keys leave the values set by the constructor.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            // Input and output links are cleared here and set later, in Read or ReadFromBackup, by
            // looking up the combination's Id once the whole control unit has been read.
            var CR = new InterlockingCombination(_CurrentControlUnit)
            {
                SelectedInput = null,
                SelectedOutput = null
            };
            // These locals are reused across keys: Assign writes the parsed value into them by
            // ref, and the value is then copied into the matching property.
            uint N = 0;
            int I = 0;
            bool LatchingOutput = false;
            string S = string.Empty;
            string[] W = NextLine();
            while (W != null)
            {
                // The loop ends on an empty token array, the END line for this block, or a null
                // from NextLine at end of input.
                if (W.Length == 0)
                    break;
                if (CheckEnd(W, "INTERLOCKINGCOMBINATION"))
                    break;
                if (W[0] == "ID")
                {
                    Assign(ref N, W);
                    CR.Id = N;
                }
                else if (W[0] == "NAME")
                {
                    Assign(ref S, W);
                    CR.Name = S;
                }
                else if (W[0] == "AREA")
                {
                    Assign(ref I, W);
                    CR.Area = I;
                }
                else if (W[0] == "POINT")
                {
                    Assign(ref I, W);
                    CR.Point = I;
                }
                else if (W[0] == "ACTIVATEBUZZER")
                {
                    // One bool local carries ACTIVATEBUZZER, LATCHINGOUTPUT and FAULT in turn, so
                    // each flag is copied out right after it is assigned.
                    Assign(ref LatchingOutput, W);
                    CR.ActivateBuzzer = LatchingOutput;
                }
                else if (W[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref LatchingOutput, W);
                    CR.LatchingOutput = LatchingOutput;
                }
                else if (W[0] == "FAULT")
                {
                    Assign(ref LatchingOutput, W);
                    CR.Fault = LatchingOutput;
                }
                else if (W[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref I, W);
                    CR.FaultDetectionTime = I;
                }
                else if (W[0] == "TEXT")
                {
                    Assign(ref S, W);
                    CR.Text = S;
                }
                W = NextLine();
            }
            return CR;
        }

        /// <summary>
        /// Emits the fields in a fixed order, one KEY value line each, one tab deeper than the
        /// START and END lines. ReadInterlockingCombination accepts these keys in any order.
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATION");
            _SW.WriteLine(Indent + "\tID " + I.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + I.Name);
            _SW.WriteLine(Indent + "\tAREA " + I.Area.ToString());
            _SW.WriteLine(Indent + "\tPOINT " + I.Point.ToString());
            _SW.WriteLine(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
            _SW.WriteLine(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
            _SW.WriteLine(Indent + "\tFAULT " + I.Fault.ToString());
            _SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + I.Text);
            _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATION");
        }

        /// <summary>
        /// Each combination is written with the same Indent as this collection's START and END
        /// lines, so its own fields end up one tab deeper than the collection header.
        /// </summary>
        private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");
            foreach (InterlockingCombination I in L)
            {
                WriteInterlockingCombination(I, Indent);
            }
            _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            string[] W = NextLine();
            while (W != null)
            {
                if (W.Length == 0)
                    break;
                if (CheckEnd(W, "INTERLOCKINGCOMBINATIONS"))
                    break;
                // Only a START INTERLOCKINGCOMBINATION line opens an item. The item reader
                // consumes everything up to its END line, so this loop resumes after it.
                if (W[0] == "START" && W[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination CR = ReadInterlockingCombination();
                    // Parent is set to the collection before the item is added, so each read
                    // combination points back to the collection that holds it.
                    CR.Parent = I;
                    I.Items.Add(CR);
                }
                W = NextLine();
            }
        }

        /// <summary>
        /// Writes only the Id of each referenced control unit, one ID line each. The reader
        /// rebuilds the references from these ids.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            _SW.WriteLine(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit SelectedCU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                _SW.WriteLine(Indent + "\tID " + SelectedCU.ContainedEBLObject.Id.ToString());
            }
            _SW.WriteLine(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            string[] W = NextLine();
            while (W != null)
            {
                if (W.Length == 0)
                    break;
                if (CheckEnd(W, "SELECTIVEALARMPRESENTATION"))
                    break;
                if (W[0] == "ID")
                {
                    // Creates a placeholder that wraps the owning unit CU and carries the
                    // referenced id in Id. UpdateSelectiveAlarmPresentation later replaces it with
                    // an entry built from the control unit that has that id.
                    AlarmPresentationSelectedControlUnit SelectedCU = new AlarmPresentationSelectedControlUnit(CU);
                    uint Id = 0;
                    Assign(ref Id, W);
                    SelectedCU.Id = Id;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(SelectedCU);
                }
                W = NextLine();
            }
        }

        /// <summary>
        /// Reads one selector block, whose START line has already been consumed by the caller, up
        /// to its END RS485SELECTOR line.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector RS485Selector = new DisplayUnitSelector();
            string[] W = NextLine();
            while (W != null)
            {
                if (W.Length == 0)
                    break;
                if (CheckEnd(W, "RS485SELECTOR"))
                    break;
                if (W[0] == "FUNCTION")
                {
                    // Enum.Parse is case-sensitive and accepts a member name or a numeric string.
                    // Any other text throws ArgumentException. The writer uses ToString, so
                    // written values parse back.
                    RS485Selector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), W[1]);
                }
                else if (W[0] == "CU1")
                {
                    // The selector values are passed by ref, so they are fields that Assign writes
                    // directly.
                    Assign(ref RS485Selector.CU1, W);
                }
                else if (W[0] == "CU2")
                {
                    Assign(ref RS485Selector.CU2, W);
                }
                else if (W[0] == "Z1")
                {
                    Assign(ref RS485Selector.Z1, W);
                }
                else if (W[0] == "Z2")
                {
                    Assign(ref RS485Selector.Z2, W);
                }
                else if (W[0] == "A1")
                {
                    Assign(ref RS485Selector.A1, W);
                }
                else if (W[0] == "A2")
                {
                    Assign(ref RS485Selector.A2, W);
                }
                W = NextLine();
            }
            return RS485Selector;
        }

        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            string[] W = NextLine();
            while (W != null)
            {
                if (W.Length == 0)
                    break;
                if (CheckEnd(W, "RS485SELECTORS"))
                    break;
                // Any line whose first token is START opens a selector, whatever name follows it.
                if (W[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }
                W = NextLine();
            }
        }

        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            _SW.WriteLine(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector RS485Selector in Selectors)
            {
                _SW.WriteLine(Indent + "\tSTART RS485SELECTOR");
                _SW.WriteLine(Indent + "\t\tFUNCTION " + RS485Selector.SelectorFunction.ToString());
                _SW.WriteLine(Indent + "\t\tCU1 " + RS485Selector.CU1.ToString());
                _SW.WriteLine(Indent + "\t\tCU2 " + RS485Selector.CU2.ToString());
                _SW.WriteLine(Indent + "\t\tZ1 " + RS485Selector.Z1.ToString());
                _SW.WriteLine(Indent + "\t\tZ2 " + RS485Selector.Z2.ToString());
                _SW.WriteLine(Indent + "\t\tA1 " + RS485Selector.A1.ToString());
                _SW.WriteLine(Indent + "\t\tA2 " + RS485Selector.A2.ToString());
                _SW.WriteLine(Indent + "\tEND RS485SELECTOR");
            }
            _SW.WriteLine(Indent + "END RS485SELECTORS");
        }

        private void ReadRS485UnitTexts(TextRecordList L)
        {
            // Wraps the display unit's own text list in a TextDataBase over the document, so the
            // shared ReadTexts can fill that list instead of the document's texts.
            var TR = new TextDataBase(_Doc, L);
            ReadTexts(TR);
        }

        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            var TR = new TextDataBase(_Doc, L);
            WriteTexts(TR, Indent);
        }

        private DisplayUnit ReadDisplayUnit()
        {
            // The constructor arguments are placeholders that the keys below overwrite. The owner
            // is _CurrentControlUnit, so that field must already hold the unit being read.
            DisplayUnit TerminalUnit = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
            uint ID = 0;
            int I = 0;
            bool B = false;
            string S = string.Empty;
            string[] W = NextLine();
            while (W != null)
            {
                if (W.Length == 0)
                    break;
                if (CheckEnd(W, "DISPLAYUNIT"))
                    break;
                if (W[0] == "NAME")
                {
                    Assign(ref S, W);
                    TerminalUnit.Name = S;
                }
                else if (W[0] == "ID")
                {
                    Assign(ref ID, W);
                    TerminalUnit.Id = ID;
                }
                else if (W[0] == "TYPE")
                {
                    Assign(ref I, W);
                    TerminalUnit.Type = I;
                }
                else if (W[0] == "BUZZERDISABLED")
                {
                    Assign(ref B, W);
                    TerminalUnit.BuzzerDisabled = B;
                }
                else if (W[0] == "START")
                {
                    // Nested selector and text blocks are read to their own END lines by the
                    // helper calls, so the outer loop continues after them. START lines with any
                    // other name are ignored.
                    if (W[1] == "RS485SELECTORS")
                    {
                        // Selectors are stored in SelectiveAlarmPresentationIntervals, which
                        // WriteDisplayUnit writes back out under RS485SELECTORS.
                        ReadRS485UnitSelectors(TerminalUnit.SelectiveAlarmPresentationIntervals);
                    }
                    else if (W[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(TerminalUnit.Texts);
                    }
                }
                W = NextLine();
            }

            return TerminalUnit;
        }

        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] W = NextLine();
            while (W != null)
            {
                if (W.Length == 0)
                    break;
                if (CheckEnd(W, "DISPLAYUNITS"))
                    break;
                // Each display unit gets the collection as Parent before it is added, as is done
                // for interlocking combinations.
                if (W[0] == "START" && W[1] == "DISPLAYUNIT")
                {
                    DisplayUnit TerminalUnit = ReadDisplayUnit();
                    TerminalUnit.Parent = L;
                    L.Add(TerminalUnit);
                }
                W = NextLine();
            }
        }

        /// <summary>
        /// Layout: the scalar keys first, then the RS485SELECTORS block and the TEXTS block, both
        /// nested one tab deeper. ReadDisplayUnit accepts these parts in any order.
        /// </summary>
        private void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            _SW.WriteLine(Indent + "START DISPLAYUNIT");
            _SW.WriteLine(Indent + "\tNAME " + DU.Name);
            _SW.WriteLine(Indent + "\tID " + DU.Id.ToString());
            _SW.WriteLine(Indent + "\tTYPE " + DU.Type.ToString());
            _SW.WriteLine(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            _SW.WriteLine(Indent + "END DISPLAYUNIT");
        }

        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            _SW.WriteLine(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit TU in L)
            {
                // Units are written one tab deeper than the DISPLAYUNITS header, and their inner
                // blocks one more tab deeper.
                WriteDisplayUnit(TU, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DISPLAYUNITS");
        }

        private void WriteVersion()
        {
            // Read and ReadFromBackup discard this first line without checking it.
            _SW.WriteLine(DocumentVersionString);
        }

        private void WriteDocumentType()
        {
            // Writes the enum member name, which ReadDocumentType turns back into a value with
            // Enum.Parse on the first token.
            _SW.WriteLine(_Doc.DocumentType);
        }

        private void WriteSiteIdentifier()
        {
            // The Guid is written in its default hyphenated format, which the Guid(string)
            // constructor in the readers parses.
            _SW.WriteLine(_Doc.SiteIdentifier);
        }

        /// <summary>
        /// Reads and discards lines up to and including the END line for section S, so the caller's
        /// next NextLine returns the line after that section.
        /// </summary>
        private void SkipToEND(string S)
        {
            string[] W = NextLine();
            while (!CheckEnd(W, S))
            {
                W = NextLine();
            }
        }

        /// <summary>
        /// Loads a full document written by Write(IDocument, Stream). It reads the header lines,
        /// then dispatches each top-level START section to its reader. After the stream is closed
        /// it resolves the cross-unit references.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            // Encoding.Unicode is UTF-16 little-endian, matching the writers. Disposing the
            // StreamReader at the end of the using block also closes S.
            using (_SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] W = null;
                SR.ReadLine();//version
                ReadDocumentType();
                // The site identifier line is optional. If the line already starts with START, it
                // is the first section header and is split directly into keyword and name.
                string G = SR.ReadLine();
                if (G.StartsWith("START"))
                    W = G.Split(new char[] { ' ', '\t' }, 2);
                else
                {
                    doc.SiteIdentifier = new Guid(G);
                    W = NextLine();
                }
                // The top-level loop stops at end of input or at a line with fewer than two
                // tokens. Each known section reader consumes its lines through its own END.
                while (W != null && W.Length > 1)
                {
                    // An unknown section name consumes nothing, so its inner lines are then read
                    // here and ignored unless one of them starts a known section.
                    if (W[0] == "START")
                    {
                        if (W[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                        }
                        else if (W[1] == "CUID")
                        {
                            ReadCUId();
                        }
                        else if (W[1] == "CONVENTION")
                        {
                            ReadConvention();
                        }
                        else if (W[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                        }
                        else if (W[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (W[1] == "SYSTEM")
                        {
                            ReadSystem();
                        }
                        else if (W[1] == "EBLG3CONTROLUNIT")
                        {
                            // _CurrentControlUnit is set before ReadControlUnit because nested
                            // readers such as ReadDisplayUnit and ReadInterlockingCombination
                            // create their objects with it as owner.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            // Interlocking links are resolved only after the whole unit has been
                            // read and added. Combination Id is cast to int and used as the
                            // interlocking index for both the input and the output lookup.
                            foreach (InterlockingCombination CR in _CurrentControlUnit.InterlockingCombinations)
                            {
                                CR.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)CR.Id);
                                CR.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)CR.Id);
                            }
                        }
                        else if (W[1] == "TEXTS")
                        {
                            // Existing document texts are cleared first, so the file's texts
                            // replace them rather than add to them.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (W[1] == "TIMECHANNELS")
                        {
                            ReadTimeChannels();
                        }
                        else if (W[1] == "NATIONALHOLIDAYS")
                        {
                            ReadNationalHolidays();
                        }
                        else if (W[1] == "EXTERNALFAULTS")
                        {
                            ReadExternalFaults();
                        }
                        else if (W[1] == "TECHNICALWARNINGS")
                        {
                            ReadTechnicalWarnings();
                        }
                        else if (W[1] == "EXTERNALTIMECHANNELS")
                        {
                            ReadExternalTimeChannels();
                        }
                    }
                    W = NextLine();
                }

            }

            // The selective alarm-presentation ids can point at any control unit, so they are
            // resolved only here, after every unit in the file has been loaded.
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlForMIO3361FC();
            if (fEBLWin)
                DocumentUpgradeHelper.Upgrade(_Doc, 200);
            _Doc.Modified = true;
        }

        private void ReadDocumentType()
        {
            string[] W = NextLine();
            // The document type is the first token of the second line. A name that is not an
            // eDocumentType member throws ArgumentException.
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), W[0]);
        }

        #region ReadFromBackup

        /// <summary>
        /// Reads a single-unit stream in the layout written by Write(IDocument, Stream,
        /// ControlUnit). That layout has no document-type line, so none is read here. When
        /// fFirstControlUnit is false, only the EBLG3CONTROLUNIT section is loaded and all shared
        /// sections are skipped with SkipToEND.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (_SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] W = null;
                SR.ReadLine();//version
                string G = SR.ReadLine();
                if (G.StartsWith("START"))
                    W = G.Split(new char[] { ' ', '\t' }, 2);
                else
                {
                    doc.SiteIdentifier = new Guid(G);
                    W = NextLine();
                }
                while (W != null && W.Length > 1)
                {
                    if (W[0] == "START")
                    {
                        if (W[1] == "DOCUMENTHISTORY")
                        {
                            // The document-wide sections below follow one pattern: they are read
                            // when fFirstControlUnit is true and skipped otherwise, so they are
                            // loaded once while several units are restored.
                            if (fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        }
                        else if (W[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        }
                        else if (W[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        }
                        else if (W[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        }
                        else if (W[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        }
                        else if (W[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        }
                        else if (W[1] == "EBLG3CONTROLUNIT")
                        {
                            // The control unit is always read, whatever the value of
                            // fFirstControlUnit, and its interlocking links are resolved as in
                            // Read.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination CR in _CurrentControlUnit.InterlockingCombinations)
                            {
                                CR.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)CR.Id);
                                CR.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)CR.Id);
                            }
                        }
                        else if (W[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                        }
                        else if (W[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        }
                        else if (W[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        }
                        else if (W[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        }
                        else if (W[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                                ReadTechnicalWarnings();
                            else
                                SkipToEND("TECHNICALWARNINGS");
                        }
                        else if (W[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                        }
                    }
                    W = NextLine();
                }
            }

            // Unlike Read, this path does not resolve selective alarm presentation or run the
            // upgrade, and it leaves the document marked unmodified.
            _Doc.Modified = false;
        }

        #endregion

        #region UpdateSelectiveAlarmPresentation

        /// <summary>
        /// Replaces each control unit's placeholder alarm-presentation entries with entries that
        /// wrap the control unit found by each stored Id. Example: a unit with entries for ids 3
        /// and 7, where only unit 3 exists, ends with one entry wrapping unit 3.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                // The new entries are collected in a separate list because the inner loop is still
                // enumerating the collection being replaced.
                var TempList = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit SelectedCU in CU.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit C = _Doc.FindControlUnit(SelectedCU.Id);
                    // Entries whose Id matches no control unit are dropped.
                    if (C != null)
                    {
                        var CC = new AlarmPresentationSelectedControlUnit(C);
                        CC.Parent = CU.SelectiveAlarmPresentationControlUnits;
                        TempList.Add(CC);
                    }
                }
                CU.SelectiveAlarmPresentationControlUnits.Clear();
                CU.SelectiveAlarmPresentationControlUnits.AddRange(TempList.ToArray());
            }
        }

        #endregion

        /// <summary>
        /// Reads the CUID bit line directly from the reader. After trimming, the line must hold at
        /// least 30 characters. A shorter line throws IndexOutOfRangeException.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 doc = (DocumentG3)_Doc;
            String s = _SR.ReadLine().Trim();
            // Position i maps to CUId[i]. Only '0' clears a flag; any other character sets it. For
            // example, "1010…" sets CUId[0] and CUId[2] and clears CUId[1] and CUId[3].
            for (int i = 0; i < 30; i++)
            {
                if (s[i] == '0')
                {
                    doc.CUId[i] = false;
                }
                else
                {
                    doc.CUId[i] = true;
                }
            }
            // Reads past the END CUID line that WriteCUIds writes after the bits.
            s = _SR.ReadLine();
        }

        /// <summary>
        /// Writes a full document in the order that Read expects its header: version, document
        /// type, site identifier. The sections follow, then each control unit, then the document
        /// texts last.
        /// </summary>
        public void Write(IDocument doc, Stream S)
        {
            _Doc = doc;
            using (_SW = new StreamWriter(S, Encoding.Unicode))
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
                // _CurrentControlUnit is updated before each unit is written, so writers called
                // inside WriteControlUnit see the unit being written.
                foreach (ControlUnit CU in _Doc.ControlUnits)
                {
                    _CurrentControlUnit = CU;
                    WriteControlUnit(CU, false);
                }
                WriteTexts(_Doc.Texts, string.Empty);
            }
        }

        /// <summary>
        /// Writes a stream for one control unit. It has no document-type line, no document history
        /// and no top-level texts, which is the layout ReadFromBackup reads.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {     
            _CurrentControlUnit = C;
            _Doc = doc;         
            using (_SW = new StreamWriter(S, Encoding.Unicode))
            {
                WriteVersion();
                WriteSiteIdentifier();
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
                WriteControlUnit(C, true);
            }
        }

        /// <summary>
        /// Linear search over all control units, called once for each of the 30 CUID positions in
        /// WriteCUIds.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit C in _Doc.ControlUnits)
            {
                if (C.Id == Id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes one tab followed by 30 characters, one for each id from 0 to 29. For example,
        /// units with ids 0 and 2 give "1010" followed by 26 zeros. Ids of 30 or more do not
        /// appear.
        /// </summary>
        private void WriteCUIds()
        {
            _SW.WriteLine("START CUID");
            _SW.Write("\t");
            for (uint i = 0; i < 30; i++)
            {
                if (ControlUnitIdExist(i))
                {
                    _SW.Write("1");
                }
                else
                {
                    _SW.Write("0");
                }
            }
            _SW.WriteLine("");
            _SW.WriteLine("END CUID");
        }

        public int VersionNumber
        {
            get
            {
                return 1;
            }
        }

        #region systemsettings

        /// <summary>
        /// Reads one fan control from reader R up to its END FANCONTROL line. The ID local is
        /// reused for the ID, GID and SGID keys.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            uint ID = 0;
            string S = string.Empty;
            var FC = new FanControl();
            string[] W = NextLine(R);
            while (W != null)
            {
                if (W.Length == 0)
                    break;
                if (CheckEnd(W, "FANCONTROL"))
                    break;
                if (W[0] == "NAME")
                {
                    Assign(ref S, W);
                    FC.Name = S;
                }
                else if (W[0] == "ID")
                {
                    Assign(ref ID, W);
                    FC.Id = ID;
                }
                else if (W[0] == "GID")
                {
                    Assign(ref ID, W);
                    // The uint is cast to byte here and to ushort below. In an unchecked context,
                    // larger values keep only their low bits, so 300 becomes 44.
                    FC.GlobalFanControlId = (byte)ID;
                }
                else if (W[0] == "SGID")
                {
                    Assign(ref ID, W);
                    FC.SystemGlobalFanControlId = (ushort)ID;
                }
                W = NextLine(R);
            }
            return FC;
        }

        /// <summary>
        /// Reads from this serializer's own reader. The overload that takes a StreamReader allows
        /// the same parsing on another stream.
        /// </summary>
        private void ReadFanControls(EBLObjectCollection<FanControl> F)
        {
            ReadFanControls(this.SR, F);
        }

        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            string[] W = NextLine(R);
            while (W != null)
            {
                if (W.Length == 0)
                    break;
                if (CheckEnd(W, "FANCONTROLS"))
                    break;
                // Only START FANCONTROL opens an item. Each parsed fan control is added to F with
                // no Parent assignment.
                if (W[0] == "START" && W[1] == "FANCONTROL")
                {
                    F.Add(ReadFanControl(R));
                }
                W = NextLine(R);
            }
        }

        /// <summary>
        /// Writes to SW with the same lines as the overload that takes a StreamWriter.
        /// </summary>
        private void WriteFanControl(FanControl F, string Indent)
        {

            SW.WriteLine(Indent + "START FANCONTROL");
            SW.WriteLine(Indent + "\tNAME " + F.Name);
            SW.WriteLine(Indent + "\tID " + F.Id.ToString());
            SW.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            SW.WriteLine(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());

            SW.WriteLine(Indent + "END FANCONTROL");
        }

        private void WriteFanControl(StreamWriter W, FanControl F, string Indent)
        {
            W.WriteLine(Indent + "START FANCONTROL");
            W.WriteLine(Indent + "\tNAME " + F.Name);
            W.WriteLine(Indent + "\tID " + F.Id.ToString());
            W.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            W.WriteLine(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());

            W.WriteLine(Indent + "END FANCONTROL");
        }

        /// <summary>
        /// Delegates to the overload below using this serializer's own writer. Items are nested one
        /// tab deeper than the FANCONTROLS lines.
        /// </summary>
        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(this.SW, F, Indent);
        }

        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            W.WriteLine(Indent + "START FANCONTROLS");
            foreach (FanControl L in F.Items)
            {
                WriteFanControl(W, L, Indent + "\t");
            }
            W.WriteLine(Indent + "END FANCONTROLS");
        }

        /// <summary>
        /// Each board is written one tab deeper than the IOMATRIXBOARDS lines, using this
        /// serializer's writer SW.
        /// </summary>
        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            SW.WriteLine(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard T in B.Items)
            {
                WriteIOMatrixBoard(T, Indent + "\t", SW);
            }
            SW.WriteLine(Indent + "END IOMATRIXBOARDS");
        }
        #endregion
    }
}
