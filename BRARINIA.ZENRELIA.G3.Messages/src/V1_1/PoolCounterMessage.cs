/*
 * Control-unit message with id 1209 that carries a pool byte and then a 16-bit counter after the
 * unit byte.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for PoolCounterMessage.
	/// </summary>
	public class PoolCounterMessage : ControlUnitMessage
	{
		private byte _Pool;
		public byte Pool 
		{
			get {return _Pool;}
			set {_Pool = value;}
		}
		private UInt16 _Counter;
		public UInt16 Counter
		{
			get {return _Counter;}
			set {_Counter = value;}
		}
		public PoolCounterMessage () : base (1209, 0)
		{
			_Pool = 0;
			_Counter = 0;
		}
		public PoolCounterMessage (ByteArrayReader  theData) : base (theData)
		{
			_Pool = theData.NextByte ();
			_Counter = theData.NextWord (); ;
		}
		public override string EventDescription
		{
			get
			{
				// {0:00} pads the unit to two digits, so unit 3, pool 1 and counter 500 give "Pool
				// counter CU 03, pool  1, counter 500".
				return string.Format ("Pool counter CU {0:00}, pool  {1}, counter {2}",
					ControlUnit, Pool, Counter);
			}
		}
	}
}
