#region Using Directives

using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using System;

using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
#endregion

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	/// <summary>
	/// Defines a deviation on a communication line.
	/// </summary>
	[Serializable]
	public class SystemCommunicationFault : Fault
	{
		private byte _ControlUnit1;
		private byte _ControlUnit2;
		private byte _Channel;

        /// <summary>
        /// Gets or sets the control unit 1
        /// value range 1..63
        /// </summary>
        public byte ControlUnit1
		{
			get { return _ControlUnit1; }
			set { _ControlUnit1 = value; }
		}

        /// <summary>
        /// Gets or sets the control unit 2. Value range 1..63
        /// </summary>
        public byte ControlUnit2
		{
			get { return _ControlUnit2; }
			set { _ControlUnit2 = value; }
		}

        /// <summary>
        /// Gets or sets the communication channel.
        /// </summary>
        public byte Channel
		{
			get { return _Channel; }
			set { _Channel = value; }
		}
		
		/// <summary>
		/// Creates an instance of SystemCommunicationFault.
		/// </summary>
		/// <param name="CU1">Control Unit 1. Value range 1..63.</param>
		/// <param name="CU2">Control Unit 2. Value range 1..63.</param>
		/// <param name="Channel">Communiation channel. Value range 0..
		/// </param>
        public SystemCommunicationFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second, 
            byte CU1,
            byte CU2,
            byte Channel) : base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit1 = CU1;
			_ControlUnit2 = CU2;
			_Channel = Channel;
		}

        public SystemCommunicationFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _ControlUnit1   = 0;
            _ControlUnit2   = 0;
            _Channel        = 0;
        }

		public override bool  Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			SystemCommunicationFault C = obj as SystemCommunicationFault;
			if (C == null) 
			{
				return false;
			}
			// The order of the units matters: unit 1 to unit 2 is not equal to unit 2 to unit 1,
			// although the XOR hash is the same for both.
			return C.ControlUnit1 == this._ControlUnit1 &&
				C.ControlUnit2 == this._ControlUnit2 &&
				C.Channel == this._Channel;
		}

		public bool Equals(SystemCommunicationFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.ControlUnit1 == this._ControlUnit1 &&
				F.ControlUnit2 == this._ControlUnit2 &&
				F.Channel == this._Channel;
		}

		public override int GetHashCode()
		{
			return (int)_ControlUnit1 ^ (int)_ControlUnit2 ^ (int)_Channel;
		}

        public override string ToString()
        {
            // Channel 0 uses the main communication text; every nonzero channel gets the backup
            // channel text, without the channel number.
            if(_Channel == 0)
            {
                return String.Format(Texts.SystemCommunicationFaultPattern, _ControlUnit1, ControlUnit2,"");
            }
            else
            {
                return String.Format(Texts.SystemCommunicationBackupChannelFaultPattern, _ControlUnit1, ControlUnit2,"");
            }
        }

        public override string DescriptionControlUnit
        {
            // Only the first control unit of the pair is given as the description.
            get { return _ControlUnit1.ToString(); }
        }
	}
}
