// Stand-in for a chip reader/encoder and its driver plugin (ChipDrivers folder): a reader with a hopper of software
// memory cards. A card answers the raw commands (APDUs) sent to it: GET DATA of the UID (FF CA 00 00 00), READ
// BINARY (00 B0 offset Le) and UPDATE BINARY (00 D6 offset Lc data), with the ISO 7816-4 status words.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using DataWriterReaderLib;

namespace SoftwareCardReader
{
    /// <summary>A memory card of 1 KB with a 7-byte UID; it also keeps the PIN/PUK data, password and template.</summary>
    public class SoftwareMemoryCard : SoftwareCard
    {
        public const string MemoryCardType = "MemoryCard";
        public const int Size = 1024;

        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        public SoftwareMemoryCard()
        {
            Uid = new byte[7];
            new Random().NextBytes(Uid);
            Memory = new byte[Size];
        }

        public byte[] Uid { get; private set; }
        public byte[] Memory { get; private set; }

        public string UidHex
        {
            get { return string.Concat(Uid.Select(b => b.ToString("X2"))); }
        }

        /// <summary>Answers one APDU; the response ends with the status word.</summary>
        public byte[] Process(byte[] apdu)
        {
            if (apdu == null || apdu.Length < 4)
                return Status(0x67, 0x00);
            byte cla = apdu[0], ins = apdu[1];
            int offset = (apdu[2] << 8) | apdu[3];
            if (cla == 0xFF && ins == 0xCA)
                return Uid.Concat(Status(0x90, 0x00)).ToArray();
            if (cla != 0x00)
                return Status(0x6E, 0x00);
            switch (ins)
            {
                case 0xB0:
                    int length = apdu.Length > 4 ? (apdu[4] == 0 ? 256 : apdu[4]) : 256;
                    if (offset + length > Size)
                        return Status(0x6B, 0x00);
                    return Memory.Skip(offset).Take(length).Concat(Status(0x90, 0x00)).ToArray();
                case 0xD6:
                    if (apdu.Length < 5 || apdu.Length != 5 + apdu[4])
                        return Status(0x67, 0x00);
                    if (offset + apdu[4] > Size)
                        return Status(0x6B, 0x00);
                    Array.Copy(apdu, 5, Memory, offset, apdu[4]);
                    return Status(0x90, 0x00);
                default:
                    return Status(0x6D, 0x00);
            }
        }

        private static byte[] Status(byte sw1, byte sw2)
        {
            return new[] { sw1, sw2 };
        }

        public override AuthenticationInfo ReadAuthenticationInfo()
        {
            byte[] data;
            return files.TryGetValue("auth", out data) ? DecompressAuthInfo(data) : null;
        }

        public override void WriteAuthenticationInfo(AuthenticationInfo authInfo)
        {
            files["auth"] = CompressAuthInfo(authInfo);
        }

        public override void DeleteAuthenticationInfo()
        {
            files.Remove("auth");
        }

        public override string ReadPassword()
        {
            byte[] data;
            return files.TryGetValue("password", out data) ? Encoding.UTF8.GetString(data) : null;
        }

        public override void WritePassword(string password)
        {
            files["password"] = Encoding.UTF8.GetBytes(password ?? string.Empty);
        }

        public override void DeleteEncodingTemplate()
        {
            files.Remove("template");
        }

        public override void Format()
        {
            Array.Clear(Memory, 0, Memory.Length);
            files.Clear();
        }
    }

    /// <summary>The reader's settings: the blank cards its hopper starts with, and whether a card leaves when its removal is awaited.</summary>
    [Serializable]
    public class SoftwareCardReaderConfig : EncodingDeviceConfig
    {
        public SoftwareCardReaderConfig()
        {
            // A reader given no alias is named by the empty one: the server's calls name the reader, and a call
            // naming none is not matched to the station's methods.
            Alias = string.Empty;
        }

        public int HopperCards { get; set; }
        public bool RemoveWhenAsked { get; set; }
    }

    /// <summary>
    /// The reader: a card is taken from the hopper when one is awaited, and with RemoveWhenAsked it goes to the
    /// output stack when its removal is awaited (as a card holder or printer would do); Insert and Remove move
    /// cards by hand. Initialize fills the hopper and sets RemoveWhenAsked from the configuration.
    /// </summary>
    public class SoftwareCardReader : IEncodingDevice
    {
        private readonly object sync = new object();
        private SoftwareMemoryCard card;
        private bool connected;
        private bool cardConnected;

        public SoftwareCardReader()
        {
            Config = new SoftwareCardReaderConfig();
            Hopper = new Queue<SoftwareMemoryCard>();
            Output = new List<SoftwareMemoryCard>();
            Messages = new List<string>();
        }

        public EncodingDeviceConfig Config { get; set; }
        public string SessionId { get { return string.Empty; } }

        public Queue<SoftwareMemoryCard> Hopper { get; private set; }
        public List<SoftwareMemoryCard> Output { get; private set; }
        public bool RemoveWhenAsked { get; set; }
        public List<string> Messages { get; private set; }
        public string CardType { get; private set; }
        public int Successes { get; private set; }
        public int Errors { get; private set; }

        public SoftwareMemoryCard Card
        {
            get { lock (sync) return card; }
        }

        public void Insert(SoftwareMemoryCard newCard)
        {
            lock (sync) card = newCard;
        }

