using System;
using DataWriterReaderLib;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Factory of RSA operations.
    /// </summary>
    public class RSACryptoOperationFactory : CryptoOperationFactory
    {
        public override string Name
        {
            get { return "RSA"; }
        }

        public override Type GetPluginType()
        {
            return typeof(RSACryptoOperation);
        }

        public override CryptoOperation CreatePlugin()
        {
            return new RSACryptoOperation();
        }

        public override PluginControl<CryptoOperation> CreatePluginControl()
        {
            return new RSACryptoOperationControl();
        }
    }
}
