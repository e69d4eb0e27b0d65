/*
 * Carries a fault for a loop unit tied to two alarm points, with message id 1723, and renders it
 * as a one-line description. After the base fields, the wire layout is technical number,
 * fault-type byte, zone-1 word, address-1 byte, zone-2 word, address-2 byte and 82 text bytes; the
 * reader constructor and Put must keep this order in step. Unlike the single-point message, there
 * is no device-type byte. FaultEventDescription chooses zone-only or zone-and-address patterns
 * depending on whether both addresses are zero.
 */
namespace BRARINIA.ZENRELIA.G3.Messages
{
	using System;
	using System.ComponentModel;

	using BRARINIA.ZENRELIA.Common.Tools;
	using BRARINIA.ZENRELIA.ControlUnitTexts;
	using BRARINIA.ZENRELIA.G3.Types;
	using BRARINIA.ZENRELIA.IMsgDev;
	using BRARINIA.ZENRELIA.Types;

	public class TwoAlarmPointsLoopUnitWithTextFaultMessage : FaultMessage
	{
		public const ushort MessageId = 1723;

		private const int textdatalength = 82;

		public eTwoAlarmPointsLoopUnitFaultType FaultType { get; set; }

		public TechnicalNumber TechNo { get; set; }

		[Description("The zone of the first alarmpoint.")]
		[Category("Location")]
		[Browsable(true)]
		public ushort Zone1 { get; set; }

		[Description("The address of the first alarmpoint.")]
		[Category("Location")]
		[Browsable(true)]
		public byte Address1 { get; set; }

		[Description("The zone of the second alarmpoint.")]
		[Category("Location")]
		[Browsable(true)]
		public ushort Zone2 { get; set; }

		[Description("The address of the second alarmpoint.")]
		[Category("Location")]
		[Browsable(true)]
		public byte Address2 { get; set; }

		public override TechnicalNumber GetTechnicalNumberParameter()
		{
			return this.TechNo;
		}

		/// <summary>
		/// The base class and the event log treat the first alarm point as the message's main
		/// location; the second one is reported only through the Zone2 and Address2 accessors.
		/// </summary>
		public override int GetZoneParameter()
		{
			return this.Zone1;
		}

		public override int GetAddressParameter()
		{
			return this.Address1;
		}

		public override int GetZone2Parameter()
		{
			return this.Zone2;
		}

		public override int GetAddress2Parameter()
		{
			return this.Address2;
		}

		public override eTwoAlarmPointsLoopUnitFaultType GetTwoAlarmPointsLoopUnitFaultTypeParameter()
		{
			return this.FaultType;
		}

		/// <summary>
		/// The field initializer has already created a text array; it is replaced here by a fresh
		/// 82-byte array, which the loop then fills from the stream.
		/// </summary>
		public TwoAlarmPointsLoopUnitWithTextFaultMessage(ByteArrayReader theData, FaultState theState)
			: base(theData, theState)
		{
			this.textdata = new byte[82];
			this.TechNo = new TechnicalNumber();
			this.TechNo.FromByteArrayReader(theData);
			this.FaultType = (eTwoAlarmPointsLoopUnitFaultType)theData.NextByte();
			this.Zone1 = theData.NextWord();
			this.Address1 = theData.NextByte();
			this.Zone2 = theData.NextWord();
			this.Address2 = theData.NextByte();
			for (int i = 0; i < 82; i++)
			{
				this.textdata[i] = theData.NextByte();
			}
		}

		/// <summary>
		/// Although declared after the constructors, this field initializer runs before any
		/// constructor body, so the sending constructor leaves 82 zero bytes here.
		/// </summary>
		private readonly byte[] textdata = new byte[82];

		/// <summary>
		/// Builds a message for sending with id 1713's sibling id 1723; the text block stays all
		/// zeros.
		/// </summary>
		public TwoAlarmPointsLoopUnitWithTextFaultMessage(TechnicalNumber techno, eTwoAlarmPointsLoopUnitFaultType faulttype, ushort zone1, byte address1, ushort zone2, byte address2, byte state)
			: base(1723, state)
		{
			this.TechNo = techno;
			this.FaultType = faulttype;
			this.Zone1 = zone1;
			this.Address1 = address1;
			this.Zone2 = zone2;
			this.Address2 = address2;
		}

