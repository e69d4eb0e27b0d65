/*
 * Carries an external power-supply fault for a control unit. The body is a control unit number and
 * a PWS output number, one byte each, after the FaultMessage header. The reading constructor
 * consumes the two bytes in the same order that Put writes them after base.Put, so the two must
 * change together. Both values feed the query overrides, the localized description and the event
 * string built by BuildString.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class ControlUnitExternalPWSFaultMessage : FaultMessage
	{
		private const ushort MESSAGE_TYPE = 1240;

		private byte _ControlUnit;
        private byte _PWSOut;
		
        #region Public Properties
        public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

        public byte PWSOut
        {
            get { return _PWSOut; }
            set { _PWSOut = value; }
        }
        #endregion

        #region Query implementations

        public override int GetControlUnitParameter()
        {
            return _ControlUnit; 
        }

        public override int GetPWSOutParameter()
        {
            return _PWSOut;
        }
        #endregion
        /// <summary>
        /// Default instance with state 0 and both fields zero, for callers that fill the settable
        /// properties afterwards.
        /// </summary>
        public ControlUnitExternalPWSFaultMessage() : base(MESSAGE_TYPE, 0) 
        {
            _ControlUnit = 0;
            _PWSOut = 0;
        }

        /// <summary>
        /// Reads the control unit, then the PWS output, one byte each, after the base constructor
        /// has taken its part from theData.
        /// </summary>
        public ControlUnitExternalPWSFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
		{
			_ControlUnit = theData.NextByte();
            _PWSOut = theData.NextByte();
		}

        public ControlUnitExternalPWSFaultMessage(byte theControlUnit, byte thePWSOut, byte theState)
            : base(MESSAGE_TYPE, theState)
		{
			_ControlUnit = theControlUnit;
            _PWSOut = thePWSOut;
		}

        public ControlUnitExternalPWSFaultMessage(byte origin, DateTime dt, bool isSyncMessage, 
		                            byte theControlUnit,
									byte thePWSOut,
	                                byte theState) : base(origin, MESSAGE_TYPE, dt, isSyncMessage, theState)
		{
			_ControlUnit = theControlUnit;
            _PWSOut = thePWSOut;
		}

        protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _ControlUnit;
            B.NextByte = _PWSOut;
		}
		
		/// <summary>
		/// The resource pattern gets the PWS output as {0} and the control unit as {1}, which is
		/// the reverse of their order on the wire.
		/// </summary>
		public override string FaultEventDescription
		{
			get
			{
                return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.FAULT_ControlUnitExternalPWSFaultPattern,
                                        _PWSOut, _ControlUnit);
                
			}
		}

        protected override string BuildString()
		{
			string buildStr = base.BuildString();
						
			BuildStringHelper.SetControlUnit(ref buildStr, _ControlUnit);
            // The PWS output number is stored in the general-code slot of the event string tagged
            // CUEXTERNALPWS below.
            BuildStringHelper.SetGeneralCode(ref buildStr, _PWSOut);

			BuildEvent(ref buildStr, "CUEXTERNALPWS");
			return buildStr;
		}
		
	}
}
