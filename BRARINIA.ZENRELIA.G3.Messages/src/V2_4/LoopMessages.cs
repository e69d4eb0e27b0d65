/*
 * Defines messages about individual loop units. Message 7210 reports one unit's
 * automatic-addressing state, a fault message with id 1400 reports a fault on one output of a loop
 * unit, and the 3400/3401 pair requests an LED state and reports it back. Each class reads its
 * fields from a ByteArrayReader after the base header, and its Put writes them back in the same
 * order after base.Put, so the two have to be changed together. Get…Parameter overrides expose
 * fields to generic consumers, and EventDescription or FaultEventDescription turns the fields into
 * a log line.
 */
using System;
using System.Linq;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.IMsgDev;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_4
{
    // 7210
    /*
     * Used for automatic device addressing
     */
    public class LoopUnitInformationMessage : Message
    {
        #region Message fields

        /// <summary>
        /// These are get-only auto-properties, so they can be set only in the two constructors
        /// below.
        /// </summary>
        public ushort MsgId { get; }
        public TechnicalNumber TechNo { get; }
        public byte UnitType { get; }
        public byte SCINumber { get; }
        public byte Parent { get; }
        /// <summary>
        /// Status, LoopState and StatusSASB are cast from raw bytes on read without range checks.
        /// </summary>
        public eAutoAddressLoopUnitState Status { get; }
        public eAutoAddressState LoopState { get; }
        public LoopUnitSerialNumber SerialNumber { get; }
        public eAutoAddressLoopUnitSASBState StatusSASB { get; }

        #endregion

        /// <summary>
        /// MsgId and the technical number are passed through unchanged. The byte fields and the
        /// Status enum are widened to int by the overrides below.
        /// </summary>
        public override ushort GetIdParameter()
        {
            return MsgId;
        }

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return TechNo;
        }

        public override int GetUnitTypeParameter() { return UnitType; }
        public override int GetSCINumberParameter() { return SCINumber; }
        public override int GetParentParameter() { return Parent; }
        public override int GetStatusParameter() { return (int)Status; }

        #region Build a new message

        /// <summary>
        /// LoopState starts at AdressZero, Status at Online and StatusSASB at None, with all
        /// numeric fields 0.
        /// </summary>
        public LoopUnitInformationMessage()
            : base((ushort)7210)
        {
            LoopState = eAutoAddressState.AdressZero;

            MsgId = 0;
            TechNo = new TechnicalNumber();
            UnitType = 0;
            SCINumber = 0;
            Parent = 0;
            Status = eAutoAddressLoopUnitState.Online;
            SerialNumber = new LoopUnitSerialNumber();
            StatusSASB = eAutoAddressLoopUnitSASBState.None;
        }

        #endregion

        #region Build from ByteArrayReader

        /// <summary>
        /// The wire layout after the header is: LoopState byte, MsgId word, technical number, unit
        /// type, SCI number, parent, status byte, serial number, and SASB byte. LoopState comes
        /// first on the wire even though it is declared after the other fields.
        /// </summary>
        public LoopUnitInformationMessage(ByteArrayReader theData)
            : base(theData)
        {
            LoopState = (eAutoAddressState)theData.NextByte();

            MsgId = theData.NextWord();
            TechNo = new TechnicalNumber();
            TechNo.FromByteArrayReader(theData);
            UnitType = theData.NextByte();
            SCINumber = theData.NextByte();
            Parent = theData.NextByte();
            Status = (eAutoAddressLoopUnitState)theData.NextByte();
            SerialNumber = new LoopUnitSerialNumber();
            SerialNumber.FromByteArrayReader(theData);
            StatusSASB = (eAutoAddressLoopUnitSASBState)theData.NextByte();
        }

        #endregion

        #region Convert to byte stream

        /// <summary>
        /// This mirrors the reading constructor field for field, so any change to one order must be
        /// repeated in the other.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = (byte)LoopState;

            B.NextWord = MsgId;
            TechNo.ToByteArrayWriter(B);
            B.NextByte = UnitType;
            B.NextByte = SCINumber;
            B.NextByte = Parent;
            B.NextByte = (byte)Status;

            SerialNumber.ToByteArrayWriter(B);

            B.NextByte = (byte)StatusSASB;
        }

        #endregion

        #region Implement Event

        /// <summary>
        /// This builds a diagnostic line from enum names and the fields' own string forms rather
        /// than from the Texts resources.
        /// </summary>
        public override string EventDescription
        {
            get
            {
                return string.Format("LoopUnitInformationMessage, LoopState:{0}, Id:{1}, " +
                                     "Tech.No{2}, Type:{3}, Seq:{4}, Parent:{5}, Status:{6}, SN:{7}, SASB:{8}",
                                     LoopState,
                                     MsgId,
                                     TechNo,
                                     UnitType,
                                     SCINumber,
                                     Parent,
                                     Status,
                                     SerialNumber,
                                     StatusSASB);
            }
        }
        #endregion
    }

    // 10800
    public class OutputLoopUnitFaultMessage : FaultMessage
    {
        #region Message contents

        /// <summary>
        /// The fault message is built on FaultMessage with id 1400. FaultType selects which
        /// description pattern is used.
        /// </summary>
        public eLoopUnitOutputFaultType FaultType { get; }

        public override eLoopUnitOutputFaultType GetLoopUnitOutputFaultTypeParameter()
        {
            return FaultType;
        }

        [Description("The output number on the loop unit.")]
        [Browsable(true)]
        public byte Output { get; }

        [Description("The device type of the output.")]
        [Browsable(true)]
        public byte DeviceType { get; }

        /// <summary>
        /// The initializer lets the tailored constructors call Assign on an existing instance,
        /// while the reading constructor replaces it with a fresh one.
        /// </summary>
        [Description("The technical number of the loop unit.")]
        [Category("Location")]
        [Browsable(true)]
        public TechnicalNumber TechNo { get; } = new TechnicalNumber();

        #endregion

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return TechNo;
        }

        public override int GetOutputParameter()
        {
            return Output;
        }

        /// <summary>
        /// The DeviceType byte is cast to eOutputType without a range check.
        /// </summary>
        public override eOutputType GetDeviceTypeParameter()
        {
            return (eOutputType)DeviceType;
        }

        #region Create a new message

        /// <summary>
        /// FaultType stays at the enum's default value.
        /// </summary>
        public OutputLoopUnitFaultMessage() : base((ushort)1400, 0)
        {
            Output = 0;
            DeviceType = 0;
        }
        #endregion

        #region Build from ByteArrayReader

        /// <summary>
        /// The base reads the fault header using theState. Then come the technical number, the
        /// fault type byte, the output number and the device type.
        /// </summary>
        public OutputLoopUnitFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            TechNo = new TechnicalNumber();
            TechNo.FromByteArrayReader(theData);
            this.FaultType = (eLoopUnitOutputFaultType)theData.NextByte();
            Output = theData.NextByte();
            DeviceType = theData.NextByte();
        }
        #endregion

        #region Taylored constructors

        /// <summary>
        /// theState is a raw byte passed straight to the base.
        /// </summary>
        public OutputLoopUnitFaultMessage(TechnicalNumber theTechNo,
                                          byte theOutput,
                                          byte theDeviceType,
                                          eLoopUnitOutputFaultType fault,
                                          byte theState)
            : base((ushort)1400, theState)
        {
            TechNo.Assign(theTechNo);
            Output = theOutput;
            DeviceType = theDeviceType;
            FaultType = fault;
        }

        /// <summary>
        /// This is the same as above, plus origin, timestamp and sync flag for the base header.
        /// </summary>
        public OutputLoopUnitFaultMessage(byte origin,
                                          DateTime dt,
                                          bool isSyncMessage,
                                          TechnicalNumber theTechNo,
                                          byte theOutput,
                                          byte theDeviceType,
                                          eLoopUnitOutputFaultType fault,
                                          byte theState)
            : base(origin, (ushort)1400, dt, isSyncMessage, theState)
        {
            TechNo.Assign(theTechNo);
            Output = theOutput;
            DeviceType = theDeviceType;
            FaultType = fault;
        }

        #endregion

        #region Convert to byte stream

        /// <summary>
        /// The fault type is narrowed through int to a byte, in the same position the reading
        /// constructor expects.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            TechNo.ToByteArrayWriter(B);
            B.NextByte = (byte)(int)this.FaultType;
            B.NextByte = Output;
            B.NextByte = DeviceType;
        }
        #endregion

        #region Implement Event
        public override string FaultEventDescription
        {
            get
            {
                // Monitored and fuse outputs use their Texts patterns with the output, the
                // technical number as an int and an empty third argument. Any other value gives a
                // fixed English text with the number padded to six digits, so 42 prints as 000042.
                switch ((int)FaultType)
                {
                    case (int)eLoopUnitOutputFaultType.MonitoredOutput:
                        return string.Format(Texts.MonitoredOutputLoopUnitFaultPattern, Output, TechNo.ToInt(), "");
                    case (int)eLoopUnitOutputFaultType.FuseOutput:
                        return string.Format(Texts.FuseOutputLoopUnitFaultPattern, Output, TechNo.ToInt(), "");
                    default:
                        return string.Format("Unknown OutputLoopUnitFault output {0}, tech no {1:000000}", Output, TechNo.ToInt());
                }
            }
        }

        #endregion
    }

    // 3400
    public class ActivateLoopUnitLEDRequest : TechnicalNumberMessage
    {
        /// <summary>
        /// Message 3400 asks for the LED of a loop unit to be switched on or off. Zone and Address
        /// are private and filled only when the message is read from bytes. The creating
        /// constructor leaves them at 0, and Put still writes them.
        /// </summary>
        private ushort Zone { get; set; }
        private byte Address { get; set; }
        private bool Active { get; set; }

        #region Create a new message

        public ActivateLoopUnitLEDRequest(TechnicalNumber techno, bool active)
            : base((ushort)3400, techno)
        {
            Active = active;
        }
        #endregion

        #region Build from ByteArrayReader

        public ActivateLoopUnitLEDRequest(ByteArrayReader theData)
            : base(theData)
        {
            // After the technical-number header this reads a zone word, an address byte and the
            // active flag, in the same order Put writes them.
            Zone = theData.NextWord();
            Address = theData.NextByte();
            Active = theData.NextBool();
        }
        #endregion

        #region Convert to byte stream

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = Zone;
            B.NextByte = Address;
            B.NextBool = Active;
        }
        #endregion

        #region Implement Event

        public override string EventDescription
        {
            get
            {
                return string.Format(
                    "ActivateLoopUnitLEDRequest techno: {0}, zone: {1}, address {2}, active: {3}",
                    TechNo,
                    Zone,
                    Address,
                    Active);
            }
        }

        /// <summary>
        /// Returning false here marks this message as not logged by the fire alarm.
        /// </summary>
        public override bool IsLoggedByFireAlarm => false;

        #endregion
    }

    // 3401
    public class LoopUnitLEDFeedbackMessage : TechnicalNumberMessage
    {
        /// <summary>
        /// Message 3401 has the same payload layout as 3400: zone, address and active flag after
        /// the technical number.
        /// </summary>
        private ushort _Zone;
        private byte _Address;
        private bool _Active;

        /// <summary>
        /// Only the active state has an accessor; zone and address are reachable only through the
        /// bytes.
        /// </summary>
        public override bool GetActiveFlag() { return _Active; }

        #region Create a new message

        public LoopUnitLEDFeedbackMessage(TechnicalNumber techno, bool active)
            : base((ushort)3401, techno)
        {
            _Active = active;
        }
        #endregion

        #region Build from ByteArrayReader

        public LoopUnitLEDFeedbackMessage(ByteArrayReader theData)
            : base(theData)
        {
            _Zone = theData.NextWord();
            _Address = theData.NextByte();
            _Active = theData.NextBool();
        }
        #endregion

        #region Convert to byte stream

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = _Zone;
            B.NextByte = _Address;
            B.NextBool = _Active;
        }
        #endregion

        #region Implement Event

        public override string EventDescription
        {
            get
            {
                // Zone and address are left out of the text; only the technical number and the
                // active state are shown.
                return string.Format(
                    "LoopUnitLEDFeedbackMessage techno: {0}, Active: {1}", TechNo, _Active);
            }
        }

        public override bool IsLoggedByFireAlarm => false;

        #endregion
    }
}
