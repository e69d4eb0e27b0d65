/*
 * Output message with id 1073 that reports one output as back to normal, addressed by unit, card,
 * address and output number. The OutputMessage base holds and parses those fields.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for OutputNormalMessage.
	/// </summary>
	public class OutputNormalMessage : OutputMessage
	{
		public OutputNormalMessage () : 
			base (1073, 0, 0, 0, 0)
		{
		}
		public OutputNormalMessage (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, 
			byte theAddress, byte theOutput) 
			: base (origin, dt, isSyncMessage, 1073, theControlUnit, theCard, 
			theAddress, theOutput)
		{
		}

		public OutputNormalMessage (ByteArrayReader  D) : base (D)
		{
		}
		public override string EventDescription
		{
			get
			{
				return GetEventDescription ();
			}
		}
		/// <summary>
		/// Cards 0 to 3 use the general normal pattern with all four numbers. Card 4 chooses by
		/// address: 0 and 1 use the R and S output patterns, 2 the BlockATROnCU text, and any other
		/// address the BlockFTROnCU text. Other cards give an empty string.
		/// </summary>
		private string GetEventDescription ()
		{
			switch (Card)
			{
				case 0 :
				case 1 :
				case 2 :
				case 3 :
					return string.Format (
						ResManager.EventPatternOutputNormal,
						Output, ControlUnit, Card, Address);
				case 4 :
					switch (Address)
					{
						case 0 :
							return string.Format (
								ResManager.EventPatternROutputNormal,
								Output, ControlUnit);
						case 1 :
							return string.Format (
								ResManager.EventPatternSOutputNormal,
								Output, ControlUnit);
						case 2 :
							return string.Format (
								ResManager.COMMAND_BlockATROnCU,
								ControlUnit);
						default :
							return string.Format (
								ResManager.COMMAND_BlockFTROnCU,
								ControlUnit);
					}
				default :
					return string.Empty;
			}
		}
	}
}
