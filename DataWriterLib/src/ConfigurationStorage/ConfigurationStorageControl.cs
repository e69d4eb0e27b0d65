/*
 * Plugin control for configuration storages; the constructor only builds its designer layout.
 */
using DataWriterReaderLib;

namespace DataWriterLib.ConfigurationStorage
{
    public partial class ConfigurationStorageControl : PluginControl<ConfigurationStorage>
    {
        public ConfigurationStorageControl()
        {
            InitializeComponent();
        }
    }
}
