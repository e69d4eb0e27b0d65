/*
 * Reads and writes a fire alarm document as Unicode text lines in which each section sits between
 * a "START name" line and an "END name" line. Read and ReadFromBackup read the top-level sections
 * one after another and hand each to a section reader, which consumes lines up to its own END
 * marker. After the stream closes, Read turns ids stored during the read into object references.
 * Write emits the sections in a fixed order and ends with an MD5 hash. All these methods share the
 * fields _Doc, _System, _SR/_SW, _CurrentControlUnit and _fEBLWin, so those fields must be set
 * before any nested reader or writer runs.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
    {
        /// <summary>
        /// Reads a whole document. The first line is consumed without being inspected, and the next
        /// line is parsed as the document type. After that comes either a site GUID or the first
        /// section header, and then every top-level section.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            // Globals.AllRead starts empty for each read. DebugGlobals writes this trace and
            // Globals.AllWrite to temporary files so the two can be compared.
            Globals.AllRead = new System.Text.StringBuilder();
            // Kept in a field because ReadWebserverUnit checks it while control units are being
            // read, deep inside this call.
            _fEBLWin = fEBLWin;

            _Doc = doc;
            // Control units created below get this system as their parent.
            _System = _Doc.FireAlarmSystem;

            // The reader is stored in _SR so that RL, NextLine and the section readers all consume
            // from the same position. Disposing the StreamReader at the end of the using block
            // also closes S.
            using (var SR = _SR = new StreamReader(S, System.Text.Encoding.Unicode))
            {
                string[] parts = null;

                RL();
                ReadDocumentType();

                var firstLine = RL();
                // A file with no site identifier goes straight to its first section. Splitting
                // into at most two parts on the first space or tab turns "START SYSTEM" into
                // ["START", "SYSTEM"].
                if (firstLine.StartsWith("START"))
                {
                    parts = firstLine.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    // A line that is not a section header must be a GUID; a malformed value makes
                    // the Guid constructor throw FormatException.
                    doc.SiteIdentifier = new Guid(firstLine);
                    parts = NextLine();
                }

                // Reading stops at end of input or at any line that yields fewer than two parts.
                while (parts != null && parts.Length > 1)
                {
                    // A START line with a name not listed here, or any other line, falls through
                    // to NextLine and is passed over.
                    if (parts[0] == "START")
                    {
                        if (parts[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                        }
                        else if (parts[1] == "CUID")
                        {
                            ReadCUId();
                        }
                        else if (parts[1] == "CONVENTION")
                        {
                            ReadConvention();
                        }
                        else if (parts[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                        }
                        else if (parts[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (parts[1] == "SYSTEM")
                        {
                            ReadSystem();
                        }
                        else if (parts[1] == "EBLG3CONTROLUNIT")
                        {
                            // Create a new ControlUnit at the current system position
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);

                            ReadControlUnit();
                            // The unit is registered with the document only after it is fully
                            // read.
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            // Interlocking links are resolved after AddSerializing so the document
                            // lookups can find this unit's inputs and outputs. The combination's
                            // Id serves as the interlocking index.
                            foreach (InterlockingCombination comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)comb.Id);
                                comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)comb.Id);
                            }
                        }
                        else if (parts[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            // Create a new ControlUnit at the current system position
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);

                            ReadControlUnit_V25();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)comb.Id);
                                comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)comb.Id);
                            }
                        }
                        else if (parts[1] == "TEXTS")
                        {
                            // The existing records are cleared first, so the file's texts replace
                            // them rather than being appended.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (parts[1] == "TIMECHANNELS")
                        {
                            ReadTimeChannels();
                        }
                        else if (parts[1] == "NATIONALHOLIDAYS")
                        {
                            ReadNationalHolidays();
                        }
                        else if (parts[1] == "EXTERNALFAULTS")
                        {
                            ReadExternalFaults();
                        }
                        else if (parts[1] == "FANPHASEFAULTS")
                        {
                            ReadFanPhaseFaults();
                        }
                        else if (parts[1] == "TECHNICALWARNINGS")
                        {
                            ReadTechnicalWarnings();
                        }
                        else if (parts[1] == "EXTERNALTIMECHANNELS")
                        {
                            ReadExternalTimeChannels();
                        }
                    }

                    parts = NextLine();
                }
            }

            // These passes run after all sections are loaded, because they resolve ids that may
            // refer to control units or fan controls read later in the file.
            UpdateSelectiveAlarmPresentation();

            UpdateFanControlLoopUnits();
            UpdateFanControlForInputs();

            if (fEBLWin)
            {
                // The document upgrade, with argument 280, runs only when the fEBLWin flag is set.
                DocumentUpgradeHelper.Upgrade(_Doc, 280);
            }

            // Cleared last so that changes made while loading and upgrading do not mark the
            // document as unsaved.
            _Doc.Modified = false;
        }

        /// <summary>
        /// Writes the read trace and the write trace to two new temporary files, then starts an
        /// external comparison program at a fixed path with both quoted file names. It returns
        /// early if either trace was never started.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null || Globals.AllWrite == null)
                return;
            var left = Globals.AllRead.ToString();
            var right = Globals.AllWrite.ToString();
            var f1 = Path.GetTempFileName();
            var f2 = Path.GetTempFileName();
            var fs1 = File.OpenWrite(f1);
            var fs2 = File.OpenWrite(f2);
            var sw1 = new StreamWriter(fs1);
            sw1.Write(left);
            // Closing each StreamWriter also closes the FileStream under it.
            sw1.Close();
            var sw2 = new StreamWriter(fs2);
            sw2.Write(right);
            sw2.Close();
            Tools.LaunchProcess(@"C:\Program Files\WinMerge2011\WinMergeU.exe", "\"" + f1 + "\" \"" + f2 + "\"");
        }

        private void ReadDocumentType()
        {
            var parts = NextLine();
            // The first token must be an eDocumentType member name; Enum.Parse is case-sensitive
            // and throws for an unknown name.
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), parts[0]);
        }

        /// <summary>
        /// Reads a file in the layout produced by Write(IDocument, Stream, ControlUnit). When
        /// fFirstControlUnit is false, every document-wide section is skipped with SkipToEND and
        /// only control unit sections are added. Unlike Read, it does not reset Globals.AllRead,
        /// does not set _fEBLWin, and runs no post-processing or upgrade.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (var SR = _SR = new StreamReader(S, System.Text.Encoding.Unicode))
            {
                string[] parts = null;

                // Only one line precedes the site identifier here, because the single-unit Write
                // emits no document type line.
                RL();
                var firstLine = RL();
                if (firstLine.StartsWith("START"))
                {
                    parts = firstLine.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(firstLine);
                    parts = NextLine();
                }

                while (parts != null && parts.Length > 1)
                {
                    if (parts[0] == "START")
                    {
                        if (parts[1] == "DOCUMENTHISTORY")
                        {
                            // Document-wide sections are loaded from the first backup only, so
                            // later units do not overwrite them.
                            if (fFirstControlUnit)
                            {
                                ReadDocumentHistory();
                            }
                            else
                            {
                                SkipToEND("DOCUMENTHISTORY");
                            }
                        }
                        else if (parts[1] == "CUID")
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
                        else if (parts[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit) { ReadConvention(); } else { SkipToEND("CONVENTION"); }
                        }
                        else if (parts[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit) { ReadAlgorithms(); } else { SkipToEND("ALGORITHMS"); }
                        }
                        else if (parts[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit) { ReadOutputSignalPeriods(); } else { SkipToEND("OUTPUTSIGNALPERIODS"); }
                        }
                        else if (parts[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit) { ReadSystem(); } else { SkipToEND("SYSTEM"); }
                        }
                        else if (parts[1] == "EBLG3CONTROLUNIT")
                        {
                            // Create a new ControlUnit at the current system position
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);

                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)comb.Id);
                                comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)comb.Id);
                            }
                        }
                        else if (parts[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            // Create a new ControlUnit at the current system position
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);

                            ReadControlUnit_V25();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)comb.Id);
                                comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)comb.Id);
                            }
                        }
                        else if (parts[1] == "TEXTS")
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
                        else if (parts[1] == "TIMECHANNELS")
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
                        else if (parts[1] == "NATIONALHOLIDAYS")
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
                        else if (parts[1] == "EXTERNALFAULTS")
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
                        else if (parts[1] == "FANPHASEFAULTS")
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
                        else if (parts[1] == "TECHNICALWARNINGS")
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
                        else if (parts[1] == "EXTERNALTIMECHANNELS")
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

                    parts = NextLine();
                }
            }

            _Doc.Modified = false;
        }

        /// <summary>
        /// After reading, each selective alarm presentation entry holds only a control unit id.
        /// Each entry is rebuilt from the ControlUnit found by that id, and ids with no matching
        /// unit are dropped.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit cu in _Doc.ControlUnits)
            {
                // The new entries are collected in a separate collection because the original is
                // being enumerated and cannot be cleared inside the loop.
                SelectiveAlarmPresentationControlUnitCollection alPres = new SelectiveAlarmPresentationControlUnitCollection();

                foreach (AlarmPresentationSelectedControlUnit aplcu in cu.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit pcu = _Doc.FindControlUnit(aplcu.Id);
                    if (pcu != null)
                    {
                        var newItem = new AlarmPresentationSelectedControlUnit(pcu);
                        // The parent is the unit's own collection, not alPres, because alPres is
                        // discarded once its items are copied over.
                        newItem.Parent = cu.SelectiveAlarmPresentationControlUnits;
                        alPres.Add(newItem);
                    }
                }

                cu.SelectiveAlarmPresentationControlUnits.Clear();
                cu.SelectiveAlarmPresentationControlUnits.AddRange(alPres.ToArray());
            }
        }

        /// <summary>
        /// Reads the line written by WriteCUIds. Trim removes the leading tab. Character i being
        /// '0' marks id i as unused; any other character marks it as used. For example, "1010…"
        /// sets ids 0 and 2. A trimmed line shorter than 30 characters throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 doc = (DocumentG3)_Doc;

            string line = RL().Trim();

            for (int i = 0; i < 30; i++)
            {
                if (line[i] == '0')
                {
                    doc.CUId[i] = false;
                }
                else
                {
                    doc.CUId[i] = true;
                }
            }

            // Consumes the "END CUID" line so the caller's loop resumes after this section.
            line = RL();
        }

        /// <summary>
        /// Hashes the ASCII bytes of the input and returns 32 uppercase hex characters, two per
        /// byte. Encoding.ASCII replaces non-ASCII characters with '?', so texts that differ only
        /// in such characters produce the same hash.
        /// </summary>
        public string CalculateMD5Hash(string input)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
                byte[] hash = md5.ComputeHash(inputBytes);

                // Convert the byte array to hexadecimal string
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    sb.Append(hash[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Writes a full document. The site identifier comes before CUID, matching what Read
        /// expects right after the document type. Document-wide sections come first, then texts,
        /// then every control unit in document order.
        /// </summary>
        public void Write(IDocument doc, Stream S)
        {
            _Doc = doc;

            // Restarted so that the final hash covers only what this Write collects.
            Globals.AllWrite = new System.Text.StringBuilder();
            using (var SW = _SW = new StreamWriter(S, System.Text.Encoding.Unicode))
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
                WriteFanPhaseFaults(string.Empty);
                WriteTechnicalWarnings(string.Empty);
                WriteNationalHolidays();
                WriteSystem();

                WriteTexts(_Doc.Texts, string.Empty);

                foreach (ControlUnit cu in _Doc.ControlUnits)
                {
                    // Nested writers read the unit being written from _CurrentControlUnit, so it
                    // is updated before each unit.
                    _CurrentControlUnit = cu;
                    if (cu is G3ControlUnitWithMB5012)
                    {
                        WriteControlUnit_V25(cu, false);
                    }
                    else
                    {
                        WriteControlUnit(cu, false);
                    }
                }

                // The last line is the hash of the Globals.AllWrite contents.
                _SW.WriteLine(CalculateMD5Hash(Globals.AllWrite.ToString()));
            }
        }

        /// <summary>
        /// Writes a single control unit with the shared sections it needs. There is no document
        /// type, history, texts or hash, which is the layout ReadFromBackup reads. It passes true
        /// to the control unit writers, where the full Write passes false.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            _CurrentControlUnit = C;
            _Doc = doc;
            using (var SW = _SW = new StreamWriter(S, System.Text.Encoding.Unicode))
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
                WriteFanPhaseFaults(string.Empty);
                WriteTechnicalWarnings(string.Empty);
                WriteNationalHolidays();
                WriteSystem();
                if (C is G3ControlUnitWithMB5012)
                {
                    WriteControlUnit_V25(C, true);
                }
                else
                {
                    WriteControlUnit(C, true);
                }
            }
        }

        /// <summary>
        /// Linear search over all control units. WriteCUIds calls it 30 times, so that costs 30
        /// scans of the unit list.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit cu in _Doc.ControlUnits)
            {
                if (cu.Id == Id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a tab followed by one digit for each id from 0 to 29. For example, units with ids
        /// 0 and 2 give "101" and then 27 zeros. Ids of 30 or more have no place in this line.
        /// </summary>
        private void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            for (uint i = 0; i < 30; i++)
            {
                if (ControlUnitIdExist(i))
                {
                    W("1");
                }
                else
                {
                    W("0");
                }
            }
            WL();
            WL("END CUID");
        }

        #region IDocumentSerializer Members

        /// <summary>
        /// Always 1, whatever was read.
        /// </summary>
        public int VersionNumber
        {
            get { return 1; }
        }

        #region Fan Controls

        /// <summary>
        /// Builds one FanControl from key/value lines up to END FANCONTROL. Unknown keys are
        /// ignored. Reading also stops at end of input or an empty line, in which case the partly
        /// filled object is returned.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            uint UInt32 = 0;
            string str = string.Empty;
            FanControl loopUnit = new FanControl();
            for (string[] parts = NextLine(R); parts != null && parts.Length != 0 && !CheckEnd(parts, "FANCONTROL"); parts = NextLine(R))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref str, parts);
                    loopUnit.Name = str;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref UInt32, parts);
                    loopUnit.Id = UInt32;
                }
                else if (parts[0] == "GID")
                {
                    Assign(ref UInt32, parts);
                    // The value is narrowed to a byte, so any bits above the low eight are lost;
                    // for example, 300 becomes 44.
                    loopUnit.GlobalFanControlId = (byte)UInt32;
                }
                else if (parts[0] == "SGID")
                {
                    Assign(ref UInt32, parts);
                    // Narrowed to ushort, so 65537 would become 1.
                    loopUnit.SystemGlobalFanControlId = (ushort)UInt32;
                }
            }
            return loopUnit;
        }

        private void ReadFanControls(EBLObjectCollection<FanControl> F)
        {
            // Reads from the shared reader SR, the one the top-level loop uses.
            ReadFanControls(SR, F);
        }

        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            for (string[] parts = NextLine(R); parts != null && parts.Length != 0 && !CheckEnd(parts, "FANCONTROLS"); parts = NextLine(R))
            {
                if (parts[0] == "START" && parts[1] == "FANCONTROL")
                {
                    // Each fan control is added in file order once its END line has been read.
                    F.Add(ReadFanControl(R));
                }
            }
        }

        /// <summary>
        /// Emits NAME, ID, GID and SGID between START/END FANCONTROL lines, the keys ReadFanControl
        /// reads.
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

        /// <summary>
        /// Produces the same lines as the other overload; output goes through WL.
        /// </summary>
        private void WriteFanControl(StreamWriter W, FanControl F, string Indent)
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
        /// Each fan control is nested one tab deeper than the FANCONTROLS markers.
        /// </summary>
        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            WL(Indent + "START FANCONTROLS");
            foreach (FanControl fanControl in F.Items)
            {
                WriteFanControl(W, fanControl, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }

        #endregion

        #region IO Matrix Board

        /// <summary>
        /// Every board is written through WriteIOMatrixBoard with the shared writer SW, one tab
        /// deeper.
        /// </summary>
        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard board in B.Items)
            {
                WriteIOMatrixBoard(board, Indent + "\t", SW);
            }
            WL(Indent + "END IOMATRIXBOARDS");
        }

        /// <summary>
        /// Writes the common fields, then a body chosen by BoardType. Device is cast to the class
        /// that matches the type, so a Device of any other class throws InvalidCastException. Board
        /// types other than the three listed get only the common fields.
        /// </summary>
        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
        {
            WL(Indent + "START IOMATRIXBOARD");
            WL(Indent + "\tNAME " + B.Name);
            WL(Indent + "\tID " + B.Id.ToString());
            WL(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
            WL(Indent + "\tTYPE " + B.BoardType.ToString());
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                var generic = (IOMatrixBoardGeneric)(B.Device);
                // The counts come before the OUTPUTS and INPUTS blocks because ReadIOMatrixBoard
                // needs them to size its arrays before reading each block.
                WL(Indent + "\tO " + generic.Outputs.Count.ToString());
                WL(Indent + "\tI " + generic.Inputs.Count.ToString());
                WriteOutputs(generic.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(generic.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                var fanControlled = (IOMatrixBoardFanControl)(B.Device);
                WriteFanControls(W, fanControlled.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                var zoneControlled = (IOMatrixBoardZoneControl)(B.Device);
                WL(Indent + "\tSTART ZONES");
                // Exactly MaxZonesInZoneControl zone numbers are written, one per line. The reader
                // reads the same fixed count.
                for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                {
                    WL(Indent + "\t\t" + zoneControlled.Zones[i].ToString());
                }
                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }

        /// <summary>
        /// Reads one board up to END IOMATRIXBOARD. "O" and "I" hold the output and input counts,
        /// and TYPE sets BoardType. The nested blocks cast Device according to the block name, and
        /// the counts must already be read; the writer emits all of these before its blocks. For
        /// example, "I 4" followed by "START INPUTS" creates four inputs for ReadInputs to fill.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {
            IOMatrixBoard IOMatrixBoard = new IOMatrixBoard(string.Empty, 0U, (EBLObject)parent);
            int dest1 = 0;
            int dest2 = 0;
            string dest3 = string.Empty;
            uint dest4 = 0;
            bool dest5 = false;
            for (string[] parts = NextLine(R); parts != null && parts.Length != 0 && !CheckEnd(parts, "IOMATRIXBOARD"); parts = NextLine(R))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref dest3, parts);
                    IOMatrixBoard.Name = dest3;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref dest4, parts);
                    IOMatrixBoard.Id = dest4;
                }
                else if (parts[0] == "LED")
                {
                    Assign(ref dest5, parts);
                    IOMatrixBoard.LEDTestOnLastInput = dest5;
                }
                else if (parts[0] == "TYPE")
                {
                    // Parses the type by member name; an unknown name throws.
                    IOMatrixBoard.BoardType = (IOMatrixBoard.eBoardType)System.Enum.Parse(typeof(IOMatrixBoard.eBoardType), parts[1]);
                }
                else if (parts[0] == "I")
                {
                    Assign(ref dest2, parts);
                }
                else if (parts[0] == "O")
                {
                    Assign(ref dest1, parts);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "INPUTS")
                    {
                        // Each input gets the board as parent and is added to the board's Inputs
                        // before ReadInputs fills it in array order.
                        var ioMatrixBoardGeneric = (IOMatrixBoardGeneric)IOMatrixBoard.Device;
                        var arr = new Input[dest2];
                        for (int index = 0; index < dest2; ++index)
                        {
                            arr[index] = new Input();
                            arr[index].Parent = IOMatrixBoard;
                            ioMatrixBoardGeneric.Inputs.Add(arr[index]);
                        }
                        ReadInputs(R, arr, fAddChildren);
                        // Inputs are registered with the document only after ReadInputs has filled
                        // them, and only when fAddChildren is set.
                        if (fAddChildren)
                        {
                            foreach (var arrobj in arr)
                                _Doc.AddSerializing(this, arrobj);
                        }
                    }
                    else if (parts[1] == "OUTPUTS")
                    {
                        var IOMatrixBoardGeneric = (IOMatrixBoardGeneric)IOMatrixBoard.Device;
                        var arr = new Output[dest1];
                        for (int index = 0; index < dest1; ++index)
                        {
                            // Each output is created as a RelayOutput with the board as parent,
                            // then filled by ReadOutputs in array order.
                            arr[index] = new RelayOutput();
                            arr[index].Parent = IOMatrixBoard;
                        }
                        ReadOutputs(R, arr);
                        if (fAddChildren)
                        {
                            foreach (var arrobj in arr)
                                _Doc.AddSerializing(this, arrobj);
                        }
                    }
                    else if (parts[1] == "FANCONTROLS")
                    {
                        // Fan controls are read from the same reader R, then each one's Parent is
                        // set to this board.
                        ReadFanControls(R, ((IOMatrixBoardFanControl)IOMatrixBoard.Device).FanControls);
                        foreach (var FanControl in ((IOMatrixBoardFanControl)IOMatrixBoard.Device).FanControls.Items)
                            FanControl.Parent = IOMatrixBoard;
                    }
                    else if (parts[1] == "ZONES")
                    {
                        var IOMatrixBoardZoneControl = (IOMatrixBoardZoneControl)IOMatrixBoard.Device;
                        // Reads exactly MaxZonesInZoneControl lines with no END check. The first
                        // token of each is parsed as a uint, and a non-numeric line throws. The
                        // "END ZONES" line that follows is left to the outer loop, which matches
                        // none of its keys.
                        for (int index = 0; index < _Doc.Constants.MaxZonesInZoneControl; ++index)
                        {
                            parts = NextLine(R);
                            IOMatrixBoardZoneControl.Zones[index] = uint.Parse(parts[0]);
                        }
                    }
                }
            }
            return IOMatrixBoard;
        }

        /// <summary>
        /// Reads boards from the shared reader SR with fAddChildren set, so each board's inputs and
        /// outputs are registered before the board itself.
        /// </summary>
        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {
            for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "IOMATRIXBOARDS"); parts = NextLine())
            {
                if (parts[0] == "START" && parts[1] == "IOMATRIXBOARD")
                {
                    var destination = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, destination);
                }
            }
        }

        #endregion

        /// <summary>
        /// After reading, each loop unit implementing IFanController knows only a fan control's
        /// system-global id. This pass looks that id up in the document and stores the fan control
        /// object. It runs after all control units are loaded.
        /// </summary>
        public void UpdateFanControlLoopUnits()
        {
            foreach (ControlUnit cu in _Doc.ControlUnits)
            {
                foreach (Loop lp in cu.Loops)
                {
                    foreach (LoopUnit lu in lp.AllLoopUnits)
                    {
                        if (lu is IFanController)
                        {
                            (lu as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId((lu as IFanController).FanControlSystemGlobalId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only inputs whose Type.Id is 33 are handled. For these, the trigger's Id, narrowed to
        /// ushort, is looked up as a fan control's system-global id, and the result (possibly null)
        /// is stored in Trigger.Tag.
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            foreach (Input inp in _Doc.Inputs)
            {
                if (inp.Type.Id == 33)
                {
                    if (inp.Trigger != null)
                    {
                        inp.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((ushort)inp.Trigger.Id);
                    }
                }
            }
        }


        #region Web Server

        /// <summary>
        /// Reads one web server unit, whose parent is _CurrentControlUnit. It must therefore be
        /// called while a control unit is being read. NAME, ID and HID are read, and other keys are
        /// ignored.
        /// </summary>
        private WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit logicElement = new WebserverUnit(string.Empty, 0U, (EBLObject)_CurrentControlUnit);
            uint UInt32 = 0;
            string str = string.Empty;
            for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "WEBSERVERUNIT"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref str, parts);
                    logicElement.Name = str;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref UInt32, parts);
                    logicElement.Id = UInt32;
                }
                else if (parts[0] == "HID")
                {
                    Assign(ref str, parts);
                    logicElement.HardwareId = str;
                }
            }
            // The companion file name and the element's own read are handled only when _fEBLWin is
            // set.
            if (_fEBLWin)
            {
                string hardwareId = logicElement.HardwareId;
                // An empty hardware id is replaced by "000000" in the file name.
                if (hardwareId == string.Empty)
                    hardwareId = "000000";

                // With document path "site/plant.doc", no hardware id and parent unit Id 7, the
                // file name is "site/plant.000000CU07.eblweb". The format "00" pads to at least
                // two digits, so 12 stays "12". With no file path, FileName is left unset.
                if (_Doc.FilePath.Length > 0)
                {
                    logicElement.FileName = string.Format(
                        @"{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(
                            Path.GetDirectoryName(_Doc.FilePath),
                            Path.GetFileNameWithoutExtension(_Doc.FilePath)),
                        hardwareId,
                        logicElement.ParentControlUnit.Id);
                }

                // The element's own ReadWebserverUnit runs after FileName has been set, or left
                // unset when the document has no path.
                logicElement.ReadWebserverUnit();
            }
            return logicElement;
        }

        #endregion

        #endregion
    }
}
