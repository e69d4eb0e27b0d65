/*
 * Dialog that hosts one editor control for a key entry. SetKeyEntry picks the control registered
 * for the entry's runtime type and docks it in the key panel, and the GetKeyEntry overloads read
 * the edited values back from that hosted control. OK and Cancel set the dialog result and close,
 * so a caller sets the entry before showing the form and reads it back after an OK result.
 */
using DataWriter.Crypto.KeyStore;
using DataWriterReaderLib;
using DevExpress.XtraEditors;

namespace DataWriterLib.KeyStore
{
    public partial class KeyEntryForm : XtraForm
    {
        public KeyEntryForm()
        {
            InitializeComponent();
        }

        public void SetKeyEntry(KeyEntry entry)
        {
            // Disposes any previous editor first, so the panel holds at most one control, which
            // both getters read as Controls[0].
            panelKeyEntry.Controls.DisposeAndClear();
            var cEntry = FactoryHelper.GetControlViewForType<KeyEntryControl>(entry.GetType());
            // When no control is registered for the entry's type, the panel stays empty and
            // GetKeyEntry later returns null.
            if (cEntry != null)
            {
                cEntry.SetPluginConfig(entry);
                cEntry.Dock = System.Windows.Forms.DockStyle.Fill;
                panelKeyEntry.Controls.Add(cEntry);
            }
        }
         
        public KeyEntry GetKeyEntry()
        {
            // Returns an entry built by the hosted control, or null when no editor is hosted.
            return panelKeyEntry.Controls.Count < 1
                ? null
                : (panelKeyEntry.Controls[0] as KeyEntryControl).GetPluginConfig();
        }

        public void GetKeyEntry(KeyEntry entry)
        {
            // This overload writes the edited values into the caller's entry instead, and does
            // nothing when the panel is empty.
            if (panelKeyEntry.Controls.Count > 0)
            {
                (panelKeyEntry.Controls[0] as KeyEntryControl).GetPluginConfig(entry);
            }
        }
        #region handlers
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
        #endregion //handlers
    }
}
