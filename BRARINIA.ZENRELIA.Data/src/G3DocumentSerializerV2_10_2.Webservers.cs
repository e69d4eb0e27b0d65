/*
 * Serializes webserver and Gateway 5088 units as START/END text blocks holding NAME, ID and HID,
 * and ties each unit to a companion .eblweb file beside the document. The writers first emit the
 * block through WL and only then, when the document file exists and has a non-empty base name, set
 * the unit's FileName and have the unit write its own file. The reader parses a GATEWAY5088 block
 * line by line from NextLine and, when _fEBLWin is set, derives the file name and loads the unit's
 * file. Both sides build that name from the document path, the hardware id and the parent control
 * unit id.
 */
using System;
using System.IO;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.IO;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10_2: IDocumentSerializer
    {
        private void WriteWebserverUnit(WebserverUnit WU, String Indent)
        {
            this.WL(Indent + "START WEBSERVERUNIT");
            this.WL(Indent + "\tNAME " + WU.Name);
            this.WL(Indent + "\tID " + WU.Id.ToString());
            this.WL(Indent + "\tHID " + WU.HardwareId);
            this.WL(Indent + "END WEBSERVERUNIT");
            // The companion file is written only for a document that already exists on disk; an
            // unsaved document gets the text block but no .eblweb file.
            if (File.Exists(_Doc.FilePath))
            {
                var name = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                var path = Path.GetDirectoryName(_Doc.FilePath);
                if (name != String.Empty)
                {
                    String html_file;
                    var id = WU.HardwareId;
                    // An empty hardware id is replaced by a fixed placeholder so the file name
                    // keeps its shape.
                    if (id == String.Empty) { id = "000000"; }
                    // Example: document C:\p\plant.g3, HID AB12 and parent control unit 3 give
                    // C:\p\plant.AB12CU03.eblweb; the 00 format pads the unit id to at least two
                    // digits.
                    html_file = String.Format("{0}.{1}CU{2:00}.eblweb", path + @"\" + name, id, WU.ParentControlUnit.Id);
                    WU.FileName = html_file;
                    WU.WriteWebserverUnit();
                }
            }
        }

        private WebserverUnit ReadGateway5088()
        {
            // The unit starts with an empty name, id 0 and the current control unit as parent, so
            // fields missing from the block keep these values.
            var wu = new WebserverUnit(String.Empty, 0, _CurrentControlUnit) { Type = WebserverUnit.UnitType.Gateway5088 };
            uint lId = 0; String lName = String.Empty;
            // Reading stops at end of input, an empty line, or the END GATEWAY5088 marker; keys
            // other than NAME, ID and HID are skipped.
            for (var para = NextLine(); para != null && ((para.Length > 0) && (!CheckEnd(para, "GATEWAY5088"))); para = NextLine())
            {
                switch (para[0])
                {
                    case "NAME":
                        Assign(ref lName, para);
                        wu.Name = lName;
                        break;
                    case "ID":
                        Assign(ref lId, para);
                        wu.Id = lId;
                        break;
                    case "HID":
                        Assign(ref lName, para);
                        wu.HardwareId = lName;
                        break;
                }
            }
            // The companion file is loaded only in this mode; FileName is set only when the
            // document has a path, but the load is called either way.
            if (_fEBLWin)
            {
                var id = wu.HardwareId;
                if (id == String.Empty) { id = "000000"; }
                if (_Doc.FilePath.Length > 0)
                {
                    wu.FileName = String.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)),
                        id, wu.ParentControlUnit.Id);
                }
                wu.ReadWebserverUnit();
            }
            return wu;
        }

        private void WriteGateway5088(WebserverUnit WU, String Indent)
        {
            this.WL(Indent + "START GATEWAY5088");
            this.WL(Indent + "\tNAME " + WU.Name);
            this.WL(Indent + "\tID " + WU.Id.ToString());
            this.WL(Indent + "\tHID " + WU.HardwareId);
            this.WL(Indent + "END GATEWAY5088");
            if (File.Exists(_Doc.FilePath))
            {
                var name = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                var path = Path.GetDirectoryName(_Doc.FilePath);
                if (name != String.Empty)
                {
                    String html_file;
                    var id = WU.HardwareId;
                    if (id == String.Empty) { id = "000000"; }
                    // This uses the same naming as webserver units, so a webserver unit and a
                    // gateway with the same HID and parent control unit get the same file name.
                    html_file = String.Format("{0}.{1}CU{2:00}.eblweb", path + @"\" + name, id, WU.ParentControlUnit.Id);
                    WU.FileName = html_file;
                    WU.WriteWebserverUnit();
                }
            }
        }

        #region IDocumentSerializer Members

        /// <summary>
        /// Marks documents handled by this serializer as G3 system documents.
        /// </summary>
        public eDocumentType DocumentType { get { return eDocumentType.SystemG3; } }

        #endregion
    }
}
