/*
 * Serializes the webserver and Gateway5088 units of a G3 document as START/END text blocks with
 * NAME, ID and HID lines, and pairs each unit with a side file ending in .eblweb next to the
 * document. The writers emit the block first. Then, only when the document file exists, they point
 * the unit at its side file and have the unit write itself there. The reader fills a new unit from
 * key lines until the closing marker and, when _fEBLWin is set, loads the side file. Both
 * directions build the side file name the same way.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using System.IO;

using BRARINIA.ZENRELIA.Tasks;

using System.Windows.Forms;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Dokumentenserialisierer für G3-Dokumente
    /// </summary>
    public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
    {
        #region members
        #region documentspecifc

        /// <summary>
        /// Writes the block at the given indent, and writes the side file only for an existing
        /// document whose name without extension is non-empty.
        /// </summary>
        void WriteWebserverUnit(BRARINIA.ZENRELIA.Data.Units.WebserverUnit WU, string Indent)
        {
            this.WL(Indent + "START WEBSERVERUNIT");
            this.WL(Indent + "\tNAME " + WU.Name);
            this.WL(Indent + "\tID " + WU.Id);
            this.WL(Indent + "\tHID " + WU.HardwareId);
            this.WL(Indent + "END WEBSERVERUNIT");
            if (File.Exists(_Doc.FilePath))
            {
                string filename = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string dir = Path.GetDirectoryName(_Doc.FilePath);
                if (filename != string.Empty)
                {
                    string hid = WU.HardwareId;
                    if (hid == string.Empty)
                        hid = "000000";
                    // Builds dir\name.HIDCUnn.eblweb, with an empty HID replaced by 000000 and the
                    // parent control unit Id padded to two digits; for example, C:\p\plant.g3 with
                    // an empty HID and parent Id 3 gives C:\p\plant.000000CU03.eblweb.
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", string.Format("{0}\\{1}", dir, filename), hid, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }

        }

        /// <summary>
        /// The new unit is attached to _CurrentControlUnit, so that must be set before this is
        /// called.
        /// </summary>
        BRARINIA.ZENRELIA.Data.Units.WebserverUnit ReadGateway5088()
        {
            BRARINIA.ZENRELIA.Data.Units.WebserverUnit WU = new BRARINIA.ZENRELIA.Data.Units.WebserverUnit("", 0, _CurrentControlUnit);
            WU.Type = BRARINIA.ZENRELIA.Data.Units.WebserverUnit.UnitType.Gateway5088;
            uint sid = 0;
            string sname = string.Empty;

            // Stops at end of input, at an empty line or at the END GATEWAY5088 line, and skips
            // any key it does not know.
            for (string[] line = this.NextLine(); line != null; line = this.NextLine())
            {
                if (line.Length == 0)
                    break;
                if (CheckEnd(line, "GATEWAY5088"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref sname, line);
                    WU.Name = sname;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref sid, line);
                    WU.Id = sid;

                }
                else if (line[0] == "HID")
                {
                    // sname is reused for the hardware Id, so it holds whichever of NAME or HID
                    // came last.
                    Assign(ref sname, line);
                    WU.HardwareId = sname;
                }

            }
            if (_fEBLWin)
            {
                string hid = WU.HardwareId;
                if (hid == string.Empty)
                    hid = "000000";
                if (_Doc.FilePath.Length > 0)
                {
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), hid, WU.ParentControlUnit.Id);
                }
                // Called even when the document path is empty, in which case FileName is not set
                // here.
                WU.ReadWebserverUnit();

            }

            return WU;
        }

        /// <summary>
        /// Same output and side file logic as WriteWebserverUnit; only the block markers differ.
        /// </summary>
        void WriteGateway5088(BRARINIA.ZENRELIA.Data.Units.WebserverUnit WU, string Indent)
        {
            this.WL(Indent + "START GATEWAY5088");
            this.WL(Indent + "\tNAME " + WU.Name);
            this.WL(Indent + "\tID " + WU.Id);
            this.WL(Indent + "\tHID " + WU.HardwareId);
            this.WL(Indent + "END GATEWAY5088");
            if (File.Exists(_Doc.FilePath))
            {
                string filename = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string dir = Path.GetDirectoryName(_Doc.FilePath);
                if (filename != string.Empty)
                {
                    string hid = WU.HardwareId;
                    if (hid == string.Empty)
                        hid = "000000";
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", string.Format("{0}\\{1}", dir, filename), hid, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }

        }

        #endregion
        #endregion





        #region public members


        public eDocumentType DocumentType
        {
            get { return eDocumentType.SystemG3; }
        }


        #endregion

    }
}
