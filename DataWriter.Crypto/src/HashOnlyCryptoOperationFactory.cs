using System;
using System.Windows.Forms;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Represent the factory of HashOnlyCryptoOperation.
    /// </summary>
    public class HashOnlyCryptoOperationFactory : CryptoOperationFactory
    {
        /// <summary>
        /// Gets the name of the plugin.
        /// </summary>
        public override string Name
        {
            // Must match the Name given to HashOnlyCryptoOperation.
            get { return "Hash"; }
        }

        /// <summary>
        /// Retrieves the type of the HashOnlyCryptoOperation.
        /// </summary>
        /// <returns>The specific type of the HashOnlyCryptoOperation.</returns>
        public override System.Type GetPluginType()
        {
            // Used to map stored hash operations back to this factory.
            return typeof(HashOnlyCryptoOperation);
        }

        /// <summary>
        /// Creates a new instance of HashOnlyCryptoOperation
        /// </summary>
        /// <returns>The new instance of HashOnlyCryptoOperation</returns>
        public override CryptoOperation CreatePlugin()
        {
            return new HashOnlyCryptoOperation();
        }

        /// <summary>
        /// Creates a user control for the HashOnlyCryptoOperation.
        /// </summary>
        /// <returns>The created user control.</returns>
        public override DataWriterReaderLib.PluginControl<CryptoOperation> CreatePluginControl()
        {
            // Supplies the settings editor for choosing the hash type.
            return new HashOnlyCryptoOperationControl();
        }

    }
}
