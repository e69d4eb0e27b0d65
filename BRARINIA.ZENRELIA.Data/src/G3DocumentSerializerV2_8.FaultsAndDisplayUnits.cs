/*
 * Reads and writes the external time channel, external fault, fan phase fault, technical warning,
 * interlocking, alarm presentation and display unit sections of a line-based text document, and
 * holds the top-level Read that drives a whole load. Each section is a START name … END name
 * block: writers emit one key-and-value line per property through WL, with nesting shown by added
 * Tab indentation. Readers pull tokenized lines through NextLine until CheckEnd matches the block
 * name, branch on the first token and fill a new object through the Assign overloads. All readers
 * share one line cursor, so each must consume its block through its END line before returning.
 * Objects that belong to a control unit use _CurrentControlUnit, which Read sets before each
 * control unit block; after the stream is closed, Read runs the update passes, an optional upgrade
 * and clears Modified.
 */
using System;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Data.Units;

using System.IO;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {
        #region ExternalTimeChannels

        /// <summary>
        /// Fills the given channel from one EXTERNALTIMECHANNEL block; only the name line is used
        /// and any other key is read past. The loop also ends at a line with fewer than two tokens,
        /// and the caller's loop then goes on from the line after it.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            for (var L = NextLine(); L.Length > 1 && !CheckEnd(L, "EXTERNALTIMECHANNEL"); L = NextLine())
            {
                if (L[0] == Enums.csNAME)
                {
                    var C = String.Empty;
                    // The Assign overload is chosen by the type of the ref variable, here string,
                    // so the value goes through a typed local before it is stored on the channel.
                    Assign(ref C, L);
                    TC.Name = C;
                }
            }
        }

        /// <summary>
        /// Writes the document's channels in one block, each channel one Tab deeper;
        /// ReadExternalTimeChannels reads this block back.
        /// </summary>
        private void WriteExternalTimeChannels(String Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNELS");

            foreach (var TC in this._Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(TC, Indent + Tab);
            }

            WL(Indent + "END EXTERNALTIMECHANNELS");
        }

        private void ReadExternalTimeChannels()
        {
            // Only a nested START line for a single channel begins a new object; other lines
            // inside the block are skipped. A null or empty token array also ends the loop.
            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csEXTERNALTIMECHANNELS); L = NextLine())
            {
                if (L[0] == Enums.csSTART && L[1] == Enums.csEXTERNALTIMECHANNEL)
                {
                    // The channel starts with an empty name and id 0 and gets _System; its name
                    // comes from the block, and AddSerializing then hands the finished channel to
                    // the document.
                    var EXTIMECHANNEL = new ExternalTimeChannel(String.Empty, 0, this._System);
                    ReadExternalTimeChannel(EXTIMECHANNEL);
                    _Doc.AddSerializing(this, EXTIMECHANNEL);
                }
            }
        }

        #endregion

        #region ExternalFaults

        /// <summary>
        /// Writes one fault as ID and TEXT lines between START and END; ReadExternalFault accepts
        /// the two keys in any order.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, String Indent)
        {
            WL(Indent + "START EXTERNALFAULT");

            WL(Indent + Tab + "ID " + EF.Id);
            WL(Indent + Tab + "TEXT " + EF.Text);

            WL(Indent + "END EXTERNALFAULT");
        }

        private void ReadExternalFault(ExternalFault EF)
        {
            // Stops at the END line or at any line with fewer than two tokens; keys other than
            // TEXT and ID are ignored.
            for (var L = NextLine(); L.Length > 1 && !CheckEnd(L, Enums.csEXTERNALFAULT); L = NextLine())
            {
                if (L[0] == Enums.csTEXT)
                {
                    var C = String.Empty;
                    Assign(ref C, L);
                    EF.Text = C;
                }
                else if (L[0] == Enums.csID)
                {
                    // The uint local selects the unsigned Assign overload for the id.
                    var D = 0U;
                    Assign(ref D, L);
                    EF.Id = D;
                }
            }
        }

        /// <summary>
        /// Fan phase faults are stored flat, one NAME line per fault with no nested START or END,
        /// which is why ReadFanPhaseFaults turns every inner line into a fault.
        /// </summary>
        private void WriteFanPhaseFaults(String Indent)
        {
            WL(Indent + "START FANPHASEFAULTS");

            foreach (var FPBA in this._Doc.FanPhaseFaults)
            {
                WL(Indent + Tab + "NAME " + FPBA.Name);
            }

            WL(Indent + "END FANPHASEFAULTS");
        }

        private void ReadFanPhaseFaults()
        {
            // Every line up to the END line yields one fault, whatever its first token; for a line
            // whose tokens are NAME and Fan1 the fault is named Fan1.
            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csFANPHASEFAULTS); L = NextLine())
            {
                // A line holding only a key gives an empty name.
                var FAU = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(L.Length > 1 ? L[1] : string.Empty, 0, (EBLObject)null);

                // Added straight to the document's collection, not through AddSerializing as the
                // other sections are.
                this._Doc.FanPhaseFaults.Add(FAU);
            }
        }

        /// <summary>
        /// Writes each fault of the document one Tab deeper inside a single EXTERNALFAULTS block.
        /// </summary>
        private void WriteExternalFaults(String Indent)
        {
            WL(Indent + "START EXTERNALFAULTS");

            foreach (var EF in this._Doc.ExternalFaults)
            {
                WriteExternalFault(EF, Indent + Tab);
            }

            WL(Indent + "END EXTERNALFAULTS");
        }

        private void ReadExternalFaults()
        {
            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csEXTERNALFAULTS); L = NextLine())
            {
                if (L[0] == Enums.csSTART && L[1] == Enums.csEXTERNALFAULT)
                {
                    // A fault whose block has no ID line keeps the 0 given here, and one with no
                    // TEXT line keeps the empty text.
                    var EF = new ExternalFault(String.Empty, 0, this._System);
                    ReadExternalFault(EF);
                    _Doc.AddSerializing(this, EF);
                }
            }
        }

        #endregion

        #region TechnicalWarnings

        /// <summary>
        /// The three flags are written through bool's ToString, so they appear as True or False;
        /// the reader passes these lines to the bool Assign overload.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, String Indent)
        {
            WL(Indent + "START TECHNICALWARNING");

            WL(Indent + Tab + "ID " + TW.Id);
            WL(Indent + Tab + "TEXT " + TW.Text);
            WL(Indent + Tab + "DISP " + TW.DisplayOnMainScreen);
            WL(Indent + Tab + "LATCHED " + TW.Latched);
            WL(Indent + Tab + "BUZZER " + TW.Buzzer);

            WL(Indent + "END TECHNICALWARNING");
        }

        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            // Unlike the external fault reader, a single-token line does not end this loop; only
            // the END line, a null or an empty token array does. Unknown keys are skipped.
            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csTECHNICALWARNING); L = NextLine())
            {
                if (L[0] == Enums.csTEXT)
                {
                    var C = String.Empty;
                    Assign(ref C, L);
                    TW.Text = C;
                }
                else if (L[0] == Enums.csID)
                {
                    var D = 0U;
                    Assign(ref D, L);
                    TW.Id = D;
                }
                else if (L[0] == Enums.csDISP)
                {
                    var fDisp = false;
                    Assign(ref fDisp, L);
                    TW.DisplayOnMainScreen = fDisp;
                }
                else if (L[0] == Enums.csLATCHED)
                {
                    var fLatched = false;
                    Assign(ref fLatched, L);
                    TW.Latched = fLatched;
                }
                else if (L[0] == Enums.csBUZZER)
                {
                    var fBuzzer = false;
                    Assign(ref fBuzzer, L);
                    TW.Buzzer = fBuzzer;
                }
            }
        }

        /// <summary>
        /// Writes all technical warnings of the document one Tab deeper inside one
        /// TECHNICALWARNINGS block.
        /// </summary>
        private void WriteTechnicalWarnings(String Indent)
        {
            WL(Indent + "START TECHNICALWARNINGS");

            foreach (var TW in this._Doc.TechnicalWarnings)
            {
                WriteTechnicalWarning(TW, Indent + Tab);
            }

            WL(Indent + "END TECHNICALWARNINGS");
        }

        private void ReadTechnicalWarnings()
        {
            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csTECHNICALWARNINGS); L = NextLine())
            {
                if (L[0] == Enums.csSTART && L[1] == Enums.csTECHNICALWARNING)
                {
                    // Each warning starts with empty text and id 0 and takes its values from its
                    // own nested block before AddSerializing receives it.
                    var TW = new TechnicalWarning(String.Empty, 0, this._System);
                    ReadTechnicalWarning(TW);
                    _Doc.AddSerializing(this, TW);
                }
            }
        }

		#endregion

        #region InterlockingCombinations

        /// <summary>
        /// Builds one combination from its block and ties it to _CurrentControlUnit, so it must run
        /// while a control unit is being read. Keys are matched as literal strings that mirror
        /// WriteInterlockingCombination. The locals are shared between keys of the same type, and
        /// each value is copied to the object right after its Assign.
        /// </summary>
        InterlockingCombination ReadInterlockingCombination()
        {
            var I = new InterlockingCombination(this._CurrentControlUnit);
            // The input and output links are left empty here; Read fills them after the whole
            // control unit block is loaded, by looking up the combination's Id.
            I.SelectedInput = null;
            I.SelectedOutput = null;

            var Id = 0U;
            var Index = 0;
            var Flag = false;
            var Text = String.Empty;

            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csINTERLOCKINGCOMBINATION); L = NextLine())
            {
                if (L[0] == "ID")
                {
                    Assign(ref Id, L);
                    I.Id = Id;
                }
                else if (L[0] == "NAME")
                {
                    Assign(ref Text, L);
                    I.Name = Text;
                }
                else if (L[0] == "AREA")
                {
                    Assign(ref Index, L);
                    I.Area = Index;
                }
                else if (L[0] == "POINT")
                {
                    Assign(ref Index, L);
                    I.Point = Index;
                }
                else if (L[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref Flag, L);
                    I.ActivateBuzzer = Flag;
                }
                else if (L[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref Flag, L);
                    I.LatchingOutput = Flag;
                }
                else if (L[0] == "FAULT")
                {
                    Assign(ref Flag, L);
                    I.Fault = Flag;
                }
                else if (L[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref Index, L);
                    I.FaultDetectionTime = Index;
                }
                else if (L[0] == "TEXT")
                {
                    Assign(ref Text, L);
                    I.Text = Text;
                }
            }

            return I;
        }

        /// <summary>
        /// Writes the same nine keys ReadInterlockingCombination matches; the selected input and
        /// output are not written, since loading rebuilds them from Id.
        /// </summary>
        void WriteInterlockingCombination(InterlockingCombination I, String Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATION");
            WL(Indent + Tab + "ID " + I.Id);
            WL(Indent + Tab + "NAME " + I.Name);
            WL(Indent + Tab + "AREA " + I.Area);
            WL(Indent + Tab + "POINT " + I.Point);
            WL(Indent + Tab + "ACTIVATEBUZZER " + I.ActivateBuzzer);
            WL(Indent + Tab + "LATCHINGOUTPUT " + I.LatchingOutput);
            WL(Indent + Tab + "FAULT " + I.Fault);
            WL(Indent + Tab + "FAULTDETECTIONTIME " + I.FaultDetectionTime);
            WL(Indent + Tab + "TEXT " + I.Text);
			WL(Indent + "END INTERLOCKINGCOMBINATION");
		}

		/// <summary>
		/// Writes every combination of the given collection inside one INTERLOCKINGCOMBINATIONS
		/// block.
		/// </summary>
		void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, String Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATIONS");

			foreach (InterlockingCombination I in L)
			{
                WriteInterlockingCombination(I, Indent);
            }

            WL(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Each nested START INTERLOCKINGCOMBINATION line reads one combination, which gets the
        /// collection as Parent before it is added to Items.
        /// </summary>
        void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csINTERLOCKINGCOMBINATIONS); L = NextLine())
            {
                if (L[0] == Enums.csSTART && L[1] == Enums.csINTERLOCKINGCOMBINATION)
                {
                    var I2 = ReadInterlockingCombination();
                    I2.Parent = I;
                    I.Items.Add(I2);
                }
            }
        }

        #endregion

        #region SelectedAlarmPresentationControlUnits

        /// <summary>
        /// Only the Id of each contained object is stored, taken from ContainedEBLObject, one ID
        /// line per entry.
        /// </summary>
        void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, String Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");

            foreach (AlarmPresentationSelectedControlUnit ACU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + Tab + "ID " + ACU.ContainedEBLObject.Id);
            }

            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Rebuilds entries from ID lines, each holding the control unit and the stored Id only.
        /// The object behind the Id is not looked up here; Read calls
        /// UpdateSelectiveAlarmPresentation once the whole file is in.
        /// </summary>
        void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csSELECTIVEALARMPRESENTATION); L = NextLine())
            {
                if (L[0] == Enums.csID)
                {
                    var AP = new AlarmPresentationSelectedControlUnit(CU);
                    var Id = 0U;
                    Assign(ref Id, L);
                    AP.Id = Id;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(AP);
                }
            }
        }

        #endregion

        #region RS485 Unit Selectors

        /// <summary>
        /// Fills one selector from FUNCTION, CU1, CU2, Z1, Z2, A1 and A2 lines in any order. The
        /// six values are passed to Assign by ref directly on the selector, so they have to stay
        /// fields.
        /// </summary>
        DisplayUnitSelector ReadRS485Selector()
        {
            var INT = new DisplayUnitSelector();

            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csRS485SELECTOR); L = NextLine())
            {
                if (L[0] == Enums.csFUNCTION)
                {
                    // Enum.Parse takes the name that WriteRS485UnitSelectors wrote through the
                    // enum's ToString; it is case-sensitive and throws ArgumentException for a
                    // name the enum lacks, so renaming an enum member breaks files already
                    // written.
                    INT.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), L[1]);
                }
                else if (L[0] == Enums.csCU1)
                {
                    Assign(ref INT.CU1, L);
                }
                else if (L[0] == Enums.csCU2)
                {
                    Assign(ref INT.CU2, L);
                }
                else if (L[0] == Enums.csZ1)
                {
                    Assign(ref INT.Z1, L);
                }
                else if (L[0] == Enums.csZ2)
                {
                    Assign(ref INT.Z2, L);
                }
                else if (L[0] == Enums.csA1)
                {
                    Assign(ref INT.A1, L);
                }
                else if (L[0] == Enums.csA2)
                {
                    Assign(ref INT.A2, L);
                }
            }

            return INT;
        }

        void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csRS485SELECTORS); L = NextLine())
            {
                // Any START line inside the block begins a selector, whatever its second token.
                if (L[0] == Enums.csSTART)
                {
                    Selectors.Add(ReadRS485Selector());
                }
            }
        }

        /// <summary>
        /// Each selector is written inline as a nested RS485SELECTOR block with its seven values
        /// one Tab deeper than the block lines.
        /// </summary>
        void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, String Indent)
        {
            WL(Indent + "START RS485SELECTORS");

			foreach (var S in Selectors)
			{
				WL(Indent + Tab + "START RS485SELECTOR");
                WL(Indent + Tab + Tab + "FUNCTION " + S.SelectorFunction);
                WL(Indent + Tab + Tab + "CU1 " + S.CU1);
                WL(Indent + Tab + Tab + "CU2 " + S.CU2);
                WL(Indent + Tab + Tab + "Z1 " + S.Z1);
                WL(Indent + Tab + Tab + "Z2 " + S.Z2);
                WL(Indent + Tab + Tab + "A1 " + S.A1);
                WL(Indent + Tab + Tab + "A2 " + S.A2);
                WL(Indent + Tab + "END RS485SELECTOR");
            }

            WL(Indent + "END RS485SELECTORS");
        }

		#endregion

		#region Unit Texts

		/// <summary>
		/// Wraps the unit's own text list in a TextDataBase bound to the document and reads it
		/// together with the document's shared Texts.
		/// </summary>
		void ReadRS485UnitTexts(TextRecordList L)
		{
			ReadDisplayUnitTexts(new TextDataBase(this._Doc, L), _Doc.Texts);
		}

		/// <summary>
		/// Same wrapping as ReadRS485UnitTexts, so texts are written through the same TextDataBase
		/// view they are read into.
		/// </summary>
		void WriteRS485Texts(TextRecordList L, String Indent)
		{
			WriteDisplayUnitTexts(new TextDataBase(this._Doc, L), _Doc.Texts, Indent);
		}

		#endregion

		#region DisplayUnits

		/// <summary>
		/// Builds a DisplayUnit owned by _CurrentControlUnit from one DISPLAYUNIT block. Besides
		/// plain keys it handles two nested blocks, RS485 selectors and TEXTS, which their own
		/// readers fill into the unit's lists while consuming their own END lines, so this loop
		/// resumes after them.
		/// </summary>
		DisplayUnit ReadDisplayUnit()
        {
            var DU = new DisplayUnit(String.Empty, 0, this._CurrentControlUnit, 0, false);

            var Id = 0U;
            var Index = 0;
            var FlagOrCount = false;
            var Text = String.Empty;

			for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, Enums.csDISPLAYUNIT); L = NextLine())
            {
                if (L[0] == Enums.csNAME)
                {
                    Assign(ref Text, L);
                    DU.Name = Text;
                }
                else if (L[0] == Enums.csID)
                {
                    Assign(ref Id, L);
                    DU.Id = Id;
                }
                else if (L[0] == Enums.csTYPE)
                {
                    Assign(ref Index, L);
                    DU.Type = Index;
                }
                else if (L[0] == Enums.csBUZZERDISABLED)
                {
                    Assign(ref FlagOrCount, L);
                    DU.BuzzerDisabled = FlagOrCount;
                }
                else if (L[0] == Enums.csEXTERNALPS)
                {
                    Assign(ref FlagOrCount, L);
                    DU.ExternalPowerSupply = FlagOrCount;
                }
                else if (L[0] == Enums.csIS5054)
                {
                    Assign(ref FlagOrCount, L);
                    DU.Is5054 = FlagOrCount;
                }
                else if (L[0] == "FBPPRINTER")
                {
                    Assign(ref FlagOrCount, L);
                    DU.FBPPrinter = FlagOrCount;
                }
                else if (L[0] == "NUMBEROFFATKY")
                {
                    // Both German counts use the uint local Id, so they go through the unsigned
                    // Assign overload.
                    Assign(ref Id, L);
                    DU.NoOfGermanFATKY = Id;
                }
                else if (L[0] == "NUMBEROFFATS")
                {
                    Assign(ref Id, L);
                    DU.NoOfGermanFATS = Id;
                }
                else if (L[0] == Enums.csSTART)
                {
                    // A START line with any other name is ignored, and the lines inside that block
                    // are then met by this loop one by one.
                    if (L[1] == Enums.csRS485SELECTORS)
                    {
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    }
                    else if (L[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
            }

            return DU;
        }

        /// <summary>
        /// Same pattern as ReadDisplayUnit for a DISPLAYUNIT5054 block, with DHCP and network
        /// settings, device name, addresses, server IP and port, kept as text, and without the FBP
        /// printer and German count keys.
        /// </summary>
        DisplayUnit5054 ReadDisplayUnit5054()
        {
            var DU = new DisplayUnit5054(String.Empty, 0, this._CurrentControlUnit, 0, false);

            var Id = 0U;
            var Index = 0;
            var FlagOrCount = false;
            var Text = String.Empty;

            for (var L = NextLine(); L != null && L.Length > 0 && !CheckEnd(L, "DISPLAYUNIT5054"); L = NextLine())
            {
                if (L[0] == Enums.csNAME)
                {
                    Assign(ref Text, L);
                    DU.Name = Text;
                }
                else if (L[0] == Enums.csID)
                {
                    Assign(ref Id, L);
                    DU.Id = Id;
                }
                else if (L[0] == Enums.csTYPE)
                {
                    Assign(ref Index, L);
                    DU.Type = Index;
                }
                else if (L[0] == Enums.csBUZZERDISABLED)
                {
                    Assign(ref FlagOrCount, L);
                    DU.BuzzerDisabled = FlagOrCount;
                }
                else if (L[0] == Enums.csEXTERNALPS)
                {
                    Assign(ref FlagOrCount, L);
                    DU.ExternalPowerSupply = FlagOrCount;
                }
                else if (L[0] == Enums.csIS5054)
                {
                    Assign(ref FlagOrCount, L);
                    DU.Is5054 = FlagOrCount;
                }
                else if (L[0] == "USEDHCP")
                {
                    Assign(ref FlagOrCount, L);
                    DU.UseDHCP = FlagOrCount;
                }

                // From here the checks are separate ifs rather than part of the chain above, so
                // every line is also compared with these keys; since all keys differ, at most one
                // branch still runs for a line.
                if (L[0] == "DEVICENAME")
                {
                    Assign(ref Text, L);
                    DU.DeviceName = Text;
                }
                if (L[0] == "IPADDRESS")
                {
                    Assign(ref Text, L);
                    DU.IPAddress = Text;
                }
                if (L[0] == "NETMASK")
                {
                    Assign(ref Text, L);
                    DU.Netmask = Text;
                }
                if (L[0] == "GATEWAY")
                {
                    Assign(ref Text, L);
                    DU.Gateway = Text;
                }
                if (L[0] == "SERVERIP")
                {
                    Assign(ref Text, L);
                    DU.ServerIPAddress = Text;
                }
                // The START branch hangs off the SERVERPORT check, so it is tested for every line
                // that is not SERVERPORT, which is how the nested selector and TEXTS blocks are
                // reached.
                if (L[0] == "SERVERPORT")
                {
                    Assign(ref Text, L);
                    DU.ServerPort = Text;
                }
                else if (L[0] == Enums.csSTART)
                {
                    if (L[1] == Enums.csRS485SELECTORS)
                    {
						ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    }
                    else if (L[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
            }

			return DU;
		}

        /// <summary>
        /// The second token of each START line picks the unit kind, DISPLAYUNIT or DISPLAYUNIT5054,
        /// matching the block names the writers emit; other START lines are skipped. Each unit gets
        /// the collection as Parent before it is added.
        /// </summary>
        void ReadDisplayUnits(DisplayUnitCollection L)
        {
            for (var I = NextLine(); I != null && I.Length > 0 && !CheckEnd(I, Enums.csDISPLAYUNITS); I = NextLine())
            {
                if (I[0] == Enums.csSTART)
                {
                    if (I[1] == Enums.csDISPLAYUNIT)
                    {
                        DisplayUnit DU = ReadDisplayUnit();
						DU.Parent = L;
                        L.Add(DU);
                    }
                    else if (I[1] == "DISPLAYUNIT5054")
                    {
                        DisplayUnit5054 DU = ReadDisplayUnit5054();
						DU.Parent = L;
						L.Add(DU);
					}
                }
            }
        }

        /// <summary>
        /// Optional keys depend on Type: FBPPRINTER only for the FBP type and both German counts
        /// only for GermanISM; a unit whose Type equals FBP writes FBPPRINTER but no counts, and
        /// other types write neither. The reader accepts these keys for any type.
        /// </summary>
        void WriteDisplayUnit(DisplayUnit DU, String Indent)
        {
            WL(Indent + "START DISPLAYUNIT");

            WL(Indent + Tab + "NAME " + DU.Name);
            WL(Indent + Tab + "ID " + DU.Id);
            WL(Indent + Tab + "TYPE " + DU.Type);
            WL(Indent + Tab + "BUZZERDISABLED " + DU.BuzzerDisabled);
            WL(Indent + Tab + "EXTERNALPS " + DU.ExternalPowerSupply);
            WL(Indent + Tab + "IS5054 " + DU.Is5054);
            if (DU.Type == (Int32)Enums.eDisplayUnitType.FBP)
            {
                WL(Indent + Tab + "FBPPRINTER " + DU.FBPPrinter);
            }
            if (DU.Type == (Int32)Enums.eDisplayUnitType.GermanISM)
            {
                WL(Indent + Tab + "NUMBEROFFATKY " + DU.NoOfGermanFATKY);
                WL(Indent + Tab + "NUMBEROFFATS " + DU.NoOfGermanFATS);
            }
            // The nested selector and text blocks go one Tab deeper after the plain keys;
            // ReadDisplayUnit handles them wherever they appear in the block.
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + Tab);
            WriteRS485Texts(DU.Texts, Indent + Tab);
            WL(Indent + "END DISPLAYUNIT");
        }

        /// <summary>
        /// Writes every 5054 key with no Type conditions, then the same nested selector and text
        /// blocks as WriteDisplayUnit.
        /// </summary>
        void WriteDisplayUnit5054(DisplayUnit5054 DU, String Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054");

            WL(Indent + Tab + "NAME " + DU.Name);
            WL(Indent + Tab + "ID " + DU.Id);
            WL(Indent + Tab + "TYPE " + DU.Type);
            WL(Indent + Tab + "BUZZERDISABLED " + DU.BuzzerDisabled);
            WL(Indent + Tab + "EXTERNALPS " + DU.ExternalPowerSupply);
            WL(Indent + Tab + "IS5054 " + DU.Is5054);
            WL(Indent + Tab + "USEDHCP " + DU.UseDHCP);
            WL(Indent + Tab + "DEVICENAME " + DU.DeviceName);
            WL(Indent + Tab + "IPADDRESS " + DU.IPAddress);
            WL(Indent + Tab + "NETMASK " + DU.Netmask);
            WL(Indent + Tab + "GATEWAY " + DU.Gateway);
            WL(Indent + Tab + "SERVERIP " + DU.ServerIPAddress);
            WL(Indent + Tab + "SERVERPORT " + DU.ServerPort);
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + Tab);
            WriteRS485Texts(DU.Texts, Indent + Tab);
            WL(Indent + "END DISPLAYUNIT5054");
        }

        void WriteDisplayUnits(DisplayUnitCollection L, String Indent)
        {
			WL(Indent + "START DISPLAYUNITS");

			foreach (DisplayUnit DU in L)
			{
                // The 5054 type is tested first so such units get the DISPLAYUNIT5054 block that
                // ReadDisplayUnits looks for; every other item is written as DISPLAYUNIT.
                if(DU is DisplayUnit5054)
                    WriteDisplayUnit5054(DU as DisplayUnit5054, Indent + Tab);
                else
				    WriteDisplayUnit(DU, Indent + Tab);
            }

            WL(Indent + "END DISPLAYUNITS");
        }

		#endregion

		#region Document, Version, Site

        /// <summary>
        /// Each of these three writers emits one bare line with no key; Read takes header lines by
        /// their position, not by a key.
        /// </summary>
        void WriteVersion()
        {
            WL(this.DocumentVersionString);
        }

 		void WriteDocumentType()
		{
			WL(this._Doc.DocumentType.ToString());
		}

		void WriteSiteIdentifier()
        {
            WL(this._Doc.SiteIdentifier);
        }

		#endregion

		/// <summary>
		/// Reads and drops lines until CheckEnd matches the given name, so the next NextLine
		/// returns the line after the matched one.
		/// </summary>
		void SkipToEND(String S)
		{
			for (var L=NextLine(); !CheckEnd(L, S) ; L = NextLine()) 
			{
			}
        }

		#region Read

		/// <summary>
		/// Loads a whole document from the stream into doc: header lines first, then top-level
		/// sections in any order, then the post-load passes. fEBLWin is kept in _fEBLWin and
		/// decides whether the final upgrade runs.
		/// </summary>
		public void Read(IDocument doc, Stream S, Boolean fEBLWin = true)
        {
            // Started fresh on each Read call.
            Globals.AllRead = new StringBuilder();
            _fEBLWin = fEBLWin;
            this._Doc = doc;
            this._System = this._Doc.FireAlarmSystem;

            // The reader decodes UTF-16 little-endian, and this StreamReader constructor also
            // honours a byte order mark. _SR is the shared reader RL and NextLine draw from;
            // disposing it at the end of the using also closes the stream before the update
            // passes.
            using (_SR = new StreamReader(S, Encoding.Unicode))
            {
                String[] L = null;

                //Read Document Header and Start the config
                RL();
				// The first header line is read and not kept; ReadDocumentType then reads the
				// document type.
				ReadDocumentType();
				String SITE = RL();
				// The site line is optional: when it already begins a section it is split at the
				// first space or tab into the two tokens the loop needs, so a START SYSTEM line
				// gives START and SYSTEM. Otherwise it must parse as a Guid, or the Guid
				// constructor throws FormatException, and the next line begins the sections.
				if (SITE.StartsWith(Enums.csSTART))
				{
					L = SITE.Split(new[] { ' ', '\t' }, 2);
				}
				else
				{
					doc.SiteIdentifier = new Guid(SITE);
					L = NextLine();
				}

                //read all other sections
                while (L != null && L.Length > 1)
                {
                    // Only START lines with a known section name run a reader; every other line is
                    // skipped. The loop stops at end of stream or at a line with fewer than two
                    // tokens.
                    if (L[0] == Enums.csSTART)
                    {
                        if (L[1] == Enums.csDOCUMENTHISTORY)
                        {
                            ReadDocumentHistory();
                        }
                        else if (L[1] == Enums.csCUID)
                        {
                            ReadCUId();
                        }
                        else if (L[1] == Enums.csCONVENTION)
                        {
                            ReadConvention();
                        }
                        else if (L[1] == Enums.csALGORITHMS)
                        {
                            ReadAlgorithms();
                        }
                        else if (L[1] == Enums.csOUTPUTSIGNALPERIODS)
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (L[1] == Enums.csSYSTEM)
                        {
                            ReadSystem();
                        }
                        else if (L[1] == "EBLG3CONTROLUNIT")
                        {
                            // Each control unit block replaces _CurrentControlUnit before its
                            // reader runs, since nested readers such as ReadDisplayUnit and
                            // ReadInterlockingCombination attach their objects to it.
                            this._CurrentControlUnit = new G3ControlUnit(String.Empty, 0, this._System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, this._CurrentControlUnit);
                            // Links are resolved only after ReadControlUnit returns, so the lookup
                            // does not depend on where inputs and outputs appear in the block; the
                            // combination's Id serves as the interlocking index, so Id 3 is looked
                            // up as index 3.
                            foreach (var I in this._CurrentControlUnit.InterlockingCombinations)
                            {
                                I.SelectedInput = this._Doc.FindInputWithInterlockingIndex(this._CurrentControlUnit, (Int32)I.Id);
                                I.SelectedOutput = this._Doc.FindOutputWithInterlockingIndex(this._CurrentControlUnit, (Int32)I.Id);
                            }
                        }
                        else if (L[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            // Same steps for the _V25 block, which builds a
                            // G3ControlUnitWithMB5012 and reads it with ReadControlUnit_V25.
                            this._CurrentControlUnit = new G3ControlUnitWithMB5012(String.Empty, 0, this._System);
                            ReadControlUnit_V25();
                            _Doc.AddSerializing(this, this._CurrentControlUnit);
                            foreach (var I in this._CurrentControlUnit.InterlockingCombinations)
                            {
                                I.SelectedInput = this._Doc.FindInputWithInterlockingIndex(this._CurrentControlUnit, (Int32)I.Id);
                                I.SelectedOutput = this._Doc.FindOutputWithInterlockingIndex(this._CurrentControlUnit, (Int32)I.Id);
                            }
                        }
                        else if (L[1] == Enums.csTEXTS)
                        {
                            // Existing records are cleared first, so the file's texts replace the
                            // document's texts instead of adding to them.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (L[1] == Enums.csTIMECHANNELS)
                        {
                            ReadTimeChannels();
                        }
                        else if (L[1] == Enums.csNATIONALHOLIDAYS)
                        {
                            ReadNationalHolidays();
                        }
                        else if (L[1] == Enums.csEXTERNALFAULTS)
                        {
                            ReadExternalFaults();
                        }
                        else if (L[1] == Enums.csFANPHASEFAULTS)
                        {
                            ReadFanPhaseFaults();
                        }
                        else if (L[1] == Enums.csTECHNICALWARNINGS)
                        {
                            ReadTechnicalWarnings();
                        }
                        else if (L[1] == Enums.csEXTERNALTIMECHANNELS)
                        {
                            ReadExternalTimeChannels();
                        }
                    }

                    // Each section reader has consumed its block through END, so this fetches the
                    // next top-level line.
                    L = NextLine();
                }
            }

			// These passes run after the whole stream is read, so they see every control unit and
			// section.
			UpdateSelectiveAlarmPresentation();

			UpdateFanControlLoopUnits();

			UpdateFanControlForInputs();

			//update the document to the latest version
			if (_fEBLWin) DocumentUpgradeHelper.Upgrade(_Doc, 280);

			// Cleared last, after any upgrade, so a freshly loaded document ends unmodified
			// whatever the upgrade set.
			_Doc.Modified = false;
        }

		#endregion
	}
}
