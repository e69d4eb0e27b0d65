/*
 * Serializes a fire alarm document to and from a line-based UTF-16 text format. In this format
 * each section is a "START name" line, followed by indented "KEY value" lines and nested sections,
 * and closed by "END name". The whole-document Write emits the version, document type, site
 * identifier, control unit id mask and document-wide sections, then every control unit and finally
 * the document texts. Read walks the top-level START lines and passes each to its reader, which
 * consumes lines up to its own END marker so the next NextLine call sees the following section.
 * The current document, reader, writer and control unit are held in fields that every helper
 * shares, so the public methods set them before any helper runs.
 */
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{

  /// <summary>
  /// Class, that holds methods for serializing/deserializing document objects.
  /// </summary>
  public partial class G3DocumentSerializerV2_3 : IDocumentSerializer
  {
    #region Private methods - Writing to Stream

    /// <summary>
    /// Writes one combination as a block whose key lines sit one tab deeper than its START and END
    /// lines. Read later uses the ID written here as the interlocking index when it looks up the
    /// combination's input and output.
    /// </summary>
    private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
    {
      _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATION");
      _SW.WriteLine(Indent + "\tID " + I.Id);
      _SW.WriteLine(Indent + "\tNAME " + I.Name);
      _SW.WriteLine(Indent + "\tAREA " + I.Area);
      _SW.WriteLine(Indent + "\tPOINT " + I.Point);
      _SW.WriteLine(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer);
      _SW.WriteLine(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput);
      _SW.WriteLine(Indent + "\tFAULT " + I.Fault);
      _SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime);
      _SW.WriteLine(Indent + "\tTEXT " + I.Text);
      _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATION");
    }

    /// <summary>
    /// Items are written at the same indent as the surrounding START and END lines rather than one
    /// tab deeper, unlike display units. An empty collection yields just the two marker lines.
    /// </summary>
    private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
    {
      _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");
      foreach (InterlockingCombination I in L)
      {
        WriteInterlockingCombination(I, Indent);
      }
      _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
    }

    /// <summary>
    /// Writes one ID line per selected unit, taking the id from the contained object.
    /// ReadSelectedAlarmPresentationControlUnits reads these back as bare ids, which
    /// UpdateSelectiveAlarmPresentation later turns into references.
    /// </summary>
    private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
    {
      _SW.WriteLine(Indent + "START SELECTIVEALARMPRESENTATION");
      foreach (AlarmPresentationSelectedControlUnit SACU in CU.SelectiveAlarmPresentationControlUnits.Items)
      {
        _SW.WriteLine(Indent + "\tID " + SACU.ContainedEBLObject.Id);
      }
      _SW.WriteLine(Indent + "END SELECTIVEALARMPRESENTATION");
    }

    /// <summary>
    /// Each selector becomes a nested block of seven key lines. FUNCTION is written as the enum
    /// value's name, which ReadRS485Selector turns back into the value with Enum.Parse.
    /// </summary>
    private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
    {
      _SW.WriteLine(Indent + "START RS485SELECTORS");
      foreach (DisplayUnitSelector Selector in Selectors)
      {
        _SW.WriteLine(Indent + "\tSTART RS485SELECTOR");
        _SW.WriteLine(Indent + "\t\tFUNCTION " + Selector.SelectorFunction);
        _SW.WriteLine(Indent + "\t\tCU1 " + Selector.CU1);
        _SW.WriteLine(Indent + "\t\tCU2 " + Selector.CU2);
        _SW.WriteLine(Indent + "\t\tZ1 " + Selector.Z1);
        _SW.WriteLine(Indent + "\t\tZ2 " + Selector.Z2);
        _SW.WriteLine(Indent + "\t\tA1 " + Selector.A1);
        _SW.WriteLine(Indent + "\t\tA2 " + Selector.A2);
        _SW.WriteLine(Indent + "\tEND RS485SELECTOR");
      }
      _SW.WriteLine(Indent + "END RS485SELECTORS");
    }

    /// <summary>
    /// Wraps the unit's own text list in a TextDataBase bound to the document so the shared
    /// WriteTexts routine can emit it; ReadRS485UnitTexts does the same when reading.
    /// </summary>
    private void WriteRS485Texts(TextRecordList L, string Indent)
    {
      WriteTexts(new TextDataBase(_Doc, L), Indent);
    }

    private void WriteDisplayUnit(DisplayUnit DU, string Indent)
    {
      _SW.WriteLine(Indent + "START DISPLAYUNIT");
      _SW.WriteLine(Indent + "\tNAME " + DU.Name);
      _SW.WriteLine(Indent + "\tID " + DU.Id);
      _SW.WriteLine(Indent + "\tTYPE " + DU.Type);
      _SW.WriteLine(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled);
      _SW.WriteLine(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply);
      // FBPPRINTER is written only for type 0, and the two count lines only for type 5. The reader
      // accepts these keys for any type, and units of other types keep whatever values a new
      // DisplayUnit starts with.
      if (DU.Type == 0)
      {
        _SW.WriteLine(Indent + "\tFBPPRINTER " + DU.FBPPrinter);
      }
      if (DU.Type == 5)
      {
        _SW.WriteLine(Indent + "\tNUMBEROFFATKY " + DU.NoOfGermanFATKY);
        _SW.WriteLine(Indent + "\tNUMBEROFFATS " + DU.NoOfGermanFATS);
      }

      WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
      WriteRS485Texts(DU.Texts, Indent + "\t");
      _SW.WriteLine(Indent + "END DISPLAYUNIT");
    }

    private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
    {
      _SW.WriteLine(Indent + "START DISPLAYUNITS");
      foreach (DisplayUnit DU in L)
      {
        WriteDisplayUnit(DU, Indent + "\t");
      }
      _SW.WriteLine(Indent + "END DISPLAYUNITS");
    }

    /// <summary>
    /// The version string must be the first line, because Read and ReadFromBackup discard the first
    /// line without looking at it.
    /// </summary>
    private void WriteVersion()
    {
      _SW.WriteLine(DocumentVersionString);
    }

    private void WriteDocumentType()
    {
      _SW.WriteLine(_Doc.DocumentType);
    }

    private void WriteSiteIdentifier()
    {
      _SW.WriteLine(_Doc.SiteIdentifier);
    }
    #endregion
    #region Private methods - Reading from Stream

    /// <summary>
    /// Consumes lines until the END line for section S. ReadFromBackup uses it to pass over
    /// document-wide sections it does not load.
    /// </summary>
    private void SkipToEND(string S)
    {
      for (string[] T = NextLine(); !CheckEnd(T, S); T = NextLine()) { }
    }

    /// <summary>
    /// Reads combinations until the END line, a null line or an empty word array. Lines other than
    /// "START INTERLOCKINGCOMBINATION" are ignored, and each parsed combination gets the collection
    /// as its parent before it is added.
    /// </summary>
    private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
    {
      for (string[] Words = NextLine(); (Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "INTERLOCKINGCOMBINATIONS")); Words = NextLine())
      {
        if ((Words[0] == "START") && (Words[1] == "INTERLOCKINGCOMBINATION"))
        {
          InterlockingCombination E = ReadInterlockingCombination();
          E.Parent = I;
          I.Items.Add(E);
        }
      }
    }

    /// <summary>
    /// Only ID lines create entries. Each entry is built with the owning unit and given the stored
    /// id, which does not yet point at the selected unit; UpdateSelectiveAlarmPresentation replaces
    /// these entries once all control units exist.
    /// </summary>
    private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
    {
      for (string[] Words = NextLine(); (Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "SELECTIVEALARMPRESENTATION")); Words = NextLine())
      {
        if (Words[0] == "ID")
        {
          AlarmPresentationSelectedControlUnit SACU = new AlarmPresentationSelectedControlUnit(CU);
          uint Id = 0;
          Assign(ref Id, Words);
          SACU.Id = Id;
          CU.SelectiveAlarmPresentationControlUnits.Items.Add(SACU);
        }
      }
    }

    /// <summary>
    /// Starts from a new selector and fills only the keys found, so an omitted key keeps its
    /// initial value. An unknown FUNCTION name makes Enum.Parse throw.
    /// </summary>
    private DisplayUnitSelector ReadRS485Selector()
    {
      DisplayUnitSelector S = new DisplayUnitSelector();
      for (string[] Words = NextLine(); (Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "RS485SELECTOR")); Words = NextLine())
      {
        if (Words[0] == "FUNCTION")
        {
          S.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), Words[1]);
        }
        else if (Words[0] == "CU1")
        {
          Assign(ref S.CU1, Words);
        }
        else if (Words[0] == "CU2")
        {
          Assign(ref S.CU2, Words);
        }
        else if (Words[0] == "Z1")
        {
          Assign(ref S.Z1, Words);
        }
        else if (Words[0] == "Z2")
        {
          Assign(ref S.Z2, Words);
        }
        else if (Words[0] == "A1")
        {
          Assign(ref S.A1, Words);
        }
        else if (Words[0] == "A2")
        {
          Assign(ref S.A2, Words);
        }
      }
      return S;
    }

    /// <summary>
    /// Any START line opens a selector, whatever its second word, and ReadRS485Selector consumes
    /// lines up to that selector's END line.
    /// </summary>
    private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
    {
      for (string[] Words = NextLine(); (Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "RS485SELECTORS")); Words = NextLine())
      {
        if (Words[0] == "START")
        {
          Selectors.Add(ReadRS485Selector());
        }
      }
    }

    private void ReadRS485UnitTexts(TextRecordList L)
    {
      ReadTexts(new TextDataBase(_Doc, L));
    }

    /// <summary>
    /// Builds the unit against _CurrentControlUnit, so that field must already name the control
    /// unit being read before its display units are parsed.
    /// </summary>
    private DisplayUnit ReadDisplayUnit()
    {
      DisplayUnit du = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
      uint id = 0;
      int type = 0;
      bool b = false;
      string s = string.Empty;

      // The locals id, type, b and s are reused as scratch targets for Assign; each key copies its
      // parsed value into the unit straight away.
      for (string[] words = NextLine(); (words != null) && (words.Length != 0) && !CheckEnd(words, "DISPLAYUNIT"); words = NextLine())
      {
        if (words[0] == "NAME")
        {
          Assign(ref s, words);
          du.Name = s;
        }
        else if (words[0] == "ID")
        {
          Assign(ref id, words);
          du.Id = id;
        }
        else if (words[0] == "TYPE")
        {
          Assign(ref type, words);
          du.Type = type;
        }
        else if (words[0] == "BUZZERDISABLED")
        {
          Assign(ref b, words);
          du.BuzzerDisabled = b;
        }
        else if (words[0] == "EXTERNALPS")
        {
          Assign(ref b, words);
          du.ExternalPowerSupply = b;
        }
        else if (words[0] == "FBPPRINTER")
        {
          Assign(ref b, words);
          du.FBPPrinter = b;
        }
        else if (words[0] == "NUMBEROFFATKY")
        {
          Assign(ref id, words);
          du.NoOfGermanFATKY = id;
        }
        else if (words[0] == "NUMBEROFFATS")
        {
          Assign(ref id, words);
          du.NoOfGermanFATS = id;
        }
        else if (words[0] == "START")
        {
          if (words[1] == "RS485SELECTORS")
          {
            ReadRS485UnitSelectors(du.SelectiveAlarmPresentationIntervals);
          }
          else if (words[1] == "TEXTS")
          {
            ReadRS485UnitTexts(du.Texts);
          }
        }
      }
      return du;
    }

    /// <summary>
    /// Sets each unit's parent to the collection before adding it, the same way interlocking
    /// combinations are attached.
    /// </summary>
    private void ReadDisplayUnits(DisplayUnitCollection L)
    {
      for (string[] Words = NextLine(); (Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "DISPLAYUNITS")); Words = NextLine())
      {
        if ((Words[0] == "START") && (Words[1] == "DISPLAYUNIT"))
        {
          DisplayUnit du = ReadDisplayUnit();
          du.Parent = L;
          L.Add(du);
        }
      }
    }
    #endregion
    #region Public methods - Reading from Stream

    /// <summary>
    /// Method, that read the contents of a text stream.
    /// </summary>
    /// <param name="doc">Document, that will be filled with the stream data.</param>
    /// <param name="S">Stream, that is read to the document.</param>
    public void Read(IDocument doc, Stream S, bool fEBLWin = true)
    {
      // The flag and document are stored first, because every section reader works through _Doc
      // and _System rather than through parameters.
      _fEBLWin = fEBLWin;
      _Doc = doc;
      _System = _Doc.FireAlarmSystem;

      // Assigning the reader to _SR lets NextLine and the section readers share it. Disposing the
      // StreamReader at the end of the block also closes S.
      using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
      {
        string[] Words = null;
        // Discards the version line that WriteVersion puts first.
        SR.ReadLine();

        ReadDocumentType();
        // After the document type comes either a site identifier GUID or a line that already opens
        // a section. A section line is split into at most two words so the loop below can dispatch
        // it.
        string line = SR.ReadLine();
        if (line.StartsWith("START"))
        {
          Words = line.Split(new char[] { ' ', '\t' }, 2);
        }
        else
        {
          doc.SiteIdentifier = new Guid(line);
          Words = NextLine();
        }
        // The loop ends at end of input or at any line that yields fewer than two words; lines
        // that are not START lines are skipped.
        while ((Words != null) && (Words.Length > 1))
        {
          if (Words[0] == "START")
          {
            if (Words[1] == "DOCUMENTHISTORY")
            {
              ReadDocumentHistory();
            }
            else if (Words[1] == "CUID")
            {
              ReadCUId();
            }
            else if (Words[1] == "CONVENTION")
            {
              ReadConvention();
            }
            else if (Words[1] == "ALGORITHMS")
            {
              ReadAlgorithms();
            }
            else if (Words[1] == "OUTPUTSIGNALPERIODS")
            {
              ReadOutputSignalPeriods();
            }
            else if (Words[1] == "SYSTEM")
            {
              ReadSystem();
            }
            else if (Words[1] == "EBLG3CONTROLUNIT")
            {
              // A fresh control unit is made current before ReadControlUnit so that nested readers
              // such as ReadDisplayUnit attach their objects to it.
              _CurrentControlUnit = new G3ControlUnit(string.Empty, 0, _System);
              ReadControlUnit();

              _Doc.AddSerializing(this, _CurrentControlUnit);
              // Once the unit is added to the document, each combination's Id serves as the
              // interlocking index for finding its input and output within that unit.
              foreach (InterlockingCombination I in _CurrentControlUnit.InterlockingCombinations)
              {
                I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
              }
            }
            else if (Words[1] == "TEXTS")
            {
              // Clearing first makes the stored texts replace, rather than extend, the texts the
              // document already held.
              _Doc.Texts.Records.Clear();
              ReadTexts(_Doc.Texts);
            }
            else if (Words[1] == "TIMECHANNELS")
            {
              ReadTimeChannels();
            }
            else if (Words[1] == "NATIONALHOLIDAYS")
            {
              ReadNationalHolidays();
            }
            else if (Words[1] == "EXTERNALFAULTS")
            {
              ReadExternalFaults();
            }
            else if (Words[1] == "TECHNICALWARNINGS")
            {
              ReadTechnicalWarnings();
            }
            else if (Words[1] == "EXTERNALTIMECHANNELS")
            {
              ReadExternalTimeChannels();
            }
          }
          Words = NextLine();
        }
      }

      // Selective alarm presentation ids are resolved only now, because a unit may name another
      // unit that appears later in the stream. The fan control update also runs only after
      // everything is loaded.
      UpdateSelectiveAlarmPresentation();
      UpdateFanControlForMIO3361FC();

      if (fEBLWin)
      {
        DocumentUpgradeHelper.Upgrade(_Doc, 230);
      }

      // Loading clears the modified flag so the freshly read document does not count as changed.
      _Doc.Modified = false;
    }

    /// <summary>
    /// The first word of the line must be the name of an eDocumentType member, otherwise Enum.Parse
    /// throws.
    /// </summary>
    private void ReadDocumentType()
    {
      string[] S = NextLine();
      _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), S[0]);
    }

    /// <summary>
    /// Reads the single-unit layout, which has no document type line after the version. Control
    /// units are always loaded. Document-wide sections are loaded only when fFirstControlUnit is
    /// true and are otherwise skipped to their END lines, so a call with false adds a control unit
    /// while leaving the document's shared sections as they are. Unlike Read, it runs no id
    /// resolution, fan control update or upgrade.
    /// </summary>
    public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
    {
      _Doc = doc;
      _System = _Doc.FireAlarmSystem;

      using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
      {
        string[] Words = null;
        SR.ReadLine();

        string line = SR.ReadLine();
        if (line.StartsWith("START"))
        {
          Words = line.Split(new char[] { ' ', '\t' }, 2);
        }
        else
        {
          doc.SiteIdentifier = new Guid(line);
          Words = NextLine();
        }
        while ((Words != null) && (Words.Length > 1))
        {
          if (Words[0] == "START")
          {
            if (Words[1] == "DOCUMENTHISTORY")
            {
              if (fFirstControlUnit)
                ReadDocumentHistory();
              else
                SkipToEND("DOCUMENTHISTORY");
            }
            else if (Words[1] == "CUID")
            {
              if (fFirstControlUnit)
                ReadCUId();
              else
                SkipToEND("CUID");
            }
            else if (Words[1] == "CONVENTION")
            {
              if (fFirstControlUnit)
                ReadConvention();
              else
                SkipToEND("CONVENTION");
            }
            else if (Words[1] == "ALGORITHMS")
            {
              if (fFirstControlUnit)
                ReadAlgorithms();
              else
                SkipToEND("ALGORITHMS");
            }
            else if (Words[1] == "OUTPUTSIGNALPERIODS")
            {
              if (fFirstControlUnit)
                ReadOutputSignalPeriods();
              else
                SkipToEND("OUTPUTSIGNALPERIODS");
            }
            else if (Words[1] == "SYSTEM")
            {
              if (fFirstControlUnit)
                ReadSystem();
              else
                SkipToEND("SYSTEM");
            }
            else if (Words[1] == "EBLG3CONTROLUNIT")
            {
              _CurrentControlUnit = new G3ControlUnit(string.Empty, 0, _System);
              ReadControlUnit();

              _Doc.AddSerializing(this, _CurrentControlUnit);
              foreach (InterlockingCombination I in _CurrentControlUnit.InterlockingCombinations)
              {
                I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
              }
            }
            else if (Words[1] == "TEXTS")
            {
              if (fFirstControlUnit)
              {
                _Doc.Texts.Records.Clear();
                ReadTexts(_Doc.Texts);
              }
              else
                SkipToEND("TEXTS");
            }
            else if (Words[1] == "TIMECHANNELS")
            {
              if (fFirstControlUnit)
                ReadTimeChannels();
              else
                SkipToEND("TIMECHANNELS");
            }
            else if (Words[1] == "NATIONALHOLIDAYS")
            {
              if (fFirstControlUnit)
                ReadNationalHolidays();
              else
                SkipToEND("NATIONALHOLIDAYS");
            }
            else if (Words[1] == "EXTERNALFAULTS")
            {
              if (fFirstControlUnit)
                ReadExternalFaults();
              else
                SkipToEND("EXTERNALFAULTS");
            }
            else if (Words[1] == "TECHNICALWARNINGS")
            {
              if (fFirstControlUnit)
                ReadTechnicalWarnings();
              else
                SkipToEND("TECHNICALWARNINGS");
            }
            else if (Words[1] == "EXTERNALTIMECHANNELS")
            {
              if (fFirstControlUnit)
                ReadExternalTimeChannels();
              else
                SkipToEND("EXTERNALTIMECHANNELS");
            }
          }
          Words = NextLine();
        }
      }
      _Doc.Modified = false;
    }
    #endregion
    #region Public methods - Updates

    /// <summary>
    /// Rebuilds each unit's list. Every stored entry whose id matches a control unit in the
    /// document is replaced by a new entry wrapping that unit, with the unit's list as parent;
    /// entries whose id matches no unit are dropped. For example, ids 1 and 7 in a document with
    /// units 1 and 3 leave one entry, for unit 1.
    /// </summary>
    public void UpdateSelectiveAlarmPresentation()
    {
      foreach (ControlUnit CU in _Doc.ControlUnits)
      {
        SelectiveAlarmPresentationControlUnitCollection L = new SelectiveAlarmPresentationControlUnitCollection();
        foreach (AlarmPresentationSelectedControlUnit SACU in CU.SelectiveAlarmPresentationControlUnits)
        {
          ControlUnit CU1 = _Doc.FindControlUnit(SACU.Id);
          if (CU1 != null)
          {
            AlarmPresentationSelectedControlUnit SACU1 = new AlarmPresentationSelectedControlUnit(CU1);
            SACU1.Parent = CU.SelectiveAlarmPresentationControlUnits;
            L.Add(SACU1);
          }
        }
        // The replacements are gathered in L and swapped in after the loop, so the list is not
        // altered while it is enumerated.
        CU.SelectiveAlarmPresentationControlUnits.Clear();
        CU.SelectiveAlarmPresentationControlUnits.AddRange(L.ToArray());
      }
    }

    #endregion
    #region Private methods
    /// <summary>
    /// Linear scan over the document's control units; WriteCUIds calls it once for each of the 30
    /// possible ids.
    /// </summary>
    private bool ControlUnitIdExist(uint Id)
    {
      foreach (ControlUnit CU in _Doc.ControlUnits)
      {
        if (CU.Id == Id) return true;
      }
      return false;
    }

    /// <summary>
    /// Writes a 30-character mask in which character i is 1 when a control unit with Id i exists.
    /// For example, units 0 and 2 give "101" followed by 27 zeros. Ids of 30 or more are not
    /// represented.
    /// </summary>
    private void WriteCUIds()
    {
      _SW.WriteLine("START CUID");
      _SW.Write("\t");
      for (uint i = 0; i < 30; i++)
      {
        if (ControlUnitIdExist(i))
          _SW.Write("1");
        else
          _SW.Write("0");
      }
      _SW.WriteLine();
      _SW.WriteLine("END CUID");
    }

    /// <summary>
    /// Runs after Read has consumed "START CUID" and reads raw lines with _SR rather than NextLine.
    /// The trimmed mask must hold at least 30 characters, and any character other than '0' counts
    /// as set. The document must be a DocumentG3 for the cast to succeed.
    /// </summary>
    private void ReadCUId()
    {
      DocumentG3 doc = (DocumentG3)_Doc;
      string s = _SR.ReadLine().Trim();
      for (int i = 0; i < 30; i++)
      {
        if (s[i] == '0')
          doc.CUId[i] = false;
        else
          doc.CUId[i] = true;
      }
      // Consumes the "END CUID" line so the main loop resumes at the next section.
      s = _SR.ReadLine();
    }

    #endregion

    #region Public methods - Writing to stream

    /// <summary>
    /// Method, that writes the contents of the workspace document to a stream.
    /// </summary>
    /// <param name="doc">Workspace document, that will be saved to the stream.</param>
    /// <param name="S">Stream, that is written from the document.</param>
    public void Write(IDocument doc, Stream S)
    {
      // Read needs the version line first and the document type second; the remaining sections are
      // found by their START lines. Control units are written after the document-wide sections,
      // and the document texts come last.
      _Doc = doc;

      // Disposing the StreamWriter flushes the UTF-16 text and closes S.
      using (StreamWriter W = _SW = new StreamWriter(S, Encoding.Unicode))
      {
        WriteVersion();
        WriteDocumentType();
        WriteSiteIdentifier();
        WriteCUIds();
        WriteDocumentHistory();
        WriteConvention();
        WriteAlgorithms();
        WriteOutputSignalPeriods();
        WriteTimeChannels();
        WriteExternalTimeChannels(string.Empty);
        WriteExternalFaults(string.Empty);
        WriteTechnicalWarnings(string.Empty);
        WriteNationalHolidays();
        WriteSystem();
        foreach (ControlUnit C in _Doc.ControlUnits)
        {
          _CurrentControlUnit = C;
          WriteControlUnit(C, false);
        }
        WriteTexts(_Doc.Texts, string.Empty);
      }
    }

    /// <summary>
    /// Method, that should write the contents of a document control unit to a text stream.
    /// </summary>
    /// <param name="doc">Document, that will be saved to the stream.</param>
    /// <param name="S">Stream, that is written from the document.</param>
    /// <param name="C">Control unit, that will be saved</param>
    public void Write(IDocument doc, Stream S, ControlUnit C)
    {
      // Writes the single-unit layout, without document type, history or document texts. This
      // matches what ReadFromBackup expects after the version line.
      _CurrentControlUnit = C;
      _Doc = doc;
      using (StreamWriter W = _SW = new StreamWriter(S, Encoding.Unicode))
      {
        WriteVersion();
        WriteSiteIdentifier();
        WriteCUIds();
        WriteConvention();
        WriteAlgorithms();
        WriteOutputSignalPeriods();
        WriteTimeChannels();
        WriteExternalTimeChannels(string.Empty);
        WriteExternalFaults(string.Empty);
        WriteTechnicalWarnings(string.Empty);
        WriteNationalHolidays();
        WriteSystem();
        WriteControlUnit(C, true);
      }
    }

    #endregion

    /// <summary>
    /// Version of the document saving system.
    /// </summary>
    public int VersionNumber => 1;

    #region Addition for v2.2 of G3 EBL

    /// <summary>
    /// Reads one fan control from the given reader, up to its END line; keys that are absent leave
    /// the new FanControl's values unchanged.
    /// </summary>
    private FanControl ReadFanControl(StreamReader R)
    {
      uint u = 0;
      string s = string.Empty;
      FanControl U = new FanControl();

      for (string[] words = NextLine(R); (words != null) && (words.Length != 0) && (!CheckEnd(words, "FANCONTROL")); words = NextLine(R))
      {
        if (words[0] == "NAME")
        {
          Assign(ref s, words);
          U.Name = s;
        }
        else if (words[0] == "ID")
        {
          Assign(ref u, words);
          U.Id = u;
        }
        else if (words[0] == "GID")
        {
          // GID is narrowed to a byte and SGID to a ushort. In the default unchecked context the
          // high bits are dropped, so a GID of 300 becomes 44.
          Assign(ref u, words);
          U.GlobalFanControlId = (byte)u;
        }
        else if (words[0] == "SGID")
        {
          Assign(ref u, words);
          U.SystemGlobalFanControlId = (ushort)u;
        }
      }
      return U;
    }

    /// <summary>
    /// This form reads from SR. The overload taking a StreamReader lets fan control blocks be read
    /// from a reader other than the serializer's own.
    /// </summary>
    private void ReadFanControls(EBLObjectCollection<FanControl> F)
    {
      ReadFanControls(SR, F);
    }

    private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
    {
      for (string[] words = NextLine(R); (words != null) && (words.Length != 0) && (!CheckEnd(words, "FANCONTROLS")); words = NextLine(R))
      {
        if ((words[0] == "START") && (words[1] == "FANCONTROL"))
        {
          F.Add(ReadFanControl(R));
        }
      }
    }

    /// <summary>
    /// Writes the same lines to SW that the overload taking a StreamWriter writes to its given
    /// writer.
    /// </summary>
    private void WriteFanControl(FanControl F, string Indent)
    {
      SW.WriteLine(Indent + "START FANCONTROL");
      SW.WriteLine(Indent + "\tNAME " + F.Name);
      SW.WriteLine(Indent + "\tID " + F.Id);
      SW.WriteLine(Indent + "\tGID " + F.GlobalFanControlId);
      SW.WriteLine(Indent + "\tSGID " + F.SystemGlobalFanControlId);
      SW.WriteLine(Indent + "END FANCONTROL");
    }

    private void WriteFanControl(StreamWriter W, FanControl F, string Indent)
    {
      W.WriteLine(Indent + "START FANCONTROL");
      W.WriteLine(Indent + "\tNAME " + F.Name);
      W.WriteLine(Indent + "\tID " + F.Id);
      W.WriteLine(Indent + "\tGID " + F.GlobalFanControlId);
      W.WriteLine(Indent + "\tSGID " + F.SystemGlobalFanControlId);
      W.WriteLine(Indent + "END FANCONTROL");
    }

    /// <summary>
    /// This form writes to SW. Each fan control is nested one tab deeper than the FANCONTROLS
    /// markers.
    /// </summary>
    private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
    {
      WriteFanControls(SW, F, Indent);
    }

    private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
    {
      W.WriteLine(Indent + "START FANCONTROLS");
      foreach (FanControl E in F.Items)
      {
        WriteFanControl(W, E, Indent + "\t");
      }
      W.WriteLine(Indent + "END FANCONTROLS");
    }

    private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
    {
      SW.WriteLine(Indent + "START IOMATRIXBOARDS");
      foreach (IOMatrixBoard IB in B.Items)
      {
        WriteIOMatrixBoard(IB, Indent + "\t", SW);
      }
      SW.WriteLine(Indent + "END IOMATRIXBOARDS");
    }

    /// <summary>
    /// Public and taking its own writer, so a board can be written to any stream. The layout after
    /// the four header keys depends on BoardType, and board types not handled below write only
    /// those header keys.
    /// </summary>
    public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
    {
      W.WriteLine(Indent + "START IOMATRIXBOARD");
      W.WriteLine(Indent + "\tNAME " + B.Name);
      W.WriteLine(Indent + "\tID " + B.Id);
      W.WriteLine(Indent + "\tLED " + B.LEDTestOnLastInput);
      W.WriteLine(Indent + "\tTYPE " + B.BoardType);
      if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
      {
        // Generic boards write their output and input counts before the lists themselves, with
        // outputs first.
        IOMatrixBoardGeneric bg = (IOMatrixBoardGeneric)B.Device;
        W.WriteLine(Indent + "\tO " + bg.Outputs.Count);
        W.WriteLine(Indent + "\tI " + bg.Inputs.Count);
        WriteOutputs(W, bg.Outputs.Items.ToArray(), Indent + "\t");
        WriteInputs(W, bg.Inputs.Items.ToArray(), Indent + "\t");
      }
      else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
      {
        IOMatrixBoardFanControl fc = (IOMatrixBoardFanControl)B.Device;
        WriteFanControls(W, fc.FanControls, Indent + "\t");
      }
      else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
      {
        IOMatrixBoardZoneControl zc = (IOMatrixBoardZoneControl)B.Device;
        W.WriteLine(Indent + "\tSTART ZONES");
        // Exactly MaxZonesInZoneControl zone lines are written, each holding one value with no
        // key, so Zones must hold at least that many entries.
        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
        {
          W.WriteLine(Indent + "\t\t" + zc.Zones[i]);
        }
        W.WriteLine(Indent + "\tEND ZONES");
      }
      W.WriteLine(Indent + "END IOMATRIXBOARD");
    }

    #endregion
  }
}
