/*
 * Represents a fault on a display unit channel of a control unit and formats it as text. Identity
 * is the control unit, display unit, channel and fault type. ToString asks DUFaultMessageV2 for a
 * pattern matching the fault type and channel, then passes the channel number as a format argument
 * only for faults that are neither on channel 3 nor building-protection related.
 */
using BRARINIA.ZENRELIA.Types ;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages.V3_0;

namespace BRARINIA.ZENRELIA.Deviation.V3_0
{
	public class DUFaultV2 : Fault
	{
		public byte ControlUnit{get;set;}
		public byte DisplayUnit{get;set;}
		public byte Channel{get;set;}
		/// <summary>
		/// Defaults to dufeOK, but the constructor always sets it from its argument.
		/// </summary>
		public eDUFaultType FaultType{get;set;} = eDUFaultType.dufeOK;
		public DUFaultV2(int origin , FaultState theState , int year , int Month , int Day , int Hour , int Minute , int Second , byte theControlUnit , byte theDU , byte theChannel, eDUFaultType theFaultType ) : base (origin, theState , year , Month , Day , Hour , Minute , Second)
		{
			this.ControlUnit = theControlUnit ;
			this.DisplayUnit = theDU ;
			this.Channel = theChannel;
			this.FaultType = theFaultType ;
		}

		#region Comparisons
		public override bool Equals(object obj)
		{
			if ( obj == null )
			{
				return false ;
			}

			DUFaultV2 Fault = obj as DUFaultV2 ;
			if ( Fault == null )
			{
				return false ;
			}
			
			return this.ControlUnit == Fault.ControlUnit && this.DisplayUnit == Fault.DisplayUnit && this.Channel == Fault.Channel && Fault.FaultType == this.FaultType;
		}

		public bool Equals(DUFaultV2 F)
		{
			if ( F == null )
			{
				return false ;
			}
			return this.ControlUnit == F.ControlUnit && this.DisplayUnit == F.DisplayUnit && this.Channel == F.Channel && F.FaultType == this.FaultType;
		}

		public override int GetHashCode()
		{
			// Byte fields are widened to int before XOR, so the hash covers at most the low eight
			// bits.
			return this.ControlUnit ^ this.DisplayUnit ^ this.Channel ^ (byte)FaultType ;
		}		
		#endregion

        public override string DescriptionControlUnit
        {
            get
            {
                return ControlUnit.ToString();
            }
        }

        public override string ToString()
		{
            // Channel 3 skips the fault-type switch: the pattern gets display unit and control
            // unit with no channel number, e.g. display unit 4 on control unit 1 formats with
            // arguments 4, 1 and an empty string.
            if (Channel == 0x3)
            {
                return string.Format(DUFaultMessageV2.GetFaultPattern(this.FaultType, this.Channel), this.DisplayUnit, this.ControlUnit, "");
            }

            switch (FaultType)
            {
                // Building protection faults, and the transmitter and router faults linked to
                // them, also omit the channel, so their patterns take display unit, control unit
                // and a trailing empty string.
                case eDUFaultType.dufeBuildingProtectionDisconnected:
                case eDUFaultType.dufeBuildingProtectionShorted:
                case eDUFaultType.dufeBuildingProtectionOpen:
                case eDUFaultType.dufeBuildingProtectionFailed:
                case eDUFaultType.dufeBuildingProtectionReplaced:
                case eDUFaultType.dufeBuildingProtectionActive:
                case eDUFaultType.dufeSignalTransmitterLinkedToBuildProtection:
                case eDUFaultType.dufeRouterLinkedToBuildProtection:
                case eDUFaultType.dufeBuildingProtection2Disconnected:
                case eDUFaultType.dufeBuildingProtection2Shorted:
                case eDUFaultType.dufeBuildingProtection2Open:
                case eDUFaultType.dufeBuildingProtection2Failed:
                case eDUFaultType.dufeBuildingProtection2Replaced:
                case eDUFaultType.dufeBuildingProtection2Active:
                case eDUFaultType.dufeSignalTransmitterLinkedToBuildProtection2:
                case eDUFaultType.dufeRouterLinkedToBuildProtection2:
                    return string.Format(DUFaultMessageV2.GetFaultPattern(this.FaultType, this.Channel), this.DisplayUnit, this.ControlUnit, "");
                default:
                    // All other types place the channel between display unit and control unit, so
                    // the control unit moves from argument 1 to argument 2 compared with the cases
                    // above.
                    return string.Format(DUFaultMessageV2.GetFaultPattern(this.FaultType, this.Channel), this.DisplayUnit, this.Channel, this.ControlUnit, "");
            }

		}
	}
}
