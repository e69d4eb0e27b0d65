/*
 * Converts time channels, external faults, fan phase faults, technical warnings, interlocking
 * combinations, alarm-presentation selections and display units between document objects and a
 * tab-indented text format. That format uses "START X" and "END X" markers around "KEY value"
 * lines. Each writer emits its block through WL and nests children one tab deeper. Each reader
 * pulls tokenized lines from NextLine until CheckEnd reports the matching END, dispatches on the
 * first token and ignores unknown keys. A collection reader consumes a child's START line and
 * hands off to the item reader, which continues from the next line through the child's END, so the
 * shared line cursor stays in step. New objects take their context from the shared fields _Doc,
 * _System and _CurrentControlUnit, which must be set before the matching read runs.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
    {
        /// <summary>
        /// Reads the TIMECHANNELS block: each START TIMECHANNEL line creates a blank internal
        /// channel, lets ReadTimeChannel fill it from the following lines, then registers it with
        /// the document. Unlike most of the collection readers here, its loop also stops on any
        /// line with fewer than two tokens, not only on the END line.
        /// </summary>
        private void ReadTimeChannels()
        {
            for (string[] L = NextLine(); (L.Length > 1 && (!CheckEnd(L, "TIMECHANNELS"))); L = NextLine())
            {
                if (L[0] == "START" && L[1] == "TIMECHANNEL")
                {
                    var T = new InternalTimeChannel("", 0, _System);
                    ReadTimeChannel(T);
                    // Channels are handed to the document through AddSerializing rather than a
                    // direct list add; external channels, external faults and technical warnings
                    // follow the same pattern.
                    _Doc.AddSerializing(this, T);
                }
            }
        }

        /// <summary>
        /// Writes one external channel as a three-line block whose only property is NAME; the
        /// caller's indent places it inside EXTERNALTIMECHANNELS.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\tNAME " + TC.Name );
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Runs after the caller has consumed the START EXTERNALTIMECHANNEL line. It reads property
        /// lines until its END line and copies NAME into the channel, skipping any other key.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            for (string[] L = NextLine(); (L.Length > 1 && (!CheckEnd(L, "EXTERNALTIMECHANNEL"))); L = NextLine())
            {
                if (L[0] == "NAME")
                {
                    string S = string.Empty;
                    Assign(ref S, L);
                    TC.Name = S;
                }
            }
        }

        /// <summary>
        /// Emits the document's external channels in collection order, each as a nested block one
        /// tab deeper than the EXTERNALTIMECHANNELS markers.
        /// </summary>
        private void WriteExternalTimeChannels(string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel E in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(E, Indent + "\t");
            }
            WL(Indent + "END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// Scans until END EXTERNALTIMECHANNELS, an empty token array or a null line. For each
        /// START EXTERNALTIMECHANNEL it builds an empty channel, fills it from its nested block and
        /// registers it. Lines with other first tokens are skipped.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "EXTERNALTIMECHANNELS"))); L = NextLine())
            {
                if (L[0] == "START" && L[1] == "EXTERNALTIMECHANNEL")
                {
                    var T = new ExternalTimeChannel("", 0, _System);
                    ReadExternalTimeChannel(T);
                    _Doc.AddSerializing(this, T);
                }
            }
        }

        /// <summary>
        /// Emits ID before TEXT, but ReadExternalFault accepts the two keys in either order.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            WL(Indent + "START EXTERNALFAULT");
            WL(Indent + "\tID " + EF.Id );
            WL(Indent + "\tTEXT " + EF.Text);
            WL(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// Fills a fault from the lines after its START line: TEXT sets the text, ID the numeric
        /// id, and anything else is ignored. A block missing one of the keys leaves that property
        /// as it was after construction.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            for (string[] L = NextLine(); (L.Length > 1 && (!CheckEnd(L, "EXTERNALFAULT"))); L = NextLine())
            {
                if (L[0] == "TEXT")
                {
                    string S = string.Empty;
                    Assign(ref S, L);
                    EF.Text = S;
                }
                else if (L[0] == "ID")
                {
                    uint S = 0;
                    Assign(ref S, L);
                    EF.Id = S;
                }
            }

        }

        /// <summary>
        /// Fan phase faults are written as plain NAME lines directly inside the block, with no
        /// per-item START or END markers.
        /// </summary>
        private void WriteFanPhaseFaults(string Indent)
        {
            WL(Indent + "START FANPHASEFAULTS" );
            foreach (EBLObject E in _Doc.FanPhaseFaults)
            {
                WL(Indent + "\tNAME " + E.Name);
            }
            WL(Indent + "END FANPHASEFAULTS");
        }

        /// <summary>
        /// Turns every line inside FANPHASEFAULTS into one fan phase fault input, whatever its
        /// first token. The second token becomes the name, or an empty string when the line has
        /// only one token. Example: a line "NAME F1" yields a fault named F1, while the END line
        /// ends the loop before reaching this step. Items are added straight to the document's
        /// FanPhaseFaults list.
        /// </summary>
        private void ReadFanPhaseFaults()
        {
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "FANPHASEFAULTS"))); L = NextLine())
            {
                EBLObject E = EBLObjectFactory.Instance.CreateFanPhaseFaultInput( L.Length > 1 ? L[1] : string.Empty,  0, null);
                _Doc.FanPhaseFaults.Add(E);
            }
            
        }

        /// <summary>
        /// Writes each external fault as a nested EXTERNALFAULT block one tab deeper than the
        /// EXTERNALFAULTS markers.
        /// </summary>
        private void WriteExternalFaults(string Indent)
        {
            WL(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault E in _Doc.ExternalFaults)
            {
                WriteExternalFault(E, Indent + "\t");
            }
            WL(Indent + "END EXTERNALFAULTS");
        }

        /// <summary>
        /// Works like ReadExternalTimeChannels: each START EXTERNALFAULT starts an empty fault that
        /// ReadExternalFault fills before it is registered through AddSerializing.
        /// </summary>
        private void ReadExternalFaults()
        {
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "EXTERNALFAULTS"))); L = NextLine())
            {
                if (L[0] == "START" && L[1] == "EXTERNALFAULT")
                {
                    var E = new ExternalFault("", 0, _System);
                    ReadExternalFault(E);
                    _Doc.AddSerializing(this, E);
                }
            }
        }

        /// <summary>
        /// Writes the warning's five properties; the three flags go through bool's ToString, so
        /// they appear as True or False.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
        {
            WL(Indent + "START TECHNICALWARNING");
            WL(Indent + "\tID " + TW.Id );
            WL(Indent + "\tTEXT " + TW.Text );
            WL(Indent + "\tDISP " + TW.DisplayOnMainScreen );
            WL(Indent + "\tLATCHED " + TW.Latched );
            WL(Indent + "\tBUZZER " + TW.Buzzer);
            WL(Indent + "END TECHNICALWARNING");
        }

        /// <summary>
        /// Copies TEXT, ID, DISP, LATCHED and BUZZER into the warning, each through a local
        /// declared in its own branch, so one key's value cannot carry into another. Keys absent
        /// from the block leave the constructed values unchanged.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "TECHNICALWARNING"))); L = NextLine())
            {
                if (L[0] == "TEXT")
                {
                    string S = string.Empty;
                    Assign(ref S, L);
                    TW.Text = S;
                }
                else if (L[0] == "ID")
                {
                    uint S = 0;
                    Assign(ref S, L);
                    TW.Id = S;
                }
                else if (L[0] == "DISP")
                {
                    bool b = false;
                    Assign(ref b, L);
                    TW.DisplayOnMainScreen = b;
                }
                else if (L[0] == "LATCHED")
                {
                    bool b = false;
                    Assign(ref b, L);
                    TW.Latched = b;
                }
                else if (L[0] == "BUZZER")
                {
                    bool b = false;
                    Assign(ref b, L);
                    TW.Buzzer = b;
                }
            }
        }

        /// <summary>
        /// Each warning is written as its own TECHNICALWARNING block one tab deeper than the
        /// collection markers.
        /// </summary>
        private void WriteTechnicalWarnings( string Indent)
        {
            WL(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning E in _Doc.TechnicalWarnings)
            {
                WriteTechnicalWarning(E, Indent + "\t");
            }
            WL(Indent + "END TECHNICALWARNINGS");
        }

        /// <summary>
        /// For each START TECHNICALWARNING line it creates an empty warning, reads its nested block
        /// and registers it with the document; other lines are ignored.
        /// </summary>
        private void ReadTechnicalWarnings()
        {
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "TECHNICALWARNINGS"))); L = NextLine())
            {
                if (L[0] == "START" && L[1] == "TECHNICALWARNING")
                {
                    var TW = new TechnicalWarning("", 0, _System);
                    ReadTechnicalWarning(TW);
                    _Doc.AddSerializing(this, TW);
                }
            }
        }

        /// <summary>
        /// Builds a combination owned by _CurrentControlUnit and fills it from the lines up to END
        /// INTERLOCKINGCOMBINATION. The same four locals are reused for every key of their type,
        /// and each branch copies the local into the object right after Assign. AREA, POINT and
        /// FAULTDETECTIONTIME all pass through N; ACTIVATEBUZZER, LATCHINGOUTPUT and FAULT all pass
        /// through B.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            // Selected input and output are cleared explicitly because the text format carries
            // neither of them.
            var I = new InterlockingCombination(_CurrentControlUnit) { SelectedInput = null, SelectedOutput = null };
            uint ID = 0;
            int N = 0;
            bool B = false;
            string S = string.Empty;

            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "INTERLOCKINGCOMBINATION"))); L = NextLine())
            {
                if (L[0] == "ID")
                {
                    Assign(ref ID, L);
                    I.Id = ID;
                }
                else if (L[0] == "NAME")
                {
                    Assign(ref S, L);
                    I.Name = S;
                }
                else if (L[0] == "AREA")
                {
                    Assign(ref N, L);
                    I.Area = N;
                }
                else if (L[0] == "POINT")
                {
                    Assign(ref N, L);
                    I.Point = N;
                }
                else if (L[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref B, L);
                    I.ActivateBuzzer = B;
                }
                else if (L[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref B, L);
                    I.LatchingOutput = B;
                }
                else if (L[0] == "FAULT")
                {
                    Assign(ref B, L);
                    I.Fault = B;
                }
                else if (L[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref N, L);
                    I.FaultDetectionTime = N;
                }
                else if (L[0] == "TEXT")
                {
                    Assign(ref S, L);
                    I.Text = S;
                }
            }
            return I;
        }

        /// <summary>
        /// Writes all nine properties in a fixed order, each under a key that
        /// ReadInterlockingCombination recognises, so every written value has a matching read
        /// branch.
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATION");
            WL(Indent + "\tID " + I.Id);
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tAREA " + I.Area);
            WL(Indent + "\tPOINT " + I.Point);
            WL(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer);
            WL(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput);
            WL(Indent + "\tFAULT " + I.Fault);
            WL(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime);
            WL(Indent + "\tTEXT " + I.Text);
            WL(Indent + "END INTERLOCKINGCOMBINATION");
        }

        /// <summary>
        /// Each combination block is written at the same indent as the surrounding
        /// INTERLOCKINGCOMBINATIONS markers, not one tab deeper.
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
        /// For each START INTERLOCKINGCOMBINATION line it reads one combination, sets its Parent to
        /// the collection and appends it to Items directly. The document-level readers above
        /// register items through AddSerializing instead.
        /// </summary>
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "INTERLOCKINGCOMBINATIONS"))); L = NextLine())
            {
                if (L[0] == "START" && L[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination F = ReadInterlockingCombination();
                    F.Parent = I;
                    I.Items.Add(F);
                }
            }
        }

        /// <summary>
        /// Writes one ID line per selected unit, taking the Id from the object that each entry
        /// wraps in ContainedEBLObject.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit U in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + "\tID " + U.ContainedEBLObject.Id);
            }
            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Every ID line adds a new AlarmPresentationSelectedControlUnit owned by CU, with the
        /// number stored as that entry's Id. Entries are appended to whatever the list already
        /// holds; lines with other keys are ignored.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "SELECTIVEALARMPRESENTATION"))); L = NextLine())
            {
                if (L[0] == "ID")
                {
                    var S = new AlarmPresentationSelectedControlUnit(CU);
                    uint ID = 0;
                    Assign(ref ID, L);
                    S.Id = ID;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(S);
                }

            }
        }

        /// <summary>
        /// Reads the body of one RS485SELECTOR block into a new DisplayUnitSelector and returns it
        /// once CheckEnd matches that block's END line.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            var Obj = new DisplayUnitSelector();
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "RS485SELECTOR"))); L = NextLine())
            {
                if (L[0] == "FUNCTION")
                {
                    // Enum.Parse matches the member name case-sensitively and throws
                    // ArgumentException for an unknown name. The writer emits the value through
                    // the enum's ToString, which produces the member name that Enum.Parse expects.
                    Obj.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), L[1]);
                }
                else if (L[0] == "CU1")
                {
                    // CU1, CU2, Z1, Z2, A1 and A2 are passed by ref, which C# allows only for
                    // fields, not properties.
                    Assign(ref Obj.CU1, L);
                }
                else if (L[0] == "CU2")
                {
                    Assign(ref Obj.CU2, L);
                }
                else if (L[0] == "Z1")
                {
                    Assign(ref Obj.Z1, L);
                }
                else if (L[0] == "Z2")
                {
                    Assign(ref Obj.Z2, L);
                }
                else if (L[0] == "A1")
                {
                    Assign(ref Obj.A1, L);
                }
                else if (L[0] == "A2")
                {
                    Assign(ref Obj.A2, L);
                }
            }
            return Obj;
        }

        /// <summary>
        /// Appends one selector for each START line met before END RS485SELECTORS. The second token
        /// of the START line is not checked, and the order of the list follows the file.
        /// </summary>
        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "RS485SELECTORS"))); L = NextLine())
            {
                if (L[0] == "START")
                {
                    var I = ReadRS485Selector();
                    Selectors.Add(I);
                }
            }
        }

        /// <summary>
        /// Writes each selector inline between its own START and END RS485SELECTOR markers, with
        /// the fields two tabs deeper than the collection markers.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector Selector in Selectors)
            {
                WL(Indent + "\tSTART RS485SELECTOR");
                WL(Indent + "\t\tFUNCTION " + Selector.SelectorFunction);
                WL(Indent + "\t\tCU1 " + Selector.CU1);
                WL(Indent + "\t\tCU2 " + Selector.CU2);
                WL(Indent + "\t\tZ1 " + Selector.Z1);
                WL(Indent + "\t\tZ2 " + Selector.Z2);
                WL(Indent + "\t\tA1 " + Selector.A1);
                WL(Indent + "\t\tA2 " + Selector.A2);
                WL(Indent + "\tEND RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }

        /// <summary>
        /// Wraps the unit's text record list in a TextDataBase bound to the document and lets
        /// ReadDisplayUnitTexts fill it, also passing the document-wide Texts.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            var DB = new TextDataBase(_Doc, L);
            ReadDisplayUnitTexts(DB, _Doc.Texts);
        }

        /// <summary>
        /// Builds the same kind of TextDataBase wrapper as the reader, so unit texts are written
        /// through the shared display-unit text code.
        /// </summary>
        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            TextDataBase DB = new TextDataBase(_Doc, L);
            WriteDisplayUnitTexts(DB, _Doc.Texts, Indent);
        }

        /// <summary>
        /// Reads a DISPLAYUNIT block into a new unit owned by _CurrentControlUnit. Nested START
        /// lines are dispatched on their second token: RS485SELECTORS fills the unit's selector
        /// list and TEXTS fills its text records. The selector reader stops after taking its own
        /// END line, so this loop resumes on the following property.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            var I = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
            uint ID = 0;
            int N = 0;
            bool B = false;
            string S = string.Empty;
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "DISPLAYUNIT"))); L = NextLine())
            {
                if (L[0] == "NAME")
                {
                    Assign(ref S, L);
                    I.Name = S;
                }
                else if (L[0] == "ID")
                {
                    Assign(ref ID, L);
                    I.Id = ID;
                }
                else if (L[0] == "TYPE")
                {
                    Assign(ref N, L);
                    I.Type = N;
                }
                else if (L[0] == "BUZZERDISABLED")
                {
                    Assign(ref B, L);
                    I.BuzzerDisabled = B;
                }
                else if (L[0] == "EXTERNALPS")
                {
                    Assign(ref B, L);
                    I.ExternalPowerSupply = B;
                }
                else if (L[0] == "IS5054")
                {
                    Assign(ref B, L);
                    I.Is5054 = B;
                }
                else if (L[0] == "FBPPRINTER")
                {
                    Assign(ref B, L);
                    I.FBPPrinter = B;
                }
                else if (L[0] == "NUMBEROFFATKY")
                {
                    // NUMBEROFFATKY and NUMBEROFFATS reuse the uint local ID. The unit's Id was
                    // copied out when its own line was read, so this reuse does not change it.
                    Assign(ref ID, L);
                    I.NoOfGermanFATKY = ID;
                }
                else if (L[0] == "NUMBEROFFATS")
                {
                    Assign(ref ID, L);
                    I.NoOfGermanFATS = ID;
                }
                else if (L[0] == "START")
                {
                    if (L[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(I.SelectiveAlarmPresentationIntervals);
                    }
                    else if (L[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(I.Texts);
                    }
                }
            }
            return I;
        }
        /// <summary>
        /// Reads a DISPLAYUNIT5054 block. It handles the same shared keys as ReadDisplayUnit plus
        /// the network settings USEDHCP, DEVICENAME, IPADDRESS, NETMASK, GATEWAY, SERVERIP and
        /// SERVERPORT; all of these except the DHCP flag are kept as strings. FBPPRINTER and the
        /// two FAT counts are not recognised here.
        /// </summary>
        private DisplayUnit5054 ReadDisplayUnit5054()
        {
            var I = new DisplayUnit5054("", 0, _CurrentControlUnit, 0, false);
            uint ID = 0;
            int N = 0;
            bool B = false;
            string S = string.Empty;
            for (string[] L = NextLine(); ((L != null) && (L.Length != 0) && (!CheckEnd(L, "DISPLAYUNIT5054"))); L = NextLine())
            {
                if (L[0] == "NAME")
                {
                    Assign(ref S, L);
                    I.Name = S;
                }
                else if (L[0] == "ID")
                {
                    Assign(ref ID, L);
                    I.Id = ID;
                }
                else if (L[0] == "TYPE")
                {
                    Assign(ref N, L);
                    I.Type = N;
                }
                else if (L[0] == "BUZZERDISABLED")
                {
                    Assign(ref B, L);
                    I.BuzzerDisabled = B;
                }
                else if (L[0] == "EXTERNALPS")
                {
                    Assign(ref B, L);
                    I.ExternalPowerSupply = B;
                }
                else if (L[0] == "IS5054")
                {
                    Assign(ref B, L);
                    I.Is5054 = B;
                }
                else if (L[0] == "USEDHCP")
                {
                    Assign(ref B, L);
                    I.UseDHCP = B;
                }
                else if (L[0] == "DEVICENAME")
                {
                    Assign(ref S, L);
                    I.DeviceName = S;
                }
                else if (L[0] == "IPADDRESS")
                {
                    Assign(ref S, L);
                    I.IPAddress = S;
                }
                else if (L[0] == "NETMASK")
                {
                    Assign(ref S, L);
                    I.Netmask = S;
                }
                else if (L[0] == "GATEWAY")
                {
                    Assign(ref S, L);
                    I.Gateway = S;
                }
                else if (L[0] == "SERVERIP")
                {
                    Assign(ref S, L);
                    I.ServerIPAddress = S;
                }
                else if (L[0] == "SERVERPORT")
                {
                    Assign(ref S, L);
                    I.ServerPort = S;
                }
                else if (L[0] == "START")
                {
                    if (L[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(I.SelectiveAlarmPresentationIntervals);
                    }
                    else if (L[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(I.Texts);
                    }
                }
            }
            return I;
        }

        /// <summary>
        /// Dispatches each child block on its tag: DISPLAYUNIT builds a DisplayUnit and
        /// DISPLAYUNIT5054 builds a DisplayUnit5054. The tag, not the IS5054 flag inside the block,
        /// therefore decides the class. Each unit gets the collection as its Parent before it is
        /// added.
        /// </summary>
        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            for (string[] D = NextLine(); ((D != null) && (D.Length != 0) && (!CheckEnd(D, "DISPLAYUNITS"))); D = NextLine())
            {
                if (D[0] == "START")
                {
                    if (D[1] == "DISPLAYUNIT")
                    {
                        DisplayUnit U = ReadDisplayUnit();
                        U.Parent = L;
                        L.Add(U);
                    }
                    else if (D[1] == "DISPLAYUNIT5054")
                    {
                        DisplayUnit5054 U = ReadDisplayUnit5054();
                        U.Parent = L;
                        L.Add(U);
                    }
                }
            }
        }

        /// <summary>
        /// Type selects the optional lines: FBPPRINTER is written only for type 0, and the two FAT
        /// counts only for type 5. Example: a type 5 unit writes NUMBEROFFATKY and NUMBEROFFATS but
        /// no FBPPRINTER, so after reading, its FBPPrinter keeps the value it had after
        /// construction.
        /// </summary>
        private void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id);
            WL(Indent + "\tTYPE " + DU.Type);
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled);
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply);
            WL(Indent + "\tIS5054 " + DU.Is5054);
         
            if (DU.Type == 0)
            {
                WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter);
            }
            if (DU.Type == 5)
            {
                WL(Indent + "\tNUMBEROFFATKY " + DU.NoOfGermanFATKY);
                WL(Indent + "\tNUMBEROFFATS " + DU.NoOfGermanFATS);
            }
            // Selectors and texts follow the scalar lines, nested one tab deeper; the reader
            // accepts them in any position within the block.
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT");
        }
        /// <summary>
        /// Writes every network key unconditionally, with no type-dependent lines, followed by the
        /// nested selectors and texts.
        /// </summary>
        private void WriteDisplayUnit5054(DisplayUnit5054 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id);
            WL(Indent + "\tTYPE " + DU.Type);
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled);
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply);
            WL(Indent + "\tIS5054 " + DU.Is5054);
            WL(Indent + "\tUSEDHCP " + DU.UseDHCP);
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
        /// The DisplayUnit5054 check comes first because such a unit is also a DisplayUnit. Writing
        /// it through WriteDisplayUnit would give it the DISPLAYUNIT tag, and it would be read back
        /// as a plain DisplayUnit without its network settings.
        /// </summary>
        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit DU in L)
            {
                if (DU is DisplayUnit5054)
                {
                    WriteDisplayUnit5054(DU as DisplayUnit5054, Indent + "\t");
                } else {
                    WriteDisplayUnit(DU, Indent + "\t");
                }
            }
            WL(Indent + "END DISPLAYUNITS");
        }
        /// <summary>
        /// Writes the version string as a bare line with no key token.
        /// </summary>
        private void WriteVersion()
        {
            WL(DocumentVersionString);
        }

        /// <summary>
        /// Writes the document type as a bare line with no key token.
        /// </summary>
        private void WriteDocumentType()
        {
            WL(_Doc.DocumentType);
        }

        /// <summary>
        /// Writes the site identifier as a bare line with no key token.
        /// </summary>
        private void WriteSiteIdentifier()
        {
            WL(_Doc.SiteIdentifier);
        }

        /// <summary>
        /// Discards lines up to and including the first one that CheckEnd matches for S, so an
        /// unwanted block's content is passed over without parsing. Nested blocks are not tracked,
        /// so the first matching END line ends the skip.
        /// </summary>
        private void SkipToEND(string S)
        {
            string[] L = NextLine();
            while (!CheckEnd(L, S))
            {
                L = NextLine();
            }
        }
    }
}
