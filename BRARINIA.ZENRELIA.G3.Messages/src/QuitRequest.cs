/*
 * Defines a quit request, message id 31001, with no payload; its string form carries only the
 * "QUIT" event label.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Summary description for QuitRequest.
	/// </summary>
	public class QuitRequest : Message
	{
		public const UInt16 MessageId=31001;

		public QuitRequest() : base((UInt16)MessageId)
		{
		}

		protected override String BuildString ()
		{
			string S = base.BuildString();
			BuildStringHelper.SetEvent(ref S, "QUIT");
			return S;
		}	
	}
}
