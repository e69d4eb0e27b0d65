/*
 * Carries a control unit restart report whose body depends on the fault state. An active message
 * holds the control unit, a restart cause, ten filler bytes and a four-byte address, while any
 * other state holds only the control unit byte. The reading constructor branches on the state
 * passed in and Put branches on the State property, so both must see A_ACTIVE for the optional
 * part to round-trip. Cause and address are read-only and are set only by constructors.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using FSTypes = BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class RestartFaultMessage : FaultMessage
	{
		private const ushort MESSAGE_TYPE = 1690;

		private byte _ControlUnit;
        private FSTypes.eRestartCause _Cause;
        private uint _Address;

        #region Public properties
        [Browsable(true)]
        public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

        [Browsable(true)]
        public FSTypes.eRestartCause Cause
        {
            get { return _Cause; }
        }

        [Browsable(true)]
        public string CauseDescription
        {
            get { return _Cause.ToString(); }
        }
        
        [Browsable(true)]
        public uint Address
        {
            get { return _Address; }
        }
        #endregion
        #region Query implementation
        /// <summary>
        /// Default instance with state 0 and cause NONE. The address keeps its field default of 0.
        /// </summary>
        public RestartFaultMessage() : base(MESSAGE_TYPE, 0) 
        {
            _ControlUnit = 0;
            _Cause = FSTypes.eRestartCause.NONE;
        }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit; 
        }

        public override FSTypes.eRestartCause GetRestartCauseParameter()
        {
            return _Cause;
        }

        public override uint GetRestartAddressParameter()
        {
            return _Address;
        }
        #endregion
        public RestartFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
		{
			_ControlUnit = theData.NextByte();	
            // Only the active form carries cause and address. For any other state no further bytes
            // are consumed, and the two fields fall back to NONE and 0.
            if (theState == FaultState.A_ACTIVE)
            {
                _Cause = (FSTypes.eRestartCause)theData.NextByte();
                // Skips ten bytes whose contents are not kept. Put writes zeros in their place.
                for(int i = 0; i < 10; i++)
                {
                    theData.NextByte();
                }
                // An active body is therefore 16 bytes: control unit 1, cause 1, filler 10 and
                // address 4.
                _Address = theData.NextLongWord();
            }
            else
            {
                _Cause = FSTypes.eRestartCause.NONE;

                _Address = 0;
            }
		}
		

        public RestartFaultMessage(byte origin, DateTime dt, bool isSyncMessage, 
		                            byte theControlUnit, FSTypes.eRestartCause cause,
		                            uint address, 
	                                byte theState) : base(origin, MESSAGE_TYPE, dt, isSyncMessage, theState)
		{
			_ControlUnit = theControlUnit;
			_Cause = cause;
			_Address = address;
            
		}

        public RestartFaultMessage(byte theControlUnit, FSTypes.eRestartCause cause,
		                            uint address, 
	                                byte theState) : base(MESSAGE_TYPE, theState)
		{
			_ControlUnit = theControlUnit;
			_Cause = cause;
			_Address = address;
		}

        protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _ControlUnit;
            // When the state is not active, cause and address are not written even if a
            // constructor set them, so a reader gets NONE and 0 back.
            if (State == FaultState.A_ACTIVE)
            {
                B.NextByte = (byte)_Cause;
                for(int i = 0; i < 10; i++)
                {
                    B.NextByte = 0;
                }
                B.NextLongWord = _Address;
            }
		}
		
        protected override string BuildString()
		{
			string buildStr = base.BuildString();
						
			BuildStringHelper.SetControlUnit(ref buildStr, _ControlUnit);
			BuildStringHelper.SetGeneralCode(ref buildStr, (int)_Cause);
            BuildStringHelper.SetRestartAddress(ref buildStr, _Address);

			BuildEvent(ref buildStr, "RESTART");
			return buildStr;
		}
		
		public override string FaultEventDescription
		{
			get
			{
                // {0} is the control unit, {1} the cause as its number and {2} the restart
                // address.
                return String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.RestartFaultPattern,
                                     _ControlUnit, (int)_Cause, _Address);
                
			}
		}

	}
}
