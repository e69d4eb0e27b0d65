/*
 * Abstract base for messages about a whole zone: it stores a 16-bit zone number after the Message
 * fields. Put writes the zone as a word after the base data, and the byte-reading constructor
 * reads it back at the same position. Derived classes append their own fields after it.
 * BuildString and GetZoneParameter expose the zone for display and formatting.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public abstract class ZoneMessage : Message
	{
		#region Properties

		private ushort _Zone;
		public ushort Zone
		{
			set { _Zone = value; }
			get { return _Zone; }
		}
		#endregion

		#region Constructors

		//for 21 byte event
		public ZoneMessage(ushort theMessageId, ushort theZone)
			: base(theMessageId)
		{
			_Zone = theZone;
		}

		public ZoneMessage(ByteArrayReader theData)
			: base(theData)
		{
			// The zone word is taken here, so derived readers continue right after it with their
			// own fields.
			_Zone = theData.NextWord();
		}

		//ToString Stuff
		public override int GetZoneParameter()
		{
			return _Zone;
		}

		//for 25 byte messages
		public ZoneMessage(byte origin, DateTime dt, bool isSyncMessage, ushort theMessageId, ushort theZone)
			: base(origin, theMessageId, dt, isSyncMessage)
		{
			_Zone = theZone;
		}

		#endregion

		#region ToString stuff
		/// <summary>
		/// Zone word follows the base data; derived Put overrides call this first and then append
		/// their fields.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextWord = _Zone;
		}

		protected override string BuildString()
		{
			string s = base.BuildString();
			BuildStringHelper.SetZone(ref s, this.Zone);
			return s;
		}
		#endregion
	}
}
