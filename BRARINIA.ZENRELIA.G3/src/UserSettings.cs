/*
 * Holds user preferences (a debug flag and the main window's location, size and state) as
 * properties on a settings object derived from XMLStoredObject.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.G3
{
    public partial class UserSettings : XMLStoredObject
    {
        /// <summary>
        /// Each property passes straight through to its backing field, with no validation or change
        /// notification.
        /// </summary>
        public bool DebugMode { get => _DebugMode; set => _DebugMode = value; }

        public Point MainFormLocation { get => _MainFormLocation; set => _MainFormLocation = value; }

        public Size MainFormSize { get => _MainFormSize; set => _MainFormSize = value; }

        public FormWindowState MainFormWindowState { get => _MainFormWindowState; set => _MainFormWindowState = value; }
    }
}
