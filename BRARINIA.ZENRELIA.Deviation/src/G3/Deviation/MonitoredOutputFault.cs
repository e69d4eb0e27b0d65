/*
 * Fault record for a monitored output, addressed by five bytes: control unit, card, address,
 * output and device type. Construction hands origin, state and timestamp to the base Fault.
 * Equality and hashing use only the five bytes, so a fault seen again in another state or at
 * another time matches the earlier record. The display text comes from a pattern in the latest
 * control-unit texts.
 */
using System;
using BRARINIA.ZENRELIA.Deviation;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	#region "class MonitoredOutputFault"

	[Serializable]
	public class MonitoredOutputFault : Fault
	{
		private byte _ControlUnit;
		private byte _Card;
		private byte _Address;
		private byte _Output;
		private byte _DeviceType;

		public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

		/// <summary>
		/// Reports the control unit as its plain decimal number; for example, byte 7 gives "7".
		/// </summary>
		public override string DescriptionControlUnit
		{
			get { return _ControlUnit.ToString(); }
		}

		public byte Card
		{
			get { return _Card; }
			set { _Card = value; }
		}

		public byte Address
		{
			get { return _Address; }
			set { _Address = value; }
		}

		public byte Output
		{
			get { return _Output; }
			set { _Output = value; }
		}
		public byte DeviceType
		{
			get { return _DeviceType; }
			set { _DeviceType = value; }
		}

		public MonitoredOutputFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theCard, byte theAddress, byte theOutput, byte theDeviceType)
			: base (origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit = theControlUnit;
			_Card = theCard;
			_Address = theAddress;
			_Output = theOutput;
			_DeviceType = theDeviceType;
		}

		/// <summary>
		/// Parameterless form with origin 0, state Disappeared, a fixed time and all five bytes
		/// zero.
		/// </summary>
		public MonitoredOutputFault()
			: base(0, FaultState.Disappeared, 2020, 1, 1, 12, 0, 0)
		{
			_ControlUnit = 0;
			_Card = 0;
			_Address = 0;
			_Output = 0;
			_DeviceType = 0;
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			MonitoredOutputFault monitoredInputFault = obj as MonitoredOutputFault;

			// The cast to object makes this a reference null check, so no == overload is involved.
			// Any other type, including other Fault kinds, is unequal.
			if ((object)monitoredInputFault == null) return false;

			return monitoredInputFault.ControlUnit == _ControlUnit &&
				monitoredInputFault.Card == _Card &&
				monitoredInputFault.Address == _Address &&
				monitoredInputFault.Output == _Output &&
				monitoredInputFault.DeviceType == _DeviceType;
		}

		public bool Equals(MonitoredOutputFault F)
		{
			if ((object)F == null) return false;

			return F.ControlUnit == _ControlUnit &&
				F.Card == _Card &&
				F.Address == _Address &&
				F.Output == _Output &&
				F.DeviceType == _DeviceType;
		}

		/// <summary>
		/// Uses only the fields that Equals compares, so two equal faults hash alike whatever their
		/// state and time.
		/// </summary>
		public override int GetHashCode()
		{
			// XOR can collide: bytes 1, 2, 3, 0, 0 give 1^2^3 = 0, the same as all zeros. That is
			// allowed, because only equal faults are required to hash alike.
			return _ControlUnit ^ _Card ^ _Address ^ _Output ^ _DeviceType;
		}

		public override string ToString()
		{
			// Only the output and the control unit fill the pattern, plus an empty third argument;
			// card, address and device type are not shown.
			return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.MonitoredOutputFaultPattern, _Output, _ControlUnit, "");
		}
	}
	#endregion
}
