/*
 * Base class for interlocking activation messages. After the InterlockingMessage header they carry
 * a status byte, a buzzer byte, two activation times and 82 text bytes. Status decides which side
 * is active, and each time is split into hour and minute. The Get...Parameter overrides pass these
 * values on as ints, while subclasses supply the message id and description.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Messages;


namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class InterlockingWithTextActivationMessage : InterlockingMessage
    {
        private const int textdatalength = 82;

        public Byte Status { get; set; }

        public Byte AffectBuzzer { get; set; }

        public UInt16 OutputActivatedTime { get; set; }

        public UInt16 InputActivatedTime { get; set; }

        /// <summary>
        /// Times are stored as hour times 100 plus minute: 1430 gives hour 14 and minute 30, and
        /// 905 gives 9 and 5.
        /// </summary>
        public UInt16 InputActivatedHour { get { return (UInt16)(this.InputActivatedTime / 100); } }

        public UInt16 InputActivatedMinute { get { return (UInt16)(this.InputActivatedTime % 100); } }

        public UInt16 OutputActivatedHour { get { return (UInt16)(this.OutputActivatedTime / 100); } }

        public UInt16 OutputActivatedMinute { get { return (UInt16)(this.OutputActivatedTime % 100); } }

        /// <summary>
        /// Status 1, 3 and 5 mean the input is active, and 2, 3 and 4 mean the output is. So 3 sets
        /// both, 5 only the input, 4 only the output, and 0 or any other value neither.
        /// </summary>
        public Boolean InputActive
        {
            get
            {
                return this.Status == 0x01
                    || this.Status == 0x03
                    || this.Status == 0x05;
            }
        }

        public Boolean OutputActive
        {
            get
            {
                return this.Status == 0x02
                    || this.Status == 0x03
                    || this.Status == 0x04;
            }
        }

        public override int GetInterlockingInputIsActiveParemeter()
        {
            // The booleans become 1 or 0 for the parameter interface.
            return this.InputActive ? 1 : 0;
        }

        public override int GetInterlockingOutputIsActiveParemeter()
        {
            return this.OutputActive ? 1 : 0;
        }

        public override int GetInterlockingInputActivatedHourParemeter()
        {
            return this.InputActivatedHour;
        }

        public override int GetInterlockingInputActivatedMinuteParemeter()
        {
            return this.InputActivatedMinute;
        }

        public override int GetInterlockingOutputActivatedHourParemeter()
        {
            return (int)this.OutputActivatedHour;
        }

        public override int GetInterlockingOutputActivatedMinuteParemeter()
        {
            return this.OutputActivatedMinute;
        }

        public override int GetInterlockingAffectBuzzerParameter()
        {
            return AffectBuzzer;
        }

        /// <summary>
        /// Only the stream constructor fills this buffer; the other constructors leave it as
        /// allocated.
        /// </summary>
        private readonly Byte[] textdata = new Byte[InterlockingWithTextActivationMessage.textdatalength];

        public InterlockingWithTextActivationMessage(UInt16 MessageId)
            : base(MessageId, 0, 0)
        {
            Status = 0;
            AffectBuzzer = 0;
            OutputActivatedTime = 0;
            InputActivatedTime = 0;
        }

        public InterlockingWithTextActivationMessage(ByteArrayReader R)
            : base(R)
        {
            Status = R.NextByte();
            AffectBuzzer = R.NextByte();
            // The stream holds the output time before the input time, so reading must keep this
            // order.
            OutputActivatedTime = R.NextWord();
            InputActivatedTime = R.NextWord();

            for (int i = 0; i < InterlockingWithTextActivationMessage.textdatalength; i++)
            {
                textdata[i] = R.NextByte(); // message text
            }
        }

        public InterlockingWithTextActivationMessage(Byte origin, UInt16 messageid,
            DateTime dt,
            Boolean isSyncMessage,
            UInt16 area, Byte point, Byte status, Byte affectbuzzer, Int32 inputactivatedtime, Int32 outputactivatedtime)
            : base(origin, 
            messageid, dt, isSyncMessage, area, point)
        {
            Status = status;
            AffectBuzzer = affectbuzzer;
            // The Int32 arguments are cast to UInt16 for storage, so only values from 0 to 65535
            // fit.
            OutputActivatedTime = (UInt16)outputactivatedtime;
            InputActivatedTime = (UInt16)inputactivatedtime;
        }

    }
}
