/*
 * Declares fixed-layout value types for algorithm parameters, control expressions, output timing,
 * key cabinet input and addressing. In these types field order fixes each byte offset.
 * AlgorithmUnion overlays the five algorithm structs declared here in one block.
 */
using System;
using System.Runtime.InteropServices;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;

namespace BRARINIA.ZENRELIA.SSD.G3.V2
{
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct AlarmAlgorithmSelection
	{
		public byte AlarmAlgorithm;
		public byte AlternativeAlarmAlgorithm;
		public byte TimeChannel;
		public byte NotUsed;
	}

	/// <summary>
	/// All five views start at byte 0, and their fields span bytes 0 to 4, the length of Smoke and
	/// DiffFixed. For example, byte 3 is Classic.SamplingsInterval, Smoke.SmoulderingOffset,
	/// DiffFixed.RiseTime and Combined.HeatAlarmLevel at once, while Fixed ends before it.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct AlgorithmUnion
	{
		[FieldOffset(0)]
		public ClassicAlgorithm Classic;
		[FieldOffset(0)]
		public SmokeAlgorithm Smoke;
		[FieldOffset(0)]
		public FixedAlgorithm Fixed;
		[FieldOffset(0)]
		public DiffFixedAlgorithm DiffFixed;
		[FieldOffset(0)]
		public CombinedDecisionAlgorithm Combined;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct ClassicAlgorithm
	{
		public byte PreAlarmOffset;
		public byte AlarmOffset;
		public byte MuchSmokeAlarmOffset;
		public byte SamplingsInterval;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct CombinedDecisionAlgorithm
	{
		public byte SmokePreAlarmOffset;
		public byte SmokeAlarmOffset;
		public byte HeatPreAlarmLevel;
		public byte HeatAlarmLevel;
	}

	/// <summary>
	/// With two-byte packing, the three UInt16 parameters sit at offsets 2, 4 and 6, and Parameter3
	/// and Parameter4 sit at 8 and 9, ten bytes in all.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct ControlExpression
	{
		public byte Identifier;
		public byte Operator;
		public UInt16 Parameter0;
		public UInt16 Parameter1;
		public UInt16 Parameter2;
		public byte Parameter3;
		public byte Parameter4;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct DiffFixedAlgorithm
	{
		public byte PreAlarmLevel;
		public byte AlarmLevel;
		public byte HeavyAlarmLevel;
		public byte RiseTime;
		public byte StepDown;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct FixedAlgorithm
	{
		public byte PreAlarmLevel;
		public byte AlarmLevel;
		public byte HeavyAlarmLevel;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct IOUnit9903
	{
		public UInt16 AlarmPoint;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct IOUnit9905
	{
		public UInt16 AlarmPoint;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct KeyCabinetInput
	{
		public byte ControlUnitNumber;
		public byte KeyCabinetNumber;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct OutputSignalPeriod
	{
		public byte DelayTime;
		public byte PulseWidth;
		public byte RepeatTime;
		public byte OffDelayTime;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct SmokeAlgorithm
	{
		public byte PreAlarmOffset;
		public byte AlarmOffset;
		public byte MuchSmokeAlarmOffset;
		public byte SmoulderingOffset;
		public byte MaxStep;
	}

	/// <summary>
	/// The private Dummy byte fills the fourth byte, so the struct stays four bytes long although
	/// only three fields are public.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct TechnicalNumber
	{
		public byte ControlUnit;
		public byte Loop;
		public byte Address;
		byte Dummy;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct ZoneAddress
	{
		public UInt16 Zone;
		public UInt16 Address;
	}

	/// <summary>
	/// Zone takes bytes 0 and 1, and the next four bytes are Address, Loop, LoopAddress and Dummy,
	/// six bytes in total.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct ZoneAddressToTechnicalNumber
	{
		public UInt16 Zone;
		public byte Address;
		public byte Loop;
		public byte LoopAddress;
		public byte Dummy;
	}
}
