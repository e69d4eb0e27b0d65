using System;
using BRARINIA.ZENRELIA.IMsgDev;

namespace CALRIVEX.control.GUI.FRPanel
{
	///<summary><c>FaultControlEventArgs</c> event arguments: an operator action on one fault of one unit.</summary>
	public class FaultControlEventArgs : EventArgs
	{
		///<summary>Unit (WebServerID) the fault belongs to.</summary>
		public int unitId = 0;
		///<summary>Fault control.</summary>
		public eFaultControls control;
		///<summary>The fault, as the unit's client holds it.</summary>
		public IDeviation iDev;
	}
}
