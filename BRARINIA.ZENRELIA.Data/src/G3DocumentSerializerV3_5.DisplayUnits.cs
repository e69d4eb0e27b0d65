/*
 * Reads and writes the display-unit part of the text document format, where each unit is a
 * START/END block of tab-indented KEY value lines written through WL and read back through
 * NextLine. ReadDisplayUnits dispatches on the START tag to one reader per unit kind. Each reader
 * loops until its matching END, sets properties by key and descends into nested RS485 selector,
 * text and subpanel blocks. Unrecognised keys are skipped, so keys may come in any order, except
 * inside output-group subpanels, which are read by position. DisplayUnit, DisplayUnit5054 and
 * DisplayUnit5054_V2_11 readers bind new units to _CurrentControlUnit, which must be set first.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
    {
        #region Section AlarmPresentationControlUnits
        /// <summary>
        /// Writes one ID line per selected entry, taking the Id of the object each entry contains.
        /// An empty list still produces the START/END pair, which the reader turns into no entries.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");

            foreach (AlarmPresentationSelectedControlUnit sel_cu in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + "\t" + "ID" + " " + sel_cu.ContainedEBLObject.Id.ToString());
            }

            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Called after the START SELECTIVEALARMPRESENTATION line has been consumed. Each ID line
        /// creates a new entry owned by CU and appends it, so reading into a list that already has
        /// entries adds to them, and duplicate IDs give duplicate entries.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            string[] S = NextLine();
            // The loop stops at end of input (null), at an empty token array, or at the matching
            // END line; any other key is passed over.
            while (S != null && S.Length > 0 && (!CheckEnd(S, "SELECTIVEALARMPRESENTATION")))
            {
                if (S[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit sel_cu = new AlarmPresentationSelectedControlUnit(CU);
                    uint cu_id = 0;
                    Assign(ref cu_id, S);
                    sel_cu.Id = cu_id;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(sel_cu);
                }
                S = NextLine();
            }
        }
        #endregion //Section AlarmPresentationControlUnits

        /// <summary>
        /// Reads one selector block after its START RS485SELECTOR line. FUNCTION is parsed by enum
        /// name, matching the ToString output that WriteRS485UnitSelectors emits.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector selector = new DisplayUnitSelector();

            string[] S = NextLine();
            while (S != null && S.Length > 0 && (!CheckEnd(S, "RS485SELECTOR")))
            {
                if (S[0] == "FUNCTION")
                {
                    // Enum.Parse here is case-sensitive and throws ArgumentException for a name
                    // the enum lacks; a FUNCTION line with no value throws
                    // IndexOutOfRangeException.
                    selector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), S[1]);
                }
                else if (S[0] == "CU1")
                {
                    // CU1, CU2, Z1, Z2, A1 and A2 are passed by ref, which the language allows
                    // only for fields, so DisplayUnitSelector exposes them as fields.
                    Assign(ref selector.CU1, S);
                }
                else if (S[0] == "CU2")
                {
                    Assign(ref selector.CU2, S);
                }
                else if (S[0] == "Z1")
                {
                    Assign(ref selector.Z1, S);
                }
                else if (S[0] == "Z2")
                {
                    Assign(ref selector.Z2, S);
                }
                else if (S[0] == "A1")
                {
                    Assign(ref selector.A1, S);
                }
                else if (S[0] == "A2")
                {
                    Assign(ref selector.A2, S);
                }

                S = NextLine();
            }

            return selector;
        }

        /// <summary>
        /// Adds one selector per nested START line to the caller's list without clearing it. The
        /// tag after START is not checked, so any START inside the RS485SELECTORS block is read as
        /// a selector.
        /// </summary>
        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            string[] S = NextLine();
            while (S != null && S.Length > 0 && (!CheckEnd(S, "RS485SELECTORS")))
            {
                if (S[0] == "START")
                {
                    // ReadRS485Selector consumes lines through its own END, so the next read here
                    // starts after that selector block.
                    Selectors.Add(ReadRS485Selector());
                }

                S = NextLine();
            }
        }

        /// <summary>
        /// Writes every selector with all seven keys in a fixed order; the reader matches by key,
        /// so that order is not needed for reading.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");

            foreach (DisplayUnitSelector selector in Selectors)
            {
                WL(Indent + "\t" + "START RS485SELECTOR");
                WL(Indent + "\t\t" + "FUNCTION" + " " + selector.SelectorFunction.ToString());
                WL(Indent + "\t\t" + "CU1" + " " + selector.CU1.ToString());
                WL(Indent + "\t\t" + "CU2" + " " + selector.CU2.ToString());
                WL(Indent + "\t\t" + "Z1" + " " + selector.Z1.ToString());
                WL(Indent + "\t\t" + "Z2" + " " + selector.Z2.ToString());
                WL(Indent + "\t\t" + "A1" + " " + selector.A1.ToString());
                WL(Indent + "\t\t" + "A2" + " " + selector.A2.ToString());
                WL(Indent + "\t" + "END RS485SELECTOR");
            }

            WL(Indent + "END RS485SELECTORS");
        }

        /// <summary>
        /// Wraps the unit's record list in a TextDataBase bound to the document and passes it,
        /// together with the document-wide text table, to the shared display-unit text reader.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            ReadDisplayUnitTexts(
                new TextDataBase(_Doc, L),
                _Doc.Texts);
        }

        /// <summary>
        /// Mirror of ReadRS485UnitTexts, so both sides use the same wrapper and the same document
        /// text table.
        /// </summary>
        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            WriteDisplayUnitTexts(
                new TextDataBase(_Doc, L),
                _Doc.Texts,
                Indent);
        }

        /// <summary>
        /// Reads a DISPLAYUNIT block after its START line. The locals Id and BuzzerDisabled act as
        /// scratch for every uint and bool key; for example NUMBEROFFATKY is parsed into Id and
        /// copied to NoOfGermanFATKY. FBPPRINTER and the two count keys are accepted for any TYPE,
        /// although WriteDisplayUnit emits them only for TYPE 0 and TYPE 5.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit L = new DisplayUnit("", 0, _CurrentControlUnit);
            uint Id = 0;
            int Type = 0;
            bool BuzzerDisabled = false;
            string Name = string.Empty;

            string[] S = NextLine();
            while (S != null && S.Length > 0 && (!CheckEnd(S, "DISPLAYUNIT")))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    L.Name = Name;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    L.Id = Id;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref Type, S);
                    L.Type = Type;
                }
                else if (S[0] == "BUZZERDISABLED")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.BuzzerDisabled = BuzzerDisabled;
                }
                else if (S[0] == "EXTERNALPS")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.ExternalPowerSupply = BuzzerDisabled;
                }
                else if (S[0] == "IS5054")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.Is5054 = BuzzerDisabled;
                }
                else if (S[0] == "FBPPRINTER")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.FBPPrinter = BuzzerDisabled;
                }
                else if (S[0] == "NUMBEROFFATKY")
                {
                    Assign(ref Id, S);
                    L.NoOfGermanFATKY = Id;
                }
                else if (S[0] == "NUMBEROFFATS")
                {
                    Assign(ref Id, S);
                    L.NoOfGermanFATS = Id;
                }
                else if (S[0] == "START")
                {
                    // A nested block is read entirely by its own reader, which consumes lines up
                    // to its END, so this loop resumes after it. Under any other START tag, the
                    // block's lines are read by this loop itself, and keys such as NAME inside it
                    // would set this unit's properties.
                    if (S[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(L.SelectiveAlarmPresentationIntervals);
                    }
                    else if (S[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(L.Texts);
                    }
                }
                S = NextLine();
            }

            return L;
        }

        /// <summary>
        /// Reads a DISPLAYUNIT5054_V2_11 block. Unlike ReadDisplayUnit it reads network settings
        /// and has no IS5054, printer or count keys. Name is scratch for every string key, and
        /// ServerPort is kept as text, as the writer emits it.
        /// </summary>
        private DisplayUnit5054_V2_11 ReadDisplayUnit5054_V2_11()
        {
            DisplayUnit5054_V2_11 L = new DisplayUnit5054_V2_11("", 0, _CurrentControlUnit);
            uint Id = 0;
            int Type = 0;
            bool BuzzerDisabled = false;
            string Name = string.Empty;

            string[] S = NextLine();
            while (S != null && S.Length > 0 && (!CheckEnd(S, "DISPLAYUNIT5054_V2_11")))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    L.Name = Name;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    L.Id = Id;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref Type, S);
                    L.Type = Type;
                }
                else if (S[0] == "BUZZERDISABLED")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.BuzzerDisabled = BuzzerDisabled;
                }
                else if (S[0] == "EXTERNALPS")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.ExternalPowerSupply = BuzzerDisabled;
                }
                else if (S[0] == "USEDHCP")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.UseDHCP = BuzzerDisabled;
                }

                // This second chain starts with a new if instead of continuing the else-if chain.
                // Each line carries one key, so at most one branch across both chains runs. The
                // START branch hangs off the SERVERPORT test and is reached for any key other than
                // SERVERPORT.
                if (S[0] == "DEVICENAME")
                {
                    Assign(ref Name, S);
                    L.DeviceName = Name;
                }
                if (S[0] == "IPADDRESS")
                {
                    Assign(ref Name, S);
                    L.IPAddress = Name;
                }
                if (S[0] == "NETMASK")
                {
                    Assign(ref Name, S);
                    L.Netmask = Name;
                }
                if (S[0] == "GATEWAY")
                {
                    Assign(ref Name, S);
                    L.Gateway = Name;
                }
                if (S[0] == "SERVERIP")
                {
                    Assign(ref Name, S);
                    L.ServerIPAddress = Name;
                }
                if (S[0] == "SERVERPORT")
                {
                    Assign(ref Name, S);
                    L.ServerPort = Name;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(L.SelectiveAlarmPresentationIntervals);
                    }
                    else if (S[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(L.Texts);
                    }
                }
                S = NextLine();
            }

            return L;
        }

        /// <summary>
        /// Writes a general control panel: identity, change counter, header and network settings,
        /// with server host and port taken from EBLServiceSettings, then the subpanel list one tab
        /// deeper. Unlike the other unit kinds it has no TYPE, BUZZERDISABLED, selector or text
        /// entries.
        /// </summary>
        private void WriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054GENERALCONTROLPANEL");
            WL(Indent + "\t" + "NAME" + " " + DU.Name);
            WL(Indent + "\t" + "ID" + " " + DU.Id.ToString());
            WL(Indent + "\t" + "EXTERNALPS" + " " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\t" + "CC" + " " + DU.ChangeCounter.ToString());
            WL(Indent + "\t" + "HEADER" + " " + DU.Header);
            WL(Indent + "\t" + "USEDHCP" + " " + DU.UseDHCP.ToString());
            WL(Indent + "\t" + "DEVICENAME" + " " + DU.DeviceName);
            WL(Indent + "\t" + "IPADDRESS" + " " + DU.IPAddress);
            WL(Indent + "\t" + "NETMASK" + " " + DU.Netmask);
            WL(Indent + "\t" + "GATEWAY" + " " + DU.Gateway);
            WL(Indent + "\t" + "SERVERIP" + " " + DU.EBLServiceSettings.HostName);
            WL(Indent + "\t" + "SERVERPORT" + " " + DU.EBLServiceSettings.Port.ToString());
            WriteSubPanelCollection(DU.SubPanels, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT5054GENERALCONTROLPANEL");
        }

        /// <summary>
        /// Each subpanel is written one tab deeper than the SUBPANELS markers; an empty collection
        /// gives only the marker pair.
        /// </summary>
        private void WriteSubPanelCollection(DU5054SubPanelCollection subPanels, string Indent)
        {
            WL(Indent + "START SUBPANELS");
            foreach (DU5054SubPanel subPanel in subPanels.Items)
            {
                WriteSubPanel(subPanel, Indent + "\t");
            }
            WL(Indent + "END SUBPANELS");
        }

        /// <summary>
        /// Splits at the first Environment.NewLine only. With that newline shown as NL, A NL B NL C
        /// gives [A, B NL C], and text without a newline gives a one-element array. A null s throws
        /// NullReferenceException, so CustomText must be non-null when written.
        /// </summary>
        private string[] Split(string s)
        {
            int p = s.IndexOf(Environment.NewLine);
            if (p >= 0)
            {
                string s1 = s.Substring(0, p);
                string s2 = s.Substring(p + Environment.NewLine.Length);
                return new string[] { s1, s2 };
            }
            else
                return new string[] { s };
        }

        /// <summary>
        /// Writes TYPE, the custom text as TEXT and possibly TEXT2, HEADER, then a body chosen by
        /// subpanel type. ReadSubPanel rejoins TEXT and TEXT2 with Environment.NewLine, so a
        /// two-line text round-trips. A type with no case below gets no body.
        /// </summary>
        private void WriteSubPanel(DU5054SubPanel sp, string Indent)
        {
            WL(Indent + "START SUBPANEL");
            WL(Indent + "\t" + "TYPE" + " " + sp.Type.ToString());
            
            string[] texts = Split(sp.CustomText);
            // Split always returns at least one element, so TEXT is always written, and TEXT2 only
            // when the text contained a newline.
            if (texts.Length >= 1)
                WL(Indent + "\t" + "TEXT" + " " + texts[0]);
            if (texts.Length >= 2)
                WL(Indent + "\t" + "TEXT2" + " " + texts[1]);

            WL(Indent + "\t" + "HEADER" + " " + sp.Header);

            switch (sp.Type)
            {
                case eSubPanel.FanControl:
                    WriteFanControl(sp.SubPanelFanControl, Indent + "\t");
                    break;

                case eSubPanel.Input:
                    WriteInput(sp.SubPanelInput, Indent + "\t");
                    break;

                // VoiceAlarm subpanels are written through the same SubPanelInput writer as Input
                // subpanels.
                case eSubPanel.VoiceAlarm:
                    WriteInput(sp.SubPanelInput, Indent + "\t");
                    break;

                case eSubPanel.OutputGroup:
                    WriteOutputGroupSubPanel(sp, Indent + "\t");
                    break;
            }
            WL(Indent + "END SUBPANEL");
        }

        /// <summary>
        /// Emits NAME, GROUP, INV and ACK in exactly this order, because ReadSubPanel reads these
        /// four lines by position, not by key. Reordering, adding or removing a line here shifts
        /// every value read back.
        /// </summary>
        private void WriteOutputGroupSubPanel(DU5054SubPanel sp, string indent)
        {
            WL(indent + "START SUBPANELOUTPUTGROUP");
            WL(indent + "\t" + "NAME" + " " + sp.Name);
            // A missing output group is written as an empty GROUP value, which the reader turns
            // back into a null link.
            WL(indent + "\t" + "GROUP" + " " + (sp.SubPanelOutputGroup != null ? sp.SubPanelOutputGroup.Name : string.Empty));
            WL(indent + $"\t" + "INV" + $" {sp.InvestigationTime}");
            WL(indent + $"\t" + "ACK" + $" {sp.AcknowledgeTime}");
            WL(indent + "END SUBPANELOUTPUTGROUP");
        }

        /// <summary>
        /// Reads a DISPLAYUNIT5054GENERALCONTROLPANEL block; the panel is created without a control
        /// unit. TelId is scratch for both int keys, CC and SERVERPORT. SERVERIP and SERVERPORT are
        /// stored in EBLServiceSettings, so a new panel must already hold that object.
        /// </summary>
        private DisplayUnit5054GeneralControlPanel ReadDisplayUnit5054GeneralControlPanel()
        {
            DisplayUnit5054GeneralControlPanel du = new DisplayUnit5054GeneralControlPanel();
            uint Id = 0;
            int TelId = 0;
            bool Bool = false;
            string Value = string.Empty;

            string[] S = NextLine();
            while (S != null && S.Length > 0 && (!CheckEnd(S, "DISPLAYUNIT5054GENERALCONTROLPANEL")))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref Value, S);
                    du.Name = Value;
                }
                // NAME has its own if, separate from this chain; since a line has one key, each
                // line still updates one property at most.
                if (S[0] == "HEADER")
                {
                    Assign(ref Value, S);
                    du.Header = Value;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    du.Id = Id;
                }
                else if (S[0] == "EXTERNALPS")
                {
                    Assign(ref Bool, S);
                    du.ExternalPowerSupply = Bool;
                }
                else if (S[0] == "CC")
                {
                    Assign(ref TelId, S);
                    du.ChangeCounter = TelId;
                }
                else if (S[0] == "USEDHCP")
                {
                    Assign(ref Bool, S);
                    du.UseDHCP = Bool;
                }
                if (S[0] == "DEVICENAME")
                {
                    Assign(ref Value, S);
                    du.DeviceName = Value;
                }
                if (S[0] == "IPADDRESS")
                {
                    Assign(ref Value, S);
                    du.IPAddress = Value;
                }
                if (S[0] == "NETMASK")
                {
                    Assign(ref Value, S);
                    du.Netmask = Value;
                }
                if (S[0] == "GATEWAY")
                {
                    Assign(ref Value, S);
                    du.Gateway = Value;
                }
                if (S[0] == "SERVERIP")
                {
                    Assign(ref Value, S);
                    du.EBLServiceSettings.HostName = Value;
                }
                if (S[0] == "SERVERPORT")
                {
                    Assign(ref TelId, S);
                    du.EBLServiceSettings.Port = TelId;
                }
                else if (S[0] == "START" && S[1] == "SUBPANELS")
                {
                    ReadSubPanels(du);
                }
                S = NextLine();
            }
            return du;
        }

        /// <summary>
        /// Each subpanel gets the panel as its Parent before it is added. Lines that are not START
        /// SUBPANEL are passed over.
        /// </summary>
        private void ReadSubPanels(DisplayUnit5054GeneralControlPanel du)
        {
            string[] S = NextLine();
            while (S != null && S.Length > 0 && (!CheckEnd(S, "SUBPANELS")))
            {
                if (S[0]=="START" && S[1]=="SUBPANEL")
                {
                    DU5054SubPanel sp = ReadSubPanel();
                    sp.Parent = du;
                    du.SubPanels.Add(sp);
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Reads one subpanel body. TEXT replaces CustomText while TEXT2 appends a newline and its
        /// text, so TEXT must come before TEXT2, as the writer emits them. A TEXT2 line without a
        /// TEXT line appends to whatever CustomText the new subpanel starts with.
        /// </summary>
        private DU5054SubPanel ReadSubPanel()
        {
            DU5054SubPanel sp = new DU5054SubPanel();
            string[] S = NextLine();
            while (S != null && S.Length > 0 && (!CheckEnd(S, "SUBPANEL")))
            {
                if (S[0] == "TYPE")
                {
                    // TYPE is parsed by enum name, as written by sp.Type.ToString(); an unknown
                    // name throws ArgumentException.
                    sp.Type = (eSubPanel)Enum.Parse(typeof(eSubPanel), S[1]);
                }
                else if (S[0] == "TEXT")
                {
                    string text = "";
                    Assign(ref text, S);
                    sp.CustomText = text;
                }
                else if (S[0] == "TEXT2")
                {
                    string text = "";
                    Assign(ref text, S);
                    sp.CustomText += Environment.NewLine + text;
                }
                else if (S[0] == "HEADER")
                {
                    string header = "";
                    Assign(ref header, S);
                    sp.Header = header;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "FANCONTROL")
                    {
                        // The fan control gets the subpanel as Parent, becomes its subpanel
                        // object, and is also added to the document's FanControls list, so it
                        // appears in both places.
                        FanControl fc = ReadFanControl(this.SR);
                        fc.Parent = sp;
                        sp.SubPanelObject = fc;
                        _Doc.FanControls.Add(fc);
                    }
                    else if (S[1] == "INPUT")
                    {
                        // Parent is set before ReadInput runs, so the input is already attached to
                        // its subpanel while its body is read.
                        Input i = new Input();
                        i.Parent = sp;
                        ReadInput(i, true);
                        sp.SubPanelObject = i;
                    }
                    else if (S[1] == "SUBPANELOUTPUTGROUP")
                    {
                        // The four lines after START SUBPANELOUTPUTGROUP are taken by position as
                        // NAME, GROUP, INV and ACK; the key tokens are not checked. A name line
                        // without a value leaves sp.Name unchanged.
                        S = NextLine();
                        if (S.Length > 1)
                            sp.Name = S[1];
                        S = NextLine();
                        // The group is looked up by name among the output groups already in the
                        // document, and the first match wins. A missing value or an unknown name
                        // leaves the link null, so output groups must be read before display units
                        // for the link to resolve.
                        sp.SubPanelObject = S.Length > 1 ? _Doc.OutputGroups.FirstOrDefault(x => x.Name == S[1]) : null;
                        S = NextLine();
                        // INV and ACK need a numeric value. A missing token throws
                        // IndexOutOfRangeException, text throws FormatException, and a negative or
                        // too-large number throws OverflowException.
                        sp.InvestigationTime = uint.Parse(S[1]);
                        S = NextLine();
                        sp.AcknowledgeTime = uint.Parse(S[1]);
                    }
                }
                S = NextLine();
            }
            return sp;
        }

        /// <summary>
        /// Writes the same keys that ReadDisplayUnit5054_V2_11 recognises, then the RS485 selector
        /// and text blocks one tab deeper.
        /// </summary>
        private void WriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054_V2_11");
            WL(Indent + "\t" + "NAME" + " " + DU.Name);
            WL(Indent + "\t" + "ID" + " " + DU.Id.ToString());
            WL(Indent + "\t" + "TYPE" + " " + DU.Type.ToString());
            WL(Indent + "\t" + "BUZZERDISABLED" + " " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\t" + "EXTERNALPS" + " " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\t" + "USEDHCP" + " " + DU.UseDHCP.ToString());

            WL(Indent + "\t" + "DEVICENAME" + " " + DU.DeviceName);
            WL(Indent + "\t" + "IPADDRESS" + " " + DU.IPAddress);
            WL(Indent + "\t" + "NETMASK" + " " + DU.Netmask);
            WL(Indent + "\t" + "GATEWAY" + " " + DU.Gateway);
            WL(Indent + "\t" + "SERVERIP" + " " + DU.ServerIPAddress);
            WL(Indent + "\t" + "SERVERPORT" + " " + DU.ServerPort);

            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT5054_V2_11");
        }

        /// <summary>
        /// Same loop as ReadDisplayUnit5054_V2_11 with the extra IS5054 key. Name is scratch for
        /// every string key, BuzzerDisabled for every bool key, and ServerPort stays a string.
        /// </summary>
        private DisplayUnit5054 ReadDisplayUnit5054()
        {
            DisplayUnit5054 L = new DisplayUnit5054("", 0, _CurrentControlUnit);
            uint Id = 0;
            int Type = 0;
            bool BuzzerDisabled = false;
            string Name = string.Empty;

            string[] S = NextLine();
            while (S != null && S.Length > 0 && (!CheckEnd(S, "DISPLAYUNIT5054")))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    L.Name = Name;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    L.Id = Id;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref Type, S);
                    L.Type = Type;
                }
                else if (S[0] == "BUZZERDISABLED")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.BuzzerDisabled = BuzzerDisabled;
                }
                else if (S[0] == "EXTERNALPS")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.ExternalPowerSupply = BuzzerDisabled;
                }
                else if (S[0] == "IS5054")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.Is5054 = BuzzerDisabled;
                }
                else if (S[0] == "USEDHCP")
                {
                    Assign(ref BuzzerDisabled, S);
                    L.UseDHCP = BuzzerDisabled;
                }

                if (S[0] == "DEVICENAME")
                {
                    Assign(ref Name, S);
                    L.DeviceName = Name;
                }
                if (S[0] == "IPADDRESS")
                {
                    Assign(ref Name, S);
                    L.IPAddress = Name;
                }
                if (S[0] == "NETMASK")
                {
                    Assign(ref Name, S);
                    L.Netmask = Name;
                }
                if (S[0] == "GATEWAY")
                {
                    Assign(ref Name, S);
                    L.Gateway = Name;
                }
                if (S[0] == "SERVERIP")
                {
                    Assign(ref Name, S);
                    L.ServerIPAddress = Name;
                }
                if (S[0] == "SERVERPORT")
                {
                    Assign(ref Name, S);
                    L.ServerPort = Name;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(L.SelectiveAlarmPresentationIntervals);
                    }
                    else if (S[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(L.Texts);
                    }
                }
                S = NextLine();
            }

            return L;
        }

        /// <summary>
        /// Dispatches each START tag to the reader for that unit kind. Tags are compared exactly,
        /// so DISPLAYUNIT5054 and DISPLAYUNIT5054_V2_11 never select each other's reader. Lines of
        /// a block with an unknown tag are passed over by this loop unless they start with START.
        /// </summary>
        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] S = NextLine();
            while (S != null && S.Length > 0 && (!CheckEnd(S, "DISPLAYUNITS")))
            {
                if (S[0] == "START")
                {
                    if (S[1] == "DISPLAYUNIT")
                    {
                        DisplayUnit DU = ReadDisplayUnit();
                        DU.Parent = L;
                        L.Add(DU);
                    }
                    else if (S[1] == "DISPLAYUNIT5054")
                    {
                        DisplayUnit5054 DU = ReadDisplayUnit5054();
                        DU.Parent = L;
                        L.Add(DU);
                    }
                    else if (S[1] == "DISPLAYUNIT5054_V2_11")
                    {
                        DisplayUnit5054_V2_11 DU = ReadDisplayUnit5054_V2_11();
                        DU.Parent = L;
                        L.Add(DU);
                    }
                    else if (S[1] == "DISPLAYUNIT5054GENERALCONTROLPANEL")
                    {
                        DisplayUnit5054GeneralControlPanel gcp = ReadDisplayUnit5054GeneralControlPanel();
                        gcp.Parent = L;
                        L.Add(gcp);

                        // After the panel and all its subpanels are read, each subpanel whose
                        // SubPanelInput is non-null is passed, with this serializer, to
                        // _Doc.AddSerializing.
                        foreach (DU5054SubPanel subPanel in gcp.SubPanels.Items)
                        {
                            if (subPanel.SubPanelInput != null)
                            {
                                _Doc.AddSerializing(this, subPanel.SubPanelInput);
                            }
                        }
                    }
                }

                S = NextLine();
            }
        }

        /// <summary>
        /// IS5054 is written for every unit, FBPPRINTER only when Type is 0, and the two count keys
        /// only when Type is 5. ReadDisplayUnit leaves a property at its starting value when its
        /// key is absent.
        /// </summary>
        private void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT");
            WL(Indent + "\t" + "NAME" + " " + DU.Name);
            WL(Indent + "\t" + "ID" + " " + DU.Id.ToString());
            WL(Indent + "\t" + "TYPE" + " " + DU.Type.ToString());
            WL(Indent + "\t" + "BUZZERDISABLED" + " " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\t" + "EXTERNALPS" + " " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\t" + "IS5054" + " " + DU.Is5054.ToString());
            if (DU.Type == 0)
            {
                WL(Indent + "\t" + "FBPPRINTER" + " " + DU.FBPPrinter.ToString());
            }
            if (DU.Type == 5)
            {
                WL(Indent + "\t" + "NUMBEROFFATKY" + " " + DU.NoOfGermanFATKY.ToString());
                WL(Indent + "\t" + "NUMBEROFFATS" + " " + DU.NoOfGermanFATS.ToString());
            }
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT");
        }

        /// <summary>
        /// Differs from WriteDisplayUnit5054_V2_11 only by the IS5054 line and the START/END tag,
        /// which ReadDisplayUnits uses to choose the reader.
        /// </summary>
        private void WriteDisplayUnit5054(DisplayUnit5054 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054");
            WL(Indent + "\t" + "NAME" + " " + DU.Name);
            WL(Indent + "\t" + "ID" + " " + DU.Id.ToString());
            WL(Indent + "\t" + "TYPE" + " " + DU.Type.ToString());
            WL(Indent + "\t" + "BUZZERDISABLED" + " " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\t" + "EXTERNALPS" + " " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\t" + "IS5054" + " " + DU.Is5054.ToString());
            WL(Indent + "\t" + "USEDHCP" + " " + DU.UseDHCP.ToString());

            WL(Indent + "\t" + "DEVICENAME" + " " + DU.DeviceName);
            WL(Indent + "\t" + "IPADDRESS" + " " + DU.IPAddress);
            WL(Indent + "\t" + "NETMASK" + " " + DU.Netmask);
            WL(Indent + "\t" + "GATEWAY" + " " + DU.Gateway);
            WL(Indent + "\t" + "SERVERIP" + " " + DU.ServerIPAddress);
            WL(Indent + "\t" + "SERVERPORT" + " " + DU.ServerPort);

            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT5054");
        }
    }
}
