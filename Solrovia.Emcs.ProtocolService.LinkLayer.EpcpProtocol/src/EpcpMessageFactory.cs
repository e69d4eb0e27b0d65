namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System;
	using System.IO;

	using Solrovia.Emcs.ProtocolService.CommonProtocol;

	/// <summary>
	/// Reads EPCP frames for the message builder and writes them. A frame is an optional guard
	/// byte, the start byte, the control field, the body of a data or control message and a CRC.
	/// </summary>
	class EpcpMessageFactory : IProtocolTranslator<EpcpMessage>
	{
		private static readonly byte[] startOfText = { 170 };
		private const byte guardCharacter = 0xFF;

		public byte[] GetStartOfText()
		{
			return startOfText;
		}

		public EpcpMessage ToMessage(byte[] data)
		{
			return ToMessage(new MemoryStream(data));
		}

		/// <summary>
		/// Returns null, with the stream put back to its start, while the frame is incomplete;
		/// throws DataMisalignedException or ArgumentException for a bad frame.
		/// </summary>
		public EpcpMessage ToMessage(Stream data)
		{
			long start = data.Position;
			var buffer = new byte[data.Length - start];
			data.Read(buffer, 0, buffer.Length);

			int headerStart = (buffer.Length > 0 && buffer[0] == guardCharacter) ? 1 : 0;
			if (buffer.Length < headerStart + 3)
			{
				data.Position = start;
				return null;
			}
			if (buffer[headerStart] != startOfText[0])
				throw new DataMisalignedException("EPCP Message Start of text not present.");

			bool isData = EpcpMessage.IsEpcpDataMessage(buffer);
			int frameLength = isData
				? EpcpDataMessage.GetFrameLength(buffer, headerStart + 3)
				: EpcpControlMessage.GetFrameLength(buffer, headerStart + 3);
			if (frameLength < 0)
			{
				data.Position = start;
				return null;
			}

			var frame = new byte[frameLength];
			Buffer.BlockCopy(buffer, 0, frame, 0, frameLength);
			data.Position = start + frameLength;

			if (isData)
				return new EpcpDataMessage(frame);
			return new EpcpControlMessage(frame);
		}

		public byte[] GetBytes(EpcpMessage message)
		{
			return message.GetBytes();
		}
	}
}
