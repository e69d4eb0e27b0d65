/*
 * Defines two messages addressed to a control unit, with no fields of their own: 1060 for blocking
 * and 1061 for unblocking. Each fills its resource pattern with an empty string to form its
 * description.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class SomethingBlockedByTimeChannelMessage : ControlUnitMessage
	{
		public SomethingBlockedByTimeChannelMessage() : base(1060, 0)
		{
		}

		public SomethingBlockedByTimeChannelMessage(byte theControlUnit) : base(1060, theControlUnit)
		{
		}

		public SomethingBlockedByTimeChannelMessage(ByteArrayReader theData) : base(theData)
		{
		}

		public override string EventDescription
		{
			get
			{
				return string.Format(Texts.SomethingBlockedByTCPattern, "");
			}
		}
	}

	/// <summary>
	/// This one matches the blocking message above except for its id and text.
	/// </summary>
	public class SomethingUnBlockedByTimeChannelMessage : ControlUnitMessage
	{
		public SomethingUnBlockedByTimeChannelMessage() : base(1061, 0)
		{
		}

		public SomethingUnBlockedByTimeChannelMessage(byte theControlUnit) : base(1061, theControlUnit)
		{
		}

		public SomethingUnBlockedByTimeChannelMessage(ByteArrayReader theData) : base(theData)
		{
		}

		public override string EventDescription
		{
			get
			{
				return string.Format(ResManager.Win128String_0SOMETHINGREENABLEDBYTIMECHANNEL, "");
			}
		}
	}
}
