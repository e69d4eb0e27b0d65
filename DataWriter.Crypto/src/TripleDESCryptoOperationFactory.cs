/*
 * Factory for the 3DES plugin under the name "TripleDES", while the operation names itself "3DES";
 * it reports TripleDESCryptoOperation as the plugin type and creates a fresh operation or
 * TripleDESCryptoOperationControl on each call.
 */
using System;
using DataWriterReaderLib;

namespace DataWriter.Crypto
{
    public class TripleDESCryptoOperationFactory : CryptoOperationFactory
    {
        public override string Name
        {
            get { return "TripleDES"; }
        }

        public override Type GetPluginType()
        {
            return typeof(TripleDESCryptoOperation);
        }

        public override CryptoOperation CreatePlugin()
        {
            return new TripleDESCryptoOperation();
        }

        public override PluginControl<CryptoOperation> CreatePluginControl()
        {
            return new TripleDESCryptoOperationControl();
        }
    }
}
