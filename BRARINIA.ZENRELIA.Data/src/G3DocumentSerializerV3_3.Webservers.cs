/*
 * Reads and writes the webserver-unit and Gateway5088 sections of the G3 text document, and
 * relinks fan controllers once the document has loaded. The read methods take token lines from
 * NextLine until the matching END tag and fill a WebserverUnit that belongs to
 * _CurrentControlUnit. When _fEBLWin is set, they then build the path of a ".eblweb" file next to
 * the document and let the unit load itself from that file. The write methods emit a
 * START/NAME/ID/HID/END block through WL and then have the unit save its own ".eblweb" file.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
    {
        #region Section Tags

        private readonly string HausAlarm = "HAUSALARM";
        private readonly string Network = "NETWORK";

        #endregion Section Tags

        public eDocumentType DocumentType
        {
            get { return eDocumentType.SystemG3; }
        }

        #region member

        /// <summary>
        /// Gates loading the ".eblweb" file in both read methods; it starts out true.
        /// </summary>
        private bool _fEBLWin = true;

        #endregion member

        #region public Methode

        /// <summary>
        /// Replaces the FanControl of every IFanController loop unit with the fan control found by
        /// its FanControlSystemGlobalId, so it only links correctly after all fan controls are in
        /// _Doc. Each loop element is cast to Loop.
        /// </summary>
        public void UpdateFanControlLoopUnits()
        {
            foreach (var control in _Doc.ControlUnits)
                foreach (var ele in control.Loops)
                    foreach (var lu in ((Loop) ele).AllLoopUnits)
                        if (lu is IFanController)
                            (lu as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId((lu as IFanController).FanControlSystemGlobalId);
        }

        /// <summary>
        /// For fan-switch inputs that have a trigger, stores the matching fan control in
        /// Trigger.Tag, looked up by the trigger Id cast to ushort.
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            foreach (var input in _Doc.Inputs)
                if (input.Type.Id == (uint) eInputType.FanSwitch)
                    if (input.Trigger != null)
                        input.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((ushort) input.Trigger.Id);
        }

        #endregion public Methode

        #region WebserverUnit

        private Units.WebserverUnit ReadWebserverUnit()
        {
            // Starts with an empty name and id 0, so a missing tag leaves that default in place;
            // unrecognised keys are skipped.
            var retval = new Units.WebserverUnit(string.Empty, 0, _CurrentControlUnit);

            var id = (uint) 0;
            var name = string.Empty;

            // Stops at end of input (null), at an empty token line, or at END WEBSERVERUNIT; p[0]
            // is the key and Assign reads the value from p.
            for (var p = NextLine(); p != null && p.Length != 0 && !CheckEnd(p, "WEBSERVERUNIT"); p = NextLine())
            {
                if (p[0] == "NAME")
                {
                    Assign(ref name, p);
                    retval.Name = name;
                }
                else if (p[0] == "ID")
                {
                    Assign(ref id, p);
                    retval.Id = id;
                }
                else if (p[0] == "HID")
                {
                    // The name variable is reused to hold the HID value; Name has already been
                    // copied into retval, so the unit keeps it.
                    Assign(ref name, p);
                    retval.HardwareId = name;
                }
            }
            if (_fEBLWin)
            {
                var hardwareId = retval.HardwareId;
                // A missing hardware id is replaced by a fixed placeholder so the file name keeps
                // its shape.
                if (hardwareId == string.Empty) hardwareId = "000000";
                // Example: for C:\proj\site.g3, hardware id A1B2C3 and control unit 3, the path is
                // C:\proj\site.A1B2C3CU03.eblweb, because {2:00} pads the id to two digits. With
                // an empty FilePath no FileName is set, but ReadWebserverUnit is still called.
                if (_Doc.FilePath.Length > 0)                
                    retval.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), hardwareId, retval.ParentControlUnit.Id);                
                retval.ReadWebserverUnit();
            }
            return retval;
        }

        private void WriteWebserverUnit(Units.WebserverUnit WU, string Indent)
        {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");

            // The ".eblweb" file is written only when the document file already exists on disk, so
            // on the first save of a new document it is skipped. The document block above is
            // written in either case.
            if (File.Exists(_Doc.FilePath))
            {
                var filename = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                var dirname = Path.GetDirectoryName(_Doc.FilePath);
                if (filename != string.Empty)
                {
                    var hardwareId = WU.HardwareId;
                    if (hardwareId == string.Empty) hardwareId = "000000";
                    // Joins the folder and name with a backslash instead of Path.Combine, but
                    // produces the same name pattern that the read method expects.
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", string.Format("{0}\\{1}", dirname, filename), hardwareId, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        #endregion WebserverUnit

        #region Gateway5088

        private Units.WebserverUnit ReadGateway5088()
        {
            // Works like ReadWebserverUnit, except that it marks the unit as Gateway5088 and ends
            // at END GATEWAY5088. It derives the ".eblweb" name the same way.
            var retval = new Units.WebserverUnit(string.Empty, 0, _CurrentControlUnit) { Type = Units.WebserverUnit.UnitType.Gateway5088 };

            var id = (uint)0;
            var name = string.Empty;

            for (var p = NextLine(); p != null && p.Length != 0 && !CheckEnd(p, "GATEWAY5088"); p = NextLine())
            {
                if (p[0] == "NAME")
                {
                    Assign(ref name, p);
                    retval.Name = name;
                }
                else if (p[0] == "ID")
                {
                    Assign(ref id, p);
                    retval.Id = id;
                }
                else if (p[0] == "HID")
                {
                    Assign(ref name, p);
                    retval.HardwareId = name;
                }
            }
            if (_fEBLWin)
            {
                var hardwareId = retval.HardwareId;
                if (hardwareId == string.Empty) hardwareId = "000000";
                if (_Doc.FilePath.Length > 0)
                    retval.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), hardwareId, retval.ParentControlUnit.Id);
                retval.ReadWebserverUnit();
            }
            return retval;
        }

        /// <summary>
        /// Writes the same fields as WriteWebserverUnit under GATEWAY5088 tags so that
        /// ReadGateway5088 can restore the unit type.
        /// </summary>
        private void WriteGateway5088(Units.WebserverUnit WU, string Indent)
        {
            WL(Indent + "START GATEWAY5088");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END GATEWAY5088");

            if (File.Exists(_Doc.FilePath))
            {
                var filename = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                var dirname = Path.GetDirectoryName(_Doc.FilePath);
                if (filename != string.Empty)
                {
                    var hardwareId = WU.HardwareId;
                    if (hardwareId == string.Empty) hardwareId = "000000";
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", string.Format("{0}\\{1}", dirname, filename), hardwareId, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        #endregion Gateway5088
    }
}
