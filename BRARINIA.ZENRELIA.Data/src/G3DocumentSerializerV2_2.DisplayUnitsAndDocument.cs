/*
 * Reads and writes a line-based UTF-16 text format for a fire alarm document. Each section sits
 * between "START name" and "END name" lines, and each field is a keyword followed by its value.
 * Read and ReadFromBackup skip a version line, accept an optional site identifier, then hand each
 * top-level START line to a section reader; the two Write overloads emit sections in the order
 * those readers expect. Nested readers share one loop shape: pull token arrays from NextLine until
 * CheckEnd matches their own END keyword, assign fields by first token, and delegate nested START
 * lines. Selective alarm presentation entries are read as bare Ids and become real control unit
 * references only after the whole document is in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_2 : IDocumentSerializer
    {
        /// <summary>
        /// Writes the START/END INTERLOCKINGCOMBINATIONS markers around the entries. Each entry's
        /// block comes from WriteInterlockingCombination at the same Indent, so entries are not
        /// indented beyond the enclosing markers.
        /// </summary>
        private void WriteInterlockingCombinations(
            EBLObjectCollection<InterlockingCombination> L,
            string Indent)
        {
            _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");
            foreach (InterlockingCombination IC in L)
            {
                WriteInterlockingCombination(IC, Indent);
            }

            _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Reads entries until END INTERLOCKINGCOMBINATIONS, a null line or an empty token array.
        /// Only START INTERLOCKINGCOMBINATION lines begin an entry; other lines are skipped. Each
        /// entry gets the collection as Parent before it is added.
        /// </summary>
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            string[] S;

            for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "INTERLOCKINGCOMBINATIONS"); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "INTERLOCKINGCOMBINATION")
                {
                    var IC = ReadInterlockingCombination();
                    IC.Parent = I;
                    I.Items.Add(IC);
                }
            }
        }

        /// <summary>
        /// Writes one ID line per selected unit. The Id is taken from the contained control unit,
        /// not from the wrapper, because that is the Id the reader later resolves back to a control
        /// unit.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            _SW.WriteLine(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit ACU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                _SW.WriteLine(
                    Indent + "\t" +
                    "ID " +
                    ACU.ContainedEBLObject.Id.ToString());
            }

            _SW.WriteLine(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            string[] S;

            for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "SELECTIVEALARMPRESENTATION");
                S = NextLine())
            {
                if (S[0] == "ID")
                {
                    // The entry is built around the owning unit CU and carries only the referenced
                    // Id. The referenced unit may appear later in the file, so
                    // UpdateSelectiveAlarmPresentation replaces these Id-only entries once the
                    // document is loaded.
                    var ACU = new AlarmPresentationSelectedControlUnit(CU);
                    uint Id = 0;
                    Assign(ref Id, S);
                    ACU.Id = Id;

                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(ACU);
                }
            }
        }

        /// <summary>
        ///     Reads Selector Data from SAPI.
        ///     START ... END
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            var SAPI = new DisplayUnitSelector();

            string[] S;

            for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "RS485SELECTOR"); S = NextLine())
            {
                // Enum.Parse accepts the name the writer emits, or a numeric string, and throws
                // ArgumentException on an unknown name, which aborts the whole read. Keys are
                // compared case-sensitively; unknown keys are ignored, and a missing key leaves
                // that field at its default.
                if (S[0] == "FUNCTION")
                    SAPI.SelectorFunction =
                        (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), S[1]);
                else if (S[0] == "CU1")
                    Assign(ref SAPI.CU1, S);
                else if (S[0] == "CU2")
                    Assign(ref SAPI.CU2, S);
                else if (S[0] == "Z1")
                    Assign(ref SAPI.Z1, S);
                else if (S[0] == "Z2")
                    Assign(ref SAPI.Z2, S);
                else if (S[0] == "A1")
                    Assign(ref SAPI.A1, S);
                else if (S[0] == "A2")
                    Assign(ref SAPI.A2, S);
            }

            return SAPI;
        }

        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            string[] S;

            for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "RS485SELECTORS"); S = NextLine())
            {
                // Any START line begins a selector, whatever follows it. ReadRS485Selector then
                // consumes everything up to its END RS485SELECTOR line, so this loop resumes at
                // the next selector.
                if (S[0] == "START")
                    Selectors.Add(ReadRS485Selector());
            }
        }

        /// <summary>
        /// Emits each selector as a nested block with all seven fields in a fixed order. The enum
        /// is written by name, which is the form ReadRS485Selector parses back.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            _SW.WriteLine(
                Indent + "START RS485SELECTORS");

            foreach (DisplayUnitSelector S in Selectors)
            {
                _SW.WriteLine(Indent + "\t" +
                              "START RS485SELECTOR");

                _SW.WriteLine(Indent + "\t\t" +
                              "FUNCTION " +
                              S.SelectorFunction);

                _SW.WriteLine(Indent + "\t\t" +
                              "CU1 " +
                              S.CU1);

                _SW.WriteLine(Indent + "\t\t" +
                              "CU2 " +
                              S.CU2);

                _SW.WriteLine(Indent + "\t\t" +
                              "Z1 " +
                              S.Z1);

                _SW.WriteLine(Indent + "\t\t" +
                              "Z2 " +
                              S.Z2);

                _SW.WriteLine(Indent + "\t\t" +
                              "A1 " +
                              S.A1);

                _SW.WriteLine(Indent + "\t\t" +
                              "A2 " +
                              S.A2);

                _SW.WriteLine(Indent + "\t" +
                              "END RS485SELECTOR");
            }

            _SW.WriteLine(Indent + "END RS485SELECTORS");
        }

        /// <summary>
        /// Wraps the display unit's text list in a TextDataBase bound to the current document, so
        /// the document-level ReadTexts handles it. WriteRS485Texts does the same, which keeps both
        /// directions on one format.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            ReadTexts(new TextDataBase(_Doc, L));
        }

        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            WriteTexts(new TextDataBase(_Doc, L), Indent);
        }

        private DisplayUnit ReadDisplayUnit()
        {
            // Starts from neutral defaults and the control unit currently being read, so
            // _CurrentControlUnit must already be set by Read or ReadFromBackup. Any key missing
            // from the file keeps its default. The locals exist because Assign takes a ref target
            // and properties cannot be passed by ref.
            var DU = new DisplayUnit(string.Empty, 0, _CurrentControlUnit, 0, false);
            uint Id = 0;
            int Type = 0;
            bool BuzzerDisabled = false;
            string Name = string.Empty;

            string[] S;

            for (S = NextLine();
                S != null && S.Length != 0 && !CheckEnd(S, "DISPLAYUNIT");
                S = NextLine())
            {
                if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    DU.Name = Name;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    DU.Id = Id;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref Type, S);
                    DU.Type = Type;
                }
                else if (S[0] == "BUZZERDISABLED")
                {
                    Assign(ref BuzzerDisabled, S);
                    DU.BuzzerDisabled = BuzzerDisabled;
                }
                else if (S[0] == "START")
                {
                    // The two known nested sections are delegated and read up to their own END
                    // line. A START with any other name is ignored, and its inner lines are
                    // scanned as if they belonged to this unit.
                    if (S[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (S[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
            }

            return DU;
        }

        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] S;

            for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "DISPLAYUNITS"); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "DISPLAYUNIT")
                {
                    var DU = ReadDisplayUnit();
                    // Parent is set to the owning collection before the unit is added, as the
                    // other collection readers in this file also do.
                    DU.Parent = L;
                    L.Add(DU);
                }
            }
        }

        /// <summary>
        /// The reader matches these keys in any order. The nested selector and text blocks get one
        /// more tab of indentation than the fields.
        /// </summary>
        private void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            _SW.WriteLine(Indent + "START DISPLAYUNIT");
            _SW.WriteLine(Indent + "\t" + "NAME " + DU.Name);
            _SW.WriteLine(Indent + "\t" + "ID " + DU.Id);
            _SW.WriteLine(Indent + "\t" + "TYPE " + DU.Type);
            _SW.WriteLine(Indent + "\t" + "BUZZERDISABLED " + DU.BuzzerDisabled);
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            _SW.WriteLine(Indent + "END DISPLAYUNIT");
        }

        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            _SW.WriteLine(
                Indent + "START DISPLAYUNITS");

            foreach (DisplayUnit DU in L)
            {
                WriteDisplayUnit(DU, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END DISPLAYUNITS");
        }

        private void WriteVersion()
        {
            // Read and ReadFromBackup skip this first line without examining it, so its content is
            // not checked on load.
            _SW.WriteLine(DocumentVersionString);
        }

        private void WriteDocumentType()
        {
            // Read parses this line back with Enum.Parse, so it must be an eDocumentType name. The
            // per-unit Write overload leaves this line out.
            _SW.WriteLine(_Doc.DocumentType);
        }

        private void WriteSiteIdentifier()
        {
            // Read treats the line after the document type as a site identifier only when it does
            // not start with START, and parses it as a Guid.
            _SW.WriteLine(_Doc.SiteIdentifier);
        }

        /// <summary>
        /// Discards every line up to and including the END line of the named section, so a section
        /// can be passed over without parsing its contents.
        /// </summary>
        private void SkipToEND(string S)
        {
            for (var S1 = NextLine(); !CheckEnd(S1, S); S1 = NextLine())
            {
            }
        }

        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            // The flag is stored in the field and is also used directly below to decide whether
            // the upgrade step runs.
            _fEBLWin = fEBLWin;
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            // The stream is decoded as UTF-16 (Encoding.Unicode), the encoding both Write
            // overloads use. The finally block disposes the reader, which by default also closes
            // S.
            _SR = new StreamReader(S, System.Text.Encoding.Unicode);
            try
            {
                string[] SectionStart = null;

                // Skips the version line without checking it, then reads the document type line.
                SR.ReadLine();
                ReadDocumentType();

                // This line is either the site identifier or already the first section header. It
                // was read directly rather than through NextLine, so a header is split here into
                // at most two parts on space or tab; for example, "START SYSTEM" gives ["START",
                // "SYSTEM"].
                string temp = SR.ReadLine();

                if (temp.StartsWith("START"))
                {
                    SectionStart = temp.Split(new[] { ' ', '\t' }, 2);
                }
                else
                {
                    // Any line that does not start with START must be Guid text. Otherwise the
                    // Guid constructor throws FormatException and the read stops.
                    doc.SiteIdentifier = new Guid(temp);
                    SectionStart = NextLine();
                }

                // The loop ends when NextLine returns null or a line has fewer than two tokens.
                // Lines whose first token is not START, and headers with unknown section names,
                // are passed over.
                while (SectionStart != null && SectionStart.Length > 1)
                {
                    if (SectionStart[0] == "START")
                    {
                        if (SectionStart[1] == "DOCUMENTHISTORY")
                            ReadDocumentHistory();
                        else if (SectionStart[1] == "CUID")
                            ReadCUId();
                        else if (SectionStart[1] == "CONVENTION")
                            ReadConvention();
                        else if (SectionStart[1] == "ALGORITHMS")
                            ReadAlgorithms();
                        else if (SectionStart[1] == "OUTPUTSIGNALPERIODS")
                            ReadOutputSignalPeriods();
                        else if (SectionStart[1] == "SYSTEM")
                            ReadSystem();
                        else if (SectionStart[1] == "EBLG3CONTROLUNIT")
                        {
                            // A new G3 control unit is created for each EBLG3CONTROLUNIT section
                            // and kept in _CurrentControlUnit. ReadDisplayUnit uses that field as
                            // the owner of the display units it creates.
                            _CurrentControlUnit = new G3ControlUnit(string.Empty, 0, _System);
                            ReadControlUnit();

                            // Interlocking combinations are resolved only after the whole section
                            // has been read and the unit added. Each combination's Id serves as
                            // the interlocking index when searching this unit's inputs and
                            // outputs.
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (var com in _CurrentControlUnit.InterlockingCombinations)
                            {
                                com.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)com.Id);
                                com.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)com.Id);
                            }
                        }
                        else if (SectionStart[1] == "TEXTS")
                        {
                            // Existing document texts are cleared first, so the file's texts
                            // replace them instead of being appended.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (SectionStart[1] == "TIMECHANNELS")
                            ReadTimeChannels();
                        else if (SectionStart[1] == "NATIONALHOLIDAYS")
                            ReadNationalHolidays();
                        else if (SectionStart[1] == "EXTERNALFAULTS")
                            ReadExternalFaults();
                        else if (SectionStart[1] == "TECHNICALWARNINGS")
                            ReadTechnicalWarnings();
                        else if (SectionStart[1] == "EXTERNALTIMECHANNELS")
                            ReadExternalTimeChannels();
                    }

                    SectionStart = NextLine();
                }
            }
            finally
            {
                // Disposing in finally releases the reader even when a section reader throws. The
                // post-processing below runs only when the read finishes without an exception.
                _SR?.Dispose();
            }

            //Only update SAPI when we load the complete document.
            UpdateSelectiveAlarmPresentation();

            UpdateFanControlForMIO3361FC();

            //only automatically upgrade document when the document is loaded via EBLWin
            if (fEBLWin)
                DocumentUpgradeHelper.Upgrade(_Doc, 220);

            // Cleared last, after the upgrade step, so a freshly loaded document is reported as
            // unmodified.
            _Doc.Modified = false;
        }

        private void ReadDocumentType()
        {
            string[] S = NextLine();
            // Only the first token is used. An unknown name makes Enum.Parse throw
            // ArgumentException.
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), S[0]);
        }

        public void ReadFromBackup(
            IDocument doc,
            Stream S,
            bool fFirstControlUnit)
        {
            // Reads the per-unit layout written by Write(doc, S, C), which has no document type
            // line, so the line after the version is the site identifier or the first header. When
            // fFirstControlUnit is false, every shared section is skipped with SkipToEND and only
            // the control unit section is loaded, so shared settings come only from a read with
            // the flag set. _fEBLWin is left unchanged, and no upgrade or selective alarm
            // presentation update happens here.
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            _SR = new StreamReader(S, System.Text.Encoding.Unicode);
            try
            {
                string[] SectionStart = null;

                SR.ReadLine();

                string temp = SR.ReadLine();

                if (temp.StartsWith("START"))
                {
                    SectionStart = temp.Split(new[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(temp);
                    SectionStart = NextLine();
                }

                while (SectionStart != null && SectionStart.Length > 1)
                {
                    if (SectionStart[0] == "START")
                    {
                        if (SectionStart[1] == "DOCUMENTHISTORY")
                            if (fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        else if (SectionStart[1] == "CUID")
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        else if (SectionStart[1] == "CONVENTION")
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        else if (SectionStart[1] == "ALGORITHMS")
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        else if (SectionStart[1] == "OUTPUTSIGNALPERIODS")
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        else if (SectionStart[1] == "SYSTEM")
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        else if (SectionStart[1] == "EBLG3CONTROLUNIT")
                        {
                            // As in Read, the control unit section is always loaded, whatever
                            // fFirstControlUnit is, and its interlocking combinations are resolved
                            // against that unit.
                            _CurrentControlUnit = new G3ControlUnit(string.Empty, 0, _System);

                            ReadControlUnit();

                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (var com in _CurrentControlUnit.InterlockingCombinations)
                            {
                                com.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)com.Id);
                                com.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)com.Id);
                            }
                        }
                        else if (SectionStart[1] == "TEXTS")
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                        else if (SectionStart[1] == "TIMECHANNELS")
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        else if (SectionStart[1] == "NATIONALHOLIDAYS")
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        else if (SectionStart[1] == "EXTERNALFAULTS")
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        else if (SectionStart[1] == "TECHNICALWARNINGS")
                            if (fFirstControlUnit)
                                ReadTechnicalWarnings();
                            else
                                SkipToEND("TECHNICALWARNINGS");
                        else if (SectionStart[1] == "EXTERNALTIMECHANNELS")
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                    }

                    SectionStart = NextLine();
                }
            }
            finally
            {
                _SR?.Dispose();
            }

            _Doc.Modified = false;
        }

        /// <summary>
        ///     This function should be called after loading a complete document with new CU's
        ///     It fixes the references of the selected alarm presentation control units.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            // For each control unit, every Id-only entry is looked up by its stored Id. A found
            // unit is wrapped in a new entry whose Parent is the owning unit's collection; an Id
            // with no matching unit is dropped. For example, entries with Ids 3 and 7, where only
            // unit 3 exists, leave just unit 3. The results are collected in a temporary
            // collection so the live one is not cleared while it is still being enumerated.
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                var TempAlarmPresCU = new SelectiveAlarmPresentationControlUnitCollection();

                foreach (AlarmPresentationSelectedControlUnit ACU in CU.SelectiveAlarmPresentationControlUnits)
                {
                    var RealCU = _Doc.FindControlUnit(ACU.Id);
                    if (RealCU != null)
                    {
                        var newACU = new AlarmPresentationSelectedControlUnit(RealCU) { Parent = CU.SelectiveAlarmPresentationControlUnits };
                        TempAlarmPresCU.Add(newACU);
                    }
                }

                CU.SelectiveAlarmPresentationControlUnits.Clear();
                CU.SelectiveAlarmPresentationControlUnits.AddRange(TempAlarmPresCU.ToArray());
            }
        }

        private void ReadCUId()
        {
            var G = (DocumentG3)_Doc;
            // Reads the bit line directly from _SR and trims the leading tab written by
            // WriteCUIds. Character i sets CUId[i], which is true for anything but '0'; for
            // example, "1010..." sets CUId[0] and CUId[2]. A line shorter than 30 characters makes
            // the indexer throw IndexOutOfRangeException.
            string S = _SR.ReadLine().Trim();

            for (var Index = 0; Index < 30; Index++)
            {
                G.CUId[Index] = S[Index] != '0';
            }

            //Read END CUID
            S = _SR.ReadLine();
        }

        public void Write(IDocument doc, Stream S)
        {
            _Doc = doc;

            // Uses UTF-16 to match the readers. Disposing the writer in finally flushes buffered
            // text and by default also closes S.
            _SW = new StreamWriter(S, System.Text.Encoding.Unicode);
            try
            {
                // Version, document type and site identifier come first, because Read expects them
                // on the first three lines. The shared sections follow, then every control unit,
                // with the document texts last.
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

                foreach (ControlUnit C in _Doc.ControlUnits)
                {
                    // _CurrentControlUnit is updated before each unit is written and still holds
                    // the last unit afterwards.
                    _CurrentControlUnit = C;
                    WriteControlUnit(C, false);
                }

                WriteTexts(_Doc.Texts, string.Empty);
            }
            finally
            {
                _SW?.Dispose();
            }
        }

        public void Write(
            IDocument doc,
            Stream S,
            ControlUnit C)
        {
            // Writes one control unit together with the shared sections, but without a document
            // type, document history or document texts. This is the layout ReadFromBackup reads:
            // it expects the site identifier or a header straight after the version line.
            _CurrentControlUnit = C;
            _Doc = doc;

            _SW = new StreamWriter(S, System.Text.Encoding.Unicode);
            try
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
            finally
            {
                _SW?.Dispose();
            }
        }

        /// <summary>
        /// Linear scan over all control units. WriteCUIds calls it once for each of the 30
        /// candidate Ids.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit C in _Doc.ControlUnits)
            {
                if (C.Id == Id)
                    return true;
            }

            return false;
        }

        private void WriteCUIds()
        {
            _SW.WriteLine("START CUID");
            _SW.Write("\t");

            // Writes a 30-character bit string after a tab, with character A set to '1' when a
            // unit with Id A exists. For example, units with Ids 0 and 2 give "101" followed by 27
            // zeros. Ids of 30 or more are not represented.
            for (uint A = 0; A < 30; A++)
            {
                if (ControlUnitIdExist(A))
                    _SW.Write("1");
                else
                    _SW.Write("0");
            }

            _SW.WriteLine();
            _SW.WriteLine("END CUID");
        }

        public int VersionNumber => 1;

        private FanControl ReadFanControl(StreamReader R)
        {
            // One Id variable is reused for ID, GID and SGID. GID is narrowed to byte and SGID to
            // ushort, so in the default unchecked context a GID of 300 is stored as 44.
            uint Id = 0;
            string Name = string.Empty;

            var F = new FanControl();

            for (var S = NextLine(R);
                S != null && S.Length != 0 && !CheckEnd(S, "FANCONTROL");
                S = NextLine(R))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    F.Name = Name;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    F.Id = Id;
                }
                else if (S[0] == "GID")
                {
                    Assign(ref Id, S);
                    F.GlobalFanControlId = (byte)Id;
                }
                else if (S[0] == "SGID")
                {
                    Assign(ref Id, S);
                    F.SystemGlobalFanControlId = (ushort)Id;
                }
            }

            return F;
        }

        /// <summary>
        /// The overloads that take a StreamReader or StreamWriter let fan control blocks go through
        /// a caller-supplied stream, as the public WriteIOMatrixBoard does. The overloads without
        /// one pass SR or SW.
        /// </summary>
        private void ReadFanControls(EBLObjectCollection<FanControl> F)
        {
            ReadFanControls(SR, F);
        }

        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            for (var S = NextLine(R); S != null && S.Length != 0 && !CheckEnd(S, "FANCONTROLS"); S = NextLine(R))
            {
                // Each START FANCONTROL line starts one entry, which is read up to its END
                // FANCONTROL line; other lines are skipped.
                if (S[0] == "START" && S[1] == "FANCONTROL")
                    F.Add(ReadFanControl(R));
            }
        }

        private void WriteFanControl(FanControl F, string Indent)
        {
            WriteFanControl(SW, F, Indent);
        }

        private void WriteFanControl(StreamWriter W, FanControl F, string Indent)
        {
            // The field order is fixed here, but ReadFanControl accepts the keys in any order.
            W.WriteLine(Indent + "START FANCONTROL");
            W.WriteLine(Indent + "\t" + "NAME " + F.Name);
            W.WriteLine(Indent + "\t" + "ID " + F.Id);
            W.WriteLine(Indent + "\t" + "GID " + F.GlobalFanControlId);
            W.WriteLine(Indent + "\t" + "SGID " + F.SystemGlobalFanControlId);
            W.WriteLine(Indent + "END FANCONTROL");
        }

        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(SW, F, Indent);
        }

        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            W.WriteLine(Indent + "START FANCONTROLS");

            foreach (FanControl FC in F.Items)
            {
                WriteFanControl(W, FC, Indent + "\t");
            }

            W.WriteLine(Indent + "END FANCONTROLS");
        }

        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            // Every board is written through the public WriteIOMatrixBoard, with SW passed as its
            // writer.
            SW.WriteLine(Indent + "START IOMATRIXBOARDS");

            foreach (IOMatrixBoard IOB in B.Items)
            {
                WriteIOMatrixBoard(IOB, Indent + "\t", SW);
            }

            SW.WriteLine(Indent + "END IOMATRIXBOARDS");
        }

        /// <summary>
        ///     Usage of this method should always be accompanied by a using statement.
        ///     Something like using (W=new StreamWriter(stream,Encoding.Unicode)) {call this function and other public functions}
        ///     Not doing so means no bufferflush and other problems!
        /// </summary>
        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
        {
            {
                // Every board gets NAME, ID, LED and TYPE lines. Further content depends on
                // BoardType, and types not handled below get no extra lines. Device is cast to the
                // class that matches BoardType, so a mismatch throws InvalidCastException.
                W.WriteLine(Indent + "START IOMATRIXBOARD");
                W.WriteLine(Indent + "\t" + "NAME " + B.Name);
                W.WriteLine(Indent + "\t" + "ID " + B.Id);
                W.WriteLine(Indent + "\t" + "LED " + B.LEDTestOnLastInput);
                W.WriteLine(Indent + "\t" + "TYPE " + B.BoardType);

                if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
                {
                    var D = (IOMatrixBoardGeneric)B.Device;
                    // The output and input counts are written before the lists themselves.
                    W.WriteLine(Indent + "\t" + "O " + D.Outputs.Count);
                    W.WriteLine(Indent + "\t" + "I " + D.Inputs.Count);
                    WriteOutputs(W, D.Outputs.Items.ToArray(), Indent + "\t");
                    WriteInputs(W, D.Inputs.Items.ToArray(), Indent + "\t");
                }
                else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
                {
                    var F = (IOMatrixBoardFanControl)B.Device;
                    WriteFanControls(W, F.FanControls, Indent + "\t");
                }
                else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
                {
                    var D = (IOMatrixBoardZoneControl)B.Device;
                    W.WriteLine(Indent + "\t" +
                                                                  "START ZONES");

                    // Exactly MaxZonesInZoneControl zone lines are written, one value per line, so
                    // Zones must hold at least that many entries or the indexer throws.
                    for (var i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                    {
                        W.WriteLine(Indent + "\t\t" +
                                    D.Zones[i]);
                    }

                    W.WriteLine(Indent + "\t" +
                                "END ZONES");
                }

                W.WriteLine(Indent + "END IOMATRIXBOARD");
            }
        }
    }
}
