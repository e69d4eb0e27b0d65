/*
 * Reads and writes sections of a line-based text document: time channels, external time channels,
 * external faults, fan phase faults, technical warnings, interlocking combinations, selective
 * alarm presentation, display units with their selectors and texts, and a few header lines. Each
 * writer emits a START tag line, then one indented line per field holding a keyword and its value,
 * then any nested blocks, then a matching END line. Each reader calls NextLine repeatedly, acts on
 * the first token and stops when CheckEnd recognises the end of its block. Collection readers
 * create an empty object and let a single-item reader consume lines up to that item's own end.
 * They then add the object to the document or owning collection, so every nested reader must leave
 * the stream just past its block. The methods share the document (_Doc), the system (_System) and
 * the control unit being read (_CurrentControlUnit).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Compiling;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
    {

        #region New time channels (version 2.1.2)

        /// <summary>
        /// Consumes the body of a TIMECHANNELS block. For each START TIMECHANNEL line, an empty
        /// internal channel is handed to ReadTimeChannel to be filled, and only then is it
        /// registered with the document through AddSerializing. Other lines are ignored. The loop
        /// ends at the block end or at any line with fewer than two tokens.
        /// </summary>
        private void ReadTimeChannels()
        {
            for (string[] Instr = NextLine(); (Instr.Length > 1) && (!CheckEnd(Instr, "TIMECHANNELS")); Instr = NextLine())
            {
                if (Instr[0] == "START")
                    if (Instr[1] == "TIMECHANNEL")
                    {
                        InternalTimeChannel tc = new InternalTimeChannel("", 0, _System);
                        ReadTimeChannel(tc);
                        _Doc.AddSerializing(this, tc);
                    }
            }
        }
        #endregion

        #region External timechannels (version 2.0.0)

        /// <summary>
        /// Writes one external time channel as a three-line block; only the name is stored, and the
        /// name is the only property ReadExternalTimeChannel sets.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Fills TC from NAME lines until the EXTERNALTIMECHANNEL end; if several NAME lines
        /// appear, the last one wins, and other keywords are skipped.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            for (string[] Instr = NextLine(); (Instr.Length > 1) && (!CheckEnd(Instr, "EXTERNALTIMECHANNEL")); Instr = NextLine())
            {
                if (Instr[0] == "NAME")
                {
                    string s = string.Empty;
                    Assign(ref s, Instr);
                    TC.Name = s;
                }
            }
        }

        /// <summary>
        /// Writes every external time channel of the document inside an EXTERNALTIMECHANNELS block,
        /// each one tab deeper than the enclosing tags.
        /// </summary>
        private void WriteExternalTimeChannels(string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
                WriteExternalTimeChannel(TC, Indent + "\t");
            WL(Indent + "END EXTERNALTIMECHANNELS");

        }

        private void ReadExternalTimeChannels()
        {
            // The guard treats a null or empty token array as the end of the block, as most
            // readers below do.
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "EXTERNALTIMECHANNELS"))); Instr = NextLine())
            {
                if (Instr[0] == "START")
                    if (Instr[1] == "EXTERNALTIMECHANNEL")
                    {
                        // The channel starts empty and is filled by ReadExternalTimeChannel, which
                        // consumes its lines through its own end, before AddSerializing registers
                        // it.
                        ExternalTimeChannel tc = new ExternalTimeChannel("", 0, _System);
                        ReadExternalTimeChannel(tc);
                        _Doc.AddSerializing(this, tc);
                    }
            }
        }

        #endregion

        #region External faults

        /// <summary>
        /// The ID is written with uint.ToString and read back by ReadExternalFault into a uint.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            WL(Indent + "START EXTERNALFAULT");
            WL(Indent + "\tID " + EF.Id.ToString());
            WL(Indent + "\tTEXT " + EF.Text);
            WL(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// Reads ID and TEXT in any order until the EXTERNALFAULT end. The loop also stops at a
        /// line with fewer than two tokens, so each field line here needs a value after its keyword
        /// for reading of the block to continue.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            for (string[] Instr = NextLine(); (Instr.Length > 1) && (!CheckEnd(Instr, "EXTERNALFAULT")); Instr = NextLine())
            {
                if (Instr[0] == "TEXT")
                {
                    string s = string.Empty;
                    Assign(ref s, Instr);
                    EF.Text = s;
                }
                else if (Instr[0] == "ID")
                {
                    uint i = 0;
                    Assign(ref i, Instr);
                    EF.Id = i;
                }
            }
        }

        #endregion

        /// <summary>
        /// Only names are written, one NAME line per fault; ReadFanPhaseFaults rebuilds each object
        /// from its name through the factory.
        /// </summary>
        private void WriteFanPhaseFaults(string Indent)
        {
            WL(Indent + "START FANPHASEFAULTS");
            foreach (EBLObject TW in _Doc.FanPhaseFaults)
                WL(Indent + "\tNAME " + TW.Name);
            WL(Indent + "END FANPHASEFAULTS");
        }

        /// <summary>
        /// Unlike the other collection readers, this adds each new input straight to
        /// _Doc.FanPhaseFaults rather than registering it through AddSerializing.
        /// </summary>
        private void ReadFanPhaseFaults()
        {
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "FANPHASEFAULTS"))); Instr = NextLine())
            {
                // Every line inside the block is taken as a fan phase fault name, with no check of
                // its first token. A line holding a bare NAME with no value gives an empty name.
                EBLObject TW = EBLObjectFactory.Instance.CreateFanPhaseFaultInput((Instr.Length > 1) ? Instr[1] : string.Empty, 0, null);
                _Doc.FanPhaseFaults.Add(TW);
            }
        }

        #region External faults (version 3.1.4)

        /// <summary>
        /// Writes every external fault in its own nested block, one tab deeper; ReadExternalFaults
        /// reads them back.
        /// </summary>
        private void WriteExternalFaults(string Indent)
        {
            WL(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault EF in _Doc.ExternalFaults)
                WriteExternalFault(EF, Indent + "\t");
            WL(Indent + "END EXTERNALFAULTS");
        }

        private void ReadExternalFaults()
        {
            // After a START EXTERNALFAULT line, ReadExternalFault consumes lines through that
            // fault's end, so this loop resumes on the line after it; the filled fault is then
            // registered with AddSerializing.
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "EXTERNALFAULTS"))); Instr = NextLine())
            {
                if (Instr[0] == "START")
                    if (Instr[1] == "EXTERNALFAULT")
                    {
                        ExternalFault EF = new ExternalFault("", 0, _System);
                        ReadExternalFault(EF);
                        _Doc.AddSerializing(this, EF);
                    }
            }
        }
        #endregion


        #region Technical warnings

        /// <summary>
        /// Writes the five warning fields. The three booleans are written with bool.ToString,
        /// giving True or False, and the reader passes those tokens to Assign.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
        {
            WL(Indent + "START TECHNICALWARNING");
            WL(Indent + "\tID " + TW.Id.ToString());
            WL(Indent + "\tTEXT " + TW.Text);
            WL(Indent + "\tDISP " + TW.DisplayOnMainScreen.ToString());
            WL(Indent + "\tLATCHED " + TW.Latched.ToString());
            WL(Indent + "\tBUZZER " + TW.Buzzer.ToString());
            WL(Indent + "END TECHNICALWARNING");
        }

        /// <summary>
        /// Reads fields in any order until the TECHNICALWARNING end; a repeated keyword overwrites
        /// the earlier value and unlisted keywords are skipped.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "TECHNICALWARNING"))); Instr = NextLine())
            {
                if (Instr[0] == "TEXT")
                {
                    string s = string.Empty;
                    // The length check makes a TEXT line with no value leave Text empty instead of
                    // handing Assign a line without a value token.
                    if (Instr.Length > 1)
                        Assign(ref s, Instr);
                    TW.Text = s;
                }
                else if (Instr[0] == "ID")
                {
                    uint i = 0;
                    Assign(ref i, Instr);
                    TW.Id = i;
                }
                else if (Instr[0] == "DISP")
                {
                    bool b = false;
                    Assign(ref b, Instr);
                    TW.DisplayOnMainScreen = b;
                }
                else if (Instr[0] == "LATCHED")
                {
                    bool b = false;
                    Assign(ref b, Instr);
                    TW.Latched = b;
                }
                else if (Instr[0] == "BUZZER")
                {
                    bool b = false;
                    Assign(ref b, Instr);
                    TW.Buzzer = b;
                }
            }
        }

        /// <summary>
        /// Writes every technical warning of the document inside a TECHNICALWARNINGS block, one tab
        /// deeper.
        /// </summary>
        private void WriteTechnicalWarnings(string Indent)
        {
            WL(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
                WriteTechnicalWarning(TW, Indent + "\t");
            WL(Indent + "END TECHNICALWARNINGS");

        }

        private void ReadTechnicalWarnings()
        {
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "TECHNICALWARNINGS"))); Instr = NextLine())
            {
                // Only a START TECHNICALWARNING line starts a warning; ReadTechnicalWarning
                // consumes its lines through its end before AddSerializing registers it.
                if (Instr[0] == "START")
                    if (Instr[1] == "TECHNICALWARNING")
                    {
                        TechnicalWarning TW = new TechnicalWarning("", 0, _System);
                        ReadTechnicalWarning(TW);
                        _Doc.AddSerializing(this, TW);
                    }
            }
        }

        #endregion

        #region Interlocking

        /// <summary>
        /// Builds one interlocking combination owned by the shared _CurrentControlUnit, so the
        /// result belongs to whichever unit is current when this is called. SelectedInput and
        /// SelectedOutput are cleared and no keyword here sets them, so they are null after
        /// reading. The locals i, ii, b and s are reused by every keyword of their type, and each
        /// branch copies the value into its own property at once.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination I = new InterlockingCombination(_CurrentControlUnit);
            I.SelectedInput = null;
            I.SelectedOutput = null;
            uint i = 0;
            int ii = 0;
            bool b = false;
            string s = string.Empty;
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "INTERLOCKINGCOMBINATION"))); Instr = NextLine())
            {
                if (Instr[0] == "ID")
                {
                    Assign(ref i, Instr);
                    I.Id = i;
                }
                else if (Instr[0] == "NAME")
                {
                    Assign(ref s, Instr);
                    I.Name = s;
                }
                else if (Instr[0] == "AREA")
                {
                    Assign(ref ii, Instr);
                    I.Area = ii;
                }
                else if (Instr[0] == "POINT")
                {
                    Assign(ref ii, Instr);
                    I.Point = ii;
                }
                else if (Instr[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref b, Instr);
                    I.ActivateBuzzer = b;
                }
                else if (Instr[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref b, Instr);
                    I.LatchingOutput = b;
                }
                else if (Instr[0] == "FAULT")
                {
                    Assign(ref b, Instr);
                    I.Fault = b;
                }
                else if (Instr[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref ii, Instr);
                    I.FaultDetectionTime = ii;
                }
                else if (Instr[0] == "TEXT")
                {
                    Assign(ref s, Instr);
                    I.Text = s;
                }
            }
            return I;
        }

        /// <summary>
        /// Writes the same nine keywords that ReadInterlockingCombination recognises; SelectedInput
        /// and SelectedOutput are not written.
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
        /// Writes every combination in L between INTERLOCKINGCOMBINATIONS tags, passing the same
        /// Indent to each item.
        /// </summary>
        private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATIONS");
            foreach (InterlockingCombination X in L)
                WriteInterlockingCombination(X, Indent);
            WL(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            // Each combination read is given the collection as Parent before it is added to
            // I.Items, so it is already linked to its owner when it joins the list.
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "INTERLOCKINGCOMBINATIONS"))); Instr = NextLine())
            {
                if (Instr[0] == "START")
                    if (Instr[1] == "INTERLOCKINGCOMBINATION")
                    {
                        InterlockingCombination X = ReadInterlockingCombination();
                        X.Parent = I;
                        I.Items.Add(X);
                    }
            }
        }

        #endregion

        #region Selected Alarm Presentation

        /// <summary>
        /// Writes one ID line per selected control unit, taking the id from the object each entry
        /// wraps through ContainedEBLObject.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit SelCU in CU.SelectiveAlarmPresentationControlUnits.Items)
                WL(Indent + "\tID " + SelCU.ContainedEBLObject.Id.ToString());
            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// For each ID line, creates a new AlarmPresentationSelectedControlUnit owned by CU, stores
        /// the read number in that entry's own Id and adds it to CU's list. No lookup of the object
        /// with that id happens here. Lines other than ID are skipped.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "SELECTIVEALARMPRESENTATION"))); Instr = NextLine())
            {
                if (Instr[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit SelCU = new AlarmPresentationSelectedControlUnit(CU);
                    uint i = 0;
                    Assign(ref i, Instr);
                    SelCU.Id = i;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(SelCU);
                }
            }
        }

        #endregion

    
        #region RS485 features

        /// <summary>
        /// Reads one selector until the RS485SELECTOR end. CU1, CU2, Z1, Z2, A1 and A2 are passed
        /// by ref, which the language allows only for fields and variables, so Assign writes them
        /// directly into S.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector S = new DisplayUnitSelector();
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "RS485SELECTOR"))); Instr = NextLine())
            {
                if (Instr[0] == "FUNCTION")
                    S.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), Instr[1]);
                else if (Instr[0] == "CU1")
                    Assign(ref S.CU1, Instr);
                else if (Instr[0] == "CU2")
                    Assign(ref S.CU2, Instr);
                else if (Instr[0] == "Z1")
                    Assign(ref S.Z1, Instr);
                else if (Instr[0] == "Z2")
                    Assign(ref S.Z2, Instr);
                else if (Instr[0] == "A1")
                    Assign(ref S.A1, Instr);
                else if (Instr[0] == "A2")
                    Assign(ref S.A2, Instr);
            }
            return S;
        }

        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            // Any line whose first token is START adds a selector, whatever its second token;
            // ReadRS485Selector then consumes lines through the selector's end, so this loop
            // resumes after that block.
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "RS485SELECTORS"))); Instr = NextLine())
            {
                if (Instr[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }
            }
        }
        
        /// <summary>
        /// Writes each selector's seven fields two tabs deeper than Indent inside its own
        /// RS485SELECTOR block. The block and keyword names match those tested by
        /// ReadRS485UnitSelectors and ReadRS485Selector.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector S in Selectors)
            {
                WL(Indent + "\tSTART RS485SELECTOR");
                WL(Indent + "\t\tFUNCTION " + S.SelectorFunction.ToString());
                WL(Indent + "\t\tCU1 " + S.CU1.ToString());
                WL(Indent + "\t\tCU2 " + S.CU2.ToString());
                WL(Indent + "\t\tZ1 " + S.Z1.ToString());
                WL(Indent + "\t\tZ2 " + S.Z2.ToString());
                WL(Indent + "\t\tA1 " + S.A1.ToString());
                WL(Indent + "\t\tA2 " + S.A2.ToString());
                WL(Indent + "\tEND RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }

        /// <summary>
        /// Wraps the unit's text list in a TextDataBase tied to the document and passes it, with
        /// the document's Texts, to ReadDisplayUnitTexts. WriteRS485Texts does the same for
        /// writing.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            TextDataBase TDB = new TextDataBase(_Doc, L);
            ReadDisplayUnitTexts(TDB, _Doc.Texts);
        }

        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            TextDataBase TDB = new TextDataBase(_Doc, L);
            WriteDisplayUnitTexts(TDB, _Doc.Texts, Indent);
        }

        #endregion

        #region RS485 units

        /// <summary>
        /// Reads a plain display unit owned by the shared _CurrentControlUnit. Nested
        /// RS485SELECTORS and TEXTS blocks are read into the unit's own collections, and their
        /// readers consume through their end lines, so this loop resumes on the next field.
        /// FBPPRINTER and the two count keywords are written only for some types, and when they are
        /// absent the properties keep their constructor values.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit DU = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
            uint i = 0;
            int ii = 0;
            bool b = false;
            string s = string.Empty;
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "DISPLAYUNIT"))); Instr = NextLine())
            {
                if (Instr[0] == "NAME")
                {
                    Assign(ref s, Instr);
                    DU.Name = s;
                }
                else if (Instr[0] == "ID")
                {
                    Assign(ref i, Instr);
                    DU.Id = i;
                }
                else if (Instr[0] == "TYPE")
                {
                    Assign(ref ii, Instr);
                    DU.Type = ii;
                }
                else if (Instr[0] == "BUZZERDISABLED")
                {
                    Assign(ref b, Instr);
                    DU.BuzzerDisabled = b;
                }
                else if (Instr[0] == "EXTERNALPS")
                {
                    Assign(ref b, Instr);
                    DU.ExternalPowerSupply = b;
                }
                else if (Instr[0] == "IS5054")
                {
                    Assign(ref b, Instr);
                    DU.Is5054 = b;
                }
                else if (Instr[0] == "FBPPRINTER")
                {
                    Assign(ref b, Instr);
                    DU.FBPPrinter = b;
                }
                else if (Instr[0] == "NUMBEROFFATKY")
                {
                    Assign(ref i, Instr);
                    DU.NoOfGermanFATKY = i;
                }
                else if (Instr[0] == "NUMBEROFFATS")
                {
                    Assign(ref i, Instr);
                    DU.NoOfGermanFATS = i;
                }
                else if (Instr[0] == "START")
                {
                    if (Instr[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (Instr[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
            }
            return DU;
        }

        /// <summary>
        /// Reads a DISPLAYUNIT5054 block with the same common fields as ReadDisplayUnit plus
        /// network settings. DEVICENAME, IPADDRESS, NETMASK, GATEWAY, SERVERIP and SERVERPORT are
        /// kept as strings, with no format check made here.
        /// </summary>
        private DisplayUnit5054 ReadDisplayUnit5054()
        {
            DisplayUnit5054 DU = new DisplayUnit5054("", 0, _CurrentControlUnit, 0, false);
            uint i = 0;
            int ii = 0;
            bool b = false;
            string s = string.Empty;
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "DISPLAYUNIT5054"))); Instr = NextLine())
            {
                
                if (Instr[0] == "NAME")
                {
                    Assign(ref s, Instr);
                    DU.Name = s;
                }
                else if (Instr[0] == "ID")
                {
                    Assign(ref i, Instr);
                    DU.Id = i;
                }
                else if (Instr[0] == "TYPE")
                {
                    Assign(ref ii, Instr);
                    DU.Type = ii;
                }
                else if (Instr[0] == "BUZZERDISABLED")
                {
                    Assign(ref b, Instr);
                    DU.BuzzerDisabled = b;
                }
                else if (Instr[0] == "EXTERNALPS")
                {
                    Assign(ref b, Instr);
                    DU.ExternalPowerSupply = b;
                }
                else if (Instr[0] == "IS5054")
                {
                    Assign(ref b, Instr);
                    DU.Is5054 = b;
                }
                else if (Instr[0] == "USEDHCP")
                {
                    Assign(ref b, Instr);
                    DU.UseDHCP = b;
                }
                // From here the tests are separate if statements rather than else-if. Because
                // every keyword differs, a line still matches at most one branch. The final else
                // belongs only to the SERVERPORT test, so a START line is handled whenever its
                // first token is not SERVERPORT.
                if (Instr[0] == "DEVICENAME")
                {
                    Assign(ref s, Instr);
                    DU.DeviceName = s;
                }
                if (Instr[0] == "IPADDRESS")
                {
                    Assign(ref s, Instr);
                    DU.IPAddress = s;
                }
                if (Instr[0] == "NETMASK")
                {
                    Assign(ref s, Instr);
                    DU.Netmask = s;
                }
                if (Instr[0] == "GATEWAY")
                {
                    Assign(ref s, Instr);
                    DU.Gateway = s;
                }
                if (Instr[0] == "SERVERIP")
                {
                    Assign(ref s, Instr);
                    DU.ServerIPAddress = s;
                }
                if (Instr[0] == "SERVERPORT")
                {
                    Assign(ref s, Instr);
                    DU.ServerPort = s;
                }
                else if (Instr[0] == "START")
                {
                    if (Instr[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (Instr[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
            }
            return DU;
        }

        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            for (string[] Instr = NextLine(); ((Instr != null) && (Instr.Length != 0) && (!CheckEnd(Instr, "DISPLAYUNITS"))); Instr = NextLine())
            {
                // Dispatches on the second token: START DISPLAYUNIT reads a plain unit and START
                // DISPLAYUNIT5054 a network unit. Each unit gets L as Parent before it is added to
                // L.
                if (Instr[0] == "START")
                {
                    if (Instr[1] == "DISPLAYUNIT")
                    {
                        DisplayUnit DU = ReadDisplayUnit();
                        DU.Parent = L;
                        L.Add(DU);
                    }
                    else if (Instr[1] == "DISPLAYUNIT5054")
                    {
                        DisplayUnit5054 DU = ReadDisplayUnit5054();
                        DU.Parent = L;
                        L.Add(DU);
                    }
                }
            }
        }

        private void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tIS5054 " + DU.Is5054.ToString());
            // Type decides the optional lines. A Type 0 unit gets FBPPRINTER and no count lines; a
            // Type 5 unit gets NUMBEROFFATKY and NUMBEROFFATS but no FBPPRINTER; any other type
            // gets none of the three.
            if (DU.Type == 0)
                WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter.ToString());
            if (DU.Type == 5)
                WL(Indent + "\tNUMBEROFFATKY " + DU.NoOfGermanFATKY.ToString());
            if (DU.Type == 5)
                WL(Indent + "\tNUMBEROFFATS " + DU.NoOfGermanFATS.ToString());
            // Selectors and texts are written after the fields, each as a nested block one tab
            // deeper.
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT");
        }

        /// <summary>
        /// Writes every 5054 field whatever Type holds, then the nested selectors and texts,
        /// mirroring the keywords ReadDisplayUnit5054 recognises.
        /// </summary>
        private void WriteDisplayUnit5054(DisplayUnit5054 DU, string Indent)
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


        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit DU in L)
            {
                // The 5054 test must come first. A DisplayUnit5054 is also a DisplayUnit, which
                // the as-cast requires, so without this branch it would go out as a plain
                // DISPLAYUNIT block without its network fields.
                if (DU is DisplayUnit5054)
                {
                    var du5054 = DU as DisplayUnit5054;
                    WriteDisplayUnit5054(du5054, Indent + "\t");
                }
                else
                {
                    WriteDisplayUnit(DU, Indent + "\t");
                }
            }
            WL(Indent + "END DISPLAYUNITS");
        }

        #endregion

        #region Document serialization

        /// <summary>
        /// WriteVersion, WriteDocumentType and WriteSiteIdentifier each emit a bare value as a
        /// whole line with no keyword, so only the line's position in the output tells what it
        /// holds.
        /// </summary>
        private void WriteVersion()
        {
            WL(DocumentVersionString);
        }

        private void WriteDocumentType()
        {
            WL(_Doc.DocumentType);
        }
        private void WriteSiteIdentifier()
        {
            WL(_Doc.SiteIdentifier);
        }

        /// <summary>
        /// Discards lines until CheckEnd matches S. The matching line has already been taken by
        /// NextLine, so the stream is left just past the end of that block.
        /// </summary>
        private void SkipToEND(string S)
        {
            for (string[] Line = NextLine(); !CheckEnd(Line, S); Line = NextLine())
                ;
        }
        #endregion

    }
}
