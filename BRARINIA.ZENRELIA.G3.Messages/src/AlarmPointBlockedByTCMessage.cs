/*
 * Represents the event that a time channel disabled an alarm point, identified by zone and
 * address, with message id 1013. On top of AlarmPointMessage it carries an alarm source, a
 * technical number and a time channel byte. The byte-reading constructor takes these fields after
 * the base has read its part. The overridden Get...Parameter methods give the shared formatting
 * code the disable reason and the time channel.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;


namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class AlarmPointBlockedByTCMessage: AlarmPointMessage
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

		private byte _TimeChannel;
		public byte TimeChannel
		{
			get { return _TimeChannel; }
			set { _TimeChannel = value; }
		}

		/// <summary>
		/// The reason is fixed: this message is always a time-channel disable, unlike the user
		/// disable in AlarmPointBlockedMessage.
		/// </summary>
		public override eDisableReason GetDisableReasonParameter()
		{
			return eDisableReason.DisableReasonTimeChannel;
		}

		public override int GetTimeChannelParameter()
		{
			return _TimeChannel;
		}


		#endregion

		#region Constructors

		/// <summary>
		/// Builds a default instance with id 1013, zone 0 and address 0; the technical number parts
		/// and the time channel are zeroed explicitly.
		/// </summary>
		public AlarmPointBlockedByTCMessage()
			: base(1013, 0, 0)
		{
			_AlarmSource = eAlarmSource.NoSearch;
			_TechNo.ControlUnit = 0;
			_TechNo.Loop = 0;
			_TechNo.Address = 0;
			_TimeChannel = 0;
		}

		/// <summary>
		/// After the base header the stream holds, in this order: one alarm source byte, the
		/// technical number, then one time channel byte.
		/// </summary>
		public AlarmPointBlockedByTCMessage(ByteArrayReader theData)
			: base(theData)
		{
			_TechNo = new TechnicalNumber();
			_AlarmSource = (eAlarmSource)theData.NextByte();
			_TechNo.FromByteArrayReader(theData);
			_TimeChannel = theData.NextByte();
		}

		/// <summary>
		/// Time channel is not a parameter here, so it stays 0 until the TimeChannel property is
		/// set.
		/// </summary>
		public AlarmPointBlockedByTCMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, byte address, 
			TechnicalNumber techno, eAlarmSource alarmsource)
			: base(origin, dt, isSyncMessage, 1013, zone, address)
		{
			_TechNo = techno;
			_AlarmSource = alarmsource;
		}
		#endregion

		#region ToString stuff

		public override string EventDescription
		{
			get
			{
				return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmPointBlockedByTCEventPattern, this.Zone, this.Address);
			}
		}

		protected override string BuildString()
		{
			string s = base.BuildString();
			BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
			BuildStringHelper.SetAlarmSource(ref s, _AlarmSource);
			BuildStringHelper.SetEvent(ref s, "FIRE TC DISABLED");
			return s;
		}
		#endregion

		#region EventLog

		/// <summary>
		/// Takes the base record unchanged except for its category, which is set to a user action.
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
