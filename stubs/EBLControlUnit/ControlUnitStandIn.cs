// Stand-in for an EBL fire-alarm control unit as its EBLnet server shows it on TCP/IP (the real
// unit can't be had). It listens on 127.0.0.1, speaks the EBLnet text lines (hex frames, one a
// line), states its protocol version, challenges the client for its licence key and checks the
// answer (SHA-1 of key and challenge), answers the requests a client sends and raises the events a
// caller asks for. It keeps the memories (SSD images) that downloads write and uploads read back,
// and the fire alarms and faults it has raised until they are reset or cleared. The frames are
// built and read with the G3 message classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using LoopUnitFaultMessage = BRARINIA.ZENRELIA.G3.Messages.V3_7.LoopUnitFaultMessage;

namespace EBLControlUnit
{
    public class ControlUnitStandIn : IDisposable
    {
        private readonly TcpListener _Listener;
        private readonly Thread _Thread;
        private readonly IMessageFactory _Factory = new RequestFactory();
        private readonly List<IMessage> _Received = new List<IMessage>();
        private readonly Random _Random = new Random();
        private TcpClient _Client;
        private string _Challenge;
        private volatile bool _Stopping;

        /// <summary>The licence key whose answers this unit accepts.</summary>
        public string LicenseKey { get; set; }

        /// <summary>The control unit number; it answers only requests for this unit.</summary>
        public byte ControlUnit { get; set; } = 1;

        /// <summary>The version the unit states first, e.g. "V3.7.0".</summary>
        public string ProtocolVersion { get; set; } = "V3.7.0";

        public byte MajorVersion { get; set; } = 3;

        public byte MinorVersion { get; set; } = 7;

        public uint SerialNumber { get; set; } = 4711;

        public ushort MaxNoOfLoopUnits { get; set; } = 512;

        /// <summary>The SSD version the unit states in its system information (3.7.0).</summary>
        public ushort SSDVersion { get; set; } = 370;

        /// <summary>The type of unit it states in its system information (a G3 main unit).</summary>
        public eControlUnitType ControlUnitType { get; set; } = eControlUnitType._5010_;

        /// <summary>The checksum of its SSD the unit states in its system information (set by a download of a document's image).</summary>
        public ushort SSDChecksum { get; set; }

        /// <summary>How long the unit takes to start its application again after a download.</summary>
        public int RestartTime { get; set; } = 3000;

        /// <summary>The unit's memories by type, as downloads have written them (16-byte blocks).</summary>
        public Dictionary<eMemoryType, byte[]> Memory { get; } = new Dictionary<eMemoryType, byte[]>();

        private byte[] _Download;

        /// <summary>
        /// The units on each loop (key: loop number) as the check loop command reads them: byte n
        /// is the type code of the unit at address n (0xFF: none), bytes 304 to 431 the serial
        /// numbers of the short circuit isolators.
        /// </summary>
        public Dictionary<byte, byte[]> Loops { get; } = new Dictionary<byte, byte[]>();

        public int Port => ((IPEndPoint)_Listener.LocalEndpoint).Port;

        public bool LicenseAccepted { get; private set; }

        /// <summary>The licence answers this unit has refused.</summary>
        public int RefusedAnswers { get; private set; }

        public event Action<IMessage> MessageReceived;

        public ControlUnitStandIn(string licenseKey, int port = 0)
        {
            LicenseKey = licenseKey;
            _Listener = new TcpListener(IPAddress.Loopback, port);
            _Listener.Start();
            _Thread = new Thread(Serve) { IsBackground = true, Name = "EBL control unit stand-in" };
            _Thread.Start();
        }

        /// <summary>The messages received from the client, oldest first.</summary>
        public List<IMessage> Received
        {
            get { lock (_Received) return _Received.ToList(); }
        }

        /// <summary>The fire alarms not reset yet and the faults not cleared yet, oldest first.</summary>
        private readonly List<AlarmPointFireMessage> _Alarms = new List<AlarmPointFireMessage>();
        private readonly List<LoopUnitFaultMessage> _Faults = new List<LoopUnitFaultMessage>();

