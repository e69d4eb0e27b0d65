/*
 * Reads and writes a line-based G3 document format whose sections are framed by "START name" and
 * "END name" lines and whose records are key-value lines such as "NAME x" or "ID 5". Writing goes
 * through the WL and W helpers on the Unicode StreamWriter kept in _SW. Reading goes through RL
 * and NextLine on the StreamReader kept in _SR. Both directions share _Doc and
 * _CurrentControlUnit, so a public entry point must set them before any section helper runs.
 * ReadFromBackup dispatches on section names, and the Update methods afterwards replace stored IDs
 * with references looked up across the whole document.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using BRARINIA.ZENRELIA.Types;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// G3 Serializer with selective alarm presentations.
    /// </summary>
    public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {
        /// <summary>
        /// Writes the texts held in Globals.AllRead and Globals.AllWrite to two new temporary files
        /// and starts an external program at a fixed path with both quoted file paths as arguments.
        /// It does nothing unless both builders are set.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null ||
                Globals.AllWrite == null) return;

            string readText = Globals.AllRead.ToString();
            string writtenText = Globals.AllWrite.ToString();
            string readTempFile = Path.GetTempFileName();
            string writtenTempFile = Path.GetTempFileName();
            FileStream fs;
            FileStream fs2;
            fs = File.OpenWrite(readTempFile);
            fs2 = File.OpenWrite(writtenTempFile);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(readText);
            sw.Close();
            StreamWriter sw2 = new StreamWriter(fs2);
            sw2.Write(writtenText);
            sw2.Close();
            Common.Tools.Tools.LaunchProcess(@"C:\Program Files\WinMerge2011\WinMergeU.exe", @"""" + readTempFile + @""" """ + writtenTempFile + @"""");
        }

        private void ReadDocumentType()
        {
            // The first token of the next line must be an exact eDocumentType member name;
            // Enum.Parse throws for any other value.
            string[] sA = NextLine();
            _Doc.DocumentType = (eDocumentType)System.Enum.Parse(typeof(eDocumentType), sA[0]);
        }

        /// <summary>
        /// When reading versiondependent ID, for example in selective presentation
        /// we cannot search where the id exist in the entire document, because
        /// the version number is incremented while reading an entire document.
        /// If we don't have this problem we don't have to ReadFromBackup
        /// </summary>
        public void ReadFromBackup(IDocument doc, System.IO.Stream S, bool fFirstControlUnit)
        {
            // _System must be set here because the control unit constructors further down receive
            // it.
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            // Keeping the reader in _SR lets RL, NextLine and the section readers consume the same
            // stream. The using block disposes the reader, and with it the underlying stream, when
            // parsing ends.
            StreamReader SR = _SR = new StreamReader(S, Encoding.Unicode);
            using (SR)
            {
                string[] s = null;
                // The first line is read and discarded; only the second line decides what follows.
                // If it is not a START line, it must parse as a Guid, otherwise the constructor
                // throws FormatException.
                string s0 = RL();
                s0 = RL();
                if (s0.StartsWith("START"))
                {
                    // Splitting into at most two parts keeps the whole section name in s[1], so
                    // "START CUID" becomes ["START", "CUID"].
                    s = s0.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(s0);
                    s = NextLine();
                }
                // Parsing stops when NextLine returns null or a line with a single token.
                while (s != null && s.Length > 1)
                {
                    // Only START lines dispatch. Other lines at this level, and the contents of
                    // unlisted sections, are passed over one line at a time.
                    if (s[0] == "START")
                    {
                        if (s[1] == "DOCUMENTHISTORY")
                        {
                            // The shared sections are loaded only for the first control unit. For
                            // later units they are consumed with SkipToEND, so the data already in
                            // the document is kept and the stream stays positioned after the
                            // section.
                            if (fFirstControlUnit)
                            {
                                ReadDocumentHistory();
                            }
                            else
                            {
                                SkipToEND("DOCUMENTHISTORY");
                            }
                        }
                        else if (s[1] == "CUID")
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
                        else if (s[1] == "CONVENTION")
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
                        else if (s[1] == "ALGORITHMS")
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
                        else if (s[1] == "OUTPUTSIGNALPERIODS")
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
                        else if (s[1] == "SYSTEM")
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
                        else if (s[1] == "EBLG3CONTROLUNIT")
                        {
                            // The unit starts with an empty name and ID 0 and is filled by
                            // ReadControlUnit. Interlocking combinations are resolved only after
                            // AddSerializing has handed the unit to _Doc; each combination's Id
                            // serves as the interlocking index for the input and output lookups.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination interlockCombination in _CurrentControlUnit.InterlockingCombinations)
                            {
                                interlockCombination.SelectedInput = _Doc.FindInputWithInterlockingIndex((ControlUnit)_CurrentControlUnit, (int)interlockCombination.Id);
                                interlockCombination.SelectedOutput = _Doc.FindOutputWithInterlockingIndex((ControlUnit)_CurrentControlUnit, (int)interlockCombination.Id);
                            }
                        }
                        else if (s[1] == "EBLG3CONTROLUNIT_V25")
                        {
                            // Same handling as the section above, but the unit is created as a
                            // G3ControlUnitWithMB5012 and read with the V25 reader.
                            _CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
                            ReadControlUnit_V25();
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (InterlockingCombination interlockCombination in _CurrentControlUnit.InterlockingCombinations)
                            {
                                interlockCombination.SelectedInput = _Doc.FindInputWithInterlockingIndex((ControlUnit)_CurrentControlUnit, (int)interlockCombination.Id);
                                interlockCombination.SelectedOutput = _Doc.FindOutputWithInterlockingIndex((ControlUnit)_CurrentControlUnit, (int)interlockCombination.Id);
                            }
                        }
                        else if (s[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                // Clearing first means the records read from the stream replace
                                // the existing ones instead of being added after them.
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                            {
                                SkipToEND("TEXTS");
                            }
                        }
                        else if (s[1] == "TIMECHANNELS")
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
                        else if (s[1] == "NATIONALHOLIDAYS")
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
                        else if (s[1] == "EXTERNALFAULTS")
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
                        else if (s[1] == "TECHNICALWARNINGS")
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
                        else if (s[1] == "EXTERNALTIMECHANNELS")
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
                    s = NextLine();
                }
            }
            // The document is marked unmodified once loading has finished.
            _Doc.Modified = false;
        }

        /// <summary>
        /// For each control unit, rebuilds its selective alarm presentation list so that every
        /// entry wraps the control unit that _Doc.FindControlUnit returns for the entry's Id.
        /// Entries whose Id matches no control unit are dropped. For example, if a unit lists IDs 2
        /// and 7 and only unit 2 exists, the list ends with a single entry for unit 2.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit theControlUnit in _Doc.ControlUnits)
            {
                // New entries are gathered in a separate collection because the original list is
                // still being enumerated while the lookups run.
                SelectiveAlarmPresentationControlUnitCollection items = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit selContrUnit in theControlUnit.SelectiveAlarmPresentationControlUnits)
                {
                    // find the control unit with the ID:
                    ControlUnit theFoundControlUnit = _Doc.FindControlUnit(selContrUnit.Id);
                    if (theFoundControlUnit != null)
                    {
                        AlarmPresentationSelectedControlUnit dc = new AlarmPresentationSelectedControlUnit(theFoundControlUnit);
                        dc.Parent = theControlUnit.SelectiveAlarmPresentationControlUnits;
                        items.Add(dc);
                    }
                }
                // Clear followed by AddRange refills the same collection object, which is also the
                // Parent assigned to each new entry.
                theControlUnit.SelectiveAlarmPresentationControlUnits.Clear();
                theControlUnit.SelectiveAlarmPresentationControlUnits.AddRange(items.ToArray());
            }
        }

        /// <summary>
        /// Reads the CUID body written by WriteCUIds. After trimming, it expects at least 30
        /// characters, one per control unit ID 0 to 29. A '0' clears the flag and any other
        /// character sets it, so "1100" followed by zeros marks IDs 0 and 1. A shorter line throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void ReadCUId()
        {
            var doc = (DocumentG3)_Doc;
            string theString = RL();
            theString = theString.Trim();
            for (int i = 0; i < 30; i++)
            {
                if (theString[i] == '0')
                {
                    doc.CUId[i] = false;
                }
                else
                {
                    doc.CUId[i] = true;
                }
            }
            // This second read consumes the "END CUID" line, so the caller's loop resumes at the
            // next section.
            theString = RL();
        }


        /// <summary>
        /// The input is encoded as ASCII, so any character outside that range becomes '?' before
        /// hashing. Each of the 16 hash bytes is then formatted as two uppercase hex digits, which
        /// always gives a 32-character string.
        /// </summary>
        public string CalculateMD5Hash(string input)
        {
            MD5 md5 = MD5.Create();
            byte[] inputBytes = Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }


        public void Write(IDocument doc, System.IO.Stream S)
        {
            _Doc = doc;
            // The builder is reset at the start of the call, and its final contents are hashed
            // into the last line of the stream.
            Globals.AllWrite = new StringBuilder();
            StreamWriter SW = _SW = new StreamWriter(S, Encoding.Unicode);
            using (SW)
            {
                // Sections are written in a fixed order: header data first, then system-wide
                // tables, then texts, and finally one block per control unit.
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
                foreach (ControlUnit theCU in _Doc.ControlUnits)
                {
                    // _CurrentControlUnit is updated before each unit is written so that helpers
                    // reading it see the unit being written.
                    _CurrentControlUnit = theCU;
                    // The MB5012 subtype uses the V25 writer, which ReadFromBackup recognises by
                    // its EBLG3CONTROLUNIT_V25 section name.
                    if (theCU is G3ControlUnitWithMB5012)
                    {
                        WriteControlUnit_V25(theCU, false);
                    }
                    else
                    {
                        WriteControlUnit(theCU, false);
                    }
                }
                // The hash is written as the final line, after every section.
                SW.WriteLine(CalculateMD5Hash(Globals.AllWrite.ToString()));
            }
        }

        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            // Writes one control unit together with the shared sections it needs. Compared with
            // the full Write, this omits the document type, document history, fan phase faults,
            // texts and the trailing hash line, and it does not reset Globals.AllWrite.
            _CurrentControlUnit = C;
            _Doc = doc;
            System.IO.StreamWriter SW = _SW = new StreamWriter(S, Encoding.Unicode);
            using (SW)
            {
                WriteVersion();
                // We don't write a complete document, because only
                // the control unit is written to a file,
                // therefore Texts is not written:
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
        /// Performs a linear scan of all control units. WriteCUIds calls it once for each of the 30
        /// IDs.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit theCU in _Doc.ControlUnits)
            {
                if (theCU.Id == Id)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes a tab and then exactly 30 digits, one per ID from 0 to 29, with '1' where a
        /// control unit has that ID. Units with IDs 0 and 2 give "\t101" followed by 27 zeros. IDs
        /// of 30 or more are not represented. ReadCUId trims the leading tab when reading this line
        /// back.
        /// </summary>
        private void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            for (uint i = 0; i < 30u; i++)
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

        public int VersionNumber
        {
            // The version number is the constant 1.
            get { return 1; }
        }

        /// <summary>
        /// Reads key-value lines up to "END FANCONTROL" and ignores any unknown key. GID is
        /// truncated to a byte and SGID to a ushort, so a GID of 300 becomes 44. The scratch
        /// variable ui is shared between keys, which is harmless because each value is assigned
        /// immediately after it is parsed.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            uint ui = 0;
            string s = string.Empty;
            FanControl item = new FanControl();

            string[] theStrings = NextLine(R);
            while (theStrings != null && theStrings.Length > 0 && !CheckEnd(theStrings, "FANCONTROL"))
            {
                if (theStrings[0] == "NAME")
                {
                    Assign(ref s, theStrings); item.Name = s;
                }
                else if (theStrings[0] == "ID")
                {
                    Assign(ref ui, theStrings); item.Id = ui;
                }
                else if (theStrings[0] == "GID")
                {
                    Assign(ref ui, theStrings); item.GlobalFanControlId = (byte)ui;
                }
                else if (theStrings[0] == "SGID")
                {
                    Assign(ref ui, theStrings); item.SystemGlobalFanControlId = (ushort)ui;
                }
                theStrings = NextLine(R);
            }
            return item;
        }
        /// <summary>
        /// Uses the default serialization stream _SR
        /// </summary>
        private void ReadFanControls(EBLObjectCollection<FanControl> F)
        {
            ReadFanControls(SR, F);
        }
        /// <summary>
        /// Uses the input stream
        /// </summary>
        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            // Reads up to "END FANCONTROLS". Each "START FANCONTROL" line adds one parsed fan
            // control to F, and a START line with no second token throws.
            string[] S = NextLine(R);
            while (S != null && S.Length > 0 && !CheckEnd(S, "FANCONTROLS"))
            {
                if (S[0] == "START" && S[1] == "FANCONTROL")
                {
                    F.Add(ReadFanControl(R));
                }
                S = NextLine(R);
            }
        }

        /// <summary>
        /// Writes the four keys in the layout that ReadFanControl parses.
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
        /// Emits the same lines through WL as the overload above.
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
            // Delegates to the writer overload, passing the serializer's own writer.
            WriteFanControls(SW, F, Indent);
        }
        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            // Each fan control is nested one tab deeper than the enclosing START and END lines.
            WL(Indent + "START FANCONTROLS");
            foreach (FanControl fc in F.Items)
            {
                WriteFanControl(W, fc, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }

        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            // Each board is written one tab deeper, passing SW as the writer.
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard board in B.Items)
            {
                WriteIOMatrixBoard(board, Indent + "\t", SW);
            }
            WL(Indent + "END IOMATRIXBOARDS");
        }


        /// <summary>
        /// Writes the common fields and then a body that depends on BoardType. B.Device is cast to
        /// the device class matching BoardType, so a mismatch throws InvalidCastException.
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
                IOMatrixBoardGeneric iomg = (IOMatrixBoardGeneric)B.Device;
                WL(Indent + "\tO " + iomg.Outputs.Count.ToString());
                WL(Indent + "\tI " + iomg.Inputs.Count.ToString());
                WriteOutputs(iomg.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(iomg.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl imfc = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W, imfc.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl iomzc = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\tSTART ZONES");
                // Writes exactly MaxZonesInZoneControl lines, one zone value each, which matches
                // the fixed-count loop in ReadIOMatrixBoard.
                for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                {
                    WL(Indent + "\t\t" + iomzc.Zones[i].ToString());
                }
                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }

        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {
            IOMatrixBoard IOMB = new IOMatrixBoard("", 0, (EBLObject)parent);
            int numOfOutputs = 0;
            int numOfInputs = 0;
            string s = string.Empty;
            uint ui = 0;
            bool b = false;

            string[] theStrings = NextLine(R);
            while (theStrings != null && theStrings.Length > 0 && !CheckEnd(theStrings, "IOMATRIXBOARD"))
            {
                if (theStrings[0] == "NAME")
                {
                    Assign(ref s, theStrings); IOMB.Name = s;
                }
                else if (theStrings[0] == "ID")
                {
                    Assign(ref ui, theStrings); IOMB.Id = ui;
                }
                else if (theStrings[0] == "LED")
                {
                    Assign(ref b, theStrings); IOMB.LEDTestOnLastInput = b;
                }
                else if (theStrings[0] == "TYPE")
                {
                    // Enum.Parse throws if the value is not an exact eBoardType member name.
                    IOMB.BoardType = (IOMatrixBoard.eBoardType)System.Enum.Parse(typeof(IOMatrixBoard.eBoardType), theStrings[1]);
                }
                else if (theStrings[0] == "I")
                {
                    // The count only preallocates the array. For example, "I 8" makes the INPUTS
                    // block fill 8 new Input objects.
                    Assign(ref numOfInputs, theStrings);
                }
                else if (theStrings[0] == "O")
                {
                    Assign(ref numOfOutputs, theStrings);
                }
                else if (theStrings[0] == "START")
                {
                    if (theStrings[1] == "INPUTS")
                    {
                        IOMatrixBoardGeneric iomg = (IOMatrixBoardGeneric)IOMB.Device;
                        Input[] inputs = new Input[numOfInputs];
                        for (int i = 0; i < numOfInputs; i++)
                        {
                            // Each input receives its parent and is added to the generic device
                            // before ReadInputs fills in its fields.
                            inputs[i] = new Input { Parent = IOMB };
                            iomg.Inputs.Add(inputs[i]);
                        }
                        ReadInputs(R, inputs, fAddChildren);
                        if (fAddChildren)
                        {
                            foreach (Input I in inputs)
                            {
                                _Doc.AddSerializing(this, I);
                            }
                        }
                    }
                    else if (theStrings[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric iomg = (IOMatrixBoardGeneric)IOMB.Device;
                        Output[] Outputs = new Output[numOfOutputs];
                        for (int i = 0; i < numOfOutputs; i++)
                        {
                            // Every output is created as a RelayOutput whose parent is the board,
                            // and ReadOutputs then fills the preallocated array.
                            Outputs[i] = new RelayOutput { Parent = IOMB };
                        }
                        ReadOutputs(R, Outputs);
                        if (fAddChildren)
                        {
                            foreach (Output O in Outputs)
                            {
                                _Doc.AddSerializing(this, O);
                            }
                        }
                    }
                    else if (theStrings[1] == "FANCONTROLS")
                    {
                        // The parent of each fan control is set only after the whole list has been
                        // read.
                        ReadFanControls(R, ((IOMatrixBoardFanControl)IOMB.Device).FanControls);
                        foreach (FanControl fc in ((IOMatrixBoardFanControl)IOMB.Device).FanControls.Items)
                        {
                            fc.Parent = IOMB;
                        }
                    }
                    else if (theStrings[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl iomzc = (IOMatrixBoardZoneControl)IOMB.Device;
                        // Reads exactly MaxZonesInZoneControl lines and parses each first token
                        // with uint.Parse, which throws on non-numeric text. The "END ZONES" line
                        // is then read at the bottom of the loop, where it matches no key and is
                        // passed over.
                        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                        {
                            theStrings = NextLine(R);
                            iomzc.Zones[i] = uint.Parse(theStrings[0]);
                        }
                    }
                }
                theStrings = NextLine(R);
            }
            return IOMB;
        }

        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {
            // Reads from the default reader up to "END IOMATRIXBOARDS". Each board is read with
            // fAddChildren set to true, so its inputs and outputs are registered with _Doc, and
            // the board itself is registered afterwards.
            string[] theStrings = NextLine();
            while (theStrings != null && theStrings.Length > 0 && !CheckEnd(theStrings, "IOMATRIXBOARDS"))
            {
                if (theStrings[0] == "START" && theStrings[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard theBoard = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, theBoard);
                }
                theStrings = NextLine();
            }
        }


        /// <summary>
        /// Links every loop unit that implements IFanController to the fan control whose
        /// system-global ID matches its stored FanControlSystemGlobalId. The lookup searches all of
        /// _Doc, so this call only finds boards that have already been read.
        /// </summary>
        public void UpdateFanControlLoopUnits()
        {
            foreach (ControlUnit cu in _Doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    foreach (LoopUnit lu in l.AllLoopUnits)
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
        /// For each input of type GI_ASSIGN_FAN_CONTROL that has a trigger, stores in the trigger's
        /// Tag the fan control whose system-global ID equals the trigger Id. The Id is truncated to
        /// ushort first, so an Id of 65537 looks up 1. Inputs without a trigger are left unchanged.
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            foreach (Input I in _Doc.Inputs)
            {
                if (I.Type.Id == (uint)eInputType.GI_ASSIGN_FAN_CONTROL)
                {
                    if (I.Trigger != null)
                    {
                        I.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((ushort)I.Trigger.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Reads NAME, ID and HID up to "END WEBSERVERUNIT", with the current control unit as
        /// parent.
        /// </summary>
        private WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit wu = new WebserverUnit("", 0, _CurrentControlUnit);
            uint ui = 0;
            string s = string.Empty;
            string[] theStrings = NextLine();
            while (theStrings != null && theStrings.Length > 0 && !CheckEnd(theStrings, "WEBSERVERUNIT"))
            {
                if (theStrings[0] == "NAME")
                {
                    Assign(ref s, theStrings); wu.Name = s;
                }
                else if (theStrings[0] == "ID")
                {
                    Assign(ref ui, theStrings); wu.Id = ui;
                }
                else if (theStrings[0] == "HID")
                {
                    Assign(ref s, theStrings); wu.HardwareId = s;
                }
                theStrings = NextLine();
            }
            // A companion file is loaded only when _fEBLWin is set and the hardware ID contains no
            // invalid file-name characters.
            if (_fEBLWin && IsFileNamePart(wu.HardwareId))
            {
                string hardwareId = wu.HardwareId;
                if (hardwareId == string.Empty)
                {
                    // An empty hardware ID is replaced by a fixed six-zero string, so the file
                    // name always has a hardware part.
                    hardwareId = @"000000";
                }
                if (_Doc.FilePath.Length > 0)
                {
                    // The companion file sits beside the document and takes the document's base
                    // name, the hardware ID and a two-digit control unit ID. For a document
                    // "dir/site.ext", hardware ID "A1" and control unit 3, the result is
                    // "dir/site.A1CU03.eblweb". If FilePath is empty, FileName is left as it was,
                    // but the unit is still asked to read.
                    wu.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", System.IO.Path.Combine(System.IO.Path.GetDirectoryName(_Doc.FilePath), System.IO.Path.GetFileNameWithoutExtension(_Doc.FilePath)), hardwareId, wu.ParentControlUnit.Id);
                }
                wu.ReadWebserverUnit();
            }
            return wu;
        }

        private void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            // The record holds only NAME, ID and HID; the unit's other data goes to its companion
            // file.
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");

            // EBLWIN: Write out the webserver unit
            if (File.Exists(_Doc.FilePath))
            {
                var fileName = System.IO.Path.GetFileNameWithoutExtension(_Doc.FilePath);
                var directory = System.IO.Path.GetDirectoryName(_Doc.FilePath);
                if (fileName != string.Empty && IsFileNamePart(WU.HardwareId))
                {
                    var hardwareId = WU.HardwareId;
                    if (hardwareId == string.Empty)
                    {
                        hardwareId = @"000000";
                    }
                    WU.FileName = string.Format(@"{0}\{1}.{2}CU{3:00}.eblweb", directory, fileName, hardwareId, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        private static bool IsFileNamePart(string value)
        {
            // Returns true for null, or when the value contains none of the platform's invalid
            // file-name characters.
            return value == null || value.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
        }

		/// <summary>
		/// The document type is always SystemG3.
		/// </summary>
		public eDocumentType DocumentType { get { return eDocumentType.SystemG3; } }
    }
}
