/*
 * Represents the event that a user re-enabled an alarm point, with message id 1012. It adds an
 * alarm source and a technical number to AlarmPointMessage. Unlike the blocked variant, it has no
 * re-enable time. The fields feed the description text, the FIRE ENABLED string tag and a
 * user-action event log record.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;



namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class AlarmPointUnBlockedMessage: AlarmPointMessage
	{
		#region Properties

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

		#endregion

		#region Methods

		/// <summary>
		/// User reason, the counterpart of the reason in AlarmPointBlockedMessage.
		/// </summary>
		public override eDisableReason GetDisableReasonParameter()
		{
			return eDisableReason.DisableReasonUser;
		}


		#endregion

		#region Constructors

		//Parameterless Constructor
		public AlarmPointUnBlockedMessage()
			: base(1012, 0, 0)
		{
			_AlarmSource = eAlarmSource.NoSearch;
			_TechNo.ControlUnit = 0;
			_TechNo.Loop = 0;
			_TechNo.Address = 0;
		}


		public AlarmPointUnBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, byte address, TechnicalNumber techno, eAlarmSource alarmsource)
			: base(origin, dt, isSyncMessage, 1012, zone, address)
		{
			_TechNo = techno;
			_AlarmSource = alarmsource;
		}



		/// <summary>
		/// After the base header the stream holds only the alarm source byte and the technical
		/// number; there are no flag, hour or minute bytes here.
		/// </summary>
		public AlarmPointUnBlockedMessage(ByteArrayReader theData)
			: base(theData)
		{
			_TechNo = new TechnicalNumber();
			_AlarmSource = (eAlarmSource)theData.NextByte();
			_TechNo.FromByteArrayReader(theData);
		}
		#endregion

		#region ToString stuff

		public override string EventDescription
		{
			get
			{
				return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmPointUnBlockedEventPattern, this.Zone, this.Address);
			}
		}

		protected override string BuildString()
		{
			string s = base.BuildString();
			BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
			BuildStringHelper.SetAlarmSource(ref s, _AlarmSource);
			BuildStringHelper.SetEvent(ref s, "FIRE ENABLED");
			return s;
		}

		#endregion

		#region EventLog

		//Special Treatment von Category:
		public override BRARINIA.ZENRELIA.Types.EventLogRecord GetEventLogRecord()
		{
			// Keeps the base record and overrides only its category.
			EventLogRecord r = base.GetEventLogRecord();
			r.Category = eEventLogCategory.CatActionByUser;
			return r;
		}

		#endregion
	}
}
