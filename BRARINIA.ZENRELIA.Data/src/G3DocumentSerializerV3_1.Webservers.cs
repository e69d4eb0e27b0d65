/*
 * Reads and writes the webserver-unit and Gateway5088 blocks of a line-based G3 document, and
 * relinks fan-control references after loading. Each read method consumes lines up to its END
 * marker, collecting NAME, ID and HID. When _fEBLWin is set, it then builds a side-file name from
 * the document path, the hardware id and the parent control unit id, and loads the unit's own data
 * from that file. Each write method emits its block and, if the document file already exists,
 * writes the side file under the same naming scheme. The two Update methods swap stored global ids
 * for fan-control objects from _Doc, so the fan controls must already be loaded.
 */
using System.IO;

using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Constants = BRARINIA.ZENRELIA.Constants;

using System;
using BRARINIA.ZENRELIA.Tasks;
namespace BRARINIA.ZENRELIA.Data {
    using BRARINIA.ZENRELIA.Data.Units;

    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer {
        #region private fields
        private readonly string HausAlarm = "HAUSALARM";
        private readonly string Network = "NETWORK";
        #endregion

        #region Document Serialization
        #region Read / Write Document helper
        /// <summary>
        /// Walks every loop unit of every loop of every control unit. For each IFanController it
        /// stores whatever FindFanControlWithSystemGlobalId returns for its
        /// FanControlSystemGlobalId, including the result of a failed lookup.
        /// </summary>
        public void UpdateFanControlLoopUnits() {
            foreach(ControlUnit ControlUnit in _Doc.ControlUnits) {
                foreach(Loop Loop in ControlUnit.Loops) {
                    foreach(LoopUnit LU in Loop.AllLoopUnits) {
                        if(LU is IFanController) {
                            (LU as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId(((LU as IFanController).FanControlSystemGlobalId));
                        }
                    }
                }
            }
        }

        public void UpdateFanControlForInputs() {
            foreach(var input in _Doc.Inputs) {
                // Only inputs with type id 33 that have a trigger are relinked. The trigger's Id
                // is narrowed to ushort for the lookup, and the fan control found is stored in the
                // trigger's Tag.
                if(input.Type.Id == 33 && input.Trigger != null) {
                    input.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((ushort)input.Trigger.Id);
                }
            }
        }

        /// <summary>
        /// Starts true, so reading a unit also loads its side file.
        /// </summary>
        private bool _fEBLWin = true;

        private WebserverUnit ReadWebserverUnit() {
            WebserverUnit WebUnit = new WebserverUnit(string.Empty, 0, _CurrentControlUnit);
            uint id = 0;
            string strValue = string.Empty;

            // The loop stops at end of input, at an empty line or at END WEBSERVERUNIT. Keys other
            // than NAME, ID and HID are skipped.
            for(string[] el = NextLine(); el != null && (el.Length > 0 && !CheckEnd(el, "WEBSERVERUNIT")); el = NextLine()) {

                if(el[0] == "NAME") {
                    Assign(ref strValue, el);
                    WebUnit.Name = strValue;
                } else if(el[0] == "ID") {
                    Assign(ref id, el);
                    WebUnit.Id = id;
                } else if(el[0] == "HID") {
                    Assign(ref strValue, el);
                    WebUnit.HardwareId = strValue;
                }
            }

            if(_fEBLWin) {
                string hid = WebUnit.HardwareId;
                // An empty hardware id becomes "000000" so the side-file name always has an id
                // part.
                if(hid == string.Empty) hid = "000000";
                // Komplettes File-Pfad wird benötigt z.B. Öffnen unter Simulation. 
                if(_Doc.FilePath.Length > 0) {
                    // For a document at C:\p\plant.g3 with HID A1B2C3 in control unit 3, this
                    // gives C:\p\plant.A1B2C3CU03.eblweb; the :00 format pads the unit id to two
                    // digits.
                    WebUnit.FileName = $"{Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath))}.{hid}CU{WebUnit.ParentControlUnit.Id:00}.eblweb";
                }
                // Runs even when FilePath is empty, in which case FileName keeps the value the
                // constructor gave it.
                WebUnit.ReadWebserverUnit();
            }
            return WebUnit;
        }

        private void WriteWebserverUnit(WebserverUnit WU, string Indent) {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id);
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");

            // The side file is written only when the document already exists on disk, so the first
            // save of a new document writes just the block.
            if(File.Exists(_Doc.FilePath)) {

                string documentFile = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string docPath = Path.GetDirectoryName(_Doc.FilePath);

                if(documentFile != string.Empty) {
                    string hid = WU.HardwareId;
                    if(hid == string.Empty) hid = "000000";
                    // Gives the same name as the read path, so a saved side file is found again on
                    // load.
                    WU.FileName = $"{docPath}\\{documentFile}.{hid}CU{WU.ParentControlUnit.Id:00}.eblweb";
                    WU.WriteWebserverUnit();
                }
            }
        }

        private WebserverUnit ReadGateway5088() {
            // Same as ReadWebserverUnit except that Type is set to Gateway5088 and the block ends
            // at END GATEWAY5088.
            WebserverUnit WebUnit = new WebserverUnit(string.Empty, 0, _CurrentControlUnit) { Type = WebserverUnit.UnitType.Gateway5088 };
            uint id = 0;
            string strValue = string.Empty;

            for(string[] el = NextLine(); el != null && (el.Length > 0 && !CheckEnd(el, "GATEWAY5088")); el = NextLine()) {

                if(el[0] == "NAME") {
                    Assign(ref strValue, el);
                    WebUnit.Name = strValue;
                } else if(el[0] == "ID") {
                    Assign(ref id, el);
                    WebUnit.Id = id;
                } else if(el[0] == "HID") {
                    Assign(ref strValue, el);
                    WebUnit.HardwareId = strValue;
                }
            }

            if(_fEBLWin) {
                string hid = WebUnit.HardwareId;
                if(hid == string.Empty) hid = "000000";
                // Komplettes File-Pfad wird benötigt z.B. Öffnen unter Simulation. 
                if(_Doc.FilePath.Length > 0) {
                    WebUnit.FileName = $"{Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath))}.{hid}CU{WebUnit.ParentControlUnit.Id:00}.eblweb";
                }
                WebUnit.ReadWebserverUnit();
            }
            return WebUnit;
        }

        /// <summary>
        /// Writes the same fields as WriteWebserverUnit. The unit type is not written as a field;
        /// the GATEWAY5088 keyword carries it back to ReadGateway5088.
        /// </summary>
        private void WriteGateway5088(WebserverUnit WU, string Indent) {
            WL(Indent + "START GATEWAY5088");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id);
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END GATEWAY5088");

            if(File.Exists(_Doc.FilePath)) {

                string documentFile = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string docPath = Path.GetDirectoryName(_Doc.FilePath);

                if(documentFile != string.Empty) {
                    string hid = WU.HardwareId;
                    if(hid == string.Empty) hid = "000000";
                    WU.FileName = $"{docPath}\\{documentFile}.{hid}CU{WU.ParentControlUnit.Id:00}.eblweb";
                    WU.WriteWebserverUnit();
                }
            }
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Always reports SystemG3, whatever the loaded content.
        /// </summary>
        public eDocumentType DocumentType {
            get {
                return eDocumentType.SystemG3;
            }
        }
        #endregion
    }
}