        /// <summary>A fire alarm of the detector at zone/address (loop unit on loop, technical address).</summary>
        public void RaiseFireAlarm(ushort zone, byte address, byte loop, byte technicalAddress)
        {
            var alarm = new AlarmPointFireMessage(ControlUnit, DateTime.Now, false, zone, address, ControlUnit, loop, technicalAddress, eAlarmSource.Detector, 0, 0);
            lock (_Alarms)
                _Alarms.Add(alarm);
            Send(alarm);
        }

        /// <summary>A "no reply" fault of the loop unit at loop/technical address (its alarm point zone/address).</summary>
        public void RaiseFault(byte loop, byte technicalAddress, ushort zone, byte address)
        {
            var fault = new LoopUnitFaultMessage(new TechnicalNumber(ControlUnit, loop, technicalAddress), zone, address, 0, BRARINIA.ZENRELIA.G3.Types.eLoopUnitFaultType.NO_REPLY, (byte)FaultState.FAULT_ACTIVATE);
            lock (_Faults)
                _Faults.Add(fault);
            Send(fault);
        }

        /// <summary>Resets every fire alarm (as the unit's reset key does) and ends every fault.</summary>
        public void Clear()
        {
            lock (_Alarms)
                _Alarms.Clear();
            Send(new ResetAllAlarmsRequest(ControlUnit, DateTime.Now, false));
            List<LoopUnitFaultMessage> faults;
            lock (_Faults)
            {
                faults = _Faults.ToList();
                _Faults.Clear();
            }
            // The id of a fault that ended is the fault's id plus FAULT_DEACTIVATE.
            foreach (LoopUnitFaultMessage f in faults)
                Send(new LoopUnitFaultMessage(f.TechNo, f.Zone, f.Address, f.DeviceTypeFlags, f.FaultType, (byte)FaultState.FAULT_DEACTIVATE));
        }

        /// <summary>
        /// A command typed on the console: "alarm ZONE ADDRESS [LOOP TECHNICAL-ADDRESS]",
        /// "fault LOOP TECHNICAL-ADDRESS [ZONE ADDRESS]", "clear"; returns what it did.
        /// </summary>
        public string Command(string line)
        {
            string[] p = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int[] n = p.Skip(1).Select(int.Parse).ToArray();
            switch (p.Length == 0 ? "" : p[0])
            {
                case "alarm" when n.Length == 2 || n.Length == 4:
                    RaiseFireAlarm((ushort)n[0], (byte)n[1], (byte)(n.Length > 2 ? n[2] : 1), (byte)(n.Length > 2 ? n[3] : n[1]));
                    return string.Format("fire alarm zone {0} address {1}", n[0], n[1]);
                case "fault" when n.Length == 2 || n.Length == 4:
                    RaiseFault((byte)n[0], (byte)n[1], (ushort)(n.Length > 2 ? n[2] : 0), (byte)(n.Length > 2 ? n[3] : 0));
                    return string.Format("fault of loop unit {0} on loop {1}", n[1], n[0]);
                case "clear":
                    Clear();
                    return "alarms reset, faults ended";
                default:
                    return "commands: alarm ZONE ADDRESS [LOOP TECHNICAL-ADDRESS] | fault LOOP TECHNICAL-ADDRESS [ZONE ADDRESS] | clear | quit";
            }
        }

        /// <summary>
        /// Sends a message to the connected client as a line of hex bytes: the frame without its
        /// length byte and CRC, as an EBLnet server sends it.
        /// </summary>
        public void Send(IMessage M)
        {
            M.OriginId = ControlUnit;
            WriteFrame(M.GetData());
        }

        private void WriteFrame(byte[] frame)
        {
            WriteLine(Tools.ToHexString(frame, 1, frame.Length - 2, true));
        }

        /// <summary>The message as a client reads the line this unit sends for it.</summary>
        private IMessage AsRead(IMessage M)
        {
            byte[] frame = M.GetData();
            byte[] line = new byte[frame.Length - 3];
            Array.Copy(frame, 1, line, 0, line.Length);
            return _Factory.CreateMessage(line);
        }

        private void WriteLine(string s)
        {
            byte[] data = Encoding.ASCII.GetBytes(s + "\r\n");
            TcpClient client = _Client;
            if (client != null)
            {
                lock (client)
                {
                    client.GetStream().Write(data, 0, data.Length);
                }
            }
        }

