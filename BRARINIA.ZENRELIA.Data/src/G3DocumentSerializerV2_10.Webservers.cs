/*
 * Reads and writes the webserver-unit and 5088-gateway blocks of the G3 text format. Each block is
 * one START/END section with NAME, ID and HID keys. Both readers build a WebserverUnit attached to
 * _CurrentControlUnit and consume lines through NextLine until the block ends. When _fEBLWin is
 * set, they then have the unit load extra data from a companion ".eblweb" file named after the
 * document. The writers emit the block through WL and, if the document file exists, save the unit
 * to a companion file named the same way.
 */
using System;
using System.IO;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Tasks;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary> G3 Format V2.10
    /// [LD_HEAD] -> [LD_PARAM,OL] -> [LD_ELEM] -> [LD_ELEM,LP|NE] -> [LD_ELEM,CTU|VRTU...] -> [LD_ELEM_DISC,CTU|VRTU...] -> (LD_ELEM_TPC,VRTU)
    /// Root
    /// |- Header [LD_HEAD]
    /// |- Object List [LD_PARAM,OL]
    /// |- Control units [LD_ELEM]
    ///    |- Smoke detection group unit
    ///    |- Heat detection group unit
    ///    |- Multifunction detection group unit
    ///    |- Special detection group unit
    ///    |- Service disable unit
    ///    |- Repeater line unit
    ///    |- Common output unit
    ///    |- Line unit [LD_ELEM]
    ///    |  |- Loop peripheral [LD_ELEM,LP]
    ///    |  |  |- Line element
    ///    |- Network unit [LD_ELEM,NE]
    ///       |- Network element
    /// </summary>
    public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
    {
        #region WebserverUnit Functions

        /// <summary>
        /// Keys are matched on the first token of each line, and unknown keys are skipped. The
        /// strValue and uintValue buffers are reused for every key, and each value is copied into
        /// the unit right away.
        /// </summary>
        private WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit NewWebserverUnit = new WebserverUnit("", 0, this._CurrentControlUnit);
            uint uintValue = 0u;
            string strValue = String.Empty;

            string[] ALine = NextLine();
            while (ALine != null)
            {
                // The block ends on an empty token array, on the END WEBSERVERUNIT marker, or at
                // end of input when NextLine returns null.
                if (ALine.Length == 0 || CheckEnd(ALine, "WEBSERVERUNIT")) { break; }
                else if (ALine[0] == "NAME") { Assign(ref strValue, ALine); NewWebserverUnit.Name = strValue; }
                else if (ALine[0] == "ID") { Assign(ref uintValue, ALine); NewWebserverUnit.Id = uintValue; }
                else if (ALine[0] == "HID") { Assign(ref strValue, ALine); NewWebserverUnit.HardwareId = strValue; }
                ALine = NextLine();
            }

            // Without _fEBLWin, the unit keeps only the three header fields read above.
            if (this._fEBLWin)
            {
                string sHID = NewWebserverUnit.HardwareId;
                // An empty HID becomes "000000", so the file name always has a hardware segment.
                if (sHID == String.Empty) { sHID = "000000"; }
                if (this._Doc.FilePath.Length > 0)
                {
                    // For example, document C:\p\site.g3 with HID "A1B2C3" and control unit Id 3
                    // gives C:\p\site.A1B2C3CU03.eblweb. The format {2:00} pads to at least two
                    // digits.
                    NewWebserverUnit.FileName = String.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(this._Doc.FilePath), Path.GetFileNameWithoutExtension(this._Doc.FilePath)), 
                        sHID, NewWebserverUnit.ParentControlUnit.Id);
                }
                // This runs even when the document path is empty, and in that case FileName is not
                // set here.
                NewWebserverUnit.ReadWebserverUnit();
            }

            return NewWebserverUnit;
        }

        /// <summary>
        /// The keys are written one tab deeper than the START/END lines, in the order the reader
        /// accepts.
        /// </summary>
        private void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\t" + "NAME " + WU.Name);
            WL(Indent + "\t" + "ID " + WU.Id.ToString());
            WL(Indent + "\t" + "HID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");

            // The companion file is written only when a file already exists at the document path.
            if (File.Exists(this._Doc.FilePath))
            {
                string sOnlyName    = Path.GetFileNameWithoutExtension(this._Doc.FilePath);
                string sOnlyPath    = Path.GetDirectoryName(this._Doc.FilePath);
                if (sOnlyName != String.Empty)
                {
                    string sHID = WU.HardwareId;
                    if (sHID == String.Empty) { sHID = "000000"; }
                    // Joining with a backslash instead of Path.Combine yields the same name as the
                    // reader on Windows paths.
                    WU.FileName = String.Format("{0}\\{1}.{2}CU{3:00}.eblweb", sOnlyPath, sOnlyName, sHID, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        /// <summary>
        /// Mirrors ReadWebserverUnit, but sets Type to Gateway5088 and stops at END GATEWAY5088. It
        /// uses the same .eblweb name pattern, so a gateway and a webserver unit with the same HID
        /// under one control unit resolve to the same file.
        /// </summary>
        private WebserverUnit ReadGateway5088()
        {
            WebserverUnit NewWebserverUnit = new WebserverUnit("", 0, this._CurrentControlUnit);
            NewWebserverUnit.Type = WebserverUnit.UnitType.Gateway5088;

            uint uintValue = 0u;
            string strValue = String.Empty;

            string[] ALine = NextLine();
            while (ALine != null)
            {
                if (ALine.Length == 0 || CheckEnd(ALine, "GATEWAY5088")) { break; }
                else if (ALine[0] == "NAME") { Assign(ref strValue, ALine); NewWebserverUnit.Name = strValue; }
                else if (ALine[0] == "ID") { Assign(ref uintValue, ALine); NewWebserverUnit.Id = uintValue; }
                else if (ALine[0] == "HID") { Assign(ref strValue, ALine); NewWebserverUnit.HardwareId = strValue; }
                ALine = NextLine();
            }

            if (this._fEBLWin)
            {
                string sHID = NewWebserverUnit.HardwareId;
                if (sHID == String.Empty) { sHID = "000000"; }
                if (this._Doc.FilePath.Length > 0)
                {
                    NewWebserverUnit.FileName = String.Format("{0}.{1}CU{2:00}.eblweb",
                        Path.Combine(Path.GetDirectoryName(this._Doc.FilePath), Path.GetFileNameWithoutExtension(this._Doc.FilePath)),
                        sHID, NewWebserverUnit.ParentControlUnit.Id);
                }
                NewWebserverUnit.ReadWebserverUnit();
            }

            return NewWebserverUnit;
        }

        /// <summary>
        /// Differs from WriteWebserverUnit only in the block keyword. Type is not written as a key,
        /// so the block name alone marks the unit as a gateway on reload.
        /// </summary>
        private void WriteGateway5088(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START GATEWAY5088");
            WL(Indent + "\t" + "NAME " + WU.Name);
            WL(Indent + "\t" + "ID " + WU.Id.ToString());
            WL(Indent + "\t" + "HID " + WU.HardwareId);
            WL(Indent + "END GATEWAY5088");

            if (File.Exists(this._Doc.FilePath))
            {
                string sOnlyName = Path.GetFileNameWithoutExtension(this._Doc.FilePath);
                string sOnlyPath = Path.GetDirectoryName(this._Doc.FilePath);
                if (sOnlyName != String.Empty)
                {
                    string sHID = WU.HardwareId;
                    if (sHID == String.Empty) { sHID = "000000"; }
                    WU.FileName = String.Format("{0}\\{1}.{2}CU{3:00}.eblweb", sOnlyPath, sOnlyName, sHID, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// A constant value, so this serializer always reports the SystemG3 document type.
        /// </summary>
        public eDocumentType DocumentType
        {
            get { return eDocumentType.SystemG3; }
        }

        #endregion
    }
}