		/// <summary>
		/// Each zone is written as a word and each address as one byte, in the same order the
		/// reader constructor reads them.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			this.TechNo.ToByteArrayWriter(B);
			B.NextByte = (byte)this.FaultType;
			B.NextWord = this.Zone1;
			B.NextByte = this.Address1;
			B.NextWord = this.Zone2;
			B.NextByte = this.Address2;
			for (int i = 0; i < 82; i++)
			{
				B.NextByte = this.textdata[i];
			}
		}

		public override EventLogRecord GetEventLogRecord()
		{
			EventLogRecord eventLogRecord = base.GetEventLogRecord();
			eventLogRecord.Zone = this.Zone1;
			eventLogRecord.Address = this.Address1;
			return eventLogRecord;
		}

		public override string FaultEventDescription
		{
			get
			{
				// Both addresses must be zero to select the zone-only patterns: zones 5 and 7 give
				// arguments 5, 7 and "". A single nonzero address, such as Address1 0 with
				// Address2 4, moves to the zone-and-address patterns.
				if (this.Address1 == 0 && this.Address2 == 0)
				{
					switch (this.FaultType)
					{
					case eTwoAlarmPointsLoopUnitFaultType.AspectNotCalibrated:
						return string.Format(Latest.Texts.AspectNotCalibratedDoubleAddressOnlyZoneFault, this.Zone1, this.Zone2, "").Trim();
					case eTwoAlarmPointsLoopUnitFaultType.Aspect:
						return string.Format(Latest.Texts.GeneralAspectDoubleAddressOnlyZoneFault, this.Zone1, this.Zone2, "").Trim();
					case eTwoAlarmPointsLoopUnitFaultType.Sensor:
						return string.Format(Latest.Texts.GeneralSensorLoopUnitDoubleAddressOnlyZoneFault, this.Zone1, this.Zone2, "").Trim();
					case eTwoAlarmPointsLoopUnitFaultType.WrongType:
						return string.Format(Latest.Texts.LoopUnitWrongTypeDoubleAddressOnlyZoneFault, this.Zone1, this.Zone2, "").Trim();
					case eTwoAlarmPointsLoopUnitFaultType.NoReply:
						return string.Format(Latest.Texts.NoReplyLoopUnitDoubleAddressOnlyZoneFault, this.Zone1, this.Zone2, "").Trim();
					}
					// Fault types without a zone-only pattern produce an empty description.
					return string.Empty;
				}
				// Each pattern gets zone 1, address 1, zone 2, address 2 and a trailing empty
				// string; Trim removes spacing left by the empty argument.
				switch (this.FaultType)
				{
				case eTwoAlarmPointsLoopUnitFaultType.AspectNotCalibrated:
					return string.Format(Latest.Texts.AspectNotCalibratedDoubleAddressFault, new object[]
					{
							this.Zone1,
							this.Address1,
							this.Zone2,
							this.Address2,
							""
					}).Trim();
				case eTwoAlarmPointsLoopUnitFaultType.Aspect:
					return string.Format(Latest.Texts.GeneralAspectDoubleAddressFault, new object[]
					{
							this.Zone1,
							this.Address1,
							this.Zone2,
							this.Address2,
							""
					}).Trim();
				case eTwoAlarmPointsLoopUnitFaultType.Sensor:
					return string.Format(Latest.Texts.GeneralSensorLoopUnitDoubleAddressFault, new object[]
					{
							this.Zone1,
							this.Address1,
							this.Zone2,
							this.Address2,
							""
					}).Trim();
				case eTwoAlarmPointsLoopUnitFaultType.WrongType:
					return string.Format(Latest.Texts.LoopUnitWrongTypeDoubleAddressFault, new object[]
					{
							this.Zone1,
							this.Address1,
							this.Zone2,
							this.Address2,
							""
					}).Trim();
				case eTwoAlarmPointsLoopUnitFaultType.NoReply:
					return string.Format(Latest.Texts.NoReplyLoopUnitDoubleAddressFault, new object[]
					{
							this.Zone1,
							this.Address1,
							this.Zone2,
							this.Address2,
							""
					}).Trim();
				}
				// Fault types outside the five handled ones produce an empty description here too.
				return string.Empty;
			}
		}
	}
}