        private void Serve()
        {
            try
            {
                while (!_Stopping)
                {
                    _Client = _Listener.AcceptTcpClient();
                    LicenseAccepted = false;
                    try
                    {
                        WriteLine("Protocol Version is [" + ProtocolVersion + "]");
                        SendChallenge();
                        var reader = new System.IO.StreamReader(_Client.GetStream(), Encoding.ASCII);
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            Handle(line.Trim());
                        }
                    }
                    catch (System.IO.IOException)
                    {
                    }
                    _Client.Close();
                    _Client = null;
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void SendChallenge()
        {
            _Challenge = _Random.Next(0x10000000, int.MaxValue).ToString("X8");
            Send(_Factory.CreateLicenseKeyMessage(_Challenge));
        }

        /// <summary>
        /// The answer a client with this unit's licence key gives: SHA-1 of the key followed by the
        /// challenge as the client reads it from the challenge line, as hex.
        /// </summary>
        private string ExpectedAnswer()
        {
            IMessage challenge = AsRead(_Factory.CreateLicenseKeyMessage(_Challenge));
            byte[] bytes = Encoding.ASCII.GetBytes(LicenseKey + _Factory.GetKeyFromLicenseKeyMessage(challenge));
            using (var sha1 = SHA1.Create())
            {
                return BitConverter.ToString(sha1.ComputeHash(bytes)).Replace("-", "");
            }
        }

        private void Handle(string line)
        {
            if (line.Length == 0)
                return;
            string hex = line.Replace(" ", "");
            byte[] frame = new byte[hex.Length / 2];
            for (int i = 0; i < frame.Length; i++)
                frame[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            // The client leaves out the CRC of its frames.
            IMessage M = _Factory.CreateMessageNoCheck(frame);
            if (M == null)
                return;
            lock (_Received)
                _Received.Add(M);
            MessageReceived?.Invoke(M);

            if (_Factory.IsLicenseKeyMessage(M))
            {
                if (_Factory.GetKeyFromLicenseKeyMessage(M).Replace(" ", "") == ExpectedAnswer())
                {
                    LicenseAccepted = true;
                    // A client starts the session with the unit's lists: the unit synchronises them.
                    Send(new ReConnectStartMessage(ControlUnit));
                    Send(new ReConnectEndMessage(ControlUnit));
                }
                else
                {
                    RefusedAnswers++;
                    SendChallenge();
                }
                return;
            }
            if (!LicenseAccepted)
                return;
            Answer(M);
        }

        private void Answer(IMessage M)
        {
            if (M is PingRequest)
            {
                // The heartbeat: a client restarts its link when no reply comes within 30 s.
                Send(new PingReply());
            }
            else if (M is SystemInformationRequest && M.GetControlUnitParameter() == ControlUnit)
            {
                // A reader takes the unit type from the byte after the checksum, where the
                // message writes the text structure version.
                Send(new SystemInformationReply(ControlUnit, DateTime.Now, false, ControlUnit, MajorVersion, MinorVersion, 0, 0, SSDVersion, 0, 0, MaxNoOfLoopUnits, SSDChecksum, (ushort)ControlUnitType, 0));
            }
            else if (M is ActivateTestModeRequest on)
            {
                Send(new TestModeActivatedMessage(ControlUnit, DateTime.Now, false, on.Zone));
            }
            else if (M is DeActivateTestModeRequest off)
            {
                Send(new TestModeDeActivatedMessage(ControlUnit, DateTime.Now, false, off.Zone));
            }
            else if (M is AlarmPointResetRequest reset)
            {
                ResetAlarms(a => a.Zone == reset.Zone && (reset.Address == 0 || a.Address == reset.Address));
            }
            else if (M is ResetAllAlarmsRequest)
            {
                ResetAlarms(a => true);
            }
            // Each unit of the system answers a global command (control unit 255) with its feedback.
            else if (M is DisableDeviceTypeRequest disable && disable.ControlUnit == 255)
            {
                Send(new GlobalDeviceTypeBlockedFeedbackEvent(ControlUnit, DateTime.Now, false, (byte)disable.DeviceType));
            }
            else if (M is ReenableDeviceTypeRequest enable && enable.ControlUnit == 255)
            {
                Send(new GlobalDeviceTypeUnBlockedFeedbackEvent(ControlUnit, DateTime.Now, false, (byte)enable.DeviceType));
            }
            else if (M is DisableAlertAnnunciationRequest)
            {
                Send(new AlertAnnunciationDisabledFeedbackEvent(ControlUnit, DateTime.Now, false));
            }
            else if (M is EnableAlertAnnunciationRequest)
            {
                Send(new AlertAnnunciationReEnabledFeedbackEvent(ControlUnit, DateTime.Now, false));
            }
            else if (M is GetSerialNumberRequest && M.GetControlUnitParameter() == ControlUnit)
            {
                Send(new GetSerialNumberReplyMessage(ControlUnit) { SerialNumber = SerialNumber, MaxNoOfLoopUnits = MaxNoOfLoopUnits });
            }
            else if (M is CheckLoopRequest request && request.ControlUnit == ControlUnit && Loops.ContainsKey(request.Loop))
            {
                CheckLoop(request.Loop, Loops[request.Loop]);
            }
            else if (M is ControlUnitMessage && M.GetControlUnitParameter() == ControlUnit)
            {
                AnswerSSD(M);
            }
        }

        /// <summary>
        /// The download of an SSD (sleep, prepare, data and packed data blocks, end, restart) and
        /// its upload (the memory's blocks, runs of one value packed, then the end request).
        /// </summary>
        private void AnswerSSD(IMessage M)
        {
            if (M is GoSleepRequest)
            {
                Send(new ApplicationSleepingMessage(ControlUnit));
            }
            else if (M is PrepareSSDDownloadRequest prepare)
            {
                // The blocks sent overwrite the memory's image: a differential download sends only
                // the changed ones.
                _Download = Memory.TryGetValue(prepare.SSDMemory, out byte[] current) ? (byte[])current.Clone() : new byte[0];
                Send(new ReadyForDownloadReply(ControlUnit, prepare.SSDMemory));
            }
            else if (M is SSDDataMessage data && _Download != null)
            {
                Array.Copy(data.Data, 0, Reserve(data.BlockId * 16 + data.DataLength), data.BlockId * 16, data.DataLength);
            }
            else if (M is SSDPackedDataMessage packed && _Download != null)
            {
                byte[] image = Reserve((packed.BlockId + packed.NumberOfRepeatedBlocks) * 16);
                for (int i = packed.BlockId * 16; i < (packed.BlockId + packed.NumberOfRepeatedBlocks) * 16; i++)
                    image[i] = packed.Data;
            }
            else if (M is EndSSDDataRequest end && _Download != null)
            {
                Memory[end.SSDMemory] = _Download;
                // A document's image ends with its checksum: the unit states it from now on.
                if (end.SSDMemory == eMemoryType.ReadAndWrite && _Download.Length >= 2)
                    SSDChecksum = BitConverter.ToUInt16(_Download, _Download.Length - 2);
                _Download = null;
                Send(new EndSSDDataReply(ControlUnit, 0, end.SSDMemory));
                // The unit restarts: it answers nothing more until its application has started.
                Thread.Sleep(RestartTime);
                Send(new ApplicationStartupMessage(ControlUnit));
            }
            else if (M is PrepareSSDUploadRequest upload)
            {
                if (Memory.TryGetValue(upload.SSDMemory, out byte[] image))
                {
                    // Two or more whole blocks of one byte value go out as one packed message, as a
                    // download sends them; other blocks as data messages.
                    for (int ix = 0; ix < image.Length; )
                    {
                        int runEnd = ix;
                        while (runEnd < image.Length / 16 * 16 && image[runEnd] == image[ix] && runEnd - ix < 16 * ushort.MaxValue)
                            runEnd++;
                        int blocks = (runEnd - ix) / 16;
                        if (blocks > 1)
                        {
                            Send(new SSDPackedDataMessage(ControlUnit, upload.SSDMemory, (ushort)blocks, image[ix], (ushort)(ix / 16)));
                            ix += 16 * blocks;
                        }
                        else
                        {
                            Send(new SSDDataMessage(ControlUnit, upload.SSDMemory, (byte)Math.Min(16, image.Length - ix), image, (uint)ix, (ushort)(ix / 16)));
                            ix += 16;
                        }
                    }
                }
                Send(new EndSSDDataRequest(ControlUnit, upload.SSDMemory));
            }
        }

        /// <summary>
        /// Resets the alarms that match: each reset goes out as the unit logs it, with the
        /// technical number of the point.
        /// </summary>
        private void ResetAlarms(Func<AlarmPointFireMessage, bool> match)
        {
            List<AlarmPointFireMessage> reset;
            lock (_Alarms)
            {
                reset = _Alarms.Where(match).ToList();
                _Alarms.RemoveAll(a => reset.Contains(a));
            }
            foreach (AlarmPointFireMessage a in reset)
                Send(new AlarmPointResetEvent(a.Zone, a.Address, a.TechNo));
        }

        /// <summary>The image being downloaded, grown to at least length bytes.</summary>
        private byte[] Reserve(int length)
        {
            if (_Download.Length < length)
                Array.Resize(ref _Download, length);
            return _Download;
        }

        /// <summary>
        /// A check loop run: the loop is disabled while it is read, its 432 bytes go out in 27
        /// replies of 16 bytes (sequence numbers 1 to 27), then the loop is enabled again.
        /// </summary>
        private void CheckLoop(byte loop, byte[] units)
        {
            Send(new LoopBlockedMessage(ControlUnit, DateTime.Now, false, ControlUnit, loop));
            for (byte seq = 1; seq <= 27; seq++)
            {
                byte[] data = new byte[CheckLoopReply.ReplyLength];
                Array.Copy(units, (seq - 1) * CheckLoopReply.ReplyLength, data, 0, data.Length);
                var reply = new CheckLoopReply(ControlUnit, loop, data) { OriginId = ControlUnit };
                // The sequence number follows control unit and loop in the frame.
                byte[] frame = reply.GetData();
                frame[3 + 8] = seq;
                WriteFrame(frame);
            }
            Send(new LoopUnBlockedMessage(ControlUnit, DateTime.Now, false, ControlUnit, loop));
        }

        /// <summary>
        /// Reads what clients send: the ping, and the reset of an alarm point as a client writes
        /// it (zone and address; the unit's own reset event adds the technical number).
        /// </summary>
        private class RequestFactory : BRARINIA.ZENRELIA.G3.Messages.V3_7.MessageFactory
        {
            public override IMessage CreateMessageNoCheck(byte[] MessageData)
            {
                if (MessageData.Length > 2 && BitConverter.ToUInt16(MessageData, 1) == MessageIdDefs.PingRequest)
                    return new PingRequest(CreateByteArrayReaderFromMessageData(MessageData));
                if (MessageData.Length > 2 && BitConverter.ToUInt16(MessageData, 1) == ResetAlarmPointId)
                    return new AlarmPointResetRequest(CreateByteArrayReaderFromMessageData(MessageData));
                return base.CreateMessageNoCheck(MessageData);
            }
        }

        private const ushort ResetAlarmPointId = 1003;

        /// <summary>A client's request to reset an alarm point (address 0: the whole zone).</summary>
        private class AlarmPointResetRequest : AlarmPointMessage
        {
            public AlarmPointResetRequest(ByteArrayReader data) : base(data)
            {
            }

            public override string EventDescription => string.Format("Reset alarm point request {0}/{1}", Zone, Address);
        }

        /// <summary>The reset of an alarm point as the unit sends it, with the point's technical number.</summary>
        private class AlarmPointResetEvent : ResetAlarmPointRequest
        {
            public AlarmPointResetEvent(ushort zone, byte address, TechnicalNumber techNo) : base(0, DateTime.Now, false, zone, address)
            {
                TechNo = techNo;
            }

            protected override void Put(ExpandableByteArrayWriter B)
            {
                base.Put(B);
                TechNo.ToByteArrayWriter(B);
            }
        }

        public void Dispose()
        {
            _Stopping = true;
            _Listener.Stop();
            _Client?.Close();
        }
    }
}
