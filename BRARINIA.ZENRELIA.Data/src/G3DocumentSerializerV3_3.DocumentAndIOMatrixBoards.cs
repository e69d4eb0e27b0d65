using Microsoft.Win32;
using Newtonsoft.Json;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Text;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
    {
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            // Reset the read accumulator so the hash computed at the end covers only this stream.
            Globals.AllRead = new StringBuilder();
            _fEBLWin = fEBLWin;
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            // Stays empty unless the stream ends with a single-token line, which is then taken as
            // the stored hash.
            string fileMd5 = "";
            using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] s = null;
                // Discards the first line, which matches the version line that WriteSystem writes
                // before the document type.
                RL();
                ReadDocumentType();
                // The site identifier line is optional: when it already starts with START, there
                // is no GUID and the line is the first section header, so it is split the same way
                // NextLine splits lines.
                var SiteIdentifier = RL();
                if (!SiteIdentifier.StartsWith("START"))
                {
                    // new Guid throws a FormatException when the line is not a GUID, which aborts
                    // the load.
                    doc.SiteIdentifier = new Guid(SiteIdentifier);
                    s = NextLine();
                }
                else
                    s = SiteIdentifier.Split(new Char[] { ' ', '\t' }, 2);
                // Any line with two or more tokens keeps the loop going, and unknown section names
                // are ignored. A line with one token, such as the trailing hash, or the end of the
                // stream stops it.
                while (s != null && s.Length > 1)
                {
                    if (s[0] == "START")
                    {
                        if (s[1] == "DOCUMENTHISTORY")
                            ReadDocumentHistory();
                        else if (s[1] == "CUID")
                            ReadCUId();
                        else if (s[1] == "CONVENTION")
                            ReadConvention();
                        else if (s[1] == "ZONES")
                            ReadZones();
                        else if (s[1] == "ALGORITHMS")
                            ReadAlgorithms();
                        else if (s[1] == "OUTPUTSIGNALPERIODS")
                            ReadOutputSignalPeriods();
                        else if (s[1] == "SYSTEM")
                            ReadSystem();
                        else if (s[1] == "EBLG3CONTROLUNIT")
                        {
                            // The control unit must be fully read and added to the document before
                            // its interlocking combinations are resolved, because the lookups
                            // below search the document for inputs and outputs that carry the
                            // combination's Id.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination co in _CurrentControlUnit.InterlockingCombinations)
                            {
                                co.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                                co.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                            }
                        }
                        else if (s[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            // Same sequence as the branch above, but it builds the
                            // G3ControlUnitWithMB5012 variant for this section name.
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination co in _CurrentControlUnit.InterlockingCombinations)
                            {
                                co.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                                co.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                            }
                        }
                        else if (s[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            // Same sequence again, for the EBLOneControlUnit variant.
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination co in _CurrentControlUnit.InterlockingCombinations)
                            {
                                co.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                                co.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                            }
                        }
                        else if (s[1] == "TEXTS")
                        {
                            // Existing text records are cleared first, so the texts from the file
                            // replace them instead of being appended.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (s[1] == "TIMECHANNELS")
                            ReadTimeChannels();
                        else if (s[1] == "NATIONALHOLIDAYS")
                            ReadNationalHolidays();
                        else if (s[1] == "EXTERNALFAULTS")
                            ReadExternalFaults();
                        else if (s[1] == "FANPHASEFAULTS")
                            ReadFanPhaseFaults();
                        else if (s[1] == "TECHNICALWARNINGS")
                            ReadTechnicalWarnings();
                        else if (s[1] == "EXTERNALTIMECHANNELS")
                            ReadExternalTimeChannels();
                    }
                    s = NextLine();
                }
                // Write hashes all the text it wrote before the hash line and then appends the
                // hash as a single-token final line. Here that line is stripped from the
                // accumulated text so both hashes cover the same characters.
                if (s != null && s.Length == 1)
                {
                    fileMd5 = s[0];
                    _Doc.File_MD5 = fileMd5;
                    // Eventuelle CRLF lescht
                    int xl = Globals.AllRead.Length - fileMd5.Length - 2;
                    Globals.AllRead.Remove(xl, fileMd5.Length + 2);
                    // Read_MD5 is left for the caller to compare with File_MD5. A mismatch does
                    // not stop the load.
                    _Doc.Read_MD5 = CalculateMD5Hash(Globals.AllRead.ToString());
                }
            }
            // These passes run only after every section has been read, because they resolve
            // references across control units and algorithms that can appear anywhere in the file.
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlLoopUnits();
            UpdateFanControlForInputs();
            Update4400iAlgorithms();
            DocumentUpgradeHelper.AssignNullOutputGroups(_Doc);

            if (fEBLWin)
            {
                // The upgrade is applied only when fEBLWin is set, and it runs after the fix-ups
                // above.
                DocumentUpgradeHelper.Upgrade(_Doc, 310);               
            }
            // Cleared last, so the changes made while loading do not mark the document as edited.
            _Doc.Modified = false;
        }

        /// <summary>
        /// For algorithms whose LoopUnitType is 96, renumbers Ids 21 to 25 to Ids 29 to 33, each
        /// raised by 8 (for example 24 becomes 32). Other Ids and other loop unit types are left
        /// unchanged.
        /// </summary>
        private void Update4400iAlgorithms()
        {
            foreach (Algorithm A in _Doc.Algorithms)
            {
                if (A.LoopUnitType == 96)
                {
                    if (A.Id == 21)
                        A.Id = 29;
                    else if (A.Id == 24)
                        A.Id = 32;
                    else if (A.Id == 25)
                        A.Id = 33;
                    else if (A.Id == 23)
                        A.Id = 31;
                    else if (A.Id == 22)
                        A.Id = 30;
                }
            }
        }

        /// <summary>
        /// Writes the read and write accumulators to two temporary files and launches the
        /// executable at the fixed path with both quoted file names. It does nothing unless both
        /// accumulators exist, which needs both a Read and a Write in this process.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null || Globals.AllWrite == null)
                return;

            string s1 = Globals.AllRead.ToString();
            string s2 = Globals.AllWrite.ToString();

            string filename1 = Path.GetTempFileName();
            string filename2 = Path.GetTempFileName();

            var f1 = System.IO.File.OpenWrite(filename1);
            var f2 = System.IO.File.OpenWrite(filename2);
            var SW1 = new StreamWriter(f1);

            SW1.Write(s1);
            SW1.Close();
            var SW2 = new StreamWriter(f2);
            SW2.Write(s2);
            SW2.Close();
            Tools.LaunchProcess(@"C:\Program Files\WinMerge2011\WinMergeU.exe", "\"" + filename1 + "\" \"" + filename2 + "\"");
        }


        private void ReadDocumentType()
        {
            // Only the first token is used. Enum.Parse throws when the name is not a member of
            // eDocumentType.
            string[] s = NextLine();
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), s[0]);
        }

        /// <summary>
        /// Merges one control unit's backup file into the document. The system-wide sections are
        /// taken only when fFirstControlUnit is set and are otherwise skipped up to their END line,
        /// while ZONES and control-unit sections are always read. There is no hash check and no
        /// post-processing.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] s = null;

                RL();
                ReadDocumentType();
                var SiteIdentifier = RL();
                // Unlike Read, this path requires the site identifier line to be a GUID.
                doc.SiteIdentifier = new Guid(SiteIdentifier);
                s = NextLine();
                while (s != null && s.Length > 1)
                {
                    if (s[0] == "START")
                    {
                        if (s[1] == "DOCUMENTHISTORY")
                        {
                            if (fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        }
                        else if (s[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        }
                        else if (s[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        }
                        else if (s[1] == "ZONES")
                            ReadZones();
                        else if (s[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        }
                        else if (s[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        }
                        else if (s[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        }
                        else if (s[1] == "EBLG3CONTROLUNIT")
                        {
                            // Control-unit sections are read and resolved exactly as in Read,
                            // whichever backup is being loaded.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination co in _CurrentControlUnit.InterlockingCombinations)
                            {
                                co.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                                co.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                            }
                        }
                        else if (s[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination co in _CurrentControlUnit.InterlockingCombinations)
                            {
                                co.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                                co.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                            }
                        }
                        else if (s[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination co in _CurrentControlUnit.InterlockingCombinations)
                            {
                                co.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                                co.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)co.Id);
                            }
                        }
                        else if (s[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                        }
                        else if (s[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        }
                        else if (s[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        }
                        else if (s[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        }
                        else if (s[1] == "FANPHASEFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadFanPhaseFaults();
                            else
                                SkipToEND("FANPHASEFAULTS");
                        }
                        else if (s[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                                ReadTechnicalWarnings();
                            else
                                SkipToEND("TECHNICALWARNINGS");
                        }
                        else if (s[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                        }
                    }
                    s = NextLine();
                }

            }
            _Doc.Modified = false;
        }


        /// <summary>
        /// Entries loaded from the file carry only a control unit Id. Each one is rebuilt around
        /// the matching control unit in the document, and an entry whose Id matches no control unit
        /// is dropped.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit C in _Doc.ControlUnits)
            {
                SelectiveAlarmPresentationControlUnitCollection x = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit apsc in C.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit cu = _Doc.FindControlUnit(apsc.Id);
                    if (cu != null)
                    {
                        AlarmPresentationSelectedControlUnit aa = new AlarmPresentationSelectedControlUnit(cu);
                        // The parent is the collection that is then cleared and refilled, so the
                        // rebuilt entries end up owned by the same collection object.
                        aa.Parent = C.SelectiveAlarmPresentationControlUnits;
                        x.Add(aa);
                    }
                }
                // The replacement list is built separately first, so the collection is not changed
                // while it is being enumerated.
                C.SelectiveAlarmPresentationControlUnits.Clear();
                C.SelectiveAlarmPresentationControlUnits.AddRange(x.ToArray());
            }
        }

        private void ReadCUId()
        {
            DocumentG3 Doc = (DocumentG3)_Doc;
            // Trim removes the leading tab that WriteCUIds writes. At least 30 characters must
            // remain, or indexing throws.
            var s = RL().Trim();
            for (int i = 0; i < 30; i++)
            {
                // Each character maps to one control unit Id by position. For example "110…" sets
                // CUId[0] and CUId[1] to true and CUId[2] to false, and any character other than
                // '0' counts as true.
                if (s[i] == '0')
                    Doc.CUId[i] = false;
                else
                    Doc.CUId[i] = true;
            }
            // Consumes the END CUID line so the main loop resumes at the next section.
            s = RL();
        }

        public string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Encoding.ASCII replaces each non-ASCII character with '?', so texts that differ only
            // in such characters hash the same.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, so the result is always 32
                // characters.
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Sets the current control unit before writing, for helpers that read _CurrentControlUnit.
        /// </summary>
        private void WriteOneControlUnit(ControlUnit C, bool fForBackup = false)
        {
            _CurrentControlUnit = C;
            WriteControlUnit(C, fForBackup);
        }

        private void WriteSystem(bool fForBackup = false)
        {
            // The first three writes are positional and must keep this order, because Read takes
            // the version, document type and site identifier by line position. The sections after
            // them are matched by name.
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
            // Backups omit texts. ReadFromBackup then finds no TEXTS section and keeps the
            // document's existing texts.
            if (fForBackup == false)
                WriteTexts(_Doc.Texts, string.Empty);
        }

        public void Write(IDocument doc, Stream S)
        {
            _Doc = doc;
            // The hash below covers everything written after this reset.
            Globals.AllWrite = new StringBuilder();
            using (StreamWriter W = _SW = new StreamWriter(S, Encoding.Unicode))
            {
                WriteSystem();
                foreach (ControlUnit C in _Doc.ControlUnits)
                {
                    WriteOneControlUnit(C);
                }
                // The hash is computed before its own line is written, which is why Read strips
                // the final line before hashing.
                _Doc.File_MD5 = CalculateMD5Hash(Globals.AllWrite.ToString());
                _SW.WriteLine(_Doc.File_MD5);
                Debug.WriteLine(_Doc.File_MD5, "DocSerialize", nameof(Write));
            }
        }


        /// <summary>
        /// Writes a backup for one control unit: system sections without texts, then that unit. It
        /// writes no hash line and does not reset the write accumulator.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            _Doc = doc;
            using (StreamWriter W = _SW = new StreamWriter(S, Encoding.Unicode))
            {
                WriteSystem(true);
                WriteOneControlUnit(C, true);
            }
        }

        /// <summary>
        /// Linear search over all control units, returning true on the first match.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit C in _Doc.ControlUnits)
            {
                if (C.Id == Id)
                    return true;
            }
            return false;
        }

        private void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            // Only Ids 0 to 29 are encoded, one character each, matching the 30 positions ReadCUId
            // parses. A control unit with a higher Id leaves no mark here.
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

        public int VersionNumber
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Reads lines up to END FANCONTROL. The one Id variable is reused for ID, GID and SGID,
        /// and GID and SGID are then cast down to byte and ushort. Keys it does not recognise are
        /// ignored.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            uint Id = 0;
            string Name = string.Empty;
            FanControl F = new FanControl();
            string[] s = NextLine(R);
            while (s != null && s.Length > 0 && !CheckEnd(s, "FANCONTROL"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref Name, s);
                    F.Name = Name;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    F.Id = Id;
                }
                else if (s[0] == "GID")
                {
                    Assign(ref Id, s);
                    F.GlobalFanControlId = (byte)Id;
                }
                else if (s[0] == "SGID")
                {
                    Assign(ref Id, s);
                    F.SystemGlobalFanControlId = (ushort)Id;
                }
                s = NextLine(R);
            }
            return F;
        }

        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            string[] s = NextLine(R);
            // Only START FANCONTROL lines produce an entry. Everything else until END FANCONTROLS
            // is skipped.
            while (s != null && s.Length > 0 && !CheckEnd(s, "FANCONTROLS"))
            {
                if (s[0] == "START")
                    if (s[1] == "FANCONTROL")
                        F.Add(ReadFanControl(R));
                s = NextLine(R);
            }
        }

        /// <summary>
        /// Writes the NAME, ID, GID and SGID keys that ReadFanControl looks for, between START and
        /// END lines.
        /// </summary>
        private void WriteFanControl(FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id);
            WL(Indent + "\tGID " + F.GlobalFanControlId);
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId);
            WL(Indent + "END FANCONTROL");
        }

        /// <summary>
        /// Produces the same lines as the overload above.
        /// </summary>
        private void WriteFanControl(StreamWriter W, FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id);
            WL(Indent + "\tGID " + F.GlobalFanControlId);
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId);
            WL(Indent + "END FANCONTROL");
        }


        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            // Delegates to the overload that takes a writer, passing the shared writer SW.
            WriteFanControls(SW, F, Indent);
        }

        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {

            WL(Indent + "START FANCONTROLS");
            foreach (FanControl fc in F.Items)
            {
                // Each fan control is indented one tab deeper than its enclosing block.
                WriteFanControl(W, fc, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }

        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (var iomb in B.Items)
            {
                WriteIOMatrixBoard(iomb, Indent + "\t", SW);
            }
            WL(Indent + "END IOMATRIXBOARDS");
        }

        /// <summary>
        /// TYPE is written before the type-specific content, because the reader needs the board
        /// type set before it can cast the device for the nested blocks.
        /// </summary>
        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
        {
            WL(Indent + "START IOMATRIXBOARD");
            WL(Indent + "\tNAME " + B.Name);
            WL(Indent + "\tID " + B.Id);
            WL(Indent + "\tLED " + B.LEDTestOnLastInput);
            WL(Indent + "\tTYPE " + B.BoardType.ToString());
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;
                WL(Indent + "\tO " + G.Outputs.Count);
                WL(Indent + "\tI " + G.Inputs.Count);
                WriteOutputs(G.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(G.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl F = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W, F.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl ZC = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\tSTART ZONES");
                // Exactly MaxZonesInZoneControl values are written, one per line. The reader reads
                // the same count, so both sides must use the same constant.
                for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                {
                    WL(Indent + "\t\t" + ZC.Zones[i]);
                }

                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }

        /// <summary>
        /// Reads one board up to END IOMATRIXBOARD. The scalar keys are applied as they arrive, and
        /// the nested blocks cast B.Device to the class that matches BoardType, so TYPE must
        /// already have been read. When fAddChildren is set, the created inputs and outputs are
        /// also registered with the document.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {
            IOMatrixBoard B = new IOMatrixBoard(string.Empty, 0, (EBLObject)parent);
            int O = 0;
            int I = 0;
            string Name = string.Empty;
            uint Id = 0;
            bool fLED = false;
            string[] s = NextLine(R);
            while (s != null && s.Length > 0 && !CheckEnd(s, "IOMATRIXBOARD"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref Name, s);
                    B.Name = Name;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    B.Id = Id;
                }
                else if (s[0] == "LED")
                {
                    Assign(ref fLED, s);
                    B.LEDTestOnLastInput = fLED;
                }
                else if (s[0] == "TYPE")
                {
                    // Enum.Parse throws on a board type name that is not in the enum.
                    B.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), s[1]);
                }
                else if (s[0] == "I")
                {
                    Assign(ref I, s);
                }
                else if (s[0] == "O")
                {
                    Assign(ref O, s);
                }
                else if (s[0] == "START")
                {
                    if (s[1] == "INPUTS")
                    {
                        IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;
                        Input[] inputList = new Input[I];
                        for (int i = 0; i < I; i++)
                        {
                            inputList[i] = new Input();
                            inputList[i].Parent = B;
                            G.Inputs.Add(inputList[i]);
                        }
                        ReadInputs(R, inputList, fAddChildren);
                        if (fAddChildren == true)
                        {
                            foreach (Input inp in inputList)
                            {
                                _Doc.AddSerializing(this, inp);
                            }
                        }
                    }
                    else if (s[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;
                        // Outputs are preallocated from the O count as RelayOutput objects, so "O
                        // 4" creates four relay outputs before ReadOutputs fills them.
                        Output[] OutList = new Output[O];
                        for (int i = 0; i < O; i++)
                        {
                            OutList[i] = new RelayOutput();
                            OutList[i].Parent = B;
                        }
                        ReadOutputs(R, OutList);
                        if (fAddChildren)
                        {
                            foreach (Output Out in OutList)
                            {
                                _Doc.AddSerializing(this, Out);
                            }
                        }
                    }
                    else if (s[1] == "FANCONTROLS")
                    {
                        IOMatrixBoardFanControl FC = (IOMatrixBoardFanControl)B.Device;
                        ReadFanControls(R, FC.FanControls);
                        foreach (FanControl f in FC.FanControls.Items)
                        {
                            // Fan controls are also added to the document-wide collection and
                            // given the board as parent.
                            _Doc.FanControls.Add(f);
                            f.Parent = B;
                        }
                    }
                    else if (s[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl ZC = (IOMatrixBoardZoneControl)B.Device;
                        // Reads exactly MaxZonesInZoneControl lines and parses the first token of
                        // each as a uint, which throws on non-numeric text. The END ZONES line is
                        // consumed by the next NextLine below.
                        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                        {
                            s = NextLine(R);
                            ZC.Zones[i] = uint.Parse(s[0]);
                        }
                    }
                }
                s = NextLine(R);
            }
            return B;
        }

        /// <summary>
        /// Uses the shared reader SR. Each parsed board is registered with the document, along with
        /// its inputs and outputs, because fAddChildren is true.
        /// </summary>
        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {
            string[] s = NextLine();
            while (s != null && s.Length > 0 && !CheckEnd(s, "IOMATRIXBOARDS"))
            {
                if (s[0] == "START")
                {
                    if (s[1] == "IOMATRIXBOARD")
                    {
                        IOMatrixBoard IOMB = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                        _Doc.AddSerializing(this, IOMB);
                    }
                }
                s = NextLine();
            }
        }
    }

}
