/*
 * Defines marshalling layouts for packed binary records. The sequential structs use Pack=2 and
 * keep their fields in declaration order, and AlgorithmUnion overlays five alarm-algorithm
 * parameter sets on one storage area. Beside these are records for algorithm selection, control
 * expressions, output timing, addressing, two I/O unit points and key cabinet inputs. The types
 * hold data only, so changing any field's order or width changes the byte layout.
 */
using System;
using System.Runtime.InteropServices;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSD.System128.V3 {
    /// <summary>
    /// Every view starts at offset 0, so the union is as large as its biggest views, five bytes for
    /// Smoke or DiffFixed. Writing one view overwrites the bytes seen through the others.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct AlgorithmUnion {
        [FieldOffsetAttribute(0)] public ClassicAlgorithm Classic;
        [FieldOffsetAttribute(0)] public SmokeAlgorithm   Smoke;
        [FieldOffsetAttribute(0)] public FixedAlgorithm   Fixed;
        [FieldOffsetAttribute(0)] public DiffFixedAlgorithm DiffFixed;
        [FieldOffsetAttribute(0)] public CombinedDecisionAlgorithm Combined;
    }

    /// <summary>
    /// Four one-byte fields with no padding, four bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct ClassicAlgorithm {
        public Byte       PreAlarmOffset;
        public Byte       AlarmOffset;
        public Byte       MuchSmokeAlarmOffset;
        public Byte       SamplingsInterval;
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct SmokeAlgorithm {
        public Byte       PreAlarmOffset;
        public Byte       AlarmOffset;
        public Byte       MuchSmokeAlarmOffset;
        public Byte       SmoulderingOffset;
        public Byte       MaxStep;
    }

    /// <summary>
    /// Only three bytes, so reading the union through Fixed leaves its fourth and fifth bytes
    /// unread.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct FixedAlgorithm {
        public Byte       PreAlarmLevel;
        public Byte       AlarmLevel;
        public Byte       HeavyAlarmLevel;
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct DiffFixedAlgorithm {
        public Byte       PreAlarmLevel;
        public Byte       AlarmLevel;
        public Byte       HeavyAlarmLevel;
        public Byte       RiseTime;
        public Byte       StepDown;
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct CombinedDecisionAlgorithm {
        public Byte       SmokePreAlarmOffset;
        public Byte       SmokeAlarmOffset;
        public Byte       HeatPreAlarmLevel;
        public Byte       HeatAlarmLevel;
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct AlarmAlgorithmSelection {
        public Byte       AlarmAlgorithm;
        public Byte       AlternativeAlarmAlgorithm;
        public Byte       TimeChannel;
        public Byte       NotUsed;
    }

    /// <summary>
    /// Field offsets are 0, 1, 2, 4, 6, 8 and 9, giving ten bytes; the three 16-bit parameters all
    /// fall on even offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct ControlExpression {
        public Byte       Identifier;
        public Byte       Operator;
        public UInt16     Parameter0;       // 16-bits allow to identify a zone uniquely
        public UInt16     Parameter1;       // 16-bits allow to identify a zone uniquely
        public UInt16     Parameter2;      // 16-bits allow to identify a zone uniquely
        public Byte       Parameter3;
        public Byte       Parameter4;
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct OutputSignalPeriod {
        public Byte       DelayTime;
        public Byte       PulseWidth;
        public Byte       RepeatTime;
        public Byte       OffDelayTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct TechnicalNumber {
        public Byte ControlUnit;
        public Byte Loop;
        public Byte Address;
        /// <summary>
        /// Private filler that rounds the struct up to four bytes; callers cannot set it by name.
        /// </summary>
        private Byte Dummy;
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct ZoneAddress {
        public UInt16 Zone;
        public UInt16 Address;
    }

    /// <summary>
    /// Zone takes bytes 0 and 1 and the four single-byte fields take bytes 2 to 5, six bytes in
    /// all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct ZoneAddressToTechnicalNumber {
        public UInt16 Zone;
        public Byte   Address;
        public Byte   Loop;
        public Byte   LoopAddress;
        public Byte   Dummy;
    }

    /// <summary>
    /// IOUnit9905 below has the same two-byte layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct IOUnit9903 {
        public UInt16     AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct IOUnit9905 {
        public UInt16     AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct KeyCabinetInput {
        public Byte ControlUnitNumber;
        public Byte KeyCabinetNumber;
    }
}
