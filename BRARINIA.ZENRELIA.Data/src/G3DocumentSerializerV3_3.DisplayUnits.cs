/*
 * Reads and writes the display-unit sections of a line-based text document for
 * G3DocumentSerializerV3_3. Each writer emits a START tag line, tab-indented "KEY value" lines and
 * any nested blocks, then a matching END line. Each reader pulls token arrays from NextLine, acts
 * on the first token, and stops at its END tag or at a null or empty line. ReadDisplayUnits
 * chooses a reader by the START tag's second token, and WriteDisplayUnits chooses a writer by the
 * unit's runtime type. Nested readers such as ReadSubPanels and ReadSubPanel advance the same line
 * cursor as the loop that calls them.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
  {
    /// <summary>
    /// Builds a DisplayUnit5054_V2_11 tied to _CurrentControlUnit, then fills it from KEY lines
    /// until END DISPLAYUNIT5054_V2_11. Keys may come in any order, unknown keys are skipped, and a
    /// key that appears twice keeps its last value.
    /// </summary>
    private DisplayUnit5054_V2_11 ReadDisplayUnit5054_V2_11()
    {
      DisplayUnit5054_V2_11 DU = new DisplayUnit5054_V2_11("", 0, _CurrentControlUnit);
      // These scratch values are reused across keys; each is overwritten by Assign before it is
      // copied to the unit.
      uint ID = 0;
      int Type = 0;
      bool Bool = false;
      string N = string.Empty;

      string[] L = NextLine();

      // The loop also ends on a null or empty token array, so a truncated section returns a partly
      // filled unit instead of throwing.
      while (L != null && L.Length != 0 && !CheckEnd(L, "DISPLAYUNIT5054_V2_11"))
      {
        if (L[0] == "NAME")
        {
          Assign(ref N, L);
          DU.Name = N;
        }
        else if (L[0] == "ID")
        {
          Assign(ref ID, L);
          DU.Id = ID;
        }
        else if (L[0] == "TYPE")
        {
          Assign(ref Type, L);
          DU.Type = Type;
        }
        else if (L[0] == "BUZZERDISABLED")
        {
          Assign(ref Bool, L);
          DU.BuzzerDisabled = Bool;
        }
        else if (L[0] == "EXTERNALPS")
        {
          Assign(ref Bool, L);
          DU.ExternalPowerSupply = Bool;
        }
        else if (L[0] == "USEDHCP")
        {
          Assign(ref Bool, L);
          DU.UseDHCP = Bool;
        }


        // From here the keys are tested with separate ifs, not one else-if chain. For a given line
        // at most one of them matches, so the result is the same.
        if (L[0] == "DEVICENAME")
        {
          Assign(ref N, L);
          DU.DeviceName = N;
        }

        if (L[0] == "IPADDRESS")
        {
          Assign(ref N, L);
          DU.IPAddress = N;
        }

        if (L[0] == "NETMASK")
        {
          Assign(ref N, L);
          DU.Netmask = N;
        }

        if (L[0] == "GATEWAY")
        {
          Assign(ref N, L);
          DU.Gateway = N;
        }

        if (L[0] == "SERVERIP")
        {
          Assign(ref N, (L));
          DU.ServerIPAddress = N;
        }

        if (L[0] == "SERVERPORT")
        {
          Assign(ref N, ((L)));
          DU.ServerPort = N;
        }
        else if (L[0] == "START")
        {
          if (L[1] == "RS485SELECTORS")
          {
            // The nested reader fills the unit's existing collection in place rather than
            // returning a new one.
            ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
          }
          else
          if (L[1] == "TEXTS")
          {
            ReadRS485UnitTexts(DU.Texts);
          }

        }

        L = NextLine();
      }

      return DU;
    }

    /// <summary>
    /// Writes the general control panel. The SERVERIP and SERVERPORT lines come from
    /// EBLServiceSettings, unlike the other 5054 writers, which use plain properties. The subpanel
    /// block is written last, one tab deeper.
    /// </summary>
    private void WriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent)
    {
      WL(Indent + "START DISPLAYUNIT5054GENERALCONTROLPANEL");
      WL(Indent + "\t" + "NAME " + DU.Name);
      WL(Indent + "\t" + "ID " + DU.Id.ToString());
      WL(Indent + "\t" + "EXTERNALPS " + DU.ExternalPowerSupply.ToString());
      WL(Indent + "\t" + "CC " + DU.ChangeCounter.ToString());
      WL(Indent + "\t" + "HEADER " + DU.Header);
      WL(Indent + "\t" + "USEDHCP " + DU.UseDHCP.ToString());
      WL(Indent + "\t" + "DEVICENAME " + DU.DeviceName);
      WL(Indent + "\t" + "IPADDRESS " + DU.IPAddress);
      WL(Indent + "\t" + "NETMASK " + DU.Netmask);
      WL(Indent + "\t" + "GATEWAY " + DU.Gateway);

      WL(Indent + "\t" + "SERVERIP " + DU.EBLServiceSettings.HostName);
      WL(Indent + "\t" + "SERVERPORT " + DU.EBLServiceSettings.Port.ToString());

      WriteSubPanelCollection(DU.SubPanels, Indent + "\t");
      WL(Indent + "END DISPLAYUNIT5054GENERALCONTROLPANEL");
    }

    /// <summary>
    /// Writes the SUBPANELS block that ReadSubPanels consumes, with each subpanel one more tab
    /// deep.
    /// </summary>
    private void WriteSubPanelCollection(DU5054SubPanelCollection subPanels, string Indent)
    {
      WL(Indent + "START SUBPANELS");
      foreach (DU5054SubPanel sP in subPanels.Items)
      {
        WriteSubPanel(sP, Indent + "\t");
      }
      WL(Indent + "END SUBPANELS");
    }

    /// <summary>
    /// Splits a string at its first Environment.NewLine only. On Windows, "A\r\nB\r\nC" gives ["A",
    /// "B\r\nC"], and "A" gives ["A"]. The result always has one or two elements, and s must not be
    /// null because IndexOf is called on it.
    /// </summary>
    string[] Split(string s)
    {
      int i = s.IndexOf(Environment.NewLine);
      if (i >= 0)
      {
        string s0 = s.Substring(0, i);
        string s1 = s.Substring(i + Environment.NewLine.Length);
        return new string[] { s0, s1 };
      }
      return new string[] { s };
    }


    private void WriteSubPanel(DU5054SubPanel sP, string Indent)
    {

      WL(Indent + "START SUBPANEL");
      WL(Indent + "\t" + "TYPE " + sP.Type);
      // Multi-line custom text is stored as a TEXT line and a TEXT2 line. ReadSubPanel joins them
      // again with Environment.NewLine.
      string[] ss = Split(sP.CustomText);
      // Always true, because Split returns at least one element, so a TEXT line is written even
      // for empty text.
      if (ss.Length >= 1)
        WL(Indent + "\tTEXT " + ss[0]);
      if (ss.Length >= 2)
        WL(Indent + "\tTEXT2 " + ss[1]);
      WL(Indent + "\t" + "HEADER " + sP.Header);
      // Only these four types have a body. VoiceAlarm and Input both write SubPanelInput, and any
      // other type writes nothing between HEADER and END.
      switch (sP.Type)
      {
        case eSubPanel.FanControl:
          WriteFanControl(sP.SubPanelFanControl, Indent + "\t");
          break;
        case eSubPanel.VoiceAlarm:
          WriteInput(sP.SubPanelInput, Indent + "\t");
          break;
        case eSubPanel.Input:
          WriteInput(sP.SubPanelInput, Indent + "\t");
          break;
        case eSubPanel.OutputGroup:
          WriteOutputGroupSubPanel(sP, Indent + "\t");
          break;
      }
      WL(Indent + "END SUBPANEL");

    }

    /// <summary>
    /// ReadSubPanel reads this block by position, not by key. It takes the second token of the four
    /// lines after the START tag, so NAME, GROUP, INV and ACK must stay in this order.
    /// </summary>
    private void WriteOutputGroupSubPanel(DU5054SubPanel sP, string indent)
    {
      WL(indent + "START SUBPANELOUTPUTGROUP");
      WL(indent + "\tNAME " + sP.Name);
      // The group is stored by its name. With no group, the line carries no value, and the reader
      // then treats a line of one token as no group.
      WL(indent + "\tGROUP " + (sP.SubPanelOutputGroup != null ? sP.SubPanelOutputGroup.Name : string.Empty));
      WL(indent + string.Format("\tINV {0}", sP.InvestigationTime));
      WL(indent + string.Format("\tACK {0}", sP.AcknowledgeTime));
      WL(indent + "END SUBPANELOUTPUTGROUP");
    }



    /// <summary>
    /// Reads a general control panel until END DISPLAYUNIT5054GENERALCONTROLPANEL. CC and
    /// SERVERPORT are parsed as int through the shared Type variable, and SERVERPORT goes into
    /// EBLServiceSettings.Port, not into a string property.
    /// </summary>
    private DisplayUnit5054GeneralControlPanel ReadDisplayUnit5054GeneralControlPanel()
    {
      DisplayUnit5054GeneralControlPanel DU = new DisplayUnit5054GeneralControlPanel();


      uint ID = 0;
      int Type = 0;
      bool Bool = false;
      string N = string.Empty;

      string[] L = NextLine();

      while (L != null && L.Length != 0 && !CheckEnd(L, "DISPLAYUNIT5054GENERALCONTROLPANEL"))
      {
        if (L[0] == "NAME")
        {
          Assign(ref N, L);
          DU.Name = N;
        }
        // This if starts a new chain after the NAME test. A NAME line matches none of the branches
        // below, so it is still handled only once.
        if (L[0] == "HEADER")
        {
          Assign(ref N, L);
          DU.Header = N;
        }

        else if (L[0] == "ID")
        {
          Assign(ref ID, L);
          DU.Id = ID;
        }
        else if (L[0] == "EXTERNALPS")
        {
          Assign(ref Bool, L);
          DU.ExternalPowerSupply = Bool;
        }
        else if (L[0] == "CC")
        {
          Assign(ref Type, L);
          DU.ChangeCounter = Type;
        }
        else if (L[0] == "USEDHCP")
        {
          Assign(ref Bool, L);
          DU.UseDHCP = Bool;
        }

        if (L[0] == "DEVICENAME")
        {
          Assign(ref N, L);
          DU.DeviceName = N;
        }

        if (L[0] == "IPADDRESS")
        {
          Assign(ref N, L);
          DU.IPAddress = N;
        }

        if (L[0] == "NETMASK")
        {
          Assign(ref N, L);
          DU.Netmask = N;
        }

        if (L[0] == "GATEWAY")
        {
          Assign(ref N, L);
          DU.Gateway = N;
        }

        if (L[0] == "SERVERIP")
        {
          Assign(ref N, (L));
          DU.EBLServiceSettings.HostName = N;
        }

        if (L[0] == "SERVERPORT")
        {
          Assign(ref Type, ((L)));
          DU.EBLServiceSettings.Port = Type;
        }
        else if (L[0] == "START")
        {
          // Only SUBPANELS is handled here. A START line with any other tag is ignored, and the
          // loop goes on with the next line.
          if (L[1] == "SUBPANELS")
          {
            ReadSubPanels(DU);
          }
        }

        L = NextLine();
      }

      return DU;
    }

    /// <summary>
    /// Reads SUBPANEL blocks until END SUBPANELS. Each subpanel gets this panel as Parent before it
    /// is added, in file order.
    /// </summary>
    private void ReadSubPanels(DisplayUnit5054GeneralControlPanel du)
    {
      string[] L = NextLine();
      while (L != null && L.Length != 0 && !CheckEnd(L, "SUBPANELS"))
      {
        if (L[0] == "START" && L[1] == "SUBPANEL")
        {
          DU5054SubPanel diu1 = ReadSubPanel();
          diu1.Parent = du;
          du.SubPanels.Add(diu1);
        }

        L = NextLine();
      }
    }



  
    /// <summary>
    /// Builds one subpanel from lines up to END SUBPANEL. TEXT must come before TEXT2, because
    /// TEXT2 appends to whatever CustomText holds at that point.
    /// </summary>
    private DU5054SubPanel ReadSubPanel()
    {
      DU5054SubPanel sP = new DU5054SubPanel();


      string[] L = NextLine();
      while (L != null && L.Length != 0 && !CheckEnd(L, "SUBPANEL"))
      {
        if (L[0] == "TYPE")
        {
          // Enum.Parse matches member names case-sensitively by default and throws on an unknown
          // name, so a bad TYPE stops the whole load.
          sP.Type = (eSubPanel)Enum.Parse(typeof(eSubPanel), L[1]);
        }
        if (L[0] == "TEXT")
        {
          string N2 = "";
          Assign(ref N2, L);
          sP.CustomText = N2;
        }
        else
        if (L[0] == "TEXT2")
        {
          string N2 = "";
          Assign(ref N2, L);
          // Reverses Split: with TEXT "A" and TEXT2 "B", CustomText becomes "A" +
          // Environment.NewLine + "B".
          sP.CustomText = sP.CustomText + Environment.NewLine + N2;
        }
        else
        if (L[0] == "HEADER")
        {
          string N = "";
          Assign(ref N, L);
          sP.Header = N;
        }
        else if (L[0] == "START")
        {
          if (L[1] == "FANCONTROL")
          {
            // The fan control is read from SR, given this subpanel as Parent, and also added to
            // the document's FanControls list.
            FanControl fC = ReadFanControl(SR);
            fC.Parent = sP;
            sP.SubPanelObject = fC;
            _Doc.FanControls.Add(fC);
          }
          else if (L[1] == "INPUT")
          {
            Input I = new Input
            {
              Parent = sP
            };
            // The Input gets its Parent before ReadInput runs, so the parent link is already set
            // while the input is read.
            ReadInput(I, true);
            sP.SubPanelObject = I;
          }
          else if (L[1] == "SUBPANELOUTPUTGROUP")
          {
            // Positional read that matches WriteOutputGroupSubPanel: NAME, GROUP, INV, ACK. The
            // END SUBPANELOUTPUTGROUP line is left for the outer loop's next NextLine.
            L = NextLine();

            if (L.Length > 1) sP.Name = L[1];

            L = NextLine();

            // The group is found by name among _Doc.OutputGroups, so output groups must be loaded
            // before display units. If no name matches, the result is null. If several match, the
            // first one wins. The lambda runs inside FirstOrDefault, so it sees L while L still
            // holds the GROUP line.
            sP.SubPanelObject = L.Length > 1 ? _Doc.OutputGroups.FirstOrDefault(x => x.Name == L[1]) : null;

            L = NextLine();

            // uint.Parse throws if the INV or ACK line lacks a second token or that token is not a
            // non-negative whole number.
            sP.InvestigationTime = uint.Parse(L[1]);

            L = NextLine();

            sP.AcknowledgeTime = uint.Parse(L[1]);
          }
        }

        L = NextLine();
      }


      return sP;
    }

    /// <summary>
    /// Writes the same keys that ReadDisplayUnit5054_V2_11 accepts. ServerPort is written as a
    /// string here, while the general panel writes an int port.
    /// </summary>
    private void WriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent)
    {
      WL(Indent + "START DISPLAYUNIT5054_V2_11");
      WL(Indent + "\t" + "NAME " + DU.Name);
      WL(Indent + "\t" + "ID " + DU.Id.ToString());
      WL(Indent + "\t" + "TYPE " + DU.Type.ToString());
      WL(Indent + "\t" + "BUZZERDISABLED " + DU.BuzzerDisabled.ToString());
      WL(Indent + "\t" + "EXTERNALPS " + DU.ExternalPowerSupply.ToString());
      WL(Indent + "\t" + "USEDHCP " + DU.UseDHCP.ToString());
      WL(Indent + "\t" + "DEVICENAME " + DU.DeviceName);
      WL(Indent + "\t" + "IPADDRESS " + DU.IPAddress);
      WL(Indent + "\t" + "NETMASK " + DU.Netmask);
      WL(Indent + "\t" + "GATEWAY " + DU.Gateway);
      WL(Indent + "\t" + "SERVERIP " + DU.ServerIPAddress);
      WL(Indent + "\t" + "SERVERPORT " + DU.ServerPort);

      WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
      WriteRS485Texts(DU.Texts, Indent + "\t");

      WL(Indent + "END DISPLAYUNIT5054_V2_11");
    }
    /// <summary>
    /// Same parsing as ReadDisplayUnit5054_V2_11, with one extra IS5054 flag. The section ends at
    /// END DISPLAYUNIT5054.
    /// </summary>
    private DisplayUnit5054 ReadDisplayUnit5054()
    {
      DisplayUnit5054 DU = new DisplayUnit5054("", 0, _CurrentControlUnit);
      uint ID = 0;
      int Type = 0;
      bool Bool = false;
      string N = string.Empty;

      string[] L = NextLine();

      while (L != null && L.Length != 0 && !CheckEnd(L, "DISPLAYUNIT5054"))
      {
        if (L[0] == "NAME")
        {
          Assign(ref N, L);
          DU.Name = N;
        }
        else if (L[0] == "ID")
        {
          Assign(ref ID, L);
          DU.Id = ID;
        }
        else if (L[0] == "TYPE")
        {
          Assign(ref Type, L);
          DU.Type = Type;
        }
        else if (L[0] == "BUZZERDISABLED")
        {
          Assign(ref Bool, L);
          DU.BuzzerDisabled = Bool;
        }
        else if (L[0] == "EXTERNALPS")
        {
          Assign(ref Bool, L);
          DU.ExternalPowerSupply = Bool;
        }
        else if (L[0] == "IS5054")
        {
          Assign(ref Bool, L);
          DU.Is5054 = Bool;
        }
        else if (L[0] == "USEDHCP")
        {
          Assign(ref Bool, L);
          DU.UseDHCP = Bool;
        }

        if (L[0] == "DEVICENAME")
        {
          Assign(ref N, L);
          DU.DeviceName = N;
        }

        if (L[0] == "IPADDRESS")
        {
          Assign(ref N, L);
          DU.IPAddress = N;
        }

        if (L[0] == "NETMASK")
        {
          Assign(ref N, L);
          DU.Netmask = N;
        }

        if (L[0] == "GATEWAY")
        {
          Assign(ref N, L);
          DU.Gateway = N;
        }

        if (L[0] == "SERVERIP")
        {
          Assign(ref N, (L));
          DU.ServerIPAddress = N;
        }

        if (L[0] == "SERVERPORT")
        {
          Assign(ref N, ((L)));
          DU.ServerPort = N;
        }
        else if (L[0] == "START")
        {
          if (L[1] == "RS485SELECTORS")
          {
            ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
          }
          else
          if (L[1] == "TEXTS")
          {
            ReadRS485UnitTexts(DU.Texts);
          }

        }

        L = NextLine();
      }

      return DU;
    }

    /// <summary>
    /// Reads every display unit up to END DISPLAYUNITS. It dispatches on the START tag, sets each
    /// unit's Parent to the collection, and adds the units in file order. Unknown tags are skipped.
    /// </summary>
    private void ReadDisplayUnits(DisplayUnitCollection L)
    {
      string[] S = NextLine();
      while (S != null && S.Length != 0 && !CheckEnd(S, "DISPLAYUNITS"))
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
            DisplayUnit5054GeneralControlPanel DU = ReadDisplayUnit5054GeneralControlPanel();
            DU.Parent = L;
            L.Add(DU);

            // Only general control panels take this step: each subpanel that has a SubPanelInput
            // is passed to _Doc.AddSerializing together with this serializer.
            foreach (DU5054SubPanel sP in DU.SubPanels.Items)
            {
              if (sP.SubPanelInput != null)
                _Doc.AddSerializing(this, sP.SubPanelInput);
            }
          }



        }

        S = NextLine();
      }
    }

    /// <summary>
    /// Writes a plain display unit. FBPPRINTER and the two FAT counts are written only for types 0
    /// and 5. No network keys are written for this kind of unit.
    /// </summary>
    private void WriteDisplayUnit(DisplayUnit DU, string Indent)
    {
      WL(Indent + "START DISPLAYUNIT");
      WL(Indent + "\t" + "NAME " + DU.Name);
      WL(Indent + "\t" + "ID " + DU.Id.ToString());
      WL(Indent + "\t" + "TYPE " + DU.Type.ToString());
      WL(Indent + "\t" + "BUZZERDISABLED " + DU.BuzzerDisabled.ToString());
      WL(Indent + "\t" + "EXTERNALPS " + DU.ExternalPowerSupply.ToString());
      WL(Indent + "\t" + "IS5054 " + DU.Is5054.ToString());

      // if FBP DisplayUnit
      if (DU.Type == 0)
      {
        WL(Indent + "\t" + "FBPPRINTER " + DU.FBPPrinter.ToString());
      }

      // if German FAT/KY DisplayUnit
      if (DU.Type == 5)
      {
        WL(Indent + "\t" + "NUMBEROFFATKY " + DU.NoOfGermanFATKY.ToString());
        WL(Indent + "\t" + "NUMBEROFFATS " + DU.NoOfGermanFATS.ToString());
      }

      WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
      WriteRS485Texts(DU.Texts, Indent + "\t");
      WL(Indent + "END DISPLAYUNIT");
    }
    private void WriteDisplayUnit5054(DisplayUnit5054 DU, string Indent)
    {
      WL(Indent + "START DISPLAYUNIT5054");
      WL(Indent + "\t" + "NAME " + DU.Name);
      WL(Indent + "\t" + "ID " + DU.Id.ToString());
      WL(Indent + "\t" + "TYPE " + DU.Type.ToString());
      WL(Indent + "\t" + "BUZZERDISABLED " + DU.BuzzerDisabled.ToString());
      WL(Indent + "\t" + "EXTERNALPS " + DU.ExternalPowerSupply.ToString());
      WL(Indent + "\t" + "IS5054 " + DU.Is5054.ToString());
      WL(Indent + "\t" + "USEDHCP " + DU.UseDHCP.ToString());
      WL(Indent + "\t" + "DEVICENAME " + DU.DeviceName);
      WL(Indent + "\t" + "IPADDRESS " + DU.IPAddress);
      WL(Indent + "\t" + "NETMASK " + DU.Netmask);
      WL(Indent + "\t" + "GATEWAY " + DU.Gateway);
      WL(Indent + "\t" + "SERVERIP " + DU.ServerIPAddress);
      WL(Indent + "\t" + "SERVERPORT " + DU.ServerPort);

      WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
      WriteRS485Texts(DU.Texts, Indent + "\t");

      WL(Indent + "END DISPLAYUNIT5054");
    }


    /// <summary>
    /// Chooses a writer by trying the as-casts in a fixed order: general panel, V2_11, 5054, then
    /// plain DisplayUnit. A unit that matches an earlier cast is never tested against a later one,
    /// so reordering could change which block it is written as.
    /// </summary>
    private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
    {
      WL(Indent + "START DISPLAYUNITS");
      foreach (DisplayUnit DU in L)
      {
        DisplayUnit5054GeneralControlPanel DUG = DU as DisplayUnit5054GeneralControlPanel;

        if (DUG != null)
        {
          WriteDisplayUnit5054GeneralControlPanel(DUG, Indent + "\t");

        }
        else
        {
          DisplayUnit5054_V2_11 DU5054_V2_11 = DU as DisplayUnit5054_V2_11;
          if (DU5054_V2_11 != null)
          {
            WriteDisplayUnit5054_V2_11(DU5054_V2_11, Indent + "\t");
          }
          else
          {
            DisplayUnit5054 DU5054 = DU as DisplayUnit5054;
            if (DU5054 != null)
            {
              WriteDisplayUnit5054(DU5054, Indent + "\t");
            }
            else
            {
              WriteDisplayUnit(DU, Indent + "\t");
            }
          }
        }


      }
      WL(Indent + "END DISPLAYUNITS");
    }

    /// <summary>
    /// Writes the serializer's version string as one bare line.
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
    /// Consumes lines up to and including the END line for tag S, so the caller's next NextLine
    /// returns the line after it. Unlike the readers, this loop has no null or empty check, so it
    /// relies on CheckEnd to end it.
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
