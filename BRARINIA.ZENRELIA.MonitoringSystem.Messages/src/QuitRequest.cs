/*
 * Request with no payload: its string is the base message string with the event set to QUIT.
 */
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.MonitoringSystem.Messages
{
	public class QuitRequest: Message
	{
		public const ushort MessageId = 32005;

		public QuitRequest() : base(MessageId)
		{
		}
		protected override string BuildString()
		{
			string S = base.BuildString();

			BuildStringHelper.SetEvent(ref S, "QUIT");
			return S;
		}
	}
}
