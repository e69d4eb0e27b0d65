/*
 * Describes a fault on one monitored input of a control unit. Equals and GetHashCode look only at
 * the two bytes the constructor stores. ToString formats them with the input first and the control
 * unit second.
 */
#region Using Directives

using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using System;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

#endregion

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	/// <summary>
	/// Summary description for MonitoredInputFault.
	/// </summary>
	[Serializable]
	public class MonitoredInputFault : Fault
	{
		private byte _ControlUnit;
		private byte _Input;

        /// <summary>
        /// Gets or sets the <c>ControlUnit</c>. Value range 1..63.
        /// </summary>
        public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

        public override string DescriptionControlUnit
        {
            get { return _ControlUnit.ToString(); }
        }
		
        /// <summary>
        /// Gets or sets the monitored input. Value range 1..2.
        /// </summary>
        public byte Input
		{
			get { return _Input; }
			set { _Input = value; }
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        public MonitoredInputFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second,
            byte theControlUnit, 
            byte theInput) : base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit = theControlUnit;
			_Input		 = theInput;
		}

        public MonitoredInputFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _ControlUnit = 0;
            _Input = 0;
        }
	
		public override bool  Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			MonitoredInputFault C = obj as MonitoredInputFault;
			if (C == null) 
			{
				return false;
			}
			// Only control unit and input count. Base data is not compared.
			return C.ControlUnit == this._ControlUnit &&
				C.Input		== this._Input;
		}

		public bool Equals(MonitoredInputFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.ControlUnit == this._ControlUnit &&
				F.Input		== this._Input;
		}

		public override int GetHashCode()
		{
			// XOR of the two bytes. For example, control unit 1 with input 1 gives 0, the same
			// hash as control unit 2 with input 2.
			return (int)_ControlUnit ^ (int)_Input;
		}

        public override string ToString()
        {
            // The argument order must match the pattern's placeholders: input as {0}, control unit
            // as {1}.
            return String.Format(Texts.MonitoredInputFaultPattern,this._Input,this._ControlUnit,"").Trim();
        }
	}
}
