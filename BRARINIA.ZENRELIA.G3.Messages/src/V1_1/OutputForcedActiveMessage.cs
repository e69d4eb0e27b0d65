/*
 * Output message with id 1072 that reports one output as forced active, addressed by unit, card,
 * address and output number. Those fields are held and parsed by the OutputMessage base.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for OutputForcedActive.
	/// </summary>
	public class OutputForcedActiveMessage : OutputMessage
	{
		public OutputForcedActiveMessage () : 
			base (1072, 0, 0, 0, 0)
		{
		}

		public OutputForcedActiveMessage (ByteArrayReader  D) : base (D)
		{
		}
		public OutputForcedActiveMessage (
			byte origin, DateTime dt, bool isSyncMessage, 
			byte theControlUnit, byte theCard, 
			byte theAddress, byte theOutput) 
			: base (origin, dt, isSyncMessage, 1072, theControlUnit, theCard, 
			theAddress, theOutput)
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
		/// Cards 0 to 3 use the general forced-active pattern with all four numbers. Card 4 chooses
		/// by address: 0 and 1 use the R and S output patterns, 2 the BlockATROnCU text, and any
		/// other address the BlockFTROnCU text. Other cards give an empty string.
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
						ResManager.EventPatternOutputForcedActive,
						Output, ControlUnit, Card, Address);
				case 4 :
					switch (Address)
					{
						case 0 :
							return string.Format (
								ResManager.EventPatternROutputForcedActive,
								Output, ControlUnit);
						case 1 :
							return string.Format (
								ResManager.EventPatternSOutputForcedActive,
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
