/*
 * Loads and saves a configuration document as line-based Unicode text made of named START/END
 * sections. Read and ReadFromBackup walk the top-level lines and hand each recognized section to
 * its reader, with each reader taking over the shared _SR reader until its END line. Once all
 * sections are loaded, Read links references across control units, runs upgrades and clears the
 * modified flag. The three public writer entry points emit sections in a fixed order through the
 * shared _SW writer. The full-document Write ends with a single-token hash line that Read uses as
 * its stop marker and hashes again for comparison. The I/O matrix board and fan control helpers
 * nest their own START/END records, with count lines written ahead of the lists they size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System.Security.Cryptography;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
    {
        /// <summary>
        /// Parses a full document stream into doc and sets the fields shared with the section
        /// readers (_Doc, _System, _SR, _fEBLWin). When fEBLWin is false, the final upgrade step is
        /// skipped.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            // Resets the accumulated read text so that the trailing hash is computed only over
            // this stream.
            Globals.AllRead = new StringBuilder();
            _fEBLWin = fEBLWin;
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            string MD5 = "";

            using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] lLine = null;

                // The first line is read and discarded. Write puts WriteVersion output there.
                string sStartIgnore = RL();
                ReadDocumentType();
                // The site GUID line is optional. If the line already starts a section, it is used
                // as the first section header instead.
                string sGUID = RL();
                if (sGUID.StartsWith("START"))
                {
                    // Splits into at most two tokens, so "START ZONES" becomes {"START","ZONES"},
                    // which is the same shape NextLine gives the loop.
                    lLine = sGUID.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    // Any text that is not a valid GUID makes the Guid constructor throw, and the
                    // load is abandoned.
                    doc.SiteIdentifier = new Guid(sGUID);
                    lLine = NextLine();
                }

                // Runs while lines have two or more tokens. A one-token line (the hash written by
                // Write) or null ends the loop. Lines of an unrecognized section are not skipped
                // as a block: they fall through one at a time and are ignored unless they look
                // like a known START header.
                while (lLine != null && lLine.Length > 1)
                {
                    if (lLine[0] == "START")
                    {
                        if (lLine[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                        }
                        else if (lLine[1] == "CUID")
                        {
                            ReadCUId();
                        }
                        else if (lLine[1] == "CONVENTION")
                        {
                            ReadConvention();
                        }
                        else if (lLine[1] == "ZONES")
                        {
                            ReadZones();
                        }
                        else if (lLine[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                        }
                        else if (lLine[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                        }
                        else if (lLine[1] == "SYSTEM")
                        {
                            ReadSystem();
                        }
                        else if (lLine[1] == "EBLG3CONTROLUNIT")
                        {
                            // The three control unit branches differ only in the concrete class
                            // created before the shared ReadControlUnit fills it.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);

                            ReadControlUnit();
                            // Registers the unit with the document before its interlocking
                            // combinations are resolved.
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            // Each combination's Id is used as the interlocking index to find the
                            // matching input and output among what this unit has just loaded.
                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (lLine[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);

                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (lLine[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);

                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (lLine[1] == "TEXTS")
                        {
                            // Existing text records are cleared first, so loading into a populated
                            // document replaces them rather than appending to them.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else if (lLine[1] == "TIMECHANNELS")
                        {
                            ReadTimeChannels();
                        }
                        else if (lLine[1] == "NATIONALHOLIDAYS")
                        {
                            ReadNationalHolidays();
                        }
                        else if (lLine[1] == "EXTERNALFAULTS")
                        {
                            ReadExternalFaults();
                        }
                        else if (lLine[1] == "FANPHASEFAULTS")
                        {
                            ReadFanPhaseFaults();
                        }
                        else if (lLine[1] == "TECHNICALWARNINGS")
                        {
                            ReadTechnicalWarnings();
                        }
                        else if (lLine[1] == "EXTERNALTIMECHANNELS")
                        {
                            ReadExternalTimeChannels();
                        }
                    }

                    lLine = NextLine();
                }

                // A single-token line after the sections is taken as the stored hash. It is kept
                // in File_MD5, and Read_MD5 is recomputed from everything read before it.
                if (lLine != null && lLine.Length == 1)
                {
                    MD5 = lLine[0];
                    _Doc.File_MD5 = MD5;
                    // Cuts the hash text plus two more characters off the end of AllRead. For a
                    // 32-character hash, the last 34 characters are removed, which leaves the text
                    // that preceded the hash line.
                    int iStart = Globals.AllRead.Length - MD5.Length - 2;
                    Globals.AllRead.Remove(iStart, MD5.Length + 2);
                    _Doc.Read_MD5 = CalculateMD5Hash(Globals.AllRead.ToString());
                }
            }

            // These passes run after the reader is closed because they need every control unit and
            // algorithm loaded. Selective presentation entries, for example, can refer to units
            // that appear later in the file.
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlLoopUnits();
            UpdateFanControlForInputs();
            Update4400iAlgorithms();

            // Fills null output groups before the upgrade runs over the document.
            DocumentUpgradeHelper.AssignNullOutputGroups(_Doc);

            // Do not display upgrade messages if converting from EBL Gold to EBLWin cloud
            if (fEBLWin)
            {
                DocumentUpgradeHelper.Upgrade(_Doc, 310);
            }

            // Cleared last, so the changes made by loading and upgrading do not leave the document
            // marked as modified.
            _Doc.Modified = false;
        }

        /// <summary>
        /// For algorithms whose LoopUnitType is 96, each of the ids 21 through 25 is raised by 8
        /// (21→29, 22→30, 23→31, 24→32, 25→33). All other ids and loop unit types are left
        /// unchanged. Each id is matched once per algorithm, so the remap does not chain.
        /// </summary>
        private void Update4400iAlgorithms()
        {
            foreach (Algorithm algo in _Doc.Algorithms)
            {
                if (algo.LoopUnitType == 96u)
                {
                    if (algo.Id == 21)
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
        /// Writes the accumulated read and write texts to two temporary files and starts a
        /// hard-coded external program with both quoted paths as arguments. It returns early unless
        /// both buffers exist, which means a Read and a Write must both have run.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null || Globals.AllWrite == null)
                return;

            string sRead = Globals.AllRead.ToString();
            string sWrite = Globals.AllWrite.ToString();

            string path = Path.GetTempFileName();
            string path2 = Path.GetTempFileName();

            FileStream fs = File.OpenWrite(path);
            FileStream fs2 = File.OpenWrite(path2);

            StreamWriter SW = new StreamWriter(fs);
            SW.Write(sRead);
            SW.Close();

            StreamWriter SW2 = new StreamWriter(fs2);
            SW2.Write(sWrite);
            SW2.Close();

            Tools.LaunchProcess("C:\\Program Files\\WinMerge2011\\WinMergeU.exe", "\"" + path + "\" \"" + path2 + "\"");
        }

        private void ReadDocumentType()
        {
            string[] lLine = NextLine();
            // Takes the first token of the line as an eDocumentType member name. Enum.Parse throws
            // on an unknown name.
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), lLine[0]);
        }

        /// <summary>
        /// Reads one control unit's backup stream into doc. Only the first unit's stream
        /// (fFirstControlUnit true) loads the shared sections. Later streams skip them through
        /// SkipToEND, so shared data is not loaded twice.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] lLine = null;

                string sStartIgnore = RL();
                ReadDocumentType();
                // Unlike Read, this path requires a GUID line. It does not reset AllRead, does not
                // check the trailing hash, and runs none of the cross-unit update passes.
                string sGUID = RL();
                doc.SiteIdentifier = new Guid(sGUID);
                lLine = NextLine();

                while (lLine != null && lLine.Length > 1)
                {
                    if (lLine[0] == "START")
                    {
                        if (lLine[1] == "DOCUMENTHISTORY")
                        {
                            if (fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        }
                        else if (lLine[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        }
                        else if (lLine[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        }
                        else if (lLine[1] == "ZONES")
                        {
                            // Zones are read from every backup stream, not only from the first.
                            ReadZones();
                        }
                        else if (lLine[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        }
                        else if (lLine[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        }
                        else if (lLine[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        }
                        else if (lLine[1] == "EBLG3CONTROLUNIT")
                        {
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);

                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (lLine[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);

                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (lLine[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);

                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
                            {
                                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
                            }
                        }
                        else if (lLine[1] == "TEXTS")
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
                        else if (lLine[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        }
                        else if (lLine[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        }
                        else if (lLine[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        }
                        else if (lLine[1] == "FANPHASEFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadFanPhaseFaults();
                            else
                                SkipToEND("FANPHASEFAULTS");
                        }
                        else if (lLine[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                                ReadTechnicalWarnings();
                            else
                                SkipToEND("TECHNICALWARNINGS");

                        }
                        else if (lLine[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                        }
                    }

                    lLine = NextLine();
                }
            }

            _Doc.Modified = false;
        }

        /// <summary>
        /// Rebuilds each control unit's selective alarm presentation list so that its entries are
        /// tied to the actual ControlUnit objects. Entries are matched by Id through
        /// FindControlUnit. Entries whose Id matches no unit in the document are dropped.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                // New entries are collected into a separate collection because the list being
                // enumerated cannot be cleared or refilled during the foreach.
                SelectiveAlarmPresentationControlUnitCollection Sels =
                    new SelectiveAlarmPresentationControlUnitCollection();

                foreach (AlarmPresentationSelectedControlUnit CUsel in CU.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit foundCU = _Doc.FindControlUnit(CUsel.Id);

                    if (foundCU != null)
                    {
                        AlarmPresentationSelectedControlUnit absel =
                            new AlarmPresentationSelectedControlUnit(foundCU);
                        // The parent is the unit's own list, which is refilled below, so the new
                        // entries point at the collection that holds them.
                        absel.Parent = CU.SelectiveAlarmPresentationControlUnits;
                        Sels.Add(absel);
                    }
                }

                CU.SelectiveAlarmPresentationControlUnits.Clear();
                CU.SelectiveAlarmPresentationControlUnits.AddRange(
                    Sels.ToArray());
            }
        }

        /// <summary>
        /// Needs _Doc to be a DocumentG3; any other type makes the cast throw. Reads one line of at
        /// least 30 characters. Character '0' clears the flag for that id, and any other character
        /// sets it. A shorter line throws an index exception.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 G3Doc = (DocumentG3)_Doc;
            string s = RL().Trim();

            for (int ii = 0; ii < 30; ii++)
            {
                if (s[ii] == '0')
                    G3Doc.CUId[ii] = false;
                else
                    G3Doc.CUId[ii] = true;
            }

            // Consumes the END CUID line so the main loop resumes at the next section.
            s = RL();
        }

        /// <summary>
        /// Returns the MD5 of input as 32 uppercase hex characters, two per byte (X2).
        /// Encoding.ASCII turns every non-ASCII character into '?' before hashing, so Read and
        /// Write must hash their text the same way for the results to match.
        /// </summary>
        public string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = System.Security.Cryptography.MD5.Create();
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

        /// <summary>
        /// Sets _CurrentControlUnit before writing, which gives the nested write helpers the unit
        /// being serialized.
        /// </summary>
        private void WriteOneControlUnit(ControlUnit C, bool fForBackup = false)
        {
            _CurrentControlUnit = C;
            WriteControlUnit(C, fForBackup);
        }

        /// <summary>
        /// Writes the shared sections in the order the readers expect. The version line comes
        /// first, followed by document type and site GUID, which Read consumes positionally before
        /// its section loop. Backups leave out the texts.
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
                WriteTexts(_Doc.Texts, string.Empty);
        }

        /// <summary>
        /// Writes the whole document: the shared sections, then every control unit, then the MD5 of
        /// all the text accumulated in Globals.AllWrite as the last line. That one-token hash line
        /// is what ends Read's section loop.
        /// </summary>
        public void Write(IDocument doc, Stream S)
        {
            _Doc = doc;

            Globals.AllWrite = new StringBuilder();

            using (StreamWriter W = _SW = new StreamWriter(S, Encoding.Unicode))
            {
                WriteSystem();

                foreach (ControlUnit C in _Doc.ControlUnits)
                {
                    WriteOneControlUnit(C);
                }

                // The hash is computed before its own line is written, so it covers exactly the
                // text before it. This matches Read, which strips the hash line before hashing.
                _Doc.File_MD5 = CalculateMD5Hash(Globals.AllWrite.ToString());
                _SW.WriteLine(_Doc.File_MD5);
                Debug.WriteLine(_Doc.File_MD5, "DocSerialize", "Write");
            }
        }

        /// <summary>
        /// Writes a backup stream for a single unit: the shared sections without texts, then only
        /// unit C, with no hash line. ReadFromBackup does not expect a hash.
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
        /// Linear scan of all control units, called once per flag by WriteCUIds. Returns true on
        /// the first unit whose Id matches.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                if (CU.Id == Id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Writes one flag per id from 0 to 29. For example, units with Ids 0 and 2 give "101"
        /// followed by 27 zeros. Ids of 30 or more get no flag. ReadCUId reads the same 30
        /// positions back.
        /// </summary>
        private void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            for (uint ii = 0; ii < 30; ii++)
            {
                if (ControlUnitIdExist(ii))
                    W("1");
                else
                    W("0");
            }

            WL();

            WL("END CUID");
        }

        /// <summary>
        /// Fixed at 1 for this serializer.
        /// </summary>
        public int VersionNumber
        {
            get { return 1; }
        }

        /// <summary>
        /// Reads keyed lines until the END FANCONTROL line. Keys that are absent leave the defaults
        /// of the new FanControl, and unknown keys are ignored.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            // One value holder is reused for the numeric keys. Each key assigns it and copies it
            // out straight away, so one key's value does not carry into another field.
            uint iValue = 0;
            string sName = string.Empty;

            FanControl FC = new FanControl();
            string[] lLine = NextLine(R);
            while (lLine != null && lLine.Length > 0)
            {
                if (CheckEnd(lLine, "FANCONTROL")) break;

                if (lLine[0] == "NAME")
                {
                    Assign(ref sName, lLine);
                    FC.Name = sName;
                }
                else if (lLine[0] == "ID")
                {
                    Assign(ref iValue, lLine);
                    FC.Id = iValue;
                }
                else if (lLine[0] == "GID")
                {
                    Assign(ref iValue, lLine);
                    // The cast keeps only the low byte, so 300 would be stored as 44. SGID is cut
                    // down to 16 bits the same way.
                    FC.GlobalFanControlId = (byte)iValue;
                }
                else if (lLine[0] == "SGID")
                {
                    Assign(ref iValue, lLine);
                    FC.SystemGlobalFanControlId = (UInt16)iValue;
                }

                lLine = NextLine(R);
            }

            return FC;
        }

        /// <summary>
        /// Adds one FanControl to F for each START FANCONTROL record, and stops at END FANCONTROLS.
        /// </summary>
        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            string[] lLine = NextLine(R);
            while (lLine != null && lLine.Length > 0)
            {
                if (CheckEnd(lLine, "FANCONTROLS")) break;

                if (lLine[0] == "START" && lLine[1] == "FANCONTROL")
                {
                    F.Add(ReadFanControl(R));
                }

                lLine = NextLine(R);
            }
        }

        /// <summary>
        /// Writes the NAME, ID, GID and SGID keys that ReadFanControl parses, one level deeper than
        /// the START/END lines.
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
        private void WriteFanControl(StreamWriter W, FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());
            WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
            WL(Indent + "END FANCONTROL");
        }

        /// <summary>
        /// Writes through the shared SW writer.
        /// </summary>
        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(SW, F, Indent);
        }

        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            WL(Indent + "START FANCONTROLS");

            foreach (FanControl FC in F.Items)
            {
                WriteFanControl(W, FC, Indent + "\t");
            }

            WL(Indent + "END FANCONTROLS");
        }

        /// <summary>
        /// Every board is written with one more indent level inside the IOMATRIXBOARDS block that
        /// ReadIOMatrixBoards reads.
        /// </summary>
        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");

            foreach (IOMatrixBoard Matrix in B.Items)
            {
                WriteIOMatrixBoard(Matrix, Indent + "\t", SW);
            }

            WL(Indent + "END IOMATRIXBOARDS");
        }

        /// <summary>
        /// Writes the common keys first and then the payload for the board type. TYPE comes before
        /// any child section, so a reader knows the board kind before it reaches the payload.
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
                // The device is cast to the class for the board type. The cast throws if B.Device
                // is of a different class.
                IOMatrixBoardGeneric GenericMatrix = (IOMatrixBoardGeneric)B.Device;

                WL(Indent + "\tO " + GenericMatrix.Outputs.Count.ToString());
                WL(Indent + "\tI " + GenericMatrix.Inputs.Count.ToString());
                WriteOutputs(GenericMatrix.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(GenericMatrix.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl FanControlMatrix = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W, FanControlMatrix.FanControls,
                    Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl ZoneControlMatrix = (IOMatrixBoardZoneControl)B.Device;

                WL(Indent + "\tSTART ZONES");
                // Writes exactly MaxZonesInZoneControl bare values, one per line. The reader reads
                // the same fixed count without looking for END ZONES, so both sides must use the
                // same constant value.
                for (int ii = 0; ii < _Doc.Constants.MaxZonesInZoneControl; ii++)
                {
                    WL(Indent + "\t\t" + ZoneControlMatrix.Zones[ii].ToString());
                }
                WL(Indent + "\tEND ZONES");
            }

            WL(Indent + "END IOMATRIXBOARD");
        }

        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {
            IOMatrixBoard B = new IOMatrixBoard("", 0, (EBLObject)parent);
            int Outputs = 0, Inputs = 0;
            string sName = string.Empty;
            uint iValue = 0;
            bool bValue = false;

            string[] lLine = NextLine(R);
            while (lLine != null && lLine.Length > 0)
            {
                if (CheckEnd(lLine, "IOMATRIXBOARD")) break;

                if (lLine[0] == "NAME")
                {
                    Assign(ref sName, lLine);
                    B.Name = sName;
                }
                else if (lLine[0] == "ID")
                {
                    Assign(ref iValue, lLine);
                    B.Id = iValue;
                }
                else if (lLine[0] == "LED")
                {
                    Assign(ref bValue, lLine);
                    B.LEDTestOnLastInput = bValue;
                }
                else if (lLine[0] == "TYPE")
                {
                    // Enum.Parse throws if the second token is not an eBoardType member name.
                    B.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), lLine[1]);
                }
                else if (lLine[0] == "I")
                {
                    Assign(ref Inputs, lLine);
                }
                else if (lLine[0] == "O")
                {
                    Assign(ref Outputs, lLine);
                }
                else if (lLine[0] == "START")
                {
                    if (lLine[1] == "INPUTS")
                    {
                        IOMatrixBoardGeneric GenericMatrix = (IOMatrixBoardGeneric)B.Device;
                        // Creates Inputs empty Input objects, sets their parent to the board and
                        // adds them to the generic device, then lets ReadInputs fill the same
                        // objects in place.
                        Input[] lInputs = new Input[Inputs];
                        for (int ii = 0; ii < Inputs; ii++)
                        {
                            lInputs[ii] = new Input();
                            lInputs[ii].Parent = B;
                            GenericMatrix.Inputs.Add(lInputs[ii]);
                        }
                        ReadInputs(R, lInputs, fAddChildren);
                        if (fAddChildren)
                        {
                            foreach (Input In in lInputs)
                            {
                                _Doc.AddSerializing(this, In);
                            }
                        }
                    }
                    else if (lLine[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric GenericMatrix = (IOMatrixBoardGeneric)B.Device;
                        // Outputs are created as RelayOutput objects, get the board as their
                        // parent, and are filled in place by ReadOutputs.
                        Output[] lOutputs = new Output[Outputs];
                        for (int ii = 0; ii < Outputs; ii++)
                        {
                            lOutputs[ii] = new RelayOutput();
                            lOutputs[ii].Parent = B;
                        }
                        ReadOutputs(R, lOutputs);
                        if (fAddChildren)
                        {
                            foreach (Output Out in lOutputs)
                            {
                                _Doc.AddSerializing(this, Out);
                            }
                        }
                    }
                    else if (lLine[1] == "FANCONTROLS")
                    {
                        IOMatrixBoardFanControl FC = (IOMatrixBoardFanControl)B.Device;
                        ReadFanControls(R, FC.FanControls);
                        // Each fan control read is added to the document's fan control list and
                        // reparented to the board.
                        foreach (FanControl FanControlUnit in FC.FanControls.Items)
                        {
                            _Doc.FanControls.Add(FanControlUnit);
                            FanControlUnit.Parent = B;
                        }
                    }
                    else if (lLine[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl ZC = (IOMatrixBoardZoneControl)B.Device;
                        // Reads the next MaxZonesInZoneControl lines as unsigned zone values;
                        // uint.Parse throws on a non-numeric line. The END ZONES line that follows
                        // is then read by the outer loop and ignored.
                        for (int ii = 0; ii < _Doc.Constants.MaxZonesInZoneControl; ii++)
                        {
                            lLine = NextLine(R);
                            ZC.Zones[ii] = uint.Parse(lLine[0]);
                        }
                    }
                }

                lLine = NextLine(R);
            }

            return B;
        }

        /// <summary>
        /// Reads each IOMATRIXBOARD record under theLoop from the shared reader, registering every
        /// board with the document, and stops at END IOMATRIXBOARDS.
        /// </summary>
        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {
            string[] lLine = NextLine();
            while (lLine != null && lLine.Length > 0)
            {
                if (CheckEnd(lLine, "IOMATRIXBOARDS")) break;

                if (lLine[0] == "START" && lLine[1] == "IOMATRIXBOARD")
                {
                    // fAddChildren is true here, so the inputs and outputs of each board are
                    // registered with the document as well.
                    IOMatrixBoard B = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, B);
                }

                lLine = NextLine();
            }
        }
    }
}
