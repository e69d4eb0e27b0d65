/*
 * Describes a fault on one input of an expansion board at a control unit, with an optional zone
 * and address and a fault type that picks the display text. The full constructor stores the
 * identifying bytes and builds a zone address array with zero or one entry, which the
 * ZoneAddresses override hands out. Equals compares control unit, board, input and fault type, and
 * GetHashCode uses the first three of these. ToString chooses a text pattern by FaultType and
 * throws for any type it does not list.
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
	/// Summary description for ExpansionBoardInputFault.
	/// </summary>
	public class ExpansionBoardInputFault : Fault
	{
		private byte _ControlUnit;
		private byte _ExpansionBoard;
		private byte _Input;
        /// <summary>
        /// Holds no entries or exactly one. Both constructors assign it, so ZoneAddresses never
        /// returns null for objects built here.
        /// </summary>
        private ZoneAddress[] _ZoneAddresses;

        /// <summary>
        /// Gets or sets the <c>ControlUnit</c>. Value range 1..63.
        /// </summary>
        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        /// <summary>
        /// Gets or sets the <c>ExpansionBoard</c>. Value range 1..42.
        /// </summary>
        public byte ExpansionBoard
		{
			get { return _ExpansionBoard; }
			set { _ExpansionBoard = value; }
		}

        /// <summary>
        /// Gets or sets the <c>Input</c>. Value range 1..4.
        /// </summary>
		public byte Input
		{
			get { return _Input; }
			set { _Input = value; }
		}

        /// <summary>
        /// Returns the stored array itself, not a copy, so every caller shares the same instance.
        /// </summary>
        public override ZoneAddress[] ZoneAddresses
        {
            get
            {
                return _ZoneAddresses;
            }
        }

        /// <summary>
        /// Gets or sets the faulttype
        /// </summary>
        public eExpansionBoardInputFaultType FaultType
        {
            // Auto-property. The default constructor never sets it, so there it keeps the enum's
            // zero value.
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
		public ExpansionBoardInputFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second,
            byte theControlUnit, 
            byte theExpansionBoard, 
            byte theInput, 
            ushort theZone, 
            byte theAddress,
            eExpansionBoardInputFaultType faulttype) : base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit    = theControlUnit;
			_ExpansionBoard = theExpansionBoard;
			_Input			= theInput;
            FaultType = faulttype;
            // Zone 0 means there is no zone, and the address byte is then dropped. For example,
            // zone 12 with address 3 gives one entry (12, 3), while zone 0 gives an empty array.
            if(theZone != 0)
            {
                _ZoneAddresses = new ZoneAddress[1];//store zone info in base class
                _ZoneAddresses[0] = new ZoneAddress((int)theZone, (int)theAddress);
            }
            else
            {
                _ZoneAddresses = new ZoneAddress[0];
            }
		}

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ExpansionBoardInputFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _ControlUnit    = 0;
            _ExpansionBoard = 0;
            _Input          = 0;
            // The empty array keeps the ReportAddress branch of ToString working, because the zone
            // text just comes out empty.
            _ZoneAddresses  = new ZoneAddress[0];
        }

		public override bool  Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// The as-cast returns null for any other type, including other Fault subclasses, so
			// those compare unequal.
			ExpansionBoardInputFault C = obj as ExpansionBoardInputFault;
			if (C == null) 
			{
				return false;
			}
			// Both overloads leave base data out of the comparison.
			return C.ControlUnit == this._ControlUnit &&
				C.ExpansionBoard == this._ExpansionBoard &&
				C.Input		== this._Input &&
                C.FaultType == this.FaultType;
		}

		public bool Equals(ExpansionBoardInputFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.ControlUnit == this._ControlUnit &&
				F.ExpansionBoard == this._ExpansionBoard &&
				F.Input		== this._Input &&
                F.FaultType == this.FaultType;
		}

		public override int GetHashCode()
		{
			// Uses only the three position bytes, all of which Equals also compares, so equal
			// faults always hash alike. For example, control unit 1, board 2, input 3 gives 1^2^3
			// = 0, the same hash as control unit 0, board 0, input 0.
			return (int)_ControlUnit ^ (int)_ExpansionBoard ^ (int)_Input;
		}

        public override string ToString()
        {
            switch (FaultType)
            {
                // A fault built with zone 0, or with the default constructor, has no zone address
                // and leaves that part of the text empty.
                case eExpansionBoardInputFaultType.ReportAddress:
                    {
                        // Formats the single zone entry if there is one, otherwise uses an empty
                        // string.
                        string zoneAdress = _ZoneAddresses.Length > 0 ? String.Format(Texts.ZoneAddressPattern,
                            _ZoneAddresses[0].Zone, _ZoneAddresses[0].Address) : "";
                        string cuBoardInput = String.Format(Texts.ExpansionBoardInputPattern,
                            _ControlUnit, _ExpansionBoard, _Input);
                        // Trim removes the leading or trailing whitespace the pattern leaves when
                        // the zone text is empty.
                        return String.Format(Texts.GeneralInputLoopUnitFaultPattern,zoneAdress,cuBoardInput).Trim();
                    }
                case eExpansionBoardInputFaultType.InputFault:  
                        // String.Format ignores the trailing empty string unless the pattern has a
                        // placeholder for it. The numbers are passed as input, board, then control
                        // unit.
                        return String.Format(Texts.MonitoredInputExpansionBoardFaultPattern, 
                            this._Input, this._ExpansionBoard, this._ControlUnit,"").Trim();
                case eExpansionBoardInputFaultType.AlarmFromCU: 
                        return String.Format(Texts.AlarmFromCUInputFaultPattern, 
                            this._ControlUnit,"").Trim();
                default:
                    // Any FaultType other than the three listed cases makes ToString throw.
                    throw new NotImplementedException();
            }
        }

        public override string DescriptionControlUnit
        {
            // The control unit number as plain decimal text.
            get { return ControlUnit.ToString(); }
        }
	}
}
