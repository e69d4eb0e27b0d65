using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using DataWriter.Crypto;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Control for HMAC operations.
    /// </summary>
    public partial class HMACCryptoOperationControl : CryptoOperationControl
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public HMACCryptoOperationControl()
        {
            // Required for Windows.Forms Class Composition Designer support
            this.InitializeComponent();
            // HMAC only signs, so the action is locked to Sign and the hash choice stays enabled.
            this.LimitToAction(CryptoAction.Sign);
        }

        /// <summary>
        /// Gets the allowed key sizes.
        /// </summary>
        /// <returns>An array of supported key sizes.</returns>
        public override int[] GetAllowedKeySizes()
        {
            // Sizes are in bits. Generate makes KeySize / 8 bytes, so 256 gives 32 bytes and 512
            // gives 64 bytes.
            return new int[] { 256, 384, 512 };
        }

        /// <summary>
        /// Gets the plugin config.
        /// </summary>
        /// <param name="operation">The plugin.</param>
        public override void GetPluginConfig(CryptoOperation operation)
        {
            // Operations of other types skip the key but still receive the common settings from
            // the base.
            HMACCryptoOperation hmacOperation = operation as HMACCryptoOperation;
            if (hmacOperation != null)
            {
                // A key typed by hand is used as-is, without Generate. Its length need not match
                // the selected key size.
                hmacOperation.Key = ByteArrayToString.HexStringToByteArray(this.tbxKey.Text);
            }
            base.GetPluginConfig(operation);
        }


        /// <summary>
        /// Gets the plugin config.
        /// </summary>
        /// <returns>The configured plugin.</returns>
        public override CryptoOperation GetPluginConfig()
        {
            DataWriter.Crypto.HMACCryptoOperation hmac = new DataWriter.Crypto.HMACCryptoOperation();
            this.GetPluginConfig(hmac);
            return hmac;
        }

        /// <summary>
        /// Sets up controls from plugin.
        /// </summary>
        /// <param name="operation">The plugin.</param>
        public override void SetPluginConfig(CryptoOperation operation)
        {
            HMACCryptoOperation hmacOperation = operation as HMACCryptoOperation;
            if (hmacOperation != null)
            {
                // The key is shown as hex. After Generate, this box shows the newly created key.
                this.tbxKey.Text = ByteArrayToString.ByteArrayToHexString(hmacOperation.Key);
            }
            base.SetPluginConfig(operation);
        }
    }
}
