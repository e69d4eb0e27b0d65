/*
 * Holds a fault on an expansion board input. After the base fault header, the fields are read and
 * written in this order: control unit, board, input number, zone as a word, address, fault type,
 * then 82 text bytes. The Get...Parameter overrides pass these fields to the shared parameter
 * interface. GetEventLogRecord adds zone and address to the base record, and FaultEventDescription
 * picks a localized pattern by fault type. The text bytes travel through the stream but do not
 * enter the description.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    ///  ExpansionBoardInputWithText Fault Received (MsgId.1583)
    /// </summary>
    public class ExpansionBoardInputWithTextFaultMessage : FaultMessage
    {
        public const UInt16 MessageId = 1583;

        private const int textdatalength = 82;

        public Byte ControlUnit { get; set; }

        public Byte Board { get; set; }

        public Byte InputNo { get; set; }

        public UInt16 Zone { get; set; }

        public Byte Address { get; set; }

        public eExpansionBoardInputFaultType FaultType { get; set; }

        public override int GetControlUnitParameter()
        {
            return ControlUnit;
        }

        public override int GetExpansionBoardParameter()
        {
            return Board;
        }

        public override int GetInputParameter()
        {
            return InputNo;
        }

        public override int GetZoneParameter()
        {
            return Zone;
        }

        public override int GetAddressParameter()
        {
            return Address;
        }

        /// <summary>
        /// The value-based constructors leave this buffer as allocated, and Put writes its 82 bytes
        /// as they stand.
        /// </summary>
        private readonly Byte[] textdata = new Byte[ExpansionBoardInputWithTextFaultMessage.textdatalength];


        /// <summary>
        /// The default fault type is GeneralInputLoopUnitFault, the only case whose description
        /// uses zone and address.
        /// </summary>
        public ExpansionBoardInputWithTextFaultMessage()
            : base(ExpansionBoardInputWithTextFaultMessage.MessageId, 0)
        {
            ControlUnit = 0;

            Board = 0;
            InputNo = 0;

            Zone = 0;
            Address = 0;

            FaultType = eExpansionBoardInputFaultType.GeneralInputLoopUnitFault;
        }

        public ExpansionBoardInputWithTextFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            // Replaces the initializer's array with a new one of the same size before filling it;
            // readonly permits this only inside a constructor.
            textdata = new Byte[ExpansionBoardInputWithTextFaultMessage.textdatalength];

            ControlUnit = theData.NextByte();

            Board = theData.NextByte();
            InputNo = theData.NextByte();

            // Zone is the only two-byte field; Put writes it with NextWord as well, so the widths
            // match.
            Zone = theData.NextWord();
            Address = theData.NextByte();

            FaultType = (eExpansionBoardInputFaultType)theData.NextByte();

            for (int i = 0; i < ExpansionBoardInputWithTextFaultMessage.textdatalength; i++)
            {
                textdata[i] = theData.NextByte(); // message text
            }

        }
        public ExpansionBoardInputWithTextFaultMessage(Byte theControlUnit,
            Byte theBoard, Byte theInput,
            UInt16 theZone, Byte theAddress,
            eExpansionBoardInputFaultType theFaultType,
            Byte theState)
            : base(ExpansionBoardInputWithTextFaultMessage.MessageId, theState)
        {

            ControlUnit = theControlUnit;
            Board = theBoard;
            InputNo = theInput;
            Zone = theZone;
            Address = theAddress;
            FaultType = theFaultType;
        }

        /// <summary>
        /// Same as the constructor above, plus origin, timestamp and sync flag, which go to the
        /// base.
        /// </summary>
        public ExpansionBoardInputWithTextFaultMessage(Byte origin,
            DateTime dt,
            Boolean isSyncMessage,
            Byte theControlUnit,
            Byte theBoard, Byte theInput,
            UInt16 theZone, Byte theAddress,
            eExpansionBoardInputFaultType theFaultType,
            Byte theState)
            : base(origin, ExpansionBoardInputWithTextFaultMessage.MessageId, dt, isSyncMessage, theState)
        {
            ControlUnit = theControlUnit;
            Board = theBoard;
            InputNo = theInput;
            Zone = theZone;
            Address = theAddress;
            FaultType = theFaultType;

        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = ControlUnit;

            B.NextByte = Board;
            B.NextByte = InputNo;

            B.NextWord = Zone;
            B.NextByte = Address;

            B.NextByte = (byte)FaultType;

            for (int i = 0; i < ExpansionBoardInputWithTextFaultMessage.textdatalength; i++)
            {
                B.NextByte = textdata[i];
            }

        }

        public override string FaultEventDescription
        {
            get
            {
                switch (FaultType)
                {
                    // Builds two inner strings first, zone with address and control unit with
                    // board and input, then inserts both into the outer pattern.
                    case eExpansionBoardInputFaultType.GeneralInputLoopUnitFault:
                        string zoneAndAddress = string.Format(ControlUnitTexts.Latest.Texts.ZoneAddressPattern, Zone, Address);
                        string input =
                            string.Format(ControlUnitTexts.Latest.Texts.ExpansionBoardInputPattern, ControlUnit, Board, InputNo);
                        return
                            string.Format(ControlUnitTexts.Latest.Texts.GeneralInputLoopUnitFaultPattern, zoneAndAddress, input).Trim();
                    case eExpansionBoardInputFaultType.MonitoredInputOnOutputBoard:
                        // Passes input, board and control unit in that order, with an empty fourth
                        // argument. Trim removes whitespace that the empty placeholder can leave
                        // at either end.
                        return string.Format(ControlUnitTexts.Latest.Texts.MonitoredInputExpansionBoardFaultPattern,
                                             InputNo, Board, ControlUnit, "").Trim();
                    case eExpansionBoardInputFaultType.AlarmInputOnMainCU:
                        return string.Format(ControlUnitTexts.Latest.Texts.AlarmFromCUInputFaultPattern,
                                             InputNo, Board, ControlUnit, "").Trim();
                    // Any other fault type value, such as one cast from an unknown byte, makes
                    // this getter throw NotImplementedException.
                    default:
                        throw new System.NotImplementedException();
                }
            }
        }

        public override EventLogRecord GetEventLogRecord()
        {
            // Starts from the base record and overwrites only zone and address.
            EventLogRecord rr = base.GetEventLogRecord();
            rr.Zone = this.Zone;
            rr.Address = this.Address;
            return rr;
        }

        public override eExpansionBoardInputFaultType GetExpansionBoardInputFaultTypeParameter()
        {
            return FaultType;
        }
    }
}
