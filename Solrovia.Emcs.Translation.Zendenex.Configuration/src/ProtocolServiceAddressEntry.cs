/*
 * Holds one 26-byte protocol service address record and maps its bytes to typed properties. Byte 0
 * packs eight single-bit flags, and byte 1 packs the MAC, protocol and hash type codes into
 * separate bit groups. Bytes 2 to 4 are single-byte values, and the rest hold a two-byte port, an
 * IPv4 address, a BCD high-level address and a two-byte count; bytes 22 to 25 belong to no
 * property. Every property reads or writes the private array in place, through helpers built on
 * BytePacker and BcdConverter. The block leaves the object only as a copy from GetBinaryData or
 * through ISerializable, and equality and hashing depend on the 26 bytes alone.
 */
using System;

using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Encoding;

using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    [Serializable]
    public sealed class ProtocolServiceAddressEntry : ISerializable
    {
        public const int ProtocolServiceAddressEntryBlockSize = 26;

        public const int HighLevelAddressMaxLength = 9;

        /// <summary>
        /// The raw record, which the public constructors ensure is 26 bytes. The byte[] constructor
        /// keeps the caller's array itself, so later edits to that array show through the
        /// properties, and property writes show in the caller's array.
        /// </summary>
        private byte[] configurationData;

        #region Static

        /// <summary>
        /// Serves both as the SerializationInfo key and as the parameter name in constructor
        /// exceptions.
        /// </summary>
        public const string ConfigurationDataTag = "configurationData";

        #endregion

        #region constructor

        /// <summary>
        /// All-zero record: every flag is false, every type code is 0, and IPAddress reads 0.0.0.0.
        /// </summary>
        public ProtocolServiceAddressEntry()
            : this(new byte[ProtocolServiceAddressEntryBlockSize])
        {
        }

        public ProtocolServiceAddressEntry(byte[] configurationData)
        {
            // Rejects null and any length other than 26 before storing the reference.
            if (configurationData == null)
                throw new ArgumentNullException(ConfigurationDataTag);

            if (configurationData.Length != ProtocolServiceAddressEntryBlockSize)
                throw new ArgumentOutOfRangeException(ConfigurationDataTag, ProtocolServiceAddressEntryBlockSize + " bytes are expected");

            this.configurationData = configurationData;
        }

        /// <summary>
        /// Starts from a zeroed record and assigns every value through its property, so each
        /// setter's packing, masking and truncation rules apply here too. The flags occupy distinct
        /// bits of byte 0, and the three type codes use non-overlapping masks in byte 1. An empty
        /// or unparseable ipAddress leaves the address at 0.0.0.0.
        /// </summary>
        public ProtocolServiceAddressEntry(
            bool addressFieldValid,
            bool useTcp,
            bool enableEventReporting,
            bool enableDtpTransfers,
            bool enableFullDataEncryption,
            int alternativeRouter,
            bool lowPriorityConnection,
            bool operateInDisasterMode,
            MessageAuthenticationCodeType encryptionMacType,
            MessageFormat protocolType,
            MessageHashType hashType,
            int protocolServiceAddress,
            int controllerPhysicalPort,
            int controllerHeartbeatType,
            int ipDestinationPort,
            string ipAddress,
            string highLevelAddress,
            int nonImportantCount)
            : this(new byte[ProtocolServiceAddressEntryBlockSize])
        {
            AddressFieldValid = addressFieldValid;
            UseTcp = useTcp;
            EnableEventReporting = enableEventReporting;
            EnableDtpTransfers = enableDtpTransfers;
            EnableFullDataEncryption = enableFullDataEncryption;
            AlternativeRouter = alternativeRouter;
            LowPriorityConnection = lowPriorityConnection;
            OperateInDisasterMode = operateInDisasterMode;
            EncryptionMacType = encryptionMacType;
            ProtocolType = protocolType;
            HashType = hashType;
            ProtocolServiceAddress = protocolServiceAddress;
            ControllerPhysicalPort = controllerPhysicalPort;
            ControllerHeartbeatType = controllerHeartbeatType;
            IPDestinationPort = ipDestinationPort;
            IPAddress = ipAddress;
            HighLevelAddress = highLevelAddress;
            NonImportantCount = nonImportantCount;
        }

        /// <summary>
        /// Called by the serialization runtime. It restores the array that GetObjectData stored
        /// under the same key.
        /// </summary>
        private ProtocolServiceAddressEntry(
            SerializationInfo info,
            StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            configurationData = (byte[])info.GetValue(ConfigurationDataTag, typeof(byte[]));
        }

        #endregion

        private byte getField(FieldIndicies index)
        {
            return configurationData[(int)index];
        }

        /// <summary>
        /// Byte offsets in the record. Names sharing 0x00 are bits of byte 0, and names sharing
        /// 0x01 are bit groups of byte 1. The gaps give the field widths: port 0x05–0x06, IPv4
        /// 0x07–0x0A, high-level address 0x0B–0x13 (9 bytes), count 0x14–0x15 and spare 0x16–0x19.
        /// </summary>
        enum FieldIndicies
        {
            AddressFieldValid = 0x00,
            UseTcp = 0x00,
            EnableEventReporting = 0x00,
            EnableDtpTransfers = 0x00,
            EnableFullDataEncryption = 0x00,
            AlternativeRouter = 0x00,
            LowPriorityConnection = 0x00,
            OperateInDisasterMode = 0x00,
            EncryptionMacType = 0x01,
            ProtocolType = 0x01,
            HashType = 0x01,
            ProtocolServiceLogicalAddress = 0x02,
            ControllerPhysicalPort = 0x03,
            ControllerHeartbeatType = 0x04,
            IPDestinationPort = 0x05,
            ProtocolServiceIPAddress = 0x07,
            HighLevelAddress = 0x0B,
            NonImportantCount = 0x14,
            Spare = 0x16
        }
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return BytePacker.GetMaskedData(configurationData[(int)index], (byte)mask);
        }

        /// <summary>
        /// The eight flag masks cover every bit of byte 0. In byte 1, the MAC type takes bits 0–1,
        /// the protocol type bits 2–3 and the hash type bits 4–5, leaving bits 6–7 unused.
        /// </summary>
        [Flags]
        enum FieldMasks
        {
            AddressFieldValid = 0x01,
            UseTcp = 0x02,
            EnableEventReporting = 0x04,
            EnableDtpTransfers = 0x08,
            EnableFullDataEncryption = 0x10,
            AlternativeRouter = 0x20,
            LowPriorityConnection = 0x40,
            OperateInDisasterMode = 0x80,
            EncryptionMacType = 0x03,
            ProtocolType = 0x0C,
            HashType = 0x30
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return BytePacker.IsBitSet(configurationData[(int)index], mask);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            configurationData[(int)index] = BytePacker.ChangeBit(value, mask, configurationData[(int)index]);
        }

        private void setField(FieldIndicies index, byte value)
        {
            configurationData[(int)index] = value;
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            configurationData[(int)index] = BytePacker.SetMaskedData(configurationData[(int)index], value, (byte)mask);
        }

        /// <summary>
        /// Copies the four bytes at the offset into a new array. System.Net.IPAddress built from
        /// four bytes is IPv4, so the result is dotted text such as 192.168.1.10.
        /// </summary>
        private String getIPField(FieldIndicies offset)
        {
            byte[] field = new byte[4];
            Buffer.BlockCopy(configurationData, (int)offset, field, 0, field.Length);
            System.Net.IPAddress ip = new System.Net.IPAddress(field);

            return ip.ToString();
        }

        private void setIPField(FieldIndicies offset, String value)
        {
            // Null, empty or unparseable text leaves the stored address unchanged rather than
            // clearing it.
            if (string.IsNullOrEmpty(value) == false)
            {
                System.Net.IPAddress ip;
                if (System.Net.IPAddress.TryParse(value, out ip) == true)
                {
                    byte[] ipArray = ip.GetAddressBytes();
                    Buffer.BlockCopy(ipArray, 0, configurationData, (int)offset, 4);
                }
            }
        }

        #region Properties

        public bool AddressFieldValid
        {
            get { return getBoolField(FieldIndicies.AddressFieldValid, FieldMasks.AddressFieldValid); }
            set { setBoolField(FieldIndicies.AddressFieldValid, value, FieldMasks.AddressFieldValid); }
        }

        /// <summary>
        /// This flag and those after it use the AddressFieldValid offset, which is byte 0, the same
        /// as their own enum entries; only the mask differs.
        /// </summary>
        public bool UseTcp
        {
            get { return getBoolField(FieldIndicies.AddressFieldValid, FieldMasks.UseTcp); }
            set { setBoolField(FieldIndicies.AddressFieldValid, value, FieldMasks.UseTcp); }
        }

        public bool EnableEventReporting
        {
            get { return getBoolField(FieldIndicies.AddressFieldValid, FieldMasks.EnableEventReporting); }
            set { setBoolField(FieldIndicies.AddressFieldValid, value, FieldMasks.EnableEventReporting); }
        }

        public bool EnableDtpTransfers
        {
            get { return getBoolField(FieldIndicies.AddressFieldValid, FieldMasks.EnableDtpTransfers); }
            set { setBoolField(FieldIndicies.AddressFieldValid, value, FieldMasks.EnableDtpTransfers); }
        }

        public bool EnableFullDataEncryption
        {
            get { return getBoolField(FieldIndicies.AddressFieldValid, FieldMasks.EnableFullDataEncryption); }
            set { setBoolField(FieldIndicies.AddressFieldValid, value, FieldMasks.EnableFullDataEncryption); }
        }

        /// <summary>
        /// Exposed as int but stored as the single bit 0x20. Any nonzero value sets the bit, so
        /// writing 5 reads back as 1.
        /// </summary>
        public int AlternativeRouter
        {
            get { return getBoolField(FieldIndicies.AddressFieldValid, FieldMasks.AlternativeRouter) ? 0x01 : 0x00; }
            set { setBoolField(FieldIndicies.AddressFieldValid, (value == 0) ? false : true, FieldMasks.AlternativeRouter); }
        }

        public bool LowPriorityConnection
        {
            get { return getBoolField(FieldIndicies.AddressFieldValid, FieldMasks.LowPriorityConnection); }
            set { setBoolField(FieldIndicies.AddressFieldValid, value, FieldMasks.LowPriorityConnection); }
        }

        public bool OperateInDisasterMode
        {
            get { return getBoolField(FieldIndicies.AddressFieldValid, FieldMasks.OperateInDisasterMode); }
            set { setBoolField(FieldIndicies.AddressFieldValid, value, FieldMasks.OperateInDisasterMode); }
        }

        public MessageAuthenticationCodeType EncryptionMacType
        {
            // Casts the masked bit-group value straight to and from the enum, unlike ProtocolType,
            // which translates codes through a switch.
            get { return (MessageAuthenticationCodeType)getField(FieldIndicies.EncryptionMacType, FieldMasks.EncryptionMacType); }
            set { setField(FieldIndicies.EncryptionMacType, (byte)value, FieldMasks.EncryptionMacType); }
        }

        public MessageFormat ProtocolType
        {
            get
            {
                MessageFormat format = MessageFormat.Compact;
                // Reads the ProtocolType bit group of byte 1; the EncryptionMacType offset also
                // points at byte 1. Code 1 maps to Extended and 2 to Long, while 0, 3 or any other
                // code gives Compact.
                byte fv = getField(FieldIndicies.EncryptionMacType, FieldMasks.ProtocolType);

                switch (fv)
                {
                    case 0x01:
                        format = MessageFormat.Extended;
                        break;
                    case 0x02:
                        format = MessageFormat.Long;
                        break;
                }
                return format;
            }

            set
            {
                // Inverse mapping: Extended writes 1, Long writes 2, and Compact or any other
                // MessageFormat writes 0. An unlisted format therefore reads back as Compact.
                byte fv = 0x00;
                switch (value)
                {
                    case MessageFormat.Extended:
                        fv = 0x01;
                        break;

                    case MessageFormat.Long:
                        fv = 0x02;
                        break;
                }
                setField(FieldIndicies.EncryptionMacType, (byte)fv, FieldMasks.ProtocolType);
            }
        }

        public MessageHashType HashType
        {
            get { return (MessageHashType)getField(FieldIndicies.EncryptionMacType, FieldMasks.HashType); }
            set { setField(FieldIndicies.EncryptionMacType, (byte)value, FieldMasks.HashType); }
        }

        /// <summary>
        /// Single bytes at offsets 2, 3 and 4. The setters keep only the low 8 bits, so 256 is
        /// stored as 0.
        /// </summary>
        public int ProtocolServiceAddress
        {
            get { return getField(FieldIndicies.ProtocolServiceLogicalAddress); }
            set { setField(FieldIndicies.ProtocolServiceLogicalAddress, (byte)value); }
        }

        public int ControllerPhysicalPort
        {
            get { return getField(FieldIndicies.ControllerPhysicalPort); }
            set { setField(FieldIndicies.ControllerPhysicalPort, (byte)value); }
        }

        public int ControllerHeartbeatType
        {
            get { return getField(FieldIndicies.ControllerHeartbeatType); }
            set { setField(FieldIndicies.ControllerHeartbeatType, (byte)value); }
        }

        public int IPDestinationPort
        {
            get
            {
                // Reads bytes 5 and 6 with ToUInt16FromBigEndian and writes them with
                // GetBigEndianBytes, so both directions use the same byte order. The literal 5
                // must stay equal to FieldIndicies.IPDestinationPort. The setter keeps the low 16
                // bits of the int, so 70000 is stored as 4464.
                return BytePacker.ToUInt16FromBigEndian(configurationData, 5);
            }

            set
            {
                byte[] temp = BytePacker.GetBigEndianBytes((UInt16)value);
                Buffer.BlockCopy(temp, 0, configurationData, (int)5, 2);
            }
        }

        public String IPAddress
        {
            get { return getIPField(FieldIndicies.ProtocolServiceIPAddress); }
            set { setIPField(FieldIndicies.ProtocolServiceIPAddress, value); }
        }

        public String HighLevelAddress
        {
            // Decodes the nine bytes from offset 11 with BcdConverter.
            get { return BcdConverter.ToStringValue(configurationData, 11, 9); }
            set
            {
                //Clear previous contents before writing new value
                for (int i = 11; i < 11 + 9; i++)
                    configurationData[i] = 0xFF;

                // Encoded output longer than nine bytes is cut to the first nine. Shorter output
                // leaves the remaining bytes at the 0xFF fill set above, so a shorter address
                // never keeps digits from the previous one.
                byte[] addressBytes = BcdConverter.ToBytes(value);
                int addressBytesLength = addressBytes.Length;
                if (addressBytesLength > HighLevelAddressMaxLength)
                    addressBytesLength = HighLevelAddressMaxLength;

                Buffer.BlockCopy(addressBytes, 0, configurationData, 11, addressBytesLength);
            }
        }

        public int NonImportantCount
        {
            // Occupies bytes 20 and 21 and is handled like IPDestinationPort. The setter keeps the
            // low 16 bits, so -1 is stored and read back as 65535.
            get { return BytePacker.ToUInt16FromBigEndian(configurationData, 20); }
            set
            {
                byte[] temp = BytePacker.GetBigEndianBytes((UInt16)value);
                Buffer.BlockCopy(temp, 0, configurationData, (int)20, 2);
            }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Returns a copy, so callers cannot change this record through the result. This copy is
        /// what FirebirdParameters.SetAddressEntry writes into its block.
        /// </summary>
        public byte[] GetBinaryData()
        {
            return (byte[])configurationData.Clone();
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Stores the array under ConfigurationDataTag; the private constructor reads the same
            // key back.
            info.AddValue(ConfigurationDataTag, configurationData);
        }

        #endregion

        #region object overrides

        /// <summary>
        /// Equal when obj is a ProtocolServiceAddressEntry of the same length with identical bytes
        /// at every position. Null or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ProtocolServiceAddressEntry psae = obj as ProtocolServiceAddressEntry;
            if (psae == null)
                return false;
            if (this.configurationData.Length != psae.configurationData.Length)
                return false;

            for (int i = 0; i < configurationData.Length; i++)
            {
                if (this.configurationData[i] != psae.configurationData[i])
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Folds every byte in as hash × 31 + b, starting from 17, in an unchecked block so
            // overflow wraps. Equal arrays give equal hashes, which matches Equals. For example,
            // bytes 1, 2 give (17×31+1)×31+2 = 16370. Any property write changes the hash, so an
            // entry used as a dictionary key must not be modified.
            int hash = 17;
            foreach (byte b in configurationData)
                hash = unchecked(hash * 31 + b);
            return hash;
        }

        #endregion
    }
}
