/*
 * Reads and writes the I/O matrix board and webserver/gateway sections of a line-based text
 * document. Each record sits between a "START X" line and an "END X" line, and each inner line
 * begins with a keyword token. ReadIOMatrixBoards loops over board records and hands each one to
 * ReadIOMatrixBoard, which builds the board and passes inputs, outputs, fan controls and zones to
 * helper readers. Webserver and gateway units are stored as NAME/ID/HID lines, plus a companion
 * ".eblweb" file named from the document path, hardware id and control unit id. After loading,
 * UpdateFanControlLoopUnits and UpdateFanControlForInputs turn stored system global ids into fan
 * control objects from the document.
 */
#region using

using ICSharpCode.SharpZipLib.GZip;
using Newtonsoft.Json;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Outlook;
using _Exception = System.Exception;
#endregion

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Class G3DocumentSerializer.
    /// </summary>
    public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
    {
        #region Data

        /// <summary>
        /// The _f eb l win
        /// </summary>
        private bool _fEBLWin = true;

        /// <summary>
        /// The HAUSALARM
        /// </summary>
        private readonly string HausAlarm = "HAUSALARM";
        /// <summary>
        /// The network
        /// </summary>
        private readonly string Network = "NETWORK";
        #endregion

        #region Methods

        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {
            // The empty name and id 0 stay in place when the record has no NAME or ID line.
            IOMatrixBoard theIOMB = new IOMatrixBoard("", 0, (EBLObject)parent);
            int numOutputs = 0;
            int numInputs = 0;
            string owername = string.Empty;
            uint owerid = 0;
            string[] Line = NextLine(R);
            bool led = false;
            // A null or empty line marks end of stream, so a record with no END line is still
            // returned.
            while (Line != null && Line.Length > 0 && !CheckEnd(Line, "IOMATRIXBOARD"))
            {
                // TYPE goes through Enum.Parse, which is case-sensitive and throws
                // ArgumentException on a name the enum does not have.
                if (Line[0] == "NAME") { Assign(ref owername, Line); theIOMB.Name = owername; }
                else if (Line[0] == "ID") { Assign(ref owerid, Line); theIOMB.Id = owerid; }
                else if (Line[0] == "LED") { Assign(ref led, Line); theIOMB.LEDTestOnLastInput = led; }
                else if (Line[0] == "TYPE") { theIOMB.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), Line[1]); }
                else if (Line[0] == "I") { Assign(ref numInputs, Line); }
                else if (Line[0] == "O") { Assign(ref numOutputs, Line); }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "INPUTS")
                    {
                        var newIOMB = ((IOMatrixBoardGeneric)theIOMB.Device);

                        // For example, with "I 8" read earlier, eight inputs are created, parented
                        // to the board and added to the device's Inputs list; ReadInputs then
                        // fills those same objects.
                        Input[] newInputs = new Input[numInputs];
                        for (int i = 0; i < numInputs; i++)
                        {
                            newInputs[i] = new Input { Parent = theIOMB };
                            newIOMB.Inputs.Add(newInputs[i]);
                        }
                        ReadInputs(R, newInputs, fAddChildren);
                        // The inputs are registered with the document only when the caller asks
                        // for children.
                        if (fAddChildren)
                            foreach (Input inp in newInputs)
                                _Doc.AddSerializing(this, inp);
                    }
                    else if (Line[1] == "OUTPUTS")
                    {
                        var newIOMB = ((IOMatrixBoardGeneric)theIOMB.Device);
                        Output[] newOutputs = new Output[numOutputs];
                        for (int i = 0; i < numOutputs; i++)
                        {
                            // Each output slot is created as a RelayOutput parented to the board,
                            // and ReadOutputs fills these slots from the stream.
                            newOutputs[i] = new RelayOutput { Parent = theIOMB };

                        }
                        ReadOutputs(R, newOutputs);
                        if (fAddChildren)
                            foreach (Output outp in newOutputs)
                                _Doc.AddSerializing(this, outp);
                    }
                    else if (Line[1] == "FANCONTROLS")
                    {
                        // Unlike inputs and outputs, fan controls are always added to the
                        // document's FanControls list, whatever fAddChildren is. The later lookups
                        // by system global id search that list.
                        ReadFanControls(R, ((IOMatrixBoardFanControl)theIOMB.Device).FanControls);
                        foreach (FanControl fc in ((IOMatrixBoardFanControl)theIOMB.Device).FanControls.Items)
                        {
                            _Doc.FanControls.Add(fc);
                            fc.Parent = theIOMB;
                        }
                    }
                    else if (Line[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl theOWERZC = (IOMatrixBoardZoneControl)theIOMB.Device;
                        // Reads exactly MaxZonesInZoneControl lines and takes the zone number from
                        // the first token of each. UInt32.Parse throws on non-numeric text, and a
                        // missing line throws when Line[0] is read.
                        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                        {
                            Line = NextLine(R);
                            theOWERZC.Zones[i] = UInt32.Parse(Line[0]);
                        }
                    }
                }
                // Advances past the current line; after a ZONES section, this reads the line that
                // follows the last zone.
                Line = NextLine(R);
            }
            return theIOMB;
        }

        /// <summary>
        /// Scans lines until END IOMATRIXBOARDS and skips everything except START IOMATRIXBOARD.
        /// Each board is read with fAddChildren set to true, so its inputs and outputs are
        /// registered before the board itself.
        /// </summary>
        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards,
            ILoop theLoop)
        {
            string[] Line = NextLine();
            // this read case returns when error/end of File is line-less
            while (Line != null && Line.Length > 0 && !CheckEnd(Line, "IOMATRIXBOARDS"))
            {
                if (Line[0] == "START" && Line[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard newIOMATRIXBOARD = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, newIOMATRIXBOARD);
                }

                Line = NextLine();
            }
        }

        /// <summary>
        /// Walks every loop unit of every control unit. Each one that implements IFanController
        /// gets its FanControl replaced by the object found for its stored
        /// FanControlSystemGlobalId, and the lookup result is assigned as returned.
        /// </summary>
        public void UpdateFanControlLoopUnits()
        {
            //  previous FC read in are referenced by System Global Id, now search for each with this temporary Id and assign to a real object
            foreach (var cu in _Doc.ControlUnits)
            {

                foreach (Loop l in cu.Loops)
                {
                    foreach (LoopUnit lu in l.AllLoopUnits)
                        if (lu is IFanController)
                            (lu as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId((lu as IFanController).FanControlSystemGlobalId);
                }
            }
        }

        /// <summary>
        /// Only inputs whose type id is 33 and that have a trigger are touched. The trigger id is
        /// cast to UInt16 for the lookup, and the fan control that is found is stored in the
        /// trigger's Tag.
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            foreach (Input i in _Doc.Inputs)
                if (i.Type.Id == 33)
                    if (i.Trigger != null)
                        i.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((UInt16)i.Trigger.Id);
        }

        /// <summary>
        /// Returns true when the text has none of the platform's invalid file name characters; for
        /// example "A1B2" passes and "A/B" fails.
        /// </summary>
        private static bool IsValidFileNamePart(string part)
        {
            return part.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Builds a webserver unit under the current control unit from NAME, ID and HID lines until
        /// END WEBSERVERUNIT. When _fEBLWin is set, it then loads the companion file.
        /// </summary>
        private WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit theWU = new WebserverUnit("", 0, _CurrentControlUnit);
            uint wuId = 0;
            string owername = string.Empty;

            string[] Line = NextLine();

            while (Line != null && Line.Length > 0 && !CheckEnd(Line, "WEBSERVERUNIT"))
            {
                if (Line[0] == "NAME") { Assign(ref owername, Line); theWU.Name = owername; }
                else if (Line[0] == "ID") { Assign(ref wuId, Line); theWU.Id = wuId; }
                else if (Line[0] == "HID") { Assign(ref owername, Line); theWU.HardwareId = owername; }

                Line = NextLine();
            }
            if (_fEBLWin)
            {
                string hid = theWU.HardwareId;
                // An empty hardware id is replaced by "000000" so the companion file name still
                // has an id part.
                if (hid == string.Empty)
                    hid = "000000";
                // Example: document "C:\Proj\Site.g3", HID "ABC" and control unit 3 give
                // "C:\Proj\Site.ABC.CU03.eblweb"; the {2:00} format pads the id to two digits.
                // With an empty FilePath, FileName is left unset, but ReadWebserverUnit is still
                // called.
                if (_Doc.FilePath.Length > 0 && IsValidFileNamePart(hid))
                    theWU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), hid, theWU.ParentControlUnit.Id);
                theWU.ReadWebserverUnit();
            }
            return theWU;
        }

        /// <summary>
        /// Writes the record, then writes the companion file only when the document file already
        /// exists on disk, with the same naming as the reader.
        /// </summary>
        private void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());

            WL(Indent + "\tHID " + WU.HardwareId);

            WL(Indent + "END WEBSERVERUNIT");

            if (File.Exists(_Doc.FilePath))
            {
                string fileName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string filePath = Path.GetDirectoryName(_Doc.FilePath);


                if (fileName != string.Empty)
                {
                    string hid = WU.HardwareId;
                    if (hid == string.Empty)
                        hid = "000000";
                    if (IsValidFileNamePart(hid))
                    {
                        // Joins directory and name with a literal backslash, which gives the same
                        // result as Path.Combine on Windows paths.
                        WU.FileName = string.Format(@"{0}.{1}CU{2:00}.eblweb", string.Format(@"{0}\{1}", filePath, fileName), hid, WU.ParentControlUnit.Id);
                        WU.WriteWebserverUnit();
                    }
                }
            }
        }

        /// <summary>
        /// Works like ReadWebserverUnit, but the unit is typed Gateway5088 and the record ends at
        /// END GATEWAY5088; it uses the same companion file naming and loader.
        /// </summary>
        private WebserverUnit ReadGateway5088()
        {
            WebserverUnit theWU = new WebserverUnit("", 0, _CurrentControlUnit) { Type = WebserverUnit.UnitType.Gateway5088 };
            uint wuId = 0;
            string owername = string.Empty;

            string[] Line = NextLine();

            while (Line != null && Line.Length > 0 && !CheckEnd(Line, "GATEWAY5088"))
            {
                if (Line[0] == "NAME") { Assign(ref owername, Line); theWU.Name = owername; }
                else if (Line[0] == "ID") { Assign(ref wuId, Line); theWU.Id = wuId; }
                else if (Line[0] == "HID") { Assign(ref owername, Line); theWU.HardwareId = owername; }

                Line = NextLine();
            }
            if (_fEBLWin)
            {
                string hid = theWU.HardwareId;
                if (hid == string.Empty)
                    hid = "000000";
                if (_Doc.FilePath.Length > 0 && IsValidFileNamePart(hid))
                    theWU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), hid, theWU.ParentControlUnit.Id);
                theWU.ReadWebserverUnit();
            }
            return theWU;
        }

        /// <summary>
        /// Mirrors WriteWebserverUnit, using GATEWAY5088 markers instead.
        /// </summary>
        private void WriteGateway5088(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START GATEWAY5088");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());

            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END GATEWAY5088");

            if (File.Exists(_Doc.FilePath))
            {
                string fileName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string filePath = Path.GetDirectoryName(_Doc.FilePath);


                if (fileName != string.Empty)
                {
                    string hid = WU.HardwareId;
                    if (hid == string.Empty)
                        hid = "000000";
                    if (IsValidFileNamePart(hid))
                    {
                        WU.FileName = string.Format(@"{0}.{1}CU{2:00}.eblweb", string.Format(@"{0}\{1}", filePath, fileName), hid, WU.ParentControlUnit.Id);
                        WU.WriteWebserverUnit();
                    }
                }
            }
        }


        #endregion

        /// <summary>
        /// Always reports SystemG3 for this serializer.
        /// </summary>
        public eDocumentType DocumentType
        {
            get { return eDocumentType.SystemG3; }
        }
    }
}
