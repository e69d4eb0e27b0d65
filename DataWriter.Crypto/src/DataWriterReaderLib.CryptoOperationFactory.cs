using System.Collections.Generic;
using DataWriterReaderLib;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Abstract base class for creating cryptographic operations.
    /// </summary>
    public abstract class CryptoOperationFactory : PluginFactory<CryptoOperationFactory, CryptoOperation>
    {
        /// <summary>
        /// Inits the list of CryptoOperation Factories with default factories from this library.
        /// </summary>
        public static new void LoadPlugins(string baseDirectory = null)
        {
            // Plugins from baseDirectory are loaded first. The built-in factories are then
            // appended to the same list, so they come after the loaded ones. Each call appends
            // them again.
            PluginFactory<CryptoOperationFactory, CryptoOperation, CryptoOperation>.LoadPlugins(baseDirectory);
            List<CryptoOperationFactory> factories = GetFactories();
            factories.Add(new AESCryptoOperationFactory());
            factories.Add(new TripleDESCryptoOperationFactory());
            factories.Add(new RSACryptoOperationFactory());
            factories.Add(new HMACCryptoOperationFactory());
            factories.Add(new HashOnlyCryptoOperationFactory());
        }
    }
}
