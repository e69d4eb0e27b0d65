/*
 * Records a user-blocked input on a loop unit, identified by a TechnicalNumber and an input index.
 * The text shows only the technical number. Equality and hashing also use the input, and the
 * object-typed Equals traces both sides' values.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.Deviation
{
	/// <summary>
	/// Zusammenfassung für LoopUnitInputDisablement.
	/// </summary>
	public class LoopUnitInputDisablement : BRARINIA.ZENRELIA.Deviation.Disablement
	{
		protected const BRARINIA.ZENRELIA.Types.eDisableReason _DefaultReason = BRARINIA.ZENRELIA.Types.eDisableReason.BlockedByUser;

		private BRARINIA.ZENRELIA.Types.TechnicalNumber	_TechNo;
		private int _Input;

		public BRARINIA.ZENRELIA.Types.TechnicalNumber TechNo
		{
			get { return _TechNo; }
			set { _TechNo = value; }
		}
		public int Input
		{
			get { return _Input; }
			set { _Input = value; }
		}

		public LoopUnitInputDisablement() : base()
		{
			// The default constructor creates its own TechnicalNumber, so the Equals, GetHashCode
			// and ToString calls on _TechNo have an object to work on.
			_TechNo		= new TechnicalNumber();
			_Input		= 0;
		}
		public LoopUnitInputDisablement(int origin, DateTime dt, TechnicalNumber techno, int input)
			: base (origin,dt, _DefaultReason)
		{
			_TechNo		= techno;
			_Input		= input;
		}
		public override string ToString()
		{
			// Input is not part of the text, so two records that differ only in input print the
			// same line but are not equal.
			return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.LoopUnitLoopBlockedEventPattern, _TechNo.ToInt()  );
		}
		public override bool Equals(object obj)
		{
			if (obj == null) 
			{
				System.Diagnostics.Trace.WriteLine("obj == null" );
				return false;
			}

			LoopUnitInputDisablement F = obj as LoopUnitInputDisablement;

			if (F == null) 
			{
				System.Diagnostics.Trace.WriteLine("F == null" );
				return false;
			}
			
			// Every object-typed comparison writes both sides' values to the trace listeners,
			// including one line for each of the null cases above. The typed overload below writes
			// nothing.
			System.Diagnostics.Trace.WriteLine( string.Format("_TechNo == {0}, _Input == {1}", _TechNo, _Input ) );
			System.Diagnostics.Trace.WriteLine( string.Format("F.TechNo == {0}, F.Input == {1}", F.TechNo, F.Input ) );

			return _TechNo.Equals(F.TechNo) 
				&& _Input == F.Input;
		}
		public bool Equals(LoopUnitInputDisablement F)
		{
			if (F == null) 
				return false;
			
			return _TechNo.Equals(F.TechNo) 
				&& _Input == F.Input;
		}
		public override int GetHashCode()
		{
			// The input is XORed into the TechnicalNumber's own hash, so equal pairs produce equal
			// hashes.
			return _TechNo.GetHashCode() ^ _Input;
		}
	}
}
