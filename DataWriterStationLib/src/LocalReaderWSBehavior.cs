using DataWriterEngineLib;

namespace DataWriterStationLib
{
    /// <summary>
    /// The station's local reader WebSocket (ClientLocalEntryPoint, 127.0.0.1:8092 by default): a program on this
    /// machine drives the station's readers through the same reader contract the server uses, and gets the
    /// answers over this socket.
    /// </summary>
    public class LocalReaderWSBehavior : DWWebSocketBehavior<IWSEncodingReaders>, IWSEncodingReaders
    {
        /// <summary>Station whose readers are served; set by the station before it starts the server.</summary>
        public static EncodingStation Station { get; set; }

        private readonly IWSEncodingReaders_Callbacks callbacks;

        public LocalReaderWSBehavior()
        {
            callbacks = WSStationClientProxy<IWSEncodingReaders_Callbacks, IWSEncodingReaders>.Create(this);
        }

        public override string WSName
        {
            get { return "LocalReader"; }
        }

        // Local clients share the station's readers; they own no server session to check or close.
        protected override void OnCheckSession(string sessionId) { }
        protected override void OnCloseSession(string sessionId) { }

        public void AttachToSessionCompleted(bool result) { }

        public void WaitCardInsertionAsync(string readerAlias, long maxwait)
        {
            Station.WaitCardInsertionAsync_(callbacks, readerAlias, maxwait);
        }

        public void ConnectToCardAsync(string readerAlias)
        {
            Station.ConnectToCardAsync_(callbacks, readerAlias);
        }

        public void IsConnectedToCardAsync(string readerAlias)
        {
            Station.IsConnectedToCardAsync_(callbacks, readerAlias);
        }

        public void CreateContextAsync(string readerAlias)
        {
            Station.CreateContextAsync_(callbacks, readerAlias);
        }

        public void DestroyContext(string readerAlias, string cardContextID)
        {
            Station.DestroyContext(readerAlias, cardContextID);
        }

        public void SetCardType(string readerAlias, string cardType)
        {
            Station.SetCardType(readerAlias, cardType);
        }

        public void GetCardTypeAsync(string readerAlias, string cardContextID)
        {
            Station.GetCardTypeAsync_(callbacks, readerAlias, cardContextID);
        }

        public void GetChipIdentifierAsync(string readerAlias, string cardContextID)
        {
            Station.GetChipIdentifierAsync_(callbacks, readerAlias, cardContextID);
        }

        public void GetDeviceNameAsync(string readerAlias)
        {
            Station.GetDeviceNameAsync_(callbacks, readerAlias);
        }

        public void GetDeviceTypeAsync(string readerAlias)
        {
            Station.GetDeviceTypeAsync_(callbacks, readerAlias);
        }

        public void SendRawCmdAsync(string readerAlias, string cardContextID, byte[] command)
        {
            Station.SendRawCmdAsync_(callbacks, readerAlias, cardContextID, command);
        }

        public void DisconnectFromCard(string readerAlias)
        {
            Station.DisconnectFromCard(readerAlias);
        }

        public void WaitCardRemovalAsync(string readerAlias, long maxwait)
        {
            Station.WaitCardRemovalAsync_(callbacks, readerAlias, maxwait);
        }

        public void NotifySuccess(string readerAlias)
        {
            Station.NotifySuccess(readerAlias);
        }

        public void NotifyError(string readerAlias)
        {
            Station.NotifyError(readerAlias);
        }

        public void DisplayMessage(string readerAlias, string message)
        {
            Station.DisplayMessage(readerAlias, message);
        }

        public void FormatAsync(string readerAlias, string cardContextID)
        {
            Station.FormatAsync_(callbacks, readerAlias, cardContextID);
        }
    }
}
