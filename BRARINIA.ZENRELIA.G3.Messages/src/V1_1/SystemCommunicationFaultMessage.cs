/*
 * Carries a communication fault between a control unit and a remote control unit on a given
 * channel. The body is three bytes after the base header, in the same order for reading and for
 * Put. Channel 0 selects the normal system-communication pattern, and any other channel selects
 * the backup-channel pattern. BuildString folds channel and remote unit into one general code
 * under the SYSCOM tag, and the query overrides return the three values through their properties.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class SystemCommunicationFaultMessage : FaultMessage
	{
		private const ushort MESSAGE_TYPE = 1340;

		private byte _ControlUnit;
        private byte _RemoteControlUnit;
        private byte _Channel;

        #region Public Properties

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
        #endregion

        public SystemCommunicationFaultMessage() : base(MESSAGE_TYPE, 0) 
        {
            _ControlUnit = 0;
            _RemoteControlUnit = 0;
            _Channel = 0;
        }

        /// <summary>
        /// Reads the control unit, the remote control unit and the channel, one byte each, in the
        /// order Put writes them.
        /// </summary>
        public SystemCommunicationFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
		{
			_ControlUnit = theData.NextByte();
            _RemoteControlUnit = theData.NextByte();
            _Channel = theData.NextByte();
		}

        public SystemCommunicationFaultMessage(byte theControlUnit, byte theRemoteControlUnit, byte theChannel, byte theState)
            : base(MESSAGE_TYPE, theState)
		{
			_ControlUnit = theControlUnit;
			_RemoteControlUnit = theRemoteControlUnit;
            _Channel = theChannel;
		}

        public SystemCommunicationFaultMessage(byte origin, DateTime dt, bool isSyncMessage, 
		                            byte theControlUnit, byte theRemoteControlUnit, byte theChannel,
	                                byte theState) : base(origin, MESSAGE_TYPE, dt, isSyncMessage, theState)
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
                // Both patterns receive the same arguments: {0} is the control unit and {1} the
                // remote control unit. The channel number itself does not appear in the text.
                if (_Channel == 0)
                {
				    return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.SystemCommunicationFaultPattern,
                                         _ControlUnit, _RemoteControlUnit);
                }
                else
                {
                    return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.SystemCommunicationBackupChannelFaultPattern,
                                         _ControlUnit, _RemoteControlUnit);
                }
			}
		}

        protected override string BuildString()
		{
			string buildStr = base.BuildString();
						
			BuildStringHelper.SetControlUnit(ref buildStr, _ControlUnit);
            // Puts the channel in the hundreds and the remote unit below it, so channel 1 with
            // remote unit 7 gives 107. The two parts can be recovered by dividing by 100 only
            // while the remote unit is below 100.
            BuildStringHelper.SetGeneralCode(ref buildStr, (_Channel * 100) + _RemoteControlUnit);

			BuildEvent(ref buildStr, "SYSCOM");
			return buildStr;
		}

        #region Query implementation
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
        #endregion
	}
}
