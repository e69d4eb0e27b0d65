using System;

namespace DataWriterEngineLib
{
    /// <summary>
    /// Reader calls are addressed by readerAlias, the name the client gave to its reader, so the
    /// alias must match one set with SetDevicesAliases.
    /// </summary>
    public interface IWSEncodingReaders : IWS_Client
    {
        //readerAlias provide ReaderClient binding
        //ReaderClient
        //  notify connected and disconnected
        //  notify changed to card interaction already in progress
        //  wait card insertion with a max wait timeout in ms
        void WaitCardInsertionAsync(string readerAlias, long maxwait);
        
        /// <summary>
        /// Card operations that take a cardContextID need the ID returned by CreateContextCompleted
        /// for this alias.
        /// </summary>
        void ConnectToCardAsync(string readerAlias);
        void IsConnectedToCardAsync(string readerAlias);

        void CreateContextAsync(string readerAlias);
        /// <summary>
        /// Pass the same cardContextID that CreateContextCompleted returned; it is not valid after
        /// this call.
        /// </summary>
        void DestroyContext(string readerAlias, string cardContextID);
        void SetCardType(string readerAlias, string cardType);

        void GetCardTypeAsync(string readerAlias, string cardContextID);
        void GetChipIdentifierAsync(string readerAlias, string cardContextID);
        void GetDeviceNameAsync(string readerAlias);
        void GetDeviceTypeAsync(string readerAlias);

        /// <summary>
        /// Wrapper around reader communications with the card - Sends raw command to reader, 
        /// be checks the response according to ISO7816 docs, 
        /// acting according to the ISO (for instance if return 61), 
        /// then returns the response.
        /// </summary>
        /// <param name="readerAlias"></param>
        /// <param name="cardContextID"></param>
        /// <param name="command"></param>
        void SendRawCmdAsync(string readerAlias, string cardContextID, byte[] command);
        
        void DisconnectFromCard(string readerAlias);
        
        //wait card removal with a max wait timeout in ms
        void WaitCardRemovalAsync(string readerAlias, long maxwait);

        // notify succeeded or error
        void NotifySuccess(string readerAlias);
        void NotifyError(string readerAlias);
        void DisplayMessage(string readerAlias, string message);
        
        void FormatAsync(string readerAlias, string cardContextID);
    }
    /// <summary>
    /// Replies from the reader client; each carries the readerAlias of the request, and
    /// context-bound ones also the cardContextID.
    /// </summary>
    public interface IWSEncodingReaders_Callbacks : IWSEncoding
    {
        // readerAlias the string identifer of the reader provided by this client
        // cardContextID the cardContextID
        // inserted true if the card has been inserted
        void WaitCardInsertionCompleted(string readerAlias, Boolean inserted);
        
        // connected true if connected to the card
        void ConnectToCardCompleted(string readerAlias, Boolean connected);
        void IsConnectedToCardCompleted(string readerAlias, Boolean connected);

        void CreateContextCompleted(string readerAlias, String cardContextID);

        // these 2 functions are not synchornized with a chip_context as it is part of the chip intiialization
        void GetCardTypeCompleted(string readerAlias, string cardContextID, String cardType);
        void GetChipIdentifierCompleted(string readerAlias, string cardContextID, String csn);
        void GetDeviceNameCompleted(string readerAlias, string readerName);
        void GetDeviceTypeCompleted(string readerAlias, string readerType);

        // response the bytes of the cmmand response. If submitAPDU() does not return an error, response is not null and  length >= 2
        void SendRawCmdCompleted(string readerAlias, string cardContextID, byte[] response);
        
        // removed true if the card has been removed

        void WaitCardRemovalCompleted(string readerAlias, Boolean removed);

        void FormatCompleted(string readerAlias, string cardContextID, Boolean formated);

        /// <summary>
        /// Can arrive at any time in place of the expected Completed callback, so waiting code
        /// should also listen for it.
        /// </summary>
        void ReaderErrorOccured(string readerAlias, string message);
    }
}
