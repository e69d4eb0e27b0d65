/*
 * Represents a man number log-on report. Its message starts with three bytes: mode qualifier
 * flags, log-on mode type and zero-based man number, followed by a timestamp. Area, sub area,
 * controller address and optionally a summary status are kept in
 * ManNumberReportEventExtraParameters. Events are either parsed from received bytes through the
 * Create factory or built from fields. When built from fields, packModeQualifier builds byte 0 and
 * the man number is reduced by one. The flag, mode and man number properties decode those bytes
 * again, while sub area, controller address and summary status come from the extra parameters.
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
    /// Event when Log-on to a man number occurs.
    /// </summary>
    [Serializable]
    public sealed class ManNumberReportEvent : ZendenexEventExtraParameters<ManNumberReportEventExtraParameters>
    {
        //mode type (1) | man number (1)
        [SuppressMessage("Microsoft.Performance", "CA1825:AvoidZeroLengthArrayAllocations")]
        private static readonly string[] tags = { "modeQualifier", "modeType", "manNumber" };

        /// <summary>
        /// Makes a new read-only wrapper on each call over the one shared static array, so callers
        /// cannot change the tag names through it.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Constructor used when deserialising
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming Context</param>
        private ManNumberReportEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManNumberReportEvent"/> class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        public ManNumberReportEvent(byte[] messageData)
            : base(messageData, ManNumberReportEventExtraParameters.Create)
        {
        }

        /// <summary>
        /// Use this constructor if the event is being constructed from a summary transceiver.
        /// </summary>
        /// <remarks>
        /// Cannot change as it is used when sending to GMS.
        /// </remarks>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues.")]
        public ManNumberReportEvent(bool isEntry, bool isDuress, bool isAutomatic, bool isPending,
            bool isStatusReportOnly, LogOnModeType modeType, int manNumber, int area, int subArea,
            byte controllerAddress, SystemStates summaryStatus, DateTime time)
            : base(
            BytePacker.ByteConcatenate(
                new[]
                    {
                        new[]
                            {
                                packModeQualifier(
                                    isEntry,
                                    isDuress,
                                    isAutomatic,
                                    isPending,
                                    isStatusReportOnly),
                                (byte) modeType,
                                manNumber > 0 ? (byte) (manNumber - 1) : (byte) 0
                            },
                        new Timestamp(time, true).GetBytes(),
                    }),
            new ManNumberReportEventExtraParameters(area, subArea, controllerAddress, summaryStatus),
            new DateStamp(time))
        {
        }

        /// <summary>
        /// Construct with no summary status.
        /// </summary>
        public ManNumberReportEvent(bool isEntry, bool isDuress, bool isAutomatic, bool isPending,
            bool isStatusReportOnly, LogOnModeType modeType, int manNumber, int area, int subArea,
            byte controllerAddress, DateTime time)
            : base(
            BytePacker.ByteConcatenate(
                new[]
                    {
                        new[]
                            {
                                packModeQualifier(
                                    isEntry,
                                    isDuress,
                                    isAutomatic,
                                    isPending,
                                    isStatusReportOnly),
                                (byte) modeType,
                                manNumber > 0 ? (byte) (manNumber - 1) : (byte) 0
                            },
                        new Timestamp(time, true).GetBytes()
                    }),
            new ManNumberReportEventExtraParameters(area, subArea, controllerAddress),
            new DateStamp(time))
        {
        }

        /// <summary>
        /// Bit values of the qualifier flags in byte 0. They are cast to Bitmasks when passed to
        /// BytePacker, so each member's number is the bit it packs and tests. Changing one changes
        /// both encoding and decoding.
        /// </summary>
        private enum ModeQualifierMask
        {
            Entry = 1 << 0, // 1
            Duress = 1 << 1, // 2
            Automatic = 1 << 2, // 4
            Pending = 1 << 3, // 8
            StatusReportOnly = 1 << 4, // 16
        }

        /// <summary>
        /// Builds byte 0 by applying ChangeBit for each flag in turn, starting from zero. For
        /// example, entry with pending gives 1 + 8 = 9. Both field constructors use it, alongside
        /// the man number stored minus one.
        /// </summary>
        private static byte packModeQualifier(
            bool isEntry,
            bool isDuress,
            bool isAutomatic,
            bool isPending,
            bool isStatusReportOnly)
        {
            byte output = BytePacker.ChangeBit(isEntry, (Bitmasks)ModeQualifierMask.Entry, (byte)0);
            output = BytePacker.ChangeBit(isDuress, (Bitmasks)ModeQualifierMask.Duress, output);
            output = BytePacker.ChangeBit(isAutomatic, (Bitmasks)ModeQualifierMask.Automatic, output);
            output = BytePacker.ChangeBit(isPending, (Bitmasks)ModeQualifierMask.Pending, output);
            output = BytePacker.ChangeBit(isStatusReportOnly, (Bitmasks)ModeQualifierMask.StatusReportOnly, output);

            return output;
        }

        /// <summary>
        /// Each flag property tests one bit of byte 0 with the same mask packModeQualifier uses, so
        /// packing and reading agree.
        /// </summary>
        public bool IsEntry
        {
            get { return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)ModeQualifierMask.Entry); }
        }

        public bool IsDuress
        {
            get { return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)ModeQualifierMask.Duress); }
        }

        public bool IsAutomatic
        {
            get { return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)ModeQualifierMask.Automatic); }
        }

        public bool IsPending
        {
            get { return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)ModeQualifierMask.Pending); }
        }

        public bool IsStatusReportOnly
        {
            get { return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)ModeQualifierMask.StatusReportOnly); }
        }

        /// <summary>
        /// Returns byte 1 cast directly, so a number with no named LogOnModeType member still comes
        /// back as that number.
        /// </summary>
        [KeyProperty]
        public LogOnModeType ModeType
        {
            get { return (LogOnModeType)GetMessageByte(1); }
        }

        /// <summary>
        /// True only for the listed log-on modes. Every other value, including an unnamed number
        /// from ModeType, gives false.
        /// </summary>
        public bool IsThirdPartyModeType
        {
            get
            {
                switch (ModeType)
                {
                    case LogOnModeType.ProgramIdMode:
                    case LogOnModeType.ProgramClosingTimeMode:
                    case LogOnModeType.InternalCleanerMode:
                    case LogOnModeType.ExternalCleanerMode:
                    case LogOnModeType.InternalAtmMode:
                    case LogOnModeType.ExternalAtmMode:
                    case LogOnModeType.ResetFilmFrames:
                    case LogOnModeType.PartialSystemReset:
                    case LogOnModeType.ReturnedToDayMode:
                    case LogOnModeType.AuxiliaryAtmMode:
                    case LogOnModeType.ForcedZoneWindowMode:
                    case LogOnModeType.ArmingStationMenuMode:
                    case LogOnModeType.CourierMode:
                    case LogOnModeType.LateWorkingInVault:
                    case LogOnModeType.OutOfHoursAccess:
                    case LogOnModeType.EngineerLockoutMode:
                    case LogOnModeType.FireTestMode:
                    case LogOnModeType.HuaTestMode:
                    case LogOnModeType.LateWorkingInSecureArea:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Byte 2 holds the number minus one, so a stored 0 reads as man number 1. The constructors
        /// store values of zero or less as 0, so those also read back as 1. Values above 256 lose
        /// their high bits in the byte cast under the default unchecked context: 300 is stored as
        /// 299 - 256 = 43 and reads back as 44.
        /// </summary>
        public int ManNumber
        {
            get { return GetMessageByte(2) + 1; }
        }

        /// <summary>
        /// Works on the stored byte again (ManNumber minus one, 0 to 255). Values below 252 are
        /// Normal. Values 252 to 255 are cast straight into ManNumberType, so those enum members
        /// must carry those numbers.
        /// </summary>
        public ManNumberType ManType
        {
            get
            {
                var manNumberSetting = ManNumber - 1;
                if (manNumberSetting > 255)
                {
                    return ManNumberType.UndefinedManNumber;
                }

                // For example, a stored 10 (man number 11) is Normal, while a stored 253 returns
                // (ManNumberType)253.
                return manNumberSetting < 252 
                    ? ManNumberType.Normal 
                    : (ManNumberType)manNumberSetting;
            }
        }

        /// <summary>
        /// Of the field constructors, only the obsolete one hands a summary status to the extra
        /// parameters. The other leaves SummaryStatus to whatever the three-argument
        /// extra-parameters constructor sets.
        /// </summary>
        public int SubArea
        {
            get { return ExtraParameters.SubArea; }
        }

        public byte ControllerAddress
        {
            get { return ExtraParameters.ControllerAddress; }
        }

        public SystemStates SummaryStatus
        {
            get { return ExtraParameters.SummaryStatus; }
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.ManNumberReport; }
        }

        /// <summary>
        /// The qualifier text starts as Exit when the entry bit is clear, and each further set flag
        /// is appended after a comma, so entry with duress gives "Entry,Duress". The man number
        /// itself is not shown, only its ManType.
        /// </summary>
        public override string ToDebugString()
        {
            var modeQualifier = "Exit";
            if (IsEntry)
            {
                modeQualifier = "Entry";
            }

            if (IsDuress)
            {
                modeQualifier += ",Duress";
            }

            if (IsAutomatic)
            {
                modeQualifier += ",Automatic";
            }

            if (IsPending)
            {
                modeQualifier += ",Pending";
            }

            if (IsStatusReportOnly)
            {
                modeQualifier += ",Status";
            }

            return base.ToDebugString() + ModeType + ", " + ManType + ", " + modeQualifier;
        }
    }
}
