using System;
using System.Linq;
using DataWriterEngineLib;
using DataWriterLib.Database;

namespace DataWriterEngineSvc
{
    /// <summary>/CryptoProviders: the crypto operations stored on the server, computed for a logged-on user.</summary>
    public class CryptoProvidersWSBehavior : ServerWSBehavior<IWSCryptoProvider>, IWSCryptoProvider
    {
        private readonly IWSCryptoProvider_Callbacks callbacks;

        public CryptoProvidersWSBehavior()
        {
            callbacks = WSServerClientProxy<IWSCryptoProvider_Callbacks, IWSCryptoProvider>.Create(this);
        }

        public override string WSName
        {
            get { return "CryptoProviders"; }
        }

        public void AttachToSessionAsync(string sessionId)
        {
            AttachToSessionAsync(callbacks, sessionId);
        }

        public void GetOperationListAsync()
        {
            RequireUser();
            callbacks.GetOperationListCompleted(DbLayerQueryFactory.GetSingletonInstance().CreateCryptoOperationQueryDb().GetAll().Select(o => o.Name).ToArray());
        }

        public void ComputeOperationAsync(string operationName, byte[] data, byte[] uniqueId)
        {
            RequireUser();
            var operation = DbLayerQueryFactory.GetSingletonInstance().CreateCryptoOperationQueryDb().GetFromName(operationName);
            if (operation == null)
                throw new ArgumentException(string.Format("Unknown crypto operation `{0}`.", operationName));
            callbacks.ComputeOperationCompleted(operation.Compute(data, uniqueId));
        }
    }
}
