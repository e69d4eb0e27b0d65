/*
 * Output message with id 1070 that addresses one output by unit, card, address and output number.
 * The OutputMessage base holds, parses and writes those fields, and only the description is
 * specific to this class.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ForceActivateOutputRequest.
	/// </summary>
	public class ForceActivateOutputRequest : OutputMessage
	{
		public ForceActivateOutputRequest () : 
			base (1070, 0, 0, 0, 0)
		{
		}

		public ForceActivateOutputRequest (byte theControlUnit, byte theCard, 
			byte theAddress, byte theOutput) : base (1070, theControlUnit, theCard, 
			theAddress, theOutput)
		{
		}
		public ForceActivateOutputRequest (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, 
			byte theAddress, byte theOutput) : base (origin, dt, isSyncMessage, 1070, theControlUnit, theCard, 
			theAddress, theOutput)
		{
		}
		public ForceActivateOutputRequest (ByteArrayReader  D) : base (D)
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
		/// Cards 0 to 3 use the general pattern with output, unit, card and address. Card 4 chooses
		/// by address: 0 and 1 use the ForceROutputActive and ForceSOutputActive patterns, 2 the
		/// BlockATROnCU text, and any other address the BlockFTROnCU text. Any other card, e.g. 5,
		/// gives an empty string.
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
						ResManager.COMMAND_ForceOutputActive, 
						Output, ControlUnit, Card, Address);
				case 4 :
				switch (Address)
				{
					case 0 :
						return string.Format (
							ResManager.COMMAND_ForceROutputActive,
							Output, ControlUnit);
					case 1 :
						return string.Format (
							ResManager.COMMAND_ForceSOutputActive,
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
