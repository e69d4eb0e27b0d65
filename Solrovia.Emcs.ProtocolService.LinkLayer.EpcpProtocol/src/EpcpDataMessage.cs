namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// One sub-message of an EPCP data message: the data of one upper-layer message.
	/// </summary>
	[Serializable]
	class EpcpDataSubMessage
	{
		private readonly byte[] messageBuffer;

		public EpcpDataSubMessage(byte[] messageBuffer)
		{
			this.messageBuffer = messageBuffer;
		}

		public byte[] MessageBuffer
		{
			get { return messageBuffer; }
		}
	}

	/// <summary>
	/// EPCP data message. Body: the number of sub-messages, then each sub-message as a length byte
	/// and its data. At most 31 sub-messages (the acknowledgement field has five bits) of at most
	/// 255 bytes, and MaxSize bytes in all.
	/// </summary>
	[Serializable]
	class EpcpDataMessage : EpcpMessage
	{
		public const int MaxSubMessages = 31;

		private List<EpcpDataSubMessage> subMessages = new List<EpcpDataSubMessage>();

		public EpcpDataMessage()
		{
			IsDataFieldIncluded = true;
			buildMessageBuffer();
		}

		/// <summary>
		/// Parses one whole frame; throws on a bad start, body or CRC.
		/// </summary>
		public EpcpDataMessage(byte[] frame)
		{
			int index = ParseHeader(frame);
			int start = UseGuardCharacter ? 1 : 0;
			int count = frame[index++];
			if (count > MaxSubMessages)
				throw new ArgumentException("Too many EPCP sub-messages.");

			for (int i = 0; i < count; i++)
			{
				int length = frame[index++];
				var data = new byte[length];
				Buffer.BlockCopy(frame, index, data, 0, length);
				index += length;
				subMessages.Add(new EpcpDataSubMessage(data));
			}

			CheckCrc(frame, start, index);
			buildMessageBuffer();
		}

		public IList<EpcpDataSubMessage> SubMessages
		{
			get { return subMessages; }
		}

		/// <summary>
		/// Adds data as the next sub-message; false when it does not fit. Null data adds nothing.
		/// </summary>
		public bool AppendSubMessage(byte[] data)
		{
			if (data == null)
				return true;

			if (subMessages.Count >= MaxSubMessages || data.Length > byte.MaxValue ||
				TotalByteCount + 1 + data.Length > MaxSize)
				return false;

			subMessages.Add(new EpcpDataSubMessage(data));
			buildMessageBuffer();
			return true;
		}

		/// <summary>
		/// Removes the first count sub-messages (the ones acknowledged); true when none is left.
		/// </summary>
		public bool RemoveSubMessages(int count)
		{
			subMessages.RemoveRange(0, Math.Min(count, subMessages.Count));
			buildMessageBuffer();
			return subMessages.Count == 0;
		}

		public override object Clone()
		{
			var copy = (EpcpDataMessage)MemberwiseClone();
			copy.subMessages = new List<EpcpDataSubMessage>(subMessages);
			copy.messageBuffer = (byte[])messageBuffer.Clone();
			return copy;
		}

		public override string DebugString()
		{
			return "Data " + subMessages.Count + " sub-messages " + base.DebugString();
		}

		/// <summary>
		/// Frame length of the data message starting at frame[0], or -1 while bytes are missing.
		/// </summary>
		internal static int GetFrameLength(byte[] data, int bodyStart)
		{
			int index = bodyStart;
			if (index >= data.Length)
				return -1;

			int count = data[index++];
			if (count > MaxSubMessages)
				throw new ArgumentException("Too many EPCP sub-messages.");

			for (int i = 0; i < count; i++)
			{
				if (index >= data.Length)
					return -1;
				index += 1 + data[index];
				if (index > MaxSize)
					throw new ArgumentException("EPCP data message too long.");
			}

			index += 2; // CRC
			return index <= data.Length ? index : -1;
		}

		private void buildMessageBuffer()
		{
			int length = 1;
			foreach (var subMessage in subMessages)
				length += 1 + subMessage.MessageBuffer.Length;

			var buffer = new byte[length];
			int index = 0;
			buffer[index++] = (byte)subMessages.Count;
			foreach (var subMessage in subMessages)
			{
				buffer[index++] = (byte)subMessage.MessageBuffer.Length;
				subMessage.MessageBuffer.CopyTo(buffer, index);
				index += subMessage.MessageBuffer.Length;
			}
			messageBuffer = buffer;
		}
	}
}
