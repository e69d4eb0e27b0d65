/*
 * Reads and writes the display-unit sections of a line-based text format. Each block opens with a
 * "START <TAG>" line, holds one "KEY value" line per property, and closes with "END <TAG>"; on
 * writing, nested blocks are indented one extra tab per level. Every reader uses the same loop: it
 * takes tokenized lines from NextLine until it gets null, an empty token array, or a line CheckEnd
 * accepts for its tag, dispatches on the first token, and hands any nested START to a sub-reader
 * that consumes up to its own END. ReadDisplayUnits chooses the reader for each of four
 * display-unit tags and sets the parent collection. The general control panel's subpanels carry a
 * fan-control, input or output-group payload, and output groups are linked back to the document's
 * output groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Der Serializer von G3Documenten
    /// </summary>
    public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
    {
        #region private Methoden

        /// <summary>
        /// Writes one ID line per selected entry, using the Id of its contained object, so only the
        /// ids survive a round trip.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit SAP in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + "\tID " + SAP.ContainedEBLObject.Id.ToString());
            }
            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Rebuilds the entries from ID lines until the block's END; each entry is created with CU
        /// as its owner and gets only its Id here. Lines with other keys are skipped. The caller
        /// has already consumed the START line.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "SELECTIVEALARMPRESENTATION"))
            {
                if (S[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit SP = new AlarmPresentationSelectedControlUnit(CU);
                    UInt32 id = 0;
                    Assign(ref id, S);
                    SP.Id = id;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(SP);
                }
                S = NextLine();
            }
        }

        #region RS485UnitSelectorMethoden

        /// <summary>
        /// Reads one selector block whose START line the caller has consumed. FUNCTION is parsed by
        /// enum member name, which matches the writer's ToString output, so an unknown name makes
        /// Enum.Parse throw ArgumentException. The six numeric fields are assigned by key in any
        /// order, and any key that is absent keeps its value from the fresh DisplayUnitSelector.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector Selector = new DisplayUnitSelector();
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "RS485SELECTOR"))
            {
                if (S[0] == "FUNCTION")
                    Selector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), S[1]);
                else if (S[0] == "CU1")
                    Assign(ref Selector.CU1, S);
                else if (S[0] == "CU2")
                    Assign(ref Selector.CU2, S);
                else if (S[0] == "Z1")
                    Assign(ref Selector.Z1, S);
                else if (S[0] == "Z2")
                    Assign(ref Selector.Z2, S);
                else if (S[0] == "A1")
                    Assign(ref Selector.A1, S);
                else if (S[0] == "A2")
                    Assign(ref Selector.A2, S);
                S = NextLine();
            }
            return Selector;
        }

        /// <summary>
        /// Appends to the given list rather than replacing it. Every START line inside the block
        /// begins a new selector, whatever its second token.
        /// </summary>
        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "RS485SELECTORS"))
            {
                if (S[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes each selector as a nested block two tabs deep. The keys are the ones
        /// ReadRS485Selector dispatches on; the reader does not depend on their order.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector DUS in Selectors)
            {
                WL(Indent + "\tSTART RS485SELECTOR");
                WL(Indent + "\t\tFUNCTION " + DUS.SelectorFunction.ToString());
                WL(Indent + "\t\tCU1 " + DUS.CU1.ToString());
                WL(Indent + "\t\tCU2 " + DUS.CU2.ToString());
                WL(Indent + "\t\tZ1 " + DUS.Z1.ToString());
                WL(Indent + "\t\tZ2 " + DUS.Z2.ToString());
                WL(Indent + "\t\tA1 " + DUS.A1.ToString());
                WL(Indent + "\t\tA2 " + DUS.A2.ToString());
                WL(Indent + "\tEND RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }

        #endregion

        #region RS485Texte

        /// <summary>
        /// Wraps the unit's text list in a TextDataBase bound to the current document and passes
        /// it, with the document's shared texts, to the common display-unit text reader.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            TextDataBase DataBase = new TextDataBase(_Doc, L);
            ReadDisplayUnitTexts(DataBase, _Doc.Texts);
        }

        /// <summary>
        /// Mirror of ReadRS485UnitTexts: the same TextDataBase wrapping, delegated to the common
        /// display-unit text writer.
        /// </summary>
        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            TextDataBase DataBase = new TextDataBase(_Doc, L);
            WriteDisplayUnitTexts(DataBase, _Doc.Texts, Indent);
        }

        #endregion

        #region DisplayEinheit

        /// <summary>
        /// Reads a DISPLAYUNIT block into a unit created with an empty name, zero values and
        /// _CurrentControlUnit. Each key overwrites only its own property. The scratch variables id
        /// and B are shared by several keys, which works because each Assign directly precedes its
        /// use; NUMBEROFFATKY and NUMBEROFFATS reuse id.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit DU = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
            UInt32 id = 0;
            int Type = 0;
            bool B = false;
            string S = string.Empty;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNIT"))
            {
                if (Line[0] == "NAME") { Assign(ref S, Line); DU.Name = S; }
                else if (Line[0] == "ID") { Assign(ref id, Line); DU.Id = id; }
                else if (Line[0] == "TYPE") { Assign(ref Type, Line); DU.Type = Type; }
                else if (Line[0] == "BUZZERDISABLED") { Assign(ref B, Line); DU.BuzzerDisabled = B; }
                else if (Line[0] == "EXTERNALPS") { Assign(ref B, Line); DU.ExternalPowerSupply = B; }
                else if (Line[0] == "IS5054") { Assign(ref B, Line); DU.Is5054 = B; }
                else if (Line[0] == "FBPPRINTER") { Assign(ref B, Line); DU.FBPPrinter = B; }
                else if (Line[0] == "NUMBEROFFATKY") { Assign(ref id, Line); DU.NoOfGermanFATKY = id; }
                else if (Line[0] == "NUMBEROFFATS") { Assign(ref id, Line); DU.NoOfGermanFATS = id; }
                else if (Line[0] == "START")
                {
                    // RS485SELECTORS fills SelectiveAlarmPresentationIntervals and TEXTS fills
                    // Texts. Any other START tag is not handed to a sub-reader, so its inner lines
                    // are then read by this loop as ordinary keys.
                    if (Line[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (Line[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
                Line = NextLine();
            }
            return DU;
        }

        /// <summary>
        /// Same scheme as ReadDisplayUnit for V2_11 units, adding the standby-list, fault-buzzer
        /// and network keys. SERVERPORT is kept as a string here, while the general control panel
        /// parses its port as an int.
        /// </summary>
        private DisplayUnit5054_V2_11 ReadDisplayUnit5054_V2_11()
        {
            DisplayUnit5054_V2_11 DU = new DisplayUnit5054_V2_11("", 0, _CurrentControlUnit, 0, false);
            UInt32 id = 0;
            int Type = 0;
            bool B = false;
            string S = string.Empty;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNIT5054_V2_11"))
            {
                if (Line[0] == "NAME") { Assign(ref S, Line); DU.Name = S; }
                else if (Line[0] == "ID") { Assign(ref id, Line); DU.Id = id; }
                else if (Line[0] == "TYPE") { Assign(ref Type, Line); DU.Type = Type; }
                else if (Line[0] == "BUZZERDISABLED") { Assign(ref B, Line); DU.BuzzerDisabled = B; }
                else if (Line[0] == "SUPRESSSTANDBYLIST") { Assign(ref B, Line); DU.SupressStandbyList = B; }
                else if (Line[0] == "ACTIVATEBUZZERONFAULT") { Assign(ref B, Line); DU.ActivateBuzzerOnFault = B; }
                else if (Line[0] == "EXTERNALPS") { Assign(ref B, Line); DU.ExternalPowerSupply = B; }
                else if (Line[0] == "USEDHCP") { Assign(ref B, Line); DU.UseDHCP = B; }
                if (Line[0] == "DEVICENAME") { Assign(ref S, Line); DU.DeviceName = S; }
                if (Line[0] == "IPADDRESS") { Assign(ref S, Line); DU.IPAddress = S; }
                if (Line[0] == "NETMASK") { Assign(ref S, Line); DU.Netmask = S; }
                if (Line[0] == "GATEWAY") { Assign(ref S, Line); DU.Gateway = S; }
                if (Line[0] == "SERVERIP") { Assign(ref S, Line); DU.ServerIPAddress = S; }
                if (Line[0] == "SERVERPORT") { Assign(ref S, Line); DU.ServerPort = S; }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (Line[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
                Line = NextLine();
            }
            return DU;
        }

        /// <summary>
        /// Writes the general control panel without a TYPE line. Server host and port come from
        /// EBLServiceSettings, and ReadDisplayUnit5054GeneralControlPanel reads them back into that
        /// same object. The subpanels follow as the last nested block, before END.
        /// </summary>
        private void WriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, String Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054GENERALCONTROLPANEL");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tCC " + DU.ChangeCounter.ToString());
            WL(Indent + "\tHEADER " + DU.Header);

            WL(Indent + "\tUSEDHCP " + DU.UseDHCP.ToString());
            WL(Indent + "\tDEVICENAME " + DU.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU.IPAddress);
            WL(Indent + "\tNETMASK " + DU.Netmask);
            WL(Indent + "\tGATEWAY " + DU.Gateway);
            WL(Indent + "\tSERVERIP " + DU.EBLServiceSettings.HostName);
            WL(Indent + "\tSERVERPORT " + DU.EBLServiceSettings.Port.ToString());

            WriteSubPanelCollection(DU.SubPanels, Indent + "\t");

            WL(Indent + "END DISPLAYUNIT5054GENERALCONTROLPANEL");
        }

        private void WriteSubPanelCollection(DU5054SubPanelCollection subPanels, string Indent)
        {
            WL(Indent + "START SUBPANELS");
            foreach (DU5054SubPanel sp in subPanels.Items)
            {
                this.WriteSubPanel(sp, Indent + "\t");
            }
            WL(Indent + "END SUBPANELS");
        }

        /// <summary>
        /// Splits only at the first Environment.NewLine: on Windows "A\r\nB\r\nC" gives "A" and
        /// "B\r\nC". A string with no newline comes back as a single element, and a null s throws
        /// NullReferenceException at IndexOf.
        /// </summary>
        private string[] Split(string s)
        {
            int index = s.IndexOf(Environment.NewLine);
            if (index >= 0)
            {
                string first = s.Substring(0, index);
                string last = s.Substring(index + Environment.NewLine.Length);

                return new string[] { first, last };
            }
            else
                return new string[] { s };


        }

        /// <summary>
        /// Custom text is written as TEXT and, when it contains a newline, as TEXT2 holding the
        /// rest. ReadSubPanel joins the two with Environment.NewLine, which restores a text
        /// containing one break. The type selects the payload block: VoiceAlarm reuses the input
        /// writer and SubPanelInput, and any other type writes no payload.
        /// </summary>
        private void WriteSubPanel(DU5054SubPanel sp, string Indent)
        {
            WL(Indent + "START SUBPANEL");
            WL(Indent + "\tTYPE " + sp.Type.ToString());
            string[] splitted = this.Split(sp.CustomText);
            if (splitted.Length >= 1) WL(Indent + "\tTEXT " + splitted[0]);
            if (splitted.Length >= 2) WL(Indent + "\tTEXT2 " + splitted[1]);
            WL(Indent + "\tHEADER " + sp.Header);
            switch (sp.Type)
            {
                case eSubPanel.FanControl:
                    WriteFanControl(sp.SubPanelFanControl, Indent + "\t");
                    break;
                case eSubPanel.Input:
                    WriteInput(sp.SubPanelInput, Indent + "\t");
                    break;
                case eSubPanel.VoiceAlarm:
                    WriteInput(sp.SubPanelInput, Indent + "\t");
                    break;
                case eSubPanel.OutputGroup:
                    this.WriteOutputGroupSubPanel(sp, Indent + "\t");
                    break;
            }
            WL(Indent + "END SUBPANEL");
        }

        /// <summary>
        /// The output group is stored by name only, or as an empty value when there is none.
        /// ReadSubPanel reads these four lines by position rather than by key, so their order must
        /// stay NAME, GROUP, INV, ACK.
        /// </summary>
        private void WriteOutputGroupSubPanel(DU5054SubPanel sp, string indent)
        {
            WL(indent + "START SUBPANELOUTPUTGROUP");
            WL(indent + "\tNAME " + sp.Name);
            WL(indent + "\tGROUP " + (sp.SubPanelOutputGroup != null ? sp.SubPanelOutputGroup.Name : string.Empty));
            WL(indent + string.Format("\tINV {0}", sp.InvestigationTime));
            WL(indent + string.Format("\tACK {0}", sp.AcknowledgeTime));
            WL(indent + "END SUBPANELOUTPUTGROUP");
        }

        /// <summary>
        /// Builds the panel with its parameterless constructor, so unlike the other readers it does
        /// not receive _CurrentControlUnit. CC and SERVERPORT are parsed as ints through the shared
        /// scratch variable Type.
        /// </summary>
        private DisplayUnit5054GeneralControlPanel ReadDisplayUnit5054GeneralControlPanel()
        {
            DisplayUnit5054GeneralControlPanel DU = new DisplayUnit5054GeneralControlPanel();
            UInt32 id = 0;
            int Type = 0;
            bool B = false;
            string S = string.Empty;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNIT5054GENERALCONTROLPANEL"))
            {
                if (Line[0] == "NAME") { Assign(ref S, Line); DU.Name = S; }
                if (Line[0] == "HEADER") { Assign(ref S, Line); DU.Header = S; }
                else if (Line[0] == "ID") { Assign(ref id, Line); DU.Id = id; }
                else if (Line[0] == "EXTERNALPS") { Assign(ref B, Line); DU.ExternalPowerSupply = B; }
                else if (Line[0] == "CC") { Assign(ref Type, Line); DU.ChangeCounter = Type; }
                else if (Line[0] == "USEDHCP") { Assign(ref B, Line); DU.UseDHCP = B; }
                if (Line[0] == "DEVICENAME") { Assign(ref S, Line); DU.DeviceName = S; }
                if (Line[0] == "IPADDRESS") { Assign(ref S, Line); DU.IPAddress = S; }
                if (Line[0] == "NETMASK") { Assign(ref S, Line); DU.Netmask = S; }
                if (Line[0] == "GATEWAY") { Assign(ref S, Line); DU.Gateway = S; }
                if (Line[0] == "SERVERIP") { Assign(ref S, Line); DU.EBLServiceSettings.HostName = S; }
                if (Line[0] == "SERVERPORT") { Assign(ref Type, Line); DU.EBLServiceSettings.Port = Type; }
                else if (Line[0] == "START" && Line[1] == "SUBPANELS") { this.ReadSubPanels(DU); }
                Line = NextLine();
            }
            return DU;
        }

        /// <summary>
        /// Each subpanel gets du as its Parent before it is added, so payload objects can reach the
        /// panel through their subpanel.
        /// </summary>
        private void ReadSubPanels(DisplayUnit5054GeneralControlPanel du)
        {
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "SUBPANELS"))
            {
                if (Line[0] == "START" && Line[1] == "SUBPANEL")
                {
                    DU5054SubPanel subPanel = this.ReadSubPanel();
                    subPanel.Parent = du;
                    du.SubPanels.Add(subPanel);
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// Reads until END SUBPANEL; TYPE is parsed by enum member name. TEXT2 is appended to
        /// whatever TEXT set, so it must follow TEXT, as WriteSubPanel emits it.
        /// </summary>
        private DU5054SubPanel ReadSubPanel()
        {
            DU5054SubPanel sp = new DU5054SubPanel();

            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "SUBPANEL"))
            {
                if (Line[0] == "TYPE") { sp.Type = (eSubPanel)Enum.Parse(typeof(eSubPanel), Line[1]); }
                else if (Line[0] == "TEXT") { string s = string.Empty; Assign(ref s, Line); sp.CustomText = s; }
                else if (Line[0] == "TEXT2") { string s = string.Empty; Assign(ref s, Line); sp.CustomText = sp.CustomText + Environment.NewLine + s; }
                else if (Line[0] == "HEADER") { string s = string.Empty; Assign(ref s, Line); sp.Header = s; }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "FANCONTROL")
                    {
                        // The fan control is read from the serializer's reader SR, attached as the
                        // subpanel's payload, and also added to the document's FanControls list.
                        FanControl fc = ReadFanControl(this.SR);
                        fc.Parent = sp;
                        sp.SubPanelObject = fc;
                        _Doc.FanControls.Add(fc);
                    }
                    else if (Line[1] == "INPUT")
                    {
                        // Parent is set before ReadInput runs, so the input already knows its
                        // subpanel while it is being read.
                        Input input = new Input();
                        input.Parent = sp;
                        this.ReadInput(input, true);
                        sp.SubPanelObject = input;
                    }
                    else if (Line[1] == "SUBPANELOUTPUTGROUP")
                    {
                        // The output-group block is read by position: name, group, investigation
                        // time and acknowledge time, each taken from token index 1. If the group
                        // line has no value token, or no document output group has that name, the
                        // payload is null. UInt32.Parse throws when a time value is missing or not
                        // numeric. The END SUBPANELOUTPUTGROUP line is fetched at the bottom of
                        // the loop and matches no key.
                        Line = NextLine();
                        if (Line.Length > 1)
                            sp.Name = Line[1];
                        Line = NextLine();
                        sp.SubPanelObject = Line.Length > 1 ? _Doc.OutputGroups.FirstOrDefault(x => x.Name == Line[1]) : null;
                        Line = NextLine();
                        sp.InvestigationTime = UInt32.Parse(Line[1]);
                        Line = NextLine();
                        sp.AcknowledgeTime = UInt32.Parse(Line[1]);
                    }
                }
                Line = NextLine();
            }

            return sp;
        }

        /// <summary>
        /// Writes every key ReadDisplayUnit5054_V2_11 dispatches on, then the selector and text
        /// blocks nested one tab deeper.
        /// </summary>
        private void WriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054_V2_11");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tSUPRESSSTANDBYLIST " + DU.SupressStandbyList.ToString());
            WL(Indent + "\tACTIVATEBUZZERONFAULT " + DU.ActivateBuzzerOnFault.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tUSEDHCP " + DU.UseDHCP.ToString());
            WL(Indent + "\tDEVICENAME " + DU.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU.IPAddress);
            WL(Indent + "\tNETMASK " + DU.Netmask);
            WL(Indent + "\tGATEWAY " + DU.Gateway);
            WL(Indent + "\tSERVERIP " + DU.ServerIPAddress);
            WL(Indent + "\tSERVERPORT " + DU.ServerPort);
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT5054_V2_11");
        }

        /// <summary>
        /// Reads a DISPLAYUNIT5054 block with the same defaults and scratch-variable reuse as
        /// ReadDisplayUnit, plus the network keys. ServerPort stays a string.
        /// </summary>
        private DisplayUnit5054 ReadDisplayUnit5054()
        {
            DisplayUnit5054 DU = new DisplayUnit5054("", 0, _CurrentControlUnit, 0, false);
            UInt32 id = 0;
            int Type = 0;
            bool B = false;
            string S = string.Empty;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNIT5054"))
            {
                if (Line[0] == "NAME") { Assign(ref S, Line); DU.Name = S; }
                else if (Line[0] == "ID") { Assign(ref id, Line); DU.Id = id; }
                else if (Line[0] == "TYPE") { Assign(ref Type, Line); DU.Type = Type; }
                else if (Line[0] == "BUZZERDISABLED") { Assign(ref B, Line); DU.BuzzerDisabled = B; }
                else if (Line[0] == "EXTERNALPS") { Assign(ref B, Line); DU.ExternalPowerSupply = B; }
                else if (Line[0] == "IS5054") { Assign(ref B, Line); DU.Is5054 = B; }
                else if (Line[0] == "USEDHCP") { Assign(ref B, Line); DU.UseDHCP = B; }
                if (Line[0] == "DEVICENAME") { Assign(ref S, Line); DU.DeviceName = S; }
                if (Line[0] == "IPADDRESS") { Assign(ref S, Line); DU.IPAddress = S; }
                if (Line[0] == "NETMASK") { Assign(ref S, Line); DU.Netmask = S; }
                if (Line[0] == "GATEWAY") { Assign(ref S, Line); DU.Gateway = S; }
                if (Line[0] == "SERVERIP") { Assign(ref S, Line); DU.ServerIPAddress = S; }
                if (Line[0] == "SERVERPORT") { Assign(ref S, Line); DU.ServerPort = S; }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (Line[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
                Line = NextLine();
            }
            return DU;
        }

        /// <summary>
        /// Dispatches on the second token of each START line to one of four unit readers and sets
        /// Parent to L before adding the unit. Other START tags create nothing.
        /// </summary>
        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "DISPLAYUNITS"))
            {
                if (Line[0] == "START")
                {
                    if (Line[1] == "DISPLAYUNIT") { DisplayUnit D = ReadDisplayUnit(); D.Parent = L; L.Add(D); }
                    else if (Line[1] == "DISPLAYUNIT5054") { DisplayUnit5054 D = ReadDisplayUnit5054(); D.Parent = L; L.Add(D); }
                    else if (Line[1] == "DISPLAYUNIT5054_V2_11") { DisplayUnit5054_V2_11 D = ReadDisplayUnit5054_V2_11(); D.Parent = L; L.Add(D); }
                    else if (Line[1] == "DISPLAYUNIT5054GENERALCONTROLPANEL")
                    {
                        DisplayUnit5054GeneralControlPanel D = ReadDisplayUnit5054GeneralControlPanel();
                        D.Parent = L; L.Add(D);
                        // Handle SubPanel Input backwards referencing
                        foreach (DU5054SubPanel SubPanel in D.SubPanels.Items)
                        {
                            if (SubPanel.SubPanelInput != null)
                            {
                                // Registration runs only after the whole panel, including its
                                // subpanels, has been read and added to L. Each subpanel that has
                                // an input is passed to the document together with this
                                // serializer.
                                _Doc.AddSerializing(this, SubPanel.SubPanelInput);
                            }
                        }
                    }
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// FBPPRINTER is written only when Type is 0, and the two NUMBEROF counts only when Type is
        /// 5. For other types ReadDisplayUnit leaves those properties at their constructor values.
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
            if (DU.Type == 0) WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter.ToString());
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
        /// Writes every key ReadDisplayUnit5054 dispatches on, followed by the nested selector and
        /// text blocks.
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

        #endregion

        #endregion
    }
}
