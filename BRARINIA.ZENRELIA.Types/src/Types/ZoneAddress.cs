/*
 * Holds a zone and an address within it, and turns the pair into display text, a word-plus-byte
 * binary form, a hash and an order. Display text uses two static patterns shared by every
 * instance, falling back to fixed zero-padded formats while they are empty. ++ steps through
 * addresses 0 to 99 and zones 0 to 999 in place.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.Types
{
	public class ZoneAddress : IComparable
	{
		private uint _Zone;
		private uint _Address;
		/// <summary>
		/// Static, so setting either pattern changes ToString for every ZoneAddress at once; the
		/// empty string selects the built-in format.
		/// </summary>
		private static string _ZoneAddressPattern = String.Empty;
		private static string _ZonePattern = String.Empty;

		public uint Zone
		{
			get {return _Zone;}
			set {_Zone = value;}
		}

		public uint Address 
		{
			get {return _Address;}
			set {_Address = value;}
		}

		public ZoneAddress()
		{
			_Zone = 0;
			_Address = 0;
		}

		public ZoneAddress(uint theZone, uint theAddress)
		{
			_Zone = theZone;
			_Address = theAddress;
		}
		public ZoneAddress(int theZone,int theAddress) {
			_Zone = (uint)theZone;
			_Address = (uint)theAddress;
		}
		public ZoneAddress(string theZone,string theAddress) {
			_Zone = uint.Parse(theZone);
			_Address = uint.Parse(theAddress);
		}
		public static String ZoneAddressPattern {
			get {return _ZoneAddressPattern;}
			set {_ZoneAddressPattern=value;}
		}
		public static String ZonePattern {
			get {return _ZonePattern;}
			set {_ZonePattern=value;}
		}

		public override String ToString() {
			// Zone 1000 ignores both patterns and formats only the address.
			if (_Zone == 1000) {
				return String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.KeyCabinetAlarmEventPattern, _Address);
			} else {
				// Address 0 stands for the whole zone: zone 5 with address 7 gives "005-07", with
				// address 0 gives "005".
				if (_Address != 0) {
					if (_ZoneAddressPattern == String.Empty) {
						return String.Format("{0:000}-{1:00}",_Zone,_Address);
					} else {
						return String.Format(_ZoneAddressPattern,_Zone,_Address);
					}
				} else {
					if (_ZonePattern == String.Empty) {
						return String.Format("{0:000}",_Zone);
					} else {
						return String.Format(_ZonePattern,_Zone);
					}
				}
			}
		}

		public String ToExtendedString() {
			if (_Address != 0)
				return String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZoneAddressPattern,_Zone,_Address);
			else
				return String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZonePattern,_Zone);
		}
		
		public void FromByteArrayReader(ByteArrayReader R) {
			_Zone = R.NextWord();
			_Address = R.NextByte();
		}
		
		public void ToByteArrayWriter(ExpandableByteArrayWriter W) {
			// The casts keep only the low 16 and 8 bits, the same widths FromByteArrayReader reads
			// back.
			W.NextWord = (ushort)_Zone;
			W.NextByte = (byte)_Address;
		}

		public override int GetHashCode() {
			return (int)_Zone * 2345 +(int)_Address;
		}

		public override bool Equals(object obj) {
			ZoneAddress za = obj as ZoneAddress;
			if (za != null) {
				return (za.Zone == _Zone) && (za.Address == _Address);
			} else {
				return false;
			}
		}

		/// <summary>
		/// Mutates the operand and returns that same object, so every reference to it sees the
		/// step, and postfix use yields the already-stepped value; 12-99 becomes 13-00.
		/// </summary>
		public static ZoneAddress operator ++(ZoneAddress za)  {
			if (za.Address < 99) {
				za.Address++;
			} else if (za.Zone < 999) {
				za.Zone++;
				za.Address = 0;
			} else {
				// 999-99 --> 0-0
				za.Zone = 0;
				za.Address = 0;
			}

			return za;
		}
		public static bool operator>(ZoneAddress z1,ZoneAddress z2) {
			// Orders by zone*100+address, so 12-05 counts as 1205; this matches zone-then-address
			// order while Address stays below 100.
			uint i1 = z1.Zone *(uint)100 + z1.Address;
			uint i2 = z2.Zone *(uint)100 + z2.Address;
			
			return (i1>i2);
		}	
		
		public static bool operator<(ZoneAddress z1,ZoneAddress z2) {
			uint i1 = z1.Zone *(uint)100 + z1.Address;
			uint i2 = z2.Zone *(uint)100 + z2.Address;
			
			return (i1<i2);
		}	



		
		#region IComparable Members

		public int CompareTo(object obj)
		{
			// Compares display strings, not numbers, so the order depends on the current patterns;
			// with the defaults "005" sorts before "005-07". A null obj throws.
			return this.ToString().CompareTo(obj.ToString());
		}

		#endregion
	}
}
