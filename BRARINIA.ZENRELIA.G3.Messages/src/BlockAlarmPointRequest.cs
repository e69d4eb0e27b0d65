/*
 * A request to disable an alarm point, with message id 1009, optionally with automatic re-enable
 * at a given hour and minute. It appends a flag byte, hour and minute to the AlarmPointMessage
 * fields. Put writes them, and the byte-reading constructor reads them back in the same order. The
 * description and BuildString show the same values, and the event log record is tagged as a user
 * action.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;



namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class BlockAlarmPointRequest: AlarmPointMessage
	{
		#region Properties
		/// <summary>
		/// Read-only after construction; ReenableHour and ReenableMinute remain settable.
		/// </summary>
		private bool _UseTimedReenable;
		public bool UseTimedReenable
		{
			get { return _UseTimedReenable; }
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
		public BlockAlarmPointRequest()
			: base(1009, 0, 0)
		{
			_UseTimedReenable = false;
			_Hour = 0;
			_Minute = 0;
		}

		public BlockAlarmPointRequest(ByteArrayReader theData)
			: base(theData)
		{
			// Same order as Put: flag (any nonzero byte is true), hour, minute.
			_UseTimedReenable = theData.NextByte() > 0;
			_Hour = theData.NextByte();
			_Minute = theData.NextByte();
		}


		public BlockAlarmPointRequest(ushort theZone, byte theAddress, bool fUseTimedReEnable, byte Hour, byte Minute)
			: base(1009, theZone, theAddress)
		{
			_UseTimedReenable = fUseTimedReEnable;
			_Hour = Hour;
			_Minute = Minute;
		}

		public BlockAlarmPointRequest(byte origin, DateTime dt, bool isSyncMessage, ushort zone, byte address, bool useTimedReenable, byte hour, byte minute)
			: base(origin, dt, isSyncMessage, 1009, zone, address)
		{
			_UseTimedReenable = useTimedReenable;
			_Hour = hour;
			_Minute = minute;
		}
		#endregion

		#region ToString stuff

		/// <summary>
		/// Appends flag as 1 or 0, then hour and minute, after the base data.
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
				string s = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.BlockAlarmPointCommandEventPattern, this.Zone, this.Address);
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
			// General code 1 for a timed re-enable; otherwise the time is sent as 0:00:00.
			BuildStringHelper.SetGeneralCode(ref s, _UseTimedReenable ? 1 : 0);
			if (_UseTimedReenable)
			{
				BuildStringHelper.SetTime(ref s, _Hour, _Minute, 0);
			}
			else
			{
				BuildStringHelper.SetTime(ref s, 0, 0, 0);
			}
			// The request is tagged FIRE DISABLE, while the resulting events use FIRE DISABLED.
			BuildStringHelper.SetEvent(ref s, "FIRE DISABLE");
			return s;
		}

		#endregion

		#region EventLog

		/// <summary>
		/// Base record with the category changed to a user action.
		/// </summary>
		public override BRARINIA.ZENRELIA.Types.EventLogRecord GetEventLogRecord()
		{
			EventLogRecord r = base.GetEventLogRecord();
			r.Category = eEventLogCategory.CatActionByUser;
			return r;
		}

		#endregion

	}
}
