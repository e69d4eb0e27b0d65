/*
 * Describes a loop fault on a control unit, identified by loop, optional sub-loop, a span of
 * technical addresses and a fault type, and turns it into display text. ToString picks a localized
 * format pattern by fault type and fills it through private helper properties that print address 0
 * as "A" or "B" and sub-loop 0xFF as nothing. Equals and GetHashCode cover these six fields but
 * not the state or time passed to the base Fault.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts;

namespace BRARINIA.ZENRELIA.Deviation.V2_5
{
	[Serializable]
	public class NMASTLoopFault : Fault
	{
		#region Properties
		public byte ControlUnit
		{
			get{return cu;}
			set{cu = value;}
		}

		public byte Loop
		{
			get{return loop;}
			set{loop = value;}
		}

		public eLoopFaultType FaultType
		{
			get{return faulttype;}
			set{faulttype=value;}
		}

		public byte FromTechnicalAddress
		{
			get{return _FromTechnicalAddress;}
			set{_FromTechnicalAddress = value;}
		}
		public byte ToTechnicalAddress
		{
			get{return _ToTechnicalAddress;}
			set{_ToTechnicalAddress = value;}
		}

		public byte SubLoop
		{
			get
			{
				return _SubLoop;
			}
			set
			{
				_SubLoop = value;
			}
		}

		private string FromTechAddrStr
		{
			get
			{
				// Address 0 prints as "A" instead of a number, e.g. a span from 0 to 12 shows as A
				// and 12.
				if (FromTechnicalAddress == 0)
				{
					return "A";
				}
				return this.FromTechnicalAddress.ToString();
			}
		}
		private string ToTechAddrStr
		{
			get
			{
				// Address 0 prints as "B", so a span from 5 to 0 shows as 5 and B.
				if (ToTechnicalAddress == 0)
				{
					return "B";
				}
				return this.ToTechnicalAddress.ToString();
			}
		}
		public override string DescriptionControlUnit
		{
			get
			{
				return ControlUnit.ToString();
			}
		}
		public override string DescriptionLoop
		{
			get
			{
				return Loop.ToString();
			}
		}

		[Browsable(false)]
		private string SubLoopStr
		{
			get
			{
				// 0xFF, the field's initial value, means no sub-loop, so the sub-loop slot in the
				// pattern is left empty; any other value is inserted into Texts.SubloopString.
				if (this.SubLoop == 0xFF) return string.Empty;
				return string.Format(Texts.SubloopString, this.SubLoop);
			}
		}
		#endregion
		#region Constructors
		public NMASTLoopFault(
			int origin,
			FaultState state,
			int year,
			int month,
			int day,
			int hour,
			int minute,
			int second,
			byte cu,
			byte loop,
			byte fromTechnicalAddress, 
			byte toTechnicalAddress,
			byte subloop,
			eLoopFaultType faultType):base(origin,state,year,month,day,hour,minute,second)
			{
				// Values go through the public setters, so the constructor's subloop argument
				// replaces the 0xFF default.
				this.ControlUnit = cu;
				this.Loop=loop;
				this.FromTechnicalAddress = fromTechnicalAddress;
				this.ToTechnicalAddress = toTechnicalAddress;
				this.SubLoop=subloop;
				this.FaultType=faultType;
			}
		#endregion
		public override bool Equals (object obj)
		{
			NMASTLoopFault f = obj as NMASTLoopFault;
			if (f!= null)
			{
				return ( f.ControlUnit == this.ControlUnit &&
					f.Loop == this.Loop &&
					f.SubLoop == this.SubLoop &&
					f.FromTechnicalAddress == this.FromTechnicalAddress &&
					f.ToTechnicalAddress == this.ToTechnicalAddress &&
					f.FaultType == this.FaultType);
			}
			return false;
		}
		public bool Equals(NMASTLoopFault F)
		{
			if (F == null)
			{
				return false;
			}
			return(F.ControlUnit == this.ControlUnit &&
				F.Loop == this.Loop &&
				F.SubLoop == this.SubLoop &&
				F.FromTechnicalAddress == this.FromTechnicalAddress &&
				F.ToTechnicalAddress == this.ToTechnicalAddress &&
				F.FaultType == this.FaultType);
		}
		public override int GetHashCode ()
		{
			// XOR of the six fields lets different faults share a hash, e.g. loop 1 with sub-loop
			// 2 and loop 2 with sub-loop 1; Equals still tells them apart.
			return ((int)this.ControlUnit) ^ ((int)this.Loop) ^ ((int)this.SubLoop) ^ ((int)this.FromTechnicalAddress) ^ ((int)this.ToTechnicalAddress) ^ ((int)this.FaultType);
		}

		public override string ToString()
		{
			// Only the open and short circuit patterns take the from and to addresses as their
			// first two arguments; every other pattern starts with the sub-loop text. Each call
			// passes an empty string last, and Trim strips leading or trailing spaces such as
			// those left around an empty sub-loop slot.
			switch (FaultType)
			{
			case eLoopFaultType.OpenCircuit:
				return string.Format(Texts.OC_0_1FaultPattern,FromTechAddrStr,ToTechAddrStr,SubLoopStr,this.Loop, this.ControlUnit, "").Trim();
			case eLoopFaultType.ShortCircuit:
				return string.Format(Texts.SC_0_1FaultPattern,FromTechAddrStr,ToTechAddrStr,SubLoopStr,this.Loop, this.ControlUnit, "").Trim();
			case eLoopFaultType.LCNmast:
				return string.Format(Texts.LCNMASTLoopFaultPattern,SubLoopStr,this.Loop, this.ControlUnit, "").Trim();
			case eLoopFaultType.InternalShortCircuit:
				return string.Format(Texts.InternalShortCircuitLoopFaultPattern,SubLoopStr,this.Loop, this.ControlUnit, "").Trim();
			case eLoopFaultType.Multiple:
				return string.Format(Texts.MultipleLoopFaultsPattern,SubLoopStr,this.Loop, this.ControlUnit, "").Trim();
			case eLoopFaultType.Fuse:
				return string.Format(Texts.FuseNMASTLoopFaultPattern,SubLoopStr,this.Loop, this.ControlUnit, "").Trim();
			case eLoopFaultType.HighCurrent:
				return string.Format(Texts.HighCurrentNMASTLoopFaultPattern,SubLoopStr,this.Loop, this.ControlUnit, "").Trim();
			case eLoopFaultType.HighResistance:
				return string.Format(Texts.HighResistanceNMASTLoopFaultPattern,SubLoopStr,this.Loop, this.ControlUnit, "").Trim();
			// Any fault type not listed yields an empty string rather than an error.
			default:
				return string.Empty;
			}
		}
		#region Attributes
		private byte cu;
		private byte loop;
		private eLoopFaultType faulttype;
		private byte _FromTechnicalAddress;
		private byte _ToTechnicalAddress;
		/// <summary>
		/// Starts at 0xFF, the value shown as no sub-loop; the constructor overwrites it with the
		/// value it is given.
		/// </summary>
		private byte _SubLoop = 0xFF;
		#endregion
	}
}
