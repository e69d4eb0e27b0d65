/*
 * Reads and writes the text form of a document, in which each section is a "START name" line, one
 * "KEY value" line per field and a matching "END name" line. Writers emit tab-indented lines
 * through WL. Readers pull token arrays from NextLine until CheckEnd sees their section's END, and
 * dispatch on the first token, so keys may come in any order and unknown keys are ignored. Read
 * and ReadFromBackup set the shared fields _Doc, _System, _SR and _CurrentControlUnit before any
 * section reader runs, and nested readers depend on those fields. After loading, Read resolves
 * cross-references and runs the document fix-ups.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.IO;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// Serializer for the version 2.4 document format
	/// </summary>
	public partial class G3DocumentSerializerV2_4 : IDocumentSerializer
    {
        #region Reading and writing methods

        /// <summary>
        /// Writes only the channel's NAME between the block markers, and ReadExternalTimeChannel
        /// reads back only that key.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\t" + "NAME " + TC.Name);
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Fills a channel the caller has already constructed. Only NAME is recognised, so the Id
        /// keeps whatever value the caller gave it.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            // Besides the END check, the loop stops at any line that splits into a single token.
            for (string[] S = NextLine(); S.Length > 1 && !CheckEnd(S, "EXTERNALTIMECHANNEL"); S = NextLine())
            {
                if (S[0] == "NAME")
                {
                    string text = string.Empty;
                    Assign(ref text, S);
                    TC.Name = text;
                }
            }
        }

        /// <summary>
        /// Each channel block is nested one tab deeper than the EXTERNALTIMECHANNELS markers.
        /// </summary>
        private void WriteExternalTimeChannels(string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel C in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(C, Indent + "\t");
            }
            WL(Indent + "END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// Only "START EXTERNALTIMECHANNEL" headers start a child; every other line before END
        /// EXTERNALTIMECHANNELS is ignored.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "EXTERNALTIMECHANNELS"); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "EXTERNALTIMECHANNEL")
                {
                    // Starts from an empty name and id 0, bound to the current fire alarm system.
                    // The child reader overwrites the fields before the channel is registered with
                    // the document.
                    ExternalTimeChannel TC = new ExternalTimeChannel("", 0u, _System);
                    ReadExternalTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
            }
        }

        /// <summary>
        /// The reader accepts ID and TEXT in either order.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            WL(Indent + "START EXTERNALFAULT");
            WL(Indent + "\t" + "ID " + EF.Id);
            WL(Indent + "\t" + "TEXT " + EF.Text);
            WL(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// A key that is absent from the block leaves the constructor value on the fault ("" or 0).
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            for (string[] S = NextLine(); S.Length > 1 && !CheckEnd(S, "EXTERNALFAULT"); S = NextLine())
            {
                if (S[0] == "TEXT")
                {
                    string text = string.Empty;
                    Assign(ref text, S);
                    EF.Text = text;
                }
                else if (S[0] == "ID")
                {
                    uint value = 0u;
                    Assign(ref value, S);
                    EF.Id = value;
                }
            }
        }

        private void WriteExternalFaults(string Indent)
        {
            WL(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault F in _Doc.ExternalFaults)
            {
                WriteExternalFault(F, Indent + "\t");
            }
            WL(Indent + "END EXTERNALFAULTS");
        }

        /// <summary>
        /// Mirrors ReadExternalTimeChannels. Each START EXTERNALFAULT header yields one fault,
        /// which is filled and then registered through AddSerializing.
        /// </summary>
        private void ReadExternalFaults()
        {
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "EXTERNALFAULTS"); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "EXTERNALFAULT")
                {
                    ExternalFault E = new ExternalFault("", 0u, _System);
                    ReadExternalFault(E);
                    _Doc.AddSerializing(this, E);
                }
            }
        }

        private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
        {
            WL(Indent + "START TECHNICALWARNING");
            WL(Indent + "\t" + "ID " + TW.Id);
            WL(Indent + "\t" + "TEXT " + TW.Text);
            WL(Indent + "END TECHNICALWARNING");
        }

        /// <summary>
        /// Same key handling as ReadExternalFault. A missing ID or TEXT keeps the constructor
        /// default.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            for (string[] S = NextLine(); S.Length > 1 && !CheckEnd(S, "TECHNICALWARNING"); S = NextLine())
            {
                if (S[0] == "TEXT")
                {
                    string text = string.Empty;
                    Assign(ref text, S);
                    TW.Text = text;
                }
                else if (S[0] == "ID")
                {
                    uint value = 0u;
                    Assign(ref value, S);
                    TW.Id = value;
                }
            }
        }

        private void WriteTechnicalWarnings(string Indent)
        {
            WL(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning W in _Doc.TechnicalWarnings)
            {
                WriteTechnicalWarning(W, Indent + "\t");
            }
            WL(Indent + "END TECHNICALWARNINGS");
        }

        /// <summary>
        /// Each "START TECHNICALWARNING" header yields one warning, which is registered with the
        /// document once its block has been read.
        /// </summary>
        private void ReadTechnicalWarnings()
        {
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "TECHNICALWARNINGS"); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "TECHNICALWARNING")
                {
                    TechnicalWarning TW = new TechnicalWarning("", 0u, _System);
                    ReadTechnicalWarning(TW);
                    _Doc.AddSerializing(this, TW);
                }
            }
        }


        /// <summary>
        /// The combination is created for _CurrentControlUnit, so the caller must set that field
        /// first. Keys may appear in any order.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination interlockingCombination = new InterlockingCombination(_CurrentControlUnit);
            // Input and output links are not stored in the block. Read resolves them from the Id
            // only after the whole control unit has been loaded.
            interlockingCombination.SelectedInput = null;
            interlockingCombination.SelectedOutput = null;
            // One scratch variable per value type is reused across keys. Each result is copied
            // into the object at once, so the reuse does not mix fields.
            uint value = 0u;
            int intValue = 0;
            bool boolValue = false;
            string text = string.Empty;
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "INTERLOCKINGCOMBINATION"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    this.Assign(ref value, S);
                    interlockingCombination.Id = value;
                }
                else if (S[0] == "NAME")
                {
                    this.Assign(ref text, S);
                    interlockingCombination.Name = text;
                }
                else if (S[0] == "AREA")
                {
                    this.Assign(ref intValue, S);
                    interlockingCombination.Area = intValue;
                }
                else if (S[0] == "POINT")
                {
                    this.Assign(ref intValue, S);
                    interlockingCombination.Point = intValue;
                }
                else if (S[0] == "ACTIVATEBUZZER")
                {
                    this.Assign(ref boolValue, S);
                    interlockingCombination.ActivateBuzzer = boolValue;
                }
                else if (S[0] == "LATCHINGOUTPUT")
                {
                    this.Assign(ref boolValue, S);
                    interlockingCombination.LatchingOutput = boolValue;
                }
                else if (S[0] == "FAULT")
                {
                    this.Assign(ref boolValue, S);
                    interlockingCombination.Fault = boolValue;
                }
                else if (S[0] == "FAULTDETECTIONTIME")
                {
                    this.Assign(ref intValue, S);
                    interlockingCombination.FaultDetectionTime = intValue;
                }
                else if (S[0] == "TEXT")
                {
                    this.Assign(ref text, S);
                    interlockingCombination.Text = text;
                }
            }
            return interlockingCombination;
        }

        /// <summary>
        /// Booleans are written through bool.ToString, which gives "True" or "False".
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATION");
            WL(Indent + "\t" + "ID " + I.Id);
            WL(Indent + "\t" + "NAME " + I.Name);
            WL(Indent + "\t" + "AREA " + I.Area);
            WL(Indent + "\t" + "POINT " + I.Point);
            WL(Indent + "\t" + "ACTIVATEBUZZER " + I.ActivateBuzzer);
            WL(Indent + "\t" + "LATCHINGOUTPUT " + I.LatchingOutput);
            WL(Indent + "\t" + "FAULT " + I.Fault);
            WL(Indent + "\t" + "FAULTDETECTIONTIME " + I.FaultDetectionTime);
            WL(Indent + "\t" + "TEXT " + I.Text);
            WL(Indent + "END INTERLOCKINGCOMBINATION");
        }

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
        /// Each combination gets the collection as its Parent before it is added to Items.
        /// </summary>
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "INTERLOCKINGCOMBINATIONS"); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination iC = ReadInterlockingCombination();
                    iC.Parent = I;
                    I.Items.Add(iC);
                }
            }
        }

        /// <summary>
        /// Writes one ID line per entry, taken from the object each entry contains.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit selectiveAlarmPresentationControlUnit in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + "\t" + "ID " + selectiveAlarmPresentationControlUnit.ContainedEBLObject.Id);
            }
            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Each ID line becomes a placeholder entry built around CU, with only the Id set.
        /// UpdateSelectiveAlarmPresentation later replaces it with an entry built around the
        /// control unit that has that Id.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "SELECTIVEALARMPRESENTATION"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit item = new AlarmPresentationSelectedControlUnit(CU);
                    uint value = 0u;
                    Assign(ref value, S);
                    item.Id = value;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds one selector from its block. Keys not present keep the DisplayUnitSelector
        /// defaults.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector displayUnitSelector = new DisplayUnitSelector();
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "RS485SELECTOR"); S = NextLine())
            {
                if (S[0] == "FUNCTION")
                {
                    // The writer outputs the enum by name through ToString, and Enum.Parse maps
                    // that name back. A name that is not in DisplayUnitSelectorFunction makes
                    // Enum.Parse throw ArgumentException.
                    displayUnitSelector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), S[1]);
                }
                else if (S[0] == "CU1")
                {
                    // Passing these members by ref means CU1 through A2 must be fields, because C#
                    // cannot pass a property by ref.
                    Assign(ref displayUnitSelector.CU1, S);
                }
                else if (S[0] == "CU2")
                {
                    Assign(ref displayUnitSelector.CU2, S);
                }
                else if (S[0] == "Z1")
                {
                    Assign(ref displayUnitSelector.Z1, S);
                }
                else if (S[0] == "Z2")
                {
                    Assign(ref displayUnitSelector.Z2, S);
                }
                else if (S[0] == "A1")
                {
                    Assign(ref displayUnitSelector.A1, S);
                }
                else if (S[0] == "A2")
                {
                    Assign(ref displayUnitSelector.A2, S);
                }
            }
            return displayUnitSelector;
        }

        /// <summary>
        /// Any START line begins a new selector, whatever its second token is.
        /// </summary>
        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "RS485SELECTORS"); S = NextLine())
            {
                if (S[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }
            }
        }

        /// <summary>
        /// Each selector is written as a nested block, with its values two tabs deeper than the
        /// outer markers.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector Selector in Selectors)
            {
                WL(Indent + "\t" + "START RS485SELECTOR");
                WL(Indent + "\t\t" + "FUNCTION " + Selector.SelectorFunction);
                WL(Indent + "\t\t" + "CU1 " + Selector.CU1);
                WL(Indent + "\t\t" + "CU2 " + Selector.CU2);
                WL(Indent + "\t\t" + "Z1 " + Selector.Z1);
                WL(Indent + "\t\t" + "Z2 " + Selector.Z2);
                WL(Indent + "\t\t" + "A1 " + Selector.A1);
                WL(Indent + "\t\t" + "A2 " + Selector.A2);
                WL(Indent + "\t" + "END RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }

        /// <summary>
        /// Uses the shared display-unit text reader: L is wrapped in a TextDataBase for the
        /// document and read against the document's text table.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            ReadDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts);
        }

        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            WriteDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts, Indent);
        }

        /// <summary>
        /// Starts with an empty name, id 0, the current control unit and the other constructor
        /// defaults. Keys absent from the file keep those values.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit displayUnit = new DisplayUnit("", 0u, _CurrentControlUnit, 0, false);
            uint value = 0u;
            int intValue = 0;
            bool boolValue = false;
            string text = string.Empty;
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "DISPLAYUNIT"); S = NextLine())
            {
                if (S[0] == "NAME")
                {
                    Assign(ref text, S);
                    displayUnit.Name = text;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref value, S);
                    displayUnit.Id = value;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref intValue, S);
                    displayUnit.Type = intValue;
                }
                else if (S[0] == "BUZZERDISABLED")
                {
                    Assign(ref boolValue, S);
                    displayUnit.BuzzerDisabled = boolValue;
                }
                else if (S[0] == "EXTERNALPS")
                {
                    Assign(ref boolValue, S);
                    displayUnit.ExternalPowerSupply = boolValue;
                }
                else if (S[0] == "FBPPRINTER")
                {
                    Assign(ref boolValue, S);
                    displayUnit.FBPPrinter = boolValue;
                }
                else if (S[0] == "NUMBEROFFATKY")
                {
                    Assign(ref value, S);
                    displayUnit.NoOfGermanFATKY = value;
                }
                else if (S[0] == "NUMBEROFFATS")
                {
                    Assign(ref value, S);
					displayUnit.NoOfGermanFATS = value;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(displayUnit.SelectiveAlarmPresentationIntervals);
                    }
                    else if (S[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(displayUnit.Texts);
                    }
                }
            }
            return displayUnit;
        }

        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            // Each "START DISPLAYUNIT" yields one unit, which gets L as its Parent before it is
            // added.
            for (string[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "DISPLAYUNITS"); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "DISPLAYUNIT")
                {
                    DisplayUnit DU = ReadDisplayUnit();
                    DU.Parent = L;
                    L.Add(DU);
                }
            }
        }

        /// <summary>
        /// FBPPRINTER is written only when Type is 0, and the two counts only when Type is 5. The
        /// reader accepts whichever keys appear, so for other types those fields reload with the
        /// defaults set in ReadDisplayUnit.
        /// </summary>
        private void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT");
            WL(Indent + "\t" + "NAME " + DU.Name);
            WL(Indent + "\t" + "ID " + DU.Id);
            WL(Indent + "\t" + "TYPE " + DU.Type);
            WL(Indent + "\t" + "BUZZERDISABLED " + DU.BuzzerDisabled);
            WL(Indent + "\t" + "EXTERNALPS " + DU.ExternalPowerSupply);
            if (DU.Type == 0)
            {
                WL(Indent + "\t" + "FBPPRINTER " + DU.FBPPrinter);
            }
            if (DU.Type == 5)
            {
                WL(Indent + "\t" + "NUMBEROFFATKY " + DU.NoOfGermanFATKY);
                WL(Indent + "\t" + "NUMBEROFFATS " + DU.NoOfGermanFATS);
            }
            // Selectors and texts are written after the scalar keys, as nested blocks that
            // ReadDisplayUnit hands to their own readers.
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT");
        }

        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit item in L)
            {
                WriteDisplayUnit(item, Indent + "\t");
            }
            WL(Indent + "END DISPLAYUNITS");
        }

        /// <summary>
        /// Writes the version string as a bare line with no key.
        /// </summary>
        private void WriteVersion()
        {
            WL(DocumentVersionString);
        }

        private void WriteDocumentType()
        {
            WL(_Doc.DocumentType);
        }

        /// <summary>
        /// Guid.ToString gives the hyphenated form, which Read parses back with new Guid when the
        /// line does not start with START.
        /// </summary>
        private void WriteSiteIdentifier()
        {
            WL(_Doc.SiteIdentifier.ToString());
        }

        /// <summary>
        /// Discards every line up to and including the first line that CheckEnd matches for S. This
        /// skips a whole section without interpreting it.
        /// </summary>
        private void SkipToEND(string S)
        {
            for (string[] text = NextLine(); !CheckEnd(text, S); text = NextLine())
            {
            }
        }

        /// <summary>
        /// Loads a full document from S. The stream is read as UTF-16 little-endian: the first line
        /// is discarded, then come the document type, an optional site identifier and the top-level
        /// sections. The result is fixed up, optionally upgraded and marked unmodified.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            // Starts a fresh read buffer, which DebugGlobals later dumps next to the write buffer.
            Globals.AllRead = new System.Text.StringBuilder();

            _fEBLWin = fEBLWin;

			_Doc = doc;
            _System = _Doc.FireAlarmSystem;
            // _SR is disposed when this block ends, so every section reader must run inside it.
            using (_SR = new StreamReader(S, System.Text.Encoding.Unicode))
            {
                string[] strArray = null;
                // The first line is consumed without being checked.
                RL();
                ReadDocumentType();
                // This line is either the first section header or the site identifier.
                string line = RL();
				if (line.StartsWith("START"))
				{
					// Splits at the first space or tab into at most two parts, giving for example
					// ["START", "SYSTEM"], the same shape the loop tests.
					strArray = line.Split(new char[] { (char)32, (char)9 }, 2);
				}
				else
				{
					// A line that does not start with START is taken as the site GUID. new Guid
					// throws FormatException if the text is not a valid GUID.
					doc.SiteIdentifier = new Guid(line);
					strArray = NextLine();
				}

				// Reading stops at the end of the stream or at a line with a single token. Headers
				// that are not recognised are not skipped as a block; their inner lines are walked
				// by this same loop.
				while (strArray != null && strArray.Length > 1)
                {
					if (strArray[0] == "START")
                    {
                        if (strArray[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                        }
                        else if (strArray[1] == "CUID")
                        {
                            ReadCUId();
                        }
                        else if (strArray[1] == "CONVENTION")
                        {
                            ReadConvention();
                        }
                        else if (strArray[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                        }
                        else if (strArray[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (strArray[1] == "SYSTEM")
                        {
                            ReadSystem();
                        }
						else if (strArray[1] == "EBLG3CONTROLUNIT")
						{
							// The new unit must be _CurrentControlUnit before ReadControlUnit
							// runs, because nested readers such as ReadInterlockingCombination and
							// ReadDisplayUnit create their objects for it.
							_CurrentControlUnit = new G3ControlUnit("", 0u, _System);
							ReadControlUnit();
							_Doc.AddSerializing(this, _CurrentControlUnit);//should be only one control unit
							// Links are resolved only once the complete control unit block, with
							// its inputs and outputs, is in memory. Each combination's Id is cast
							// to int and used as the interlocking index.
							foreach (var item in _CurrentControlUnit.InterlockingCombinations)
							{
								item.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)item.Id);
								item.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)item.Id);
							}
						}
						else if (strArray[1] == "TEXTS")
                        {
                            // Clearing first makes the file's texts replace the document's
                            // existing records instead of adding to them.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (strArray[1] == "TIMECHANNELS")
                        {
                            ReadTimeChannels();
                        }
                        else if (strArray[1] == "NATIONALHOLIDAYS")
                        {
                            ReadNationalHolidays();
                        }
                        else if (strArray[1] == "EXTERNALFAULTS")
                        {
                            ReadExternalFaults();
                        }
                        else if (strArray[1] == "TECHNICALWARNINGS")
                        {
                            ReadTechnicalWarnings();
                        }
                        else if (strArray[1] == "EXTERNALTIMECHANNELS")
                        {
                            ReadExternalTimeChannels();
                        }
                    }
                    strArray = NextLine();
                }
            }
            
            // The following functions are fix to bring old verion selective alarm presentation
            // to new ones
            UpdateSelectiveAlarmPresentation();
            // These fix-ups run after the stream has been closed, on the fully loaded document.
            UpdateFanControlForMIO3361FC();
            UpdateFanControlForInputs();

            // The upgrade step runs only when fEBLWin is true.
            if (fEBLWin == true)
                DocumentUpgradeHelper.Upgrade(_Doc, 240);
            // Cleared last, so that changes made by the fix-ups and the upgrade do not leave a
            // freshly loaded document marked as modified.
            _Doc.Modified = false;
        }

        /// <summary>
        /// Dumps the read and write buffers to two temporary files and opens them side by side in
        /// an external comparison tool. It does nothing unless both buffers exist.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null || Globals.AllWrite == null)
                return;

            string all1 = Globals.AllRead.ToString();
            string all2 = Globals.AllWrite.ToString();

            // GetTempFileName creates each file empty, so OpenWrite starts from an empty file.
            var t1 = Path.GetTempFileName();
            var t2 = Path.GetTempFileName();

            var f1 = File.OpenWrite(t1);
            var f2 = File.OpenWrite(t2);

            // Closing each writer flushes it and closes the underlying file stream before the tool
            // is launched.
            var sr1 = new StreamWriter(f1);
            sr1.Write(all1);
            sr1.Close();

            var sr2 = new StreamWriter(f2);
            sr2.Write(all2);
            sr2.Close();

            // here you should have a link to winmerge
            Common.Tools.Tools.LaunchProcess(@"C:\Program Files\WinMerge2011\WinMergeU.exe", '\"' + t1 + '\"' + " " + '\"' + t2 + '\"');

        }

        /// <summary>
        /// Parses the first token of the line as an eDocumentType name. Enum.Parse throws
        /// ArgumentException for a name that is not defined.
        /// </summary>
        private void ReadDocumentType()
        {
            string[] strArray = NextLine();
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), strArray[0]);
        }

        /// <summary>
        /// Reads one control unit from a backup stream into doc. Control unit blocks are always
        /// loaded. Document-wide sections are read only when fFirstControlUnit is true and are
        /// skipped otherwise, so later backups add control units without overwriting shared data.
        /// Unlike Read, this method expects no document-type line and runs no fix-ups or upgrade.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (_SR = new StreamReader(S, System.Text.Encoding.Unicode))
            {
                string[] strArray = null;
                // The first line is discarded, and the next line is immediately checked as a
                // section header or site GUID.
                RL();

                string line = RL();
                if (line.StartsWith("START"))
                {
                    strArray = line.Split(new char[] { (char)32, (char)9 }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(line);
                    strArray = NextLine();
                }

                while (strArray != null && strArray.Length > 1)
                {
                    if (strArray[0] == "START")
                    {
                        if (strArray[1] == "DOCUMENTHISTORY")
                        {
                            // Each document-wide section uses the same gate: read it when
                            // fFirstControlUnit is true, otherwise consume it through its END line
                            // with SkipToEND.
                            if (fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        }
                        else if (strArray[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        }
                        else if (strArray[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        }
                        else if (strArray[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        }
                        else if (strArray[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        }
                        else if (strArray[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        }
                        else if (strArray[1] == "EBLG3CONTROLUNIT")
                        {
                            // Control units are read whatever fFirstControlUnit is, and their
                            // interlocking links are resolved the same way as in Read.
                            _CurrentControlUnit = new G3ControlUnit("", 0u, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);//should be only one control unit
                            foreach (var item in _CurrentControlUnit.InterlockingCombinations)
                            {
                                item.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)item.Id);
                                item.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)item.Id);
                            }
                        }
                        else if (strArray[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                // The document's texts are replaced only for the first control
                                // unit; later backups leave them unchanged.
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                        }
                        else if (strArray[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        }
                        else if (strArray[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        }
                        else if (strArray[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        }
                        else if (strArray[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                                ReadTechnicalWarnings();
                            else
                                SkipToEND("TECHNICALWARNINGS");
                        }
                        else if (strArray[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                        }
                    }
                    strArray = NextLine();
                }
            }
            // Loading a backup leaves the document marked as unmodified.
            _Doc.Modified = false;
        }

        /// <summary>
        /// Update selective alarm presentation for both versions. Old version presentation just 
        /// contain CU's (and FBPs) without knowing identity. User can select a CU (or FBP) as 
        /// selective alarm presentation. But since Branch Set is added we don't know exact position
        /// of FBP.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            // Rebuilds every control unit's list from the Ids read by
            // ReadSelectedAlarmPresentationControlUnits.
            foreach (var CU in _Doc.ControlUnits)
            {
                // The new entries are collected separately because the live collection is being
                // enumerated and cannot be changed inside the foreach.
                SelectiveAlarmPresentationControlUnitCollection tempCol = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (var selAlarmCU in CU.SelectiveAlarmPresentationControlUnits)
                {
                    var fCU = _Doc.FindControlUnit(selAlarmCU.Id);
                    // Entries whose Id matches no control unit are dropped. For example, with
                    // stored Ids 2 and 7 where only unit 2 exists, the rebuilt list holds one
                    // entry.
                    if (fCU != null)
                    {
                        AlarmPresentationSelectedControlUnit newCU = new AlarmPresentationSelectedControlUnit(fCU);
                        newCU.Parent = CU.SelectiveAlarmPresentationControlUnits;
                        tempCol.Add(newCU);
                    }
                }
                
                // Only after the loop is the old list swapped for the rebuilt one, keeping the
                // original order.
                CU.SelectiveAlarmPresentationControlUnits.Clear();
                CU.SelectiveAlarmPresentationControlUnits.AddRange(tempCol.ToArray());
            }
        }

        /// <summary>
        /// Requires _Doc to be a DocumentG3; the cast throws InvalidCastException otherwise.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 doc = (DocumentG3)_Doc;
            // The trimmed line holds one character per flag for the first 30 characters. A line
            // shorter than 30 characters throws IndexOutOfRangeException.
            string data = RL().Trim();
            // '0' maps to false and any other character to true. For example, "10..." sets CUId[0]
            // to true and CUId[1] to false.
            for (int i = 0; i < 30; i++)
            {
                if (data[i] == '0')
                    doc.CUId[i] = false;
                else
                    doc.CUId[i] = true;
            }
            // One more line is consumed and discarded, so the main loop resumes after it.
            data = RL();
        }

        /// <summary>
        /// Returns the MD5 digest of input as uppercase hexadecimal text.
        /// </summary>
        public string CalculateMD5Hash(string input)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Encoding.ASCII turns each non-ASCII character into '?', so strings that differ only
            // in such characters give the same hash.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // Convert the byte array to hexadecimal string
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // "X2" gives two uppercase hex digits per byte, so the 16-byte digest becomes 32
            // characters. For example, byte 0x0A is written as "0A".
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        #endregion

    }
}
