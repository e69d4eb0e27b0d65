/*
 * Plugin factory for configuration storages that supplies icons and a management control linked
 * back to itself.
 */
using System.Drawing;
using System.Windows.Forms;
using DataWriterReaderLib;
using DataWriterLib.DataSource;
using DataWriterLib.Service;
using DevExpress.XtraEditors;

namespace DataWriterLib.ConfigurationStorage
{
    public abstract class ConfigurationStorageFactory : PluginFactory<ConfigurationStorageFactory, ConfigurationStorage>
    {
        public abstract Image GetConfigurationStorageImage();
        public abstract Image GetConfigurationStorageLargeImage();

        public virtual ConfigurationStorageMgtControl CreateConfigurationStorageMgtControl()
        {
            ConfigurationStorageMgtControl ctrl = new ConfigurationStorageMgtControl();
            // The control uses this back-reference to create storage instances when its delete
            // button is clicked.
            ctrl.ManagedConfigurationStorageFactory = this;
            return ctrl;
        }

        /// <summary>
        /// Default list of supported card types; subclasses may override it to change the list.
        /// </summary>
        public virtual string[] GetSupportedCardTypes()
        {
            return new string[] { 
                "DESFire", 
                "DESFireEV1" , 
                "Mifare1K", 
                "Mifare4K", 
            };
        }
    }
}
