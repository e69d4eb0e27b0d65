/*
 * Models an EPCP link-layer frame with this layout: an optional guard byte, a start-of-text byte,
 * a 16-bit big-endian control word, a payload held by subclasses in messageBuffer, and a two-byte
 * CCITT CRC-16. The control word packs poll, acknowledgement, sequence and transmitter fields,
 * which the properties read and write through BytePacker. To parse, subclasses call ParseHeader to
 * get the offset where their payload starts and CheckCrc to validate it. To build, they fill
 * messageBuffer and then call GetBytes. The static helpers let a receiver find and classify a
 * frame in raw bytes before it builds one.
 */
using System;
using System.Text;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Utilities;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	/// <summary>
	/// A generic EPCP message capable of containing sub-messages.
	/// </summary>
	[Serializable]
	abstract class EpcpMessage : ICloneable
	{
		private const byte StartOfText = 170;

		/// <summary>
		/// The control word is laid out from the low bit up: bits 0-4 hold acks, bit 5 the data
		/// flag, bits 6-7 the poll response, bits 8-11 the transmitter id, bit 12 the Tx sequence,
		/// bit 13 the Rx sequence and bits 14-15 the poll method.
		/// </summary>
		private const int subMessagesAcknowledgedBitCount = 5;
		private const int subMessagesAcknowledgedBitOffset = 0;
		private const int dataFieldBitOffset = 5;
		private const int pollResponseMethodBitCount = 2;
		private const int pollResponseMethodBitOffset = 6;
		private const int transmitterIdBitCount = 4;
		private const int transmitterIdBitOffset = 8;
		private const int transmitSequenceBitOffset = 12;
		private const int receiveSequenceBitOffset = 13;
		private const int pollMethodBitCount = 2;
		private const int pollMethodBitOffset = 14;

		/// <summary>
		/// CheckCrc and GetBytes share this one static generator, so parsing and building agree on
		/// the checksum.
		/// </summary>
		private static IChecksum crcGenerator = new CcittCrc16();

		static public int FindStartOfEpcpMessage(byte[] data)
		{
			// Returns -1 when no start-of-text byte is present, otherwise the index of the first
			// one.
			return Array.IndexOf(data, EpcpMessage.StartOfText, 0);
		}

		static public bool IsEpcpDataMessage(byte[] data)
		{
			// Skips the optional guard byte and the start-of-text byte, then one more byte to
			// reach the second control byte, which is data[2] without a guard or data[3] with one.
			// Because the control word is big-endian, that byte holds bits 0-7, so its bit 5 is
			// the data-field flag.
			int start = 0;
			if (data[0] == GuardCharacter)
				start++;

			start++; // start of text
			start++; // control data bytes
			byte controlDataByte = data[start];

			return BytePacker.IsBitSet((ushort)controlDataByte, dataFieldBitOffset);
		}

		public abstract object Clone();

		#region Exposed Protocol Fields

		public enum PollType : byte
		{
			NotIncluded = (byte)0x00,
			Poll = (byte)0x01,
			PollWithResetSequence = (byte)0x02,
			XOffPoll = (byte)0x03
		}

		private ushort controlData;
		private bool useGuardByte = false;

		private static ushort ClearField(ushort data, int bitCount, int bitOffset)
		{
			return (ushort)(data & ~(((1 << bitCount) - 1) << bitOffset));
		}

		public bool UseGuardCharacter
		{
			get { return useGuardByte; }
			set { useGuardByte = value; }
		}

		public virtual int TotalByteCount
		{
			get
			{
				int count = 5; // start char, control data (2), crc (2)
				if (UseGuardCharacter) count += 1;
				// The payload adds nothing to the count while messageBuffer is unset.
				if (messageBuffer != null)
					count += messageBuffer.Length;

				return count;
			}
		}

		public PollType PollMethod
		{
			get { return (PollType)BytePacker.UnpackUInt16(controlData, pollMethodBitCount, pollMethodBitOffset); }
			// Setters in this group clear the field's bits before ORing the new value in.
			set { controlData = (ushort)(ClearField(controlData, pollMethodBitCount, pollMethodBitOffset) | BytePacker.PackUInt16((byte)value, pollMethodBitCount, pollMethodBitOffset)); }
		}

		public bool IsReceiveSequenceNumberSet
		{
			get { return BytePacker.IsBitSet(controlData, receiveSequenceBitOffset); }
			set
			{
				if (value)
					controlData = BytePacker.SetBit(controlData, receiveSequenceBitOffset);
				else
					controlData = BytePacker.ResetBit(controlData, receiveSequenceBitOffset);
			}
		}

		public bool IsTransmitSequenceNumberSet
		{
			get { return BytePacker.IsBitSet(controlData, transmitSequenceBitOffset); }
			set
			{
				if (value)
					controlData = BytePacker.SetBit(controlData, transmitSequenceBitOffset);
				else
					controlData = BytePacker.ResetBit(controlData, transmitSequenceBitOffset);
			}
		}

		public byte TransmitterId
		{
			get { return (byte)BytePacker.UnpackUInt16(controlData, transmitterIdBitCount, transmitterIdBitOffset); }
			set { controlData = (ushort)(ClearField(controlData, transmitterIdBitCount, transmitterIdBitOffset) | BytePacker.PackUInt16((byte)value, transmitterIdBitCount, transmitterIdBitOffset)); }
		}

		public PollType PollResponseMethod
		{
			get { return (PollType)BytePacker.UnpackUInt16(controlData, pollResponseMethodBitCount, pollResponseMethodBitOffset); }
			set { controlData = (ushort)(ClearField(controlData, pollResponseMethodBitCount, pollResponseMethodBitOffset) | BytePacker.PackUInt16((byte)value, pollResponseMethodBitCount, pollResponseMethodBitOffset)); }
		}

		public bool IsDataFieldIncluded
		{
			get { return BytePacker.IsBitSet(controlData, dataFieldBitOffset); }
			set
			{
				if (value)
					controlData = BytePacker.SetBit(controlData, dataFieldBitOffset);
				else
					controlData = BytePacker.ResetBit(controlData, dataFieldBitOffset);
			}
		}

		public byte SubMessagesAcknowledgedInLastMessage
		{
			get { return BytePacker.UnpackUInt16(controlData, subMessagesAcknowledgedBitCount, subMessagesAcknowledgedBitOffset); }
			set { controlData = (ushort)(ClearField(controlData, subMessagesAcknowledgedBitCount, subMessagesAcknowledgedBitOffset) | BytePacker.PackUInt16(value, subMessagesAcknowledgedBitCount, subMessagesAcknowledgedBitOffset)); }
		}

		#endregion

		protected byte[] messageBuffer = null;

		protected const byte GuardCharacter = (byte)0xFF;

		public const int MinSize = 8;
		public const int MaxSize = 500;

		protected int ParseHeader(byte[] messageData)
		{
			int index = 0;

			// Records a leading guard byte, but never clears UseGuardCharacter when the guard is
			// absent.
			if (messageData[0] == GuardCharacter)
			{
				useGuardByte = true;
				index++;
			}

			if (messageData[index++] != StartOfText)
				throw new System.DataMisalignedException("EPCP Message Start of text not present.");

			controlData = BytePacker.ToUInt16FromBigEndian(messageData, index);
			index += 2; // Size of control data field.

			// The returned offset is that of the first payload byte: 3 without a guard byte, 4
			// with one.
			return index;
		}

		protected static void CheckCrc(byte[] data, int startIndex, int crcOffset)
		{
			byte[] messageCrc = new byte[2];
			Buffer.BlockCopy(data, crcOffset, messageCrc, 0, 2);
			// Checksums the bytes from startIndex up to, but not including, crcOffset and compares
			// the result with the two bytes stored at crcOffset; a mismatch throws
			// ArgumentException.
			byte[] computedCrc = crcGenerator.ComputeChecksum(data, startIndex, crcOffset - startIndex);

			if (messageCrc.AreContentsEqual(computedCrc) == false)
				throw new ArgumentException("CRC failed on EPCP Message.");
		}

		public virtual byte[] GetBytes()
		{
			// messageBuffer must be set before this call. The extra 5 bytes are the start of text,
			// the control word and the CRC.
			int size = messageBuffer.Length + 5;
			if (UseGuardCharacter)
				size += 1;

			byte[] messageData = new byte[size];
			int index = 0;

			if (UseGuardCharacter)
				messageData[index++] = GuardCharacter;

			messageData[index++] = StartOfText;
			BytePacker.GetBigEndianBytes(controlData).CopyTo(messageData, index);
			index += 2;

			messageBuffer.CopyTo(messageData, index);
			index += messageBuffer.Length;

			byte[] crc = null;
			// The CRC covers the start of text, the control word and the payload, but not the
			// guard byte. Example: a 10-byte payload with a guard gives a 16-byte frame, with the
			// CRC taken over indices 1-13 and written at 14-15.
			if (UseGuardCharacter)
				crc = crcGenerator.ComputeChecksum(messageData, 1, messageBuffer.Length + 3);
			else
				crc = crcGenerator.ComputeChecksum(messageData, 0, messageBuffer.Length + 3);

			if (crc != null)
				crc.CopyTo(messageData, index);

			return messageData;
		}

		public virtual string DebugString()
		{
			StringBuilder returnString = new StringBuilder();

			// Example output: "Poll Poll response, 2 acks (Tx: 1 Rx: 0)"; the poll fields print
			// their enum names.
			if (PollMethod != PollType.NotIncluded)
			{
				returnString.Append(PollMethod);
				returnString.Append(" ");
			}

			if (PollResponseMethod != PollType.NotIncluded)
			{
				returnString.Append(PollResponseMethod);
				returnString.Append(" response");
			}
			if (SubMessagesAcknowledgedInLastMessage > 0)
			{
				returnString.Append(", ");
				returnString.Append(SubMessagesAcknowledgedInLastMessage);
				returnString.Append(" acks");
			}

			returnString.Append(" (Tx: ");
			if (IsTransmitSequenceNumberSet)
				returnString.Append("1");
			else
				returnString.Append("0");
			returnString.Append(" Rx: ");
			if (IsReceiveSequenceNumberSet)
				returnString.Append("1");
			else
				returnString.Append("0");
			returnString.Append(")");

			return returnString.ToString();
		}
	}
}
