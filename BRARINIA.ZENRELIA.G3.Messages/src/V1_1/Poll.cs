/*
 * Message with id 0 and no fields, described by the poll resource string.
 */
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for Poll.
	/// </summary>
	public class Poll : Message
	{
		public Poll() : base (0)
		{
		}
		public override string EventDescription
		{
			get
			{
				return ResManager.Win128String_POLL;
			}
		}
		protected override string BuildString()
		{
			string T = base.BuildString ();
			// Labels the built text "PING" on top of the base fields.
			BuildStringHelper.SetEvent (ref T, "PING");
			return T;
		}
	}
}
