/*
 * Reads and writes display units in a line-based text format. Each record is a START <KEY> line,
 * then indented "<KEY> <value>" lines, then a matching END <KEY> line. The writers emit lines
 * through WL, adding one tab of indentation per nesting level. The readers pull tokenized lines
 * through NextLine, branch on the first token, and stop at a null line, an empty line or the END
 * marker that CheckEnd recognizes. WriteDisplayUnits and ReadDisplayUnits handle a whole
 * collection: the writer picks a record form from each unit's runtime type, and the reader picks
 * the matching Read method from the token after START and links each unit to the collection.
 * General control panels nest sub-panels, which in turn hold fan controls, inputs or references to
 * output groups kept in the shared _Doc.
 */
using System;
using System.Linq;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
    {
        #region Reader

        /// <summary>
        /// Builds a V2_11 unit from the lines after its START line, up to END
        /// DISPLAYUNIT5054_V2_11. Keys it does not test for are passed over, so any property absent
        /// from the file keeps the value set by the constructor call below.
        /// </summary>
        private DisplayUnit5054_V2_11 ReadDisplayUnit5054_V2_11()
        {
            var du = new DisplayUnit5054_V2_11("", 0, _CurrentControlUnit, 0, false);

            // The scratch variables s, id, type and b are shared by every key of their type. Each
            // branch copies the value into the unit right after Assign, so a later key that reuses
            // the variable cannot change a property that was already set.
            var s
                = string.Empty;
            uint id
                = 0;
            int type
                = 0;
            var b
                = false;

            
            for (var f = NextLine(); f != null && f.Length != 0 && !CheckEnd(f, "DISPLAYUNIT5054_V2_11"); f = NextLine())
            {

                if (f[0] == "NAME")
                {
                    Assign(ref s, f); du.Name = s;
                }
                else if (f[0] == "ID")
                {
                    Assign(ref id, f); du.Id = id;
                }
                else if (f[0] == "TYPE")
                {
                    Assign(ref type, f);
                    du.Type = type;
                }
                else if (f[0] == "BUZZERDISABLED")
                {
                    Assign(ref b, f);
                    du.BuzzerDisabled = b;
                }
                else if (f[0] == "EXTERNALPS")
                {
                    Assign(ref b, f);
                    du.ExternalPowerSupply = b;
                }

                else if (f[0] == "USEDHCP")
                {
                    Assign(ref b, f); du.UseDHCP = b;
                }
                // From here on the keys are tested by separate if statements rather than one
                // else-if chain. A line still sets at most one property, because every key is a
                // different string.
                if (f[0] == "DEVICENAME")
                {
                    Assign(ref s, f); du.DeviceName = s;
                }
                if (f[0] == "IPADDRESS")
                {
                    Assign(ref s, f); du.IPAddress = s;
                }
                if (f[0] == "NETMASK")
                {
                    Assign(ref s, f); du.Netmask = s;
                }

                if (f[0] == "GATEWAY")
                {
                    Assign(ref s, f); du.Gateway = s;
                }
                if (f[0] == "SERVERIP")
                {
                    Assign(ref s, f); du.ServerIPAddress = s;
                }
                if (f[0] == "SERVERPORT")
                {
                    Assign(ref s, f); du.ServerPort = s;
                }

                else if (f[0] == "START")
                {
                    // This block is the else of the SERVERPORT test, so every START line reaches
                    // it, and f[1] must hold the nested block name. The selector and text readers
                    // fill the unit's own collections in place. Other nested block names are not
                    // handled.
                    if (f[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(du.SelectiveAlarmPresentationIntervals);
                    else if (f[1] == "TEXTS")
                        ReadRS485UnitTexts(du.Texts);
                }
            }

          
            return du;
        }

        /// <summary>
        /// Writes a general control panel. Its keys must match the ones
        /// ReadDisplayUnit5054GeneralControlPanel tests for, and its sub-panels are nested last,
        /// one tab deeper.
        /// </summary>
        private void WriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054GENERALCONTROLPANEL");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            // CC carries ChangeCounter as an integer. On reading it goes through the same int
            // scratch variable that SERVERPORT reuses.
            WL(Indent + "\tCC " + DU.ChangeCounter.ToString());
            WL(Indent + "\tHEADER " + DU.Header);
            // USEDHCP is concatenated directly, so the bool prints as True or False, the same text
            // the explicit ToString calls produce.
            WL(Indent + "\tUSEDHCP " + DU.UseDHCP);
            WL(Indent + "\tDEVICENAME " + DU.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU.IPAddress);
            WL(Indent + "\tNETMASK " + DU.Netmask);
            WL(Indent + "\tGATEWAY " + DU.Gateway);
            // Host and port come from EBLServiceSettings rather than from flat properties, and the
            // reader writes them back into that same object.
            WL(Indent + "\tSERVERIP " + DU.EBLServiceSettings.HostName);
            WL(Indent + "\tSERVERPORT " + DU.EBLServiceSettings.Port.ToString());
            WriteSubPanelCollection(DU.SubPanels, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT5054GENERALCONTROLPANEL");
        }

        /// <summary>
        /// Each sub-panel gets its own START SUBPANEL block, one tab deeper. An empty collection
        /// still writes the START/END SUBPANELS pair, and reading that pair adds nothing.
        /// </summary>
        private void WriteSubPanelCollection(DU5054SubPanelCollection subPanels, string Indent)
        {
            WL(Indent + "START SUBPANELS");
            foreach (DU5054SubPanel DU in subPanels.Items)
            {
                WriteSubPanel(DU, Indent + "\t");
                
            }
            WL(Indent + "END SUBPANELS");
        }

        /// <summary>
        /// Splits only at the first Environment.NewLine. For "Fire" + NewLine + "Zone" it returns
        /// {"Fire", "Zone"}. For text without a line break it returns a one-element array holding
        /// the whole string. Anything after a second line break stays inside the second element.
        /// The argument must not be null, since IndexOf is called on it.
        /// </summary>
        private string[] Split(string s)
        {
            var pos = s.IndexOf(Environment.NewLine);
            if (pos >= 0)
            {
                var s1 = s.Substring(0, pos);
                var s2 = s.Substring(pos + Environment.NewLine.Length);
                return new string[2] { s1, s2 };
            }

            return new string[1] { s };
        }

        /// <summary>
        /// Writes one sub-panel: its type name, its custom text as one or two lines, its header,
        /// and then a nested block chosen by its type.
        /// </summary>
        private void WriteSubPanel(DU5054SubPanel sp, string Indent)
        {
            WL(Indent + "START SUBPANEL");
            WL(Indent + "\tTYPE " + sp.Type.ToString());

            
            // TEXT is always written, because Split returns at least one element. TEXT2 appears
            // only when the custom text holds a line break. ReadSubPanel joins the two parts again
            // with Environment.NewLine, so TEXT must come before TEXT2.
            var s = Split(sp.CustomText);

            if(s.Length >= 1)
                WL(Indent + "\tTEXT " + s[0]);

            if(s.Length >= 2)
                WL(Indent + "\tTEXT2 " + s[1]);
            WL(Indent + "\tHEADER " + sp.Header);

            // VoiceAlarm sub-panels are written by WriteInput from SubPanelInput, the same way as
            // Input. Types not listed here get no nested block.
            switch (sp.Type)
            {
                case eSubPanel.FanControl: WriteFanControl(sp.SubPanelFanControl, Indent + "\t"); break;
                case eSubPanel.Input: WriteInput(sp.SubPanelInput, Indent + "\t"); break;
                case eSubPanel.VoiceAlarm: WriteInput(sp.SubPanelInput, Indent + "\t"); break;
                case eSubPanel.OutputGroup:
                    {
                        WriteOutputGroupSubPanel(sp, Indent + "\t");
                        break;
                    }
            }

            WL(Indent + "END SUBPANEL");
        }

        /// <summary>
        /// ReadSubPanel reads the four inner lines back by position, not by key, so the order NAME,
        /// GROUP, INV, ACK must stay as it is.
        /// </summary>
        private void WriteOutputGroupSubPanel(DU5054SubPanel sp, string indent)
        {
            WL(indent + "START SUBPANELOUTPUTGROUP");
            WL(indent + "\tNAME " + sp.Name);
            // A sub-panel without an output group writes GROUP with an empty value. The reader
            // leaves the reference null when that line has no second token.
            WL(indent + "\tGROUP " + (sp.SubPanelOutputGroup != null ? sp.SubPanelOutputGroup.Name : string.Empty));
            WL(indent + $"\tINV {sp.InvestigationTime}");
            WL(indent + $"\tACK {sp.AcknowledgeTime}");
            WL(indent + "END SUBPANELOUTPUTGROUP");
        }

        /// <summary>
        /// Reads a general control panel up to END DISPLAYUNIT5054GENERALCONTROLPANEL. Its
        /// sub-panels are read by ReadSubPanels when a START SUBPANELS line appears.
        /// </summary>
        private DisplayUnit5054GeneralControlPanel ReadDisplayUnit5054GeneralControlPanel()
        {
            var du = new DisplayUnit5054GeneralControlPanel();
   

            var s
                = string.Empty;
            uint id
                = 0;
            var b
                = false;
            // cc is shared by the two integer keys, CC and SERVERPORT.
            var cc = 0;
            for (var f = NextLine(); f != null && f.Length != 0 && !CheckEnd(f, "DISPLAYUNIT5054GENERALCONTROLPANEL"); f = NextLine())
            {

                if (f[0] == "NAME")
                {
                    Assign(ref s, f); du.Name = s;
                }

                // HEADER starts a new if/else chain, separate from the NAME test above it.
                if (f[0] == "HEADER")
                {
                    Assign(ref s, f); du.Header = s;
                }

                else if (f[0] == "ID")
                {
                    Assign(ref id, f); du.Id = id;
                }
                else if (f[0] == "EXTERNALPS")
                {
                    Assign(ref b, f);
                    du.ExternalPowerSupply = b;
                }
                else if (f[0] == "CC")
                {
                    Assign(ref cc, f);
                    du.ChangeCounter = cc;
                }

                else if (f[0] == "USEDHCP")
                {
                    Assign(ref b, f); du.UseDHCP = b;
                }
                if (f[0] == "DEVICENAME")
                {
                    Assign(ref s, f); du.DeviceName = s;
                }
                if (f[0] == "IPADDRESS")
                {
                    Assign(ref s, f); du.IPAddress = s;
                }
                if (f[0] == "NETMASK")
                {
                    Assign(ref s, f); du.Netmask = s;
                }

                if (f[0] == "GATEWAY")
                {
                    Assign(ref s, f); du.Gateway = s;
                }
                if (f[0] == "SERVERIP")
                {
                    Assign(ref s, f); du.EBLServiceSettings.HostName = s;
                }
                if (f[0] == "SERVERPORT")
                {
                    Assign(ref cc, f);
                    du.EBLServiceSettings.Port = cc;
                }

                else if (f[0] == "START")
                {
                    // Reached as the else of the SERVERPORT test. Only a nested SUBPANELS block is
                    // handled, and ReadSubPanels adds to du.SubPanels directly.
                    if (f[1] == "SUBPANELS")
                        ReadSubPanels(du);
                }
            }

            
            return du;
        }

        /// <summary>
        /// Reads sub-panel blocks until END SUBPANELS. Each sub-panel gets the panel as its Parent
        /// before it is added. Lines other than START SUBPANEL are passed over.
        /// </summary>
        private void ReadSubPanels(DisplayUnit5054GeneralControlPanel du)
        {
            for (var f = NextLine(); f != null && f.Length != 0 && !CheckEnd(f, "SUBPANELS"); f = NextLine())
            {
                if (f[0] == "START" && f[1] == "SUBPANEL")
                {
                    var subpanel = ReadSubPanel();
                    subpanel.Parent = du;

                    du.SubPanels.Add(subpanel);
                }
            }
        }

        /// <summary>
        /// Reads one sub-panel up to END SUBPANEL. This reader uses a while loop because the
        /// output-group branch moves f forward by itself.
        /// </summary>
        private DU5054SubPanel ReadSubPanel()
        {
            var sp = new DU5054SubPanel();
            var f = NextLine();
            while (f != null && f.Length != 0 && !CheckEnd(f, "SUBPANEL"))
            {
                if (f[0] == "TYPE")
                {
                    // Enum.Parse accepts the member name that WriteSubPanel writes. An unknown
                    // name throws and ends the read.
                    sp.Type = (eSubPanel)Enum.Parse(typeof(eSubPanel), f[1]);
                }
                else if (f[0] == "TEXT")
                {
                    var t = "";
                    Assign(ref t, f);
                    sp.CustomText = t;
                }
                else if (f[0] == "TEXT2")
                {
                    var t2 = "";
                    Assign(ref t2, f);
                    // The TEXT2 value is appended to the text already set by TEXT, with
                    // Environment.NewLine between them, which reverses the Split done when
                    // writing.
                    sp.CustomText = sp.CustomText + Environment.NewLine + t2;
                }
                else if (f[0] == "HEADER")
                {
                    var h = "";
                    Assign(ref h, f);
                    sp.Header = h;
                }
                else if (f[0] == "START")
                {
                    if (f[1] == "FANCONTROL")
                    {
                        // The fan control is read from the same reader, SR. It is attached to the
                        // sub-panel and also registered in _Doc.FanControls.
                        var fc = ReadFanControl(this.SR);
                        fc.Parent = sp;
                        sp.SubPanelObject = fc;

                        _Doc.FanControls.Add(fc);
                    }
                    else if (f[1] == "INPUT")
                    {
                        // Parent is set before ReadInput fills in the input.
                        var inp = new Input();
                        inp.Parent = sp;
                        ReadInput(inp, true);

                        sp.SubPanelObject = inp;
                    }
                    else if (f[1] == "SUBPANELOUTPUTGROUP")
                    {
                        // The next four lines are taken by position, in the order
                        // WriteOutputGroupSubPanel writes them: NAME, GROUP, INV, ACK. Their keys
                        // are not checked.
                        f = NextLine();
                        if(f.Length > 1)
                            sp.Name = f[1];

                        f = NextLine();
                        // The group is looked up by name in _Doc.OutputGroups, so output groups
                        // must already be loaded at this point. With duplicate names the first
                        // match wins, and no match leaves the reference null.
                        sp.SubPanelObject = f.Length > 1 ? _Doc.OutputGroups.FirstOrDefault(x => x.Name == f[1]) : null;

                        f = NextLine();
                        // uint.Parse throws if the value is missing, negative or not a number. The
                        // same holds for ACK below.
                        sp.InvestigationTime = uint.Parse(f[1]);

                        f = NextLine();
                        sp.AcknowledgeTime = uint.Parse(f[1]);
                    }
                }
                // After the output-group branch, this read takes the line that follows ACK, which
                // is the END SUBPANELOUTPUTGROUP line the writer emits.
                f = NextLine();
            }

            return sp;
        }

        /// <summary>
        /// Writes the same keys as WriteDisplayUnit5054, apart from IS5054, and
        /// ReadDisplayUnit5054_V2_11 tests for exactly these keys.
        /// </summary>
        private void WriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054_V2_11");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tUSEDHCP " + DU.UseDHCP);
            WL(Indent + "\tDEVICENAME " + DU.DeviceName);
            WL(Indent + "\tIPADDRESS " + DU.IPAddress);
            WL(Indent + "\tNETMASK " + DU.Netmask);
            WL(Indent + "\tGATEWAY " + DU.Gateway);
            WL(Indent + "\tSERVERIP " + DU.ServerIPAddress);
            // ServerPort is a string property here and is written as it is, unlike the integer
            // port of the general control panel.
            WL(Indent + "\tSERVERPORT " + DU.ServerPort);
                // The nested selector and text blocks follow all of the flat keys.
                WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
                WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT5054_V2_11");
        }

        /// <summary>
        /// Reads the DisplayUnit5054 form with the same key handling as ReadDisplayUnit5054_V2_11,
        /// plus the IS5054 key.
        /// </summary>
        private DisplayUnit5054 ReadDisplayUnit5054()
        {
            var du = new DisplayUnit5054("", 0, _CurrentControlUnit, 0, false);

            var s
                = string.Empty;
            uint id
                = 0;
            int type
                = 0;
            var b
                = false;


            for (var f = NextLine(); f != null && f.Length != 0 && !CheckEnd(f, "DISPLAYUNIT5054"); f = NextLine())
            {

                if (f[0] == "NAME")
                {
                    Assign(ref s, f); du.Name = s;
                }
                else if (f[0] == "ID")
                {
                    Assign(ref id, f); du.Id = id;
                }
                else if (f[0] == "TYPE")
                {
                    Assign(ref type, f);
                    du.Type = type;
                }
                else if (f[0] == "BUZZERDISABLED")
                {
                    Assign(ref b, f);
                    du.BuzzerDisabled = b;
                }
                else if (f[0] == "EXTERNALPS")
                {
                    Assign(ref b, f);
                    du.ExternalPowerSupply = b;
                }
                else if (f[0] == "IS5054")
                {
                    Assign(ref b, f);
                    du.Is5054 = b;
                }
                else if (f[0] == "USEDHCP")
                {
                    Assign(ref b, f); du.UseDHCP = b;
                }
                if (f[0] == "DEVICENAME")
                {
                    Assign(ref s, f); du.DeviceName = s;
                }
                if (f[0] == "IPADDRESS")
                {
                    Assign(ref s, f); du.IPAddress = s;
                }
                if (f[0] == "NETMASK")
                {
                    Assign(ref s, f); du.Netmask = s;
                }

                if (f[0] == "GATEWAY")
                {
                    Assign(ref s, f); du.Gateway = s;
                }
                if (f[0] == "SERVERIP")
                {
                    Assign(ref s, f); du.ServerIPAddress = s;
                }
                if (f[0] == "SERVERPORT")
                {
                    Assign(ref s, f); du.ServerPort = s;
                }

                else if (f[0] == "START")
                {
                    if (f[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(du.SelectiveAlarmPresentationIntervals);
                    else if (f[1] == "TEXTS")
                        ReadRS485UnitTexts(du.Texts);
                }
            }

            return du;
        }

        /// <summary>
        /// Picks a reader from the tag after START. Exact string comparison keeps DISPLAYUNIT5054
        /// apart from DISPLAYUNIT5054_V2_11. Each unit gets L as its Parent before it is added.
        /// </summary>
        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            for (var f = NextLine(); f != null && f.Length != 0 && !CheckEnd(f, "DISPLAYUNITS"); f = NextLine())
            {
                if (f[0] == "START")
                {
                    if (f[1] == "DISPLAYUNIT")
                    {
                        var u = ReadDisplayUnit();
                        u.Parent = L;
                        L.Add(u);
                    }
                    else if (f[1] == "DISPLAYUNIT5054")
                    {
                        var u = ReadDisplayUnit5054();
                        u.Parent = L;
                        L.Add(u);
                    }
                    else if (f[1] == "DISPLAYUNIT5054_V2_11")
                    {
                        var u = ReadDisplayUnit5054_V2_11();
                        u.Parent = L;
                        L.Add(u);
                    }
                    else if (f[1] == "DISPLAYUNIT5054GENERALCONTROLPANEL")
                    {
                        var u = ReadDisplayUnit5054GeneralControlPanel();
                        u.Parent = L;
                        L.Add(u);

                        // Once a general control panel has been added, each of its sub-panels that
                        // holds an input is passed to _Doc.AddSerializing together with this
                        // serializer.
                        foreach (var subpanel in u.SubPanels.Items)
                        {
                            if (subpanel.SubPanelInput != null)
                            {
                                _Doc.AddSerializing(this, subpanel.SubPanelInput);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the base record form. A FBPPRINTER line is added only when Type is 0, and the two
        /// count lines only when Type is 5.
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

        private void WriteDisplayUnit5054(DisplayUnit5054 DU, string Indent)
        {
            WL(Indent + "START DISPLAYUNIT5054");
            WL(Indent + "\tNAME " + DU.Name);
            WL(Indent + "\tID " + DU.Id.ToString());
            WL(Indent + "\tTYPE " + DU.Type.ToString());
            WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
            WL(Indent + "\tIS5054 " + DU.Is5054.ToString());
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
        /// Chooses the record form from the runtime type, one check after another. An as cast also
        /// succeeds for derived types, so a unit that fits several forms is written by the first
        /// one tested.
        /// </summary>
        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            WL(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit DU in L)
            {
                DisplayUnit5054GeneralControlPanel du = DU as DisplayUnit5054GeneralControlPanel;

                if (du != null)
                    WriteDisplayUnit5054GeneralControlPanel(du, Indent + "\t");
                else
                {
                    DisplayUnit5054_V2_11 du2 = DU as DisplayUnit5054_V2_11;

                    if (du2 != null)
                        WriteDisplayUnit5054_V2_11(du2, Indent + "\t");
                    else
                    {
                        DisplayUnit5054 du15054 = DU as DisplayUnit5054;

                        if (du15054 != null)
                            WriteDisplayUnit5054(du15054, Indent + "\t");
                        else
                            WriteDisplayUnit(DU, Indent + "\t");
                    }
                }
            }
            WL(Indent + "END DISPLAYUNITS");
        }

        #endregion

        #region Writer

        /// <summary>
        /// Each header writer emits a single value on its own unindented line.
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

        #endregion

        /// <summary>
        /// Skips lines up to the END marker named by S. Unlike the read loops, it has no stop for a
        /// null or empty line, so it relies on CheckEnd alone to end the loop.
        /// </summary>
        private void SkipToEND(string S)
        {
            for (var f = NextLine(); !CheckEnd(f, S); f = NextLine()) { }
        }
    }
}
