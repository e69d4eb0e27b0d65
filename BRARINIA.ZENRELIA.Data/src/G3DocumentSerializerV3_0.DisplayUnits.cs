/*
 * Serializes display-unit configuration to and from a line-based text format, one "KEY value" line
 * per property, with nested blocks opened by "START TAG" and closed by "END TAG". The writers emit
 * lines through WL with a growing tab indent. The readers pull tokenized lines from NextLine until
 * CheckEnd matches their tag, and they hand nested START blocks to the matching child reader.
 * ReadDisplayUnits is the entry that dispatches on the block tag to the plain, 5054, 5054_V2_11
 * and general-control-panel readers, sets each unit's Parent and adds it to the collection.
 * Unknown keys are skipped, so fields missing from a file keep the defaults set by each
 * constructor.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
  {
    /// <summary>
    /// Wraps every warning in the document between START and END TECHNICALWARNINGS, with each one
    /// indented one tab deeper.
    /// </summary>
    private void WriteTechnicalWarnings(string Indent)
    {
      WL(Indent + "START TECHNICALWARNINGS");
      foreach (TechnicalWarning TM in _Doc.TechnicalWarnings)
      {
        WriteTechnicalWarning(TM, Indent + "\t");
      }
      WL(Indent + "END TECHNICALWARNINGS");
    }
    /// <summary>
    /// Reads warnings until the TECHNICALWARNINGS end line and registers each one with the document
    /// through AddSerializing rather than adding it directly.
    /// </summary>
    private void ReadTechnicalWarnings()
    {
      string[] sa = NextLine();
      // Each reader loop uses the same stop rule: end of input (null), a line with no tokens, or
      // the line CheckEnd accepts as this block's end.
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "TECHNICALWARNINGS"))
      {
        if ((sa[0] == "START") && (sa[1] == "TECHNICALWARNING"))
        {
          // The placeholder name and number are overwritten by ReadTechnicalWarning, which must
          // run before the warning is registered.
          TechnicalWarning TM=new TechnicalWarning("",0,_System);
          ReadTechnicalWarning(TM);
          _Doc.AddSerializing(this, TM);
        }
        sa=NextLine();
      }
    }
    /// <summary>
    /// Builds a combination bound to _CurrentControlUnit, so the caller must set that control unit
    /// before reading. SelectedInput and SelectedOutput are not stored in the file and start out
    /// null.
    /// </summary>
    private InterlockingCombination ReadInterlockingCombination()
    {
      InterlockingCombination I = new InterlockingCombination(_CurrentControlUnit);
      I.SelectedInput = null;
      I.SelectedOutput = null;
      // These locals are reused as scratch buffers across keys: AREA also carries POINT and
      // FAULTDETECTIONTIME, ACTIVATEBUZZER carries every bool, and NAME also carries TEXT. Each
      // value is copied to its property right after it is parsed.
      uint ID = 0;
      int AREA = 0;
      bool ACTIVATEBUZZER = false;
      string NAME = string.Empty;

      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "INTERLOCKINGCOMBINATION"))
      {
        if (sa[0] == "ID") { Assign(ref ID, sa); I.Id = ID; }
        else if (sa[0] == "NAME") { Assign(ref NAME, sa); I.Name = NAME; }
        else if (sa[0] == "AREA") { Assign(ref AREA, sa); I.Area = AREA; }
        else if (sa[0] == "POINT") { Assign(ref AREA, sa); I.Point = AREA; }
        else if (sa[0] == "ACTIVATEBUZZER") { Assign(ref ACTIVATEBUZZER, sa); I.ActivateBuzzer = ACTIVATEBUZZER; }
        else if (sa[0] == "LATCHINGOUTPUT") { Assign(ref ACTIVATEBUZZER, sa); I.LatchingOutput = ACTIVATEBUZZER; }
        else if (sa[0] == "FAULT") { Assign(ref ACTIVATEBUZZER, sa); I.Fault = ACTIVATEBUZZER; }
        else if (sa[0] == "FAULTDETECTIONTIME") { Assign(ref AREA, sa); I.FaultDetectionTime = AREA; }
        else if (sa[0] == "TEXT") { Assign(ref NAME, sa); I.Text = NAME; }
        // Keys can come in any order. A key that appears twice leaves the last value on the
        // property.
        sa=NextLine();
      }
      return I;
    }
    /// <summary>
    /// Writes keys in the same order the reader lists them. Bools are written through ToString,
    /// giving "True" or "False".
    /// </summary>
    private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
    {
      WL(Indent + "START INTERLOCKINGCOMBINATION");
      WL(Indent + "\tID " + I.Id + "");
      WL(Indent + "\tNAME " + I.Name);
      WL(Indent + "\tAREA " + I.Area + "");
      WL(Indent + "\tPOINT " + I.Point + "");
      WL(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
      WL(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
      WL(Indent + "\tFAULT " + I.Fault.ToString());
      WL(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime + "");
      WL(Indent + "\tTEXT " + I.Text);

      WL(Indent + "END INTERLOCKINGCOMBINATION");
    }
    /// <summary>
    /// Each combination is written at the same indent as the enclosing START and END lines, not one
    /// tab deeper. The reader does not depend on indentation.
    /// </summary>
    private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
    {
      WL(Indent + "START INTERLOCKINGCOMBINATIONS");
      foreach (InterlockingCombination IC in L)
      {
        WriteInterlockingCombination(IC, Indent);
      }
      WL(Indent + "END INTERLOCKINGCOMBINATIONS");
    }
    /// <summary>
    /// Only lines that are exactly "START INTERLOCKINGCOMBINATION" start an item. The item gets the
    /// collection as its Parent before it is appended to Items.
    /// </summary>
    private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
    {
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "INTERLOCKINGCOMBINATIONS"))
      {
        if ((sa[0] == "START") && (sa[1] == "INTERLOCKINGCOMBINATION"))
        {
          InterlockingCombination IC = ReadInterlockingCombination();
          IC.Parent = I;
          I.Items.Add(IC);
        }
        sa=NextLine();
      }
    }
    /// <summary>
    /// Only the id of each selected control unit's contained object is written.
    /// </summary>
    private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
    {
      WL(Indent + "START SELECTIVEALARMPRESENTATION");
      foreach (AlarmPresentationSelectedControlUnit SCU in CU.SelectiveAlarmPresentationControlUnits.Items)
      {
        WL(Indent + "\tID " + SCU.ContainedEBLObject.Id + "");
      }
      WL(Indent + "END SELECTIVEALARMPRESENTATION");
    }
    /// <summary>
    /// Each ID line creates a fresh entry owned by CU that carries just that id. Other lines inside
    /// the block are ignored.
    /// </summary>
    private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
    {
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "SELECTIVEALARMPRESENTATION"))
      {
        if (sa[0] == "ID")
        {
          AlarmPresentationSelectedControlUnit SCU = new AlarmPresentationSelectedControlUnit(CU);
          uint ID = 0;
          Assign(ref ID, sa);
          SCU.Id = ID;
          CU.SelectiveAlarmPresentationControlUnits.Items.Add(SCU);
        }
        sa=NextLine();
      }
    }
    /// <summary>
    /// The FUNCTION value goes through Enum.Parse, which throws for a name that is not a
    /// DisplayUnitSelectorFunction member. The CU, Z and A fields are assigned in place through
    /// ref.
    /// </summary>
    private DisplayUnitSelector ReadRS485Selector()
    {
      DisplayUnitSelector S = new DisplayUnitSelector();
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "RS485SELECTOR"))
      {
        if (sa[0] == "FUNCTION") { S.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), sa[1]); }
        else if (sa[0] == "CU1") { Assign(ref S.CU1, sa); }
        else if (sa[0] == "CU2") { Assign(ref S.CU2, sa); }
        else if (sa[0] == "Z1") { Assign(ref S.Z1, sa); }
        else if (sa[0] == "Z2") { Assign(ref S.Z2, sa); }
        else if (sa[0] == "A1") { Assign(ref S.A1, sa); }
        else if (sa[0] == "A2") { Assign(ref S.A2, sa); }
        sa=NextLine();
      }
      return S;
    }
    /// <summary>
    /// Any START line, whatever its tag, begins a selector. The selectors are appended in file
    /// order.
    /// </summary>
    private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
    {
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "RS485SELECTORS"))
      {
        if (sa[0] == "START")
        {
          Selectors.Add(ReadRS485Selector());
        }
        sa=NextLine();
      }
    }
    private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
    {
      WL(Indent + "START RS485SELECTORS");
      foreach (DisplayUnitSelector S in Selectors)
      {
        WL(Indent + "\tSTART RS485SELECTOR");
        WL(Indent + "\t\tFUNCTION " + S.SelectorFunction.ToString());
        WL(Indent + "\t\tCU1 " + S.CU1 + "");
        WL(Indent + "\t\tCU2 " + S.CU2 + "");
        WL(Indent + "\t\tZ1 " + S.Z1 + "");
        WL(Indent + "\t\tZ2 " + S.Z2 + "");
        WL(Indent + "\t\tA1 " + S.A1 + "");
        WL(Indent + "\t\tA2 " + S.A2 + "");
        WL(Indent + "\tEND RS485SELECTOR");
      }
      WL(Indent + "END RS485SELECTORS");
    }
    /// <summary>
    /// Wraps the unit's text list in a TextDataBase tied to the document, so the shared
    /// display-unit text reader fills L against _Doc.Texts.
    /// </summary>
    private void ReadRS485UnitTexts(TextRecordList L)
    {
      TextDataBase TextDB = new TextDataBase(_Doc, L);
      ReadDisplayUnitTexts(TextDB, _Doc.Texts);
    }
    /// <summary>
    /// Mirrors ReadRS485UnitTexts, writing the unit's texts through the same TextDataBase wrapper.
    /// </summary>
    private void WriteRS485Texts(TextRecordList L, string Indent)
    {
      TextDataBase TextDB = new TextDataBase(_Doc, L);
      WriteDisplayUnitTexts(TextDB, _Doc.Texts, Indent);
    }
    private DisplayUnit ReadDisplayUnit()
    {
      // The constructor arguments are placeholders. Name, id, type and the flags come from the
      // keys that follow.
      DisplayUnit DU = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
      uint ID = 0;
      int TYPE = 0;
      // BUZZERDISABLED is the scratch variable for every bool key, and ID is reused for both
      // German FAT counts.
      bool BUZZERDISABLED = false;
      string NAME = string.Empty;
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "DISPLAYUNIT"))
      {
        if (sa[0] == "NAME") { Assign(ref NAME, sa); DU.Name = NAME; }
        else if (sa[0] == "ID") { Assign(ref ID, sa); DU.Id = ID; }
        else if (sa[0] == "TYPE") { Assign(ref TYPE, sa); DU.Type = TYPE; }
        else if (sa[0] == "BUZZERDISABLED") { Assign(ref BUZZERDISABLED, sa); DU.BuzzerDisabled = BUZZERDISABLED; }
        else if (sa[0] == "EXTERNALPS") { Assign(ref BUZZERDISABLED, sa); DU.ExternalPowerSupply = BUZZERDISABLED; }
        else if (sa[0] == "IS5054") { Assign(ref BUZZERDISABLED, sa); DU.Is5054 = BUZZERDISABLED; }
        else if (sa[0] == "FBPPRINTER") { Assign(ref BUZZERDISABLED, sa); DU.FBPPrinter = BUZZERDISABLED; }
        else if (sa[0] == "NUMBEROFFATKY") { Assign(ref ID, sa); DU.NoOfGermanFATKY = ID; }
        else if (sa[0] == "NUMBEROFFATS") { Assign(ref ID, sa); DU.NoOfGermanFATS = ID; }
        else if (sa[0] == "START")
        {
          // Nested blocks are read by their own loops, which consume lines up to their own END.
          // That is why the outer loop resumes after them.
          if (sa[1] == "RS485SELECTORS")
          {
            ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
          }
          else if (sa[1] == "TEXTS") ReadRS485UnitTexts(DU.Texts);
        }

        sa=NextLine();
      }
      return DU;
    }
    /// <summary>
    /// Same as ReadDisplayUnit but with network settings in place of IS5054 and the printer and FAT
    /// keys. DeviceName through ServerPort are kept as strings.
    /// </summary>
    private DisplayUnit5054_V2_11 ReadDisplayUnit5054_V2_11()
    {
      DisplayUnit5054_V2_11 DU = new DisplayUnit5054_V2_11("", 0, _CurrentControlUnit, 0, false);
      uint ID = 0;
      int TYPE = 0;
      bool BUZZERDISABLED = false;
      string val = string.Empty;
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "DISPLAYUNIT5054_V2_11"))
      {
        if (sa[0] == "NAME") { Assign(ref val, sa); DU.Name = val; }
        else if (sa[0] == "ID") { Assign(ref ID, sa); DU.Id = ID; }
        else if (sa[0] == "TYPE") { Assign(ref TYPE, sa); DU.Type = TYPE; }
        else if (sa[0] == "BUZZERDISABLED") { Assign(ref BUZZERDISABLED, sa); DU.BuzzerDisabled = BUZZERDISABLED; }
        else if (sa[0] == "EXTERNALPS") { Assign(ref BUZZERDISABLED, sa); DU.ExternalPowerSupply = BUZZERDISABLED; }
        else if (sa[0] == "USEDHCP") { Assign(ref BUZZERDISABLED, sa); DU.UseDHCP = BUZZERDISABLED; }
        // These network keys use plain if instead of else if, so each is tested on every line.
        // Only one can match a given key, so the assigned values are the same.
        if (sa[0] == "DEVICENAME") { Assign(ref val, sa); DU.DeviceName = val; }
        if (sa[0] == "IPADDRESS") { Assign(ref val, sa); DU.IPAddress = val; }
        if (sa[0] == "NETMASK") { Assign(ref val, sa); DU.Netmask = val; }
        if (sa[0] == "GATEWAY") { Assign(ref val, sa); DU.Gateway = val; }
        if (sa[0] == "SERVERIP") { Assign(ref val, sa); DU.ServerIPAddress = val; }
        if (sa[0] == "SERVERPORT") { Assign(ref val, sa); DU.ServerPort = val; }

        else if (sa[0] == "START")
        {
          if (sa[1] == "RS485SELECTORS")
          {
            ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
          }
          else if (sa[1] == "TEXTS") ReadRS485UnitTexts(DU.Texts);
        }

        sa=NextLine();
      }
      return DU;
    }
    /// <summary>
    /// The general control panel has no TYPE or BUZZERDISABLED lines. Its server address and port
    /// come from EBLServiceSettings, and its subpanels are written as a nested SUBPANELS block.
    /// </summary>
    private void WriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent)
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
      foreach (DU5054SubPanel SU in subPanels.Items)
      {
        WriteSubPanel(SU, Indent + "\t");
      }
      WL(Indent + "END SUBPANELS");
    }
    #region splitting test
    /// <summary>
    /// Splits at the first Environment.NewLine only. For example, "ab" + NewLine + "cd" gives {
    /// "ab", "cd" }, and text without a newline comes back as one element.
    /// </summary>
    private string[] Split(string s)
    {
      int idx = s.IndexOf(Environment.NewLine);
      if (idx >= 0)
      {
        string str1 = s.Substring(0, idx);
        string str2 = s.Substring(idx + Environment.NewLine.Length);
        return new string[] { str1, str2 };
      }
      return new string[] { s };
    }
    #endregion

    /// <summary>
    /// A two-line CustomText becomes a TEXT line and a TEXT2 line. ReadSubPanel joins them again
    /// with Environment.NewLine.
    /// </summary>
    private void WriteSubPanel(DU5054SubPanel sp, string Indent)
    {
      WL(Indent + "START SUBPANEL");
      WL(Indent + "\tTYPE " + sp.Type.ToString());
      var splittedstring = Split(sp.CustomText);
      if (splittedstring.Length >= 1)
        WL(Indent + "\tTEXT " + splittedstring[0]);
      
      if( splittedstring.Length >= 2)
        WL(Indent + "\tTEXT2 " + splittedstring[1]);

      WL(Indent + "\tHEADER " + sp.Header);
      // VoiceAlarm panels serialize their payload through SubPanelInput, the same as Input panels.
      // Other types write no payload block.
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
      }

      WL(Indent + "END SUBPANEL");
    }

    /// <summary>
    /// NAME is the scratch string for every text key, and CC also receives SERVERPORT. Server host
    /// and port go into EBLServiceSettings, not into fields on the panel itself.
    /// </summary>
    private DisplayUnit5054GeneralControlPanel ReadDisplayUnit5054GeneralControlPanel()
    {
      DisplayUnit5054GeneralControlPanel DU = new DisplayUnit5054GeneralControlPanel();
      uint ID = 0;
      int CC = 0;
      bool EXTERNALPS = false;
      string NAME = string.Empty;
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "DISPLAYUNIT5054GENERALCONTROLPANEL"))
      {
        if (sa[0] == "NAME") { Assign(ref NAME, sa); DU.Name = NAME; }
        // This line uses if rather than else if, so HEADER and NAME are tested independently. Each
        // key still matches only its own branch.
        if (sa[0] == "HEADER") { Assign(ref NAME, sa); DU.Header = NAME; }
        else if (sa[0] == "ID") { Assign(ref ID, sa); DU.Id = ID; }
        else if (sa[0] == "EXTERNALPS") { Assign(ref EXTERNALPS, sa); DU.ExternalPowerSupply = EXTERNALPS; }
        else if (sa[0] == "CC") { Assign(ref CC, sa); DU.ChangeCounter = CC; }
        else if (sa[0] == "USEDHCP") { Assign(ref EXTERNALPS, sa); DU.UseDHCP = EXTERNALPS; }
        if (sa[0] == "DEVICENAME") { Assign(ref NAME, sa); DU.DeviceName = NAME; }
        if (sa[0] == "IPADDRESS") { Assign(ref NAME, sa); DU.IPAddress = NAME; }
        if (sa[0] == "NETMASK") { Assign(ref NAME, sa); DU.Netmask = NAME; }
        if (sa[0] == "GATEWAY") { Assign(ref NAME, sa); DU.Gateway = NAME; }
        if (sa[0] == "SERVERIP") { Assign(ref NAME, sa); DU.EBLServiceSettings.HostName = NAME; }
        if (sa[0] == "SERVERPORT") { Assign(ref CC, sa); DU.EBLServiceSettings.Port = CC; }
        else if ((sa[0] == "START") && (sa[1] == "SUBPANELS")) ReadSubPanels(DU);
        sa=NextLine();
      }
      return DU;

    }

    /// <summary>
    /// Only lines that are exactly "START SUBPANEL" create a panel. Each panel gets du as its
    /// Parent and is added in file order.
    /// </summary>
    private void ReadSubPanels(DisplayUnit5054GeneralControlPanel du)
    {
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "SUBPANELS"))
      {
        if (sa[0] == "START")
        {
          if (sa[1] == "SUBPANEL")
          {
            DU5054SubPanel sp = ReadSubPanel();
            sp.Parent = du;
            du.SubPanels.Add(sp);
          }
        }
        sa=NextLine();

      }
    }

    /// <summary>
    /// TYPE goes through Enum.Parse, so an unknown subpanel type throws. TEXT replaces CustomText,
    /// while TEXT2 appends a newline and its text, so TEXT must come before TEXT2.
    /// </summary>
    private DU5054SubPanel ReadSubPanel()
    {
      DU5054SubPanel sp = new DU5054SubPanel();
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "SUBPANEL"))
      {
        if (sa[0] == "TYPE")
        {
          sp.Type = (eSubPanel)Enum.Parse(typeof(eSubPanel), sa[1]);
        }
        else if (sa[0] == "TEXT") {
          string text = "";
          Assign(ref text, sa); sp.CustomText = text;
        }
        else if (sa[0] == "TEXT2") {
          string text = "";
          Assign(ref text, sa); sp.CustomText += Environment.NewLine + text; 
        }
        else if (sa[0] == "HEADER") {
          string text ="";
          Assign(ref text, sa); sp.Header = text;
        }
        else if (sa[0] == "START")
        {
          if (sa[1] == "FANCONTROL")
          {
            // A fan control is both attached to the subpanel and added to the document's
            // FanControls list.
            FanControl fc = ReadFanControl(SR);
            fc.Parent = sp;
            sp.SubPanelObject = fc;
            _Doc.FanControls.Add(fc);
          }
          else if(sa[1] == "INPUT")
          {
            // Parent is set before ReadInput runs, so the input already knows its subpanel while
            // its fields are read.
            Input InputObject = new Input()
            {
              Parent = sp
            };
            ReadInput(InputObject, true);
            sp.SubPanelObject = InputObject;
          }
        }

        sa=NextLine();

      }
      return sp;
    }

    /// <summary>
    /// Writes keys in the same order ReadDisplayUnit5054_V2_11 accepts them, followed by the
    /// selector and text blocks one tab deeper.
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
    /// Same as the V2_11 reader but also accepts IS5054. Its end tag is DISPLAYUNIT5054, which
    /// differs from the V2_11 tag, so the two block types do not close each other.
    /// </summary>
    private DisplayUnit5054 ReadDisplayUnit5054()
    {
      DisplayUnit5054 DU = new DisplayUnit5054("", 0, _CurrentControlUnit, 0, false);
      uint ID = 0;
      int TYPE = 0;
      bool BUZZERDISABLED = false;
      string val = string.Empty;
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "DISPLAYUNIT5054"))
      {
        if (sa[0] == "NAME") { Assign(ref val, sa); DU.Name = val; }
        else if (sa[0] == "ID") { Assign(ref ID, sa); DU.Id = ID; }
        else if (sa[0] == "TYPE") { Assign(ref TYPE, sa); DU.Type = TYPE; }
        else if (sa[0] == "BUZZERDISABLED") { Assign(ref BUZZERDISABLED, sa); DU.BuzzerDisabled = BUZZERDISABLED; }
        else if (sa[0] == "EXTERNALPS") { Assign(ref BUZZERDISABLED, sa); DU.ExternalPowerSupply = BUZZERDISABLED; }
        else if (sa[0] == "IS5054") { Assign(ref BUZZERDISABLED, sa); DU.Is5054 = BUZZERDISABLED; }
        else if (sa[0] == "USEDHCP") { Assign(ref BUZZERDISABLED, sa); DU.UseDHCP = BUZZERDISABLED; }
        // These tests are plain if statements as in the V2_11 reader. The trailing else below
        // binds to the SERVERPORT test.
        if (sa[0] == "DEVICENAME") { Assign(ref val, sa); DU.DeviceName = val; }
        if (sa[0] == "IPADDRESS") { Assign(ref val, sa); DU.IPAddress = val; }
        if (sa[0] == "NETMASK") { Assign(ref val, sa); DU.Netmask = val; }
        if (sa[0] == "GATEWAY") { Assign(ref val, sa); DU.Gateway = val; }
        if (sa[0] == "SERVERIP") { Assign(ref val, sa); DU.ServerIPAddress = val; }
        if (sa[0] == "SERVERPORT") { Assign(ref val, sa); DU.ServerPort = val; }

        else if (sa[0] == "START")
        {
          if (sa[1] == "RS485SELECTORS")
          {
            ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
          }
          else if (sa[1] == "TEXTS") ReadRS485UnitTexts(DU.Texts);
        }

        sa=NextLine();
      }
      return DU;
    }
    /// <summary>
    /// Dispatches on the second token of each START line. Tags that match no branch are ignored,
    /// but their inner lines are then read by this loop as unknown keys.
    /// </summary>
    private void ReadDisplayUnits(DisplayUnitCollection L)
    {
      string[] sa = NextLine();
      while ((sa != null) && (sa.Length > 0) && !CheckEnd(sa, "DISPLAYUNITS"))
      {
        if (sa[0] == "START")
        {
          if (sa[1] == "DISPLAYUNIT")
          {
            DisplayUnit DU = ReadDisplayUnit();
            DU.Parent = L;
            L.Add(DU);
          }
          else if (sa[1] == "DISPLAYUNIT5054")
          {
            DisplayUnit5054 DU = ReadDisplayUnit5054();
            DU.Parent = L;
            L.Add(DU);
          }
          else if (sa[1] == "DISPLAYUNIT5054_V2_11")
          {
            DisplayUnit5054_V2_11 DU = ReadDisplayUnit5054_V2_11();
            DU.Parent = L;
            L.Add(DU);
          }
          else if (sa[1] == "DISPLAYUNIT5054GENERALCONTROLPANEL")
          {
            // After the panel is added, each subpanel with a non-null SubPanelInput is registered
            // with the document, as technical warnings are.
            DisplayUnit5054GeneralControlPanel DU = ReadDisplayUnit5054GeneralControlPanel();
            DU.Parent = L;
            L.Add(DU);
            foreach (DU5054SubPanel Sp in DU.SubPanels.Items)
            {        
                if (Sp.SubPanelInput != null)
                {
                    _Doc.AddSerializing(this, Sp.SubPanelInput);
                }
            }

          }
        }
        sa=NextLine();
      }
    }
  }
}
