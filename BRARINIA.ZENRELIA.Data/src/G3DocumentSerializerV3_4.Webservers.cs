/*
 * Reads and writes webserver unit and gateway 5088 blocks of a G3 document, and relinks fan
 * controls after loading. Each read method takes token lines from NextLine until its END marker
 * and fills in name, id and hardware id. When _fEBLWin is set, it then builds a side file path
 * next to the document and loads the unit's own data from that file. Each write method emits a
 * START/END block through WL and writes the side file only if the document already exists on disk.
 * The fan control methods look up stored system-global ids in _Doc, so they depend on _Doc already
 * holding those fan controls.
 */
using System;
using System.IO;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
    {
        /// <summary>
        /// Walks every loop unit of every control unit and replaces each fan controller's
        /// FanControl with the document's fan control matching its stored system-global id.
        /// </summary>
        public void UpdateFanControlLoopUnits()
        {
            foreach (var cu in _Doc.ControlUnits)
            {
                foreach (var loop in cu.Loops)
                {
                    foreach (var lu in (loop as BRARINIA.ZENRELIA.Data.Units.Loop).AllLoopUnits)
                    {
                        if(lu is IFanController)
                        {
                            (lu as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId((lu as IFanController).FanControlSystemGlobalId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only inputs whose type id is 33 and that have a trigger are relinked; the trigger id is
        /// narrowed to UInt16, so only its low 16 bits take part in the lookup.
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            foreach (BRARINIA.ZENRELIA.Data.Units.Input i in _Doc.Inputs)
            {
                if (i.Type.Id == 33 && i.Trigger != null)
                {
                    i.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((UInt16)i.Trigger.Id);
                }
            }
        }

        // 0044286: [C-BACnet Server V3.1] Ausbindung V3.2
        WebserverUnit ReadWebserverUnit()
        {
            // The unit starts with an empty name and id 0 and is attached to the control unit
            // currently being read.
            WebserverUnit su = new WebserverUnit("", 0, _CurrentControlUnit);
            UInt32 tID = 0;
            string sName = string.Empty;
            var line = NextLine();
            // Reading stops at a null line, an empty token array or END WEBSERVERUNIT; keys other
            // than NAME, ID and HID are skipped.
            for (/*Nothing to initialize*/; line != null && line.Length > 0 && !CheckEnd(line, "WEBSERVERUNIT") /*Nothing to increment*/; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref sName, line);
                    (su).Name = sName;
                }
                else
                if (line[0] == "ID")
                {
                    Assign(ref tID, line);
                    (su).Id = tID;
                }
                else
                if (line[0] == "HID")
                {
                    // sName is reused here; the name has already been copied into the unit, so
                    // overwriting it is harmless.
                    Assign(ref sName, line);
                    su.HardwareId = sName;
                }
            }
            if (_fEBLWin)
            {
                string sHID = su.HardwareId;
                // An empty hardware id is replaced by six zeros so the side file name always has
                // an id part.
                if (sHID == string.Empty)
                    sHID = "000000";
                if (_Doc.FilePath.Length > 0)
                {
                    // For a document C:\p\plant.dat with no HID and control unit id 3, this gives
                    // C:\p\plant.000000CU03.eblweb, because {2:00} pads the id to two digits.
                    su.FileName = string.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)),
                        sHID, su.ParentControlUnit.Id);
                }
                // If the document has no path, FileName is not set here before the side file is
                // read.
                su.ReadWebserverUnit();
            }
            return su;
        }

        void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");
            // The side file is written only when the document file exists, so an unsaved document
            // writes just the block.
            if (System.IO.File.Exists(_Doc.FilePath))
            {
                string sName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string sPath = Path.GetDirectoryName(_Doc.FilePath);
                if (sName != string.Empty)
                {
                    string sHID = WU.HardwareId;
                    if (sHID == string.Empty)
                        sHID = "000000";
                    // This produces the same name as the read path, so a saved unit can be found
                    // again on load.
                    WU.FileName = string.Format("{0}\\{1}.{2}CU{3:00}.eblweb", sPath, sName, sHID, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }
        WebserverUnit ReadGateway5088()
        {
            // Same parsing as ReadWebserverUnit, except that the unit is typed Gateway5088 and the
            // block ends at END GATEWAY5088.
            WebserverUnit su = new WebserverUnit("", 0, _CurrentControlUnit) { Type = WebserverUnit.UnitType.Gateway5088 };
            UInt32 tID = 0;
            string sName = string.Empty;
            var line = NextLine();
            for (/*Nothing to initialize*/; line != null && line.Length > 0 && !CheckEnd(line, "GATEWAY5088") /*Nothing to increment*/; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref sName, line);
                    (su).Name = sName;
                }
                else
                if (line[0] == "ID")
                {
                    Assign(ref tID, line);
                    (su).Id = tID;
                }
                else
                if (line[0] == "HID")
                {
                    Assign(ref sName, line);
                    su.HardwareId = sName;
                }
            }
            if (_fEBLWin)
            {
                string sHID = su.HardwareId;
                if (sHID == string.Empty)
                    sHID = "000000";
                if (_Doc.FilePath.Length > 0)
                {
                    su.FileName = string.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)),
                        sHID, su.ParentControlUnit.Id);
                }
                su.ReadWebserverUnit();
            }
            return su;
        }

        /// <summary>
        /// Mirrors WriteWebserverUnit under the GATEWAY5088 keyword, and uses the same .eblweb side
        /// file naming.
        /// </summary>
        void WriteGateway5088(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START GATEWAY5088");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END GATEWAY5088");
            if (System.IO.File.Exists(_Doc.FilePath))
            {
                string sName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string sPath = Path.GetDirectoryName(_Doc.FilePath);
                if (sName != string.Empty)
                {
                    string sHID = WU.HardwareId;
                    if (sHID == string.Empty)
                        sHID = "000000";
                    WU.FileName = string.Format("{0}\\{1}.{2}CU{3:00}.eblweb", sPath, sName, sHID, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        private readonly string HausAlarm = "HAUSALARM";
        private readonly string Network = "NETWORK";

        public eDocumentType DocumentType
        {
            get { return eDocumentType.SystemG3; }
        }

        /// <summary>
        /// Set by default, so both read methods load the side files unless this is cleared.
        /// </summary>
        bool _fEBLWin = true;

        public G3DocumentSerializerV3_4()
        {

        }
    }
}
