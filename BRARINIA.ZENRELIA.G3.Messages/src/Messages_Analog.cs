/*
 * Defines the message classes for resetting, acknowledging, disabling and enabling alert
 * annunciation, and for dirty-sensor and weekly-average commands. Each class passes its own fixed
 * message id to the Message base. Outgoing messages are built by the parameterless or field
 * constructors. Incoming ones go through the ByteArrayReader constructor: the base reads the
 * header first, then the class reads its own payload fields. Classes with a payload override Put
 * to write those fields after base.Put, in the same order they are read. EventDescription builds a
 * localized text from Texts.Latest.Texts, and BuildString overwrites the event label of the base
 * string.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	#region  class ResetAlertAnnunciationRequest	

	/// <summary>
	/// Reset request with id 0x049C and no payload of its own, so every constructor only sets up
	/// the base header.
	/// </summary>
	public class AlertAnnunciationResetMessage : Message
	{
		/// <summary>
		/// Contruktor
		/// </summary>
        public AlertAnnunciationResetMessage() : base(0x049C)
        {
		}

        /// <summary>
        /// The base consumes the whole header; nothing more is read because this message has no
        /// payload fields.
        /// </summary>
        public AlertAnnunciationResetMessage(ByteArrayReader theData) : base(theData)
        {
        }

        /// <summary>
        /// Builds the message with an explicit origin, timestamp and sync flag instead of the base
        /// defaults.
        /// </summary>
        public AlertAnnunciationResetMessage(byte origin, DateTime dt, bool isSyncMessage) : base(origin, 0x049C, dt, isSyncMessage)
        {

        }

        public override string EventDescription
        {
            get
            {
                return Texts.Latest.Texts.AlertAnnunciationResetEventString;
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            // Replaces the event field of the base string with a fixed label, so log lines can be
            // told apart by message type.
            BuildStringHelper.SetEvent(ref s, "ALERT ANN RESET");
            return s;
        }
    }
	#endregion



	#region  class ResetAlertAnnunciationResponse	

	/// <summary>
	/// Resonse fuer ResetAlertAnnunciationRequest
	/// </summary>
	public class AlertAnnunciationAcknowledgeMessage : Message
	{
        /// <summary>
        /// Acknowledge counterpart of the reset message, with id 0x049D; like the reset message it
        /// has no payload of its own.
        /// </summary>
        public AlertAnnunciationAcknowledgeMessage(ByteArrayReader theData) : base(theData)
        {
        }

		public AlertAnnunciationAcknowledgeMessage() : base(0x049D)
		{
		}

        /// <summary>
        /// Same id as the parameterless constructor, with the origin, timestamp and sync flag set
        /// by the caller.
        /// </summary>
        public AlertAnnunciationAcknowledgeMessage(byte origin, DateTime dt, bool isSyncMessage) : base(origin, 0x049D, dt, isSyncMessage)
        {

        }

        public override string EventDescription
        {
            get
            {
                return Texts.Latest.Texts.AlertAnnunciationAcknowledgeEventString;
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetEvent(ref s, "ALERT ANN ACKNOWLEDGE");
            return s;
        }
    }

    #endregion

    #region  class DisableAlertAnnunciationRequest	

    /// <summary>
    /// Disable message, id 0x049E. Its payload after the header is a 32-bit extended origin
    /// followed by one flag byte.
    /// </summary>
    public class AlertAnnunciationDisabledMessage : Message
    {
        /// <summary>
        /// Written as a long word directly after the header, and read back first by the reader
        /// constructor.
        /// </summary>
        uint _ExtendedOrigin;
        /// <summary>
        /// Stored in negated form; GetAllSucceededFlag inverts it again for callers.
        /// </summary>
        bool _NotAllSucceeded;

        public uint ExtendedOrigin
        {
            get
            {
                return _ExtendedOrigin;
            }
            set
            {
                _ExtendedOrigin = value;
            }
        }
        public bool NotAllSucceeded
        {
            get
            {
                return _NotAllSucceeded;
            }
            set
            {
                this._NotAllSucceeded = value;
            }

        }
        /// <summary>
        /// Contruktor
        /// </summary>
        public AlertAnnunciationDisabledMessage() : base(0x049E)
        {
            _ExtendedOrigin = 0;
            _NotAllSucceeded = false;
        }
        /// <summary>
        /// Contruktor fs 
        /// </summary>
        public AlertAnnunciationDisabledMessage(ByteArrayReader theData) : base(theData)
        {
            // Reads the fields in the order Put writes them. Only a flag byte of exactly 1 sets
            // the flag; 0 or any other value leaves it false.
            _ExtendedOrigin = theData.NextLongWord();
            if (theData.NextByte() == 1)
                _NotAllSucceeded = true;
            else
                _NotAllSucceeded = false;
        }


        /// <summary>
        /// Full constructor for a message with an origin and timestamp and both payload fields;
        /// OriginId is still replaced by 0x7F when Put runs.
        /// </summary>
        public AlertAnnunciationDisabledMessage(byte origin, DateTime dt, bool isSyncMessage, uint extendedorigin, bool notallsucceeded)
            : base(origin, 0x049E, dt, isSyncMessage)
        {
            this._ExtendedOrigin = extendedorigin;
            this._NotAllSucceeded = notallsucceeded;
        }

        public AlertAnnunciationDisabledMessage(uint extendedorigin, bool notallsucceeded) : base(0x049E)
        {
            this._ExtendedOrigin = extendedorigin;
            this._NotAllSucceeded = notallsucceeded;
        }

        /// <summary>
        /// Example: a message decoded with flag byte 1 has _NotAllSucceeded true, so this returns
        /// false.
        /// </summary>
        public override bool GetAllSucceededFlag()
        {
            return !_NotAllSucceeded;
        }

        public override string EventDescription
        {
            get
            {
                // The not-all-succeeded text is chosen only when the flag is set; otherwise the
                // plain disabled text is used.
                if (_NotAllSucceeded)
                    return Texts.Latest.Texts.AlertAnnunciationDisabledNotAllSucceededEventPattern;
                else
                    return Texts.Latest.Texts.AlertAnnunciationDisabledEventPattern;
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetEvent(ref s, "ALERT ANN DISABLED");
            return s;
        }

        /// <summary>
        /// Transfer into ExpandableByteArrayWriter
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // OriginId is overwritten before the header is written, so the serialized header
            // carries 0x7F whatever origin the constructor received, and the object keeps that
            // value afterwards.
            OriginId = 0x7F;
            base.Put(B);
            // Must follow base.Put and stay in this order (long word, then bool) to match the
            // reader constructor.
            B.NextLongWord = _ExtendedOrigin;
            B.NextBool = _NotAllSucceeded;
        }
    }




#endregion

    #region  class EnableAlertAnnunciationRequest	

    /// <summary>
    /// Enable message, id 0x049F. It mirrors the disable message field for field, with the same
    /// payload layout and the same forced origin in Put.
    /// </summary>
    public class AlertAnnunciationEnabledMessage : Message
    {
        uint _ExtendedOrigin;
        bool _NotAllSucceeded;

        public uint ExtendedOrigin
        {
            get
            {
                return _ExtendedOrigin;
            }
            set
            {
                _ExtendedOrigin = value;
            }
        }
        public bool NotAllSucceeded
        {
            get
            {
                return _NotAllSucceeded;
            }
            set
            {
                this._NotAllSucceeded = value;
            }

        }
        /// <summary>
        /// Contruktor
        /// </summary>
        public AlertAnnunciationEnabledMessage() : base(0x049F)
        {
            _ExtendedOrigin = 0;
            _NotAllSucceeded = false;
        }
        /// <summary>
        /// Contruktor fs 
        /// </summary>
        public AlertAnnunciationEnabledMessage(ByteArrayReader theData) : base(theData)
        {
            // Reads the long word, then the byte; only a value of 1 marks the result as not all
            // succeeded.
            _ExtendedOrigin = theData.NextLongWord();
            if (theData.NextByte() == 1)
                _NotAllSucceeded = true;
            else
                _NotAllSucceeded = false;
        }

        public AlertAnnunciationEnabledMessage(byte origin, DateTime dt, bool isSyncMessage, uint extendedorigin, bool notallsucceeded)
            : base(origin, 0x049F, dt, isSyncMessage)
        {
            this._ExtendedOrigin = extendedorigin;
            this._NotAllSucceeded = notallsucceeded;
        }

        public AlertAnnunciationEnabledMessage(uint extendedorigin, bool notallsucceeded) : base(0x049F)
        {
            this._ExtendedOrigin = extendedorigin;
            this._NotAllSucceeded = notallsucceeded;
        }

        /// <summary>
        /// Returns the inverse of the stored flag, as in the disable message.
        /// </summary>
        public override bool GetAllSucceededFlag()
        {
            return !_NotAllSucceeded;
        }

        public override string EventDescription
        {
            get
            {
                // Uses the re-enabled texts, picking the not-all-succeeded variant when the flag
                // is set.
                if (_NotAllSucceeded)
                    return Texts.Latest.Texts.AlertAnnunciationReEnabledNotAllSucceededEventPattern;
                else
                    return Texts.Latest.Texts.AlertAnnunciationReEnabledEventPattern;
            }
        }


        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetEvent(ref s, "ALERT ANN ENABLED");
            return s;
        }

        /// <summary>
        /// Transfer into ExpandableByteArrayWriter
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // Forces OriginId to 0x7F before the header is written, then appends the extended
            // origin and the flag in the order the reader expects.
            OriginId = 0x7F;
            base.Put(B);
            B.NextLongWord = _ExtendedOrigin;
            B.NextBool = _NotAllSucceeded;
        }
    }
    #endregion

    #region  class DirtySensorActivateRequest	
    /// <summary>
    /// TFATE Request, edit dirty sensor
    /// </summary>
    public class DirtySensorMessage : Message
    {
        /// <summary>
        /// Default instances let the reader constructor fill the fields in place. The field
        /// constructors replace them with the objects the caller passes.
        /// </summary>
        private TechnicalNumber _TechNo = new TechnicalNumber();
        /// <summary>
        /// Supplies Zone, Address and the zone/address parameters reported by the overrides below.
        /// </summary>
        private ZoneAddress _ZoneAddress = new ZoneAddress();

        public TechnicalNumber TechNo
        {
            get
            {
                return _TechNo;
            }
            set
            {
                _TechNo = value;
            }
        }

        /// <summary>
        /// Narrows the zone to UInt16 for callers and formatting; there is no setter, only the
        /// ZoneAddress object can change it.
        /// </summary>
        public UInt16 Zone
        {
            get
            {
                return (UInt16)_ZoneAddress.Zone;
            }
        }

        /// <summary>
        /// Narrows the address to a byte. The subclasses test it against 0 to choose between the
        /// zone-only and zone-plus-address texts.
        /// </summary>
        public byte Address
        {
            get
            {
                return (byte)_ZoneAddress.Address;
            }

        }

        public ZoneAddress ZoneAddress
        {
            get
            {
                return _ZoneAddress;
            }
        }

        /// <summary>
        /// Exposes the technical number through the base-class parameter accessor, so generic
        /// message handling can read it without knowing the subclass.
        /// </summary>
        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }

        public override int GetZoneParameter()
        {
            return (int)ZoneAddress.Zone;
        }

        public override int GetAddressParameter()
        {
            return (int)ZoneAddress.Address;
        }



        /// <summary>
        /// Contruktor, nur fuer serviceintern
        /// </summary>
        public DirtySensorMessage(UInt16 MessageId) : base(MessageId)
        {

        }

        /// <summary>
        /// Takes the message id from the subclass, so one payload layout serves several message
        /// types.
        /// </summary>
        public DirtySensorMessage(UInt16 MessageId, TechnicalNumber techno, ZoneAddress zoneaddress)
            : base(MessageId)
        {
            _TechNo = techno;
            _ZoneAddress = zoneaddress;
        }


        public DirtySensorMessage(byte origin, UInt16 MessageId, DateTime dt, bool isSyncMessage, TechnicalNumber techno, ZoneAddress zoneaddress)
            : base(origin, MessageId, dt, isSyncMessage)
        {
            _TechNo = techno;
            _ZoneAddress = zoneaddress;
        }

        /// <summary>
        /// After the base header, reads the technical number and then the zone address, in the
        /// order Put writes them.
        /// </summary>
        public DirtySensorMessage(ByteArrayReader theData)
            : base(theData)
        {
            _TechNo.FromByteArrayReader(theData);
            _ZoneAddress.FromByteArrayReader(theData);
        }

        /// <summary>
        /// Writes the header, then the technical number, then the zone address. Subclasses that add
        /// fields call this first and append after it.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            _TechNo.ToByteArrayWriter(B);
            _ZoneAddress.ToByteArrayWriter(B);

        }
    }
    #endregion

    #region  class DirtySensorActivateRequest	
    /// <summary>
    /// Activation variant of the dirty-sensor message, with id 0x076E and no extra payload.
    /// </summary>
    public class DirtySensorActivateMessage : DirtySensorMessage
    {
        public DirtySensorActivateMessage() : base(0x076E)
        {
        }
        /// <summary>
        /// Contruktor fs 
        /// </summary>
        public DirtySensorActivateMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public DirtySensorActivateMessage(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalNumber techno, ZoneAddress zoneaddress)
            : base(origin, 0x076E, dt, isSyncMessage, techno, zoneaddress)
        {

        }

        public override string EventDescription
        {
            get
            {
                string address = String.Empty;
                // An address of 0 selects the zone-only text. For example, zone 12 with address 0
                // formats ZonePattern with 12, while zone 12 with address 3 formats
                // ZoneAddressPattern with 12 and 3. The result then goes into the event pattern.
                if (Address > 0)
                {
                    address = string.Format(Texts.Latest.Texts.ZoneAddressPattern, Zone, Address);
                }
                else
                {
                    address = string.Format(Texts.Latest.Texts.ZonePattern, Zone);
                }
                return string.Format(Texts.Latest.Texts.DirtySensorActivateEventPattern, address);
            }
        }

    }
    #endregion

    #region class DirtySensorDeActivateRequest
    /// <summary>
    /// Deactivation variant, with id 0x076F; its layout and description logic match the activation
    /// message.
    /// </summary>
    public class DirtySensorDeActivateMessage : DirtySensorMessage
    {
        public DirtySensorDeActivateMessage() : base(0x076F)
        {
        }
        /// <summary>
        /// Contruktor fs 
        /// </summary>
        public DirtySensorDeActivateMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public DirtySensorDeActivateMessage(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalNumber techno, ZoneAddress zoneaddress)
            : base(origin, 0x076F, dt, isSyncMessage, techno, zoneaddress)
        {
        }

        public override string EventDescription
        {
            get
            {
                string address = String.Empty;
                // Same address-zero rule as the activation message, but wrapped in the deactivate
                // event pattern.
                if (Address > 0)
                {
                    address = string.Format(Texts.Latest.Texts.ZoneAddressPattern, Zone, Address);
                }
                else
                {
                    address = string.Format(Texts.Latest.Texts.ZonePattern, Zone);
                }
                return string.Format(Texts.Latest.Texts.DirtySensorDeActivateEventPattern, address);
            }
        }
    }
    #endregion

    /// <summary>
    /// Carries a count byte plus a fixed array of up to six technical numbers; the class is marked
    /// obsolete.
    /// </summary>
    [Obsolete]
    public class LoopUnitArrayEvent : Message
    {
        private byte _NumberOfTechnicalNumbers = 0;

        public byte NumberOfTechnicalNumbers
        {
            get
            {
                return _NumberOfTechnicalNumbers;
            }
            set
            {
                _NumberOfTechnicalNumbers = value;
            }
        }
        /// <summary>
        /// Always allocated with six slots. Slots past the count read from data are left null.
        /// </summary>
        private TechnicalNumber[] _TechnicalNumbers = new TechnicalNumber[6];

        public TechnicalNumber[] TechnicalNumbers
        {
            get
            {
                return _TechnicalNumbers;
            }
            set
            {
                _TechnicalNumbers = value;
            }
        }
        /// <summary>
        /// Konstruktor nur fuer Serviceinterne message durch Ableitung
        /// </summary>
        public LoopUnitArrayEvent(UInt16 MessageId) : base(MessageId)
        {
            // The service-internal constructor sets the count to six and gives every slot an empty
            // technical number.
            _NumberOfTechnicalNumbers = 6;
            for (int i = 0; i < _NumberOfTechnicalNumbers; i++)
            {
                _TechnicalNumbers[i] = new TechnicalNumber();
            }
        }

        public LoopUnitArrayEvent(ByteArrayReader theData) : base(theData)
        {
            // Reads the count byte, then three bytes per entry: control unit, loop and address.
            // For example, a count of 2 consumes six bytes and leaves slots 2 to 5 null.
            _NumberOfTechnicalNumbers = theData.NextByte();
            for (int i = 0; i < _NumberOfTechnicalNumbers; i++)
            {
                _TechnicalNumbers[i] = new TechnicalNumber();

                _TechnicalNumbers[i].ControlUnit = theData.NextByte();
                _TechnicalNumbers[i].Loop = theData.NextByte();
                _TechnicalNumbers[i].Address = theData.NextByte();
            }
        }

        /// <summary>
        /// Excludes this message and its subclasses from fire-alarm logging.
        /// </summary>
        public override bool IsLoggedByFireAlarm
        {
            get
            {
                return false;
            }
        }
    }


    /// <summary>
    /// Obsolete weekly-average reset request using the array layout, with id 0x0770.
    /// </summary>
    [Obsolete]
    public class ResetSensorWeekAverageRequest : LoopUnitArrayEvent
    {
        public ResetSensorWeekAverageRequest() : base(0x0770)
        {

        }

        public ResetSensorWeekAverageRequest(ByteArrayReader theData) : base(theData)
        {
        }

        public override string EventDescription
        {
            get
            {
                // Formats only the first array entry. If the count read was 0, that entry is null
                // and string.Format inserts an empty string.
                return string.Format(Texts.Latest.Texts.ResetSensorWeekAverageCommandEventPattern, this.TechnicalNumbers[0]);
            }
        }
    }

    /// <summary>
    /// Command for resetting sensor week average.
    /// </summary>
    public class ResetSensorWeekAverageWithZoneAddressRequest : DirtySensorMessage
    {
        /// <summary>
        /// Id 0x0771. Its payload is the technical number followed by the zone address.
        /// </summary>
        public ResetSensorWeekAverageWithZoneAddressRequest() : base(0x0771) { }
        public ResetSensorWeekAverageWithZoneAddressRequest(ByteArrayReader theData) : base(theData) { }
        public ResetSensorWeekAverageWithZoneAddressRequest(TechnicalNumber techno, ZoneAddress zoneaddress) : base(0x0771, techno, zoneaddress) { }
        public ResetSensorWeekAverageWithZoneAddressRequest(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalNumber techno, ZoneAddress zoneaddress) : base(origin, 0x0771, dt, isSyncMessage, techno, zoneaddress) { }

        public override string EventDescription
        {
            get
            {
                // Uses ZoneAddress.ToString here instead of choosing between the zone and
                // zone-plus-address patterns.
                return string.Format(Texts.Latest.Texts.ResetSensorWeekAverageCommandEventPattern, this.ZoneAddress.ToString());
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            // Adds the technical number and the zone address to the base string before setting the
            // event label.
            BuildStringHelper.SetTechnicalNumber(ref s, TechNo);
            BuildStringHelper.SetZoneAddress(ref s, ZoneAddress);
            BuildStringHelper.SetEvent(ref s, "SENSOR RESET");
            return s;
        }

    }

    /// <summary>
    /// The payload is the technical number, then the zone address, then one receiver byte.
    /// </summary>
    public class ClearWeeklyAverageReplyEvent : DirtySensorMessage
    {
        /// <summary>
        /// Written after the technical number and zone address, and read back last.
        /// </summary>
        private byte _Receiver;
        public byte Receiver
        {
            get
            {
                return _Receiver;
            }
            set
            {
                _Receiver = value;
            }
        }

        public ClearWeeklyAverageReplyEvent() : base(0x0781)
        {
            _Receiver = 0;

        }

        /// <summary>
        /// The base constructor has already consumed the header, the technical number and the zone
        /// address, so the next byte is the receiver.
        /// </summary>
        public ClearWeeklyAverageReplyEvent(ByteArrayReader theData) : base(theData)
        {
            _Receiver = theData.NextByte();
        }
        /// <summary>
        /// Konstruktor
        /// </summary>

        public ClearWeeklyAverageReplyEvent(TechnicalNumber techno, ZoneAddress zoneaddress, byte receiver) : base(0x0781, techno, zoneaddress)
        {
            // Field constructor for the reply with id 0x0781 and default header values.
            _Receiver = receiver;
        }

        public ClearWeeklyAverageReplyEvent(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber techno, ZoneAddress zoneaddress, byte receiver)
            : base(origin, 0x0781, dt, isSyncMessage, techno, zoneaddress)
        {
            _Receiver = receiver;

        }

        public override string EventDescription
        {
            get
            {
                string address = string.Empty;
                // An address of 0 selects the zone-only text, as in the dirty-sensor descriptions.
                if (ZoneAddress.Address > 0)
                {
                    address = string.Format(Texts.Latest.Texts.ZoneAddressPattern, ZoneAddress.Zone, ZoneAddress.Address);
                }
                else
                {
                    address = string.Format(Texts.Latest.Texts.ZonePattern, ZoneAddress.Zone);
                }
                return string.Format(Texts.Latest.Texts.WeeklyAverageClearedPattern, address);
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref s, TechNo);
            BuildStringHelper.SetZoneAddress(ref s, ZoneAddress);
            BuildStringHelper.SetEvent(ref s, "SENSOR RESET REPLY");
            return s;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // Appended after base.Put so the byte order matches the reader constructor.
            B.NextByte = _Receiver;
        }

    }
}
