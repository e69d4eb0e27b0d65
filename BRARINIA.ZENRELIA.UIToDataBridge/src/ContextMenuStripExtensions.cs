using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.UIToDataBridge
{
    /// <summary>The state of the serial connection to a control unit.</summary>
    public enum EBLSerialConnectionStatus
    {
        NotConnected,
        Connected,
        LoggedOn
    }

    /// <summary>
    /// Builds the menus that objects make themselves. An item that needs the serial connection in
    /// some state carries that state in its Tag; the program enables it while the connection is in
    /// that state.
    /// </summary>
    public static class ContextMenuStripExtensions
    {
        public static ToolStripMenuItem Add(this ContextMenuStrip Menu, string Text, EventHandler OnClick, bool Enabled)
        {
            var item = new ToolStripMenuItem(Text, null, OnClick) { Enabled = Enabled };
            Menu.Items.Add(item);
            return item;
        }

        public static ToolStripMenuItem Add(this ContextMenuStrip Menu, string Text, Image Picture, EventHandler OnClick)
        {
            var item = new ToolStripMenuItem(Text, Picture, OnClick);
            Menu.Items.Add(item);
            return item;
        }

        public static ToolStripMenuItem Add(this ContextMenuStrip Menu, string Text, EventHandler OnClick, EBLSerialConnectionStatus Needed)
        {
            var item = Menu.Add(Text, OnClick, true);
            item.Tag = Needed;
            return item;
        }

        public static ToolStripMenuItem AddProperties(this ContextMenuStrip Menu, EventHandler OnClick)
        {
            return Menu.Add(Resources.MenuStringProperties, OnClick, true);
        }

        public static ToolStripMenuItem AddDelete(this ContextMenuStrip Menu, EventHandler OnClick)
        {
            return Menu.Add(Resources.MenuStringDelete, OnClick, true);
        }

        public static void AddSeparator(this ContextMenuStrip Menu)
        {
            Menu.Items.Add(new ToolStripSeparator());
        }
    }
}
