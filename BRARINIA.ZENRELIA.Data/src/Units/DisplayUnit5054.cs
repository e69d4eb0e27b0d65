using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// this display unit consists additionaly of the internet parameters
    /// </summary>
    public class DisplayUnit5054 : DisplayUnit
    {
        // Local Area Network (TCP/IP Protocol) switches
        public Boolean UseDHCP { get; set; } = true;
        // device name
        public String DeviceName { get; set; } = "DU5054V2";
        public String IPAddress { get; set; } = "192.168.0.169";
        public String Netmask { get; set; } = "255.255.255.0";
        public String Gateway { get; set; } = "192.168.0.1";

        // IP address of the server (redundant System)
        public String ServerIPAddress { get; set; } = "192.168.0.1";
        /// <summary>
        /// Kept as text; it is not parsed or range-checked here.
        /// </summary>
        public String ServerPort { get; set; } = "1337";

        /// <summary>
        /// constructor
        /// </summary>
        public DisplayUnit5054():
            base("", 0, null, 0, false)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        public DisplayUnit5054(String theName, uint theId, EBLObject theParent, int theType = 0,
            Boolean fBuzzerDisabled = false):
            base(theName, theId, theParent, theType, fBuzzerDisabled) 
        {
        }

        #region EBLObject Overrides

        public override Int32 TreeViewImageListIndex => (Int32) BRARINIA.ZENRELIA.Resources.EBLObjectTreeViewImages.eIndex.DU5054GeneralControlPanel;

        /// <summary>
        /// the edit method for a double click in the treeview
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="F"></param>
        /// <param name="Parameters"></param>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateDisplayUnit5054V2PropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// gets the context menu strip for this object type
        /// </summary>
        /// <param name="F">the menu factory</param>
        /// <returns>the context menu</returns>
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            // Uses the RS485 unit context menu and makes its first item visible. When the factory
            // returns null, null is passed on to the caller.
            var r = F.GetRS485UnitContextMenu(this);
            if (r != null)
                r.Items[0].Visible = true;
            return r;
        }

        /// <summary>
        /// assigns all field of another related object
        /// </summary>
        /// <param name="O">the other object</param>
        public override void Assign(EBLObject O)
        {
            DisplayUnit5054 t = O as DisplayUnit5054;
            if (t != null)
            {
                base.Assign(t);
                UseDHCP = t.UseDHCP;
                DeviceName = t.DeviceName;
                IPAddress = t.IPAddress;
                Netmask = t.Netmask;
                Gateway = t.Gateway;
                ServerIPAddress = t.ServerIPAddress;
                ServerPort = t.ServerPort;
            }
            else
                throw new ArgumentException("O is not of DisplayUnit5054 type.", "O");
        }

        #endregion EBLObject Overrides
    }
}
