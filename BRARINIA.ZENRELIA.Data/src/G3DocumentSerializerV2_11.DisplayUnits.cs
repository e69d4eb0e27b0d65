/*
 * Reads and writes the display-unit part of a line-based text format in which each section opens
 * with a START line, closes with an END line, and holds one keyword line per value; it also holds
 * the public Read entry point that walks a whole document. Each reader pulls lines with NextLine
 * until CheckEnd sees its own END tag, and hands nested START lines to a child reader, so the
 * write methods must emit the same tags and keywords the readers test for. ReadDisplayUnits picks
 * a reader by section tag, while WriteDisplayUnits picks a writer by runtime type. Most display
 * units created while reading take _CurrentControlUnit as owner, which Read sets before each
 * control unit section is parsed.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// serializes documents from V2.11 and later
    /// </summary>
    public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
    {
        #region private/internal methods

        /// <summary>
        /// Reads a SELECTIVEALARMPRESENTATION section and adds one
        /// AlarmPresentationSelectedControlUnit to CU for each ID line. Other keywords are ignored,
        /// and duplicate IDs each get their own entry. The loop also stops on a null or empty token
        /// array, not only on the matching END line.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            string[] Attributes;
            for (Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "SELECTIVEALARMPRESENTATION"); Attributes = NextLine())
            {
                if (Attributes[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit ap = new AlarmPresentationSelectedControlUnit(CU);
                    // Id is a fresh local for each entry, so nothing carries over from an earlier
                    // ID line.
                    uint Id = 0;

                    Assign(ref Id, Attributes);
                    ap.Id = Id;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(ap);

                }
            }
        }

        /// <summary>
        /// Reads one RS485SELECTOR block after its START line has already been consumed. Any
        /// keyword missing from the block leaves the value the DisplayUnitSelector constructor set.
        /// The keys match the ones WriteRS485UnitSelectors emits.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector Selector = new DisplayUnitSelector();

            for (string[] Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "RS485SELECTOR"); Attributes = NextLine())
            {
                if (Attributes[0] == "FUNCTION")
                {
                    // FUNCTION holds an enum member name, as written by ToString in
                    // WriteRS485UnitSelectors. Enum.Parse is case-sensitive in this overload and
                    // throws ArgumentException on a name that is not a DisplayUnitSelectorFunction
                    // member.
                    Selector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), Attributes[1]);
                }
                else if (Attributes[0] == "CU1")
                {
                    // CU1, CU2, Z1, Z2, A1 and A2 are passed by ref, which C# allows only for
                    // fields and not for properties, so these must stay fields on
                    // DisplayUnitSelector.
                    Assign(ref Selector.CU1, Attributes);
                }
                else if (Attributes[0] == "CU2")
                {
                    Assign(ref Selector.CU2, Attributes);
                }
                else if (Attributes[0] == "Z1")
                {
                    Assign(ref Selector.Z1, Attributes);
                }
                else if (Attributes[0] == "Z2")
                {
                    Assign(ref Selector.Z2, Attributes);
                }
                else if (Attributes[0] == "A1")
                {
                    Assign(ref Selector.A1, Attributes);
                }
                else if (Attributes[0] == "A2")
                {
                    Assign(ref Selector.A2, Attributes);
                }
            }

            return Selector;
        }

        /// <summary>
        /// Appends each selector block of an RS485SELECTORS section to Selectors and keeps whatever
        /// the list already held. Any START line is taken as a selector block without its tag being
        /// checked, and lines other than START are ignored.
        /// </summary>
        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            for (string[] Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "RS485SELECTORS"); Attributes = NextLine())
            {
                if (Attributes[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }
            }
        }
        /// <summary>
        /// Writes the selectors in list order, one block each. Every block carries all seven
        /// keywords, so a selector read back has every field set from the file.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector Selector in Selectors)
            {
                WL(Indent + "\tSTART RS485SELECTOR");
                WL(Indent + "\t\tFUNCTION " + Selector.SelectorFunction.ToString());
                WL(Indent + "\t\tCU1 " + Selector.CU1.ToString());
                WL(Indent + "\t\tCU2 " + Selector.CU2.ToString());
                WL(Indent + "\t\tZ1 " + Selector.Z1.ToString());
                WL(Indent + "\t\tZ2 " + Selector.Z2.ToString());
                WL(Indent + "\t\tA1 " + Selector.A1.ToString());
                WL(Indent + "\t\tA2 " + Selector.A2.ToString());
                WL(Indent + "\tEND RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }
        /// <summary>
        /// Wraps the unit's TextRecordList in a TextDataBase bound to the document and passes it to
        /// ReadDisplayUnitTexts together with the document-wide text table. WriteRS485Texts builds
        /// the same pair for writing, so both directions see the texts through the same wrapper.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            TextDataBase TDB = new TextDataBase(_Doc, L);

            ReadDisplayUnitTexts(TDB, _Doc.Texts);
        }

        private void WriteRS485Texts(TextRecordList L, String Indent)
        {
            TextDataBase TDB = new TextDataBase(_Doc, L);

            WriteDisplayUnitTexts(TDB, _Doc.Texts, Indent);
        }
        /// <summary>
        /// Reads a DISPLAYUNIT section into a new DisplayUnit owned by _CurrentControlUnit, so a
        /// control unit must be current when ReadDisplayUnits calls this. A keyword that is absent
        /// leaves the constructor's value in place. This matters because WriteDisplayUnit writes
        /// FBPPRINTER only for type 0 and the two count keywords only for type 5.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit Unit = new DisplayUnit("", 0, _CurrentControlUnit);
            uint Id = 0;
            Int32 Type = 0;
            // Disabled is shared by every boolean keyword, and Id by ID and both count keywords.
            // Each branch assigns its local just before copying it into the unit.
            Boolean Disabled = false;
            String Name = String.Empty;

            for (string[] Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "DISPLAYUNIT"); Attributes = NextLine())
            {
                if (Attributes[0] == "NAME")
                {
                    Assign(ref Name, Attributes);
                    Unit.Name = Name;
                }
                else if (Attributes[0] == "ID")
                {
                    Assign(ref Id, Attributes);
                    Unit.Id = Id;
                }
                else if (Attributes[0] == "TYPE")
                {
                    Assign(ref Type, Attributes);
                    Unit.Type = Type;
                }
                else if (Attributes[0] == "BUZZERDISABLED")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.BuzzerDisabled = Disabled;
                }
                else if (Attributes[0] == "EXTERNALPS")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.ExternalPowerSupply = Disabled;
                }
                else if (Attributes[0] == "IS5054")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.Is5054 = Disabled;
                }
                else if (Attributes[0] == "FBPPRINTER")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.FBPPrinter = Disabled;
                }
                else if (Attributes[0] == "NUMBEROFFATKY")
                {
                    Assign(ref Id, Attributes);
                    Unit.NoOfGermanFATKY = Id;
                }
                else if (Attributes[0] == "NUMBEROFFATS")
                {
                    Assign(ref Id, Attributes);
                    Unit.NoOfGermanFATS = Id;
                }
                else if (Attributes[0] == "START")
                {
                    // Nested START lines hand off to the selector and text readers. These consume
                    // lines up to their own END, so this loop resumes on the next unit-level
                    // keyword.
                    if (Attributes[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(Unit.SelectiveAlarmPresentationIntervals);
                    }
                    else if (Attributes[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(Unit.Texts);
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a DISPLAYUNIT5054_V2_11 section, which adds network settings to the common unit
        /// keywords. Unlike ReadDisplayUnit5054 it has no IS5054 branch, which matches what
        /// WriteDisplayUnit5054_V2_11 emits.
        /// </summary>
        private DisplayUnit5054_V2_11 ReadDisplayUnit5054_V2_11()
        {
            DisplayUnit5054_V2_11 Unit = new DisplayUnit5054_V2_11("", 0, _CurrentControlUnit);
            uint Id = 0;
            Int32 Type = 0;
            Boolean Disabled = false;
            String Name = String.Empty;

            for (string[] Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "DISPLAYUNIT5054_V2_11"); Attributes = NextLine())
            {
                if (Attributes[0] == "NAME")
                {
                    Assign(ref Name, Attributes);
                    Unit.Name = Name;
                }
                else if (Attributes[0] == "ID")
                {
                    Assign(ref Id, Attributes);
                    Unit.Id = Id;
                }
                else if (Attributes[0] == "TYPE")
                {
                    Assign(ref Type, Attributes);
                    Unit.Type = Type;
                }
                else if (Attributes[0] == "BUZZERDISABLED")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.BuzzerDisabled = Disabled;
                }
                else if (Attributes[0] == "EXTERNALPS")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.ExternalPowerSupply = Disabled;
                }
                else if (Attributes[0] == "USEDHCP")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.UseDHCP = Disabled;
                }

                // From here the keyword tests are separate ifs rather than one else-if chain. Each
                // line carries a single keyword, so at most one branch still runs, and the final
                // else binds only to the SERVERPORT test.
                if (Attributes[0] == "DEVICENAME")
                {
                    Assign(ref Name, Attributes);
                    Unit.DeviceName = Name;
                }
                if (Attributes[0] == "IPADDRESS")
                {
                    Assign(ref Name, Attributes);
                    Unit.IPAddress = Name;
                }
                if (Attributes[0] == "NETMASK")
                {
                    Assign(ref Name, Attributes);
                    Unit.Netmask = Name;
                }
                if (Attributes[0] == "GATEWAY")
                {
                    Assign(ref Name, Attributes);
                    Unit.Gateway = Name;
                }
                if (Attributes[0] == "SERVERIP")
                {
                    Assign(ref Name, Attributes);
                    Unit.ServerIPAddress = Name;
                }
                // SERVERPORT is stored as text here, whereas the general control panel reader
                // parses it into an Int32.
                if (Attributes[0] == "SERVERPORT")
                {
                    Assign(ref Name, Attributes);
                    Unit.ServerPort = Name;
                }
                else if (Attributes[0] == "START")
                {
                    if (Attributes[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(Unit.SelectiveAlarmPresentationIntervals);
                    }
                    else if (Attributes[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(Unit.Texts);
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Writes a general control panel section. It has no TYPE, buzzer or power keywords, and
        /// the server address and port come from EBLServiceSettings rather than from fields on the
        /// unit. ReadDisplayUnit5054GeneralControlPanel reads the same keywords back.
        /// </summary>
        private void WriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054GENERALCONTROLPANEL");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());

            WL(Indent + "\tUSEDHCP " + DU.UseDHCP.ToString());
            WL(Indent + "\tDEVICENAME " + DU.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU.IPAddress);
            WL(Indent + "\tNETMASK " + DU.Netmask);
            WL(Indent + "\tGATEWAY " + DU.Gateway);
            WL(Indent + "\tSERVERIP " + DU.EBLServiceSettings.HostName);
            // The port is written as a number via ToString and read back through an Int32 Assign.
            WL(Indent + "\tSERVERPORT " + DU.EBLServiceSettings.Port.ToString());

            // The sub-panels are nested inside the panel section, so the panel reader meets START
            // SUBPANELS before the panel's own END line.
            WriteSubPanelCollection(DU.SubPanels, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT5054GENERALCONTROLPANEL");

        }

        /// <summary>
        /// Writes every sub-panel in collection order inside one SUBPANELS block. An empty
        /// collection still writes the START and END lines, and ReadSubPanels accepts this as zero
        /// entries.
        /// </summary>
        private void WriteSubPanelCollection(DU5054SubPanelCollection subPanels, string Indent)
        {
            WL(Indent + "START SUBPANELS");
            foreach (DU5054SubPanel sp in subPanels.Items)
            {
                WriteSubPanel(sp, Indent + "\t");
            }
            WL(Indent + "END SUBPANELS");
        }

        /// <summary>
        /// Fan control and input sub-panels write their nested FANCONTROL or INPUT section, which
        /// ReadSubPanel reads back.
        /// </summary>
        private void WriteSubPanel(DU5054SubPanel sp, string Indent)
        {
            // TYPE is written before any nested section. ReadSubPanel does not depend on that
            // order, because it picks the nested reader from the START tag.
            WL(Indent + "START SUBPANEL");
            WL(Indent + "\tTYPE " + sp.Type.ToString());
            WL(Indent + "\tTEXT " + sp.CustomText);

            // Any other sub-panel type writes only TYPE and TEXT.
            switch (sp.Type)
            {
                case eSubPanel.FanControl:
                    {
                        WriteFanControl(sp.SubPanelFanControl, Indent + "\t");
                        break;
                    }
                case eSubPanel.Input:
                    {
                        WriteInput(sp.SubPanelInput, Indent + "\t");
                        break;
                    }
            }
            WL(Indent + "END SUBPANEL");
        }

        /// <summary>
        /// Reads a DISPLAYUNIT5054GENERALCONTROLPANEL section. Unlike the other display unit
        /// readers, it builds the unit with a parameterless constructor instead of passing
        /// _CurrentControlUnit, and ReadDisplayUnits then sets only its Parent.
        /// </summary>
        private DisplayUnit5054GeneralControlPanel ReadDisplayUnit5054GeneralControlPanel()
        {
            DisplayUnit5054GeneralControlPanel Unit = new DisplayUnit5054GeneralControlPanel();
            uint Id = 0;
            Int32 Port = 0;
            bool DHCPEnabled = false;
            String Text = String.Empty;

            for (string[] Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "DISPLAYUNIT5054GENERALCONTROLPANEL"); Attributes = NextLine())
            {
                if (Attributes[0] == "NAME")
                {
                    Assign(ref Text, Attributes);
                    Unit.Name = Text;
                }
                else if (Attributes[0] == "ID")
                {
                    Assign(ref Id, Attributes);
                    Unit.Id = Id;
                }
                else if (Attributes[0] == "USEDHCP")
                {
                    Assign(ref DHCPEnabled, Attributes);
                    Unit.UseDHCP = DHCPEnabled;
                }

                if (Attributes[0] == "DEVICENAME")
                {
                    Assign(ref Text, Attributes);
                    Unit.DeviceName = Text;
                }
                if (Attributes[0] == "IPADDRESS")
                {
                    Assign(ref Text, Attributes);
                    Unit.IPAddress = Text;
                }
                if (Attributes[0] == "NETMASK")
                {
                    Assign(ref Text, Attributes);
                    Unit.Netmask = Text;
                }
                if (Attributes[0] == "GATEWAY")
                {
                    Assign(ref Text, Attributes);
                    Unit.Gateway = Text;
                }
                // SERVERIP and SERVERPORT fill EBLServiceSettings, the same object the writer
                // takes them from, so the round trip stays on that object.
                if (Attributes[0] == "SERVERIP")
                {
                    Assign(ref Text, Attributes);
                    Unit.EBLServiceSettings.HostName = Text;
                }
                if (Attributes[0] == "SERVERPORT")
                {
                    Assign(ref Port, Attributes);
                    Unit.EBLServiceSettings.Port = Port;
                }
                else if (Attributes[0] == "START" && Attributes[1] == "SUBPANELS")
                {
                    ReadSubPanels(Unit);
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads each SUBPANEL block of a SUBPANELS section. Each sub-panel's Parent is set to du
        /// before it is added, so the panel owns every entry that was read.
        /// </summary>
        private void ReadSubPanels(DisplayUnit5054GeneralControlPanel du)
        {
            for (string[] Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "SUBPANELS"); Attributes = NextLine())
            {
                if (Attributes[0] == "START" && Attributes[1] == "SUBPANEL")
                {
                    DU5054SubPanel sp = ReadSubPanel();
                    sp.Parent = du;

                    du.SubPanels.Add(sp);
                }
            }
        }

        /// <summary>
        /// Reads one SUBPANEL block. The nested object is chosen by the START tag rather than by
        /// TYPE and is stored in SubPanelObject. WriteSubPanel reaches it through
        /// SubPanelFanControl or SubPanelInput according to Type.
        /// </summary>
        private DU5054SubPanel ReadSubPanel()
        {
            DU5054SubPanel sp = new DU5054SubPanel();

            for (string[] Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "SUBPANEL"); Attributes = NextLine())
            {
                if (Attributes[0] == "TYPE")
                {
                    // Enum.Parse throws ArgumentException on a name that is not an eSubPanel
                    // member.
                    sp.Type = (eSubPanel)Enum.Parse(typeof(eSubPanel), Attributes[1]);
                }
                else if (Attributes[0] == "TEXT")
                {
                    String T = "";
                    Assign(ref T, Attributes);
                    sp.CustomText = T;
                }
                else if (Attributes[0] == "START")
                {
                    if (Attributes[1] == "FANCONTROL")
                    {
                        // ReadFanControl is given SR and returns a FanControl, whose Parent is set
                        // to the sub-panel afterwards. PopulateFanControlList does not add fan
                        // controls read here to _Doc.FanControls, because it collects only those
                        // on IO matrix boards.
                        FanControl FC = ReadFanControl(SR);
                        FC.Parent = sp;
                        sp.SubPanelObject = FC;
                    }
                    else if (Attributes[1] == "INPUT")
                    {
                        // The Input's Parent is set before ReadInput fills it, so the reader
                        // already sees the owner. The second argument is passed as true.
                        Input IN = new Input() { Parent = sp };
                        ReadInput(IN, true);
                        sp.SubPanelObject = IN;
                    }
                }
            }

            return sp;
        }


        /// <summary>
        /// Writes a DISPLAYUNIT5054_V2_11 section with the keywords ReadDisplayUnit5054_V2_11
        /// understands, without IS5054. SERVERPORT is written as its string value.
        /// </summary>
        private void WriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054_V2_11");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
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
        /// Reads a DISPLAYUNIT5054 section. It accepts the common keys, IS5054 and the network
        /// settings, but not FBPPRINTER or the two count keys, which only ReadDisplayUnit handles.
        /// </summary>
        private DisplayUnit5054 ReadDisplayUnit5054()
        {
            DisplayUnit5054 Unit = new DisplayUnit5054("", 0, _CurrentControlUnit);
            uint Id = 0;
            Int32 Type = 0;
            Boolean Disabled = false;
            String Name = String.Empty;

            for (string[] Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "DISPLAYUNIT5054"); Attributes = NextLine())
            {
                if (Attributes[0] == "NAME")
                {
                    Assign(ref Name, Attributes);
                    Unit.Name = Name;
                }
                else if (Attributes[0] == "ID")
                {
                    Assign(ref Id, Attributes);
                    Unit.Id = Id;
                }
                else if (Attributes[0] == "TYPE")
                {
                    Assign(ref Type, Attributes);
                    Unit.Type = Type;
                }
                else if (Attributes[0] == "BUZZERDISABLED")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.BuzzerDisabled = Disabled;
                }
                else if (Attributes[0] == "EXTERNALPS")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.ExternalPowerSupply = Disabled;
                }
                else if (Attributes[0] == "IS5054")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.Is5054 = Disabled;
                }
                else if (Attributes[0] == "USEDHCP")
                {
                    Assign(ref Disabled, Attributes);
                    Unit.UseDHCP = Disabled;
                }
                // As in ReadDisplayUnit5054_V2_11, the network keys are tested with separate ifs,
                // and the START branch is the else of the SERVERPORT test.
                if (Attributes[0] == "DEVICENAME")
                {
                    Assign(ref Name, Attributes);
                    Unit.DeviceName = Name;
                }
                if (Attributes[0] == "IPADDRESS")
                {
                    Assign(ref Name, Attributes);
                    Unit.IPAddress = Name;
                }
                if (Attributes[0] == "NETMASK")
                {
                    Assign(ref Name, Attributes);
                    Unit.Netmask = Name;
                }
                if (Attributes[0] == "GATEWAY")
                {
                    Assign(ref Name, Attributes);
                    Unit.Gateway = Name;
                }
                if (Attributes[0] == "SERVERIP")
                {
                    Assign(ref Name, Attributes);
                    Unit.ServerIPAddress = Name;
                }
                if (Attributes[0] == "SERVERPORT")
                {
                    Assign(ref Name, Attributes);
                    Unit.ServerPort = Name;
                }
                else if (Attributes[0] == "START")
                {
                    if (Attributes[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(Unit.SelectiveAlarmPresentationIntervals);
                    }
                    else if (Attributes[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(Unit.Texts);
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a DISPLAYUNITS section, chooses the reader by the exact tag after START, and sets
        /// each unit's Parent to L before adding it. Tags are compared whole, so DISPLAYUNIT5054
        /// does not match DISPLAYUNIT. An unknown tag is not consumed as a block.
        /// </summary>
        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            for (string[] Attributes = NextLine(); Attributes != null && Attributes.Length > 0 && !CheckEnd(Attributes, "DISPLAYUNITS"); Attributes = NextLine())
            {
                if (Attributes[0] == "START")
                {
                    if (Attributes[1] == "DISPLAYUNIT")
                    {
                        DisplayUnit Unit = ReadDisplayUnit();
                        Unit.Parent = L;
                        L.Add(Unit);
                    }
                    else if (Attributes[1] == "DISPLAYUNIT5054")
                    {
                        DisplayUnit5054 Unit = ReadDisplayUnit5054();
                        Unit.Parent = L;
                        L.Add(Unit);
                    }
                    else if (Attributes[1] == "DISPLAYUNIT5054_V2_11")
                    {
                        DisplayUnit5054_V2_11 Unit = ReadDisplayUnit5054_V2_11();
                        Unit.Parent = L;
                        L.Add(Unit);
                    }
                    else if (Attributes[1] == "DISPLAYUNIT5054GENERALCONTROLPANEL")
                    {
                        DisplayUnit5054GeneralControlPanel Unit = ReadDisplayUnit5054GeneralControlPanel();
                        Unit.Parent = L;
                        L.Add(Unit);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a plain DISPLAYUNIT section that ReadDisplayUnit reads back.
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
            // FBPPRINTER appears only for type 0, and the two count keys only for type 5. On
            // reading, a missing key leaves the value the DisplayUnit constructor set.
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
        /// Writes every keyword ReadDisplayUnit5054 accepts, including IS5054 and the network
        /// settings.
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
        /// Writes all units inside one DISPLAYUNITS block. Each unit goes to the first writer whose
        /// cast succeeds, so the order of the checks decides the section for a unit that matches
        /// more than one type. A unit that matches none of them is written as a plain DISPLAYUNIT.
        /// </summary>
        private void WriteDisplayUnits(DisplayUnitCollection L, String Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit Unit in L)
            {
                DisplayUnit5054GeneralControlPanel gcp = Unit as DisplayUnit5054GeneralControlPanel;
                if (gcp != null)
                {
                    WriteDisplayUnit5054GeneralControlPanel(gcp, Indent + "\t");
                    continue;
                }
                DisplayUnit5054_V2_11 du2_11 = Unit as DisplayUnit5054_V2_11;
                if (du2_11 != null)
                {
                    WriteDisplayUnit5054_V2_11(du2_11, Indent + "\t");
                    continue;
                }
                DisplayUnit5054 u = Unit as DisplayUnit5054;
                if (u != null)
                {
                    WriteDisplayUnit5054(u, Indent + "\t");
                    continue;
                }
                WriteDisplayUnit(Unit, Indent + "\t");
            }
            WL(Indent + "END DISPLAYUNITS");
        }
        /// <summary>
        /// The version, the document type and the site identifier each take a line of their own.
        /// Read skips the first line, reads the document type, and takes the next line as the site
        /// identifier unless it starts with START.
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
        /// Consumes lines up to and including the END line for S and discards their content. The
        /// loop body is empty, so all the work happens in the loop header.
        /// </summary>
        private void SkipToEND(String S)
        {
            string[] SL;
            for (SL = NextLine(); !CheckEnd(SL, S); SL = NextLine()) ;
        }

        #endregion //private/internal methods

        #region public methods

        /// <summary>
        /// Loads a whole document from S into doc, decoding it as UTF-16 little-endian through
        /// Encoding.Unicode. The section readers share state through fields set here: _Doc,
        /// _System, _SR and, for each control unit, _CurrentControlUnit. After the stream is
        /// closed, the fan control list is rebuilt, references are resolved and an upgrade runs
        /// when fEBLWin is true. Modified is cleared last, so the load itself leaves the document
        /// unmodified.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            // Globals.AllRead is replaced with a new builder at the start of every read.
            Globals.AllRead = new StringBuilder();

            _fEBLWin = fEBLWin;
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            using (StreamReader SR = _SR = new StreamReader(S, Encoding.Unicode))
            {

                string[] SL = null;
                // The first line is read and discarded; the document type comes next.
                RL();
                ReadDocumentType();
                string l = RL();
                // The site identifier line is optional. If the line after the document type
                // already starts a section, it is split into at most two tokens on space or tab;
                // for example, "START ZONES" gives ["START", "ZONES"]. Otherwise the line must
                // parse as a Guid, and new Guid throws FormatException if it does not.
                if (l.StartsWith("START"))
                {
                    SL = l.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(l);
                    SL = NextLine();

                }
                // The loop runs while the current line has at least two tokens, so a null result
                // or a one-token line ends the read. Each recognised START tag hands off to a
                // section reader. An unrecognised tag is not skipped as a block, so this loop
                // meets its inner lines one at a time.
                while (SL != null && SL.Length > 1)
                {
                    if (SL[0] == "START")
                    {
                        if (SL[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                        }
                        else if (SL[1] == "CUID")
                        {
                            ReadCUId();
                        }
                        else if (SL[1] == "CONVENTION")
                        {
                            ReadConvention();
                        }
                        else if (SL[1] == "ZONES")
                        {
                            ReadZones();
                        }
                        else if (SL[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                        }
                        else if (SL[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (SL[1] == "SYSTEM")
                        {
                            ReadSystem();
                        }
                        else if (SL[1] == "EBLG3CONTROLUNIT")
                        {
                            // _CurrentControlUnit must be set before ReadControlUnit runs, because
                            // the display unit readers use it as the owner of the units they
                            // create. The two control unit tags differ only in the control unit
                            // class that is created.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                        }
                        else if (SL[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                        }
                        else if (SL[1] == "TEXTS")
                        {
                            // The document's text records are cleared first, so a TEXTS section
                            // replaces the existing texts rather than merging with them.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (SL[1] == "TIMECHANNELS")
                        {
                            ReadTimeChannels();
                        }
                        else if (SL[1] == "NATIONALHOLIDAYS")
                        {
                            ReadNationalHolidays();
                        }
                        else if (SL[1] == "EXTERNALFAULTS")
                        {
                            ReadExternalFaults();
                        }
                        else if (SL[1] == "FANPHASEFAULTS")
                        {
                            ReadFanPhaseFaults();
                        }
                        else if(SL[1] == "TECHNICALWARNINGS")
                        {
                            ReadTechnicalWarnings();
                        }
                        else if (SL[1] == "EXTERNALTIMECHANNELS")
                        {
                            ReadExternalTimeChannels();
                        }

                    }
                    SL = NextLine();
                }
            }
            // This runs after every control unit has been read, because it walks the loops of all
            // of them.
            PopulateFanControlList();

            _Doc.UpdateReferencedObjectsAfterRead();

            if (fEBLWin)
            {
                // The upgrade runs only when fEBLWin is true, which is the parameter's default.
                DocumentUpgradeHelper.Upgrade(_Doc, 2110);
            }

            _Doc.Modified = false;
        }

        /// <summary>
        /// Appends to _Doc.FanControls every FanControl found on an IO matrix board of fan control
        /// type, across all loops of all control units. The list is not cleared first, so existing
        /// entries are kept.
        /// </summary>
        private void PopulateFanControlList()
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                foreach (object obj in CU.Loops)
                {
                    // CU.Loops is enumerated as object and each entry is cast to Loop, which
                    // throws InvalidCastException for any other type.
                    Loop loop = (Loop)obj;
                    foreach (IOMatrixBoard mb in loop.IOMatrixBoards.Items)
                    {
                        if (mb.BoardType == IOMatrixBoard.eBoardType.FanControl)
                        {
                            // The board type test guards the cast of Device to
                            // IOMatrixBoardFanControl.
                            foreach (FanControl fc in ((IOMatrixBoardFanControl)mb.Device).FanControls.Items)
                            {
                                _Doc.FanControls.Add(fc);
                            }
                        }
                    }
                }
            }
        }

        #endregion //public methods
    }
}
