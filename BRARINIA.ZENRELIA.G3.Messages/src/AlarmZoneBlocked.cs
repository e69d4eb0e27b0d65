/*
 * Represents the event that a user disabled a whole zone, with message id 1031, optionally with
 * automatic re-enable at hour:minute. ZoneMessage supplies the 16-bit zone; this class appends
 * three bytes: flag, hour, minute. Put and the byte-reading constructor use the same order, so a
 * written message reads back unchanged. EventDescription and BuildString render the same values
 * for display.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class AlarmZoneBlocked : ZoneMessage
	{
		#region Properties
		/// <summary>
		/// Unlike the alarm point variant, this flag has a public setter.
		/// </summary>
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


		//Needed for Pattern & ToString methode
		public override bool GetUseTimedReenableParameter()
		{
			return _UseTimedReenable;
		}

		public override int GetReenableHourParameter()
		{
			return _Hour;
		}

		public override int GetReenableMinuteParameter()
		{
			return _Minute;
		}

		public override eDisableReason GetDisableReasonParameter()
		{
			return eDisableReason.DisableReasonUser;
		}


		#endregion

		#region Constructors

		/// <summary>
		/// Defaults: id 1031, zone 0, no timed re-enable, time 0:00.
		/// </summary>
		public AlarmZoneBlocked()
			: base(1031, 0)
		{
			_UseTimedReenable = false;
			_Hour = 0;
			_Minute = 0;
		}

		/// <summary>
		/// Reads the three bytes in the order Put writes them: flag (nonzero is true), hour,
		/// minute.
		/// </summary>
		public AlarmZoneBlocked(ByteArrayReader theData)
			: base(theData)
		{
			_UseTimedReenable = theData.NextByte() > 0;
			_Hour = theData.NextByte();
			_Minute = theData.NextByte();
		}


		public AlarmZoneBlocked(ushort theZone, bool fUseTimedReenable, byte Hour, byte Minute)
			: base(1031, theZone)
		{
			_UseTimedReenable = fUseTimedReenable;
			_Hour = Hour;
			_Minute = Minute;
		}

		public AlarmZoneBlocked(byte origin, DateTime dt, bool isSyncMessage, ushort theMessageId, ushort theZone, bool fUseTimedReenable, byte Hour, byte Minute)
			: base(origin, dt, isSyncMessage, 1031, theZone)
		{
			_UseTimedReenable = fUseTimedReenable;
			_Hour = Hour;
			_Minute = Minute;
		}

		public AlarmZoneBlocked(byte origin, DateTime dt, bool isSyncMessage, ushort theZone, bool fUseTimedReenable, byte Hour, byte Minute)
			: base(origin, dt, isSyncMessage, 1031, theZone)
		{
			_UseTimedReenable = fUseTimedReenable;
			_Hour = Hour;
			_Minute = Minute;
		}
		#endregion

		#region ToString stuff
		/// <summary>
		/// After the base data (ending with the zone word) writes flag as 1 or 0, then hour and
		/// minute; the byte-reading constructor must stay in step with this order.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = (byte)(_UseTimedReenable ? 1 : 0);
			B.NextByte = _Hour;
			B.NextByte = _Minute;
		}

		public override string EventDescription
		{
			get
			{
				string s = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmZoneBlockedEventPattern, this.Zone);
				// The re-enable text is appended only when the flag is set, e.g. zone 12 with
				// 22:15 gives the zone text, ", " and the pattern filled with 22 and 15.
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
			// General code 1 means a timed re-enable; otherwise the time is written as 0:00:00
			// whatever hour and minute hold.
			BuildStringHelper.SetGeneralCode(ref s, _UseTimedReenable ? 1 : 0);
			if (_UseTimedReenable)
			{
				BuildStringHelper.SetTime(ref s, _Hour, _Minute, 0);
			}
			else
			{
				BuildStringHelper.SetTime(ref s, 0, 0, 0);
			}
			BuildStringHelper.SetEvent(ref s, "FIRE DISABLED");
			return s;
		}
		#endregion
	}
}
