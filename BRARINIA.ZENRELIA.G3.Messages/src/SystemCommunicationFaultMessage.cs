/*
 * Reports a communication fault between two control units under message id 1340. The reporting
 * unit, the remote unit and a channel byte are appended after the FaultMessage fields in that
 * order, and read back the same way. Channel 0 selects the normal system communication text, and
 * any other value selects the backup channel text. BuildString packs the channel and the remote
 * unit into a single general code.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class SystemCommunicationFaultMessage : FaultMessage
    {
        byte _ControlUnit;
        byte _RemoteControlUnit;
        byte _Channel;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        public byte RemoteControlUnit
        {
            get { return _RemoteControlUnit; }
            set { _RemoteControlUnit = value; }
        }

        public byte Channel
        {
            get { return _Channel; }
            set { _Channel = value; }
        }


        public SystemCommunicationFaultMessage()
            : base(1340, 0)
        {
            _ControlUnit = 0;
            _RemoteControlUnit = 0;
            _Channel = 0;
        }

        public SystemCommunicationFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            _RemoteControlUnit = theData.NextByte();
            _Channel = theData.NextByte();
        }

        public SystemCommunicationFaultMessage(byte theControlUnit, byte theRemoteControlUnit, byte theChannel, byte theState)
            : base(1340, theState)
        {
            _ControlUnit = theControlUnit;
            _RemoteControlUnit = theRemoteControlUnit;
            _Channel = theChannel;
        }

        public SystemCommunicationFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theRemoteControlUnit, byte theChannel, byte theState)
            : base(origin, 1340, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _RemoteControlUnit = theRemoteControlUnit;
            _Channel = theChannel;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = _ControlUnit;
            B.NextByte = _RemoteControlUnit;
            B.NextByte = _Channel;
        }

        public override string FaultEventDescription
        {
            get
            {
                // Only zero counts as the primary channel; every other channel number, not just 1,
                // gives the backup channel description.
                if (_Channel == 0)
                    return string.Format(Texts.Latest.Texts.SystemCommunicationFaultPattern, _ControlUnit, _RemoteControlUnit, "");
                else
                    return string.Format(Texts.Latest.Texts.SystemCommunicationBackupChannelFaultPattern, _ControlUnit, _RemoteControlUnit, "");
            }
        }

        protected override string BuildString()
        {
            string S = base.BuildString();
            BuildStringHelper.SetControlUnit(ref S, _ControlUnit);
            // The code is channel times 100 plus the remote unit: channel 1 with remote unit 5
            // gives 105, and channel 0 with unit 12 gives 12. Dividing by 100 recovers both only
            // while the remote unit stays below 100. The largest value, 255*100+255 = 25755, fits
            // easily in an int.
            BuildStringHelper.SetGeneralCode(ref S, _Channel * 100 + _RemoteControlUnit);
            BuildEvent(ref S, "SYSCOM");
            return S;
        }

        /// <summary>
        /// These overrides return the three fields through the base class's parameter getters.
        /// </summary>
        public override int GetControlUnitParameter()
        {
            return ControlUnit;
        }

        public override int GetRemoteControlUnitParameter()
        {
            return RemoteControlUnit;
        }

        public override int GetChannelParameter()
        {
            return Channel;
        }
    }
}
