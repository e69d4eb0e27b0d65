using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataWriterEngineLib;
using DataWriterReaderLib;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// /Readers: the readers channel of a station. Once it joins the station's session, each reader alias the
    /// station announced becomes a RemoteEncodingDevice of the session (and of the processes it follows); the
    /// station's answers come back here.
    /// </summary>
    public class ReadersWSBehavior : ServerWSBehavior<IWSEncodingReaders_Callbacks>, IWSEncodingReaders_Callbacks
    {
        private readonly IWSEncodingReaders reader;
        private readonly List<RemoteEncodingDevice> devices = new List<RemoteEncodingDevice>();
        private ServerSession session;

        public ReadersWSBehavior()
        {
            reader = WSServerClientProxy<IWSEncodingReaders, IWSEncodingReaders_Callbacks>.Create(this);
        }

        public override string WSName
        {
            get { return "Readers"; }
        }

        public void AttachToSessionAsync(string sessionId)
        {
            AttachToSessionAsync(reader, sessionId);
        }

        protected override bool EnterSessionContext(string sessionId)
        {
            var entered = base.EnterSessionContext(sessionId);
            if (entered)
            {
                session = RemoteEncodingServer.GetSession(sessionId);
                lock (session.Devices)
                {
                    foreach (var alias in session.DevicesAliases)
                    {
                        var device = new RemoteEncodingDevice(sessionId, alias, reader);
                        devices.Add(device);
                        session.Devices.Add(device);
                    }
                }
                // Processes the session follows already encode on them too (off this channel, which answers the readers).
                var added = devices.ToArray<IEncodingDevice>();
                foreach (var process in ServerProcess.Of(session))
                    Task.Run(() => process.AddDevices(added));
            }
            return entered;
        }

        /// <summary>The station's readers leave its session with this channel.</summary>
        protected override void LeaveSessionContext(bool checkToKill = true)
        {
            if (session != null)
            {
                foreach (var process in ServerProcess.Of(session))
                    process.RemoveDevices(devices.ToArray<IEncodingDevice>());
                lock (session.Devices)
                {
                    foreach (var device in devices)
                    {
                        session.Devices.Remove(device);
                        device.Fail("The station's readers channel is closed.");
                    }
                }
                devices.Clear();
                session = null;
            }
            base.LeaveSessionContext(checkToKill);
        }

        private RemoteEncodingDevice GetDevice(string readerAlias)
        {
            return devices.FirstOrDefault(d => d.Config.Alias == readerAlias);
        }

        private void Answer(string readerAlias, string call, object value)
        {
            var device = GetDevice(readerAlias);
            if (device != null)
                device.Answer(call, value);
        }

        public void WaitCardInsertionCompleted(string readerAlias, bool inserted) { Answer(readerAlias, "WaitCardInsertion", inserted); }
        public void ConnectToCardCompleted(string readerAlias, bool connected) { Answer(readerAlias, "ConnectToCard", connected); }
        public void IsConnectedToCardCompleted(string readerAlias, bool connected) { Answer(readerAlias, "IsConnectedToCard", connected); }
        public void CreateContextCompleted(string readerAlias, string cardContextID) { Answer(readerAlias, "CreateContext", cardContextID); }
        public void GetCardTypeCompleted(string readerAlias, string cardContextID, string cardType) { Answer(readerAlias, "GetCardType", cardType); }
        public void GetChipIdentifierCompleted(string readerAlias, string cardContextID, string csn) { Answer(readerAlias, "GetChipIdentifier", csn); }
        public void GetDeviceNameCompleted(string readerAlias, string readerName) { Answer(readerAlias, "GetDeviceName", readerName); }
        public void GetDeviceTypeCompleted(string readerAlias, string readerType) { Answer(readerAlias, "GetDeviceType", readerType); }
        public void SendRawCmdCompleted(string readerAlias, string cardContextID, byte[] response) { Answer(readerAlias, "SendRawCmd", response); }
        public void WaitCardRemovalCompleted(string readerAlias, bool removed) { Answer(readerAlias, "WaitCardRemoval", removed); }
        public void FormatCompleted(string readerAlias, string cardContextID, bool formated) { Answer(readerAlias, "Format", formated); }

        public void ReaderErrorOccured(string readerAlias, string message)
        {
            var device = GetDevice(readerAlias);
            if (device != null)
                device.Fail(message);
        }
    }
}
