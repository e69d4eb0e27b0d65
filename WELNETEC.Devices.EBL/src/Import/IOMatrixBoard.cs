/*
 * IO matrix board read from string parameters and child objects. LOOP sets the loop, TYPE sets the
 * board type, and BOARDNO sets the Id through the ID handling of IdNameBase. Inputs, relay
 * outputs, zone controls and fan controls are sorted into their own lists by runtime type.
 */
using System;
using System.Collections.Generic;

namespace WELNETEC.Devices.EBL.Import
{

	public class IOMatrixBoard : IdNameBase
	{
		public IOMatrixBoardType Type { get; private set; }

		public int Loop { get; private set; }

		public List<Input> Inputs { get; private set; }

		public List<RelayOutput> RelayOutputs { get; private set; }

		public List<ZoneControl> ZoneControls { get; private set; }

		public List<FanControl> FanControls { get; private set; }

		public IOMatrixBoard() {
			Inputs = new List<Input>();
			RelayOutputs = new List<RelayOutput>();
			ZoneControls = new List<ZoneControl>();
			FanControls = new List<FanControl>();
			// -1 marks a board whose LOOP parameter has not been read.
			Loop = -1;
		}

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "LOOP") { Loop = int.Parse(strValue); return; }
			if (strParam == "TYPE") { Type = ParseType(strValue); return; }
			if (strParam == "BOARDNO") { base.SetParam("ID", strValue); return; }
			base.SetParam(strParam, strValue);
		}

		/// <summary>
		/// Only GENERIC, FANCONTROL and ZONECONTROL are accepted; other text throws, as does
		/// non-numeric text for LOOP.
		/// </summary>
		IOMatrixBoardType ParseType(string strValue)
		{
			switch (strValue)
			{
				case "GENERIC":
					return IOMatrixBoardType.Generic;
				case "FANCONTROL":
					return IOMatrixBoardType.FanControl;
				case "ZONECONTROL":
					return IOMatrixBoardType.ZoneControl;
			}
			throw new Exception(string.Format("No IOMatrixBoardType for {0}", strValue));
		}

		protected override void AddChild(EBLImport pObject)
		{
			if (pObject is Input) { Inputs.Add(pObject as Input); return; }
			if (pObject is RelayOutput) { RelayOutputs.Add(pObject as RelayOutput); return; }
			if (pObject is ZoneControl) { ZoneControls.Add(pObject as ZoneControl); return; }
			if (pObject is FanControl) { FanControls.Add(pObject as FanControl); return; }
			base.AddChild(pObject);
		}
	}
}
