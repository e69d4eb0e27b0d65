/*
 * Holds one framed message as a single byte array: a five-byte header of byte count, function
 * code, two addressing bytes and a port/flag byte, followed by the payload bytes. A message is
 * either built from a payload object plus addressing (an RTU controller number, or network element
 * fields) or copied out of a received buffer. Every property reads or writes header fields in
 * place in that one array. Bytes 2 and 3 are read either as RTU group and address or as element
 * type, CPU card port and element number, depending on the caller. Category comes from the
 * function code, with two codes refined from payload bytes, and it decides which builder method
 * Payload uses to parse and cache the payload.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;



namespace Solrovia.Emcs.Translation.Zendenex
{
    public class ZendenexMessage : IEquatable<ZendenexMessage>
    {
        /// <summary>
        /// Masks for header byte 4: the low six bits hold the 0-based port, and the top two bits
        /// are flags. BaseStationMessage is also tested against the first payload byte of a device
        /// protocol message.
        /// </summary>
        private enum PortBitMask
        {
            PortMask = 0x3F, //0x3F
            StreamingMessage = 0x40,
            BaseStationMessage = 0x80
        }

        /// <summary>
        /// Inclusive upper bounds of consecutive function code bands; each band starts one above
        /// the previous bound. For example, RTU commands run 21..95 and base station commands
        /// 96..127.
        /// </summary>
        private enum FunctionCodeRanges
        {
            MaxRtuAlarmFunctionCode = 17,
            MaxBaseStationAlarmFunctionCode = 20,
            MaxRtuCommandFunctionCode = 95,
            MaxBaseStationCommandFunctionCode = 127,
            MaxRtuResponseFunctionCode = 191,
            MaxBaseStationResponseFunctionCode = 223,
            MaxRtuInitiatedFunctionCode = 254,
        }

        /// <summary>
        /// Protocol identifiers read from payload bytes by Category and
        /// DoesMessageContentsContainRtuNumber.
        /// </summary>
        private enum DeviceProtocolMessageType
        {
            TecomChallengerConfiguration  = 0,
            MxlFireSystem = 1,
            IntellikeyLon = 2,
            EuroplexPanel = 3,
            YorkIsnData = 4,
            AlarmPanelWithSpecialRtuNumber = 5,
            ConceptPanel = 6,
            SolroviaInternal = 7,
            VirtualAccessPoint = 8
        }

        /// <summary>
        /// Shared by all instances and created on first use of Payload under singletonLock.
        /// </summary>
        private static ZendenexMessageBuilder builder;
        private static readonly object singletonLock = new object();
        /// <summary>
        /// Header at offsets 0..4, payload from offset 5. When parsed from a short buffer, the
        /// array can be shorter than the count in byte 0.
        /// </summary>
        private readonly byte[] messageData;
        private const int functionCodeOffset = 1;
        /// <summary>
        /// Filled on the first Payload read and returned unchanged afterwards.
        /// </summary>
        private IZendenexPayload cachedPayload;
        public const int HeaderSize = 5;
        public const int MaxControllerId = 10000;
        public const int MaxCpuCardPort = 63;
        public const int MaxElementNumber = (1 << 8) - 1;
        public const int MaxPortNumber = (1 << 6);

        /// <summary>
        /// RTU addressing: byte 2 is set to the group and byte 3 to the address derived from the
        /// controller number, after the private constructor has laid out the rest of the frame.
        /// </summary>
        public ZendenexMessage(uint controllerId, int portNumber, bool internalMessage, bool streamingMessage, IZendenexPayload newMessage)
            : this(portNumber, internalMessage, streamingMessage, newMessage)
        {
            if (controllerId > MaxControllerId) throw new ArgumentOutOfRangeException("controllerId");
            messageData[2] = (byte)RtuGroupConverter.ConvertRtuNumberToGroup((int)controllerId);
            messageData[3] = (byte)RtuGroupConverter.ConvertRtuNumberToAddress((int)controllerId);
        }

        /// <summary>
        /// Element addressing: the guards reject only values above 63 and 255. The CpuCardPort and
        /// ElementNumber setters then ignore values outside 1..16 and 1..256 without an error,
        /// leaving those fields at zero from the fresh array.
        /// </summary>
        public ZendenexMessage(NetworkElementType elementType, int cpuCardPort, int elementNumber, int portNumber, bool internalMessage, bool streamingMessage, IZendenexPayload newMessage)
            : this(portNumber, internalMessage, streamingMessage, newMessage)
        {
            if (cpuCardPort > MaxCpuCardPort) throw new ArgumentOutOfRangeException("cpuCardPort");
            if (elementNumber > MaxElementNumber) throw new ArgumentOutOfRangeException("elementNumber");
            ElementType = elementType;
            CpuCardPort = cpuCardPort;
            ElementNumber = elementNumber;
        }

        /// <summary>
        /// Builds the frame from the payload: byte 0 is payload length plus 5, and the payload is
        /// copied to offset 5. For example, a 3-byte payload gives an 8-byte array with byte 0 = 8.
        /// </summary>
        private ZendenexMessage(int portNumber, bool internalMessage, bool streamingMessage, IZendenexPayload newMessage)
        {
            if (newMessage == null) throw new ArgumentNullException("newMessage");

            byte[] payload = newMessage.GetBytes();
            if (payload == null)
                messageData = null;
            else
            {
                int payloadLength = payload.Length;
                byte messageByteCountLocal = (byte)(payloadLength + HeaderSize);

                messageData = new byte[messageByteCountLocal];

                this.messageData[0] = messageByteCountLocal;
                this.messageData[functionCodeOffset] = (byte)newMessage.FunctionCode;
                
                // The caller's port is 1-based. Ports 0 and 1 are both stored as 0, so Port later
                // reports 1 for either.
                byte port = (byte)portNumber;
                if (port >= 1)
                    port--;

                // The port is masked to six bits before the flags are written, so the mask cannot
                // clear them. For example, port 3 with internal and streaming both set gives 2 |
                // 0x80 | 0x40 = 0xC2.
                this.messageData[4] = (byte)((port) & (int) PortBitMask.PortMask);
                this.messageData[4] = BytePacker.ChangeBit(internalMessage, Bitmasks.Mask128,  this.messageData[4]);
                this.messageData[4] = BytePacker.ChangeBit(streamingMessage, Bitmasks.Mask64, this.messageData[4]);
                payload.CopyTo(this.messageData, HeaderSize);
            }
        }

        /// <summary>
        /// Copies one frame starting at startIndex, sized by the count byte found there. Bytes
        /// beyond that count are left in the caller's buffer.
        /// </summary>
        public ZendenexMessage(byte[] message, int startIndex)
        {
            if (message == null) throw new ArgumentNullException("message");

            if (message.Length < startIndex)
            {
                throw new ArgumentException("Warning: Invalid ZendenexMessage byte size.", "message");
            }

            int size = (int)message[startIndex];
            int actualSize = size;

            // A count below 5 cannot hold the header and is rejected. A count that runs past the
            // buffer is accepted, but the copy is clipped.
            if (size < HeaderSize || actualSize < HeaderSize)
            {
                Trace.WriteLine("Warning: Not enough data to build header : " + size.ToString(CultureInfo.InvariantCulture) + ", actual : " + actualSize.ToString(CultureInfo.InvariantCulture));
                throw new ArgumentException("Warning: Small ZendenexMessage byte size.", "message");
            }
            else if (message.Length < (size + startIndex))
            {
                // For example, count 12 at startIndex 3 in a 10-byte buffer copies 7 bytes, while
                // ByteCount still reports 12.
                actualSize = message.Length - startIndex; //clip left overs
                Trace.WriteLine("Warning: Invalid ZendenexMessage byte size : " + size.ToString(CultureInfo.InvariantCulture) + ", actual : " + actualSize.ToString(CultureInfo.InvariantCulture));
            }

            this.messageData = new byte[actualSize];

            Buffer.BlockCopy(message, startIndex, this.messageData, 0, actualSize);
        }

        public byte ByteCount
        {
            get
            {
                return this.messageData[0];
            }
        }

        public ZendenexFunctionCode FunctionCode
        {
            get
            {
                return (ZendenexFunctionCode)this.messageData[functionCodeOffset];
            }
        }

        /// <summary>
        /// Starts from the band of the function code. Only the two codes that
        /// DetermineFunctionCodeCategory reports as Unknown are refined here, from payload bytes;
        /// any other Unknown would be returned as is.
        /// </summary>
        public ZendenexMessageCategory Category
        {
            get
            {
                ZendenexFunctionCode functionCode = (ZendenexFunctionCode)this.messageData[functionCodeOffset];
                ZendenexMessageCategory defaultCategory = DetermineFunctionCodeCategory(functionCode);

                if (defaultCategory == ZendenexMessageCategory.Unknown)
                {
                    switch (functionCode)
                    {
                        case ZendenexFunctionCode.DeviceProtocolMessage:
                            defaultCategory = ZendenexMessageCategory.BaseStationResponse;
                            // Needs three payload bytes (offsets 5..7); shorter messages stay
                            // BaseStationResponse.
                            if (messageData.Length >= HeaderSize + 3)
                            {
                                // Offset 5 is the first payload byte, not the port byte, although
                                // it is tested with the same 0x80 mask.
                                byte elementBit = this.messageData[functionCodeOffset + 4];
                                bool baseStationMessage = (elementBit & (byte)PortBitMask.BaseStationMessage) != 0;
                                // With 0x80 set: protocol 5 with bit 0x2 of payload byte 3 gives
                                // BaseStationAlarm, and protocol 7 with payload byte 3 equal to 1
                                // gives RtuResponse. Any other protocol stays BaseStationResponse.
                                // With 0x80 clear, the result is always BaseStationAlarm.
                                if (baseStationMessage)
                                {
                                    DeviceProtocolMessageType protocol = (DeviceProtocolMessageType) messageData[functionCodeOffset + 5];
                                    if (protocol == DeviceProtocolMessageType.AlarmPanelWithSpecialRtuNumber &&
                                        ((this.messageData[functionCodeOffset + 6] & 0x2) != 0))
                                    {
                                        defaultCategory = ZendenexMessageCategory.BaseStationAlarm;
                                    }
                                    else if (protocol == DeviceProtocolMessageType.SolroviaInternal && this.messageData[functionCodeOffset + 6] == 1)
                                    {
                                        defaultCategory = ZendenexMessageCategory.RtuResponse;
                                    }
                                }
                                else
                                    defaultCategory = ZendenexMessageCategory.BaseStationAlarm;
                            }
                            break;


                        case ZendenexFunctionCode.SetRtuControl:
                            defaultCategory = ZendenexMessageCategory.BaseStationResponse;

                            // Needs one payload byte. Bit 0x2 of it turns the message into
                            // BaseStationAlarm.
                            if (messageData.Length >=HeaderSize+1)
                            {
                                if ((this.messageData[functionCodeOffset + 4] & 0x2) != 0)
                                    defaultCategory = ZendenexMessageCategory.BaseStationAlarm;
                            }
                            break;
                    }    
                }
                return defaultCategory;
            }
        }    

        /// <summary>
        /// The exact-code checks run before the bands, so they win over the band the code would
        /// fall in. For example, 100 gives BaseStationCommand, 200 gives BaseStationResponse, and
        /// 255 gives InternalMessage.
        /// </summary>
        public static ZendenexMessageCategory DetermineFunctionCodeCategory(ZendenexFunctionCode functionCode)
        {
            byte code = (byte)functionCode;

            if (code == (int)ZendenexFunctionCode.RtuAlarm)
                return ZendenexMessageCategory.RtuAlarm;
            else if (code == (int)ZendenexFunctionCode.BaseStationAlarm)
                return ZendenexMessageCategory.BaseStationAlarm;
            else if (code == (int)ZendenexFunctionCode.AcknowledgeRtuAlarm)
                return ZendenexMessageCategory.RtuResponse;
            else if (code == (int)ZendenexFunctionCode.ReadIoDigitalByteErrorStatus)
                return ZendenexMessageCategory.RtuInitiated;
            else if (code == (int)ZendenexFunctionCode.DeviceProtocolMessage)
                return ZendenexMessageCategory.Unknown;
            else if (code == (int)ZendenexFunctionCode.SetRtuControl)
                return ZendenexMessageCategory.Unknown;
            else if (code <= (int)FunctionCodeRanges.MaxRtuAlarmFunctionCode)
                return ZendenexMessageCategory.RtuAlarm;
            else if (code <= (int)FunctionCodeRanges.MaxBaseStationAlarmFunctionCode)
                return ZendenexMessageCategory.BaseStationAlarm;
            else if (code <= (int)FunctionCodeRanges.MaxRtuCommandFunctionCode)
                return ZendenexMessageCategory.RtuCommand;
            else if (code <= (int)FunctionCodeRanges.MaxBaseStationCommandFunctionCode)
                return ZendenexMessageCategory.BaseStationCommand;
            else if (code <= (int)FunctionCodeRanges.MaxRtuResponseFunctionCode)
                return ZendenexMessageCategory.RtuResponse;
            else if (code <= (int)FunctionCodeRanges.MaxBaseStationResponseFunctionCode)
                return ZendenexMessageCategory.BaseStationResponse;
            else if (code <= (int)FunctionCodeRanges.MaxRtuInitiatedFunctionCode)
                return ZendenexMessageCategory.RtuInitiated;
            else
                return ZendenexMessageCategory.InternalMessage;
        }

        /// <summary>
        /// Follows Category, so the payload-based refinement of the two special codes affects it.
        /// </summary>
        public bool IsBaseStationMessage
        {
            get
            {
                switch (Category)
                {
                    case ZendenexMessageCategory.BaseStationAlarm:
                    case ZendenexMessageCategory.BaseStationCommand:
                    case ZendenexMessageCategory.BaseStationResponse:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// True only for codes 21..127. It uses the raw bands and does not apply the exact-code
        /// checks that DetermineFunctionCodeCategory makes first.
        /// </summary>
        public bool IsCommand
        {
            get
            {
                int code = (int)FunctionCode;
                if (code <= (int)FunctionCodeRanges.MaxBaseStationAlarmFunctionCode)
                    return false;
                else if (code <= (int)FunctionCodeRanges.MaxBaseStationCommandFunctionCode)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// A broadcast message reports 0 whatever group and address bytes it carries.
        /// </summary>
        public int RtuNumber
        {
            get
            {
                if (this.IsBroadcast)
                    return 0;
                else
                    return RtuGroupConverter.ConvertRtuAddress(RtuGroup, RtuAddress);
            }
            set
            {
                RtuGroup = RtuGroupConverter.ConvertRtuNumberToGroup(value);
                RtuAddress = RtuGroupConverter.ConvertRtuNumberToAddress(value);
            }
        }

        public int RtuGroup
        {
            get
            {
                return this.messageData[2];
            }
            set
            {
                this.messageData[2] = (byte)value;
            }
        }

        /// <summary>
        /// 63 (0x3F) is passed as the mask. IsBroadcast reads the 0x40 bit of this same byte.
        /// </summary>
        public int RtuAddress
        {
            get
            {
                return BytePacker.GetMaskedData(this.messageData[3], MaxCpuCardPort);
            }
            set
            {
                this.messageData[3] = BytePacker.SetMaskedData(this.messageData[3], (byte)value, MaxCpuCardPort);
            }
        }

        /// <summary>
        /// Overlays byte 2 with RtuGroup, so the two views must not be mixed on one message.
        /// </summary>
        public NetworkElementType ElementType
        {
            get
            {
                return (NetworkElementType)BytePacker.GetLowerNibble(this.messageData[2]);
            }
            set
            {
                this.messageData[2] = BytePacker.SetLowerNibble(this.messageData[2], (byte)value);
            }
        }

        /// <summary>
        /// Stored 0-based in the upper nibble of byte 2 and reported 1-based. Values outside
        /// 1..16 are ignored without an error.
        /// </summary>
        public int CpuCardPort
        {
            get
            {
                return BytePacker.GetUpperNibble(this.messageData[2]) + 1;
            }
            set
            {
                if (value > 0 && value <= (1 << 4))
                    this.messageData[2] = BytePacker.SetUpperNibble(this.messageData[2], (byte)(value - 1));
            }
        }

        /// <summary>
        /// Bit 0x10 lies in the upper nibble that CpuCardPort uses. For example, byte 2 = 0x13
        /// reads as CpuCardPort 2 and CpuBSide true, so setting one changes the other.
        /// </summary>
        public bool CpuBSide
        {
            get
            {
                return (this.messageData[2] & (byte)0x10) != 0;
            }
            set
            {
                this.messageData[2] = BytePacker.ChangeBit(value, Bitmasks.Mask16, messageData[2]);
            }
        }

        /// <summary>
        /// Overlays byte 3 with RtuAddress and stores the value 0-based. For example, element 1 is
        /// stored as 0 and 256 as 255.
        /// </summary>
        public int ElementNumber
        {
            get
            {
                return this.messageData[3] + 1;
            }
            set
            {
                if (value > 0 && value <= 256)
                    this.messageData[3] = (byte)(value - 1);
            }
        }

        public int Port
        {
            get
            {
                // Reads the same six-bit field the constructor wrote, plus 1, and leaves the two
                // flag bits untouched.
                return BytePacker.GetField(4, MaxCpuCardPort, this.messageData) + 1;
            }
            set
            {
                if (value > 0 && value <= 256)
                    BytePacker.SetField(4, (byte)(value - 1), MaxCpuCardPort, this.messageData);
            }
        }

        public bool IsStreamingMessage
        {
            get
            {
                return (this.messageData[4] & (byte)PortBitMask.StreamingMessage) != 0;
            }
        }

        public bool IsInternalMessage
        {
            get
            {
                return BytePacker.IsBitSet(this.messageData[4],Bitmasks.Mask128);
            }
            set
            {
                this.messageData[4] = BytePacker.ChangeBit(value, Bitmasks.Mask128, this.messageData[4]);
            }
        }

        public bool IsInternalEcho
        {
            get
            {
                // Requires every bit of byte 4 except bit 0 to be set, so only 0xFE and 0xFF
                // match. That means both flags are set and the stored port is 62 or 63.
                return (this.messageData[4] & 0xFE) == 0xFE;
            }
        }

        public bool IsBroadcast
        {
            get
            {
                return BytePacker.IsBitSet(this.messageData[3],Bitmasks.Mask64);
            }
            // Setting the flag also clears the group byte and replaces the address byte with 0x40.
            // Clearing it removes only that bit, so the old address is not restored.
            set
            {
                if (value)
                {
                    this.messageData[2] = 0;
                    this.messageData[3] = 0x40;      
                }
                else
                {
                    this.messageData[3] = BytePacker.ResetBit(this.messageData[3],Bitmasks.Mask64);
                }
            }
        }

        /// <summary>
        /// Parsed once and cached. Later header changes through the setters, such as ElementType,
        /// do not refresh the cached result.
        /// </summary>
        public IZendenexPayload Payload
        {
            get
            {
                if (this.cachedPayload != null)
                {
                    return this.cachedPayload;
                }
                else
                {
                    lock (singletonLock)
                    {
                        if (builder == null)
                            builder = new ZendenexMessageBuilder();
                    }

                    // The payload length is taken from the smaller of the declared count and the
                    // real array, never below zero. For example, a count of 12 with a 7-byte
                    // clipped array yields 2 bytes.
                    int dataLength = Math.Max(0, Math.Min((int)ByteCount, messageData.Length) - HeaderSize);
                    byte[] data = new byte[dataLength];
                    Buffer.BlockCopy(messageData, HeaderSize, data, 0, dataLength);

                    // Base station messages are parsed with the element type as well; all others
                    // are parsed from the function code and data alone.
                    if (this.IsBaseStationMessage)
                        this.cachedPayload = builder.ParseBaseStationMessage(FunctionCode, ElementType, data);
                    else
                        this.cachedPayload = builder.ParseRtuMessage(FunctionCode, data);

                    return cachedPayload;
                }
            }
        }

        /// <summary>
        /// Returns the internal array itself, so writes to it change this message, its Equals
        /// result and its header properties.
        /// </summary>
        public byte[] GetBytes()
        {
            return messageData;
        }

        /// <summary>
        /// Decides from the function code and the first payload byte (offset 5) whether the payload
        /// carries an RTU number.
        /// </summary>
        public bool DoesMessageContentsContainRtuNumber()
        {
            // Defaults to 255 when there is no payload byte, a value matched by none of the cases
            // below.
            byte sourceType = MaxElementNumber;
            if (ByteCount > HeaderSize && messageData.Length > HeaderSize)
                sourceType = messageData[5];            

            switch (FunctionCode)
            {
                case ZendenexFunctionCode.ReadIoDigitalByteErrorStatus:
                case ZendenexFunctionCode.RtuStatus:
                case ZendenexFunctionCode.RtuFullStatus:
                    return true;
                // True only for one of the listed element types combined with protocol 3, 6 or 7
                // in the first payload byte.
                case ZendenexFunctionCode.DeviceProtocolCommand:
                    if ((ElementType == NetworkElementType.DeviceProtocol || ElementType == NetworkElementType.TecomChallenger ||
                        ElementType == NetworkElementType.IntellikeyLon || ElementType == NetworkElementType.YorkIsn) &&
                        (sourceType == (byte)DeviceProtocolMessageType.EuroplexPanel ||
                         sourceType == (byte)DeviceProtocolMessageType.ConceptPanel ||
                         sourceType == (byte)DeviceProtocolMessageType.SolroviaInternal)
                        )
                        return true;
                    return false;
                case ZendenexFunctionCode.GetBaseStationStatus:
                    if (sourceType == 2)
                        return true;
                    return false;
                // Only the listed first-byte values count for this code.
                case ZendenexFunctionCode.CpuAlarmWithDuplicateAddress:
                    switch (sourceType)
                    {
                        case 5:
                        case 11:
                        case 12:
                        case 24:
                        case 25:
                            return true;
                    }
                    return false;
                case ZendenexFunctionCode.LogAlarm:
                    if (sourceType == 2)
                        return true;
                    return false;
                case ZendenexFunctionCode.GetRtuAlarms:
                    if (sourceType == 2)
                        return true;
                    return false;
                case ZendenexFunctionCode.ReadIoDigitalByteStatus:
                case ZendenexFunctionCode.ReadHardwareInventory:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Describes the message by its parsed payload, which triggers parsing and caching. It
        /// falls back to the function code name when the builder returns null.
        /// </summary>
        public override string ToString()
        {
            base.ToString();
            IZendenexPayload command = this.Payload;

            return (command != null) ? command.ToDebugString() : FunctionCode.ToString();
        }

        /// <summary>
        /// Compares whole frames byte by byte, header included. A null argument throws instead of
        /// returning false.
        /// </summary>
        public bool Equals(ZendenexMessage other)
        {
            if (other == null) throw new ArgumentNullException("other");

            // A derived type never equals a base instance, even with identical bytes.
            if (GetType() != other.GetType()) return false;

            byte[] thisMessageBytes = GetBytes();
            byte[] otherMessageBytes = other.GetBytes();

            // Frames with different array lengths are never equal, even if their shared bytes
            // match.
            if (thisMessageBytes.Length != otherMessageBytes.Length)
                return false;

            for (int index = 0; index < thisMessageBytes.Length; index++)
            {
                if (thisMessageBytes[index] != otherMessageBytes[index])
                    return false;
            }

            return true;
        }
    }
}
