namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for CommunicationFault.
	/// </summary>
	public class CommunicationFault : Message
	{
		/// <summary>
		/// Uses id 255, shared with other message types here.
		/// </summary>
		public CommunicationFault() : base (255)
		{
		}

	}
}
