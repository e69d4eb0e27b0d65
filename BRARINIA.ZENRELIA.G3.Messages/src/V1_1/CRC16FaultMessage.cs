/*
 * Carries a byte block together with a computed and a received CRC-16 value, under message id 0.
 * It copies the bytes it is given and describes itself as both CRC values followed by each byte,
 * formatted through a resource pattern.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class CRC16FaultMessage : Message
	{
		protected byte[] Data;
		private ushort ComputedCRC;
		private ushort ReceivedCRC;

		public CRC16FaultMessage() : base(0)
		{
			ComputedCRC = 0;
			ReceivedCRC = 0;
			Data = new byte[0];
		}

		/// <summary>
		/// The data is copied, so the caller can reuse its array.
		/// </summary>
		public CRC16FaultMessage(byte[] theData, ushort theComputedCRC, ushort theReceivedCRC) : base(0)
		{
			ComputedCRC = theComputedCRC;
			ReceivedCRC = theReceivedCRC;
			Data = new byte[theData.Length];
			theData.CopyTo(Data, 0);
		}

		public override string EventDescription
		{
			get
			{
				string s = "";
				// Builds the byte listing by formatting each byte with the same pattern and
				// appending them in order. An empty block yields an empty listing.
				for(int i = 0; i<Data.Length; i++)
				{
					s += string.Format(ResManager.Win128String_0000, Data[i]);
				}
				return ResManager.Win128String_COMPUTEDCRC16 + ComputedCRC.ToString() + ResManager.Win128String_RECEIVEDCRC16 + ReceivedCRC.ToString() + ResManager.Win128String_DATA1 + s;
			}
		}
	}
}
