using System;
using DataWriterEngineLib;
using DataWriterReaderLib;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// A station's reader as the server uses it: each call goes to the station over its readers channel, and the
    /// calls that have a result wait for the station's answer (10 s, plus the card wait asked for).
    /// </summary>
    public class RemoteEncodingDevice : IEncodingDevice
    {
        public const int AnswerTimeout = 10000;

        private readonly IWSEncodingReaders reader;
        private readonly object sync = new object();
        private readonly RemoteAnswers answers = new RemoteAnswers();

        public RemoteEncodingDevice(string sessionId, string alias, IWSEncodingReaders reader)
        {
            SessionId = sessionId;
            Config = new RemoteEncodingDeviceConfig { Alias = alias };
            this.reader = reader;
        }

        public EncodingDeviceConfig Config { get; set; }
        public string SessionId { get; private set; }

        private string Alias
        {
            get { return Config.Alias; }
        }

        /// <summary>Sends a request and waits for the answer of that call; a reader error from the station is thrown.</summary>
        internal T Call<T>(string call, Action send, int timeout = AnswerTimeout)
        {
            lock (sync)
                return answers.Call<T>(call, send, timeout, string.Format("Reader {0} of the station did not answer {1}.", Alias, call));
        }

        internal void Answer(string call, object value)
        {
            answers.Answer(call, value);
        }

        internal void Fail(string message)
        {
            answers.Fail(message);
        }

        // The station opens and closes its own readers; it keeps them connected while its channel is open.
        public void Initialize() { }
        public void Uninitialize() { }
        public bool ConnectToReader() { return true; }
        public void DisconnectFromReader() { }

        public bool WaitCardInsertion(int maxWait)
        {
            return Call<bool>("WaitCardInsertion", () => reader.WaitCardInsertionAsync(Alias, maxWait), maxWait + AnswerTimeout);
        }

        public bool WaitCardRemoval(int maxWait)
        {
            return Call<bool>("WaitCardRemoval", () => reader.WaitCardRemovalAsync(Alias, maxWait), maxWait + AnswerTimeout);
        }

        public bool ConnectToCard()
        {
            return Call<bool>("ConnectToCard", () => reader.ConnectToCardAsync(Alias));
        }

        public void DisconnectFromCard()
        {
            reader.DisconnectFromCard(Alias);
        }

        public bool IsConnectedToCard()
        {
            return Call<bool>("IsConnectedToCard", () => reader.IsConnectedToCardAsync(Alias));
        }

        public EncodingContext CreateContext()
        {
            return new RemoteEncodingContext(this, Call<string>("CreateContext", () => reader.CreateContextAsync(Alias)));
        }

        public bool Format(EncodingContext context)
        {
            return Call<bool>("Format", () => reader.FormatAsync(Alias, ((RemoteEncodingContext)context).Id));
        }

        public void SetCardType(string cardType)
        {
            reader.SetCardType(Alias, cardType);
        }

        /// <summary>The reader contract carries no SAM: a station's reader uses its own.</summary>
        public void SetSAMDevice(int keySlot, int keyVersion, object key, IEncodingDevice samDevice) { }

        public string GetDeviceName()
        {
            return Call<string>("GetDeviceName", () => reader.GetDeviceNameAsync(Alias));
        }

        public string GetDeviceType()
        {
            return Call<string>("GetDeviceType", () => reader.GetDeviceTypeAsync(Alias));
        }

        public void DisplayMessage(string message)
        {
            reader.DisplayMessage(Alias, message);
        }

        public void NotifySuccess()
        {
            reader.NotifySuccess(Alias);
        }

        public void NotifyError()
        {
            reader.NotifyError(Alias);
        }

        internal void DestroyContext(string contextId)
        {
            reader.DestroyContext(Alias, contextId);
        }

        internal IWSEncodingReaders Reader
        {
            get { return reader; }
        }
    }

    [Serializable]
    public class RemoteEncodingDeviceConfig : EncodingDeviceConfig
    {
    }

    /// <summary>The card context the station keeps for a card in its reader, known here by its id.</summary>
    public class RemoteEncodingContext : EncodingContext
    {
        private readonly RemoteEncodingDevice device;

        public RemoteEncodingContext(RemoteEncodingDevice device, string id) : base(device)
        {
            this.device = device;
            Id = id;
        }

        public string Id { get; private set; }

        public override string ChipIdentifier
        {
            get { return device.Call<string>("GetChipIdentifier", () => device.Reader.GetChipIdentifierAsync(device.Config.Alias, Id)); }
        }

        public override string CardType
        {
            get { return device.Call<string>("GetCardType", () => device.Reader.GetCardTypeAsync(device.Config.Alias, Id)); }
        }

        public override bool IsValidCardType(string cardType)
        {
            return cardType == CardType;
        }

        public override byte[] SendRawCmd(byte[] command)
        {
            return device.Call<byte[]>("SendRawCmd", () => device.Reader.SendRawCmdAsync(device.Config.Alias, Id, command));
        }

        /// <summary>The reader contract carries no map of the card's memory.</summary>
        public override DeviceLocationNode GetRootLocationNode()
        {
            throw new NotSupportedException("A station's reader gives no map of the card.");
        }

        public override void Dispose()
        {
            device.DestroyContext(Id);
        }
    }
}
