/*
 * Reads and writes a line-based text format for time channels, external faults, fan phase faults,
 * technical warnings, interlocking combinations, selective alarm presentation lists and display
 * units. Writers frame every block with "START X" and "END X" lines and put key/value lines
 * inside, adding one tab of indentation per nesting level. Readers are entered after the block's
 * START line has already been read. Each reader pulls tokenized lines with NextLine, dispatches on
 * the first token, and stops at the line CheckEnd accepts for its block name. Because each nested
 * reader consumes its own END line, the outer loop's next NextLine resumes after the nested block.
 * Built objects go either to _Doc.AddSerializing or into a parent collection with Parent set.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
    {
        /// <summary>
        /// Collects TIMECHANNEL blocks until END TIMECHANNELS is read. Unlike most readers here, it
        /// also stops at any line with fewer than two tokens. Lines that are not "START
        /// TIMECHANNEL" are passed over.
        /// </summary>
        private void ReadTimeChannels()
        {
            string[] values = NextLine();
            while (values.Length > 1 && !CheckEnd(values, "TIMECHANNELS"))
            {
                if (values[0] == "START" && values[1] == "TIMECHANNEL")
                {
                    // A blank channel is created first, filled by ReadTimeChannel from the lines
                    // that follow, and only then registered with the document, so AddSerializing
                    // sees the read values.
                    InternalTimeChannel TC = new InternalTimeChannel("", 0, _System);
                    ReadTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
                values = NextLine();
            }
        }

        /// <summary>
        /// Only the name is stored for an external time channel. With Indent "\t", a channel named
        /// N writes "\tSTART EXTERNALTIMECHANNEL", "\t\tNAME N" and "\tEND EXTERNALTIMECHANNEL".
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Fills an existing channel from its block. NAME is the only key taken; other keys are
        /// read and ignored. The loop also stops at any line with fewer than two tokens.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            string[] values = NextLine();

            while (values.Length > 1 && !CheckEnd(values, "EXTERNALTIMECHANNEL"))
            {
                if (values[0] == "NAME")
                {
                    string Name = string.Empty;
                    // A local is passed by ref and then copied to the property, since a property
                    // cannot be passed as a ref argument.
                    Assign(ref Name, values);
                    TC.Name = Name;
                }

                values = NextLine();
            }
        }

        /// <summary>
        /// Each channel block is nested one tab deeper than the enclosing START/END pair.
        /// </summary>
        private void WriteExternalTimeChannels(string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(TC, Indent + "\t");
            }
            WL(Indent + "END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// A null or empty line ends the loop as well as END EXTERNALTIMECHANNELS. Lines that are
        /// not "START EXTERNALTIMECHANNEL" are skipped.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            string[] values = NextLine();

            while (values != null && values.Length != 0 && !CheckEnd(values, "EXTERNALTIMECHANNELS"))
            {
                if (values[0] == "START" && values[1] == "EXTERNALTIMECHANNEL")
                {
                    // As with time channels, the object is fully read before it is handed to the
                    // document.
                    ExternalTimeChannel TC = new ExternalTimeChannel("", 0, _System);
                    ReadExternalTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }

                values = NextLine();
            }		
        }

        /// <summary>
        /// ID is written before TEXT. The reader matches keys by name, so it does not depend on
        /// this order.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            WL(Indent + "START EXTERNALFAULT");
            WL(Indent + "\tID " + EF.Id.ToString());
            WL(Indent + "\tTEXT " + EF.Text);
            WL(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// Reads ID and TEXT into an existing fault. Unknown keys are ignored, and a line with
        /// fewer than two tokens also ends the loop.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            string[] values = NextLine();

            while (values.Length > 1 && !CheckEnd(values, "EXTERNALFAULT"))
            {
                if (values[0] == "TEXT")
                {
                    string Text = string.Empty;
                    Assign(ref Text, values);
                    EF.Text = Text;
                }
                else if (values[0] == "ID")
                {
                    uint Id = 0;
                    // Assign fills a uint, matching the type of EF.Id written by
                    // WriteExternalFault.
                    Assign(ref Id, values);
                    EF.Id = Id;
                }
                values = NextLine();
            }
        }

        /// <summary>
        /// Fan phase faults are written as a flat list of NAME lines with no per-item START/END.
        /// Every other property of each fault is left out.
        /// </summary>
        private void WriteFanPhaseFaults(string Indent)
        {
            WL(Indent + "START FANPHASEFAULTS");
            foreach (EBLObject FanPhaseFault in _Doc.FanPhaseFaults)
            {
                WL(Indent + "\tNAME " + FanPhaseFault.Name);
            }

            WL(Indent + "END FANPHASEFAULTS");
        }

        private void ReadFanPhaseFaults()
        {
            string[] values = NextLine();

            // Every line before END is taken as a "NAME value" pair without checking the key; a
            // line holding only the key gives an empty name.
            while (values != null && values.Length != 0 && !CheckEnd(values, "FANPHASEFAULTS"))
            {
                // The second token becomes the name. The factory receives 0 and null for its other
                // arguments, so only the name comes from the file.
                EBLObject FanPhaseFault = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(values.Length > 1 ? values[1] : string.Empty, 0, null);

                // The fault goes straight into _Doc.FanPhaseFaults rather than through
                // AddSerializing as the other readers here do.
                _Doc.FanPhaseFaults.Add(FanPhaseFault);

                values = NextLine();
            }
        }

        private void WriteExternalFaults(string Indent)
        {
            WL(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault EF in _Doc.ExternalFaults)
            {
                WriteExternalFault(EF, Indent + "\t");
            }

            WL(Indent + "END EXTERNALFAULTS");
        }

        /// <summary>
        /// Same structure as ReadExternalTimeChannels: each "START EXTERNALFAULT" line hands off to
        /// ReadExternalFault, which consumes through that fault's END line.
        /// </summary>
        private void ReadExternalFaults()
        {
            string[] values = NextLine();

            while (values != null && values.Length != 0 && !CheckEnd(values, "EXTERNALFAULTS"))
            {
                if (values[0] == "START" && values[1] == "EXTERNALFAULT")
                {
                    ExternalFault EF = new ExternalFault("", 0, _System);
                    ReadExternalFault(EF);
                    _Doc.AddSerializing(this, EF);
                }

                values = NextLine();
            }		
        }

        /// <summary>
        /// The three flags are written with bool.ToString, giving "True" or "False". DISP holds
        /// DisplayOnMainScreen.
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

        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            string[] values = NextLine();

            // Only an empty line or the END line ends this loop, so a key written with an empty
            // value is read as empty and the rest of this warning is still read.
            while (values != null && values.Length != 0 && !CheckEnd(values, "TECHNICALWARNING"))
            {
                if (values[0] == "TEXT")
                {
                    string Text = string.Empty;
                    if (values.Length > 1) Assign(ref Text, values);
                    TW.Text = Text;
                }
                else if (values[0] == "ID")
                {
                    uint Id = 0;
                    // ID, DISP, LATCHED and BUZZER go through Assign without the length check that
                    // TEXT has.
                    Assign(ref Id, values);
                    TW.Id = Id;
                }
                else if (values[0] == "DISP")
                {
                    bool Display = false;
                    Assign(ref Display, values);
                    TW.DisplayOnMainScreen = Display;
                }
                else if (values[0] == "LATCHED")
                {
                    bool Latched = false;
                    Assign(ref Latched, values);
                    TW.Latched = Latched;
                }
                else if (values[0] == "BUZZER")
                {
                    bool Buzzer = false;
                    Assign(ref Buzzer, values);
                    TW.Buzzer = Buzzer;
                }
                values = NextLine();
            }
        }

        /// <summary>
        /// Each warning block is nested one tab deeper than the enclosing START/END pair.
        /// </summary>
        private void WriteTechnicalWarnings(string Indent)
        {
            WL(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
            {
                WriteTechnicalWarning(TW, Indent + "\t");
            }

            WL(Indent + "END TECHNICALWARNINGS");
        }

        private void ReadTechnicalWarnings()
        {
            string[] values = NextLine();

            while (values != null && values.Length != 0 && !CheckEnd(values, "TECHNICALWARNINGS"))
            {
                // A START line for any other block name is ignored here, and its inner lines are
                // then seen by this loop and skipped.
                if (values[0] == "START" && values[1] == "TECHNICALWARNING")
                {
                    TechnicalWarning TW = new TechnicalWarning("", 0, _System);
                    ReadTechnicalWarning(TW);
                    _Doc.AddSerializing(this, TW);
                }

                values = NextLine();
            }		
        }

        /// <summary>
        /// Builds one combination owned by _CurrentControlUnit, so that field must be set before
        /// this is called. SelectedInput and SelectedOutput are cleared because the block written
        /// by WriteInterlockingCombination holds no such keys.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination I = new InterlockingCombination(_CurrentControlUnit);

            I.SelectedInput = null;
            I.SelectedOutput = null;
            uint tmpID = 0;
            // tmpArea serves both AREA and FAULTDETECTIONTIME, and tmpText serves both NAME and
            // TEXT. Each value is copied to its property right after its own Assign call.
            int tmpArea = 0, tmpPoint = 0;
            bool tmpBuzzer = false, tmpLatchingOutput = false, tmpFault = false;
            string tmpText = string.Empty;

            string[] values = NextLine();
            // Keys may come in any order, and unknown keys are skipped. Unlike several readers
            // above, this loop also stops on a null line.
            while (values != null && values.Length != 0 && !CheckEnd(values, "INTERLOCKINGCOMBINATION"))
            {
                if (values[0] == "ID")
                {
                    Assign(ref tmpID, values);
                    I.Id = tmpID;
                }
                else if (values[0] == "NAME")
                {
                    Assign(ref tmpText, values);
                    I.Name = tmpText;
                }
                else if (values[0] == "AREA")
                {
                    Assign(ref tmpArea, values);
                    I.Area = tmpArea;
                }
                else if (values[0] == "POINT")
                {
                    Assign(ref tmpPoint, values);
                    I.Point = tmpPoint;
                }
                else if (values[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref tmpBuzzer, values);
                    I.ActivateBuzzer = tmpBuzzer;
                }
                else if (values[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref tmpLatchingOutput, values);
                    I.LatchingOutput = tmpLatchingOutput;
                }
                else if (values[0] == "FAULT")
                {
                    Assign(ref tmpFault, values);
                    I.Fault = tmpFault;
                }
                else if (values[0] == "FAULTDETECTIONTIME")
                {
                    // FAULTDETECTIONTIME reuses the int tmpArea, so it is read as an int like
                    // AREA.
                    Assign(ref tmpArea, values);
                    I.FaultDetectionTime = tmpArea;
                }
                else if (values[0] == "TEXT")
                {
                    Assign(ref tmpText, values);
                    I.Text = tmpText;
                }
                values = NextLine();
            }
            return I;
        }

        /// <summary>
        /// Writes every field the reader understands, with ID first and TEXT last. Booleans come
        /// out as "True" or "False".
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
        /// Each combination is written at the same Indent as this collection's START line, not one
        /// tab deeper as in the other collection writers.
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

        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            string[] values = NextLine();

            // Only "START INTERLOCKINGCOMBINATION" lines create items. The combination reader
            // consumes each block through its END line.
            while (values != null && values.Length != 0 && !CheckEnd(values, "INTERLOCKINGCOMBINATIONS"))
            {
                if (values[0] == "START" && values[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination II = ReadInterlockingCombination();
                    // Parent is set to the collection before the item is added to Items, linking
                    // each read combination back to its list.
                    II.Parent = I;
                    I.Items.Add(II);
                }

                values = NextLine();
            }		
        }

        /// <summary>
        /// Writes one ID line per selected entry, taken from the Id of the entry's
        /// ContainedEBLObject.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");

            foreach (AlarmPresentationSelectedControlUnit KSAD in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + "\tID " + KSAD.ContainedEBLObject.Id.ToString());
            }

            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Creates one AlarmPresentationSelectedControlUnit, owned by CU, for each ID line and
        /// appends it to CU's list. Other keys are ignored.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            string[] values = NextLine();

            while (values != null && values.Length != 0 && !CheckEnd(values, "SELECTIVEALARMPRESENTATION"))
            {
                if (values[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit KSAD = new AlarmPresentationSelectedControlUnit(CU);
                    uint Id = 0;
                    Assign(ref Id, values);
                    // Only the Id is set on the new entry. For example, lines "ID 3" and "ID 7"
                    // add two entries with Id 3 and Id 7.
                    KSAD.Id = Id;

                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(KSAD); 
                }

                values = NextLine();
            }		
        }

        /// <summary>
        /// Reads one selector block into a fresh DisplayUnitSelector. Keys not listed here are
        /// ignored, and any key missing from the block keeps its constructor default.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector S = new DisplayUnitSelector();

            string[] values = NextLine();

            while (values != null && values.Length != 0 && !CheckEnd(values, "RS485SELECTOR"))
            {
                if (values[0] == "FUNCTION")
                {
                    // The enum name written by ToString is parsed back with Enum.Parse. That call
                    // is case-sensitive in this overload and throws ArgumentException for a name
                    // the enum does not define.
                    S.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), values[1]);
                }
                else if (values[0] == "CU1")
                {
                    // CU1, CU2, Z1, Z2, A1 and A2 are passed by ref directly, which the language
                    // only allows for fields, so they are fields of DisplayUnitSelector.
                    Assign(ref S.CU1, values);
                }
                else if (values[0] == "CU2")
                {
                    Assign(ref S.CU2, values);
                }
                else if (values[0] == "Z1")
                {
                    Assign(ref S.Z1, values);
                }
                else if (values[0] == "Z2")
                {
                    Assign(ref S.Z2, values);
                }
                else if (values[0] == "A1")
                {
                    Assign(ref S.A1, values);
                }
                else if (values[0] == "A2")
                {
                    Assign(ref S.A2, values);
                }

                values = NextLine();
            }

            return S;
        }

        /// <summary>
        /// Any line whose first token is START begins a selector, whatever its second token is.
        /// Each selector is appended in file order.
        /// </summary>
        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            string[] values = NextLine();

            while (values != null && values.Length != 0 && !CheckEnd(values, "RS485SELECTORS"))
            {
                if (values[0] == "START")
                {
                    DisplayUnitSelector S = ReadRS485Selector();
                    Selectors.Add(S);
                }

                values = NextLine();
            }
        }

        /// <summary>
        /// Selectors are written inline. Their START/END lines sit one tab deeper than
        /// RS485SELECTORS, and their keys sit two tabs deeper.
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
        /// The unit's text record list is wrapped in a TextDataBase together with the document.
        /// Reading is then delegated to ReadDisplayUnitTexts along with _Doc.Texts.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            ReadDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts);
        }

        /// <summary>
        /// Mirrors ReadRS485UnitTexts, wrapping the same kind of list the same way before
        /// delegating to WriteDisplayUnitTexts.
        /// </summary>
        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            WriteDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts, Indent);
        }

        /// <summary>
        /// Builds one plain display unit owned by _CurrentControlUnit. Nested RS485SELECTORS and
        /// TEXTS blocks are handed to their readers, which consume through their own END lines, so
        /// this loop then continues with the unit's remaining keys.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit D = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
            uint tmpID = 0u;
            int tmpType = 0;
            // tmpDisabled is shared by all five boolean keys, and tmpID by ID and both counts.
            // Each value is copied out immediately after its Assign call.
            bool tmpDisabled = false;
            string tmpName = string.Empty;

            string[] values = NextLine();
            while (values != null && values.Length != 0 && !CheckEnd(values, "DISPLAYUNIT"))
            {
                if (values[0] == "NAME")
                {
                    Assign(ref tmpName, values);
                    D.Name = tmpName;
                }
                else if (values[0] == "ID")
                {
                    Assign(ref tmpID, values);
                    D.Id = tmpID;
                }
                else if (values[0] == "TYPE")
                {
                    Assign(ref tmpType, values);
                    D.Type = tmpType;
                }
                else if (values[0] == "BUZZERDISABLED")
                {
                    Assign(ref tmpDisabled, values);
                    D.BuzzerDisabled = tmpDisabled;
                }
                else if (values[0] == "EXTERNALPS")
                {
                    Assign(ref tmpDisabled, values);
                    D.ExternalPowerSupply = tmpDisabled;
                }
                else if (values[0] == "IS5054")
                {
                    Assign(ref tmpDisabled, values);
                    D.Is5054 = tmpDisabled;
                }
                else if (values[0] == "FBPPRINTER")
                {
                    Assign(ref tmpDisabled, values);
                    D.FBPPrinter = tmpDisabled;
                }
                else if (values[0] == "NUMBEROFFATKY")
                {
                    // NUMBEROFFATKY and NUMBEROFFATS are read whenever present. The writer only
                    // emits them when Type is 5.
                    Assign(ref tmpID, values);
                    D.NoOfGermanFATKY = tmpID;
                }
                else if (values[0] == "NUMBEROFFATS")
                {
                    Assign(ref tmpID, values);
                    D.NoOfGermanFATS = tmpID;
                }
                else if (values[0] == "START")
                {
                    if (values[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(D.SelectiveAlarmPresentationIntervals);
                    }
                    else if (values[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(D.Texts);
                    }
                }
                values = NextLine();
            }
            return D;
        }

        /// <summary>
        /// Reads the same base keys as ReadDisplayUnit plus the network keys. FBPPRINTER and the
        /// two count keys are not taken here.
        /// </summary>
        private DisplayUnit5054 ReadDisplayUnit5054()
        {
            DisplayUnit5054 D = new DisplayUnit5054("", 0, _CurrentControlUnit, 0, false);
            uint tmpID = 0u;
            int tmpType = 0;
            bool tmpDisabled = false;
            string tmpName = string.Empty;

            string[] values = NextLine();
            while (values != null && values.Length != 0 && !CheckEnd(values, "DISPLAYUNIT5054"))
            {
                if (values[0] == "NAME")
                {
                    Assign(ref tmpName, values);
                    D.Name = tmpName;
                }
                else if (values[0] == "ID")
                {
                    Assign(ref tmpID, values);
                    D.Id = tmpID;
                }
                else if (values[0] == "TYPE")
                {
                    Assign(ref tmpType, values);
                    D.Type = tmpType;
                }
                else if (values[0] == "BUZZERDISABLED")
                {
                    Assign(ref tmpDisabled, values);
                    D.BuzzerDisabled = tmpDisabled;
                }
                else if (values[0] == "EXTERNALPS")
                {
                    Assign(ref tmpDisabled, values);
                    D.ExternalPowerSupply = tmpDisabled;
                }
                else if (values[0] == "IS5054")
                {
                    Assign(ref tmpDisabled, values);
                    D.Is5054 = tmpDisabled;
                }
                else if (values[0] == "USEDHCP")
                {
                    Assign(ref tmpDisabled, values);
                    D.UseDHCP = tmpDisabled;
                }
                // tmpValue is reset for every line. The string keys below are tested in separate
                // if statements after the if/else chain above, and the keys do not overlap, so at
                // most one branch per line assigns.
                string tmpValue = string.Empty;
                if (values[0] == "DEVICENAME")
                {
                    Assign(ref tmpValue, values);
                    D.DeviceName = tmpValue;
                }
                if (values[0] == "IPADDRESS")
                {
                    Assign(ref tmpValue, values);
                    D.IPAddress = tmpValue;
                }
                if (values[0] == "NETMASK")
                {
                    Assign(ref tmpValue, values);
                    D.Netmask = tmpValue;
                }
                if (values[0] == "GATEWAY")
                {
                    Assign(ref tmpValue, values);
                    D.Gateway = tmpValue;
                }
                if (values[0] == "SERVERIP")
                {
                    Assign(ref tmpValue, values);
                    D.ServerIPAddress = tmpValue;
                }
                if (values[0] == "SERVERPORT")
                {
                    Assign(ref tmpValue, values);
                    D.ServerPort = tmpValue;
                }
                else if (values[0] == "START")
                {
                    if (values[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(D.SelectiveAlarmPresentationIntervals);
                    }
                    else if (values[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(D.Texts);
                    }
                }
                values = NextLine();
            }
            return D;
        }

        /// <summary>
        /// The second token of each START line picks the reader. "DISPLAYUNIT" builds a DisplayUnit
        /// and "DISPLAYUNIT5054" builds a DisplayUnit5054. Both are added to the same collection
        /// with Parent set to it.
        /// </summary>
        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] values = NextLine();

            while (values != null && values.Length != 0 && !CheckEnd(values, "DISPLAYUNITS"))
            {
                if (values[0] == "START")
                {
                    if (values[1] == "DISPLAYUNIT")
                    {
                        DisplayUnit D = ReadDisplayUnit();
                        D.Parent = L;
                        L.Add(D);
                    }
                    else if (values[1] == "DISPLAYUNIT5054")
                    {
                        DisplayUnit5054 D = ReadDisplayUnit5054();
                        D.Parent = L;
                        L.Add(D);
                    }
                }
                values = NextLine();
            }
        }

        /// <summary>
        /// Writes the base keys, then type-specific keys, then the selectors and texts as nested
        /// blocks. FBPPRINTER is written only when Type is 0, and the two count keys only when Type
        /// is 5. For example, a Type 5 unit gets NUMBEROFFATKY and NUMBEROFFATS but no FBPPRINTER
        /// line.
        /// </summary>
        private void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tIS5054 " + DU.Is5054.ToString());
            if (DU.Type == 0)
            {
                WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter.ToString());
            }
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
        /// Same base keys as WriteDisplayUnit followed by the network settings, all written as
        /// plain strings. The nested selector and text blocks come last, matching the structure
        /// ReadDisplayUnit5054 expects.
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

        /// <summary>
        /// The 5054 test decides both the block name and the key set. ReadDisplayUnits uses that
        /// block name to choose the matching reader on load.
        /// </summary>
        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit DU in L)
            {
                if (DU is DisplayUnit5054)
                {
                    WriteDisplayUnit5054((DU as DisplayUnit5054), Indent + "\t");
                }
                else
                {
                    WriteDisplayUnit(DU, Indent + "\t");
                }
            }
            WL(Indent + "END DISPLAYUNITS");
        }

        /// <summary>
        /// Header lines are written bare, without START/END framing.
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
        /// Reads and discards lines up to and including the first one CheckEnd accepts for S.
        /// Nested blocks inside are discarded with it unless one of them ends with the same name.
        /// </summary>
        private void SkipToEND(string S)
        {
            string[] v = NextLine();
            while (!CheckEnd(v, S))
            {
                v = NextLine();
            }
        }
    }
}
