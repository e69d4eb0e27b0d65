/*
 * Represents an output report whose message starts with three bytes (output type and state flags,
 * zero-based output number, vocabulary), followed by a timestamp. Field constructors go through
 * packData, which puts the type in the upper nibble of byte 0 and the active, local, isolated and
 * time-limit flags in its lower bits. The longer constructor also attaches
 * OutputEventExtraParameters with camera, monitor and trigger details, plus a date stamp. The
 * getters decode byte 0 so that the isolated bit changes what the active bit means. The camera and
 * trigger getters read the extra parameters.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Event when output has occurred.
    /// </summary>
    [Serializable]
    public sealed class OutputReportEvent : ZendenexEventExtraParameters<OutputEventExtraParameters>
    {
        /// <summary>
        /// One tag per fixed leading byte written by packData. BaseSize reports this count.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1825:AvoidZeroLengthArrayAllocations")]
        private static readonly string[] tags =
            {
                // 4 bit type | 1 bit active | 1 bit local | 1 bit isolated | 1 bit output-at-time-limit.
                "outputType",
                "outputNumber",
                "vocabulary"
            };

        /// <summary>
        /// Makes a new read-only wrapper on each call over the shared static array.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// constructor used when deserialising
        /// </summary>
        /// <param name="info">serialization item</param>
        /// <param name="context">serialization context</param>
        private OutputReportEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// base bytes
        /// </summary>
        /// <param name="messageData">The message data.</param>
        public OutputReportEvent(byte[] messageData)
            : base(messageData, OutputEventExtraParameters.Create)
        {
        }

        /// <summary>
        /// Bits of the lower nibble of byte 0. The upper nibble holds the output type, so these
        /// values must stay below 16.
        /// </summary>
        [Flags]
        private enum OutputTypeFlags
        {
            ActiveFlag = 1 << 0, // 1
            LocalFlag = 1 << 1, // 2
            IsolatedFlag = 1 << 2, // 4
            OutputAtTimeLimitFlag = 1 << 3 // 8
        }

        /// <summary>
        /// For example, pointType 3 with active and isolated set gives 0x30 | 1 | 4 = 0x35. The
        /// output number is stored minus one, with zero or less stored as 0, while the vocabulary
        /// byte is stored unchanged. The timestamp bytes follow the three fixed bytes.
        /// </summary>
        private static byte[] packData(OutputType pointType, int outputNumber, byte vocabulary, bool activeFlag, bool localFlag, bool isolatedFlag, bool atTimeLimitFlag, Timestamp time)
        {
            // The type takes the upper four bits, so only types 0 to 15 fit this layout.
            var outputTypeByte = BytePacker.SetUpperNibble((byte)0, (byte)pointType);

            outputTypeByte = BytePacker.ChangeBit(activeFlag, (Bitmasks)OutputTypeFlags.ActiveFlag, outputTypeByte);
            outputTypeByte = BytePacker.ChangeBit(localFlag, (Bitmasks)OutputTypeFlags.LocalFlag, outputTypeByte);
            outputTypeByte = BytePacker.ChangeBit(isolatedFlag, (Bitmasks)OutputTypeFlags.IsolatedFlag, outputTypeByte);
            outputTypeByte = BytePacker.ChangeBit(atTimeLimitFlag, (Bitmasks)OutputTypeFlags.OutputAtTimeLimitFlag, outputTypeByte);

            return BytePacker.ByteConcatenate(
                new[]
                    {
                        new[] { outputTypeByte, outputNumber > 0 ? (byte)(outputNumber - 1) : (byte)0, vocabulary },
                        time == null ? null : time.GetBytes()
                    });
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputReportEvent"/> class.
        /// </summary>
        /// <param name="pointType">Type of the point.</param>
        /// <param name="outputNumber">The output number.</param>
        /// <param name="vocabulary">The vocabulary.</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        /// <param name="isLocal">if set to <c>true</c> [is local].</param>
        /// <param name="isIsolated">if set to <c>true</c> [is isolated].</param>
        /// <param name="isAtTimeLimit">if set to <c>true</c> [is at time limit].</param>
        /// <param name="time">The time.</param>
        public OutputReportEvent(OutputType pointType,
            int outputNumber,
            byte vocabulary,
            bool isActive,
            bool isLocal,
            bool isIsolated,
            bool isAtTimeLimit,
            DateTime time)
            : base(
                packData(
                    pointType,
                    outputNumber,
                    vocabulary,
                    isActive,
                    isLocal,
                    isIsolated,
                    isAtTimeLimit,
                    new Timestamp(time, false)))
        {
        }

        /// <summary>
        /// Adds the extra parameters and a date stamp, and passes true to Timestamp where the
        /// shorter constructor passes false. This matches PointIsolateEvent, which passes true when
        /// extra parameters are present.
        /// </summary>
        public OutputReportEvent(OutputType pointType,
            int outputNumber,
            byte vocabulary,
            bool isActive,
            bool isLocal,
            bool isIsolated,
            bool isAtTimeLimit,
            int area,
            bool isCameraSwitchFromLocalAlarm,
            bool isLocalCamera,
            OutputTriggerType triggerType,
            int physicalMonitor,
            int physicalCamera,
            int triggerPoint,
            DateTime time)
            : base(
                packData(
                    pointType,
                    outputNumber,
                    vocabulary,
                    isActive,
                    isLocal,
                    isIsolated,
                    isAtTimeLimit,
                    new Timestamp(time, true)),
                    new OutputEventExtraParameters(
                    area,
                    isCameraSwitchFromLocalAlarm,
                    isLocalCamera,
                    triggerType,
                    physicalMonitor,
                    physicalCamera,
                    triggerPoint),
                new DateStamp(time))
        {
        }

        /// <summary>
        /// Note: first four bits of first byte
        /// </summary>
        [KeyProperty]
        public OutputType PointType
        {
            get { return (OutputType)BytePacker.GetUpperNibble(GetMessageByte(0)); }
        }

        /// <summary>
        /// Stored minus one, so a stored 0 reads as output 1, and outputs given as zero or less
        /// also read back as 1.
        /// </summary>
        public int OutputNumber
        {
            get { return GetMessageByte(1) + 1; }
        }

        /// <summary>
        /// Decodes two bits of byte 0. Neither set is Deactivated, active only is Activated,
        /// isolated with active is Isolated, and isolated without active is Deisolated. So building
        /// with isActive and isIsolated both true yields Isolated.
        /// </summary>
        [KeyProperty]
        public OutputReportEventType Event
        {
            get
            {
                var isolated = (GetMessageByte(0) & (byte)OutputTypeFlags.IsolatedFlag) != 0;
                var active = (GetMessageByte(0) & (byte)OutputTypeFlags.ActiveFlag) != 0;

                if (!isolated && active)
                {
                    return OutputReportEventType.Activated;
                }

                if (!isolated)
                {
                    return OutputReportEventType.Deactivated;
                }

                return active ? OutputReportEventType.Isolated : OutputReportEventType.Deisolated;
            }
        }

        /// <summary>
        /// Stored without the offset of one used by OutputNumber.
        /// </summary>
        public byte Vocabulary
        {
            get { return GetMessageByte(2); }
        }

        /// <summary>
        /// True only when active is set and isolated is clear, matching the Activated case of
        /// Event. An isolated output with the active bit set reports false here.
        /// </summary>
        public bool IsActive
        {
            get
            {
                var isolated = (GetMessageByte(0) & (byte)OutputTypeFlags.IsolatedFlag) != 0;
                return !isolated && (GetMessageByte(0) & (byte)OutputTypeFlags.ActiveFlag) != 0;
            }
        }

        public bool IsLocal
        {
            get { return (GetMessageByte(0) & (byte)OutputTypeFlags.LocalFlag) != 0; }
        }

        /// <summary>
        /// True only when both bits are set, matching the Isolated case of Event. The isolated bit
        /// alone, which Event reports as Deisolated, gives false.
        /// </summary>
        public bool IsIsolated
        {
            get
            {
                var isolated = (GetMessageByte(0) & (byte)OutputTypeFlags.IsolatedFlag) != 0;
                return isolated && (GetMessageByte(0) & (byte)OutputTypeFlags.ActiveFlag) != 0;
            }
        }

        /// <summary>
        /// Reads bit 3 directly, regardless of the isolated and active bits.
        /// </summary>
        public bool IsAtTimeLimit
        {
            get { return (GetMessageByte(0) & (byte)OutputTypeFlags.OutputAtTimeLimitFlag) != 0; }
        }

        /// <summary>
        /// These getters read OutputEventExtraParameters. Of the field constructors only the longer
        /// one supplies them, while parsed messages get theirs from
        /// OutputEventExtraParameters.Create.
        /// </summary>
        public bool IsCameraSwitchFromLocalAlarm
        {
            get { return ExtraParameters.IsCameraSwitchFromLocalAlarm; }
        }

        public bool IsLocalCamera
        {
            get { return ExtraParameters.IsLocalCamera; }
        }

        public OutputTriggerType TriggerType
        {
            get { return ExtraParameters.TriggerType; }
        }

        public int PhysicalMonitor
        {
            get { return ExtraParameters.PhysicalMonitor; }
        }

        public int PhysicalCamera
        {
            get { return ExtraParameters.PhysicalCamera; }
        }

        public int TriggerPoint
        {
            get { return ExtraParameters.TriggerPoint; }
        }

        /// <summary>
        /// Gets the base size.
        /// </summary>
        /// <value>
        /// The base size.
        /// </value>
        public static int BaseSize
        {
            // Returns 3, the number of fixed one-byte fields ahead of the timestamp.
            get { return tags.Length; }
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.OutputReport; }
        }

        /// <summary>
        /// IsIsolated and IsActive cannot both be true, so at most one suffix is added. Deactivated
        /// and Deisolated outputs show only type and number.
        /// </summary>
        public override string ToDebugString()
        {
            var outputType = base.ToDebugString() + PointType + ", " + OutputNumber;
            if (IsIsolated)
            {
                outputType += ", Isolated";
            }

            if (IsActive)
            {
                outputType += ", Activated";
            }

            return outputType;
        }
    }
}
