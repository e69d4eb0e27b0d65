/*
 * Reads and writes the display-unit, interlocking, RS485 selector and technical-warning sections
 * of a line-based text document, and drives whole-document loading. Each section is a START name
 * line, then keyword lines whose first token picks the property and whose value Assign parses,
 * then a matching END line. Each Read method pulls lines through NextLine until CheckEnd accepts
 * its closing name, and each Write method emits the same keywords through WL with tab indentation.
 * Read and ReadFromBackup open the stream as UTF-16, skip the version line and dispatch top-level
 * START lines to section readers. Those readers share the stream reader and the _Doc, _System and
 * _CurrentControlUnit fields. Interlocking combinations are linked to inputs and outputs only
 * after their whole control-unit section has been read.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Common;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_6
    {
        /// <summary>
        /// Reads TECHNICALWARNING subsections until the closing TECHNICALWARNINGS line, passing
        /// over any line that is not START TECHNICALWARNING. Each warning starts with an empty name
        /// and a zero number. ReadTechnicalWarning then fills it, and AddSerializing hands it to
        /// the document.
        /// </summary>
        private void ReadTechnicalWarnings()
        {
            string[] sl;
            for (sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "TECHNICALWARNINGS"); sl = NextLine())
            {
                if (sl[0] == "START" && sl[1] == "TECHNICALWARNING")
                {
                    TechnicalWarning tw;
                    tw = new TechnicalWarning("", 0, _System);
                    ReadTechnicalWarning(tw);
                    _Doc.AddSerializing(this, tw);
                }
            }
        }

        /// <summary>
        /// Builds one interlocking combination for _CurrentControlUnit from keyword lines, so that
        /// field must be set before this is called. SelectedInput and SelectedOutput are left null
        /// here. Read and ReadFromBackup look them up by Id once the whole control unit has been
        /// read. Unknown keywords are ignored, and a property whose keyword is absent keeps the
        /// value the constructor gave it.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination I = new InterlockingCombination(_CurrentControlUnit);
            I.SelectedInput = null;
            I.SelectedOutput = null;
            uint uId = 0;
            int nVal = 0;
            bool bVal = false;
            string sVal = string.Empty;
            string[] sl;
            for (sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "INTERLOCKINGCOMBINATION"); sl = NextLine())
            {
                if (sl[0] == "ID")
                {
                    Assign(ref uId, sl);
                    I.Id = uId;
                }
                else if (sl[0] == "NAME")
                {
                    Assign(ref sVal, sl);
                    I.Name = sVal;
                }
                else if (sl[0] == "AREA")
                {
                    Assign(ref nVal, sl);
                    I.Area = nVal;
                }
                else if (sl[0] == "POINT")
                {
                    Assign(ref nVal, sl);
                    I.Point = nVal;
                }
                else if (sl[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref bVal, sl);
                    I.ActivateBuzzer = bVal;
                }
                else if (sl[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref bVal, sl);
                    I.LatchingOutput = bVal;
                }
                else if (sl[0] == "FAULT")
                {
                    Assign(ref bVal, sl);
                    I.Fault = bVal;
                }
                else if (sl[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref nVal, sl);
                    I.FaultDetectionTime = nVal;
                }
                else if (sl[0] == "TEXT")
                {
                    Assign(ref sVal, sl);
                    I.Text = sVal;
                }
            }
            return I;
        }

        /// <summary>
        /// Emits the keywords ReadInterlockingCombination recognises, each one tab deeper than the
        /// START and END lines. Booleans go out through bool.ToString, so they appear as True or
        /// False. NAME and TEXT are written as they stand, with no quoting.
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATION");
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tAREA " + I.Area.ToString());
            WL(Indent + "\tPOINT " + I.Point.ToString());
            WL(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
            WL(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
            WL(Indent + "\tFAULT " + I.Fault.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
            WL(Indent + "\tTEXT " + I.Text);
            WL(Indent + "END INTERLOCKINGCOMBINATION");
        }

        /// <summary>
        /// The combinations are written with the same indent as the START INTERLOCKINGCOMBINATIONS
        /// line, not one tab deeper. An empty collection still produces the START and END pair.
        /// </summary>
        private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATIONS");
            foreach (InterlockingCombination I in L)
            {
                WriteInterlockingCombination(I, Indent);
            }
            WL(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Appends each START INTERLOCKINGCOMBINATION subsection to I.Items, setting the collection
        /// as its Parent before adding it. Other lines up to END INTERLOCKINGCOMBINATIONS are
        /// passed over. Items already in the collection are kept, so the section adds to the
        /// collection rather than replacing it.
        /// </summary>
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            string[] sl;
            for (sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "INTERLOCKINGCOMBINATIONS"); sl = NextLine())
            {
                if (sl[0] == "START" && sl[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination ntu;
                    ntu = ReadInterlockingCombination();
                    ntu.Parent = I;
                    I.Items.Add(ntu);
                }
            }
        }


        /// <summary>
        /// Writes one ID line per selected control unit. The Id comes from the object each entry
        /// contains, not from the entry itself, and ReadSelectedAlarmPresentationControlUnits reads
        /// these lines back into entry Ids.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, String Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit OptCU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + "\tID " + OptCU.ContainedEBLObject.Id.ToString());
            }
            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Each ID line becomes a new entry owned by CU that holds only the parsed Id; no object is
        /// attached to it in this method. Entries are appended to the existing list in file order,
        /// and lines other than ID are ignored.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            string[] sl;
            for (sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "SELECTIVEALARMPRESENTATION"); sl = NextLine())
            {
                if (sl[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit OP = new AlarmPresentationSelectedControlUnit(CU);
                    uint u = 0;
                    Assign(ref u, sl);
                    OP.Id = u;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(OP);
                }
            }
        }


        /// <summary>
        /// Reads one selector until END RS485SELECTOR. FUNCTION is parsed with Enum.Parse, which
        /// here is case-sensitive, accepts a member name or a number, and throws ArgumentException
        /// for anything else. Nothing in this method catches that exception. The other keywords are
        /// parsed straight into the selector's fields through Assign.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector DUS = new DisplayUnitSelector();
            String[] sl;
            for (sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "RS485SELECTOR"); sl = NextLine())
            {
                if (sl[0] == "FUNCTION")
                    DUS.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), sl[1]);
                else if (sl[0] == "CU1")
                    Assign(ref DUS.CU1, sl);
                else if (sl[0] == "CU2")
                    Assign(ref DUS.CU2, sl);
                else if (sl[0] == "Z1")
                    Assign(ref DUS.Z1, sl);
                else if (sl[0] == "Z2")
                    Assign(ref DUS.Z2, sl);
                else if (sl[0] == "A1")
                    Assign(ref DUS.A1, sl);
                else if (sl[0] == "A2")
                    Assign(ref DUS.A2, sl);
            }

            return DUS;
        }


        /// <summary>
        /// Any START line inside the RS485SELECTORS section begins a new selector, whatever its
        /// second token. The parsed selectors are appended to the given list in file order.
        /// </summary>
        private void ReadRS485UnitSelectors(System.Collections.Generic.List<DisplayUnitSelector> Selectors)
        {
            String[] sl;
            for (sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "RS485SELECTORS"); sl = NextLine())
            {
                if (sl[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }
            }
        }


        /// <summary>
        /// Writes each selector as a nested RS485SELECTOR block one tab deeper, with its contents
        /// two tabs deeper. FUNCTION uses the enum's ToString, which gives the member name, or the
        /// number when the value has no name; Enum.Parse accepts both forms on reading.
        /// </summary>
        private void WriteRS485UnitSelectors(System.Collections.Generic.List<DisplayUnitSelector> Selectors, String Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector I in Selectors)
            {
                WL(Indent + "\tSTART RS485SELECTOR");
                WL(Indent + "\t\tFUNCTION " + I.SelectorFunction.ToString());
                WL(Indent + "\t\tCU1 " + I.CU1.ToString());
                WL(Indent + "\t\tCU2 " + I.CU2.ToString());
                WL(Indent + "\t\tZ1 " + I.Z1.ToString());
                WL(Indent + "\t\tZ2 " + I.Z2.ToString());
                WL(Indent + "\t\tA1 " + I.A1.ToString());
                WL(Indent + "\t\tA2 " + I.A2.ToString());
                WL(Indent + "\tEND RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }


        /// <summary>
        /// Wraps the unit's own text record list together with the document in a TextDataBase, and
        /// passes the document's shared text table alongside; ReadDisplayUnitTexts does the
        /// parsing.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            ReadDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts);
        }


        /// <summary>
        /// Write counterpart of ReadRS485UnitTexts, built the same way around the unit's record
        /// list and the document's text table.
        /// </summary>
        private void WriteRS485Texts(TextRecordList L, String Indent)
        {
            WriteDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts, Indent);
        }

        /// <summary>
        /// Reads a plain display unit for _CurrentControlUnit until END DISPLAYUNIT. FBPPRINTER and
        /// the two FAT counts are accepted for any TYPE, although WriteDisplayUnit writes them only
        /// for matching types; when they are absent, the constructor's values stay. The one uint
        /// variable u carries ID, NUMBEROFFATKY and NUMBEROFFATS in turn.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit DU = new DisplayUnit("", 0, _CurrentControlUnit);
            uint u = 0;
            int n = 0;
            bool boolValue = false;
            String sVal = String.Empty;
            String[] sl;
            for (sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "DISPLAYUNIT"); sl = NextLine())
            {
                if (sl[0] == "NAME")
                {
                    Assign(ref sVal, sl);
                    DU.Name = sVal;
                }
                else if (sl[0] == "ID")
                {
                    Assign(ref u, sl);
                    DU.Id = u;
                }
                else if (sl[0] == "TYPE")
                {
                    Assign(ref n, sl);
                    DU.Type = n;
                }
                else if (sl[0] == "BUZZERDISABLED")
                {
                    Assign(ref boolValue, sl);
                    DU.BuzzerDisabled = boolValue;
                }
                else if (sl[0] == "EXTERNALPS")
                {
                    Assign(ref boolValue, sl);
                    DU.ExternalPowerSupply = boolValue;
                }
                else if (sl[0] == "IS5054")
                {
                    Assign(ref boolValue, sl);
                    DU.Is5054 = boolValue;
                }
                else if (sl[0] == "FBPPRINTER")
                {
                    Assign(ref boolValue, sl);
                    DU.FBPPrinter = boolValue;
                }
                else if (sl[0] == "NUMBEROFFATKY")
                {
                    Assign(ref u, sl);
                    DU.NoOfGermanFATKY = u;
                }
                else if (sl[0] == "NUMBEROFFATS")
                {
                    Assign(ref u, sl);
                    DU.NoOfGermanFATS = u;
                }
                else if (sl[0] == "START")
                {
                    if (sl[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    }
                    else if (sl[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(DU.Texts);
                    }
                }
            }

            return DU;
        }

        /// <summary>
        /// Works like ReadDisplayUnit, with the 5054 network settings added, all kept as strings;
        /// FBPPRINTER and the FAT counts are not recognised here. Keywords from DEVICENAME on are
        /// tested by separate if statements. A START line is handled by the else branch after
        /// SERVERPORT, so it still reaches the nested-section code.
        /// </summary>
        private DisplayUnit5054 ReadDisplayUnit5054()
        {
            DisplayUnit5054 DU = new DisplayUnit5054("", 0, _CurrentControlUnit);
            uint u = 0;
            int n = 0;
            bool boolValue = false;
            String sVal = String.Empty;
            String[] sl;
            for (sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "DISPLAYUNIT5054"); sl = NextLine())
            {
                if (sl[0] == "NAME")
                {
                    Assign(ref sVal, sl);
                    DU.Name = sVal;
                }
                else if (sl[0] == "ID")
                {
                    Assign(ref u, sl);
                    DU.Id = u;
                }
                else if (sl[0] == "TYPE")
                {
                    Assign(ref n, sl);
                    DU.Type = n;
                }
                else if (sl[0] == "BUZZERDISABLED")
                {
                    Assign(ref boolValue, sl);
                    DU.BuzzerDisabled = boolValue;
                }
                else if (sl[0] == "EXTERNALPS")
                {
                    Assign(ref boolValue, sl);
                    DU.ExternalPowerSupply = boolValue;
                }
                else if (sl[0] == "IS5054")
                {
                    Assign(ref boolValue, sl);
                    DU.Is5054 = boolValue;
                }
                else if (sl[0] == "USEDHCP")
                {
                    Assign(ref boolValue, sl);
                    DU.UseDHCP = boolValue;
                }
                if (sl[0] == "DEVICENAME")
                {
                    Assign(ref sVal, sl);
                    DU.DeviceName = sVal;
                }
                if (sl[0] == "IPADDRESS")
                {
                    Assign(ref sVal, sl);
                    DU.IPAddress = sVal;
                }
                if (sl[0] == "NETMASK")
                {
                    Assign(ref sVal, sl);
                    DU.Netmask = sVal;
                }
                if (sl[0] == "GATEWAY")
                {
                    Assign(ref sVal, sl);
                    DU.Gateway = sVal;
                }
                if (sl[0] == "SERVERIP")
                {
                    Assign(ref sVal, sl);
                    DU.ServerIPAddress = sVal;
                }
                if (sl[0] == "SERVERPORT")
                {
                    Assign(ref sVal, sl);
                    DU.ServerPort = sVal;
                }
                else if (sl[0] == "START")
                {
                    if (sl[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    }
                    else if (sl[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(DU.Texts);
                    }
                }
            }

            return DU;
        }

        /// <summary>
        /// Dispatches on the second token of each START line. DISPLAYUNIT and DISPLAYUNIT5054 each
        /// build their matching type, which gets L as Parent and is then added. Other lines,
        /// including START lines with other names, are passed over until END DISPLAYUNITS.
        /// </summary>
        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            String[] sl;
            for (sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "DISPLAYUNITS"); sl = NextLine())
            {
                if (sl[0] == "START")
                {
                    if (sl[1] == "DISPLAYUNIT")
                    {
                        // Create a new Unit
                        DisplayUnit du;
                        du = ReadDisplayUnit();
                        du.Parent = L;
                        L.Add(du);
                    }
                    else if (sl[1] == "DISPLAYUNIT5054")
                    {
                        // Create a new Unit
                        DisplayUnit5054 du;
                        du = ReadDisplayUnit5054();
                        du.Parent = L;
                        L.Add(du);
                    }
                }
            }
        }


        /// <summary>
        /// Optional keywords depend on Type, which is compared with eDisplayUnitType members cast
        /// to Byte. FBPPRINTER is written only when Type equals Alpha, and NUMBEROFFATKY and
        /// NUMBEROFFATS only when it equals ExtendedFATDU. The selectors and texts follow one tab
        /// deeper, before END DISPLAYUNIT, so ReadDisplayUnit meets them as nested START sections.
        /// </summary>
        private void WriteDisplayUnit(DisplayUnit DU, String Indent)
        {
            WL(Indent + "START DISPLAYUNIT");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tIS5054 " + DU.Is5054.ToString());
            if (DU.Type == (Byte)BRARINIA.ZENRELIA.Types.eDisplayUnitType.Alpha)
            {
                WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter.ToString());                
            }
            if (DU.Type == (Byte)BRARINIA.ZENRELIA.Types.eDisplayUnitType.ExtendedFATDU)
            {
                WL(Indent + "\tNUMBEROFFATKY " + DU.NoOfGermanFATKY.ToString());
                WL(Indent + "\tNUMBEROFFATS " + DU.NoOfGermanFATS.ToString());
            }
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT");
        }


        /// <summary>
        /// Writes every 5054 keyword unconditionally, including the network settings as stored
        /// strings. Unlike WriteDisplayUnit, it never writes FBPPRINTER or the FAT counts. The
        /// block ends with the same nested selector and text sections.
        /// </summary>
        private void WriteDisplayUnit5054(DisplayUnit5054 DU5054, String Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054");
            WL(Indent + "\tNAME " + DU5054.Name);
            WL(Indent + "\tID " + DU5054.Id.ToString());
            WL(Indent + "\tTYPE " + DU5054.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU5054.BuzzerDisabled.ToString());
            WL(Indent + "\tEXTERNALPS " + DU5054.ExternalPowerSupply.ToString());
            WL(Indent + "\tIS5054 " + DU5054.Is5054.ToString());

            WL(Indent + "\tUSEDHCP " + DU5054.UseDHCP.ToString());
            WL(Indent + "\tDEVICENAME " + DU5054.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU5054.IPAddress);
            WL(Indent + "\tNETMASK " + DU5054.Netmask);
            WL(Indent + "\tGATEWAY " + DU5054.Gateway);
            WL(Indent + "\tSERVERIP " + DU5054.ServerIPAddress);
            WL(Indent + "\tSERVERPORT " + DU5054.ServerPort);

            WriteRS485UnitSelectors(DU5054.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU5054.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT5054");
        }

        /// <summary>
        /// The DisplayUnit5054 test comes first, so those units get the DISPLAYUNIT5054 tag and
        /// network fields that ReadDisplayUnits uses to rebuild the right type. Every other unit is
        /// written as DISPLAYUNIT. Units sit one tab deeper than the collection's START and END
        /// lines.
        /// </summary>
        private void WriteDisplayUnits(DisplayUnitCollection L, String Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit DU in L)
            {
                if (DU is DisplayUnit5054)
                {
                    WriteDisplayUnit5054(DU as DisplayUnit5054, Indent + "\t");
                }
                else
                {
                    WriteDisplayUnit(DU, Indent + "\t");
                }
            }
            WL(Indent + "END DISPLAYUNITS");
        }


        /// <summary>
        /// Read treats the first line of a document as the version and skips it without checking
        /// its value.
        /// </summary>
        private void WriteVersion()
        {
            WL(DocumentVersionString);
        }
        /// <summary>
        /// Read expects this as the second line and parses it into eDocumentType.
        /// </summary>
        private void WriteDocumentType()
        {
            WL(_Doc.DocumentType);
        }
        /// <summary>
        /// Read parses this line as a Guid. If a line starting with START stands in its place, Read
        /// goes straight on to the sections and leaves SiteIdentifier untouched.
        /// </summary>
        private void WriteSiteIdentifier()
        {
            WL(_Doc.SiteIdentifier);
        }

        /// <summary>
        /// Consumes lines up to and including the one CheckEnd accepts for S, so the caller's next
        /// NextLine returns the line after the skipped section. The first line CheckEnd accepts
        /// ends the skip, whatever came before it.
        /// </summary>
        private void SkipToEND(string S)
        {
            for (var sl = NextLine(); !CheckEnd(sl, S); sl = NextLine())
            {
            }
        }
        /// <summary>
        /// Loads a whole document from S. It resets Globals.AllRead and stores the flag and
        /// document in fields used by the section readers. It then reads the header and dispatches
        /// each top-level START section. Afterwards the selective alarm presentation and
        /// fan-control passes run, the upgrade helper runs only when fEBLWin is true, and Modified
        /// is cleared last.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            Globals.AllRead = new StringBuilder();
            _fEBLWin = fEBLWin;
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            // Encoding.Unicode is UTF-16 little-endian, and this constructor still honours a byte
            // order mark if one is present. Disposing the reader at the end of the block also
            // closes the caller's stream S.
            using (var SW = _SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] sl = null;
                RL(); // Skip Version
                // The second line must hold a document type; an unknown value makes
                // ReadDocumentType throw before any section is read.
                ReadDocumentType();
                string line = RL();
                // The third line is optional. A line beginning with START is already the first
                // section and is split into at most two parts on the first space or tab, so START
                // SYSTEM gives [START, SYSTEM]. Any other line is parsed as the site identifier
                // Guid, which throws FormatException if it is not one.
                if (line.StartsWith("START"))
                {
                    sl = line.Split(new[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(line);
                    sl = NextLine();
                }
                // The loop ends at end of stream or at any line that splits into fewer than two
                // tokens. A START line with an unrecognised name is passed over, and the loop
                // carries on with the next line at this level.
                while (sl != null && sl.Length > 1)
                {
                    if (sl[0] == "START")
                    {
                        if (sl[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                        }
                        else if (sl[1] == "CUID")
                        {
                            ReadCUId();
                        }
                        else if (sl[1] == "CONVENTION")
                        {
                            ReadConvention();
                        }
                        else if (sl[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                        }
                        else if (sl[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (sl[1] == "SYSTEM")
                        {
                            ReadSystem();
                        }
                        else if (sl[1] == "EBLG3CONTROLUNIT")
                        {
                            // Each control-unit section gets a fresh unit stored in
                            // _CurrentControlUnit, because nested readers such as ReadDisplayUnit
                            // and ReadInterlockingCombination build their objects against that
                            // field. The unit is added to the document first. Only then are its
                            // interlocking combinations linked to an input and an output, using
                            // each combination's Id, cast from uint to int, as the interlocking
                            // index.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination I in _CurrentControlUnit.InterlockingCombinations)
                            {
                                I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                                I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                            }

                        }
                        else if (sl[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            // Same sequence for the V25 section, which uses a
                            // G3ControlUnitWithMB5012 and ReadControlUnit_V25.
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit_V25();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination I in _CurrentControlUnit.InterlockingCombinations)
                            {
                                I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                                I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                            }
                        }
                        else if (sl[1] == "TEXTS")
                        {
                            // The document's text table is cleared before reading, so a TEXTS
                            // section replaces the texts instead of adding to them.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (sl[1] == "TIMECHANNELS")
                        {
                            ReadTimeChannels();
                        }
                        else if (sl[1] == "NATIONALHOLIDAYS")
                        {
                            ReadNationalHolidays();
                        }
                        else if (sl[1] == "EXTERNALFAULTS")
                        {
                            ReadExternalFaults();
                        }
                        else if (sl[1] == "FANPHASEFAULTS")
                        {
                            ReadFanPhaseFaults();
                        }
                        else if (sl[1] == "TECHNICALWARNINGS")
                        {
                            ReadTechnicalWarnings();
                        }
                        else if (sl[1] == "EXTERNALTIMECHANNELS")
                        {
                            ReadExternalTimeChannels();
                        }
                    }
                    sl = NextLine();
                }
            }

            // These passes run after the reader is closed, so they see every section whatever its
            // position in the file.
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlLoopUnits();
            UpdateFanControlForInputs();
            // Callers passing false for fEBLWin receive the document as read, without the upgrade
            // step.
            if (fEBLWin)
            {
                DocumentUpgradeHelper.Upgrade(_Doc, 260);
            }

            // Cleared after loading and upgrading, so changes made while the document was read do
            // not leave it marked as modified.
            _Doc.Modified = false;
        }

        /// <summary>
        /// Writes Globals.AllRead and Globals.AllWrite to two new temporary files. It then passes
        /// both paths, each quoted, to an external program at a fixed path. It returns at once when
        /// either buffer is null.
        /// </summary>
        private void DebugGlobals()
        {
            // Compare serialization
            if (Globals.AllRead == null || Globals.AllWrite == null) return;
            String S1 = Globals.AllRead.ToString();
            String S2 = Globals.AllWrite.ToString();
            string F1 = Path.GetTempFileName();
            string F2 = Path.GetTempFileName();
            FileStream f1 = File.OpenWrite(F1);
            FileStream f2 = File.OpenWrite(F2);
            StreamWriter SW;
            SW = new StreamWriter(f1);
            SW.Write(S1);
            SW.Close();
            SW = new StreamWriter(f2);
            SW.Write(S2);
            SW.Close();
            Tools.LaunchProcess("C:\\Program Files\\WinMerge2011\\WinMergeU.exe", "\"" + F1 + "\" \"" + F2 + "\"");
        }


        /// <summary>
        /// Enum.Parse here is case-sensitive and also accepts a numeric string; any other first
        /// token throws ArgumentException.
        /// </summary>
        private void ReadDocumentType()
        {
            string[] S = NextLine();
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), S[0]);
        }
        /// <summary>
        /// Reads a backup stream into doc. Control-unit sections are always read, while the
        /// document-wide sections are read only when fFirstControlUnit is true and are otherwise
        /// skipped with SkipToEND. No document type line is read here, so the site identifier or
        /// the first START line follows the version line directly. Only Modified is reset at the
        /// end; Globals.AllRead, _fEBLWin, the update passes and the upgrade used by Read are not
        /// touched.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            using (var SW = _SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] sl = null;
                RL(); // Skip Version
                string line = RL();
                if (line.StartsWith("START"))
                {
                    sl = line.Split(new[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(line);
                    sl = NextLine();
                }
                while (sl != null && sl.Length > 1)
                {
                    if (sl[0] == "START")
                    {
                        if (sl[1] == "DOCUMENTHISTORY")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadDocumentHistory();
                            }
                            else
                            {
                                // Skipping consumes the whole section, so its inner START lines
                                // are not mistaken for top-level sections by this loop.
                                SkipToEND("DOCUMENTHISTORY");
                            }
                        }
                        else if (sl[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadCUId();
                            }
                            else
                            {
                                SkipToEND("CUID");
                            }
                        }
                        else if (sl[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadConvention();
                            }
                            else
                            {
                                SkipToEND("CONVENTION");
                            }
                        }
                        else if (sl[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadAlgorithms();
                            }
                            else
                            {
                                SkipToEND("ALGORITHMS");
                            }
                        }
                        else if (sl[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadOutputSignalPeriods();
                            }
                            else
                            {
                                SkipToEND("OUTPUTSIGNALPERIODS");
                            }
                        }
                        else if (sl[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadSystem();
                            }
                            else
                            {
                                SkipToEND("SYSTEM");
                            }
                        }
                        else if (sl[1] == "EBLG3CONTROLUNIT")
                        {
                            // Control units are read on every call, and their interlocking
                            // combinations are linked the same way as in Read.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination I in _CurrentControlUnit.InterlockingCombinations)
                            {
                                I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                                I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                            }

                        }
                        else if (sl[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit_V25();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination I in _CurrentControlUnit.InterlockingCombinations)
                            {
                                I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                                I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                            }
                        }
                        else if (sl[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                // On the first control unit the texts are replaced as in Read; on
                                // later calls the texts already in the document are kept.
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                            {
                                SkipToEND("TEXTS");
                            }
                        }
                        else if (sl[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadTimeChannels();
                            }
                            else
                            {
                                SkipToEND("TIMECHANNELS");
                            }
                        }
                        else if (sl[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadNationalHolidays();
                            }
                            else
                            {
                                SkipToEND("NATIONALHOLIDAYS");
                            }
                        }
                        else if (sl[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadExternalFaults();
                            }
                            else
                            {
                                SkipToEND("EXTERNALFAULTS");
                            }
                        }
                        else if (sl[1] == "FANPHASEFAULTS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadFanPhaseFaults();
                            }
                            else
                            {
                                SkipToEND("FANPHASEFAULTS");
                            }
                        }
                        else if (sl[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadTechnicalWarnings();
                            }
                            else
                            {
                                SkipToEND("TECHNICALWARNINGS");
                            }
                        }
                        else if (sl[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadExternalTimeChannels();
                            }
                            else
                            {
                                SkipToEND("EXTERNALTIMECHANNELS");
                            }
                        }
                    }
                    sl = NextLine();
                }
            }

            // Cleared so a document filled from a backup is not reported as modified.
            _Doc.Modified = false;
        }
    }
}
