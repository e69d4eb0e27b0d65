/*
 * Writes and reads the line-based text format for I/O matrix boards, their fan controls and
 * webserver units, and afterwards relinks fan-control references. Each record is a START/END block
 * of tab-indented keyword lines: writers emit lines through WL, and readers call NextLine until
 * CheckEnd matches the block name, branching on the first token. Board reading depends on line
 * order, because TYPE decides which concrete class Device is cast to and the I/O counts size the
 * arrays read later. Webserver units also use a companion file beside the document, named from the
 * document path, hardware id and control unit id. The two Update methods resolve fan controls by
 * system global id, so they only find controls the document already holds.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
    {
        /// <summary>
        /// Emits one fan control block, with its fields indented one tab deeper than its START/END
        /// lines.
        /// </summary>
        void WriteFanControl(StreamWriter W, FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id);
            WL(Indent + "\tGID " + F.GlobalFanControlId);
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId);
            WL(Indent + "END FANCONTROL");
        }

        /// <summary>
        /// Convenience overload that passes the serializer's current writer, SW.
        /// </summary>
        void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(SW, F, Indent);
        }

        /// <summary>
        /// Wraps every fan control of the collection in a FANCONTROLS block, nesting each one a
        /// further tab in.
        /// </summary>
        void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            WL(Indent + "START FANCONTROLS");

            foreach (FanControl i in F.Items)
            {
                WriteFanControl(W, i, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }

        /// <summary>
        /// Writes every board one tab deeper inside an IOMATRIXBOARDS block, passing the current
        /// writer SW.
        /// </summary>
        void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");

            foreach (IOMatrixBoard i in B.Items)
            {
                WriteIOMatrixBoard(i, Indent + "\t", SW);
            }
            WL(Indent + "END IOMATRIXBOARDS");
        }

        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
        {
            WL(Indent + "START IOMATRIXBOARD");
            WL(Indent + "\tNAME " + B.Name);
            WL(Indent + "\tID " + B.Id.ToString());
            WL(Indent + "\tLED " + B.LEDTestOnLastInput);
            WL(Indent + "\tTYPE " + B.BoardType);

            // Device must be the concrete class that matches BoardType; a mismatch makes the cast
            // throw InvalidCastException.
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                var IGenericIOMatrixBoard = (IOMatrixBoardGeneric)B.Device;
                WL(Indent + "\tO " + IGenericIOMatrixBoard.Outputs.Count);
                WL(Indent + "\tI " + IGenericIOMatrixBoard.Inputs.Count);
                WriteOutputs(IGenericIOMatrixBoard.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(IGenericIOMatrixBoard.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                var IFanControlIOMatrixBoard = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W, IFanControlIOMatrixBoard.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                var IZoneControlIOMatrixBoard = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\tSTART ZONES");

                // Writes exactly MaxZonesInZoneControl zone lines, one value each, which is the
                // count ReadIOMatrixBoard reads back.
                for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                {
                    WL(Indent + "\t\t" + IZoneControlIOMatrixBoard.Zones[i]);
                }
                WL(Indent + "\tEND ZONES");
            }

            WL(Indent + "END IOMATRIXBOARD");
        }

        /// <summary>
        /// Builds a board with an empty name and id 0, then fills it from lines until END
        /// IOMATRIXBOARD or until NextLine returns null or an empty array. The parent is cast to
        /// EBLObject. Tokens it does not recognise are skipped.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {
            IOMatrixBoard theBoard = new IOMatrixBoard("", 0, (EBLObject)parent);
            int noO = 0;
            int noI = 0;
            string name = string.Empty;
            uint id = 0;
            bool LED = false;

            var sa = NextLine(R);
            while (sa != null && sa.Length > 0 && !CheckEnd(sa, "IOMATRIXBOARD"))
            {
                if (sa[0] == "NAME")
                {
                    Assign(ref name, sa);
                    theBoard.Name = name;
                }
                else if (sa[0] == "ID")
                {
                    Assign(ref id, sa);
                    theBoard.Id = id;
                }
                else if (sa[0] == "LED")
                {
                    Assign(ref LED, sa);
                    theBoard.LEDTestOnLastInput = LED;
                }
                else if (sa[0] == "TYPE")
                {
                    // Enum.Parse throws on an unknown type name. TYPE must come before any START
                    // block, because those branches cast Device according to BoardType.
                    theBoard.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), sa[1]);
                }
                else if (sa[0] == "I")
                {
                    // The counts must come before their START blocks; if they are missing, noI and
                    // noO stay 0 and the arrays are empty.
                    Assign(ref noI, sa);
                }
                else if (sa[0] == "O")
                {
                    Assign(ref noO, sa);
                }
                else if (sa[0] == "START")
                {
                    if (sa[1] == "INPUTS")
                    {
                        var iBoardIO = (IOMatrixBoardGeneric)theBoard.Device;
                        // Placeholder inputs are created with Parent set and added to the board's
                        // collection first, and ReadInputs then fills those same objects in place.
                        Input[] iArray = new Input[noI];
                        for (int i = 0; i < noI; i++)
                        {
                            iArray[i] = new Input { Parent = theBoard };
                            iBoardIO.Inputs.Add(iArray[i]);
                        }
                        ReadInputs(R, iArray, fAddChildren);
                        // With fAddChildren, each object that was read is also registered with the
                        // document through AddSerializing.
                        if (fAddChildren)
                        {
                            foreach (var j in iArray)
                            {
                                _Doc.AddSerializing(this, j);
                            }
                        }
                    }
                    else if (sa[1] == "OUTPUTS")
                    {
                        var ioBoardIO = (IOMatrixBoardGeneric)theBoard.Device;
                        Output[] oArray = new Output[noO];
                        for (int i = 0; i < noO; i++)
                        {
                            // Each output slot is created as a RelayOutput before ReadOutputs
                            // fills it.
                            oArray[i] = new RelayOutput { Parent = theBoard };
                        }
                        ReadOutputs(R, oArray);
                        if (fAddChildren)
                        {
                            foreach (var j in oArray)
                            {
                                _Doc.AddSerializing(this, j);
                            }
                        }
                    }
                    else if (sa[1] == "FANCONTROLS")
                    {
                        ReadFanControls(R, ((IOMatrixBoardFanControl)theBoard.Device).FanControls);


                        // After reading, every fan control's Parent is set to this board.
                        foreach (var fanControlToFix in ((IOMatrixBoardFanControl)theBoard.Device).FanControls.Items)
                        {
                            fanControlToFix.Parent = theBoard;
                        }
                    }
                    else if (sa[1] == "ZONES")
                    {
                        var iZoneControlBoardZones = (IOMatrixBoardZoneControl)theBoard.Device;
                        // Reads exactly MaxZonesInZoneControl lines without checking for END, and
                        // uint.Parse throws if a first token is not numeric. The END ZONES line
                        // that follows is picked up by the outer loop, where no branch handles it.
                        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                        {
                            sa = NextLine(R);
                            iZoneControlBoardZones.Zones[i] = uint.Parse(sa[0]);
                        }
                    }
                }
                // Advances to the next line; every branch relies on this single read, except
                // ZONES, which reads its own lines.
                sa = NextLine(R);
            }
            return theBoard;
        }



        /// <summary>
        /// Reads boards from the current reader SR with fAddChildren set to true, and registers
        /// each one with the document; any line other than START IOMATRIXBOARD is ignored.
        /// </summary>
        void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {
            string[] sa;

            sa = NextLine();
            while (sa != null && sa.Length > 0 && !CheckEnd(sa, "IOMATRIXBOARDS"))
            {
                if ((sa[0] == "START") && (sa[1] == "IOMATRIXBOARD"))
                {
                    IOMatrixBoard iIOMatrixBoard = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, iIOMatrixBoard);
                }
                sa = NextLine();
            }
        }


        /// <summary>
        /// Visits every loop unit of every loop in every control unit. For each one that implements
        /// IFanController, it replaces FanControl with the document's fan control whose system
        /// global id matches. This must run after the fan controls have been read.
        /// </summary>
        public void UpdateFanControlForMIO3361FC()
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                foreach (Loop L in CU.Loops)
                {
                    foreach (LoopUnit LU in L.AllLoopUnits)
                    {
                        if (LU is IFanController)
                        {
                            (LU as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId((LU as IFanController).FanControlSystemGlobalId);
                        }
                    }
                }
            }
        }

        public void UpdateFanControlForInputs()
        {
            foreach (Input I in _Doc.Inputs)
            {
                // Only inputs with type id 33 and a non-null trigger are relinked; the trigger's
                // Id is narrowed to UInt16 for the lookup, and the control that is found is stored
                // in Tag.
                if ((I.Type.Id == 33)&&(I.Trigger != null))
                {
                    I.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((UInt16)I.Trigger.Id);
                }
            }
        }

        /// <summary>
        /// Reads NAME, ID and HID into a unit parented to _CurrentControlUnit, so the caller must
        /// set that field first. When _fEBLWin is set, it also loads the companion webserver file.
        /// </summary>
        WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit Tmp = new WebserverUnit("", 0, this._CurrentControlUnit);

            uint theId = 0;
            string tempString = string.Empty;

            var sa = NextLine();
            while (sa != null && sa.Length > 0 && !CheckEnd(sa, "WEBSERVERUNIT"))
            {
                if (sa[0] == "NAME")
                {
                    Assign(ref tempString, sa);
                    Tmp.Name = tempString;
                }
                else if (sa[0] == "ID")
                {
                    Assign(ref theId, sa);
                    Tmp.Id = theId;
                }
                else if (sa[0] == "HID")
                {
                    Assign(ref tempString, sa);
                    Tmp.HardwareId = tempString;
                }
                sa = NextLine();
            }

            if (_fEBLWin)
            {
                var hid = Tmp.HardwareId;
                // An empty hardware id is replaced by a fixed placeholder, so the file name still
                // gets a non-empty segment.
                if (hid == string.Empty)
                {
                    hid = "000000";
                }

                if (_Doc.FilePath.Length > 0)
                {
                    // Example: document C:\p\site.g3, hid ABC123 and control unit id 3 give
                    // C:\p\site.ABC123CU03.eblweb, since {2:00} pads the id to two digits. If
                    // FilePath is empty, FileName is not set here, but ReadWebserverUnit is still
                    // called.
                    Tmp.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), hid, Tmp.ParentControlUnit.Id);
                }
                Tmp.ReadWebserverUnit();
            }
            return Tmp;
        }

        /// <summary>
        /// Writes the unit block and then, only if the document file already exists on disk and has
        /// a name, writes the companion file, using the same naming pattern as ReadWebserverUnit.
        /// </summary>
        void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");

            if (File.Exists(_Doc.FilePath))
            {
                var fileName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                var fileDirectory = Path.GetDirectoryName(_Doc.FilePath);
                if (fileName != string.Empty)
                {
                    var hid = WU.HardwareId;
                    if (hid == string.Empty)
                    {
                        hid = "000000";
                    }

                    // The directory and file name are joined with a literal backslash rather than
                    // Path.Combine, which gives the same result as the reader's path for Windows
                    // paths.
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", fileDirectory + "\\" + fileName, hid, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }


        /// <summary>
        /// Always reports SystemG3, whatever document is loaded.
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
