/*
 * Represents the event that a time channel re-enabled an alarm point, with message id 1014. It
 * mirrors AlarmPointBlockedByTCMessage in fields, read order and parameter overrides, but its text
 * and event tag report an enable. Data reaches the fields either from a byte stream after the base
 * header or from the field constructor. It then flows into the description, BuildString and the
 * event log record.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;


namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class AlarmPointUnBlockedByTCMessage : AlarmPointMessage
	{
		#region Properties

		//Note:
		// MessageId has to be passed to Constructor of base class here, 
		// because the property Id is used in ToString routine, hence wrong Messageid would be returned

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

		/// <summary>
		/// Time channel number; only the byte-reading constructor or the property sets it, the
		/// field constructor leaves it 0.
		/// </summary>
		private byte _TimeChannel;
		public byte TimeChannel
		{
			get { return _TimeChannel; }
			set { _TimeChannel = value; }
		}

		//Override GetDisablePArameter method:
		public override eDisableReason GetDisableReasonParameter()
		{
			// The reason stays the time-channel one for the enable as well, so the pair of
			// messages reports the same cause.
			return eDisableReason.DisableReasonTimeChannel;
		}

		//Override GetTimeChannels Method:
		public override int GetTimeChannelParameter()
		{
			return _TimeChannel;
		}

		#endregion

		#region Constructors

		//Parameterless Constructor
		public AlarmPointUnBlockedByTCMessage()
			: base(1014, 0, 0)
		{
			_AlarmSource = eAlarmSource.NoSearch;
			_TechNo.ControlUnit = 0;
			_TechNo.Loop = 0;
			_TechNo.Address = 0;
			_TimeChannel = 0;
		}


		/// <summary>
		/// Stream layout after the base header: alarm source byte, technical number, time channel
		/// byte.
		/// </summary>
		public AlarmPointUnBlockedByTCMessage(ByteArrayReader theData)
			: base(theData)
		{
			_TechNo = new TechnicalNumber();
			_AlarmSource = (eAlarmSource)theData.NextByte();
			_TechNo.FromByteArrayReader(theData);
			_TimeChannel = theData.NextByte();
		}

		/// <summary>
		/// No time channel parameter, so TimeChannel keeps its default 0 here.
		/// </summary>
		public AlarmPointUnBlockedByTCMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, byte address, 
			TechnicalNumber techno, eAlarmSource alarmsource)
			: base(origin, dt, isSyncMessage, 1014, zone, address)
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
				return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmPointUnBlockedByTCPattern, this.Zone, this.Address);
			}
		}

		/// <summary>
		/// Adds technical number and alarm source to the base text and tags it as a time-channel
		/// enable.
		/// </summary>
		protected override string BuildString()
		{
			string s = base.BuildString();
			BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
			BuildStringHelper.SetAlarmSource(ref s, _AlarmSource);
			BuildStringHelper.SetEvent(ref s, "FIRE TC ENABLED");
			return s;
		}

		#endregion

		#region EventLog

		/// <summary>
		/// Event log category is a user action, as for the other alarm point messages.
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
