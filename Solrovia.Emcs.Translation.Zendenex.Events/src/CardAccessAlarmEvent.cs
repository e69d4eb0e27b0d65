/*
 * Represents a card access alarm event as a Zendenex message whose first three bytes are a status
 * and two card number bytes, followed by a timestamp. An instance takes one of two forms. With
 * extra parameters, it is built from a SolroviaCardNumber plus area, reader and access point
 * details. Without them, it is built from a 16-bit card number and a reader number kept in a
 * private field. HasExtraParameters selects the form and controls the byte size, the layout that
 * GetBytes writes and the byte-array constructor reads, and whether the reader goes into
 * serialization data. The property getters fall back to zero, false or null when extra parameters
 * are absent.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
	[Serializable]
	public sealed class CardAccessAlarmEvent : ZendenexEventExtraParameters<CardAccessEventExtraParameters>
	{
		#region Private members

		private const string readerNumberTag = "readerNumber";

		/// <summary>
		/// Zero-based reader index, used only in the form without extra parameters; ReaderNumber
		/// adds one back.
		/// </summary>
		private readonly byte reader;

		#endregion

		#region Protected members

		protected override ReadOnlyCollection<string> FieldTags
		{
			get { return new ReadOnlyCollection<string>(tags); }
		}

		#endregion

		#region Private members

		/// <summary>
		/// Tags for the three leading message bytes, in byte order: status at 0, card number high
		/// at 1 and low at 2.
		/// </summary>
		private static readonly string[] tags = { "status", "cardNumberHigh", "cardNumberLow" };

		#endregion

		#region Private methods

		private CardAccessAlarmEvent(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// The reader is only written to serialization data when there are no extra parameters,
			// so it is only read back in that case; otherwise it stays 0.
			if (!HasExtraParameters)
				reader = (byte)info.GetValue(readerNumberTag, typeof(byte));
		}

		private int calculateByteSize() 
		{
			int initSize = base.ByteSize;

			if (HasExtraParameters)
				return initSize; 

			// Adds one byte for the reader, which follows the base message when there are no extra
			// parameters.
			return initSize + 1;
		}

		#endregion

		#region Public methods

		public CardAccessAlarmEvent(byte[] messageData)
			: base(messageData, CardAccessEventExtraParameters.Create)
		{
			if (messageData == null)
				throw new ArgumentNullException("messageData");

			if (!HasExtraParameters)
			{
				// The reader byte sits directly after the base message, at offset base.ByteSize,
				// and the date is then read from the offset just past it.
				reader = messageData[base.ByteSize];
				TrySaveDate(messageData, calculateByteSize());
			}
		}

		public override int ByteSize
		{
			get { return calculateByteSize();}
		}
		private static byte[] packData(CardAccessStatusType status, SolroviaCardNumber cardNumber, Timestamp time)
		{
			// BitConverter output follows machine byte order; indexes 1 and 0 are packed as the
			// high and low card number bytes.
			var cardNumberBytes = BitConverter.GetBytes(cardNumber.CardNumber64);

			// A null time gives a zero timestamp, though the constructors here always pass a
			// non-null one.
			var t = time == null ? new Timestamp(0, 0, 0, true) : new Timestamp(time.Hours, time.Minutes, time.Seconds, true);

			return BytePacker.ByteConcatenate(
				new[] { (byte)status, cardNumberBytes[1], cardNumberBytes[0] },
				t.GetBytes()
			);
		}

		public CardAccessAlarmEvent(CardAccessStatusType status,SolroviaCardNumber cardNumber, byte area, byte readerLogicalNumber, DateTime time)
			: base(packData(status, cardNumber, new Timestamp(time, true)), new CardAccessEventExtraParameters(cardNumber, area, readerLogicalNumber), new DateStamp(time))
		{
			
		}

		public CardAccessAlarmEvent(CardAccessStatusType status, SolroviaCardNumber cardNumber, byte area, byte readerLogicalNumber, byte controllerId, byte captureId, DateTime time)
			: base(packData(status, cardNumber, new Timestamp(time, true)), new CardAccessEventExtraParameters(cardNumber, area, readerLogicalNumber, controllerId, captureId), new DateStamp(time))
		{

		}

		public CardAccessAlarmEvent(CardAccessStatusType status, SolroviaCardNumber cardNumber, byte area, byte readerLogicalNumber, byte controllerId, byte captureId, int accessPointId, bool isOutReader, CardAccessPointType accessPointType, DateTime time)
			: base(packData(status, cardNumber, new Timestamp(time, true)), new CardAccessEventExtraParameters(cardNumber, area, readerLogicalNumber, controllerId, captureId, accessPointId, isOutReader, accessPointType), new DateStamp(time))
		{

		}

		private static byte[] packData(CardAccessStatusType cardAccessStatus, ushort cardNumber, Timestamp time)
		{
			// Same three-byte-plus-timestamp layout as the other packData, but the 16-bit card
			// number is written big-endian and the Timestamp is built with false.
			var t = time == null ? new Timestamp(0,0,0,false) : new Timestamp(time.Hours, time.Minutes, time.Seconds, false);
			return BytePacker.ByteConcatenate(new []{(byte)cardAccessStatus },BytePacker.GetBigEndianBytes(cardNumber),t.GetBytes());
		}
		public CardAccessAlarmEvent(CardAccessStatusType status, uint code, ushort facility, byte issue, byte area, byte readerLogicalNumber, byte controllerId, byte captureId,
			int accessPointId, bool isOutReader, CardAccessPointType accessPointType, DateTime time)
			: this(status, new SolroviaCardNumber(code, facility, issue), area, readerLogicalNumber, controllerId, captureId, accessPointId, isOutReader, accessPointType, time)
		{
			
		}

		public CardAccessAlarmEvent(CardAccessStatusType cardAccessStatus, ushort cardNumber, byte readerNumber, DateTime time)
			: base(packData(cardAccessStatus, cardNumber, new Timestamp(time, false)))
		{
			// Stores the reader zero-based with 0 clamped: readerNumber 3 is stored as 2 and reads
			// back as 3, while both 0 and 1 read back as ReaderNumber 1.
			reader = (readerNumber > 0) ? (byte)(readerNumber - 1) : (byte)0;
			Date = new DateStamp(time);
		}

		[KeyProperty]
		public CardAccessStatusType Status { get { return (CardAccessStatusType)GetMessageByte(0); } }
		/// <summary>
		/// Without extra parameters the facility, issue and extra bytes are all 0, so only the two
		/// message bytes contribute.
		/// </summary>
		public SolroviaCardNumber CardNumber { get { return new SolroviaCardNumber(Facility, IssueNumber, CardNumberLow, CardNumberHigh, CardNumberExtra2, CardNumberExtra3, CardNumberExtra4);} }
		public byte CardNumberHigh { get { return GetMessageByte(1); } }
		public byte CardNumberLow { get { return GetMessageByte(2);} }
		public int ReaderNumber { get { return HasExtraParameters ? ReaderLogicalNumber:reader + 1;} }
		public int ReaderLogicalNumber {get { return ExtraParameters == null ? 0 : ExtraParameters.ReaderLogicalNumber;}}
		public byte IssueNumber { get { return ExtraParameters == null ? (byte) 0 : ExtraParameters.Issue; } }
		public UInt16 Facility { get { return ExtraParameters == null ? (ushort) 0 : ExtraParameters.Facility; } }
		public byte ControllerNumber { get { return ExtraParameters == null ? (byte)0 : ExtraParameters.ControllerNumber; } }
		public byte CaptureId { get { return ExtraParameters == null ? (byte)0 : ExtraParameters.CaptureId; } }
		public int AccessPointId { get { return ExtraParameters == null ? 0:ExtraParameters.AccessPointId; } }
		public CardAccessPointType AccessPointType { get { return ExtraParameters == null ? 0 : ExtraParameters.AccessPointType; } }
		public bool IsOutReader { get { return ExtraParameters != null && ExtraParameters.IsOutReader; } }

		public byte CardNumberExtra2 { get { return ExtraParameters == null ? (byte) 0 : ExtraParameters.CardNumberExtra2;} }
		public byte CardNumberExtra3 { get { return ExtraParameters == null ? (byte)0 : ExtraParameters.CardNumberExtra3; } }
		public byte CardNumberExtra4 { get { return ExtraParameters == null ? (byte)0 : ExtraParameters.CardNumberExtra4; } }

		/// <summary>
		/// Null without extra parameters; otherwise the card number bytes followed by
		/// CardNumberExtra5.
		/// </summary>
		public byte[] RawCardData { get {return ExtraParameters == null ? null : CardNumber.GetBytes().Concat(ExtraParameters.CardNumberExtra5).ToArray(); } }
	
		public override ZendenexFunctionCode FunctionCode
		{
			get { return ZendenexFunctionCode.CardAccessAlarmEvent; }
		}

		public override byte[] GetBytes()
		{
			var messageBytes = base.GetBytes();
			if (HasExtraParameters)
				return messageBytes; 
			
			var timeBytes = Date != null ? Date.GetBytes() : null;
			if (timeBytes != null)
			{
				// Trims the date bytes off the end of the base output so the reader can be placed
				// before them. For example, with a 10-byte base output and a 3-byte date, the
				// first 7 bytes are kept, then the reader, then the 3 date bytes, matching the
				// offsets the byte-array constructor reads.
				var temp = new byte[messageBytes.Length - timeBytes.Length];
				Buffer.BlockCopy(messageBytes, 0, temp, 0, temp.Length);
				messageBytes = temp;
			}
			return BytePacker.ByteConcatenate(messageBytes, new[] { reader }, timeBytes);
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			base.GetObjectData(info, context);
			// Serialize extra properties if event doesn't have ExtraParameters property
			if (!HasExtraParameters)
				info.AddValue(readerNumberTag, reader); 
		}

		public override string ToDebugString()
		{
			return base.ToDebugString() + Status.ToString() + ", " + CardNumber.ToDebugString();
		}
		#endregion
	}
}
