/*
 * Represents the event that a user disabled an alarm point, with message id 1010, optionally with
 * an hour and minute for automatic re-enable. Beyond AlarmPointMessage it holds the re-enable
 * flag, hour, minute, alarm source and a technical number. These values come from the byte-reading
 * or field constructor. They are used by EventDescription, BuildString and the Get...Parameter
 * overrides for shared formatting.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class AlarmPointBlockedMessage: AlarmPointMessage
	{
		#region Properties
		/// <summary>
		/// Has no setter, so only a constructor fixes the flag; ReenableHour and ReenableMinute can
		/// still be changed afterwards.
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

		private eAlarmSource _AlarmSource;
		public eAlarmSource AlarmSource
		{
			get { return _AlarmSource; }
			set { _AlarmSource = value; }
		}

		private TechnicalNumber _TechNo = new TechnicalNumber();
		public TechnicalNumber TechNo
		{
			get { return _TechNo; }
			set { _TechNo = value; }
		}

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

		//Parameterless Constructor
		public AlarmPointBlockedMessage()
			: base(1010, 0, 0)
		{
			_UseTimedReenable = false;
			_Hour = 0;
			_Minute = 0;
			_AlarmSource = eAlarmSource.NoSearch;
			_TechNo.ControlUnit = 0;
			_TechNo.Loop = 0;
			_TechNo.Address = 0;
		}

		/// <summary>
		/// Read order after the base header: flag byte (any nonzero value means true), hour,
		/// minute, alarm source, then technical number.
		/// </summary>
		public AlarmPointBlockedMessage(ByteArrayReader theData)
			: base(theData)
		{
			_TechNo = new TechnicalNumber();
			_UseTimedReenable = theData.NextByte() > 0;
			_Hour = theData.NextByte();
			_Minute = theData.NextByte();
			_AlarmSource = (eAlarmSource)theData.NextByte();
			_TechNo.FromByteArrayReader(theData);
		}


		public AlarmPointBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, byte address, 
			TechnicalNumber techno, eAlarmSource alarmsource, bool useTimedReenable, byte hour, byte minute)
			: base(origin, dt, isSyncMessage, 1010, zone, address)
		{
			_TechNo = techno;
			_UseTimedReenable = useTimedReenable;
			_Hour = hour;
			_Minute = minute;
			_AlarmSource = alarmsource;
		}
		#endregion

		#region ToString stuff

		public override string EventDescription
		{
			get
			{
				// With the flag set and hour 6, minute 30, the zone/address text is followed by ",
				// " and the re-enable pattern filled with 6 and 30; without the flag only the
				// first part is returned.
				string s = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmPointBlockedEventPattern, this.Zone, this.Address);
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
			BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
			BuildStringHelper.SetAlarmSource(ref s, _AlarmSource);
			// General code 1 marks a timed re-enable; with the flag off the time is written as
			// 0:00:00 even if hour and minute hold other values.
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

		#region EventLog

		/// <summary>
		/// Same base record, with its category changed to a user action.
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
