/*
 * A request to disable one input on an expansion board of a control unit, with message id 0x074E.
 * ExpansionBoardZoneLineMessage holds and serializes the board and input bytes, so this class only
 * adds the id, description and event tag.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class BlockExpansionBoardZoneLineInputRequest : ExpansionBoardZoneLineMessage
	{
		public BlockExpansionBoardZoneLineInputRequest(ByteArrayReader theData)
			: base(theData)
		{
		}

		public BlockExpansionBoardZoneLineInputRequest(byte theControlUnit , byte theBoard, byte theInput)
			:base(0x074E, theControlUnit, theBoard, theInput)
		{
		}

		public BlockExpansionBoardZoneLineInputRequest(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theBoard, byte theInput)
			: base(origin, 0x074E, dt, isSyncMessage, theControlUnit, theBoard, theInput)
		{
		}

		#region ToString stuff
		public override string EventDescription
		{
			get
			{
                // Arguments go in as input, board, control unit, so placeholders 0, 1 and 2 of the
                // pattern map in that order.
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.BlockDET8LoopCommandEventPattern, Input, Board, ControlUnit);
			}
		}

		protected override string BuildString()
		{
			string s = base.BuildString();
			// Base text with board and input, tagged ZONELINEINPUT DISABLE.
			BuildStringHelper.SetEvent(ref s, "ZONELINEINPUT DISABLE");
			return s;
		}
		#endregion
	}
}
