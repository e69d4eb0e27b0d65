/*
 * User control for managing the configuration storage made by an assigned factory. Its delete
 * button creates a fresh storage, asks for admin authentication with UI, deletes the configuration
 * and reports the outcome in a message box.
 */
using System;
using System.Windows.Forms;
using DataWriterLib.Service;
using DataWriterLib.DataSource;
using DevExpress.XtraEditors;
using DataWriterReaderLib;
using DataWriterLib.Properties;

namespace DataWriterLib.ConfigurationStorage
{
    public partial class ConfigurationStorageMgtControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Properties

        /// <summary>
        /// Must be set before the delete button is used; CreateConfigurationStorageMgtControl sets
        /// it on the controls it creates.
        /// </summary>
        public ConfigurationStorageFactory ManagedConfigurationStorageFactory
        {
            get;
            set;
        }

        #endregion

        public ConfigurationStorageMgtControl()
        {
            InitializeComponent();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Any exception from creation, authentication or deletion is shown as an error message
            // instead of propagating.
            try
            {
                ConfigurationStorage config = ManagedConfigurationStorageFactory.CreatePlugin();
                config.AuthenticateAdmin(true);
                config.DeleteConfiguration();
                XtraMessageBox.Show(Resources.ConfigurationStorageDeleted, Resources.Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
