/*
 * A request to disable a whole zone, with message id 1030, optionally with automatic re-enable at
 * hour:minute. After the zone word from ZoneMessage it carries one extra 16-bit word, then the
 * flag, hour and minute bytes. Put and the byte-reading constructor keep this layout in step. The
 * description and BuildString show the same values.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class BlockAlarmZoneRequest : ZoneMessage
	{
		#region Properties
		private bool _UseTimedReenable;

		public bool UseTimedReenable
		{
			get { return _UseTimedReenable; }
			set { _UseTimedReenable = value; }
		}

		private byte _Hour;
		public byte ReenableHour
		{
			set { _Hour = value; }
			get { return _Hour; }
		}

		private byte _Minute;
		public byte ReenableMinute
		{
			set { _Minute = value; }
			get { return _Minute; }
		}
		#endregion

		#region Constructors

		public BlockAlarmZoneRequest()
			: base(1030, 0)
		{
			_UseTimedReenable = false;
			_Hour = 0;
			_Minute = 0;
		}

		public BlockAlarmZoneRequest(ByteArrayReader theData)
			: base(theData)
		{
			// Skips the 16-bit word that Put writes as 0; without this, flag, hour and minute
			// would be read two bytes too early.
			theData.NextWord();
			_UseTimedReenable = theData.NextByte() > 0;
			_Hour = theData.NextByte();
			_Minute = theData.NextByte();
		}


		public BlockAlarmZoneRequest(ushort theZone, bool fUseTimedReenable, byte Hour, byte Minute)
			: base(1030, theZone)
		{
			_UseTimedReenable = fUseTimedReenable;
			_Hour = Hour;
			_Minute = Minute;
		}

        public BlockAlarmZoneRequest(byte origin, DateTime dt, bool isSyncMessage, ushort theZone, bool fUseTimedReenable, byte Hour, byte Minute)
			: base(origin, dt, isSyncMessage, 1030, theZone)
		{
			_UseTimedReenable = fUseTimedReenable;
			_Hour = Hour;
			_Minute = Minute;
		}
		#endregion

		#region ToString Stuff
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			// Placeholder word of 0, skipped again by the byte-reading constructor.
			B.NextWord = 0;
			B.NextByte = (byte)(_UseTimedReenable ? 1 : 0);
			B.NextByte = _Hour;
			B.NextByte = _Minute;
		}

		public override string EventDescription
		{
			get
			{
				string s= string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.BlockAlarmZoneCommandEventPattern, this.Zone);
                // The re-enable text is added only when the flag is set; the zone text alone is
                // returned otherwise.
                if (_UseTimedReenable)
                {
                    s += ", " + string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AutomaticReEnablePattern, _Hour, _Minute);
                }
                return s;
            }
        }

		protected override string BuildString()
		{
			string s = base.BuildString();
			// General code 1 for a timed re-enable, otherwise 0 with time 0:00:00; the tag is FIRE
			// DISABLE like the alarm point request.
			BuildStringHelper.SetGeneralCode(ref s, _UseTimedReenable ? 1 : 0);
			if (_UseTimedReenable)
			{
				BuildStringHelper.SetTime(ref s, _Hour, _Minute, 0);
			}
			else
			{
				BuildStringHelper.SetTime(ref s, 0, 0, 0);
			}
			BuildStringHelper.SetEvent(ref s, "FIRE DISABLE");
			return s;
		}
		#endregion
	}
}
