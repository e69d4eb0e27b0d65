/*
 * Extends the five-byte door status mask to an eight-byte form with eight field tags instead of
 * five. Built from raw data, it hands the base class eight bytes starting at the given offset.
 * Built from flags, it reuses the base PackData and pads the five packed bytes with three zero
 * bytes. Every flag property comes from the base class and reads only bytes 0 to 4, so nothing
 * here decodes bytes 5 to 7, and the flag constructor always leaves them zero.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Every public constructor here ends in the base constructor with a length of eight: the
    /// default one supplies eight zero bytes at offset 0, and the flag one supplies the eight-byte
    /// array from packData at offset 0.
    /// </summary>
    [Serializable]
    public sealed class DoorStatusLargeMask : DoorStatusMask
    {
        /// <summary>
        /// Represents the size in bytes of the large mask data.
        /// </summary>
        public const int LargeByteSize = 8;
        /// <summary>
        /// Holds one tag per mask byte, in byte order. Its length, eight, is the length passed to
        /// the base and equals LargeByteSize. The first five entries repeat the base class's tags,
        /// so bytes 0 to 4 keep the same names in both forms.
        /// </summary>
        private static readonly string[] tags =
        {
            "doorStatusMask1",
            "doorStatusMask2",
            "doorStatusMask3",
            "doorStatusMask4",
            "doorStatusMask5",
            "doorStatusMask6",
            "doorStatusMask7",
            "doorStatusMask8",
        };

        /// <summary>
        /// Overrides the base tag list, so code reading FieldTags through a DoorStatusMask
        /// reference to this object gets the eight-entry list rather than the five-entry one.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // Builds a new read-only wrapper over the shared static array on each call; callers
            // cannot change the array through it.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Serialization constructor that adds nothing and forwards to the protected base one; the
        /// base constructor must stay at least protected for this chain to compile.
        /// </summary>
        private DoorStatusLargeMask(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Instantiates a object (door) mode.
        /// </summary>
        public DoorStatusLargeMask() : this(new byte[LargeByteSize], 0)
        {
        }

        /// <summary>
        /// Instantiate Door status mask from embedded data
        /// </summary>
        public DoorStatusLargeMask(byte[] data, int offset)
            : base(data, offset, tags.Length)
        {
        }

        /// <summary>
        /// Packs the forty flags into eight bytes. The base PackData decides bytes 0 to 4, and this
        /// method only lengthens the result. The argument order must match the base exactly,
        /// because each position selects a bit: swapping two arguments silently moves a flag to
        /// another bit.
        /// </summary>
        private static byte[] packData(bool interlockFromNormalOperation,
            bool unlockedOnTimeSchedule,
            bool lockedOnTimeSchedule,
            bool unlockedOnInput,
            bool unlockedOnCommand,
            bool lockedOnCommand,
            bool unlockedOnModeTask,
            bool lockedOnModeTask,
            bool passbackCheckDisabled,
            bool interlockedOnMacroOrCommand,
            bool systemIdChecking,
            bool egressInputActive,
            bool doorContactInputActive,
            bool strikeInputActive,
            bool spareInputActive,
            bool egressInputDisabled,
            bool doorContactInputDisabled,
            bool strikeInputDisabled,
            bool egressInputIsolated,
            bool doorContactInputIsolated,
            bool strikeInputIsolated,
            bool ajarAlarm,
            bool forcedAlarm,
            bool fail,
            bool embarrassmentTimerActive,
            bool shuntTimerActive,
            bool strikeOutputActive,
            bool spareOutputActive,
            bool pinOverrideNone,
            bool pinOverrideCardOnly,
            bool pinOverrideCardBeforePin,
            bool pinOverrideCardAfterPin,
            bool allowCardOrPinOutsideTime,
            bool readerOffline,
            bool readerTamper,
            bool egressTrouble,
            bool doorContactInputTrouble,
            bool strikeInputTrouble,
            bool spareInputTrouble,
            bool extendedReaderAccessEnabled)
        {
            // Returns a new five-byte array holding m1 to m5, one byte per group of eight flags.
            var data = PackData(interlockFromNormalOperation,
                unlockedOnTimeSchedule,
                lockedOnTimeSchedule,
                unlockedOnInput,
                unlockedOnCommand,
                lockedOnCommand,
                unlockedOnModeTask,
                lockedOnModeTask,
                passbackCheckDisabled,
                interlockedOnMacroOrCommand,
                systemIdChecking,
                egressInputActive,
                doorContactInputActive,
                strikeInputActive,
                spareInputActive,
                egressInputDisabled,
                doorContactInputDisabled,
                strikeInputDisabled,
                egressInputIsolated,
                doorContactInputIsolated,
                strikeInputIsolated,
                ajarAlarm,
                forcedAlarm,
                fail,
                embarrassmentTimerActive,
                shuntTimerActive,
                strikeOutputActive,
                spareOutputActive,
                pinOverrideNone,
                pinOverrideCardOnly,
                pinOverrideCardBeforePin,
                pinOverrideCardAfterPin,
                allowCardOrPinOutsideTime,
                readerOffline,
                readerTamper,
                egressTrouble,
                doorContactInputTrouble,
                strikeInputTrouble,
                spareInputTrouble,
                extendedReaderAccessEnabled);


            // Array.Resize allocates an eight-byte array, copies the five packed bytes to indexes
            // 0 to 4 and leaves indexes 5 to 7 zero, so the length matches LargeByteSize and the
            // eight tags. Example: {0x81, 0, 0, 0, 0x02} becomes {0x81, 0, 0, 0, 0x02, 0, 0, 0}.
            Array.Resize(ref data, LargeByteSize);
            return data;
        }

        /// <summary>
        /// Instantiates a door status mask from the given flags.
        /// </summary>
        public DoorStatusLargeMask(bool interlockFromNormalOperation,
            bool unlockedOnTimeSchedule,
            bool lockedOnTimeSchedule,
            bool unlockedOnInput,
            bool unlockedOnCommand,
            bool lockedOnCommand,
            bool unlockedOnModeTask,
            bool lockedOnModeTask,
            bool passbackCheckDisabled,
            bool interlockedOnMacroOrCommand,
            bool systemIdChecking,
            bool egressInputActive,
            bool doorContactInputActive,
            bool strikeInputActive,
            bool spareInputActive,
            bool egressInputDisabled,
            bool doorContactInputDisabled,
            bool strikeInputDisabled,
            bool egressInputIsolated,
            bool doorContactInputIsolated,
            bool strikeInputIsolated,
            bool ajarAlarm,
            bool forcedAlarm,
            bool fail,
            bool embarrassmentTimerActive,
            bool shuntTimerActive,
            bool strikeOutputActive,
            bool spareOutputActive,
            bool pinOverrideNone,
            bool pinOverrideCardOnly,
            bool pinOverrideCardBeforePin,
            bool pinOverrideCardAfterPin,
            bool allowCardOrPinOutsideTime,
            bool readerOffline,
            bool readerTamper,
            bool egressTrouble,
            bool doorContactInputTrouble,
            bool strikeInputTrouble,
            bool spareInputTrouble,
            bool extendedReaderAccessEnabled) : this(
                packData(interlockFromNormalOperation,
                    unlockedOnTimeSchedule,
                    lockedOnTimeSchedule,
                    unlockedOnInput,
                    unlockedOnCommand,
                    lockedOnCommand,
                    unlockedOnModeTask,
                    lockedOnModeTask,
                    passbackCheckDisabled,
                    interlockedOnMacroOrCommand,
                    systemIdChecking,
                    egressInputActive,
                    doorContactInputActive,
                    strikeInputActive,
                    spareInputActive,
                    egressInputDisabled,
                    doorContactInputDisabled,
                    strikeInputDisabled,
                    egressInputIsolated,
                    doorContactInputIsolated,
                    strikeInputIsolated,
                    ajarAlarm,
                    forcedAlarm,
                    fail,
                    embarrassmentTimerActive,
                    shuntTimerActive,
                    strikeOutputActive,
                    spareOutputActive,
                    pinOverrideNone,
                    pinOverrideCardOnly,
                    pinOverrideCardBeforePin,
                    pinOverrideCardAfterPin,
                    allowCardOrPinOutsideTime,
                    readerOffline,
                    readerTamper,
                    egressTrouble,
                    doorContactInputTrouble,
                    strikeInputTrouble,
                    spareInputTrouble,
                    extendedReaderAccessEnabled), 0)
        {
        }
    }
}
