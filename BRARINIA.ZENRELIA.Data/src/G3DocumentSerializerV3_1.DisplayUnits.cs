/*
 * Reads and writes the display-unit section of a line-based text document, where each record is a
 * START tag line, one keyed line per field, and a matching END line. Writers emit lines through WL
 * and indent each nested level by one more tab. Each reader takes lines from NextLine until
 * CheckEnd recognises its own END tag, and it acts on the first token of every line.
 * ReadDisplayUnits and WriteDisplayUnits choose between four variants: plain, 5054, 5054_V2_11 and
 * general control panel. The general control panel nests a SUBPANELS block whose SUBPANEL records
 * can carry a fan control, an input or an output-group block, and readers link each created object
 * to its parent.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Linq;
using System.Windows.Forms;
using TheEBLObject = BRARINIA.ZENRELIA.Data.Units.EBLObject;

namespace BRARINIA.ZENRELIA.Data

{
    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {
        /// <summary>
        /// Builds a DisplayUnit5054_V2_11 from the lines that follow its START tag, passing
        /// _CurrentControlUnit to the constructor. Any field absent from the file keeps the
        /// constructor's empty name, zero or false value.
        /// </summary>
        DisplayUnit5054_V2_11 ReadDisplayUnit5054_V2_11()
        {
            DisplayUnit5054_V2_11 DU = new DisplayUnit5054_V2_11("", 0, _CurrentControlUnit, 0, false);

            // One scratch variable per value type is reused for every key; Assign fills it from
            // the line and the value is then copied into the unit.
            uint   Id = 0;
            int    IntValue = 0;
            bool   BoolValue = false;
            string StringValue = string.Empty;

            string[] S = NextLine();
            // Reading stops at END DISPLAYUNIT5054_V2_11 or when NextLine returns null or an empty
            // array, and the unit built so far is returned in either case.
            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "DISPLAYUNIT5054_V2_11"))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref StringValue, S);
                    DU.Name = StringValue;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    DU.Id = Id;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref IntValue, S);
                    DU.Type = IntValue;
                }
                else if (S[0] == "BUZZERDISABLED")
                {
                    Assign(ref BoolValue, S);
                    DU.BuzzerDisabled = BoolValue;
                }
                else if (S[0] == "EXTERNALPS")
                {
                    Assign(ref BoolValue, S);
                    DU.ExternalPowerSupply = BoolValue;
                }
                else if (S[0] == "USEDHCP")
                {
                    Assign(ref BoolValue, S);
                    DU.UseDHCP = BoolValue;
                }
                // DEVICENAME through SERVERPORT are separate if statements rather than links of
                // the chain above, but a line has only one key, so at most one branch applies to
                // it.
                if (S[0] == "DEVICENAME")
                {
                    Assign(ref StringValue, S);
                    DU.DeviceName = StringValue;
                }
                if (S[0] == "IPADDRESS")
                {
                    Assign(ref StringValue, S);
                    DU.IPAddress = StringValue;
                }
                if (S[0] == "NETMASK")
                {
                    Assign(ref StringValue, S);
                    DU.Netmask = StringValue;
                }
                if (S[0] == "GATEWAY")
                {
                    Assign(ref StringValue, S);
                    DU.Gateway = StringValue;
                }
                if (S[0] == "SERVERIP")
                {
                    Assign(ref StringValue, S);
                    DU.ServerIPAddress = StringValue;
                }
                if (S[0] == "SERVERPORT")
                {
                    Assign(ref StringValue, S);
                    // ServerPort is kept as text here, while the general control panel parses its
                    // port as an integer.
                    DU.ServerPort = StringValue;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (S[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
                S = NextLine();
            }
            return DU;
        }

        // DisplayUnit5054GeneralControlPanel
        void WriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent)
        {
            // Fields are written as keyed lines one tab deeper than the START line, and the reader
            // matches them by key, so their order here is free; CC carries ChangeCounter.
            WL(Indent + "START DISPLAYUNIT5054GENERALCONTROLPANEL");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id);
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply);
            WL(Indent + "\tCC " + DU.ChangeCounter);

            WL(Indent + "\tHEADER " + DU.Header);
            WL(Indent + "\tUSEDHCP " + DU.UseDHCP);
            WL(Indent + "\tDEVICENAME " + DU.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU.IPAddress);
            WL(Indent + "\tNETMASK " + DU.Netmask);
            WL(Indent + "\tGATEWAY " + DU.Gateway);
            // SERVERIP and SERVERPORT come from EBLServiceSettings, and
            // ReadDisplayUnit5054GeneralControlPanel stores them back into that same object.
            WL(Indent + "\tSERVERIP " + DU.EBLServiceSettings.HostName);
            WL(Indent + "\tSERVERPORT " + DU.EBLServiceSettings.Port);

            // The subpanel block goes last, inside this unit's START/END pair, after all scalar
            // fields.
            WriteSubPanelCollection(DU.SubPanels, Indent + "\t");

            WL(Indent + "END DISPLAYUNIT5054GENERALCONTROLPANEL");
        }

        // DU5054SubPanels
        void WriteSubPanelCollection(DU5054SubPanelCollection subPanels, string Indent)
        {
            // Subpanels are written in collection order, and ReadSubPanels adds them back in that
            // order. An empty collection still produces the START SUBPANELS and END SUBPANELS
            // pair.
            WL(Indent + "START SUBPANELS");
            foreach (DU5054SubPanel sp in subPanels.Items)
            {
                WriteSubPanel(sp, Indent + "\t");
            }
            WL(Indent + "END SUBPANELS");
        }

        /// <summary>
        /// Splits at the first Environment.NewLine only, so the result has at most two parts. With
        /// a Windows newline, "A\r\nB\r\nC" gives "A" and "B\r\nC", and text without a newline
        /// comes back as a single element.
        /// </summary>
        string[] Split(string s)
        {
            int i = s.IndexOf(Environment.NewLine);
            if (i >= 0)
            {
                string s1 = s.Substring(0, i);
                string s2 = s.Substring(i + Environment.NewLine.Length);
                return new string[] { s1, s2 };
            }
            return new string[] { s };
        }

        // DU5054SubPanel
        void WriteSubPanel(DU5054SubPanel sp, string Indent)
        {
            WL(Indent + "START SUBPANEL");
            WL(Indent + "\tTYPE " + sp.Type);
            // Each record is one line, so the custom text is stored as TEXT for its first line and
            // TEXT2 for the rest. ReadSubPanel joins TEXT2 back on with Environment.NewLine, so
            // "A", newline, "B" round-trips. TEXT is always written, because Split returns at
            // least one element.
            var texts = Split(sp.CustomText);
            if (texts.Length >= 1)
            {
                WL(Indent + "\tTEXT " + texts[0]);
            }
            if (texts.Length >= 2)
            {
                WL(Indent + "\tTEXT2 " + texts[1]);
            }
            WL(Indent + "\tHEADER " + sp.Header);
            // Only these four types write a nested block; any other type writes just TYPE, the
            // text lines and HEADER. VoiceAlarm is written from SubPanelInput, the same way as
            // Input.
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
                    WriteOutputGroupSubPanel(sp, Indent + "\t");
                    break;
            }
            WL(Indent + "END SUBPANEL");
        }

        /// <summary>
        /// Writes SubPanelOutputGroup
        /// </summary>
        void WriteOutputGroupSubPanel(DU5054SubPanel sp, string indent)
        {
            // NAME, GROUP, INV and ACK are written in this fixed order because ReadSubPanel reads
            // them by position, not by key. Reordering, adding or dropping a line here would shift
            // the values it reads.
            WL(indent + "START SUBPANELOUTPUTGROUP");
            WL(indent + $"\tNAME {sp.Name}");
            // The group is stored only by name, and a subpanel without a group writes the key with
            // nothing after it.
            WL(indent + $"\tGROUP {sp.SubPanelOutputGroup?.Name}");
            WL(indent + $"\tINV {sp.InvestigationTime}");
            WL(indent + $"\tACK {sp.AcknowledgeTime}");
            WL(indent + "END SUBPANELOUTPUTGROUP");
        }

        // DisplayUnit5054GeneralControlPanel
        DisplayUnit5054GeneralControlPanel ReadDisplayUnit5054GeneralControlPanel()
        {
            // Reads keyed lines until END DISPLAYUNIT5054GENERALCONTROLPANEL or a null or empty
            // line. The parameterless constructor is used, so unlike the other variants no control
            // unit is passed in.
            DisplayUnit5054GeneralControlPanel DU = new DisplayUnit5054GeneralControlPanel();

            uint Id = 0;
            int IntValue = 0;
            bool BoolValue = false;
            string StringValue = string.Empty;

            string[] S = NextLine();
            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "DISPLAYUNIT5054GENERALCONTROLPANEL"))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref StringValue, S);
                    DU.Name = StringValue;
                }
                if (S[0] == "HEADER")
                {
                    Assign(ref StringValue, S);
                    DU.Header = StringValue;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    DU.Id = Id;
                }
                else if (S[0] == "EXTERNALPS")
                {
                    Assign(ref BoolValue, S);
                    DU.ExternalPowerSupply = BoolValue;
                }
                else if (S[0] == "CC")
                {
                    Assign(ref IntValue, S);
                    DU.ChangeCounter = IntValue;
                }
                else if (S[0] == "USEDHCP")
                {
                    Assign(ref BoolValue, S);
                    DU.UseDHCP = BoolValue;
                }
                if (S[0] == "DEVICENAME")
                {
                    Assign(ref StringValue, S);
                    DU.DeviceName = StringValue;
                }
                if (S[0] == "IPADDRESS")
                {
                    Assign(ref StringValue, S);
                    DU.IPAddress = StringValue;
                }
                if (S[0] == "NETMASK")
                {
                    Assign(ref StringValue, S);
                    DU.Netmask = StringValue;
                }
                if (S[0] == "GATEWAY")
                {
                    Assign(ref StringValue, S);
                    DU.Gateway = StringValue;
                }
                if (S[0] == "SERVERIP")
                {
                    Assign(ref StringValue, S);
                    DU.EBLServiceSettings.HostName = StringValue;
                }
                if (S[0] == "SERVERPORT")
                {
                    // The port goes through the integer overload of Assign and is stored in
                    // EBLServiceSettings, matching how the writer takes it from there.
                    Assign(ref IntValue, S);
                    DU.EBLServiceSettings.Port = IntValue;
                }
                else if (S[0] == "START" && S[1] == "SUBPANELS")
                {
                    ReadSubPanels(DU);
                }
                S = NextLine();
            }
            return DU;
        }

        // DU5054SubPanels
        void ReadSubPanels(DisplayUnit5054GeneralControlPanel du)
        {
            // Reads until END SUBPANELS; each START SUBPANEL record is read in full by
            // ReadSubPanel, given this panel as Parent and appended, and other lines are ignored.
            string[] S = NextLine();
            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "SUBPANELS"))
            {
                if ((S[0] == "START") && (S[1] == "SUBPANEL"))
                {
                    DU5054SubPanel sp = ReadSubPanel();
                    sp.Parent = du;
                    du.SubPanels.Add(sp);
                }
                S = NextLine();
            }
        }

        // DU5054SubPanel
        DU5054SubPanel ReadSubPanel()
        {
            // Reads one subpanel until its END line; a key that appears twice overwrites the
            // earlier value, except TEXT2, which appends.
            DU5054SubPanel sp = new DU5054SubPanel();

            string[] S = NextLine();
            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "SUBPANEL"))
            {
                if (S[0] == "TYPE")
                {
                    // Enum.Parse is case-sensitive here and accepts a member name or a numeric
                    // string; an unknown name throws ArgumentException and ends the read.
                    sp.Type = (eSubPanel)Enum.Parse(typeof(eSubPanel), S[1]);
                }
                else if (S[0] == "TEXT")
                {
                    string s = "";
                    Assign(ref s, S);
                    sp.CustomText = s;
                }
                else if (S[0] == "TEXT2")
                {
                    string s = "";
                    Assign(ref s, S);
                    // TEXT2 appends to whatever TEXT set, so TEXT must come first, as
                    // WriteSubPanel writes it.
                    sp.CustomText += Environment.NewLine + s;
                }
                else if (S[0] == "HEADER")
                {
                    string s = "";
                    Assign(ref s, S);
                    sp.Header = s;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "FANCONTROL")
                    {
                        // The fan control is read from SR, linked to this subpanel and also added
                        // to _Doc.FanControls, so the same object is reachable from both.
                        FanControl f = ReadFanControl(SR);
                        f.Parent = sp;
                        sp.SubPanelObject = f;
                        _Doc.FanControls.Add(f);
                    }
                    else if (S[1] == "INPUT")
                    {
                        // The input gets its Parent before ReadInput fills it, and true is passed
                        // as ReadInput's second argument.
                        Input input = new Input { Parent = sp };
                        ReadInput(input, true);
                        sp.SubPanelObject = input;
                    }
                    else if (S[1] == "SUBPANELOUTPUTGROUP")
                    {
                        // The output-group block is read by position: the next four lines are
                        // taken as name, group, investigation time and acknowledge time, whatever
                        // their keys, matching WriteOutputGroupSubPanel.
                        S = NextLine(); // sp name
                        if (S.Length > 1)
                        {
                            sp.Name = S[1];
                        }
                        S = NextLine(); // og
                        // The group is looked up by name in _Doc.OutputGroups as it stands at this
                        // moment, taking the first match. A name with no match, or a line with no
                        // value after its key, leaves SubPanelObject null.
                        sp.SubPanelObject = S.Length > 1 ? _Doc.OutputGroups.FirstOrDefault(x => x.Name == S[1]) : null;
                        S = NextLine(); // inv
                        // uint.Parse throws on text that is not an unsigned integer in range, for
                        // example "-1" or "4294967296".
                        sp.InvestigationTime = uint.Parse(S[1]);
                        S = NextLine(); // ack
                        sp.AcknowledgeTime = uint.Parse(S[1]);
                    }
                }
                S = NextLine();
            }
            return sp;
        }

        /// <summary>
        /// Writes the V2_11 variant with the same network keys as DisplayUnit5054 but without
        /// IS5054, followed by the RS485 selector and text blocks.
        /// </summary>
        void WriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054_V2_11");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id);
            WL(Indent + "\tTYPE " + DU.Type);
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled);
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply);

            WL(Indent + "\tUSEDHCP " + DU.UseDHCP);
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

        DisplayUnit5054 ReadDisplayUnit5054()
        {
            // Built like the V2_11 unit, with _CurrentControlUnit passed to the constructor, but
            // this reader also accepts the IS5054 key.
            DisplayUnit5054 DU = new DisplayUnit5054("", 0, _CurrentControlUnit, 0, false);

            uint Id = 0;
            int IntValue = 0;
            bool BoolValue = false;
            string StringValue = string.Empty;

            string[] S = NextLine();
            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "DISPLAYUNIT5054"))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref StringValue, S);
                    DU.Name = StringValue;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    DU.Id = Id;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref IntValue, S);
                    DU.Type = IntValue;
                }
                else if (S[0] == "BUZZERDISABLED")
                {
                    Assign(ref BoolValue, S);
                    DU.BuzzerDisabled = BoolValue;
                }
                else if (S[0] == "EXTERNALPS")
                {
                    Assign(ref BoolValue, S);
                    DU.ExternalPowerSupply = BoolValue;
                }
                else if (S[0] == "IS5054")
                {
                    Assign(ref BoolValue, S);
                    DU.Is5054 = BoolValue;
                }
                else if (S[0] == "USEDHCP")
                {
                    Assign(ref BoolValue, S);
                    DU.UseDHCP = BoolValue;
                }
                if (S[0] == "DEVICENAME")
                {
                    Assign(ref StringValue, S);
                    DU.DeviceName = StringValue;
                }
                if (S[0] == "IPADDRESS")
                {
                    Assign(ref StringValue, S);
                    DU.IPAddress = StringValue;
                }
                if (S[0] == "NETMASK")
                {
                    Assign(ref StringValue, S);
                    DU.Netmask = StringValue;
                }
                if (S[0] == "GATEWAY")
                {
                    Assign(ref StringValue, S);
                    DU.Gateway = StringValue;
                }
                if (S[0] == "SERVERIP")
                {
                    Assign(ref StringValue, S);
                    DU.ServerIPAddress = StringValue;
                }
                if (S[0] == "SERVERPORT")
                {
                    Assign(ref StringValue, S);
                    DU.ServerPort = StringValue;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (S[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);
                }
                S = NextLine();
            }
            return DU;
        }

        /// <summary>
        /// Reads the DISPLAYUNITS block and picks the reader from the tag after START; each unit
        /// gets the collection as Parent before it is added. Lines under other START tags are not
        /// skipped as a block, so each is examined by this loop in turn.
        /// </summary>
        void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] S = NextLine();
            while ((S != null) && (S.Length > 0) && !CheckEnd(S, "DISPLAYUNITS"))
            {
                if (S[0] == "START")
                {
                    if (S[1] == "DISPLAYUNIT")
                    {
                        var du = ReadDisplayUnit();
                        du.Parent = L;
                        L.Add(du);
                    }
                    else if (S[1] == "DISPLAYUNIT5054")
                    {
                        var du = ReadDisplayUnit5054();
                        du.Parent = L;
                        L.Add(du);
                    }
                    else if (S[1] == "DISPLAYUNIT5054_V2_11")
                    {
                        var du = ReadDisplayUnit5054_V2_11();
                        du.Parent = L;
                        L.Add(du);
                    }
                    else if (S[1] == "DISPLAYUNIT5054GENERALCONTROLPANEL")
                    {
                        var du = ReadDisplayUnit5054GeneralControlPanel();
                        du.Parent = L;
                        L.Add(du);

                        // After a general control panel is added, each subpanel with an input is
                        // passed, together with this serializer, to _Doc.AddSerializing; subpanels
                        // without an input are passed over.
                        foreach (var sp in du.SubPanels.Items)
                        {
                            if (sp.SubPanelInput != null)
                                _Doc.AddSerializing(this, sp.SubPanelInput);
                        } 
                    }
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Base variant with no network fields. TYPE 0 adds FBPPRINTER, TYPE 5 adds NUMBEROFFATKY
        /// and NUMBEROFFATS, and any other value writes neither.
        /// </summary>
        void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id);
            WL(Indent + "\tTYPE " + DU.Type);
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled);
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply);
            WL(Indent + "\tIS5054 " + DU.Is5054);
            if(DU.Type == 0)
            {
                WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter);
            }
            if(DU.Type == 5)
            {
                WL(Indent + "\tNUMBEROFFATKY " + DU.NoOfGermanFATKY);
                WL(Indent + "\tNUMBEROFFATS " + DU.NoOfGermanFATS);
            }
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT");
        }

        void WriteDisplayUnit5054(DisplayUnit5054 DU, string Indent)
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

        void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            // The type tests run in order and the first match wins, with continue skipping the
            // base writer; only a unit that matches none of the three is written by
            // WriteDisplayUnit.
            foreach (DisplayUnit DU in L)
            {
                if (DU is DisplayUnit5054GeneralControlPanel pdu)
                {
                    WriteDisplayUnit5054GeneralControlPanel(pdu, Indent + "\t");

                    continue;
                }
                else if (DU is DisplayUnit5054_V2_11 du2)
                {
                    WriteDisplayUnit5054_V2_11(du2, Indent + "\t");

                    continue;
                }
                else if (DU is DisplayUnit5054 du3)
                {
                    WriteDisplayUnit5054(du3, Indent + "\t");

                    continue;
                }
                WriteDisplayUnit(DU, Indent + "\t");
            }
            WL(Indent + "END DISPLAYUNITS");
        }

        /// <summary>
        /// Each header writer emits one value as a line of its own, with no key and no indent.
        /// </summary>
        void WriteVersion()
        {
            WL(DocumentVersionString);
        }
        void WriteDocumentType()
        {
            WL(_Doc.DocumentType);
        }
        void WriteSiteIdentifier()
        {
            WL(_Doc.SiteIdentifier);
        }
        /// <summary>
        /// Discards lines until CheckEnd recognises the END line for tag S; that END line is
        /// consumed as well.
        /// </summary>
        void SkipToEND(string S)
        {
            string[] items = NextLine();
            while (!CheckEnd(items, S))
            {
                items = NextLine();
            }
        }
    }
}
