/*
 * Designer-initialized settings control for a DbLayerConfig, with a helper that asks the user
 * whether to restart the application.
 */
using System.Windows.Forms;
using DataWriterReaderLib;
using DevExpress.XtraEditors;

namespace DataWriter.DbLayer
{
    public partial class DbLayerConfigControl : PluginControl<DbLayerConfig>
    {
        public DbLayerConfigControl()
        {
            InitializeComponent();
        }

        protected void AskToRestartApp()
        {
            if (XtraMessageBox.Show(Properties.Resources.AskAppRestart, Properties.Resources.Question,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Reached only on Yes; shuts down this instance and starts a new one with the same
                // command line.
                Application.Restart();
            }
        }
    }
}