        public SoftwareMemoryCard Remove()
        {
            lock (sync)
            {
                SoftwareMemoryCard removed = card;
                card = null;
                cardConnected = false;
                return removed;
            }
        }

        public void Initialize()
        {
            var config = Config as SoftwareCardReaderConfig;
            if (config == null)
                return;
            RemoveWhenAsked = config.RemoveWhenAsked;
            lock (sync)
                for (int i = 0; i < config.HopperCards; i++)
                    Hopper.Enqueue(new SoftwareMemoryCard());
        }
        public void Uninitialize() { }

        public bool ConnectToReader()
        {
            connected = true;
            return true;
        }

        public void DisconnectFromReader()
        {
            connected = false;
        }

        public bool WaitCardInsertion(int maxWait)
        {
            DateTime end = DateTime.Now.AddMilliseconds(maxWait);
            do
            {
                lock (sync)
                {
                    if (card == null && Hopper.Count > 0)
                        card = Hopper.Dequeue();
                    if (card != null)
                        return true;
                }
                Thread.Sleep(20);
            }
            while (DateTime.Now < end);
            return false;
        }

        public bool WaitCardRemoval(int maxWait)
        {
            DateTime end = DateTime.Now.AddMilliseconds(maxWait);
            do
            {
                lock (sync)
                {
                    if (card != null && RemoveWhenAsked)
                        Output.Add(Remove());
                    if (card == null)
                        return true;
                }
                Thread.Sleep(20);
            }
            while (DateTime.Now < end);
            return false;
        }

        public bool ConnectToCard()
        {
            lock (sync) return cardConnected = connected && card != null;
        }

        public void DisconnectFromCard()
        {
            cardConnected = false;
        }

        public bool IsConnectedToCard()
        {
            return cardConnected;
        }

        public EncodingContext CreateContext()
        {
            return new SoftwareCardContext(this, Card);
        }

        public bool Format(EncodingContext context)
        {
            var softwareContext = context as SoftwareCardContext;
            if (softwareContext == null || softwareContext.Card == null)
                return false;
            softwareContext.Card.Format();
            return true;
        }

        public void SetCardType(string cardType)
        {
            CardType = cardType;
        }

        public void SetSAMDevice(int keySlot, int keyVersion, object key, IEncodingDevice samDevice) { }

        public string GetDeviceName()
        {
            return string.IsNullOrEmpty(Config.Alias) ? "Software card reader" : Config.Alias;
        }

        public string GetDeviceType()
        {
            return "SoftwareCard";
        }

        public void DisplayMessage(string message)
        {
            lock (Messages) Messages.Add(message);
        }

        public void NotifySuccess()
        {
            Successes++;
        }

        public void NotifyError()
        {
            Errors++;
        }
    }

    /// <summary>Raw commands to the card in the reader, and the map of its memory (pages of 64 bytes).</summary>
    public class SoftwareCardContext : EncodingContext
    {
        public SoftwareCardContext(IEncodingDevice device, SoftwareMemoryCard card)
            : base(device)
        {
            Card = card;
        }

        public SoftwareMemoryCard Card { get; private set; }

        public override string ChipIdentifier
        {
            get { return Card != null ? Card.UidHex : null; }
        }

        public override string CardType
        {
            get { return SoftwareMemoryCard.MemoryCardType; }
        }

        public override bool IsValidCardType(string cardType)
        {
            return cardType == CardType || cardType == "UNKNOWN" || cardType == "GenericTag";
        }

        public override byte[] SendRawCmd(byte[] command)
        {
            if (Card == null)
                throw new InvalidOperationException("No card in the reader.");
            return Card.Process(command);
        }

        public override DeviceLocationNode GetRootLocationNode()
        {
            if (Card == null)
                return null;
            var root = new DeviceLocationNode { UniqueId = Card.UidHex, Name = CardType, Description = "Memory card " + Card.UidHex, Size = SoftwareMemoryCard.Size };
            for (int page = 0; page < SoftwareMemoryCard.Size / 64; page++)
                root.Childrens.Add(new DeviceLocationNode { UniqueId = Card.UidHex + "-" + page, Name = "Page " + page, Description = string.Format("Bytes {0}-{1}", page * 64, page * 64 + 63), Size = 64 });
            return root;
        }
    }

    public class SoftwareCardReaderFactory : ChipDriverFactory
    {
        public override string Name
        {
            get { return "SoftwareCard"; }
        }

        public override Type GetPluginType()
        {
            return typeof(SoftwareCardReader);
        }

        public override IEncodingDevice CreatePlugin()
        {
            return new SoftwareCardReader();
        }

        public override PluginControl<EncodingDeviceConfig> CreatePluginControl()
        {
            return new EncodingDeviceConfigControl();
        }

        public override string GetEncodingDeviceConfigXml(EncodingDeviceConfig config)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(SoftwareCardReaderConfig)).Serialize(writer, config);
                return writer.ToString();
            }
        }

        public override EncodingDeviceConfig CreateEncodingDeviceConfigFromXml(string xml)
        {
            using (var reader = new StringReader(xml))
                return (EncodingDeviceConfig)new XmlSerializer(typeof(SoftwareCardReaderConfig)).Deserialize(reader);
        }

        public override EncodingDeviceConfig CreateEncodingDeviceConfig()
        {
            return new SoftwareCardReaderConfig();
        }

        public override SoftwareCard CreateSoftwareCard()
        {
            return new SoftwareMemoryCard();
        }
    }
}
