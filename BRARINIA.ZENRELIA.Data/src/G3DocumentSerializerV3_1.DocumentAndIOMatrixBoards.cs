/*
 * Turns a fire alarm configuration document into UTF-16 text made of START/END sections and back
 * again, covering the whole document, a per-control-unit backup form, and the I/O matrix boards
 * and fan controls nested inside loops. Read and ReadFromBackup first read a version line, the
 * document type and the site identifier, then dispatch on each "START <section>" line to a section
 * reader that consumes the rest of that section. Write emits the system sections and then every
 * control unit, and finally appends an MD5 of everything written so far. Read recomputes that MD5
 * over what it read so a caller can compare File_MD5 with Read_MD5. All readers and writers share
 * the instance fields _Doc, _System, _SR/_SW and _CurrentControlUnit, so one call must finish
 * before the next starts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;


namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Summary description for G3DocumentSerializer.
    /// </summary>
    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {
        /// <summary>
        /// Loads a full document from S, replacing its texts and adding control units through
        /// AddSerializing. After the stream is consumed it rebuilds cross-references and applies
        /// fix-ups, and it clears Modified so that loading alone does not mark the document as
        /// changed. fEBLWin controls whether _fEBLWin is set and whether the version-310 upgrade
        /// runs.
        /// </summary>
        public void Read(IDocument doc, System.IO.Stream S, bool fEBLWin = true)
        {
            // Read text is collected here so the checksum can be recomputed at the end; Write
            // fills Globals.AllWrite in the same way.
            Globals.AllRead = new StringBuilder();
            _fEBLWin = fEBLWin;
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            using (_SR = new System.IO.StreamReader(S, Encoding.Unicode))
            {
                string[] items=null;

                // The first line holds the format version written by WriteVersion and is discarded
                // here.
                RL();
                ReadDocumentType();
                // The site identifier line is optional. When the line after the document type
                // already opens a section, no SiteIdentifier is assigned and that line becomes the
                // first section header. Any other text must parse as a Guid, or the Guid
                // constructor throws a FormatException.
                string siteLine = RL();
                if (siteLine.StartsWith("START"))
                {
                    // Splitting into at most two parts keeps the whole section name in items[1],
                    // for example "START ZONES" gives ["START", "ZONES"].
                    items = siteLine.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(siteLine);
                    items = NextLine();
                }

                // The loop runs only while a line has at least two tokens. A single-token line
                // ends it and is treated as the checksum line below, and a null line marks end of
                // stream. Lines that are not START headers, and unknown section names, are
                // skipped.
                while (items!=null && items.Length>1)
                {
                    if (items[0] == "START")
                    {
                        if (items[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                        }
                        else if (items[1] == "CUID")
                        {
                            ReadCUId();
                        }
                        else if (items[1] == "CONVENTION")
                        {
                            ReadConvention();
                        }
                        else if (items[1] == "ZONES")
                        {
                            ReadZones();
                        }
                        else if (items[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                        }
                        else if (items[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (items[1] == "SYSTEM")
                        {
                            ReadSystem();
                        }
                        else if (items[1] == "EBLG3CONTROLUNIT")
                        {
                            // The three control-unit tags differ only in the concrete class
                            // created before ReadControlUnit fills it in from the stream.
                            _CurrentControlUnit = new G3ControlUnit(string.Empty, 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            // Interlocking combinations are resolved only after the unit has been
                            // added to the document, because the lookup by interlocking index goes
                            // through _Doc rather than the unit alone.
                            foreach (InterlockingCombination ilc in _CurrentControlUnit.InterlockingCombinations)
                            {
                                ilc.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);
                                ilc.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);

                            }
                        }
                        else if (items[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012(string.Empty, 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination ilc in _CurrentControlUnit.InterlockingCombinations)
                            {
                                ilc.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);
                                ilc.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);

                            }
                        }
                        else if (items[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit(string.Empty, 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination ilc in _CurrentControlUnit.InterlockingCombinations)
                            {
                                ilc.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);
                                ilc.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);

                            }
                        }
                        else if (items[1] == "TEXTS")
                        {
                            // Existing text records are cleared first so that the records read
                            // from the file replace them instead of being appended to them.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (items[1]== "TIMECHANNELS")
                        {
                            ReadTimeChannels();
                        }
                        else if(items[1]== "NATIONALHOLIDAYS")
                        {
                            ReadNationalHolidays();   
                        }
                        else if (items[1] == "EXTERNALFAULTS")
                        {
                            ReadExternalFaults();
                        }
                        else if (items[1]== "FANPHASEFAULTS")
                        {
                            ReadFanPhaseFaults();
                        }
                        else if (items[1] == "TECHNICALWARNINGS")
                        {
                            ReadTechnicalWarnings();
                        }
                        else if(items[1]== "EXTERNALTIMECHANNELS")
                        {
                            ReadExternalTimeChannels();
                        }
                    }
                    items = NextLine();
                }

                // Only a trailing single-token line is taken as the stored MD5; a file without it
                // leaves File_MD5 and Read_MD5 unchanged.
                if(items!=null && items.Length == 1)
                {
                    string md5 = items[0];
                    _Doc.File_MD5 = md5;
                    // Drops the checksum and two more characters from the end of the collected
                    // text, so the hash covers only what came before the checksum line, as Write
                    // does. For a 32-character digest, the last 34 characters are removed.
                    int removeIndex = Globals.AllRead.Length - md5.Length - 2;
                    Globals.AllRead.Remove(removeIndex, md5.Length + 2);
                    _Doc.Read_MD5 = CalculateMD5Hash(Globals.AllRead.ToString());
                }
            }

            // The fix-ups run after the stream is closed because they need every control unit and
            // algorithm to be loaded. For example, selective alarm presentation resolves other
            // units by Id.
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlLoopUnits();
            UpdateFanControlForInputs();
            Update4400iAlgorithms();
            DocumentUpgradeHelper.AssignNullOutputGroups(_Doc);

            if (fEBLWin)
            {
                // Only for the fEBLWin path, the document is brought up to level 310 after all
                // sections and fix-ups have been applied.
                DocumentUpgradeHelper.Upgrade(_Doc,310);
            }

            _Doc.Modified = false;
        }

        /// <summary>
        /// Renumbers algorithms whose LoopUnitType is 96, moving Ids 21 to 25 up by 8 (21→29,
        /// 22→30, 23→31, 24→32, 25→33). Because each item takes at most one branch, an Id that has
        /// just been moved is not remapped again, and Ids already in 29–33 stay as they are.
        /// </summary>
        private void Update4400iAlgorithms()
        {
            foreach (Algorithm item in _Doc.Algorithms)
            {
                if (item.LoopUnitType == 96)
                {
                    if (item.Id == 21)
                    {
                        item.Id = 29;
                    }
                    else if (item.Id == 24)
                    {
                        item.Id = 32;
                    }
                    else if (item.Id == 25)
                    {
                        item.Id = 33;
                    }
                    else if (item.Id == 23)
                    {
                        item.Id = 31;
                    }
                    else if (item.Id == 22)
                    {
                        item.Id = 30;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the collected read and write text to two temporary files and opens both in an
        /// external comparison program at a fixed path. It does nothing unless both buffers have
        /// been filled by a Read and a Write.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead==null || Globals.AllWrite==null) return;

            var content1 = Globals.AllRead.ToString();
            var content2 = Globals.AllWrite.ToString();

            string fileName1 = System.IO.Path.GetTempFileName();
            string fileName2 = System.IO.Path.GetTempFileName();
           // File.OpenWrite does not truncate, but GetTempFileName has just created these files
           // empty, so each one ends up holding exactly its content.
           var fs1=System.IO.File.OpenWrite(fileName1);
           var fs2=System.IO.File.OpenWrite(fileName2);

           var swDbg1 = new System.IO.StreamWriter(fs1);
            swDbg1.Write(content1);
            swDbg1.Close();
            var swDbg2 = new System.IO.StreamWriter(fs2);
            swDbg2.Write(content2);
            swDbg2.Close();

            BRARINIA.ZENRELIA.Common.Tools.Tools.LaunchProcess(@"C:\Program Files\WinMerge2011\WinMergeU.exe", "\"" + fileName1 + "\" \"" + fileName2 +"\"");
        }


        /// <summary>
        /// The document type is the first token of its line and must match an eDocumentType member
        /// name exactly, or Enum.Parse throws an ArgumentException.
        /// </summary>
        private void ReadDocumentType()
        {
            string[] items = NextLine();
            
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), items[0]);
        }
        
        /// <summary>
        /// Reads only certain fields from document in non-exclusive mode
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="S"></param>
        public void ReadFromBackup(IDocument doc, System.IO.Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            using (_SR = new System.IO.StreamReader(S, Encoding.Unicode))
            {
                string[] items = null;

                RL();
                ReadDocumentType();

                string siteLine = RL();
                doc.SiteIdentifier = new Guid(siteLine);

                items = NextLine();

                while (items != null && items.Length > 1)
                {
                    if (items[0] == "START")
                    {
                        if (items[1] == "DOCUMENTHISTORY")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadDocumentHistory();
                            }
                            else
                            {
                                SkipToEND("DOCUMENTHISTORY");
                            }                            
                        }
                        else if (items[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadCUId();
                            }
                            else
                            {
                                SkipToEND("CUID");
                            }
                        }
                        else if (items[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadConvention();
                            }
                            else
                            {
                                SkipToEND("CONVENTION");
                            }
                        }
                        else if (items[1] == "ZONES")
                        {
                            // Zones are read for every backup, not only the first.
                            ReadZones();
                        }
                        else if (items[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadAlgorithms();
                            }
                            else
                            {
                                SkipToEND("ALGORITHMS");
                            }
                        }
                        else if (items[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadOutputSignalPeriods();
                            }
                            else
                            {
                                SkipToEND("OUTPUTSIGNALPERIODS");
                            }
                        }
                        else if (items[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadSystem();
                            }
                            else
                            {
                                SkipToEND("SYSTEM");
                            }
                        }
                        else if (items[1] == "EBLG3CONTROLUNIT")
                        {
                            _CurrentControlUnit = new G3ControlUnit(string.Empty, 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination ilc in _CurrentControlUnit.InterlockingCombinations)
                            {
                                ilc.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);
                                ilc.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);

                            }
                        }
                        else if (items[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012(string.Empty, 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination ilc in _CurrentControlUnit.InterlockingCombinations)
                            {
                                ilc.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);
                                ilc.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);

                            }
                        }
                        else if (items[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit(string.Empty, 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination ilc in _CurrentControlUnit.InterlockingCombinations)
                            {
                                ilc.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);
                                ilc.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)ilc.Id);

                            }
                        }
                        else if (items[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                            {
                                SkipToEND("TEXTS");
                            }
                        }
                        else if (items[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadTimeChannels();
                            }
                            else
                            {
                                SkipToEND("TIMECHANNELS");
                            }
                        }
                        else if (items[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadNationalHolidays();
                            }
                            else
                            {
                                SkipToEND("NATIONALHOLIDAYS");
                            }
                        }
                        else if (items[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadExternalFaults();
                            }
                            else
                            {
                                SkipToEND("EXTERNALFAULTS");
                            }
                        }
                        else if (items[1] == "FANPHASEFAULTS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadFanPhaseFaults();
                            }
                            else
                            {
                                SkipToEND("FANPHASEFAULTS");
                            }
                        }
                        else if (items[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadTechnicalWarnings();
                            }
                            else
                            {
                                SkipToEND("TECHNICALWARNINGS");
                            }
                        }
                        else if (items[1] == "EXTERNALTIMECHANNELS"   )
                        {
                            if (fFirstControlUnit)
                            {
                                ReadExternalTimeChannels();
                            }
                            else
                            {
                                SkipToEND("EXTERNALTIMECHANNELS");
                            }
                        }
                    }
                    items = NextLine();
                }
            }
            _Doc.Modified = false;
        }


        /// <summary>
        /// Updates the AlarmPresentationSelectedControlUnit to point to correct control unit.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit cu in _Doc.ControlUnits)
            {
                // The replacements are gathered in a separate collection because the original one
                // is being enumerated and is cleared only after the loop.
                SelectiveAlarmPresentationControlUnitCollection newCollection = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit item in cu.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit target = _Doc.FindControlUnit(item.Id);

                    if (target != null)
                    {
                        AlarmPresentationSelectedControlUnit newItem = new AlarmPresentationSelectedControlUnit(target) { Parent = cu.SelectiveAlarmPresentationControlUnits };
                        newCollection.Add(newItem);
                    }
                }
                cu.SelectiveAlarmPresentationControlUnits.Clear();
                cu.SelectiveAlarmPresentationControlUnits.AddRange(newCollection.ToArray());
            }
        }

        /// <summary>
        /// Reads the 30-character control unit presence mask written by WriteCUIds. Trim removes
        /// the leading tab, and a line shorter than 30 characters throws an
        /// IndexOutOfRangeException.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 doc = (DocumentG3)_Doc;

            string s = RL().Trim();
            for (int i = 0; i < 30; i++)
            {
                // Only the character '0' means absent, so any other character at position i sets
                // CUId[i] to true.
                if (s[i] == '0')
                    doc.CUId[i] = false;
                else
                    doc.CUId[i] = true;
            }

            // Consumes the END CUID line so that the main loop resumes at the next section header.
            s = RL();
        }



        /// <summary>
        /// Hashes the ASCII bytes of input with MD5 and returns 32 upper-case hex digits, two per
        /// byte of the 16-byte hash. ASCII encoding maps every non-ASCII character to '?', so texts
        /// that differ only in such characters produce the same hash.
        /// </summary>
        public string CalculateMD5Hash(string input)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sets _CurrentControlUnit before writing because the control-unit writers read it from
        /// the instance rather than taking it as a parameter.
        /// </summary>
        private void WriteOneControlUnit(ControlUnit C, bool fForBackup=false)
        {
            _CurrentControlUnit = C;
            WriteControlUnit(C,fForBackup);
        }

        /// <summary>
        /// Writes the system-wide sections in the order Read expects to find version, document type
        /// and site identifier, followed by the section blocks. Backups leave out the texts
        /// section.
        /// </summary>
        private void WriteSystem(bool fForBackup = false)
        {
            WriteVersion();
            WriteDocumentType();
            WriteSiteIdentifier();
            WriteCUIds();
            WriteDocumentHistory();
            WriteConvention();
            WriteZones();
            WriteAlgorithms();
            WriteOutputSignalPeriods();
            WriteTimeChannels();
            WriteExternalTimeChannels(string.Empty);
            WriteExternalFaults(string.Empty);
            WriteFanPhaseFaults(string.Empty);
            WriteTechnicalWarnings(string.Empty);
            WriteNationalHolidays();
            WriteSystemData();
            if (!fForBackup)
            {
                WriteTexts(_Doc.Texts, string.Empty);
            }
        }

        /// <summary>
        /// Writes the full document and then appends its checksum. The checksum line is written
        /// straight to _SW, so it is not part of Globals.AllWrite and matches what Read strips
        /// before rehashing.
        /// </summary>
        public void Write(IDocument doc, System.IO.Stream S)
        {
            _Doc = doc;

            Globals.AllWrite = new StringBuilder();

            using (_SW = new System.IO.StreamWriter(S, Encoding.Unicode))
            {
                WriteSystem();

                foreach (ControlUnit cu in _Doc.ControlUnits)
                {
                    WriteOneControlUnit(cu);
                }

                // The hash covers the system sections and every control unit written above, and
                // File_MD5 is updated to match the file just written.
                _Doc.File_MD5= CalculateMD5Hash(Globals.AllWrite.ToString());
                _SW.WriteLine(_Doc.File_MD5);  
                Debug.WriteLine(_Doc.File_MD5, "DocSerialize", "Write");
            }
            
        }

        /// <summary>
        /// Writes only the needed info for backup purpose
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="S"></param>
        public void Write(IDocument doc, System.IO.Stream S, ControlUnit C)
        {
            _Doc = doc;

            using (_SW = new System.IO.StreamWriter(S, Encoding.Unicode))
            {
                WriteSystem(true);
                WriteOneControlUnit(C,true);
            }
        }

        /// <summary>
        /// Linear scan over the document's control units, called once per mask position by
        /// WriteCUIds.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit item in _Doc.ControlUnits)
            {
                if (item.Id == Id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Emits one digit per possible control unit Id from 0 to 29 after a tab, '1' when a unit
        /// with that Id exists. For example, units with Ids 1 and 3 give "0101" followed by 26
        /// zeros.
        /// </summary>
        private void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            for (uint i = 0; i < 30; i++)
            {
                if (ControlUnitIdExist(i))
                    W("1");
                else
                    W("0");
            }
            WL();
            WL("END CUID");
        }

        /// <summary>
        /// The serialized file format version
        /// </summary>
        public int VersionNumber { get { return 1; } }
        /// <summary>
        /// Reads one fan control's key/value lines up to END FANCONTROL; unknown keys are ignored.
        /// </summary>
        private FanControl ReadFanControl(System.IO.StreamReader R)
        {
            uint id = 0;
            string name = string.Empty;
            FanControl f = new FanControl();

            string[] items = NextLine(R);
            while (items != null && items.Length > 0 && !CheckEnd(items, "FANCONTROL"))
            {
                if (items[0] == "NAME")
                {
                    Assign(ref name, items);
                    f.Name = name;
                }
                else if (items[0] == "ID")
                {
                    // The same id variable is reused for ID, GID and SGID, so a key that is
                    // missing from the section leaves its property unset rather than reusing an
                    // earlier value.
                    Assign(ref id, items);
                    f.Id = id;
                }
                else if (items[0] == "GID")
                {
                    Assign(ref id, items);
                    // Narrowed to byte, so only values 0–255 round-trip for the global fan control
                    // Id, and SGID below is narrowed to UInt16 in the same way.
                    f.GlobalFanControlId = (byte)id;
                }
                else if (items[0] == "SGID")
                {
                    Assign(ref id, items);
                    f.SystemGlobalFanControlId = (UInt16)id;
                }
                items = NextLine(R);
            }
            return f;
        }

        /// <summary>
        /// Adds a fan control to F for each START FANCONTROL header found before END FANCONTROLS.
        /// </summary>
        private void ReadFanControls(System.IO.StreamReader R, EBLObjectCollection<FanControl> F)
        {
            string[] items = NextLine(R);
            while (items != null && items.Length > 0 && !CheckEnd(items, "FANCONTROLS"))
            {
                if (items[0] == "START" && items[1] == "FANCONTROL")
                {
                    F.Add(ReadFanControl(R));
                }
                items = NextLine(R);
            }
        }

        /// <summary>
        /// Emits the four keys that ReadFanControl recognises, one per line, indented one tab
        /// deeper than the START/END lines.
        /// </summary>
        private void WriteFanControl(FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());
            WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
            WL(Indent + "END FANCONTROL");
        }

        private void WriteFanControl(System.IO.StreamWriter W, FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());
            WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
            WL(Indent + "END FANCONTROL");
        }

        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(SW, F, Indent);
        }

        /// <summary>
        /// Each fan control is indented one tab deeper than the FANCONTROLS block so the nesting in
        /// the file mirrors the object nesting.
        /// </summary>
        private void WriteFanControls(System.IO.StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            WL(Indent + "START FANCONTROLS");
            foreach (FanControl item in F.Items)
            {
                WriteFanControl(W, item, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }

        private void WriteIOMatrixBoards (EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard item in B.Items)
            {
                WriteIOMatrixBoard(item, Indent + "\t", SW);
            }
            WL(Indent + "END IOMATRIXBOARDS");
        }

        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, System.IO.StreamWriter W)
        {
            WL(Indent + "START IOMATRIXBOARD");
            WL(Indent + "\tNAME " + B.Name);
            WL(Indent + "\tID " + B.Id.ToString());
            WL(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
            WL(Indent + "\tTYPE " + B.BoardType.ToString());
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                // The device is cast to the class that matches BoardType, so the board's device
                // must be of that type.
                IOMatrixBoardGeneric IOM = (IOMatrixBoardGeneric)B.Device;
                WL(Indent + "\tO " + IOM.Outputs.Count.ToString());
                WL(Indent + "\tI " + IOM.Inputs.Count.ToString());
                WriteOutputs(IOM.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(IOM.Inputs.Items.ToArray(), Indent + "\t");

            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl FanControlBoard = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W, FanControlBoard.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl ZoneControlBoard = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\tSTART ZONES");
                // Writes exactly MaxZonesInZoneControl zone numbers, one per line, which is the
                // count the reader reads back without looking for END ZONES.
                for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                {
                    WL(Indent + "\t\t" + ZoneControlBoard.Zones[i].ToString());
                }
                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }

        /// <summary>
        /// Builds a board under parent from its key/value lines up to END IOMATRIXBOARD, creating
        /// child inputs, outputs or fan controls according to the nested sections. fAddChildren
        /// controls whether created inputs and outputs are also registered with the document
        /// through AddSerializing.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, System.IO.StreamReader R, ILoop parent, bool fAddChildren)
        {
            IOMatrixBoard b = new IOMatrixBoard(string.Empty, 0, (EBLObject)parent);
            int numOut = 0;
            int numIn = 0;
            string name = string.Empty;
            uint id=0;
            bool fLED = false;

            string[] items = NextLine(R);
            while (items != null && items.Length > 0 && !CheckEnd(items, "IOMATRIXBOARD"))
            {
                if (items[0] == "NAME")
                {
                    Assign(ref name, items);
                    b.Name = name;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref id, items);
                    b.Id = id;
                }
                else if (items[0] == "LED")
                {
                    Assign(ref fLED, items);
                    b.LEDTestOnLastInput = fLED;
                }
                else if (items[0] == "TYPE")
                {
                    // Parses the board type by enum member name, so it must match exactly what
                    // WriteIOMatrixBoard produced with ToString.
                    b.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), items[1]);
                }
                else if (items[0] == "I")
                {
                    Assign(ref numIn, items);
                }
                else if (items[0] == "O")
                {
                    Assign(ref numOut, items);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "INPUTS")
                    {
                        IOMatrixBoardGeneric IOM = (IOMatrixBoardGeneric)b.Device;
                        Input[] I = new Input[numIn];
                        for (int i = 0; i < numIn; i++)
                        {
                            I[i] = new Input() { Parent = b };
                            IOM.Inputs.Add(I[i]);
                        }
                        ReadInputs(R, I, fAddChildren);
                        if (fAddChildren)
                        {
                            foreach (Input item in I)
                            {
                                _Doc.AddSerializing(this, item);
                            }
                        }
                    }
                    else if (items[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric IOM = (IOMatrixBoardGeneric)b.Device;
                        // Outputs are created as RelayOutput objects parented to the board, sized
                        // from the earlier O line, and then filled by ReadOutputs.
                        Output[] O = new Output[numOut];
                        for (int i = 0; i < numOut; i++)
                        {
                            O[i] = new RelayOutput() { Parent = b };

                        }
                        ReadOutputs(R, O);                        
                        if (fAddChildren)
                        {
                            foreach (Output item in O)
                            {
                                _Doc.AddSerializing(this, item);

                            }
                        }
                    }
                    else if (items[1] == "FANCONTROLS")
                    {
                        IOMatrixBoardFanControl IOM = (IOMatrixBoardFanControl)b.Device;
                        ReadFanControls(R, IOM.FanControls);
                        // Each fan control is also added to the document-wide FanControls
                        // collection and reparented from the board's collection to the board
                        // itself.
                        foreach (FanControl FC in IOM.FanControls.Items)
                        {
                            _Doc.FanControls.Add(FC);
                            FC.Parent = b;
                        }
                    }
                    else if (items[1] == "ZONES")
                    {
                        //Zone Control Board

                        IOMatrixBoardZoneControl ZCB = (IOMatrixBoardZoneControl)b.Device;
                        // Reads exactly MaxZonesInZoneControl lines, each parsed as a uint zone
                        // number. A non-numeric line throws, and the END ZONES line that follows
                        // is left for the outer loop, which ignores it.
                        for (int j = 0; j < _Doc.Constants.MaxZonesInZoneControl; j++)
                        {
                            items = NextLine(R);
                            ZCB.Zones[j] = uint.Parse(items[0]);
                        }
                    }
                }
                items = NextLine(R);
            }
            return b;
        }

        /// <summary>
        /// Reads every board in the IOMATRIXBOARDS block from the shared reader for theLoop,
        /// registering each board and, through fAddChildren, its inputs and outputs with the
        /// document.
        /// </summary>
        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {
            string[] items = NextLine();
            while (items != null && items.Length > 0 && !CheckEnd(items, "IOMATRIXBOARDS"))
            {
                if (items[0] == "START" && items[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard b = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, b);
                }
                items = NextLine();
            }
        }
    }


}
