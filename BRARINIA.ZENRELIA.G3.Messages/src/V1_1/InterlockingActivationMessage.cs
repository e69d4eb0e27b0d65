/*
 * Base for the interlocking activation events. After the area and point read by
 * InterlockingMessage, it parses a status byte, a buzzer byte and two hhmm time words. It exposes
 * them through the parameter getters and the built string. The four derived event classes shown
 * fix the message id and set the event label on top of this text.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

// ReSharper disable once CheckNamespace
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class InterlockingActivationMessage : InterlockingMessage //ID 3000,3001,3002,3003
    {
        #region Properties

        /// <summary>
        /// 0=Idle, 1=In, 2=Out, 3=Both
        /// </summary>
        public Byte Status { get; set; }

        /// <summary>
        /// 0=NoBuzzing, 1=Buzzing
        /// </summary>
        public Byte AffectBuzzer { get; set; }

        /// <summary>
        /// Preseted hhmm eg.1045=10:45 AM,2110=9:10 PM
        /// </summary>
        public UInt16 OutputActivatedTime { get; set; }

        /// <summary>
        /// Preseted hhmm eg.1045=10:45 AM,2110=9:10 PM
        /// </summary>
        public UInt16 InputActivatedTime { get; set; }

        /// <summary>
        /// hh extract from InputActivatedTime
        /// </summary>
        public UInt16 InputActivatedHour => (UInt16)(InputActivatedTime / 100);

        /// <summary>
        /// mm extract from InputActivatedTime
        /// </summary>
        public UInt16 InputActivatedMinute => (UInt16)(InputActivatedTime % 100);

        /// <summary>
        /// hh extract from OutputActivatedTime
        /// </summary>
        public UInt16 OutputActivatedHour => (UInt16)(OutputActivatedTime / 100);

        /// <summary>
        /// mm extract from OutputActivatedTime
        /// </summary>
        public UInt16 OutputActivatedMinute => (UInt16)(OutputActivatedTime % 100);

        /// <summary>
        /// Status values 1, 3 and 5 count as input active, and 2, 3 and 4 as output active. So
        /// status 3 sets both flags and 0 sets neither.
        /// </summary>
        public bool InputActive => Status == 1 || Status == 3 || Status == 5;

        public bool OutputActive => Status == 2 || Status == 3 || Status == 4;

        #endregion

        #region Public

        /// <summary>
        /// These getters report the flags as 1 or 0 and split the hhmm words by /100 and %100. For
        /// example, 1045 gives hour 10 and minute 45.
        /// </summary>
        public override int GetInterlockingInputIsActiveParemeter()
        {
            return InputActive ? 1 : 0;
        }

        public override int GetInterlockingOutputIsActiveParemeter()
        {
            return OutputActive ? 1 : 0;
        }

        public override int GetInterlockingInputActivatedHourParemeter()
        {
            return InputActivatedHour;
        }

        public override int GetInterlockingInputActivatedMinuteParemeter()
        {
            return InputActivatedMinute;
        }

        public override int GetInterlockingOutputActivatedHourParemeter()
        {
            return OutputActivatedHour;
        }

        public override int GetInterlockingOutputActivatedMinuteParemeter()
        {
            return OutputActivatedMinute;
        }

        public override int GetInterlockingAffectBuzzerParameter()
        {
            return AffectBuzzer;
        }

        #endregion

        #region ctor

        /// <summary>
        /// Every field except the message id starts at 0.
        /// </summary>
        public InterlockingActivationMessage(ushort MessageId) : base(MessageId, 0, 0)
        {
            Status = 0;
            AffectBuzzer = 0;
            OutputActivatedTime = 0;
            InputActivatedTime = 0;
        }

        /// <summary>
        /// Order after area and point: status byte, buzzer byte, output time word, then input time
        /// word. In the data, the output time comes before the input time.
        /// </summary>
        public InterlockingActivationMessage(ByteArrayReader R) : base(R)
        {
            Status = R.NextByte();
            AffectBuzzer = R.NextByte();
            OutputActivatedTime = R.NextWord();
            InputActivatedTime = R.NextWord();
        }

        public InterlockingActivationMessage(
            byte origin, ushort messageid, DateTime dt, bool isSyncMessage,
            UInt16 area, byte point, byte status, byte affectbuzzer,
            int inputactivatedtime, int outputactivatedtime) : base(origin, messageid, dt, isSyncMessage, area, point)
        {
            Status = status;
            AffectBuzzer = affectbuzzer;
            // The int times are narrowed to UInt16. The parameters list the input time before the
            // output time, the reverse of the read order.
            OutputActivatedTime = (UInt16)outputactivatedtime;
            InputActivatedTime = (UInt16)inputactivatedtime;
        }

        #endregion

        #region build

        protected override string BuildString()
        {
            string str = base.BuildString();

            // The general code packs both bytes as AffectBuzzer * 10 + Status. For example,
            // buzzing 1 with status 3 gives 13, and no buzzing with status 2 gives 2.
            BuildStringHelper.SetGeneralCode(ref str, AffectBuzzer * 10 + Status);
            // The times go to the helper as raw hhmm words, e.g. 2110 for 21:10, with the input
            // time first.
            BuildStringHelper.SetInterlockingInputOutputActiveTime(ref str, InputActivatedTime, OutputActivatedTime);

            return str;
        }

        #endregion
    }
}
