/*
 * Sign-on reply with message ID 1091 that carries a 32-bit random value after the control unit
 * message fields and has a localized event description.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class SignOnReply : ControlUnitMessage
	{
		private uint mRandom;

		public uint Random
		{
			get { return this.mRandom; }
		}

		/// <summary>
		/// The parameterless form uses control unit 0 and a random value of zero.
		/// </summary>
		public SignOnReply() : base(1091, 0)
		{
			this.mRandom = 0;
		}

		public SignOnReply(byte CU, uint random) : base(1091, CU)
		{
			this.mRandom = random;
		}

		public SignOnReply(ByteArrayReader theData) : base(theData)
		{
			// Read after the base fields, in the same order that Put writes them.
			this.mRandom = theData.NextLongWord();
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextLongWord = this.mRandom;
		}

		public override string EventDescription
		{
			get
			{
				return ResManager.Win128String_SIGNONREPLY;
			}
		}
	}
}
