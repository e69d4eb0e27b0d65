/*
 * Adds an interlocking status, a buzzer setting and two activation times to the base interlocking
 * message and exposes them as integer parameters. Times are packed as hour times 100 plus minute,
 * and the status byte encodes which of input and output are active.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class InterlockingActivationMessage : InterlockingMessage
    {
        byte _Status;
        byte _AffectBuzzer;
        ushort _OutputActivatedTime;
        ushort _InputActivatedTime;

        public byte Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public byte AffectBuzzer
        {
            get { return _AffectBuzzer; }
            set { _AffectBuzzer = value; }
        }

        public ushort OutputActivatedTime
        {
            get { return _OutputActivatedTime; }
            set { _OutputActivatedTime = value; }
        }

        public ushort InputActivatedTime
        {
            get { return _InputActivatedTime; }
            set { _InputActivatedTime = value; }
        }

        /// <summary>
        /// Splits an HHMM-packed time; for example, 1430 gives hour 14 and minute 30.
        /// </summary>
        public ushort InputActivatedHour => (ushort)(_InputActivatedTime / 100);

        public ushort InputActivatedMinute => (ushort)(_InputActivatedTime % 100);

        public ushort OutputActivatedHour => (ushort)(_OutputActivatedTime / 100);

        public ushort OutputActivatedMinute => (ushort)(_OutputActivatedTime % 100);

        /// <summary>
        /// Status 1, 3 and 5 count as input active and 2, 3 and 4 as output active, so 3 sets both
        /// and 0 neither.
        /// </summary>
        public bool InputActive => _Status == 1 || _Status == 3 || _Status == 5;

        public bool OutputActive => _Status == 2 || _Status == 3 || _Status == 4;

        /// <summary>
        /// Reports the active flags as 1 or 0 for the generic parameter interface.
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
            return _AffectBuzzer;
        }

        /// <summary>
        /// Starts intact with no buzzer effect and both times at zero.
        /// </summary>
        public InterlockingActivationMessage(ushort MessageId) : base(MessageId, 0, 0)
        {
            _Status = 0; // INTACT = 0, INPUT_ACTIVE = 1, OUTPUT_ACTIVE = 2, BOTH_ACTIVE = 3
            _AffectBuzzer = 0;
            _OutputActivatedTime = 0;
            _InputActivatedTime = 0;
        }

        public InterlockingActivationMessage(ByteArrayReader R) : base(R)
        {
            _Status = R.NextByte();
            _AffectBuzzer = R.NextByte();
            // On the wire the output time comes before the input time.
            _OutputActivatedTime = R.NextWord();
            _InputActivatedTime = R.NextWord();
        }

        public InterlockingActivationMessage(byte origin, ushort messageid, DateTime dt, bool isSyncMessage, ushort area, byte point, byte status, byte affectbuzzer, int inputactivatedtime, int outputactivatedtime) : base(origin, messageid, dt, isSyncMessage, area, point)
        {
            _Status = status;
            _AffectBuzzer = affectbuzzer;
            // The int times are cast to ushort, so values above 65535 keep only their low 16 bits.
            _OutputActivatedTime = (ushort)outputactivatedtime;
            _InputActivatedTime = (ushort)inputactivatedtime;
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            // Packs buzzer and status into one code; for example, buzzer 1 with status 3 gives 13,
            // and buzzer 0 with status 2 gives 2.
            BuildStringHelper.SetGeneralCode(ref s, _AffectBuzzer * 10 + _Status);
            // Both activation times are passed through still packed as HHMM.
            BuildStringHelper.SetInterlockingInputOutputActiveTime(ref s, _InputActivatedTime, _OutputActivatedTime);

            return s;
        }
    }
}
