/*
 * Edits the Alias of an encoding device configuration through a text box. The Get and Set
 * overrides call the base version first and then copy the alias between the control and the
 * config, ignoring a null config.
 */
using DevExpress.XtraEditors;
using DataWriterReaderLib.Properties;

namespace DataWriterReaderLib
{
    /// <summary>
    /// Control for EncodingDeviceConfig.
    /// </summary>
    public partial class EncodingDeviceConfigControl : PluginControl<EncodingDeviceConfig>
    {        
        public EncodingDeviceConfigControl() : base()
        {            
            this.InitializeComponent();
            
        }
        
        /// <summary>
        /// Get plugin configuration.
        /// </summary>
        /// <param name="config"></param>
        public override void GetPluginConfig(EncodingDeviceConfig config)
        {
            base.GetPluginConfig(config);
            if (config != null)
            {
                // An empty text box stores an empty alias, which ToString then shows as the
                // generic device label.
                config.Alias = this.tbxAlias.Text;               
            }
        }

        /// <summary>
        /// Set plugin configuration.
        /// </summary>
        /// <param name="config"></param>
        public override void SetPluginConfig(EncodingDeviceConfig config)
        {
            base.SetPluginConfig(config);
            if (config != null)
            {
                this.tbxAlias.Text = config.Alias;                
            }            
        }
    }
}
