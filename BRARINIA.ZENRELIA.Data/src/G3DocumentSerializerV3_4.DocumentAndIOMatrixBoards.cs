/*
 * Reads and writes a document as UTF-16 text made of keyword lines grouped into START name / END
 * name blocks, including the I/O matrix board and fan control blocks nested inside control units.
 * Read walks the top-level blocks and hands each one to a section reader. The readers share the
 * _SR reader and the _Doc, _System and _CurrentControlUnit fields. Read then runs fix-ups that
 * need the whole document, such as rebuilding alarm presentation entries by Id and renumbering
 * some algorithm Ids. Write emits the system sections, every control unit and a final MD5 line;
 * Read takes a lone word at the end as that checksum and hashes what it read. Each writer mirrors
 * its reader, so key order and line counts must stay in step on both sides.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BRARINIA.ZENRELIA.Data.Units;
using System;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_4 : IDocumentSerializer 
    {
        #region Read

        /// <summary>
        /// _fEBLWin, _Doc and _System are set before any section reader runs, because those readers
        /// work on these shared fields rather than on parameters. Globals.AllRead is reset here,
        /// and the checksum step at the end relies on it holding the text read during this call.
        /// </summary>
        public void Read(IDocument doc, System.IO.Stream S, bool fEBLWin = true)
        {
            Globals.AllRead = new StringBuilder();
            _fEBLWin = fEBLWin;

            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            string Id="";

            // _SR is assigned along with the local so that RL and NextLine read from this stream.
            // Encoding.Unicode is UTF-16 little endian, which matches the writer.
            using (System.IO.StreamReader R = _SR = new System.IO.StreamReader(S, Encoding.Unicode))
            {
                // Read the Header Line

                string[] Words = null;
                // The first line, written by WriteVersion, is read and discarded. The next line
                // names the document type.
                RL();
                ReadDocumentType();

                // Read the Site UUID
                string UID = RL();
                // The site GUID line is optional. If this line already opens a block, it is split
                // here instead of reading another line. A line that is neither a GUID nor starts
                // with START makes the Guid constructor throw FormatException.
                if (! UID.StartsWith("START"))
                {
                    doc.SiteIdentifier = new Guid(UID);
                    Words = NextLine();
                }
                else
                {
                    // Splitting into at most two parts keeps everything after the first space or
                    // tab as Words[1]; for example, "START ZONES" gives {"START", "ZONES"}.
                    Words = UID.Split(new char[] { ' ', '\t' }, 2);
                }

                // The loop runs while each line has two or more words. Lines that are not START
                // pairs, or that name an unknown section, are skipped. A one-word line ends the
                // loop, which is how the trailing checksum line is recognised, and null ends it at
                // the end of the stream.
                while (Words != null && Words.Length > 1)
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
                        else if (Words[1] == "ZONES")
                        {
                            ReadZones();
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
                            // The block name picks the control unit kind. All three kinds then
                            // share ReadControlUnit, which fills _CurrentControlUnit, followed by
                            // AddSerializing.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                // Each combination's Id is used as the interlocking index to look
                                // up its input and output in the document. This runs only after
                                // ReadControlUnit and AddSerializing have completed for the unit.
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            // Same steps as the block above, with the unit type chosen by the _V25
                            // block name.
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            // Same steps again, for the _EBLONE block name.
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);
                            ReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "TEXTS") 
                        { 
                            // Records are cleared first so that ReadTexts fills the collection
                            // only with the file's records instead of adding to those already
                            // present.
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
                        else if (Words[1] == "FANPHASEFAULTS")
                        {
                            ReadFanPhaseFaults();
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

                // Words.Length == 1 means the loop stopped on the checksum line that Write emits
                // last. A stream that ends without that line leaves File_MD5 and Read_MD5
                // untouched.
                if (Words != null && Words.Length == 1)
                {
                    Id = Words[0];
                    _Doc.File_MD5 = Id;

                    // AllRead is taken to end with the checksum line plus a two-character line
                    // ending, so both are cut off and the hash covers only the text before them.
                    // For a 32-character hash, 34 characters are removed. Read_MD5 is then stored
                    // beside File_MD5.
                    int Index = Globals.AllRead.Length - Id.Length - 2;// -2 for last return
                    Globals.AllRead.Remove(Index, (Id.Length + 2));

                    _Doc.Read_MD5 = CalculateMD5Hash(Globals.AllRead.ToString());
                }
            }

            // These fix-ups run after the whole stream is read because they work across all
            // control units and algorithms. Alarm presentation entries, for example, name units by
            // Id, and those units may appear later in the file.
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlLoopUnits();
            UpdateFanControlForInputs();
            Update4400iAlgorithms();

            // Null output groups are filled in first. The upgrade to 340 runs only on the fEBLWin
            // path.
            DocumentUpgradeHelper.AssignNullOutputGroups(_Doc);

            if (fEBLWin)
            {
                DocumentUpgradeHelper.Upgrade(_Doc, 340);
            }

            // Cleared last so that changes made while loading and upgrading do not mark the
            // document as modified.
            _Doc.Modified = false;
        }

        /// <summary>
        /// For algorithms whose LoopUnitType is 96, Ids 21 to 25 each move up by 8; for example, 24
        /// becomes 32. Other Ids and other loop unit types are unchanged. Running this twice has no
        /// further effect, because 29 to 33 lie outside the matched range.
        /// </summary>
        void Update4400iAlgorithms()
        {
            foreach(Algorithm algo in _Doc.Algorithms)
            {
                if(algo.LoopUnitType == 96)
                {
                    if(algo.Id == 21)
                    {
                        algo.Id = 29;
                    }
                    else if (algo.Id == 24)
                    {
                        algo.Id = 32;
                    }
                    else if (algo.Id == 25)
                    {
                        algo.Id = 33;
                    }
                    else if (algo.Id == 23)
                    {
                        algo.Id = 31;
                    }
                    else if (algo.Id == 22)
                    {
                        algo.Id = 30;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the last read text and the last written text to two temporary files, then opens
        /// both in an external comparison program at a fixed path. It returns early while either
        /// global is null.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null || Globals.AllWrite == null) return;

            string R = Globals.AllRead.ToString();
            string W = Globals.AllWrite.ToString(); ;

            string T1 = System.IO.Path.GetTempFileName();
            string T2 = System.IO.Path.GetTempFileName();

            System.IO.FileStream F = System.IO.File.OpenWrite(T1);
            System.IO.FileStream G = System.IO.File.OpenWrite(T2);
            System.IO.StreamWriter SF = new System.IO.StreamWriter(F);
            SF.Write(R);
            SF.Close();
            System.IO.StreamWriter SG = new System.IO.StreamWriter(G);
            SG.Write(W);
            SG.Close();

            BRARINIA.ZENRELIA.Common.Tools.Tools.LaunchProcess("C:\\Program Files\\WinMerge2011\\WinMergeU.exe", "\"" + T1 + "\" \"" + T2 + "\"");
        }
        
        /// <summary>
        /// The first field of the line must exactly match the name of an eDocumentType member;
        /// otherwise Enum.Parse throws ArgumentException.
        /// </summary>
        private void ReadDocumentType()
        {
            string[] fields = NextLine();   // Read field list line
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), fields[0]);
        }

        /// <summary>
        /// Loads one control unit backup in the layout written by Write(doc, S, C). Unlike Read,
        /// the GUID line is required, no checksum is handled, and no fix-ups or upgrade run
        /// afterwards. When fFirstControlUnit is false, document-wide sections are skipped with
        /// SkipToEND, which leaves what the first backup set. ZONES and the control unit blocks are
        /// read from every backup.
        /// </summary>
        public void ReadFromBackup(IDocument doc, System.IO.Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (System.IO.StreamReader R = _SR = new System.IO.StreamReader(S, Encoding.Unicode)) 
            {
                // Read the Header Line

                string[] Words = null;
                RL();
                ReadDocumentType();


                // Read the Site UUID
                string UID = RL();
                // There is no START fallback here, so a backup whose second data line is not a
                // GUID throws FormatException.
                doc.SiteIdentifier = new Guid(UID);

                Words = NextLine();

                while (Words != null && Words.Length > 1)
                {
                    if (Words[0] == "START") {
                        if (Words[1] == "DOCUMENTHISTORY")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadDocumentHistory();
                            }
                            else {
                                SkipToEND("DOCUMENTHISTORY");
                            }
                        }
                        else if (Words[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadCUId();
                            }
                            else {
                                SkipToEND("CUID");
                            }
                        }
                        else if (Words[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadConvention();
                            }
                            else {
                                SkipToEND("CONVENTION");
                            }
                        }
                        else if (Words[1] == "ZONES")
                        {
                            // ZONES has no fFirstControlUnit check and is read from every backup.
                            ReadZones();
                        }
                        else if (Words[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadAlgorithms();
                            }
                            else {
                                SkipToEND("ALGORITHMS");
                            }
                        }
                        else if (Words[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadOutputSignalPeriods();
                            }
                            else {
                                SkipToEND("OUTPUTSIGNALPERIODS");
                            }
                        }
                        else if (Words[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadSystem();
                            }
                            else {
                                SkipToEND("SYSTEM");
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT")
                        {
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);
                            ReadControlUnit();
                            doc.AddSerializing(this, _CurrentControlUnit);

                            // Now set the Selected Input and Outputs for all the Interlocking Combinations 
                            foreach (InterlockingCombination Lad in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Lad.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                                Lad.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Lad.Id);
                            }
                        }
                        else if (Words[1] == "TEXTS")
                        {
                            // Only the first backup replaces the document's texts. WriteSystem
                            // leaves TEXTS out of backups, so this branch sees texts only in files
                            // that contain the block.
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
                        else if (Words[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadTimeChannels();
                            }
                            else {
                                SkipToEND("TIMECHANNELS");
                            }
                        }
                        else if (Words[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                            {
                                ReadNationalHolidays();
                            }
                            else {
                                SkipToEND("NATIONALHOLIDAYS");
                            }
                        }
                        else if (Words[1] == "EXTERNALFAULTS")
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
                        else if (Words[1] == "FANPHASEFAULTS")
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
                        else if (Words[1] == "TECHNICALWARNINGS")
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
                        else if (Words[1] == "EXTERNALTIMECHANNELS")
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

                    Words = NextLine();
                }
            }

            _Doc.Modified = false;
        }

        /// <summary>
        /// Each unit's selective alarm presentation list is rebuilt with new entries wrapping the
        /// ControlUnit found for each old entry's Id, parented to the same list. Ids with no
        /// matching unit are dropped; for example, entries for Ids 2 and 7 with only unit 2 present
        /// leave one entry. New entries are collected separately and swapped in after the loop,
        /// because the list being enumerated is the one that gets cleared.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit Cu in _Doc.ControlUnits)
            {
                SelectiveAlarmPresentationControlUnitCollection Cus = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit item in Cu.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit TheAssiociatedControlUnit = _Doc.FindControlUnit(item.Id);
                    if (TheAssiociatedControlUnit != null)
                    {
                        AlarmPresentationSelectedControlUnit xControlUnit = new AlarmPresentationSelectedControlUnit(TheAssiociatedControlUnit) {Parent = Cu.SelectiveAlarmPresentationControlUnits };
                        Cus.Add(xControlUnit);
                    }
                }

                Cu.SelectiveAlarmPresentationControlUnits.Clear();
                Cu.SelectiveAlarmPresentationControlUnits.AddRange(Cus.ToArray());
            }
        }

        /// <summary>
        /// Reads the line written by WriteCUIds. After trimming, the first 30 characters set
        /// CUId[0] to CUId[29]: '0' gives false and any other character gives true, so "1100..."
        /// starts true, true, false, false. A line shorter than 30 characters throws
        /// IndexOutOfRangeException. The second RL call consumes the END CUID line. The cast
        /// requires _Doc to be a DocumentG3.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 DocumentG3 = (DocumentG3)_Doc;
            string A = RL().Trim();
            for (int i = 0;i<30 ;i++)
            {
            	if(A[i]=='0'){
                    DocumentG3.CUId[i] = false;
                }else{
                    DocumentG3.CUId[i] = true;
                }
            }
            A = RL();
        }

        /// <summary>
        /// Hashes the string's ASCII bytes, so any non-ASCII character becomes '?' before hashing.
        /// It returns the 16-byte MD5 as 32 upper-case hex digits, since X2 gives two digits per
        /// byte (10 becomes "0A"). Read and Write must hash identical text for their values to
        /// match.
        /// </summary>
        public string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }
        #endregion
        
        #region Write

        /// <summary>
        /// Setting _CurrentControlUnit before WriteControlUnit mirrors Read, where the same field
        /// holds the unit being processed.
        /// </summary>
        void WriteOneControlUnit(ControlUnit C, bool fForBackup = false)
        {
            _CurrentControlUnit = C;
            WriteControlUnit(C, fForBackup);
        }

        /// <summary>
        /// The first three writes must lead, because Read discards the version line, parses the
        /// type line and then expects the site GUID. Later blocks are dispatched by name on
        /// reading. Texts are left out when fForBackup is true.
        /// </summary>
        void WriteSystem(bool fForBackup = false)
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
        /// Globals.AllWrite is reset before writing. After the system sections and every control
        /// unit, its content is hashed and the hash is written as the last line. That line is not
        /// part of the hashed text, which is why Read strips it before hashing.
        /// </summary>
        public void Write(IDocument doc, System.IO.Stream S)
        {
            _Doc = doc;
            Globals.AllWrite = new StringBuilder();
            using (System.IO.StreamWriter W = _SW = new System.IO.StreamWriter(S, Encoding.Unicode))
            {
                // Write the Document File version identifier
                WriteSystem(false);

                foreach (ControlUnit cu in _Doc.ControlUnits)
                {
                    WriteOneControlUnit(cu, false);
                }

                _Doc.File_MD5 = CalculateMD5Hash(Globals.AllWrite.ToString());
                _SW.WriteLine(_Doc.File_MD5);

                Debug.WriteLine(_Doc.File_MD5,"DocSerialize","Write");
            }
        }

        /// <summary>
        /// Backup form: the system sections without texts and a single control unit, with no
        /// checksum line and no reset of Globals.AllWrite. ReadFromBackup reads this layout.
        /// </summary>
        public void Write(IDocument doc, System.IO.Stream S, ControlUnit C)
        {
            _Doc = doc;

            using (System.IO.StreamWriter W = _SW = new System.IO.StreamWriter(S, Encoding.Unicode))
            {
                // Write the Document File version identifier
                WriteSystem(true);
                WriteOneControlUnit(C, true);
            }
        }

        /// <summary>
        /// Linear scan over the document's control units. WriteCUIds calls it 30 times, once for
        /// each possible Id.
        /// </summary>
        bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                if (CU.Id == Id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes a tab, then one character for each Id from 0 to 29: '1' when a control unit has
        /// that Id, otherwise '0'. Units 0 and 2, for example, give "101" followed by 27 zeros.
        /// Units with Id 30 or above are not recorded. ReadCUId reads this line back.
        /// </summary>
        void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            for (uint i = 0; i < 30; i++) {
                if (ControlUnitIdExist(i))
                    W("1");
                else
                    W("0");
            }
            WL();
            WL("END CUID");
        }
        #endregion

        /// <summary>
        /// Constant 1 for this serializer.
        /// </summary>
        public int VersionNumber
        {
            get { return 1; }
        }

        /// <summary>
        /// Reads key lines until END FANCONTROL, a null line or an empty split, ignoring unknown
        /// keys. The single uint Id is reused for ID, GID and SGID, and GID and SGID are narrowed
        /// by cast to byte and ushort. A key that is missing leaves that property at its default.
        /// The reader is passed in as R.
        /// </summary>
        FanControl ReadFanControl(System.IO.StreamReader R)
        {
            uint Id = 0;
            string Name = string.Empty;
            FanControl FC = new FanControl();

            string[] KWV = NextLine(R);
            while ((KWV != null) && (KWV.Length != 0) && !CheckEnd(KWV, "FANCONTROL"))
            {
                if (KWV[0] == "NAME")
                {
                    Assign(ref Name, KWV);
                    FC.Name = Name;
                }
                else if (KWV[0] == "ID")
                {
                    Assign(ref Id, KWV);
                    FC.Id = Id;
                }
                else if (KWV[0] == "GID")
                {
                    Assign(ref Id, KWV);
                    FC.GlobalFanControlId = (byte)Id;
                }
                else if (KWV[0] == "SGID")
                {
                    Assign(ref Id, KWV);
                    FC.SystemGlobalFanControlId = (ushort)Id;
                }

                KWV = NextLine(R);
            }

            return FC;
        }

        /// <summary>
        /// Reads each START FANCONTROL block inside FANCONTROLS into F in file order, stopping at
        /// END FANCONTROLS. Other lines are skipped.
        /// </summary>
        void ReadFanControls(System.IO.StreamReader R, EBLObjectCollection<FanControl> F)
        {
            string[] KWV = NextLine(R);
            while ((KWV != null) && (KWV.Length != 0) && !CheckEnd(KWV, "FANCONTROLS"))
            {
                if (KWV[0] == "START" && KWV[1] == "FANCONTROL")
                {
                    F.Add(ReadFanControl(R));
                }

                KWV = NextLine(R);
            }
        }

        /// <summary>
        /// Writes the four keys that ReadFanControl reads, one per line, indented one level deeper
        /// than the START and END lines.
        /// </summary>
        void WriteFanControl(FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());
            WL(Indent + "\tGID " + F.GlobalFanControlId .ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId .ToString());
            WL(Indent + "END FANCONTROL");
        }

        /// <summary>
        /// Emits the same block as the overload above; both write through WL.
        /// </summary>
        void WriteFanControl(System.IO.StreamWriter W, FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());
            WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
            WL(Indent + "END FANCONTROL");
        }

        /// <summary>
        /// Delegates to the overload below, using the SW writer.
        /// </summary>
        void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(SW, F, Indent);
        }

        void WriteFanControls(System.IO.StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            WL(Indent + "START FANCONTROLS");
            foreach (FanControl item in F.Items)
            {
                WriteFanControl(W, item, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }

        /// <summary>
        /// Writes each board in B between IOMATRIXBOARDS lines, one indent level deeper.
        /// </summary>
        void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard wMli in B.Items)
            {
                WriteIOMatrixBoard(wMli, Indent + "\t", SW);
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
                IOMatrixBoardGeneric Generic = (IOMatrixBoardGeneric)B.Device;

                WL(Indent + "\tO " + Generic.Outputs.Count.ToString());
                WL(Indent + "\tI " + Generic.Inputs.Count.ToString());

                WriteOutputs(Generic.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(Generic.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl FanControl = (IOMatrixBoardFanControl)B.Device;

                WriteFanControls(W, FanControl.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl ZoneControl = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\tSTART ZONES");
                // Exactly MaxZonesInZoneControl lines are written, one number each, and the reader
                // reads back exactly that many. The constant must therefore agree on both sides,
                // and Zones must hold at least that many elements.
                for (int z = 0; z < _Doc.Constants.MaxZonesInZoneControl; z++)
                    WL(Indent + "\t\t" + ZoneControl.Zones[z].ToString());
                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }

        /// <summary>
        /// Builds a board from key lines until END IOMATRIXBOARD. Each START branch casts I.Device
        /// to one board kind, and a device of another kind throws InvalidCastException; the writer
        /// emits TYPE before these blocks. Inputs and outputs are registered with _Doc only when
        /// fAddChildren is true, but fan controls are always added to _Doc.FanControls.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, System.IO.StreamReader R, ILoop parent, bool fAddChildren)
        {
            IOMatrixBoard I = new IOMatrixBoard("", 0, (EBLObject)parent);
            int O=0;
            int ipt = 0;
            string Name = string.Empty;
            uint Id = 0;
            bool LED = false;

            string[] KWV = NextLine(R);

            while (KWV != null && (KWV.Length != 0 && !CheckEnd( KWV,"IOMATRIXBOARD")))
            {
                if (KWV[0] == "NAME")
                {
                    Assign(ref Name, KWV);
                    I.Name = Name;
                }
                else if (KWV[0] == "ID")
                {
                    Assign(ref Id, KWV);
                    I.Id = Id;
                }
                else if (KWV[0] == "LED")
                {
                    Assign(ref LED, KWV);
                    I.LEDTestOnLastInput = LED;
                }
                else if (KWV[0] == "TYPE")
                {
                    I.BoardType = (IOMatrixBoard.eBoardType) Enum.Parse(typeof (IOMatrixBoard.eBoardType), KWV[1]);
                }
                else if (KWV[0] == "I")
                {
                    Assign(ref ipt, KWV);
                }
                else if (KWV[0] == "O")
                {
                    Assign(ref O, KWV);
                }
                else if (KWV[0] == "START")
                {
                    if (KWV[1] == "INPUTS")
                    {
                        IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)I.Device;
                        // Inputs are created, parented to the board and added to the generic
                        // device before ReadInputs fills them in. "I 8", for example, gives eight
                        // inputs.
                        Input[] N = new Input[ipt];
                        for (int i = 0; i < ipt; i++)
                        {
                            N[i] = new Input() {Parent = I };
                            G.Inputs.Add(N[i]);
                        }
                        ReadInputs(R, N,fAddChildren);
                        if (fAddChildren)
                        {
                            foreach (Input input in N)
                            {
                                _Doc.AddSerializing(this, input);
                            }
                        }
                    }
                    else if (KWV[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)I.Device;
                        // Each output is created as a RelayOutput parented to the board and then
                        // filled by ReadOutputs; "O 4" gives four.
                        Output[] O1 = new Output[O];
                        for (int i = 0; i < O; i++)
                        {
                            O1[i] = new RelayOutput() {Parent = I };
                        }
                        ReadOutputs(R, O1);
                        if (fAddChildren)
                        {
                            foreach (Output output in O1)
                            {
                                _Doc.AddSerializing(this,output);
                            }
                        }
                    }
                    else if (KWV[1] == "FANCONTROLS")
                    {
                        IOMatrixBoardFanControl FCB = (IOMatrixBoardFanControl)I.Device;
                        ReadFanControls(R, FCB.FanControls);
                        // Each fan control read into the board is also added to the document's
                        // FanControls and given the board as parent, whatever the value of
                        // fAddChildren.
                        foreach (FanControl FC in FCB.FanControls.Items)
                        {
                            _Doc.FanControls.Add(FC);
                            FC.Parent = I;
                        }
                    }
                    else if (KWV[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl ZC = (IOMatrixBoardZoneControl)I.Device;

                        // Reads exactly MaxZonesInZoneControl lines and parses the first word of
                        // each as a uint; uint.Parse throws on anything else. The END ZONES line
                        // after them is left for the NextLine call at the bottom of the loop.
                        for (int z = 0; z < _Doc.Constants.MaxZonesInZoneControl; z++)
                        {
                            KWV = NextLine(R);
                            ZC.Zones[z] = uint.Parse(KWV[0]);
                        }
                    }
                }

                KWV = NextLine(R);
            }
            return I;
        }

        /// <summary>
        /// Reads each START IOMATRIXBOARD block until END IOMATRIXBOARDS. Each board is built from
        /// SR with theLoop as parent and fAddChildren true, then registered with the document
        /// through AddSerializing.
        /// </summary>
        void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, BRARINIA.ZENRELIA.Data.Units.ILoop theLoop)
        {
            IOMatrixBoard IOMatrixBoard;
            string[] KWV = NextLine();

            while ((KWV != null) && (KWV.Length != 0) && !CheckEnd(KWV, "IOMATRIXBOARDS"))
            {
                if (KWV[0] == "START" && KWV[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, IOMatrixBoard);
                }
                KWV = NextLine();
            }
        }
    }
}
