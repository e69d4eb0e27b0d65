using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Messages.V2_8;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{
	/// <summary>
	/// Packed SSD data block for a display unit.
	/// </summary>
	public class RS485UnitSSDPackedDataMessage : DisplayUnitMessageV2
	{
		public ushort BlockId;
		public byte Data;

        /// <summary>
        /// How many times Data is repeated for this block.
        /// </summary>
        public ushort NumberOfRepeatedBlocks;
		/// <summary>
		/// Creation of message.
		/// </summary>
		public RS485UnitSSDPackedDataMessage(): base(MessageType.RS485UnitPackedSSDData, 0, 0, 3)
		{
            Data = 0;
            NumberOfRepeatedBlocks = 0;
            BlockId = 0;
		}
		/// <summary>
		/// Creation of message.
		/// </summary>
		public RS485UnitSSDPackedDataMessage(byte theDisplayUnit,  byte theControlUnit, byte theChannel, ushort theNumberOfRepeatedBlocks, byte theData, ushort theBlockId):
			base(MessageType.RS485UnitPackedSSDData, theDisplayUnit, theControlUnit, theChannel)
		{
            Data = theData;
            NumberOfRepeatedBlocks = theNumberOfRepeatedBlocks;
            BlockId = theBlockId;
		}
		/// <summary>
		/// Creation of message.
		/// </summary>
        public RS485UnitSSDPackedDataMessage(ByteArrayReader theData) :
            base(theData)
		{
			// Fields are read in the same order Put writes them: block id word, data byte, repeat
			// count word. Reordering either side breaks the wire format.
			BlockId = theData.NextWord();
            Data = theData.NextByte();
            NumberOfRepeatedBlocks = theData.NextWord();
        }
		
		/// <summary>
		/// Write the message into the byte array.
		/// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
		{
		 	// The base header must be written first, because the byte array reader constructor
		 	// consumes it before the fields of this class.
		 	base.Put(B);
			B.NextWord = BlockId;
            B.NextByte = Data;
            B.NextWord = NumberOfRepeatedBlocks;
		}

		public override string  EventDescription {
			get {
                return string.Format(Resources.EventPatternDUPackedSSDMessage, this.DisplayUnit, this.ControlUnit, this.BlockId, this.NumberOfRepeatedBlocks, this.Data); 
			}
		}
		/// <summary>
		/// Returns null, so this message produces no event log record.
		/// </summary>
		public override EventLogRecord GetEventLogRecord()
		{
			return null;
		}
        public override bool IsLoggedByFireAlarm { get { return false; } }
	}
    /// <summary>
	/// Request ending the SSD data transfer to a display unit.
	/// </summary>
	public class EndRS485UnitSSDDataRequest : DisplayUnitMessageV2
	{
        /// <summary>
		/// Creation of message.
		/// </summary>
        public EndRS485UnitSSDDataRequest(byte theDisplayUnit, byte theControlUnit, byte theChannel): base(MessageType.EndRS485SSDDataRequest, theDisplayUnit, theControlUnit, theChannel) { }
		/// <summary>
		/// Creation of message.
		/// </summary>
        public EndRS485UnitSSDDataRequest(): base(MessageType.EndRS485SSDDataRequest, 0, 0, 3) { }
		/// <summary>
		/// Creation of message.
		/// </summary>
		public EndRS485UnitSSDDataRequest(ByteArrayReader theData) : base(theData) { }

        public override string EventDescription
        {
            get
            {
                // Channel 3 selects the text pattern without a channel number; any other channel
                // selects the pattern that includes it.
                if (this.Channel == 3)
                {
                    return string.Format(ControlUnitTexts.Latest.Texts.EndDUSSDDataEventPattern, this.DisplayUnit, this.ControlUnit);
                }
                else
                {
                    return string.Format(ControlUnitTexts.Latest.Texts.EndDUSSDDataWithChannelEventPattern, this.DisplayUnit, this.Channel, this.ControlUnit);
                }
            }
        }
    }

	/// <summary>
	/// Reply to the end of the SSD data transfer, with the checksum status.
	/// </summary>
	public class EndRS485UnitSSDDataReply : DisplayUnitMessageV2
	{
		private ushort _Status;
		public ushort Status
		{
			get { return _Status; }
		}

		/// <summary>
		/// Creation of message.
		/// </summary>
        public EndRS485UnitSSDDataReply(byte cu, byte du, byte theChannel, bool fChecksumOK) : base(MessageType.EndRS485SSDDataReply, du, cu, theChannel)
		{
			// Status 0 means the checksum was OK and 1 means it was not.
			if (fChecksumOK)
				_Status = 0;
			else
				_Status = 1;
		}
		/// <summary>
		/// Creation of message.
		/// </summary>
        public EndRS485UnitSSDDataReply(ByteArrayReader theData) : base(theData)
		{
            // Status is read and written as a 16-bit word even though it holds only 0 or 1.
            _Status = theData.NextWord();
        }
		
		/// <summary>
		/// Write the message into the byte array.
		/// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
		{
		 	base.Put(B);
		 	B.NextWord = _Status;
		}

        public override string EventDescription
        {
            get
            {
				if(this.Channel == 3)
				{
					return string.Format(ControlUnitTexts.Latest.Texts.EndDUSSDDataEventPattern, this.DisplayUnit, this.ControlUnit);
				}
				else
				{
					return string.Format(ControlUnitTexts.Latest.Texts.EndDUSSDDataWithChannelEventPattern, this.DisplayUnit, this.Channel, this.ControlUnit);
				}
            }
        }
    }

	/// <summary>
	/// Request preparing a display unit for an SSD upload.
	/// </summary>
	public class PrepareRS485UnitSSDUploadRequest : DisplayUnitMessageV2
	{
        /// <summary>
		/// Creation of message.
		/// </summary>
        public PrepareRS485UnitSSDUploadRequest() : base(MessageType.PrepareRS485SSDUploadRequest, 0, 0, 3) { }
		/// <summary>
		/// Creation of message.
		/// </summary>
        public PrepareRS485UnitSSDUploadRequest(byte theDisplayUnit, byte theControlUnit, byte theChannel) : base(MessageType.PrepareRS485SSDUploadRequest, theDisplayUnit, theControlUnit, theChannel) { }
		/// <summary>
		/// Creation of message.
		/// </summary>
        public PrepareRS485UnitSSDUploadRequest(ByteArrayReader D) : base(D) { }
		
		/// <summary>
		/// Write the message into the byte array.
		/// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
		{
		 	base.Put(B);
		}

		/// <summary>
		/// The text depends on the channel: channel 3 leaves the channel out of the text, and any
		/// other channel includes it.
		/// </summary>
		public override string ToString()
		{
			if (this.Channel == 3)
			{
				return string.Format(ControlUnitTexts.Latest.Texts.PrepareDUSSDUploadEventPattern, this.DisplayUnit, this.ControlUnit);
			}
			else
			{
				return string.Format(ControlUnitTexts.Latest.Texts.PrepareDUSSDUploadWithChannelEventPattern, this.DisplayUnit, this.Channel, this.ControlUnit);
			}
		}

		/// <summary>
		/// The event text is the same string that ToString returns.
		/// </summary>
		public override string EventDescription => this.ToString();
    }
}
