/*
 * Reads and writes webserver and Gateway5088 unit blocks in the document's line-based text format,
 * and relinks fan-control references after loading. Each read method consumes lines up to its END
 * marker and fills in the name, id and hardware id. When _fEBLWin is set, it then builds a
 * side-file path from the document path, hardware id and parent control unit id, and loads the
 * unit's own data from that file. The write methods emit the block and, if the document file
 * exists, write the side file under the same naming scheme. The Update methods rely on _Doc
 * already holding the fan controls they look up.
 */
using System;
using System.IO;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Common;
using Newtonsoft.Json;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
    {
        private readonly string HausAlarm = "HAUSALARM";
        private readonly string Network = "NETWORK";
        /// <summary>
        /// Starts true; only the read methods check it before loading the side file, while the
        /// write methods always try to write it.
        /// </summary>
        private bool _fEBLWin = true;

        /// <summary>
        /// Replaces each fan-controller loop unit's FanControl with the object whose system global
        /// id matches the unit's stored FanControlSystemGlobalId, across every loop of every
        /// control unit.
        /// </summary>
        public void UpdateFanControlLoopUnits()
        {
            foreach (ControlUnit ControlUnit in _Doc.ControlUnits)
            {
                foreach (Loop loop in ControlUnit.Loops)
                {
                    foreach (LoopUnit lu in loop.AllLoopUnits)
                    {
                        if (lu is IFanController)
                        {
                            // update FanControl
                            (lu as IFanController).FanControl = (_Doc.FindFanControlWithSystemGlobalId((lu as IFanController).FanControlSystemGlobalId));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only inputs with type id 33 and a non-null trigger are touched; the trigger's Id is cast
        /// to UInt16 for the lookup, and the result goes into the trigger's Tag.
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            foreach (Input input in _Doc.Inputs)
            {
                if (input.Type.Id == 33 && input.Trigger != null)
                {
                    input.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((UInt16)input.Trigger.Id);
                }
            }
        }

        private WebserverUnit ReadWebserverUnit()
        {
            // The unit is created empty and attached to _CurrentControlUnit, whose Id is later
            // used in the side-file name.
            var WU = new WebserverUnit("", 0, _CurrentControlUnit);
            uint ID = 0;
            string Name = String.Empty;
            string[] Segments = NextLine();
            // Reading stops at end of input, an empty line or END WEBSERVERUNIT; unrecognised keys
            // are skipped. The local Name is reused for both NAME and HID.
            while (Segments != null && Segments.Length > 0 && !CheckEnd(Segments, "WEBSERVERUNIT"))
            {
                if (Segments[0] == "NAME")
                {
                    Assign(ref Name, Segments);
                    WU.Name = Name;
                }
                if (Segments[0] == "ID")
                {
                    Assign(ref ID, Segments);
                    WU.Id = ID;
                }
                if (Segments[0] == "HID")
                {
                    Assign(ref Name, Segments);
                    WU.HardwareId = Name;
                }
                Segments = NextLine();
            }

            if (_fEBLWin == true)
            {
                //Read the file for this webserver
                string HID = WU.HardwareId;
                // An empty hardware id becomes "000000", so units without one still get a file
                // name.
                if (HID == String.Empty) HID = "000000";
                if (_Doc.FilePath.Length > 0)
                {
                    // Example: document dir\plant.g3, HID A1B2C3 and parent id 3 give
                    // dir\plant.A1B2C3CU03.eblweb; {2:00} pads the id to two digits. With an empty
                    // FilePath, FileName is left unchanged but the read still runs.
                    WU.FileName = String.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(
                          Path.GetDirectoryName(_Doc.FilePath),
                          Path.GetFileNameWithoutExtension(_Doc.FilePath)), HID, WU.ParentControlUnit.Id);
                }
                WU.ReadWebserverUnit();
            }

            return WU;
        }

        private void WriteWebserverUnit(WebserverUnit WU, String Indent)
        {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id);
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");
            // The side file is written only when the document already exists on disk and has a
            // non-empty file name.
            if (File.Exists(_Doc.FilePath))
            {
                string FileNameWithoutExtension = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string DirectoryName = Path.GetDirectoryName(_Doc.FilePath);
                if (FileNameWithoutExtension != String.Empty)
                {
                    string HID = WU.HardwareId;
                    if (HID == String.Empty) HID = "000000";
                    // Joins the directory and name with a backslash, giving the same name pattern
                    // the read methods build.
                    WU.FileName = String.Format("{0}.{1}CU{2:00}.eblweb", DirectoryName + "\\" + FileNameWithoutExtension, HID, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }


        /// <summary>
        /// Same as ReadWebserverUnit, except the type is set to Gateway5088 first and reading ends
        /// at END GATEWAY5088.
        /// </summary>
        private WebserverUnit ReadGateway5088()
        {
            var WU = new WebserverUnit("", 0, _CurrentControlUnit);
            WU.Type = Units.WebserverUnit.UnitType.Gateway5088;
            uint ID = 0;
            string Name = String.Empty;
            string[] Segments = NextLine();
            while (Segments != null && Segments.Length > 0 && !CheckEnd(Segments, "GATEWAY5088"))
            {
                if (Segments[0] == "NAME")
                {
                    Assign(ref Name, Segments);
                    WU.Name = Name;
                }
                if (Segments[0] == "ID")
                {
                    Assign(ref ID, Segments);
                    WU.Id = ID;
                }
                if (Segments[0] == "HID")
                {
                    Assign(ref Name, Segments);
                    WU.HardwareId = Name;
                }

                Segments = NextLine();
            }

            if (_fEBLWin == true)
            {
                //Read the file for this webserver
                string HID = WU.HardwareId;
                if (HID == String.Empty) HID = "000000";
                if (_Doc.FilePath.Length > 0)
                {
                    WU.FileName = String.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(
                      Path.GetDirectoryName(_Doc.FilePath),
                      Path.GetFileNameWithoutExtension(_Doc.FilePath)), HID, WU.ParentControlUnit.Id);
                }
                WU.ReadWebserverUnit();
            }

            return WU;
        }

        /// <summary>
        /// Mirrors WriteWebserverUnit with GATEWAY5088 markers; the side-file name pattern is
        /// identical.
        /// </summary>
        private void WriteGateway5088(WebserverUnit WU, String Indent)
        {
            WL(Indent + "START GATEWAY5088");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id);
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END GATEWAY5088");
            if (File.Exists(_Doc.FilePath))
            {
                string FileNameWithoutExtension = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string DirectoryName = Path.GetDirectoryName(_Doc.FilePath);
                if (FileNameWithoutExtension != String.Empty)
                {
                    string HID = WU.HardwareId;
                    if (HID == String.Empty) HID = "000000";
                    WU.FileName = String.Format("{0}.{1}CU{2:00}.eblweb", DirectoryName + "\\" + FileNameWithoutExtension, HID, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        /// <summary>
        /// Serializer reports that it handles SystemG3 documents.
        /// </summary>
        public eDocumentType DocumentType { get { return eDocumentType.SystemG3; } }
    }
}
