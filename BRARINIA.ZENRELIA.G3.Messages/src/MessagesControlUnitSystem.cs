/*
 * Defines control-unit system messages: output force and reset commands and their state reports,
 * serial-number and who-are-you queries with replies, the loop-unit limit update, restart,
 * reconnect markers, and checksum and pool-counter reports. Each constructor that builds a message
 * from values fixes its event code in the base call and leaves header fields such as control unit,
 * card, address and output to ControlUnitMessage or OutputMessage. Types with payload pair a
 * ByteArrayReader constructor with a Put override; both let the base handle its part first and
 * then read or write the extra fields in one fixed order, so the two must change together. The
 * four output types share one description scheme keyed on Card and Address.
 */
using System;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{

    #region PrinterReenabledMessage

    /// <summary>
    /// The Obsolete attribute makes any use of this type raise a warning, yet it still offers the
    /// usual four construction paths and sets the PRINTER ENABLED event word.
    /// </summary>
    [Obsolete]
    public class PrinterReenabledMessage : ControlUnitMessage
    {
        public PrinterReenabledMessage() : base(1065, 0)
        {
        }

        public PrinterReenabledMessage(byte theControlUnit) : base(1065, theControlUnit)
        {
        }

        public PrinterReenabledMessage(ByteArrayReader D) : base(D)
        {
        }

        public PrinterReenabledMessage(
            byte origin,
            DateTime dt,
            bool isSyncMessage,
            byte theControlUnit) : base(
                origin,
                1065,
                dt,
                isSyncMessage,
                theControlUnit)
        {

        }

        public override string EventDescription
        {
            get
            {
                // The pattern receives the control unit as argument 0.
                return string.Format(ResManager.EventPatternPrinterReenabled, this.ControlUnit);
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();
            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "PRINTER ENABLED");

            return res;
        }
    }
    #endregion

    #region ResetAlarmCounter

    /// <summary>
    /// Has no payload beyond the control unit, and its description is a fixed text that does not
    /// include the unit number.
    /// </summary>
    public class ResetAlarmCounterRequest : ControlUnitMessage
    {
        public ResetAlarmCounterRequest() : base(1920, 0)
        {
        }

        public ResetAlarmCounterRequest(byte theControlUnit) : base(1920, theControlUnit)
        {
        }

        public ResetAlarmCounterRequest(ByteArrayReader D) : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                return Latest.Texts.ResetAlarmCounterCommandEventPattern;
            }
        }
    }
    #endregion

    /// <summary>
    /// Asks for one output to be forced active; the output is addressed by control unit, card,
    /// address and output number held in OutputMessage.
    /// </summary>
    public class ForceActivateOutputRequest : OutputMessage
    {
        /// <summary>
        /// Fills every header field even without arguments: origin 99, the current local time, sync
        /// flag false, and zero for unit, card, address and output.
        /// </summary>
        public ForceActivateOutputRequest()
            : base(99, DateTime.Now, false, 1070, 0, 0, 0, 0)
        {
        }

        /// <summary>
        /// This overload omits origin, time and sync flag and leaves them to the OutputMessage
        /// overload that takes only the code and address parts.
        /// </summary>
        public ForceActivateOutputRequest(
            byte theControlUnit,
            byte theCard,
            byte theAddress,
            byte theOutput)
            : base(
                1070,
                theControlUnit,
                theCard,
                theAddress,
                theOutput)
        {
        }

        public ForceActivateOutputRequest(
            byte origin,
            DateTime dt,
            bool isSyncMessage,
            byte theControlUnit,
            byte theCard,
            byte theAddress,
            byte theOutput)
            : base(
                origin,
                dt,
                isSyncMessage,
                1070,
                theControlUnit,
                theCard,
                theAddress,
                theOutput)
        {
        }

        public ForceActivateOutputRequest(ByteArrayReader D)
            : base(D)
        {
        }
        public override string EventDescription
        {
            get
            {
                return this.GetEventDescription();
            }
        }

        /// <summary>
        /// Card selects the text. Cards 0 to 3 name a loop unit by the number TechnicalNumber
        /// builds from control unit, card and address. Card 4 uses Address 0 or 1 to pick the R or
        /// S output text. Card 6 names an expansion board by address and control unit. Example:
        /// Card 4, Address 1, Output 2, ControlUnit 3 formats the S pattern with 2 and 3.
        /// </summary>
        private string GetEventDescription()
        {
            switch (this.Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return string.Format(
                        Latest.Texts.ForceActivateLoopUnitOutputCommandPattern,
                        this.Output,
                        new TechnicalNumber(this.ControlUnit, this.Card, this.Address).ToInt());
                case 4:
                    if (Address == 0)
                    {
                        return string.Format(
                            Latest.Texts.ForceActivateROutputCommandPattern,
                            this.Output,
                            this.ControlUnit);
                    }
                    else if (Address == 1)
                    {
                        return string.Format(
                            Latest.Texts.ForceActivateSOutputCommandPattern,
                            this.Output,
                            this.ControlUnit);
                    }
                    // Card 4 with an address other than 0 or 1 falls back to the class name
                    // instead of an empty string.
                    return string.Format("ForceActivateOutputRequest");
                case 6:
                    return string.Format(
                        Latest.Texts.ForceActivateExpansionBoardOutputCommandPattern,
                        this.Output,
                        this.Address,
                        this.ControlUnit);
                // Card 5 and any card above 6 give an empty description.
                default:
                    return string.Empty;
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();
            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "OUTPUT ACTIVATE");
            return res;
        }
    }

    /// <summary>
    /// Mirrors the force-activate request in constructors and card dispatch, with event code 1071,
    /// the reset texts and the OUTPUT RESET event word; keep the two in step when changing the Card
    /// cases.
    /// </summary>
    public
        class ResetOutputRequest :
        OutputMessage
    {
        public ResetOutputRequest()
            : base(99, DateTime.Now, false, 1071, 0, 0, 0, 0)
        {
        }

        public ResetOutputRequest(
            byte theControlUnit,
            byte theCard,
            byte theAddress,
            byte theOutput)
            : base(1071, theControlUnit, theCard, theAddress, theOutput)
        {
        }

        public ResetOutputRequest(
            byte origin,
            DateTime dt,
            bool isSyncMessage,
            byte theControlUnit,
            byte theCard,
            byte theAddress,
            byte theOutput)
            : base(
                origin,
                dt,
                isSyncMessage,
                1071,
                theControlUnit,
                theCard,
                theAddress,
                theOutput)
        {
        }

        public ResetOutputRequest(ByteArrayReader D)
            : base(D)
        {
        }
        public override string EventDescription
        {
            get
            {
                return this.GetEventDescription();
            }
        }

        private string GetEventDescription()
        {
            switch (this.Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return string.Format(
                        Latest.Texts.ResetLoopUnitOutputCommandPattern,
                        this.Output,
                        new TechnicalNumber(this.ControlUnit, this.Card, this.Address).ToInt());
                case 4:
                    if (Address == 0)
                    {
                        return string.Format(
                            Latest.Texts.ResetROutputCommandPattern,
                            this.Output,
                            this.ControlUnit);
                    }
                    else if (Address == 1)
                    {
                        return string.Format(
                            Latest.Texts.ResetSOutputCommandPattern,
                            this.Output,
                            this.ControlUnit);
                    }
                    // On card 4, an address other than 0 or 1 returns the class name.
                    return string.Format("ResetOutputRequest");
                case 6:
                    return string.Format(
                        Latest.Texts.ResetExpansionBoardOutputCommandPattern,
                        this.Output,
                        this.Address,
                        this.ControlUnit);
                default:
                    return string.Empty;
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();
            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "OUTPUT RESET");
            return res;
        }
    }

    /// <summary>
    /// Has the same construction paths and Card dispatch as the two requests, but its texts report
    /// the forced-active state, and its string form uses OUTPUT ACTIVATED rather than OUTPUT
    /// ACTIVATE.
    /// </summary>
    public
        class OutputForcedActiveMessage :
        OutputMessage
    {
        public OutputForcedActiveMessage()
            : base(99, DateTime.Now, false, 1072, 0, 0, 0, 0)
        {
        }

        public OutputForcedActiveMessage(
            byte theControlUnit,
            byte theCard,
            byte theAddress,
            byte theOutput)
            : base(
                1072,
                theControlUnit,
                theCard,
                theAddress,
                theOutput)
        {
        }

        public OutputForcedActiveMessage(
            byte origin,
            DateTime dt,
            bool isSyncMessage,
            byte theControlUnit,
            byte theCard,
            byte theAddress,
            byte theOutput)
            : base(
                origin,
                dt,
                isSyncMessage,
                1072,
                theControlUnit,
                theCard,
                theAddress,
                theOutput)
        {
        }

        public OutputForcedActiveMessage(ByteArrayReader D)
            : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                return this.GetEventDescription();
            }
        }

        private string GetEventDescription()
        {
            switch (this.Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return string.Format(
                        Latest.Texts.LoopUnitOutputForcedActivePattern,
                        this.Output,
                        new TechnicalNumber(this.ControlUnit, this.Card, this.Address).ToInt());
                case 4:
                    if (Address == 0)
                    {
                        return string.Format(
                            Latest.Texts.ROutputForcedActivePattern,
                            this.Output,
                            this.ControlUnit);
                    }
                    else if (Address == 1)
                    {
                        return string.Format(
                            Latest.Texts.SOutputForcedActivePattern,
                            this.Output,
                            this.ControlUnit);
                    }
                    return string.Format("OutputForcedActiveMessage");
                case 6:
                    return string.Format(
                        Latest.Texts.ExpansionBoardOutputForcedActivePattern,
                        this.Output,
                        this.Address,
                        this.ControlUnit);
                default:
                    return string.Empty;
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();
            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "OUTPUT ACTIVATED");
            return res;
        }
    }

    /// <summary>
    /// Unlike the other output types, it has no parameterless or address-only constructor, so
    /// callers always supply origin, time and sync flag; the three-argument form zeroes unit, card,
    /// address and output.
    /// </summary>
    public
        class OutputNormalMessage :
        OutputMessage
    {
        public OutputNormalMessage(
            byte origin,
            DateTime dt,
            bool isSyncMessage)
            : base(origin, dt, isSyncMessage, 1073, 0, 0, 0, 0)
        {
        }

        public OutputNormalMessage(
            byte origin,
            DateTime dt,
            bool isSyncMessage,
            byte theControlUnit,
            byte theCard,
            byte theAddress,
            byte theOutput)
            : base(
                origin,
                dt,
                isSyncMessage,
                1073,
                theControlUnit,
                theCard,
                theAddress,
                theOutput)
        {
        }

        public OutputNormalMessage(ByteArrayReader D)
            : base(D)
        {
        }
        public override string EventDescription
        {
            get
            {
                return this.GetEventDescription();
            }
        }

        /// <summary>
        /// Uses the same Card and Address dispatch: card 4 with an address other than 0 or 1
        /// returns the class name, and unlisted cards return an empty string.
        /// </summary>
        private string GetEventDescription()
        {
            switch (this.Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return string.Format(
                        Latest.Texts.LoopUnitOutputNormalPattern,
                        this.Output,
                        new TechnicalNumber(this.ControlUnit, this.Card, this.Address).ToInt());
                case 4:
                    if (Address == 0)
                    {
                        return string.Format(
                            Latest.Texts.ROutputNormalPattern,
                            this.Output,
                            this.ControlUnit);
                    }
                    else if (Address == 1)
                    {
                        return string.Format(
                            Latest.Texts.SOutputNormalPattern,
                            this.Output,
                            this.ControlUnit);
                    }
                    return string.Format("OutputNormalMessage");
                case 6:
                    return string.Format(
                        Latest.Texts.ExpansionBoardOutputNormalPattern,
                        this.Output,
                        this.Address,
                        this.ControlUnit);
                default:
                    return string.Empty;
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();
            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "OUTPUT NORMAL");
            return res;
        }
    }

    #region GetSerialNumberRequest

    /// <summary>
    /// A query with no payload beyond the control unit; its description is the class name, and
    /// IsLoggedByFireAlarm is false.
    /// </summary>
    public class GetSerialNumberRequest : ControlUnitMessage
    {
        public GetSerialNumberRequest()
            : base(7204, 0)
        {
        }

        public GetSerialNumberRequest(byte theControlUnit)
            : base(7204, theControlUnit)
        {
        }

        public GetSerialNumberRequest(ByteArrayReader D)
            : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                return "GetSerialNumberRequest";
            }
        }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    #endregion GetSerialNumberRequest

    #region GetSerialNumberReplyMessage

    /// <summary>
    /// Reply carrying a 32-bit serial number followed by a 16-bit loop-unit limit, stored after the
    /// control-unit header.
    /// </summary>
    public class GetSerialNumberReplyMessage : ControlUnitMessage
    {
        #region Local declarations

        private uint _SerialNumber;

        private ushort _MaxNoOfLoopUnits;

        #endregion

        #region Property Definitions

        public uint SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        public ushort MaxNoOfLoopUnits
        {
            get { return _MaxNoOfLoopUnits; }
            set { _MaxNoOfLoopUnits = value; }
        }

        #endregion

        #region Constructors

        public GetSerialNumberReplyMessage()
            : base(7205, 0)
        {
        }

        public GetSerialNumberReplyMessage(byte CU)
            : base(7205, CU)
        {
        }

        /// <summary>
        /// Reads the serial number first and then the limit. Changing this order without making the
        /// same change in Put would misparse every reply.
        /// </summary>
        public GetSerialNumberReplyMessage(ByteArrayReader D)
            : base(D)
        {
            _SerialNumber = D.NextLongWord();
            _MaxNoOfLoopUnits = D.NextWord();
        }

        #endregion Constructors

        #region Methods

        public override string EventDescription
        {
            get
            {
                return "GetSerialNumberReplyMessage";
            }
        }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }

        /// <summary>
        /// base.Put runs first so the header comes before the payload. The properties are written
        /// afterwards, so values changed through the setters after construction are the ones
        /// serialised.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextLongWord = SerialNumber;
            B.NextWord = this.MaxNoOfLoopUnits;
        }

        #endregion
    }

    #endregion

    #region Update MaxNoOfLoopUnits

    /// <summary>
    /// Carries a 32-bit password and a new 16-bit loop-unit limit for one control unit. The
    /// password lives only in the private field and leaves only through Put; the public Password
    /// property returns a fixed mask, so reading it never yields the stored value.
    /// </summary>
    public
        class UpdateMaxNoOfLoopUnitsRequest :
        ControlUnitMessage
    {
        // members

        private uint _PassWord;
        private ushort _MaxNoOfLoopUnits;

        // properties

        public string Password
        {
            get
            {
                return "***********";
            }
        }

        public ushort MaxNoOfLoopUnits
        {
            get
            {
                return _MaxNoOfLoopUnits;
            }
            set
            {
                _MaxNoOfLoopUnits = value;
            }
        }
        // constructors

        public UpdateMaxNoOfLoopUnitsRequest()
            : base(7206, 0)
        {
            _PassWord = 0;
            _MaxNoOfLoopUnits = 0;
        }

        public UpdateMaxNoOfLoopUnitsRequest(
            byte theControlUnit,
            uint thePassWord,
            ushort MaxLoopUnits)
            : base(
                7206,
                theControlUnit)
        {
            _PassWord = thePassWord;
            _MaxNoOfLoopUnits = MaxLoopUnits;
        }

        public UpdateMaxNoOfLoopUnitsRequest(ByteArrayReader D)
            : base(D)
        {
            // The payload order is password, then limit, and must match Put below.
            _PassWord = D.NextLongWord();
            _MaxNoOfLoopUnits = D.NextWord();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // Writes the raw password field, not the masked Password property.
            B.NextLongWord = _PassWord;
            B.NextWord = _MaxNoOfLoopUnits;
        }
        public override string EventDescription
        {
            get
            {
                // The pattern receives the control unit as argument 0 and the new limit as
                // argument 1; the password is not part of the text.
                return string.Format(
                    Latest.Texts.UpdateMaxNoOfLoopUnitsCommandPattern,
                    this.ControlUnit,
                    this.MaxNoOfLoopUnits);

            }
        }
    }
    #endregion

    #region Update Max No of Loop Units Reply

    /// <summary>
    /// Reports the outcome of a limit update as a 16-bit result code read after the header; the
    /// constructors that take no result leave it at 0.
    /// </summary>
    public
        class UpdateMaxNoOfLoopUnitsReplyMessage :
        ControlUnitMessage
    {
        // members

        private ushort _Result;

        // properties

        public ushort Result
        {
            get
            {
                return _Result;
            }
            set
            {
                _Result = value;
            }
        }
        // constructors

        public UpdateMaxNoOfLoopUnitsReplyMessage(byte CU)
            : base(7207, CU)
        {
        }

        public UpdateMaxNoOfLoopUnitsReplyMessage(byte CU, ushort result)
            : base(7207, CU)
        {
            _Result = result;
        }

        public UpdateMaxNoOfLoopUnitsReplyMessage()
            : base(7207, 0)
        {
        }

        public UpdateMaxNoOfLoopUnitsReplyMessage(ByteArrayReader D)
            : base(D)
        {
            _Result = D.NextWord();
        }

        public override string EventDescription
        {
            get
            {
                // Results 0, 1 and 2 each select their own text with the control unit inserted,
                // and any other value gives the class name. Example: result 1 from CU 4 formats
                // pattern 1 with 4.
                switch (_Result)
                {
                    case 0:
                        return string.Format(
                            Latest.Texts.UpdateMaxNoOfLoopUnitsReplyPattern0,
                            ControlUnit);
                    case 1:
                        return string.Format(
                            Latest.Texts.UpdateMaxNoOfLoopUnitsReplyPattern1,
                            ControlUnit);
                    case 2:
                        return string.Format(
                            Latest.Texts.UpdateMaxNoOfLoopUnitsReplyPattern2,
                            ControlUnit);
                }

                return "UpdateMaxNoOfLoopUnitsReplyMessage";
            }
        }
    }

    #endregion

    #region Who are you

    /// <summary>
    /// Derives from Message, not ControlUnitMessage, so it carries no control unit; the reply below
    /// supplies both the unit and a serial number.
    /// </summary>
    public
        class WhoAreYouRequest :
        Message
    {
        // constructors

        public WhoAreYouRequest()
            : base(1228)
        {
        }

        public WhoAreYouRequest(ByteArrayReader D)
            : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                return "WhoAreYouRequest";
            }
        }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    public
        class WhoAreYouReply :
        ControlUnitMessage
    {
        // members

        private uint _SerialNumber;

        // properties

        public uint SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }
        // constructors

        public WhoAreYouReply()
            : base(1229, 0)
        {
        }

        public WhoAreYouReply(byte CU)
            : base(1229, CU)
        {
        }

        public WhoAreYouReply(ByteArrayReader D)
            : base(D)
        {
            // The serial number is the only payload field, a 32-bit value after the header; Put
            // writes it back at the same position.
            _SerialNumber = D.NextLongWord();
        }

        public override string EventDescription
        {
            get
            {
                return "WhoAreYouReply, CU " + ControlUnit.ToString();
            }
        }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextLongWord = _SerialNumber;
        }
    }
    #endregion

    #region Restart Command

    public class RestartControlUnitRequest : ControlUnitMessage
    {
        // constructors

        public RestartControlUnitRequest()
            : base(1019, 0)
        {
        }

        public RestartControlUnitRequest(byte theControlUnit)
            : base(1019, theControlUnit)
        {
        }

        public RestartControlUnitRequest(ByteArrayReader D)
            : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(
                    Latest.Texts.RestartCUCommandEventPattern,
                    this.ControlUnit);
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();

            // After the base string is built, the helper sets the control unit, general code 0,
            // restart address 0 and the RESTART event word in turn; each call takes res by ref and
            // leaves the updated string in it.
            G3.Messages.V1_1.BuildStringHelper.SetControlUnit(ref res, this.ControlUnit);
            G3.Messages.V1_1.BuildStringHelper.SetGeneralCode(ref res, 0);
            G3.Messages.V1_1.BuildStringHelper.SetRestartAddress(ref res, 0);
            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "RESTART");

            return res;
        }
    }
    #endregion

    #region ReConnect

    /// <summary>
    /// Start and end markers bracket a reconnect for one control unit. In the string form they
    /// appear as SYNC START and SYNC STOP, and neither adds payload.
    /// </summary>
    public
        class ReConnectStartMessage :
        ControlUnitMessage
    {
        public ReConnectStartMessage()
            : base(1194, 0)
        {
        }
        public ReConnectStartMessage(byte theControlUnit)
            : base(1194, theControlUnit)
        {
        }

        public ReConnectStartMessage(ByteArrayReader theData)
            : base(theData)
        {
        }

        public ReConnectStartMessage(
           byte origin,
           DateTime dt,
           bool isSyncMessage,
           byte theControlUnit)
            : base(
                origin,
                1194,
                dt,
                isSyncMessage,
                theControlUnit)
        {
        }

        public override string EventDescription
        {
            get
            {
                // {0:00} pads the unit to two digits, so unit 3 appears as "03".
                return String.Format("Reconnect start, CU {0:00}", this.ControlUnit);
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();

            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "SYNC START");

            return res;
        }
        /// <summary>
        /// Reconnect markers report false here, as do the checksum and pool-counter messages below.
        /// </summary>
        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }

    }

    public
        class ReConnectEndMessage :
        ControlUnitMessage
    {
        public ReConnectEndMessage()
            : base(1195, 0)
        {
        }


        public ReConnectEndMessage(ByteArrayReader theData)
            : base(theData)
        {
        }
        public ReConnectEndMessage(byte theControlUnit)
            : base(1195, theControlUnit)
        {
        }


        public ReConnectEndMessage(
           byte origin,
           DateTime dt,
           bool isSyncMessage,
           byte theControlUnit)
            : base(
                origin,
                1195,
                dt,
                isSyncMessage,
                theControlUnit)
        {
        }

        public override string EventDescription
        {
            get
            {
                return String.Format("Reconnect end, CU {0:00}", this.ControlUnit);
            }
        }
        protected override string BuildString()
        {
            string res = base.BuildString();

            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "SYNC STOP");

            return res;
        }
        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Adds one 32-bit checksum after the control-unit header; the reader constructor and Put
    /// handle it at the same position.
    /// </summary>
    public
        class ControlUnitChecksumMessage :
        ControlUnitMessage
    {
        private uint _Checksum;

        public uint Checksum
        {
            get
            {
                return _Checksum;
            }
            set
            {
                _Checksum = value;
            }
        }
        public ControlUnitChecksumMessage()
            : base(1197, 0)
        {
            _Checksum = 0;
        }

        public ControlUnitChecksumMessage(byte cu, uint csum)
            : base(1197, cu)
        {
            _Checksum = csum;
        }

        public ControlUnitChecksumMessage(ByteArrayReader theData)
            : base(theData)
        {
            _Checksum = theData.NextLongWord();
        }
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextLongWord = _Checksum;
        }

        public override string EventDescription
        {
            get
            {
                // Example: unit 5 with checksum 4660 gives "Pool checksum for CU 05 is 4660"; the
                // checksum is printed in decimal.
                return String.Format("Pool checksum for CU {0:00} is {1}",
                    this.ControlUnit,
                    this.Checksum);
            }
        }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The payload is one byte for the pool followed by a 16-bit counter, three bytes after the
    /// header, in the same order for reading and writing.
    /// </summary>
    public
        class PoolCounterMessage :
        ControlUnitMessage
    {
        private byte _Pool;
        private ushort _Counter;

        public byte Pool
        {
            get
            {
                return _Pool;
            }
            set
            {
                _Pool = value;
            }
        }
        public ushort Counter
        {
            get
            {
                return _Counter;
            }
            set
            {
                _Counter = value;
            }
        }

        public PoolCounterMessage()
            : base(1209, 0)
        {
            _Pool = 0;
            _Counter = 0;
        }

        public PoolCounterMessage(byte cu, byte pool, ushort counter)
            : base(1209, cu)
        {
            _Pool = pool;
            _Counter = counter;
        }

        public PoolCounterMessage(ByteArrayReader theData)
            : base(theData)
        {
            _Pool = theData.NextByte();
            _Counter = theData.NextWord();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _Pool;
            B.NextWord = _Counter;
        }

        public override string EventDescription
        {
            get
            {
                // Example: CU 2, pool 1, counter 300 gives "Pool counter CU 02, pool  1, counter
                // 300", keeping the double space from the format string.
                return String.Format("Pool counter CU {0:00}, pool  {1}, counter {2}",
                    this.ControlUnit,
                    this.Pool,
                    this.Counter);
            }
        }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }
    #endregion
}
