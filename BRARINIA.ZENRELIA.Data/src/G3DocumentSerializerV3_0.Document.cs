/*
 * Reads and writes a configuration document as Unicode text made of tab-indented "START name" and
 * "END name" blocks with one "KEY value" line per setting. Write emits the version line, document
 * type, site identifier and the system-wide sections, then one block per control unit, and finally
 * a line holding an MD5 hash of the text written before it. Read consumes the same layout, sends
 * each top-level block to its reader, compares the trailing hash, and then rebuilds references
 * between objects. The methods share the fields _Doc, _System, _SR/_SW and _CurrentControlUnit,
 * and the Globals.AllRead/AllWrite buffers, so Read or Write must set them before any helper runs.
 */
#region Using Directives

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

 
#endregion

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
    {
        #region Private Methods and Functions

        /// <summary>
        /// Writes one plain display unit block. The common keys are always written. FBPPRINTER is
        /// added only for the Printer type, and the two German FAT counts only for
        /// StatusDisplaysGermany, so a reader must treat those keys as optional. Selectors and
        /// texts are nested one tab deeper, before the closing END line.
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

            if (DU.Type == DisplayUnit.eDisplayUnitType.Printer)
                WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter.ToString());

            if (DU.Type == DisplayUnit.eDisplayUnitType.StatusDisplaysGermany)
            {
                WL(Indent + "\tNUMBEROFFATKY " + DU.NoOfGermanFATKY.ToString());
                WL(Indent + "\tNUMBEROFFATS " + DU.NoOfGermanFATS.ToString());
            }
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            WL(Indent + "END DISPLAYUNIT");
        }

        /// <summary>
        /// Writes a 5054 display unit block. It has the same common keys as WriteDisplayUnit, but
        /// instead of the type-dependent keys it adds the network settings (DHCP, device name, IP,
        /// netmask, gateway, server IP and port). Those string values are written as they are, so
        /// an empty one leaves only the key on its line.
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
        /// Picks a writer for each unit by runtime type and nests every unit block one tab deeper
        /// inside DISPLAYUNITS.
        /// </summary>
        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            WL(Indent + "START DISPLAYUNITS");

            // A unit goes to the first writer whose type it matches, tested in this order: general
            // control panel, V2_11, 5054. A unit matching none of them falls back to the plain
            // WriteDisplayUnit, so the order of these checks decides which block name and keys are
            // written.
            foreach (DisplayUnit DU in L)
            {
                DisplayUnit5054GeneralControlPanel DUGP = DU as DisplayUnit5054GeneralControlPanel;
                if (DUGP != null)
                {
                    WriteDisplayUnit5054GeneralControlPanel(DUGP, Indent + "\t");
                }
                else
                {
                    DisplayUnit5054_V2_11 DUGPUpper = DU as DisplayUnit5054_V2_11;
                    if (DUGPUpper != null)
                    {
                        WriteDisplayUnit5054_V2_11(DUGPUpper, Indent + "\t");
                    }
                    else
                    {
                        DisplayUnit5054 DUU = DU as DisplayUnit5054;
                        if (DUU != null)
                        {
                            WriteDisplayUnit5054(DUU, Indent + "\t");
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
        /// Writes the first line of the file. Read and ReadFromBackup discard this line with their
        /// first RL call.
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
        /// Consumes lines up to and including the END line of block S, so the dispatch loop can
        /// continue with the next top-level block. The content of the skipped block is lost.
        /// </summary>
        private void SkipToEND(string S)
        {
            string[] SA = NextLine();
            while (!CheckEnd(SA, S))
                SA = NextLine();
        }

        #endregion

        #region Public Methods and Functions

        /// <summary>
        /// Loads a whole document from S and replaces the texts and the section data held in doc.
        /// The reader is disposed in the finally block, which with StreamReader also closes S. The
        /// link-fixing passes run only after the file has been fully parsed, because they look up
        /// control units and algorithms that may appear later in the file.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            // AllRead starts empty on every call, so the hash check below covers only this file.
            Globals.AllRead = new StringBuilder();
            _fEBLWin = fEBLWin;
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            string FileMD5 = "";
            StreamReader SR = _SR = new StreamReader(S, Encoding.Unicode);
            try
            {
                string[] SA = null;
                // The first line is the version line, and its value is not checked.
                RL();
                ReadDocumentType();
                string CurrentLine = RL();
                // The site identifier line is optional. When the line after the document type
                // already opens a block, that line is split here and used as the first block.
                // Otherwise the line must parse as a Guid, or a FormatException ends the read.
                if (CurrentLine.StartsWith("START"))
                {
                    SA = CurrentLine.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(CurrentLine);
                    SA = NextLine();
                }
                // Each pass handles one line split into at most two parts, e.g. "START SYSTEM"
                // becomes ["START","SYSTEM"]. The loop stops at end of input (SA null) or at a
                // one-token line, which is the hash. Lines with two or more parts that are not
                // START lines, or that name an unknown block, are passed over.
                for (; SA?.Length > 1; SA = NextLine())
                {
                    if (SA[0] == "START")
                    {
                        if (SA[1] == "DOCUMENTHISTORY")
                        {
                            ReadDocumentHistory();
                            continue;
                        }
                        if (SA[1] == "CUID")
                        {
                            ReadCUId();
                            continue;
                        }
                        if (SA[1] == "CONVENTION")
                        {
                            ReadConvention();
                            continue;
                        }
                        if (SA[1] == "ALGORITHMS")
                        {
                            ReadAlgorithms();
                            continue;
                        }
                        if (SA[1] == "OUTPUTSIGNALPERIODS")
                        {
                            ReadOutputSignalPeriods();
                            continue;
                        }
                        if (SA[1] == "SYSTEM")
                        {
                            ReadSystem();
                            continue;
                        }
                        if (SA[1] == "EBLG3CONTROLUNIT")
                        {
                            // The three control unit block names differ only in the class that is
                            // created. In each case the unit is filled by ReadControlUnit and
                            // added to the document, and only then are its interlocking
                            // combinations bound by Id to the matching input and output, because
                            // the lookups search the document.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination Comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                                Comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                            }
                            continue;
                        }
                        if (SA[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination Comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                                Comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                            }
                            continue;
                        }
                        if (SA[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination Comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                                Comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                            }
                            continue;
                        }
                        if (SA[1] == "TEXTS")
                        {
                            // Existing records are removed first, so the file's texts replace the
                            // current ones instead of being added to them.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                            continue;
                        }
                        if (SA[1] == "TIMECHANNELS")
                        {
                            ReadTimeChannels();
                            continue;
                        }
                        if (SA[1] == "NATIONALHOLIDAYS")
                        {
                            ReadNationalHolidays();
                            continue;
                        }
                        if (SA[1] == "EXTERNALFAULTS")
                        {
                            ReadExternalFaults();
                            continue;
                        }
                        if (SA[1] == "FANPHASEFAULTS")
                        {
                            ReadFanPhaseFaults();
                            continue;
                        }
                        if (SA[1] == "TECHNICALWARNINGS")
                        {
                            ReadTechnicalWarnings();
                            continue;
                        }
                        if (SA[1] == "EXTERNALTIMECHANNELS")
                        {
                            ReadExternalTimeChannels();
                            continue;
                        }
                    }
                }
                // The single token is the hash written by Write. It is removed from the end of
                // AllRead together with two more characters. With a 32-character hash, 34
                // characters are cut, so Read_MD5 is computed over the same text that Write
                // hashed, and the caller can compare File_MD5 with Read_MD5.
                if (SA?.Length == 1)
                {
                    FileMD5 = SA[0];
                    doc.File_MD5 = FileMD5;
                    int RemoveStartIndex = Globals.AllRead.Length - FileMD5.Length - 2;
                    int RemoveLength = FileMD5.Length + 2;
                    Globals.AllRead.Remove(RemoveStartIndex, RemoveLength);
                    doc.Read_MD5 = CalculateMD5Hash(Globals.AllRead.ToString());
                }

            }
            finally
            {
                SR?.Dispose();
            }
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlLoopUnits();
            UpdateFanControlForInputs();
            Update4400iAlgorithms();
            // The upgrade to level 300 runs only when fEBLWin is set. Modified is cleared last so
            // that changes made by the passes above do not mark the document as edited.
            if (fEBLWin)
            {
                DocumentUpgradeHelper.Upgrade(_Doc, 300);
            }
            doc.Modified = false;
        }

        /// <summary>
        /// For algorithms whose loop unit type is Smoke4400i, five known Ids are replaced by their
        /// 4400i-specific counterparts. Any other Id, and algorithms of other loop unit types, are
        /// left unchanged.
        /// </summary>
        void Update4400iAlgorithms()
        {
            foreach (Algorithm A in _Doc.Algorithms)
            {
                if (A.LoopUnitType == (uint)BasicDataTypes.eLoopUnitType.Smoke4400i)
                {
                    if (A.Id == (uint)BasicDataTypes.eAlgorithms.MeasurementValue)
                    {
                        A.Id = (uint)BasicDataTypes.eAlgorithms.MeasurementValue4400i;
                    }
                    else if (A.Id == (uint)BasicDataTypes.eAlgorithms.Classic4400iLowerSensorHead)
                    {
                        A.Id = (uint)BasicDataTypes.eAlgorithms.Classic4400iLowerSensorHead4400i;
                    } 
                    else if (A.Id == (uint)BasicDataTypes.eAlgorithms.Classic4400iUpperSensorHead)
                    {
                        A.Id = (uint)BasicDataTypes.eAlgorithms.Classic4400iUpperSensorHead4400i;
                    } 
                    else if (A.Id == (uint)BasicDataTypes.eAlgorithms.Classic4400iLowerSensorHeadWithLAT)
                    {
                        A.Id = (uint)BasicDataTypes.eAlgorithms.Classic4400iLowerSensorHeadWithLAT4400i;
                    } 
                    else if (A.Id == (uint)BasicDataTypes.eAlgorithms.Classic4400iUpperSensorHeadWithLAT)
                    {
                        A.Id = (uint)BasicDataTypes.eAlgorithms.Classic4400iUpperSensorHeadWithLAT4400i;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the accumulated read and write text to two temporary files and starts an external
        /// program that compares them. It does nothing unless both buffers exist.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null || Globals.AllWrite == null)
            {
                return;
            }
            var readString = Globals.AllRead.ToString();
            var writeString = Globals.AllWrite.ToString();
            var readFile = System.IO.Path.GetTempFileName();
            var writeFile = System.IO.Path.GetTempFileName();

            var readStream = File.OpenWrite(readFile);
            var writeStream = File.OpenWrite(writeFile);

            StreamWriter rw = new StreamWriter(readStream);
            rw.Write(readString);
            rw.Close();
            StreamWriter ww = new StreamWriter(writeStream);
            ww.Write(writeString);
            ww.Close();
            Tools.LaunchProcess("C:\\Program Files\\WinMerge2011\\WinMergeU.exe", "\"" + readFile + "\" \"" + writeFile + "\"");
        }

        /// <summary>
        /// The first token must be the exact, case-sensitive name of an eDocumentType member.
        /// Otherwise Enum.Parse throws an ArgumentException.
        /// </summary>
        private void ReadDocumentType()
        {
            string[] SA = NextLine();
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), SA[0]);
        }

        /// <summary>
        /// Reads a backup stream made by Write(doc, S, C). Control unit blocks are always read and
        /// added. The document-wide sections are read only when fFirstControlUnit is true and are
        /// skipped otherwise, so restoring several control units keeps the shared sections from the
        /// first one. Unlike Read, this method requires the site identifier line, does not check a
        /// hash and runs none of the link-fixing passes.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            StreamReader SR = _SR = new StreamReader(S, Encoding.Unicode);
            try
            {
                string[] SA = null;
                RL();
                ReadDocumentType();
                string CurrentLine = RL();
                doc.SiteIdentifier = new Guid(CurrentLine);
                SA = NextLine();
                for (; SA?.Length > 1; SA = NextLine())
                {
                    if (SA[0] == "START")
                    {
                        if (SA[1] == "DOCUMENTHISTORY")
                        {
                            if (fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                            continue;
                        }
                        if (SA[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                            continue;
                        }
                        if (SA[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                            continue;
                        }
                        if (SA[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                            continue;
                        }
                        if (SA[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                            continue;
                        }
                        if (SA[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                            continue;
                        }
                        if (SA[1] == "EBLG3CONTROLUNIT")
                        {
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination Comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                                Comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                            }
                            continue;
                        }
                        if (SA[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination Comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                                Comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                            }
                            continue;
                        }
                        if (SA[1] == "EBLG3CONTROLUNIT_EBLONE")
                        {
                            _CurrentControlUnit = new EBLOneControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);
                            foreach (InterlockingCombination Comb in _CurrentControlUnit.InterlockingCombinations)
                            {
                                Comb.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                                Comb.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Comb.Id);
                            }
                            continue;
                        }
                        if (SA[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                            continue;
                        }
                        if (SA[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                            continue;
                        }
                        if (SA[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                            continue;
                        }
                        if (SA[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                            continue;
                        }
                        if (SA[1] == "FANPHASEFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadFanPhaseFaults();
                            else
                                SkipToEND("FANPHASEFAULTS");
                            continue;
                        }
                        if (SA[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                                ReadTechnicalWarnings();
                            else
                                SkipToEND("TECHNICALWARNINGS");
                            continue;
                        }
                        if (SA[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                            continue;
                        }
                    }
                }
            }
            finally
            {
                SR?.Dispose();
            }
            doc.Modified = false;
        }

        /// <summary>
        /// Rebuilds each control unit's selective alarm presentation list so that every entry
        /// points to the actual control unit object found by its Id. Entries whose Id matches no
        /// control unit in the document are dropped.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                // The new entries are collected in a separate collection and swapped in after the
                // loop, because changing the list while it is being enumerated would throw.
                SelectiveAlarmPresentationControlUnitCollection C = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit ApsCurrentCu in CU.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit CuLink = _Doc.FindControlUnit(ApsCurrentCu.Id);
                    if (CuLink != null)
                    {
                        AlarmPresentationSelectedControlUnit NewAps =
                            new AlarmPresentationSelectedControlUnit(CuLink) { Parent = CU.SelectiveAlarmPresentationControlUnits };
                        C.Add(NewAps);
                    }
                }
                CU.SelectiveAlarmPresentationControlUnits.Clear();
                CU.SelectiveAlarmPresentationControlUnits.AddRange(C.ToArray());
            }
        }

        /// <summary>
        /// Reads the line of 30 flags written by WriteCUIds. After trimming, the line must have at
        /// least 30 characters. Character i sets flag i, where '0' means false and any other
        /// character means true. For example, "1100…" marks IDs 0 and 1 as present. The second RL
        /// consumes the END CUID line.
        /// </summary>
        private void ReadCUId()
        {
            // This local variable hides the field. The cast throws if the document is not a
            // DocumentG3.
            DocumentG3 _Doc = (DocumentG3)this._Doc;
            string S = RL();
            S = S.Trim();
            for (int i = 0; i < 30; i++)
            {
                if (S[i] == '0')
                    _Doc.CUId[i] = false;
                else
                    _Doc.CUId[i] = true;
            }
            S = RL();
        }

        /// <summary>
        /// Returns the hash as 32 uppercase hex characters, two per byte. The input is encoded as
        /// ASCII, so every non-ASCII character is hashed as '?', and texts that differ only in such
        /// characters give the same hash.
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
        /// Sets the current control unit before writing it, because the nested writers read
        /// _CurrentControlUnit.
        /// </summary>
        private void WriteOneControlUnit(ControlUnit C, bool fForBackup = false)
        {
            _CurrentControlUnit = C;
            WriteControlUnit(C, fForBackup);
        }

        /// <summary>
        /// Writes the document header and the system-wide sections in a fixed order. Read accepts
        /// the blocks in any order, but its fixed first lines expect the version, the type and the
        /// site identifier first. For a backup the document texts are left out.
        /// </summary>
        private void WriteSystem(bool fForBackup = false)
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
            WriteSystemData();
            if (!fForBackup)
                WriteTexts(_Doc.Texts, string.Empty);
        }

        /// <summary>
        /// Writes the full document to S and closes it through the writer's disposal. AllWrite is
        /// reset first so that the hash covers only this output. The hash is computed before its
        /// own line is written, so the final line is not part of the hashed text.
        /// </summary>
        public void Write(IDocument doc, Stream S)
        {
            _Doc = doc;
            Globals.AllWrite = new StringBuilder();

            StreamWriter SW = _SW = new StreamWriter(S, Encoding.Unicode);
            try
            {
                WriteSystem();
                foreach (ControlUnit CU in _Doc.ControlUnits)
                    WriteOneControlUnit(CU);
                _Doc.File_MD5 = CalculateMD5Hash(Globals.AllWrite.ToString());
                SW.WriteLine(_Doc.File_MD5);
            }
            finally
            {
                SW?.Dispose();
            }
        }

        /// <summary>
        /// Writes a backup of a single control unit together with the system sections, without
        /// texts and without a hash line, in the form that ReadFromBackup expects.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            _Doc = doc;
            StreamWriter SW = _SW = new StreamWriter(S, Encoding.Unicode);
            try
            {
                WriteSystem(true);
                WriteOneControlUnit(C, true);
            }
            finally
            {
                SW?.Dispose();
            }
        }

        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
                if (CU.Id == Id)
                    return true;
            return false;
        }

        /// <summary>
        /// Writes one line holding a tab and 30 characters, where character i is '1' when a control
        /// unit with Id i exists. For example, units 0 and 2 give "101" followed by 27 zeros. Ids
        /// of 30 or above are not recorded.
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

        public int VersionNumber
        {
            get { return 1; }
        }

        /// <summary>
        /// Reads FANCONTROL keys until the matching END line, an empty line or end of input. The
        /// shared buffer U is overwritten for each numeric key. GID is narrowed to byte and SGID to
        /// UInt16 when assigned. Keys that are not recognized are ignored.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            uint U = 0;
            string S = string.Empty;
            FanControl FC = new FanControl();
            string[] SA = NextLine(R);
            while (SA != null && SA.Length != 0 && !CheckEnd(SA, "FANCONTROL"))
            {
                if (SA[0] == "NAME")
                {
                    Assign(ref S, SA);
                    FC.Name = S;
                }
                else if (SA[0] == "ID")
                {
                    Assign(ref U, SA);
                    FC.Id = U;
                }
                else if (SA[0] == "GID")
                {
                    Assign(ref U, SA);
                    FC.GlobalFanControlId = (byte)U;
                }
                else if (SA[0] == "SGID")
                {
                    Assign(ref U, SA);
                    FC.SystemGlobalFanControlId = (UInt16)U;
                }
                SA = NextLine(R);
            }
            return FC;
        }

        /// <summary>
        /// Adds one FanControl to F for each START FANCONTROL line until END FANCONTROLS. Other
        /// lines in between are passed over.
        /// </summary>
        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            string[] SA = NextLine(R);
            while (SA != null && SA.Length != 0 && !CheckEnd(SA, "FANCONTROLS"))
            {
                if (SA[0] == "START" && SA[1] == "FANCONTROL")
                {
                    F.Add(ReadFanControl(R));
                }
                SA = NextLine(R);
            }
        }
        /// <summary>
        /// Both overloads write the same block through WL.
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
            WriteFanControls(SW, F, Indent);
        }
        /// <summary>
        /// Each fan control block is nested one tab deeper than the FANCONTROLS wrapper.
        /// </summary>
        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            WL(Indent + "START FANCONTROLS");
            foreach (FanControl FC in F.Items)
                WriteFanControl(W, FC, Indent + "\t");
            WL(Indent + "END FANCONTROLS");
        }

        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard IOMB in B.Items)
                WriteIOMatrixBoard(IOMB, Indent + "\t", SW);
            WL(Indent + "END IOMATRIXBOARDS");
        }

        /// <summary>
        /// Writes one IO matrix board. The keys that follow TYPE depend on the board type, and
        /// Device is cast to the class that matches it, so a Device of another class makes the cast
        /// throw. Board types other than the three handled here get only the common keys.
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
                IOMatrixBoardGeneric D = (IOMatrixBoardGeneric)B.Device;
                // The output and input counts are written before the two lists.
                WL(Indent + "\tO " + D.Outputs.Count.ToString());
                WL(Indent + "\tI " + D.Inputs.Count.ToString());
                WriteOutputs(D.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(D.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl D = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W, D.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl D = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\tSTART ZONES");
                // Exactly MaxZonesInZoneControl zone values are written, one per line, so Zones
                // must have at least that many entries, or indexing throws.
                for (int j = 0; j < _Doc.Constants.MaxZonesInZoneControl; j++)
                    WL(Indent + "\t\t" + D.Zones[j].ToString());
                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }
        #endregion
    }
}
