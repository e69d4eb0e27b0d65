using System;
using DataWriterReaderLib;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Concrete factory for HMAC operations.
    /// </summary>
    public class HMACCryptoOperationFactory : CryptoOperationFactory
    {
        /// <summary>
        /// Gets the name of this plugin.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name
        {
            get
            {
                // This name identifies the factory. HMACCryptoOperation also uses "HMAC" as its
                // default operation name.
                return "HMAC";
            }
        }

        /// <summary>
        /// Gets the type of the plugin.
        /// </summary>
        /// <returns>The type of the plugin.</returns>
        public override System.Type GetPluginType()
        {
            // The type returned here must match the type of the object built by CreatePlugin.
            return typeof(HMACCryptoOperation);
        }

        /// <summary>
        /// Creates the plugin.
        /// </summary>
        /// <returns>The created plugin.</returns>
        public override CryptoOperation CreatePlugin()
        {
            return new HMACCryptoOperation();
        }

        /// <summary>
        /// Creates the plugin control.
        /// </summary>
        /// <returns>The created plugin control.</returns>
        public override PluginControl<CryptoOperation> CreatePluginControl()
        {
            // The control's GetPluginConfig builds an HMACCryptoOperation, which matches this
            // factory's plugin type.
            return new HMACCryptoOperationControl();
        }
    }
}
