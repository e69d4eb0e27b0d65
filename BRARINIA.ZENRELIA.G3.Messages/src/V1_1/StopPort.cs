namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for StopPort.
	/// </summary>
	public class StopPort : Message
	{
		/// <summary>
		/// Uses id 255, which other message types here also use.
		/// </summary>
		public StopPort() : base (255)
		{
		}

	}
}
