/*
 * Writes a document as tab-indented text made of START/END blocks of KEY value lines, and reads
 * back the fan-control, IO matrix board and webserver-unit blocks. The writers share the fields
 * _Doc, _SW and _CurrentControlUnit, and the readers pull lines through NextLine from SR or a
 * given reader until the matching END line. Fan controls are nested inside IO matrix boards of the
 * fan-control type. After loading, UpdateFanControlForMIO3361FC and UpdateFanControlForInputs
 * relink loop units and inputs to those fan controls by system-global id. Webserver units also
 * save or load a side file named after the document path.
 */
using System;
using System.Text;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_4 : IDocumentSerializer
    {
        /// <summary>
        /// Writes the whole document, with the sections in this fixed order, which is the file
        /// layout. Every control unit is written in turn and becomes _CurrentControlUnit while its
        /// block is written.
        /// </summary>
        public void Write(IDocument doc, Stream S)
        {
            _Doc = doc;
            // The buffer starts empty on each call, so the hash at the end covers only what this
            // call writes.
            Globals.AllWrite = new StringBuilder();
            using (_SW = new StreamWriter(S, Encoding.Unicode))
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
                WriteTexts(_Doc.Texts, string.Empty);
                foreach (ControlUnit C in _Doc.ControlUnits)
                {
                    _CurrentControlUnit = C;
                    WriteControlUnit(C, false);
                }
                // The hash is the last line and is written inside the using block, so it is
                // written before the writer is disposed.
                _SW.WriteLine(CalculateMD5Hash(Globals.AllWrite.ToString()));
            }
        }

        /// <summary>
        /// Exports one control unit. _CurrentControlUnit is set before any section is written.
        /// Document type, history, texts and the hash line are left out, and Globals.AllWrite is
        /// not reset here.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            _CurrentControlUnit = C;
            _Doc = doc;
            using (_SW = new StreamWriter(S, Encoding.Unicode))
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

        /// <summary>
        /// Linear scan over all control units; with no units it returns false.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit C in _Doc.ControlUnits)
                if (C.Id == Id)
                    return true;
            return false;
        }

        /// <summary>
        /// Writes a 30-character flag string, one character per id from 0 to 29. For example, units
        /// with ids 0 and 2 give "101" followed by 27 zeros. Ids of 30 or more are not represented,
        /// and each id rescans every unit.
        /// </summary>
        private void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            for (uint Id = 0; Id < 30; Id++)
            {
                if (ControlUnitIdExist(Id))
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

        //////////////////////////////////////////////////////////////////////////////////
        // Read Modules
        //////////////////////////////////////////////////////////////////////////////////

        private BRARINIA.ZENRELIA.Data.Units.FanControl ReadFanControl(
            StreamReader R)
        {
            // ChildId is reused as the scratch value for ID, GID and SGID. Keys that are missing
            // keep the FanControl defaults, and unknown keys are ignored.
            uint ChildId = 0;
            string name = string.Empty;
            BRARINIA.ZENRELIA.Data.Units.FanControl fanControl = new BRARINIA.ZENRELIA.Data.Units.FanControl();

            string[] Line = NextLine(R);
            while (Line != null && Line.Length > 0 && !CheckEnd(Line, "FANCONTROL"))
            {
                switch (Line[0])
                {
                    case "NAME": Assign(ref name, Line); fanControl.Name = name; break;
                    case "ID": Assign(ref ChildId, Line); fanControl.Id = ChildId; break;
                    // The cast keeps the low 8 bits, so a GID of 300 is stored as 44.
                    case "GID": Assign(ref ChildId, Line); fanControl.GlobalFanControlId = (byte)ChildId; break;
                    // The cast keeps the low 16 bits of the parsed value.
                    case "SGID": Assign(ref ChildId, Line); fanControl.SystemGlobalFanControlId = (ushort)ChildId; break;
                }
                Line = NextLine(R);
            }
            return fanControl;
        }

        private void ReadFanControls(
            BRARINIA.ZENRELIA.Data.Units.EBLObjectCollection<BRARINIA.ZENRELIA.Data.Units.FanControl> F)
        {
            // Reads from the shared reader SR.
            ReadFanControls(SR, F);
        }
        private void ReadFanControls(StreamReader R,
            BRARINIA.ZENRELIA.Data.Units.EBLObjectCollection<BRARINIA.ZENRELIA.Data.Units.FanControl> F)
        {
            string[] Line = NextLine(R);
            // Only a START FANCONTROL line opens a child. Other lines up to END FANCONTROLS, a
            // null line or an empty line are skipped. A START line must carry a second token,
            // because Line[1] is read.
            while (Line != null && Line.Length > 0 && !CheckEnd(Line, "FANCONTROLS"))
            {
                if (Line[0] == "START" &&
                    Line[1] == "FANCONTROL")
                {

                    F.Add(ReadFanControl(R));
                }
                Line = NextLine(R);
            }
        }

        private void WriteFanControl(
            BRARINIA.ZENRELIA.Data.Units.FanControl F, string Indent)
        {
            // The block is one KEY value pair per line, indented one tab deeper than START/END, in
            // the order that ReadFanControl accepts.
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());
            WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
            WL(Indent + "END FANCONTROL");
        }
        private void WriteFanControl(
            StreamWriter W, BRARINIA.ZENRELIA.Data.Units.FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());
            WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
            WL(Indent + "END FANCONTROL");
        }
        private void WriteFanControls(BRARINIA.ZENRELIA.Data.Units.EBLObjectCollection<BRARINIA.ZENRELIA.Data.Units.FanControl> F,
            string Indent)
        {
            // Passes the shared writer SW.
            WriteFanControls(SW, F, Indent);
        }
        private void WriteFanControls(StreamWriter W,
            BRARINIA.ZENRELIA.Data.Units.EBLObjectCollection<BRARINIA.ZENRELIA.Data.Units.FanControl> F,
            string Indent)
        {
            WL(Indent + "START FANCONTROLS");
            // Each fan control is indented one tab deeper than the enclosing FANCONTROLS block.
            foreach (BRARINIA.ZENRELIA.Data.Units.FanControl FanControl in F.Items)
                WriteFanControl(W, FanControl, Indent + "\t");
            WL(Indent + "END FANCONTROLS");
        }

        //////////////////////////////////////////////////////////////////////////////////
        // Write Modules
        //////////////////////////////////////////////////////////////////////////////////

        private void WriteIOMatrixBoards(BRARINIA.ZENRELIA.Data.Units.EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard Board in B.Items)
                WriteIOMatrixBoard(Board, Indent + "\t", SW);
            WL(Indent + "END IOMATRIXBOARDS");
        }
        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, System.IO.StreamWriter W)
        {
            WL(Indent + "START IOMATRIXBOARD");
            WL(Indent + "\tNAME " + B.Name);
            WL(Indent + "\tID " + B.Id.ToString());
            WL(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
            // TYPE is written as the enum name, because ReadIOMatrixBoard turns it back with
            // Enum.Parse.
            WL(Indent + "\tTYPE " + B.BoardType.ToString());
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;
                // The output and input counts come before their blocks, because the reader needs
                // both counts to size its arrays when it reaches START OUTPUTS or START INPUTS.
                WL(Indent + "\tO " + G.Outputs.Count.ToString());
                WL(Indent + "\tI " + G.Inputs.Count.ToString());
                // Write Outputs
                WriteOutputs(G.Outputs.Items.ToArray(), Indent + "\t");
                // Write Inputs
                WriteInputs(G.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl F = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W, F.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl Z = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\tSTART ZONES");
                // Writes exactly MaxZonesInZoneControl values, one per line, and the reader reads
                // back the same number of lines.
                for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                    WL(Indent + "\t\t" + Z.Zones[i].ToString());
                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }

        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc,
            StreamReader R, ILoop parent, bool fAddChildren)
        {
            // The board is created empty with the parent loop cast to EBLObject, then filled as
            // keys arrive. Keys that are missing keep the constructor values.
            IOMatrixBoard B =
                new IOMatrixBoard(string.Empty, 0, (EBLObject)parent);
            int NumOfOutputs = 0;
            int NumOfInputs = 0;
            string Name = string.Empty;
            uint childId = 0;
            bool LED = false;

            string[] Line = NextLine(R);
            while (Line != null && Line.Length > 0 && !CheckEnd(Line, "IOMATRIXBOARD"))
            {
                switch (Line[0])
                {
                    case "NAME": Assign(ref Name, Line); B.Name = Name; break;
                    case "ID": Assign(ref childId, Line); B.Id = childId; break;
                    case "LED": Assign(ref LED, Line); B.LEDTestOnLastInput = LED; break;
                    // The device-specific blocks below cast B.Device to the kind named by TYPE, so
                    // in the written layout TYPE comes before any START block.
                    case "TYPE": B.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), Line[1]); break;
                    case "I": Assign(ref NumOfInputs, Line); break;
                    case "O": Assign(ref NumOfOutputs, Line); break;
                    case "START":
                        if (Line[1] == "INPUTS")
                        {
                            // Create Inputs
                            IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;
                            Input[] Inputs = new Input[NumOfInputs];
                            for (int i = 0; i < NumOfInputs; i++)
                            {
                                Inputs[i] = new Input();
                                Inputs[i].Parent = B;
                                G.Inputs.Add(Inputs[i]);
                            }
                            // Read Inputs
                            ReadInputs(R, Inputs, fAddChildren);
                            // When fAddChildren is set, each created input is registered with the
                            // document after it is read.
                            if (fAddChildren)
                                foreach (Input I in Inputs)
                                    _Doc.AddSerializing(this, I);
                        }
                        else
                            if (Line[1] == "OUTPUTS")
                            {
                                IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;
                                // Create Outputs
                                Output[] Outputs = new Output[NumOfOutputs];
                                for (int i = 0; i < NumOfOutputs; i++)
                                {
                                    Outputs[i] = new RelayOutput();
                                    Outputs[i].Parent = B;
                                }

                                // Read Outputs
                                ReadOutputs(R, Outputs);
                                if (fAddChildren)
                                    foreach (Output O in Outputs)
                                        _Doc.AddSerializing(this, O);
                            }
                            else
                                if (Line[1] == "FANCONTROLS")
                                {
                                    // Read Fan Controls
                                    ReadFanControls(R, ((IOMatrixBoardFanControl)B.Device).FanControls);
                                    // Each fan control that was read gets this board as its
                                    // parent.
                                    foreach (BRARINIA.ZENRELIA.Data.Units.FanControl FC in
                                        ((IOMatrixBoardFanControl)B.Device).FanControls.Items)
                                        FC.Parent = B;
                                }
                                else
                                    if (Line[1] == "ZONES")
                                    {
                                        IOMatrixBoardZoneControl Z = (IOMatrixBoardZoneControl)B.Device;
                                        // Reads exactly MaxZonesInZoneControl lines and parses the
                                        // first token of each as uint. A non-numeric or missing
                                        // line makes uint.Parse throw. The END ZONES line is then
                                        // read at the bottom of the loop and matches no case.
                                        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                                        {
                                            Line = NextLine(R);
                                            Z.Zones[i] = uint.Parse(Line[0]);
                                        }
                                    }
                        break;

                }
                Line = NextLine(R);
            }
            return B;
        }

        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {
            // Reads from SR through the parameterless NextLine. Each START IOMATRIXBOARD line
            // starts a board read with fAddChildren set, so its inputs and outputs are registered
            // as well.
            string[] Line = NextLine();
            while (Line != null && Line.Length > 0 && !CheckEnd(Line, "IOMATRIXBOARDS"))
            {
                if (Line[0] == "START" && Line[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard b = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    // The board itself is registered after its children.
                    _Doc.AddSerializing(this, b);
                }

                Line = NextLine();
            }
        }

        /// <summary>
        /// Must run after all fan controls are loaded. Each loop unit that implements
        /// IFanController, in every loop of every control unit, gets the fan control whose
        /// system-global id matches its FanControlSystemGlobalId.
        /// </summary>
        public void UpdateFanControlForMIO3361FC()
        {
            foreach (ControlUnit C in _Doc.ControlUnits)
                foreach (Loop l in C.Loops)
                    foreach (LoopUnit LU in l.LoopUnits)
                        if (LU is IFanController)
                            (LU as IFanController).FanControl =
                                _Doc.FindFanControlWithSystemGlobalId(
                                (LU as IFanController).FanControlSystemGlobalId);
        }

        /// <summary>
        /// For each input with type Id 33 and a non-null Trigger, stores in Trigger.Tag the fan
        /// control whose system-global id equals the trigger Id cast to ushort.
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            foreach (Input I in _Doc.Inputs)
                if (I.Type.Id == 33 && I.Trigger != null)
                    I.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((ushort)I.Trigger.Id);
        }

        private WebserverUnit ReadWebserverUnit()
        {
            // The unit's parent is _CurrentControlUnit, so that field must be set to the control
            // unit being read before this is called.
            WebserverUnit WU =
                new WebserverUnit(string.Empty, 0, _CurrentControlUnit);
            uint childId = 0;
            string Name = string.Empty;

            string[] Line = NextLine();
            while (Line != null && Line.Length > 0 && !CheckEnd(Line, "WEBSERVERUNIT"))
            {
                switch (Line[0])
                {
                    case "NAME": Assign(ref Name, Line); WU.Name = Name; break;
                    case "ID": Assign(ref childId, Line); WU.Id = childId; break;
                    // Name is reused as the scratch string for HID.
                    case "HID": Assign(ref Name, Line); WU.HardwareId = Name; break;
                }
                Line = NextLine();
            }

            if (_fEBLWin)
            {
                string HId = WU.HardwareId;
                // An empty hardware id is replaced by "000000" in the side file name.
                if (HId == string.Empty) HId = "000000";
                // Builds the side file name from the document path. For example, "C:\p\site.g3"
                // with an empty HID and control unit Id 3 gives "C:\p\site.000000CU03.eblweb".
                // With an empty FilePath, FileName is not set, but the load still runs.
                if (_Doc.FilePath.Length > 0)
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)),
                        HId, WU.ParentControlUnit.Id);
                WU.ReadWebserverUnit();
            }
            return WU;
        }

        private void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            // Only NAME, ID and HID go into the main document. The rest of the unit's data goes
            // into a side file.
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");

            //Save WebserverUnit data to a corresponding file
            if (File.Exists(_Doc.FilePath))
            {
                string fileName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string dirName = Path.GetDirectoryName(_Doc.FilePath);
                if (fileName != string.Empty)
                {
                    string HId = WU.HardwareId;
                    if (HId == string.Empty)
                        HId = "000000";

                    // Uses the same naming pattern as ReadWebserverUnit, so with the same path,
                    // hardware id and control unit id the reader finds the file written here. The
                    // directory is joined with a backslash instead of Path.Combine.
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb",
                        string.Format("{0}\\{1}", dirName, fileName),
                        HId, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        /// <summary>
        /// Always reports SystemG3.
        /// </summary>
        public eDocumentType DocumentType
        {
            get
            {
                return eDocumentType.SystemG3;
            }
        }
    }
}
