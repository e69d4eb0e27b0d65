using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataWriter.Crypto;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Control for Hash operations.
    /// </summary>
    public partial class HashOnlyCryptoOperationControl : CryptoOperationControl
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public HashOnlyCryptoOperationControl()
        {
            // Required for Windows.Forms Class Composition Designer support
            this.InitializeComponent();
            // Hash-only operations always sign. Because the action is Sign, the hash combo stays
            // enabled while the action combo is locked.
            this.LimitToAction(CryptoAction.Sign);
        }

        /// <summary>
        /// Gets the allowed key sizes.
        /// </summary>
        /// <returns>An empty array.</returns>
        public override int[] GetAllowedKeySizes()
        {
            // With no key sizes, the base control disables key size selection and the Generate
            // button.
            return new int[] { };
        }

        /// <summary>
        /// Gets the plugin config.
        /// </summary>
        /// <param name="operation">The plugin.</param>
        public override void GetPluginConfig(CryptoOperation operation)
        {
            // No settings beyond the common ones exist here, so only the base fields are copied.
            base.GetPluginConfig(operation);
        }


        /// <summary>
        /// Gets the plugin config.
        /// </summary>
        /// <returns>The configured plugin.</returns>
        public override CryptoOperation GetPluginConfig()
        {
            // Each call returns a new instance, so callers never share or modify an operation the
            // control holds.
            HashOnlyCryptoOperation hash = new HashOnlyCryptoOperation();
            this.GetPluginConfig(hash);
            return hash;
        }

        /// <summary>
        /// Sets up controls from plugin.
        /// </summary>
        /// <param name="operation">The plugin.</param>
        public override void SetPluginConfig(CryptoOperation operation)
        {
            base.SetPluginConfig(operation);
        }
    }
}
