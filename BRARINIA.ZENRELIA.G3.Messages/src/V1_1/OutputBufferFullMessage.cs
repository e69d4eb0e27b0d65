/*
 * Message that carries one buffer byte after the base header, with id 9907 by default. The byte is
 * read right after the header fields and written after base.Put. ToString formats it with a
 * resource pattern whatever the Raw switch says; with one payload byte, GetData adds a pad byte.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class OutputBufferFullMessage : Message
	{
		protected byte _Buffer;
		
		public byte Buffer
		{
			get { return _Buffer; }
			set { _Buffer = value; }
		}

		public OutputBufferFullMessage(ushort Id,byte theBuffer)
            : base(Id)
		{
			_Buffer=theBuffer;
		}
		
		public OutputBufferFullMessage()
			: base((ushort)9907)
		{
			_Buffer = 0;
		}

		public OutputBufferFullMessage(ByteArrayReader D)
            : base(D)
		{
			_Buffer=D.NextByte();
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextByte=_Buffer;
		}
		public override string ToString()
		{
			return String.Format(ResManager.OutputBufferFullPattern,_Buffer);
		}
	}
}
