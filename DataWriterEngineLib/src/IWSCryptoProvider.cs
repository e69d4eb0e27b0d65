/*
 * Asks for the available operations or for one computation on data. The Completed callbacks carry
 * only results, not the operation name or uniqueId.
 */
namespace DataWriterEngineLib
{
    public interface IWSCryptoProvider : IWSEncoding 
    {
        void GetOperationListAsync();
        void ComputeOperationAsync(string operationName, byte[] data, byte[] uniqueId);
    }

    public interface IWSCryptoProvider_Callbacks : IWS_Client
    {
        void GetOperationListCompleted(string[] operations);
        void ComputeOperationCompleted(byte[] cdata);
    }
}
