using System;
using System.Windows.Forms;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Represent a factory of AESCryptoOperation.
    /// </summary>
    public class AESCryptoOperationFactory : CryptoOperationFactory
    {
        /// <summary>
        /// Gets the name of the plugin.
        /// </summary>
        public override string Name
        {
            // Must match the Name set in AESCryptoOperation so the factory and the operation it
            // creates are identified the same way.
            get { return "AES"; }
        }

        /// <summary>
        /// Retrieves the type of the AESCryptoOperation.
        /// </summary>
        /// <returns>The specific type of the AESCryptoOperation.</returns>
        public override System.Type GetPluginType()
        {
            // Used to map stored operations of this type back to this factory.
            return typeof(AESCryptoOperation);
        }

        /// <summary>
        /// Creates a new instance of AESCryptoOperation
        /// </summary>
        /// <returns>The new instance of AESCryptoOperation</returns>
        public override CryptoOperation CreatePlugin()
        {
            return new AESCryptoOperation();
        }

        /// <summary>
        /// Creates a user control for AESCryptoOperation.
        /// </summary>
        /// <returns>The created user control.</returns>
        public override DataWriterReaderLib.PluginControl<CryptoOperation> CreatePluginControl()
        {
            // Supplies the settings editor shown for AES operations.
            return new AESCryptoOperationControl();
        }
    }
}
