/*
 * Defines bit-flag enums that describe the states of readers, inputs, outputs, areas, doors and
 * several numbered device types. Every member is a single distinct bit, so a state is a set of
 * members joined with bitwise OR and tested by masking. For example, Offline | Tamper gives 0x0003
 * in any of the device enums. Offline and Tamper sit on bits 0x0001 and 0x0002 in every device
 * enum, but other names have no fixed position across enums.
 */
using System;

namespace Solrovia.Commands.CommandsCommon
{
    // Events
	[Flags]
	public enum ReaderEventStateMask
	{
		/// <summary>
		/// These values are bits, not a sequence: a reader that is both unlocked and locked out
		/// reports 0x0011.
		/// </summary>
		Unlock = 0x0001
		,Block = 0x0002
		,CardOperation = 0x0004
		,CardAndPinOperation = 0x0008
		,Lockout = 0x0010
	}

	[Flags]
	public enum OutputEventStateMask
	{
		Active = 0x0001
	}

	[Flags]
	public enum InputEventStateMask
	{
		Active = 0x0001
		,OpenCircuit = 0x0002
		,ShortCircuit = 0x0004	
		,Trouble = 0x0008
	}

	[Flags]
	public enum AreaEventStateMask
	{
		Arm = 0x0001
	}

	[Flags]
	public enum DoorEventStateMask
	{
		Force = 0x0001
		,Ajar = 0x0002
		,ContactTrouble = 0x0004
		,StrikeTrouble = 0x0008
		,SpareTrouble = 0x0010
		,EgressTrouble = 0x0020
	}

	[Flags]
	public enum Device8003EventStateMask
	{
		/// <summary>
		/// BatteryChargerFail is 0x0200 here, while the power-supply enums put it at 0x0020. A
		/// number must therefore never be cast from one device enum to another.
		/// </summary>
		Offline = 0x0001,
		Tamper = 0x0002,
		BatteryLow = 0x0004,
		PowerFail = 0x0008,
		InternalBatteryFail = 0x0010,
		ReportingFail = 0x0020,
		ReportingFailConnectionTable1 = 0x0040,
		ReportingFailConnectionTable2 = 0x0080,
		SoftwareDownload = 0x0100,
		BatteryChargerFail = 0x0200,
		BatteryFail = 0x0400,
		BatteryHigh = 0x0800,
		BatteryPreWarningTime = 0x1000,
		SupplyHigh = 0x2000,
		SupplyLow = 0x4000
	}

	[Flags]
	public enum Device1061DCEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002
	}

	[Flags]
	public enum Device1064DCEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002,
		Isolate = 0x0004
	}
	
	[Flags]
	public enum Device1064IOEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002
	}

	[Flags]
	public enum Device1068EventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002
	}

	[Flags]
	public enum Device1076DCEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002,
		/// <summary>
		/// No member uses bit 0x0004 in this enum, and InternalBatteryFail is 0x0008 here but
		/// 0x0010 in Device8003EventStateMask.
		/// </summary>
		InternalBatteryFail = 0x0008
	}

	[Flags]
	public enum Device1076IOEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002
	}

	[Flags]
	public enum Device8101DCEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002,
		Lockout = 0x0004
	}

	[Flags]
	public enum Device8201ExpansionEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002,
		SignalLow = 0x0004,
		SignalFail = 0x0008,
		FuseFail = 0x0010
	}

	[Flags]
	public enum Device8203ExpansionEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002,
		FuseFail = 0x0004
	}

	[Flags]
	public enum Device8204ExpansionEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002
	}


	[Flags]
	public enum Device8205ExpansionEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002,
		FuseFail = 0x0004
	}

	[Flags]
	public enum Device8207ExpansionEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002,
		FuseFail = 0x0004
	}

	[Flags]
	public enum Device8209ExpansionEventStateMask
	{
		/// <summary>
		/// SignalFail is 0x0004 here but 0x0008 in Device8201ExpansionEventStateMask.
		/// </summary>
		Offline = 0x0001,
		Tamper = 0x0002,
		SignalFail = 0x0004
	}

	[Flags]
	public enum Device8303PowerSupplyEventStateMask
	{
		/// <summary>
		/// Member for member, this has the same names and bits as
		/// Device8308PowerSupplyEventStateMask.
		/// </summary>
		Offline = 0x0001,
		Tamper = 0x0002,
		BatteryLow = 0x0004,
		PowerFail = 0x0008,
		TemperatureFail = 0x0010,
		BatteryChargerFail = 0x0020,
		BatteryFail = 0x0040,
		BatteryHigh = 0x0080,
		BatteryPreWarningTime = 0x0100,
		SupplyHigh = 0x0200,
		SupplyLow = 0x0400,
		FuseFail = 0x0800,
		BatteryTestInProgress = 0x1000
	}

	[Flags]
	public enum Device8308PowerSupplyEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002,
		BatteryLow = 0x0004,
		PowerFail = 0x0008,
		TemperatureFail = 0x0010,
		BatteryChargerFail = 0x0020,
		BatteryFail = 0x0040,
		BatteryHigh = 0x0080,
		BatteryPreWarningTime = 0x0100,
		SupplyHigh = 0x0200,
		SupplyLow = 0x0400,
		FuseFail = 0x0800,
		BatteryTestInProgress = 0x1000
	}

	[Flags]
	public enum Device8501DCEventStateMask
	{
		Offline = 0x0001,
		Tamper = 0x0002,
		BatteryLow = 0x0004,
		PowerFail = 0x0008
	}
}
