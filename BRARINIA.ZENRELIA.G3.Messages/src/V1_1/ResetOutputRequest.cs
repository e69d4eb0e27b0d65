/*
 * Output message with id 1071 that addresses one output by unit, card, address and output number.
 * The OutputMessage base holds, parses and writes those fields.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ResetOutputRequest.
	/// </summary>
	public class ResetOutputRequest : OutputMessage
	{
		public ResetOutputRequest () : 
			base (1071, 0, 0, 0, 0)
		{
		}

		public ResetOutputRequest (byte theControlUnit, byte theCard, 
			byte theAddress, byte theOutput) : base (1071, theControlUnit, theCard, 
			theAddress, theOutput)
		{
		}
		public ResetOutputRequest (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, 
			byte theAddress, byte theOutput) : base (origin, dt, isSyncMessage, 1071, theControlUnit, theCard, 
			theAddress, theOutput)
		{
		}
		public ResetOutputRequest (ByteArrayReader  D) : base (D)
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
		/// Cards 0 to 3 use the general reset pattern with output, unit, card and address. Card 4
		/// chooses by address: 0 and 1 use the ResetROutput and ResetSOutput patterns, 2 the
		/// BlockATROnCU text, and any other address the BlockFTROnCU text. Other cards give an
		/// empty string.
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
						ResManager.COMMAND_ResetOutput,
						Output, ControlUnit, Card, Address);
				case 4 :
					switch (Address)
					{
						case 0 :
							return string.Format (
								ResManager.COMMAND_ResetROutput,
								Output, ControlUnit);
						case 1 :
							return string.Format (
								ResManager.COMMAND_ResetSOutput,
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
