/*
 * Reads and writes a line-based text format of nested START/END blocks, and fixes up references
 * after reading. Write emits the whole document as fixed-order sections plus each control unit,
 * then a final MD5 hex line computed from Globals.AllWrite, which it resets first. The second
 * Write emits the shared sections for one control unit only, with no hash. The readers consume
 * lines through NextLine until the block's END, filling I/O matrix boards, fan controls and
 * webserver units. The Update methods then replace stored ids with the document's real objects.
 * Both writing and reading depend on the shared fields _Doc, _SW and _CurrentControlUnit.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Implements G3 eblp document serialization versions 2.6. Uses the 2.5 version for certain inherited methods.
    /// </summary>
    public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
    {
        /// <summary>
        /// For each control unit, rebuilds its selective alarm presentation list so that each entry
        /// wraps the document's real ControlUnit with the stored Id; entries whose Id matches no
        /// unit are dropped.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit CU in _Doc.ControlUnits)
            {
                SelectiveAlarmPresentationControlUnitCollection DestinationCollection = new SelectiveAlarmPresentationControlUnitCollection();
                // The new entries go into a separate collection first, because the list being
                // enumerated here is replaced only after the loop ends.
                foreach (AlarmPresentationSelectedControlUnit SelectiveCU in CU.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit DestinationCU = _Doc.FindControlUnit(SelectiveCU.Id);
                    if (DestinationCU != null)
                    {
                        // The parent of each new entry is the selection collection itself, cast to
                        // EBLObject, not the control unit.
                        AlarmPresentationSelectedControlUnit SelectiveDestinationCU = new AlarmPresentationSelectedControlUnit(DestinationCU) { Parent = (EBLObject)CU.SelectiveAlarmPresentationControlUnits };
                        DestinationCollection.Add(SelectiveDestinationCU);
                    }
                }
                CU.SelectiveAlarmPresentationControlUnits.Clear();
                CU.SelectiveAlarmPresentationControlUnits.AddRange(DestinationCollection.ToArray());
            }
        }
        /// <summary>
        /// Treats the first 30 characters of the trimmed line as flags, where '0' gives false and
        /// any other character gives true. It mirrors WriteCUIds, and the line must hold at least
        /// 30 characters.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 docG3 = (DocumentG3)_Doc;

            string cuIdLine = RL().Trim();

            for (int i = 0; i < 30; i++)
            {
                if (cuIdLine[i] == '0')
                    docG3.CUId[i] = false;
                else
                    docG3.CUId[i] = true;
            }

            // Consumes the END CUID line without checking its content.
            cuIdLine = RL(); // Get END CUID
        }

        /// <summary>
        /// Returns 32 uppercase hex digits of the MD5 of the input's ASCII bytes; characters
        /// outside ASCII are encoded as '?' before hashing, so they all hash alike.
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
                // "X2" pads each byte to two digits; for example, byte 10 becomes "0A", not "A".
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Write the whole document to stream.
        /// </summary>
        public void Write(IDocument doc, Stream S)
        {
            // Setting _Doc must come first, because every Write helper below reads the document
            // through it.
            _Doc = doc;

            // Starts a fresh buffer, so the hash on the last line is computed from this call's
            // buffer and not from text left by an earlier call.
            Globals.AllWrite = new StringBuilder();

            // _SW and W are the same UTF-16 writer; disposing it at the end flushes it and, as
            // StreamWriter does by default, also closes S.
            using (StreamWriter W = _SW = new StreamWriter(S, Encoding.Unicode))
            {
                // Sections are written in this fixed order; the empty string passed to some
                // helpers is the top-level indent.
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

                foreach (ControlUnit CU in _Doc.ControlUnits)
                {
                    // Set before each unit is written so that helpers consulting
                    // _CurrentControlUnit, such as ReadWebserverUnit's counterpart, see this unit.
                    _CurrentControlUnit = CU;
                    // Units of type G3ControlUnitWithMB5012 use the V25 writer; all others use
                    // this version's writer, both with the flag false for a whole-document write.
                    if (CU is G3ControlUnitWithMB5012)
                    {
                        WriteControlUnit_V25(CU, false);
                    }
                    else
                    {
                        WriteControlUnit(CU, false);
                    }
                }
                // The hash is the final line of the stream, written directly through the
                // StreamWriter.
                W.WriteLine(CalculateMD5Hash(Globals.AllWrite.ToString()));
            }
        }

        /// <summary>
        /// Write the document to stream properties valid for a specific control unit.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            // Unlike the whole-document Write, this leaves out document type, history, fan phase
            // faults and texts, writes no hash and does not reset Globals.AllWrite.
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

                if (C is G3ControlUnitWithMB5012)
                {
                    WriteControlUnit_V25(C, true);
                }
                else
                {
                    // Only the given unit is written, with the flag true.
                    WriteControlUnit(C, true);
                }
            }
        }

        private bool ControlUnitIdExist(uint Id)
        {
            // Linear search that returns true as soon as any control unit has this Id.
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                if (CU.Id == Id)
                    return true;
            }
            return false;
        }

        private void WriteCUIds()
        {
            // Writes a tab and then 30 flags, where position i is '1' when a unit with Id i
            // exists. For example, units 0 and 2 give "101" followed by 27 zeros; Ids of 30 or
            // more are not recorded.
            WL("START CUID");
            W("\t");
            for (uint i = 0; i < 30u; i++)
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
            // Constant, independent of the document.
            get { return 1; }
        }

        private FanControl ReadFanControl(StreamReader R)
        {
            // The temporaries are reused for every key, and each value is copied into newObject
            // right after Assign.
            uint UIntTemp = 0;
            string StringTemp = string.Empty;
            FanControl newObject = new FanControl();

            // Stops at an empty token array, at the END FANCONTROL line, or when NextLine returns
            // null; unknown keys are ignored.
            for (string[] SA = NextLine(R); SA != null; SA = NextLine(R))
            {
                if (SA.Length == 0)
                    break;
                if (CheckEnd(SA, "FANCONTROL"))
                    break;
                switch (SA[0])
                {
                    case "NAME":
                        Assign(ref StringTemp, SA);
                        newObject.Name = StringTemp;
                        break;

                    case "ID":
                        Assign(ref UIntTemp, SA);
                        newObject.Id = UIntTemp;
                        break;
                    case "GID":
                        Assign(ref UIntTemp, SA);
                        // The value is truncated to a byte; for example, 300 becomes 44. SGID is
                        // likewise cut to 16 bits.
                        newObject.GlobalFanControlId = (byte)UIntTemp;
                        break;
                    case "SGID":
                        Assign(ref UIntTemp, SA);
                        newObject.SystemGlobalFanControlId = (ushort)UIntTemp;
                        break;
                }
            }
            return newObject;
        }

        private void ReadFanControls(EBLObjectCollection<FanControl> F)
        {
            // Reads from the shared reader SR.
            ReadFanControls(SR, F);
        }

        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            for (string[] SA = NextLine(R); SA != null; SA = NextLine(R))
            {
                if (SA.Length == 0)
                    break;
                if (CheckEnd(SA, "FANCONTROLS"))
                    break;
                // Each START FANCONTROL line begins one fan control, read up to its END and
                // appended to F.
                if (SA[0] == "START" && SA[1] == "FANCONTROL")
                {
                    F.Add(ReadFanControl(R));
                }
            }
        }

        private void WriteFanControl(FanControl F, string Indent)
        {
            // Emits the NAME, ID, GID and SGID keys that ReadFanControl parses, one tab deeper
            // than the block markers.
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

        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            // Writes through the shared writer SW.
            WriteFanControls(SW, F, Indent);
        }

        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            WL(Indent + "START FANCONTROLS");
            foreach (var FC in F.Items)
            {
                // Each fan control is nested one tab deeper than the FANCONTROLS markers.
                WriteFanControl(W, FC, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }

        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (var FCB in B.Items)
            {
                // Each board is indented one tab deeper and written through SW.
                WriteIOMatrixBoard(FCB, Indent + "\t", SW);
            }
            WL(Indent + "END IOMATRIXBOARDS");
        }

        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
        {
            // Writes header keys and then a body chosen by BoardType; board types other than the
            // three handled here get the header only.
            WL(Indent + "START IOMATRIXBOARD");
            WL(Indent + "\tNAME " + B.Name);
            WL(Indent + "\tID " + B.Id.ToString());
            WL(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
            WL(Indent + "\tTYPE " + B.BoardType.ToString());
            if ((B.BoardType) == IOMatrixBoard.eBoardType.Generic)
            {
                // Device is cast to the kind that matches BoardType, so the two must agree or the
                // cast throws.
                IOMatrixBoardGeneric IO = (IOMatrixBoardGeneric)B.Device;
                WL(Indent + "\tO " + IO.Outputs.Count.ToString());
                WL(Indent + "\tI " + IO.Inputs.Count.ToString());
                this.WriteOutputs(IO.Outputs.Items.ToArray(), Indent + "\t");
                this.WriteInputs(IO.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl FC = (IOMatrixBoardFanControl)B.Device;
                this.WriteFanControls(W, FC.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl ZC = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\tSTART ZONES");
                // Writes exactly MaxZonesInZoneControl values, one per line, so Zones must have at
                // least that many entries; the reader expects the same count.
                for (int Z = 0; Z < _Doc.Constants.MaxZonesInZoneControl; Z++)
                {
                    WL(Indent + "\t\t" + ZC.Zones[Z].ToString());
                }
                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }

        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {
            // Starts with an empty name and Id 0 under the given parent; the keys read below
            // overwrite these.
            IOMatrixBoard newObject = new IOMatrixBoard("", 0, (EBLObject)parent);
            int OutputNumber = 0;
            int InputNumber = 0;
            string StringTemp = string.Empty;
            uint UIntTemp = 0;
            bool BoolTemp = false;

            for (string[] SA = NextLine(R); SA != null; SA = NextLine(R))
            {
                if (SA.Length == 0)
                    break;
                if (CheckEnd(SA, "IOMATRIXBOARD"))
                    break;
                switch (SA[0])
                {
                    case "NAME":
                        Assign(ref StringTemp, SA);
                        newObject.Name = StringTemp;
                        break;

                    case "ID":
                        Assign(ref UIntTemp, SA);
                        newObject.Id = UIntTemp;
                        break;

                    case "LED":
                        Assign(ref BoolTemp, SA);
                        newObject.LEDTestOnLastInput = BoolTemp;
                        break;
                    case "TYPE":
                        // Enum.Parse is case-sensitive here and throws on a name that is not a
                        // member of eBoardType.
                        newObject.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), SA[1]);
                        break;

                    case "I":
                        Assign(ref InputNumber, SA);
                        break;

                    case "O":
                        Assign(ref OutputNumber, SA);
                        break;

                    case "START":
                        if ((SA[1] == "INPUTS"))
                        {
                            IOMatrixBoardGeneric IO = (IOMatrixBoardGeneric)newObject.Device;
                            // Inputs are created with the board as parent and added to its input
                            // collection, and only then filled by ReadInputs.
                            var I = new Input[InputNumber];
                            for (int NI = 0; NI < InputNumber; NI++)
                            {
                                I[NI] = new Input { Parent = newObject };
                                IO.Inputs.Add(I[NI]);
                            }
                            ReadInputs(R, I, fAddChildren);
                            if (fAddChildren)
                            {
                                foreach (var X in I)
                                {
                                    // With fAddChildren set, each input read is also registered
                                    // with the document.
                                    _Doc.AddSerializing(this, X);
                                }
                            }
                            break;
                        }
                        else if (SA[1] == "OUTPUTS")
                        {
                            IOMatrixBoardGeneric IO = (IOMatrixBoardGeneric)newObject.Device;
                            var O = new Output[OutputNumber];
                            for (int NO = 0; NO < OutputNumber; NO++)
                            {
                                O[NO] = new RelayOutput { Parent = newObject }; // NOTE: default output type unknown, set actual type after reading from file
                            }
                            ReadOutputs(R, O);
                            if (fAddChildren)
                            {
                                foreach (var X in O)
                                {
                                    _Doc.AddSerializing(this, X);
                                }
                            }
                            break;
                        }
                        else if (SA[1] == "FANCONTROLS")
                        {
                            // The fan controls are read into the device's collection and then
                            // reparented to the board, since ReadFanControl creates them without a
                            // parent.
                            ReadFanControls(R, ((IOMatrixBoardFanControl)newObject.Device).FanControls);
                            // update parent
                            foreach (var FC in ((IOMatrixBoardFanControl)newObject.Device).FanControls.Items)
                            {
                                FC.Parent = newObject;
                            }
                            break;
                        }
                        else if (SA[1] == "ZONES")
                        {
                            IOMatrixBoardZoneControl ZC = (IOMatrixBoardZoneControl)newObject.Device;
                            // Reads exactly MaxZonesInZoneControl following lines, parsing the
                            // first token of each as uint; the END ZONES line after them is left
                            // to the outer loop.
                            for (int Z = 0; Z < _Doc.Constants.MaxZonesInZoneControl; Z++)
                            {
                                SA = NextLine(R);
                                ZC.Zones[Z] = uint.Parse(SA[0]);
                            }
                            break;
                        }

                        // Any other START line is ignored here, and the lines of its block then
                        // pass through the same switch.
                        break;
                }
            }
            return newObject;
        }

        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {
            // Reads from the shared reader SR until END IOMATRIXBOARDS. Each board is read with
            // fAddChildren true, so its inputs and outputs are registered as well as the board
            // itself.
            for (string[] SA = NextLine(); SA != null; SA = NextLine())
            {
                if (SA.Length == 0)
                    break;
                if (CheckEnd(SA, "IOMATRIXBOARDS"))
                    break;
                if (SA[0] == "START" && SA[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard newM = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, newM);
                }
            }
        }

        /// <summary>
        /// stores id's on loop units, link them to real objects
        /// </summary>
        public void UpdateFanControlLoopUnits()
        {
            // Must run after all fan controls are read. Every loop unit implementing
            // IFanController gets the fan control found by its stored system global id.
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                foreach (object L in CU.Loops)
                {
                    foreach (LoopUnit FC in ((Loop)L).AllLoopUnits)
                    {
                        if (FC is IFanController)
                        {
                            (FC as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId((FC as IFanController).FanControlSystemGlobalId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// stores id's on Inputs, link them to real objects
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            // get all Inputs
            foreach (Input I in _Doc.Inputs)
            {
                // For inputs of type Id 33 that have a trigger, the trigger's Id is cut to ushort
                // and used as a system global fan control id, and the match is stored in the
                // trigger's Tag.
                if (I.Type.Id == 33 && I.Trigger != null)
                {
                    I.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((ushort)I.Trigger.Id);
                }
            }
        }

        private WebserverUnit ReadWebserverUnit()
        {
            // The parent is _CurrentControlUnit, so it must be set before this is called.
            WebserverUnit newObject = new WebserverUnit("", 0, _CurrentControlUnit);
            uint UIntTemp = 0;
            string StringTemp = string.Empty;

            for (string[] SA = NextLine(); SA != null; SA = NextLine())
            {
                if (SA.Length == 0)
                    break;
                if (CheckEnd(SA, "WEBSERVERUNIT"))
                    break;
                switch (SA[0])
                {
                    case "NAME":
                        Assign(ref StringTemp, SA);
                        newObject.Name = StringTemp;
                        break;

                    case "ID":
                        Assign(ref UIntTemp, SA);
                        newObject.Id = UIntTemp;
                        break;

                    case "HID":
                        Assign(ref StringTemp, SA);
                        newObject.HardwareId = StringTemp;
                        break;
                }
            }

            // The companion web file is loaded only when _fEBLWin is set.
            if (_fEBLWin)
            {
                string ConfigurationFolder = newObject.HardwareId;
                // An empty hardware id is replaced by "000000" in the file name.
                if (ConfigurationFolder == string.Empty)
                    ConfigurationFolder = "000000";
                if (_Doc.FilePath.Length > 0)
                {
                    // The name is the document path without extension, then the folder and "CU"
                    // with a two-digit unit Id. For example, C:\x\site.ebl with HID 000000 and
                    // unit 3 gives C:\x\site.000000CU03.eblweb. With an empty FilePath the name is
                    // left unchanged, but the read below still runs.
                    newObject.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), ConfigurationFolder, newObject.ParentControlUnit.Id);
                }
                newObject.ReadWebserverUnit();
            }

            return newObject;
        }

        private void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");
            // EBLWin website file
            if (File.Exists(_Doc.FilePath))
            {
                string BaseFileName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string FilePath = Path.GetDirectoryName(_Doc.FilePath);
                if (BaseFileName != string.Empty)
                {
                    string ConfigurationFolder = WU.HardwareId;
                    if (ConfigurationFolder == string.Empty)
                        ConfigurationFolder = "000000";
                    // Uses the same naming as the reader, but joins folder and base name with a
                    // backslash instead of Path.Combine.
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", string.Format(@"{0}\{1}", FilePath, BaseFileName), ConfigurationFolder, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        public eDocumentType DocumentType
        {
            // Constant for every document.
            get { return eDocumentType.SystemG3; }
        }
    }
}
