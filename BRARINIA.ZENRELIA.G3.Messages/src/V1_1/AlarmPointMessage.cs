/*
 * Base for the alarm-point messages. It holds a zone word, an address byte and two flags, which it
 * reads from and writes to the byte stream right after the Message fields. Subclasses call
 * base.Put first and then append their own fields, and their reading constructors continue from
 * where this one leaves the reader. BuildString adds zone and address to the log line for every
 * subclass.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class AlarmPointMessage : Message
	{
		private ushort zone;
		public ushort Zone
		{
			get 
			{
				return zone;
			}
			set
			{
				zone = value;
			}
		}

		private byte address;
		public byte Address
		{ 
			get 
			{
				return address;
			}
			set
			{
				address = value;
			}
		}
		/// <summary>
		/// These overrides let code that only knows Message read zone and address.
		/// </summary>
		public override int GetZoneParameter()    { return zone; }
		public override int GetAddressParameter() { return address; }

		private bool _Dependent;
		public bool Dependent 
		{ 
			get { return _Dependent; } 
			set { _Dependent = value; } 
		}

		private bool _AlertAnnunciation;
		public bool AlertAnnunciation
		{ 
			get { return _AlertAnnunciation; } 
			set { _AlertAnnunciation = value; } 
		}

		public AlarmPointMessage(ushort theMessageId, ushort theZone, byte theAddress, bool fDependent, bool fAlertAnnunciation)
			: base(theMessageId)
		{
			zone    = theZone;
			address = theAddress;
            this._Dependent = fDependent;
            this._AlertAnnunciation = fAlertAnnunciation;
		}

		public AlarmPointMessage(byte origin, System.DateTime dt, bool isSyncMessage, ushort theMessageId, ushort theZone, byte theAddress, bool fDependent, bool fAlertAnnunciation)
			:base(origin, theMessageId, dt, isSyncMessage)
		{
			zone    = theZone;
			address = theAddress;
            this._Dependent = fDependent;
            this._AlertAnnunciation = fAlertAnnunciation;
		}

		/// <summary>
		/// Reads, in order: a two-byte zone, one address byte, then one byte for each flag.
		/// </summary>
		public AlarmPointMessage(ByteArrayReader theData) : base(theData)
		{
			zone    = theData.NextWord();
			address = theData.NextByte();

			// Only the value 1 means true. For example, a flag byte of 2 reads as false.
			if(theData.NextByte() == 1)
				_Dependent = true;
			else
				_Dependent = false;

			if(theData.NextByte() == 1)
				_AlertAnnunciation = true;
			else
				_AlertAnnunciation = false;
		}

		/// <summary>
		/// Each flag is written as exactly 0 or 1, which keeps it symmetric with the reader's test
		/// for 1.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextWord = Zone;
			B.NextByte = Address;
			
			if(_Dependent)
				B.NextByte = 0x1;
			else
				B.NextByte = 0x0;

			if(_AlertAnnunciation)
				B.NextByte = 0x1;
			else
				B.NextByte = 0x0;
		}

		/// <summary>
		/// Subclasses call this first and then add their own fields to the string it returns.
		/// </summary>
		protected override string BuildString()
		{
			string s;

			s = base.BuildString();

			BuildStringHelper.SetZone(ref s, Zone);
			BuildStringHelper.SetAddress(ref s, Address);

			return s;
		}
	}
}
