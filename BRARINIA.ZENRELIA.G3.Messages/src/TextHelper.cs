/*
 * Maps a disable reason to its display text. Four manual or service reasons share the manual block
 * text, and any reason not listed gives an empty string.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public static class TextHelper
	{
		public static string GetDisableReasonText(eDisableReason r)
		{
			switch (r)
			{
			case eDisableReason.Manual:
			case eDisableReason.LocalBlock:
			case eDisableReason.AEPManual:
			case eDisableReason.AEPService:
				return Texts.ManualBlockString;
			case eDisableReason.TimeChannel:
				return Texts.TimeChannelBlockString;
			case eDisableReason.OpenDoor:
				return Texts.OpenDoorBlockString;
			case eDisableReason.OpenDoorUnBlock:
				return Texts.OpenDoorUnBlockString;
			case eDisableReason.ManualInterlock:
				return Texts.ManualInterlockingBlockString;
			default:
				return string.Empty;
			}
		}
	}
}
