/*
 * Models a display unit variant that stores LAN and redundancy-server settings as strings with
 * preset defaults. It also holds flags for the buzzer on fault and for suppressing the standby
 * list. The unit reports redundancy support and edits through its own property form. Its context
 * menu has no sub-panel entries, only SSD download when logged on, properties, delete, and a
 * debug-only create-and-save entry.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class DisplayUnit5054_V2_11 : DisplayUnit
    {
        /// <summary>
        /// DHCP is on by default. The address strings below are stored as plain text and are not
        /// checked here.
        /// </summary>
        public Boolean UseDHCP { get; set; } = true;

        public String DeviceName { get; set; } = "DU5054";

        public String IPAddress { get; set; } = "192.168.0.169";

        public String Netmask { get; set; } = "255.255.255.0";

        public String Gateway { get; set; } = "192.168.0.1";

        public String ServerIPAddress { get; set; } = "192.168.0.1";

        /// <summary>
        /// The server port is kept as a string, not a number.
        /// </summary>
        public String ServerPort { get; set; } = "1337";

        /// <summary>
        /// Passes type 0 and an enabled buzzer to the base constructor.
        /// </summary>
        public DisplayUnit5054_V2_11()
            : base("", 0, null, 0, false)
        {
        }

        public DisplayUnit5054_V2_11(String theName, uint theId, EBLObject theParent, int theType = 0, Boolean fBuzzerDisabled = false)
            : base(theName, theId, theParent, theType, fBuzzerDisabled)
        {
        }

        #region EBLObject Overrides

        public override Boolean SupportRedundancy => true;

        public override Int32 TreeViewImageListIndex => (Int32)BRARINIA.ZENRELIA.Resources.EBLObjectTreeViewImages.eIndex.DU5054GeneralControlPanel;

        /// <summary>
        /// the edit method for a double click in the treeview
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="F"></param>
        /// <param name="Parameters"></param>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateDisplayUnit5054V2_11_PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuEventHandler E)
        {
            var cms = new ContextMenuStrip();
            
            cms.Add(Resources.MenuStringDownloadSSD, E.DownloadDUSSD, EBLSerialConnectionStatus.LoggedOn);
            cms.AddProperties(E.EditProperties);
            cms.AddDelete(E.DeleteSelectedEBLObject);

            // The separator is added only together with the debug entry, so the menu ends on
            // delete when debug mode is off.
            if (Application.Instance.UsrSettings.DebugMode == true)
            {
                cms.AddSeparator();
                cms.Add("Create and save SSD ...", E.CreateAndSaveDUSSD, true);
            }

            return cms;
        }

        #endregion EBLObject Overrides

        /// <summary>
        /// Plain flags that start as false.
        /// </summary>
        public Boolean ActivateBuzzerOnFault { get; set; }

        public Boolean SupressStandbyList { get; set; }
    }
}
