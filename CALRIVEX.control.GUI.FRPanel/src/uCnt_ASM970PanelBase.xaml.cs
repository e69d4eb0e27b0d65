/*
 * Declares two small enums that list the video control and fire alarm control actions.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CALRIVEX.Lib.XML;
using BRARINIA.ZENRELIA.Types;

namespace CALRIVEX.control.GUI.FRPanel
{
	public enum eVideoControls
	{
		SelLive,
		PlayRec		
	}

	public enum eFireAlarmControls
	{
		Ack,
		Reset		
	}
}
