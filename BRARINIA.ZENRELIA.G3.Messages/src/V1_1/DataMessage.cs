/*
 * Stores every byte left after the base header and shows the bytes in hex after the message id.
 */
using System;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Common.Tools;


namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class DataMessage : Message
	{
		protected byte [] Data;

		public DataMessage () : base (0)
		{
			Data = new byte [0];
		}
		public DataMessage (ByteArrayReader  theData) : base (theData)
		{
			Data = new byte [theData.Remaining];
			int I = 0;
			while (theData.Remaining > 0)
			{
				Data[I++] = theData.NextByte();
			}
		}
		public override string EventDescription
		{
			get
			{
				string T = string.Format ("Id: {0:0000} {1}", ExtendedId, ResManager.Win128String_DATA);
				// Prints the smaller of the data size and the base Length, each byte as two hex
				// digits and a space, e.g. 10 gives "0A ".
				for (int I = 0; I < Math.Min (Data.Length, Length); I ++)
				{
					T +=  string.Format ("{0:X2} ", Data [I]);
				}
				return T;
			}
		}
	}
}
