/*
 * Defines the dirty-sensor notifications. DirtySensorMessage carries a technical number, a zone
 * and an address after the base payload, and returns them through the IMessage parameter getters.
 * The activate and deactivate classes reuse that layout. The activate message appends a
 * dirty-by-age flag after the shared fields and picks its description pattern from it, while the
 * deactivate message adds nothing. Both describe the point by zone and address, or by zone alone
 * when the address is 0.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_4
{
    /// <summary>
    /// Base class for dirt messages
    /// </summary>
    public class DirtySensorMessage : Message
    {
        #region Properties

        /// <summary>
        /// Set only in constructors; the number-only constructor leaves all three at their
        /// defaults.
        /// </summary>
        public TechnicalNumber TechNo { get; }
        public ushort Zone { get; }
        public byte Address { get; }

        #endregion Properties

        #region IMessage Members

        /// <summary>
        /// These let generic code reach the point without knowing the concrete type; Address widens
        /// from byte to int.
        /// </summary>
        public override TechnicalNumber GetTechnicalNumberParameter() { return TechNo; }
        public override int GetZoneParameter() { return Zone; }
        public override int GetAddressParameter() { return Address; }

        #endregion IMessage Members

        /// <summary>
        /// Message with just the number; the parameterless subclass constructors use it.
        /// </summary>
        public DirtySensorMessage(ushort MessageId) : base(MessageId)
        {
        }

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public DirtySensorMessage(ushort MessageId,
            TechnicalNumber techno, ushort zone, byte address) : base(MessageId)
        {
            TechNo = techno;
            Zone = zone;
            Address = address;
        }

        public DirtySensorMessage(byte origin, ushort MessageId, System.DateTime dt, bool isSyncMessage,
            TechnicalNumber techno, ushort zone, byte address) :
            base(origin, MessageId, dt, isSyncMessage)
        {
            TechNo = techno;
            Zone = zone;
            Address = address;
        }

        /// <summary>
        /// Reads the technical number, then the zone as a word, then the address as a byte; Put
        /// writes the same order, and subclasses read their own fields after this.
        /// </summary>
        public DirtySensorMessage(ByteArrayReader theData) : base(theData)
        {
            TechNo = new TechnicalNumber();
            TechNo.FromByteArrayReader(theData);
            Zone = theData.NextWord();
            Address = theData.NextByte();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            TechNo.ToByteArrayWriter(B);
            B.NextWord = Zone;
            B.NextByte = Address;
        }
    }
    /// <summary>
    /// 1902 DirtySensor message.
    /// Is sent for instance when the service window or detector cover is open.
    /// </summary>
    public class DirtySensorActivateMessage : DirtySensorMessage
    {
        #region Constructors

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public DirtySensorActivateMessage() : base((ushort)ParameterIDs.ServiceSignalActivate)
        {
        }

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public DirtySensorActivateMessage(byte origin, System.DateTime dt, bool isSyncMessage,
                            TechnicalNumber techno, ushort zone, byte address, bool byage) :
                            base(origin, (ushort)ParameterIDs.ServiceSignalActivate,
                            dt, isSyncMessage, techno, zone, address)
        {
            IsDirtyByAge = byage;
        }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        public DirtySensorActivateMessage(ByteArrayReader theData) : base(theData)
        {
            // The flag follows the shared fields, matching the order in which Put writes it.
            IsDirtyByAge = theData.NextBool();
        }

        #endregion Constructors

        #region Properties

        public bool IsDirtyByAge { get; }

        #endregion Properties

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextBool = IsDirtyByAge;
        }

        #region Overrides

        // From Interface IMessage
        public override bool GetDirtyByAgeFlag()
        {
            return IsDirtyByAge;
        }

        public override string EventDescription
        {
            get
            {
                string n = string.Empty;
                // Address 0 means the whole zone: zone 12 with address 0 uses ZonePattern with 12,
                // while zone 12 with address 3 uses ZoneAddressPattern with 12 and 3.
                if (Address > 0)
                    n = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZoneAddressPattern, Zone, Address);
                else
                    n = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZonePattern, Zone);

                // The point text is then wrapped in either the by-age pattern or the ordinary
                // activate pattern.
                if (GetDirtyByAgeFlag())
                    n = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DirtyByAgeSensorActivateEventPattern, n);
                else
                    n = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DirtySensorActivateEventPattern, n);

                return n;
            }
        }

        #endregion
    }

    /// <summary>
    /// DirtySensor Deactivate message (V2.4).
    /// Is sent for instance when the service window or detector cover is closed.
    /// </summary>
    public class DirtySensorDeActivateMessage : DirtySensorMessage
    {
        #region Constructors

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public DirtySensorDeActivateMessage() : base((ushort)1903)
        {
        }

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public DirtySensorDeActivateMessage(byte origin, System.DateTime dt, bool isSyncMessage,
                            TechnicalNumber techno, ushort zone, byte address) :
                            base(origin, (ushort)1903,
                            dt, isSyncMessage, techno, zone, address)
        {
        }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        public DirtySensorDeActivateMessage(ByteArrayReader theData) : base(theData)
        { }

        #endregion Constructors

        #region Overrides

        // From Interface IMessage
        public override string EventDescription
        {
            get
            {
                string n = string.Empty;
                // Same zone or zone-address choice as the activate message; the result goes into
                // the deactivate pattern, which has no age variant.
                if (Address > 0)
                    n = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZoneAddressPattern, Zone, Address);
                else
                    n = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZonePattern, Zone);

                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DirtySensorDeActivateEventPattern, n);
            }
        }

        #endregion
    }
}
