#region Using Directives

using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using System;
using System.ComponentModel;

using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3V24;
#endregion

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	/// <summary>
	/// Defines a deviation regarding a G3 Control Address and the NMAST line to the
	/// Control Address.
	/// </summary>
	[Serializable]
	public class NMASTLoopFault : Fault
	{
		private byte _ControlUnit;
		private byte _Loop;
		private eLoopFaultType _FaultType;
		private byte _FromSCI;
		private byte _ToSCI;

        /// <summary>
        /// Gets or sets the <c>ControlUnit</c>. Value range 1..63.
        /// </summary>
		public byte  ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

        /// <summary>
        /// Gets or sets the number of the device loop.
        /// Value range (1..6)
        /// </summary>
		public byte  Loop
		{
			get { return _Loop; }
			set { _Loop = value; }
		}

        /// <summary>
        /// Gets or sets the <c>FaultType</c>, the nature of the fault.
        /// </summary>
		public eLoopFaultType FaultType
		{
			get { return _FaultType; }
			set { _FaultType = value; }
		}

        /// <summary>
        /// Gets or sets the 'From' smoke detector address.
        /// 250=A, 251=B
        /// </summary>
		public byte FromSCI
		{
			get { return _FromSCI; }
			set { _FromSCI = value; }
		}

        /// <summary>
        /// Gets or sets the 'To' smoke detector address.
        /// 250=A, 251=B
        /// </summary>
		public byte ToSCI
		{
			get { return _ToSCI; }
			set { _ToSCI = value; }
		}

		/// <summary>
		/// SCI numbers 250 and 251 is converted to A and B.
		/// </summary>
		private string SCIStr(byte SCI)
		{
			// Loop end points 250 and 251 print as "A" and "B"; every other value prints as its
			// decimal number, so 12 gives "12".
			switch (SCI) 
			{
				case 250:
					return "A";
				case 251:
					return "B";
				default:
					return SCI.ToString();
			}
		}

		[Browsable(false)]
		private string FromSCIStr
		{
			get 
			{
				return SCIStr(_FromSCI);
			}
		}

		[Browsable(false)]
		private string ToSCIStr
		{
			get
			{
				return SCIStr(_ToSCI);
			}
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
        public NMASTLoopFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second, 
            byte theControlUnit, 
            byte theLoop,
            byte theFromSCI, 
            byte theToSCI,
            eLoopFaultType theFaultType) : base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit	= theControlUnit;
			_Loop			= theLoop;
			_FromSCI		= theFromSCI;
			_ToSCI			= theToSCI;
			_FaultType		= theFaultType;
		}

        /// <summary>
        /// Default constructor
        /// </summary>
        public NMASTLoopFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _ControlUnit    = 0;            
            _Loop           = 0;
            _FromSCI        = 0;
            _ToSCI          = 0;
            _FaultType      = eLoopFaultType.OpenCircuited;
        }
		
		/// <summary>
		/// Equality covers control unit, loop, both end points and fault type only; the origin,
		/// state and timestamp given to the base constructor take no part.
		/// </summary>
		public override bool  Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			NMASTLoopFault C = obj as NMASTLoopFault;
			if (C == null) 
			{
				return false;
			}
			return C.ControlUnit == this._ControlUnit &&
				C.Loop		== this._Loop &&
				C.FromSCI	== this._FromSCI &&
				C.ToSCI		== this._ToSCI &&
				C.FaultType	== this._FaultType;
		}

		public bool Equals(NMASTLoopFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.ControlUnit == this._ControlUnit &&
				F.Loop		== this._Loop &&
				F.FromSCI	== this._FromSCI &&
				F.ToSCI		== this._ToSCI &&
				F.FaultType	== this._FaultType;
		}

		public override int GetHashCode()
		{
			// XOR of small byte values collides easily, e.g. loop 1 with FromSCI 2 hashes like
			// loop 2 with FromSCI 1; equal objects still hash alike.
			return (int)_ControlUnit ^ (int)_Loop ^ (int)_FromSCI ^ (int)_ToSCI ^ (int)_FaultType;
		}

		/// <summary>
		/// Is used by the FE at the time a deviation is reported to the operator.
		/// </summary>
        public override string ToString()
        {
            // Only the open and short circuit texts take the From and To end points; the other
            // loop texts get loop and control unit alone. The trailing empty argument fills the
            // last placeholder of the pattern, and Trim drops any space left around it.
            switch (FaultType)
            {
                case eLoopFaultType.OpenCircuited:
                    return String.Format(Texts.OC_0_1FaultPattern,
                        this._Loop, this._ControlUnit, FromSCIStr, ToSCIStr, "").Trim(); 
                case eLoopFaultType.ShortCircuited: return String.Format(Texts.SC_0_1FaultPattern,
                        this._Loop, this._ControlUnit, FromSCIStr, ToSCIStr, "").Trim();
                case eLoopFaultType.LCNLoopFault: return String.Format(Texts.LCNMASTLoopFaultPattern, this._Loop, this._ControlUnit, "").Trim();
                case eLoopFaultType.InternalShortCircuitLoopFault: return String.Format(Texts.InternalShortCircuitLoopFaultPattern, this._Loop, this._ControlUnit, "").Trim();
                case eLoopFaultType.MultipleFaultLoopFault: return String.Format(Texts.MultipleLoopFaultsPattern, this._Loop, this._ControlUnit, "").Trim();
                case eLoopFaultType.FuseOpenCircuited: return String.Format(Texts.FuseNMASTLoopFaultPattern, this._Loop, this._ControlUnit, "").Trim();
                case eLoopFaultType.HighCurrentLoopFault: return String.Format(Texts.HighCurrentNMASTLoopFaultPattern, this._Loop, this._ControlUnit, "").Trim();
                // Fault types without a case give an empty string, not an exception.
                default: return String.Empty;
            }
        }

        public override string DescriptionControlUnit
        {
            get { return ControlUnit.ToString(); }
        }

        public override string DescriptionLoop
        {
            get { return _Loop.ToString(); }
        }
	}
}
