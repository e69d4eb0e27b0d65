/*
 * Represents a door status or mode mask as five bytes of eight one-bit flags each, forty in all. A
 * mask is built either from a byte array and offset, which ZendenexData holds, or from forty
 * booleans that PackData folds into bytes in argument order before chaining to the array
 * constructor at offset 0. Each read-only property fetches one byte with GetMessageByte and tests
 * one bit with BytePacker.IsBitSet. Packing and reading use the same private enum member for each
 * flag, so they agree as long as PackData's byte order and the getters' byte indexes stay in step.
 * The eight-byte subclass reuses PackData and every getter.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// This "data" object could 
    /// define STATUS or MODE masks for a door
    /// </summary>
    [Serializable]
    public class DoorStatusMask : ZendenexData
    {
        /// <summary>
        /// Represents the size in bytes of the mask data.
        /// </summary>
        public const int BaseByteSize = 5;
        /// <summary>
        /// Holds one tag per mask byte, in the order the bytes appear. The two-argument array
        /// constructor passes this array's length, five, to the base, so for that constructor the
        /// tag count and byte count are equal. The eight-byte subclass repeats these five names as
        /// its first tags.
        /// </summary>
        private static readonly string[] tags =
        {
            "doorStatusMask1",
            "doorStatusMask2",
            "doorStatusMask3",
            "doorStatusMask4",
            "doorStatusMask5"
        };

        /// <summary>
        /// Overrides a base member and is overridden again by the eight-byte subclass, so the list
        /// returned depends on the runtime type of the object, not on the type of the reference.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // Creates a new read-only wrapper around the static array each time; the wrapper
                // does not copy the array, and callers cannot modify it through the wrapper.
                return new ReadOnlyCollection<string>(tags);
            }
        }

        /// <summary>
        /// Protected so that the sealed eight-byte subclass can chain its private serialization
        /// constructor to it; it only forwards to the base.
        /// </summary>
        protected DoorStatusMask(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Instantiates a object (door) mode.
        /// </summary>
        public DoorStatusMask() : this(new byte[BaseByteSize], 0)
        {
        }

        /// <summary>
        /// Instantiate Door status mask from embedded data
        /// </summary>
        public DoorStatusMask(byte[] data, int offset)
            : base(data, offset, tags.Length)
        {
        }

        /// <summary>
        /// Instantiate door status mask from embedded data
        /// </summary>
        public DoorStatusMask(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        /// <summary>
        /// Packs the flags into the mask bytes.
        /// </summary>
        protected static byte[] PackData(bool interlockFromNormalOperation,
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
            // Each group of eight arguments, in order, fills one byte from mask 0x01 up to 0x80.
            // ChangeBit receives the flag, the mask and the current byte, and its return value
            // replaces the byte, so the byte is built one flag at a time starting from zero.
            byte m1 = 0;
            // Example: if only interlockFromNormalOperation and lockedOnModeTask are true, their
            // masks are 0x01 and 0x80, so the byte that encodes exactly those two flags is 0x81.
            m1 = BytePacker.ChangeBit(interlockFromNormalOperation, (Bitmasks) DoorStatusMask1Flags.InterlockFromNormalOperationMask, m1);
            m1 = BytePacker.ChangeBit(unlockedOnTimeSchedule, (Bitmasks) DoorStatusMask1Flags.UnlockedOnTimeScheduleMask, m1);
            m1 = BytePacker.ChangeBit(lockedOnTimeSchedule, (Bitmasks)DoorStatusMask1Flags.LockedOnTimeScheduleMask, m1);
            m1 = BytePacker.ChangeBit(unlockedOnInput, (Bitmasks)DoorStatusMask1Flags.UnlockedOnInputMask, m1);
            m1 = BytePacker.ChangeBit(unlockedOnCommand, (Bitmasks)DoorStatusMask1Flags.UnlockedOnCommandMask, m1);
            m1 = BytePacker.ChangeBit(lockedOnCommand, (Bitmasks)DoorStatusMask1Flags.LockedOnCommandMask, m1);
            m1 = BytePacker.ChangeBit(unlockedOnModeTask, (Bitmasks)DoorStatusMask1Flags.UnlockedOnModeTaskMask, m1);
            m1 = BytePacker.ChangeBit(lockedOnModeTask, (Bitmasks)DoorStatusMask1Flags.LockedOnModeTaskMask, m1);

            // Arguments nine to sixteen go into the second byte. egressInputDisabled lands in its
            // top bit, 0x80, while the other egress states sit in other bytes, so grouping follows
            // argument position, not topic.
            byte m2 = 0;
            m2 = BytePacker.ChangeBit(passbackCheckDisabled, (Bitmasks)DoorStatusMask2Flags.PassbackCheckDisabledMask, m2);
            m2 = BytePacker.ChangeBit(interlockedOnMacroOrCommand, (Bitmasks)DoorStatusMask2Flags.InterlockedOnMacroOrCommandMask, m2);
            m2 = BytePacker.ChangeBit(systemIdChecking, (Bitmasks)DoorStatusMask2Flags.SystemIdCheckingMask, m2);
            m2 = BytePacker.ChangeBit(egressInputActive, (Bitmasks)DoorStatusMask2Flags.EgressInputActiveMask, m2);
            m2 = BytePacker.ChangeBit(doorContactInputActive, (Bitmasks)DoorStatusMask2Flags.DoorContactInputActiveMask, m2);
            m2 = BytePacker.ChangeBit(strikeInputActive, (Bitmasks)DoorStatusMask2Flags.StrikeInputActiveMask, m2);
            m2 = BytePacker.ChangeBit(spareInputActive, (Bitmasks)DoorStatusMask2Flags.SpareInputActiveMask, m2);
            m2 = BytePacker.ChangeBit(egressInputDisabled, (Bitmasks)DoorStatusMask2Flags.EgressInputDisabledMask, m2);

            // Arguments seventeen to twenty-four fill the third byte, with the ajar, forced and
            // fail states in its top three bits. For example, ajar and forced both true and
            // everything else false gives 0x20 + 0x40 = 0x60.
            byte m3 = 0;
            m3 = BytePacker.ChangeBit(doorContactInputDisabled,(Bitmasks)DoorStatusMask3Flags.DoorContactInputDisabledMask, m3);
            m3 = BytePacker.ChangeBit(strikeInputDisabled, (Bitmasks)DoorStatusMask3Flags.StrikeInputDisabledMask, m3);
            m3 = BytePacker.ChangeBit(egressInputIsolated, (Bitmasks)DoorStatusMask3Flags.EgressInputIsolatedMask, m3);
            m3 = BytePacker.ChangeBit(doorContactInputIsolated, (Bitmasks)DoorStatusMask3Flags.DoorContactInputIsolatedMask, m3);
            m3 = BytePacker.ChangeBit(strikeInputIsolated, (Bitmasks)DoorStatusMask3Flags.StrikeInputIsolatedMask, m3);
            m3 = BytePacker.ChangeBit(ajarAlarm, (Bitmasks)DoorStatusMask3Flags.AjarAlarmMask, m3);
            m3 = BytePacker.ChangeBit(forcedAlarm, (Bitmasks)DoorStatusMask3Flags.ForcedAlarmMask, m3);
            m3 = BytePacker.ChangeBit(fail, (Bitmasks)DoorStatusMask3Flags.FailMask, m3);

            // Arguments twenty-five to thirty-two fill the fourth byte: timers and outputs in the
            // low four bits, and the four PIN override modes as four separate bits in the high
            // four.
            byte m4 = 0;
            m4 = BytePacker.ChangeBit(embarrassmentTimerActive, (Bitmasks)DoorStatusMask4Flags.EmbarrassmentTimerActiveMask, m4);
            m4 = BytePacker.ChangeBit(shuntTimerActive, (Bitmasks)DoorStatusMask4Flags.ShuntTimerActiveMask, m4);
            m4 = BytePacker.ChangeBit(strikeOutputActive, (Bitmasks)DoorStatusMask4Flags.StrikeOutputActiveMask, m4);
            m4 = BytePacker.ChangeBit(spareOutputActive, (Bitmasks)DoorStatusMask4Flags.SpareOutputActiveMask, m4);
            m4 = BytePacker.ChangeBit(pinOverrideNone, (Bitmasks)DoorStatusMask4Flags.PinOverrideNoneMask, m4);
            m4 = BytePacker.ChangeBit(pinOverrideCardOnly, (Bitmasks)DoorStatusMask4Flags.PinOverrideCardOnlyMask, m4);
            m4 = BytePacker.ChangeBit(pinOverrideCardBeforePin, (Bitmasks)DoorStatusMask4Flags.PinOverrideCardBeforePinMask, m4);
            m4 = BytePacker.ChangeBit(pinOverrideCardAfterPin, (Bitmasks)DoorStatusMask4Flags.PinOverrideCardAfterPinMask, m4);

            // Arguments thirty-three to forty fill the fifth byte. The egressTrouble argument uses
            // EgressInputTroubleMask, and EgressInputTroubleAlarm reads it back, so one bit goes
            // by three different names.
            byte m5 = 0;
            m5 = BytePacker.ChangeBit(allowCardOrPinOutsideTime, (Bitmasks)DoorStatusMask5Flags.AllowCardOrPinOutsideTimeMask, m5);
            m5 = BytePacker.ChangeBit(readerOffline, (Bitmasks)DoorStatusMask5Flags.ReaderOfflineMask, m5);
            m5 = BytePacker.ChangeBit(readerTamper, (Bitmasks)DoorStatusMask5Flags.ReaderTamperMask, m5);
            m5 = BytePacker.ChangeBit(egressTrouble, (Bitmasks)DoorStatusMask5Flags.EgressInputTroubleMask, m5);
            m5 = BytePacker.ChangeBit(doorContactInputTrouble, (Bitmasks)DoorStatusMask5Flags.DoorContactInputTroubleMask, m5);
            m5 = BytePacker.ChangeBit(strikeInputTrouble, (Bitmasks)DoorStatusMask5Flags.StrikeInputTroubleMask, m5);
            m5 = BytePacker.ChangeBit(spareInputTrouble, (Bitmasks)DoorStatusMask5Flags.SpareInputTroubleMask, m5);
            m5 = BytePacker.ChangeBit(extendedReaderAccessEnabled, (Bitmasks)DoorStatusMask5Flags.ExtendedReaderAccessEnabledMask, m5);

            // This byte order is the contract with the getters: m1 is read as message byte 0 and
            // m5 as message byte 4. Reordering the array would make the getters report flags from
            // the wrong byte.
            return new[]
            {
                m1,m2,m3,m4,m5
            };
        }

        /// <summary>
        /// Instantiates a door status mask from the given flags.
        /// </summary>
        public DoorStatusMask(bool interlockFromNormalOperation,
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
            : this(PackData(interlockFromNormalOperation,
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
        { }

        /// <summary>
        /// Every getter follows the same pattern: fetch one message byte with GetMessageByte and
        /// test a single mask with BytePacker.IsBitSet. No getter keeps a copy of the result. Byte
        /// 0 holds the eight lock and unlock sources packed from the first eight constructor
        /// arguments.
        /// </summary>
        public bool InterlockFromNormalOperation
        {
            get
            {
                return
                    BytePacker.IsBitSet(GetMessageByte(0),
                        (Bitmasks)DoorStatusMask1Flags.InterlockFromNormalOperationMask);
            }
        }

        public bool UnlockedOnTimeSchedule
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0),
                        (Bitmasks)DoorStatusMask1Flags.UnlockedOnTimeScheduleMask);
            }
        }

        /// <summary>
        /// The locked and unlocked schedule flags are separate bits, 0x04 and 0x02, and are read
        /// independently. A byte 0 value of 0x06 makes both read true, and 0x00 makes both read
        /// false.
        /// </summary>
        public bool LockedOnTimeSchedule
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0),
                        (Bitmasks)DoorStatusMask1Flags.LockedOnTimeScheduleMask);
            }
        }

        public bool UnlockedOnInput
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0),
                        (Bitmasks)DoorStatusMask1Flags.UnlockedOnInputMask);
            }
        }

        public bool UnlockedOnCommand
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0),
                        (Bitmasks)DoorStatusMask1Flags.UnlockedOnCommandMask);
            }
        }
        public bool LockedOnCommand
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0),
                        (Bitmasks)DoorStatusMask1Flags.LockedOnCommandMask);
            }
        }

        public bool UnlockedOnModeTask
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0),
                        (Bitmasks)DoorStatusMask1Flags.UnlockedOnModeTaskMask);
            }
        }

        public bool LockedOnModeTask
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0),
                        (Bitmasks)DoorStatusMask1Flags.LockedOnModeTaskMask);
            }
        }

        /// <summary>
        /// From here to EgressInputDisabled, the getters read message byte 1, which matches m2 in
        /// PackData.
        /// </summary>
        public bool PassbackCheckDisabled
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1),
                        (Bitmasks)DoorStatusMask2Flags.PassbackCheckDisabledMask);
            }
        }

        public bool InterlockedOnMacroOrCommand
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1),
                        (Bitmasks)DoorStatusMask2Flags.InterlockedOnMacroOrCommandMask);
            }
        }

        public bool SystemIdChecking
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1),
                        (Bitmasks)DoorStatusMask2Flags.SystemIdCheckingMask);
            }
        }

        public bool EgressInputActive
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1),
                        (Bitmasks)DoorStatusMask2Flags.EgressInputActiveMask);
            }
        }

        public bool DoorContactInputActive
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1),
                        (Bitmasks)DoorStatusMask2Flags.DoorContactInputActiveMask);
            }
        }

        public bool StrikeInputActive
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1),
                        (Bitmasks)DoorStatusMask2Flags.StrikeInputActiveMask);
            }
        }

        public bool SpareInputActive
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1),
                        (Bitmasks)DoorStatusMask2Flags.SpareInputActiveMask);
            }
        }

        public bool EgressInputDisabled
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1),
                        (Bitmasks)DoorStatusMask2Flags.EgressInputDisabledMask);
            }
        }

        /// <summary>
        /// Byte 2, which matches m3, starts here. The input-disabled flags are split across bytes:
        /// egress is in byte 1 at 0x80, while door contact and strike are here at 0x01 and 0x02.
        /// </summary>
        public bool DoorContactInputDisabled
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(2),
                        (Bitmasks)DoorStatusMask3Flags.DoorContactInputDisabledMask);
            }
        }

        public bool StrikeInputDisabled
        {
            get 
            { 
                return BytePacker.IsBitSet(GetMessageByte(2),(Bitmasks)DoorStatusMask3Flags.StrikeInputDisabledMask);   
            }
        }

        public bool EgressInputIsolated
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(2), (Bitmasks)DoorStatusMask3Flags.EgressInputIsolatedMask);
            }
        }
        public bool DoorContactInputIsolated
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(2), (Bitmasks)DoorStatusMask3Flags.DoorContactInputIsolatedMask);
            }
        }
        public bool StrikeInputIsolated
        {
            get { return BytePacker.IsBitSet(GetMessageByte(2), (Bitmasks)DoorStatusMask3Flags.StrikeInputIsolatedMask); }
        }

        /// <summary>
        /// AjarAlarm and ForcedAlarm test 0x20 and 0x40 of byte 2, so a byte 2 value of 0x60 makes
        /// both true.
        /// </summary>
        public bool AjarAlarm
        {
            get { return BytePacker.IsBitSet(GetMessageByte(2), (Bitmasks)DoorStatusMask3Flags.AjarAlarmMask); }
        }

        public bool ForcedAlarm
        {
            get { return BytePacker.IsBitSet(GetMessageByte(2), (Bitmasks)DoorStatusMask3Flags.ForcedAlarmMask); }
        }

        /// <summary>
        /// Fail tests the top bit of byte 2, so any byte 2 value from 0x80 to 0xFF reads as true
        /// here.
        /// </summary>
        public bool Fail
        {
            get { return BytePacker.IsBitSet(GetMessageByte(2), (Bitmasks)DoorStatusMask3Flags.FailMask); }
        }

        /// <summary>
        /// Byte 3, which matches m4, holds the two timer bits, the two output bits and the four PIN
        /// override bits.
        /// </summary>
        public bool EmbarrassmentTimerActive
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(3),
                    (Bitmasks)DoorStatusMask4Flags.EmbarrassmentTimerActiveMask);
            }
        }

        public bool ShuntTimerActive
        {
            get { return BytePacker.IsBitSet(GetMessageByte(3), (Bitmasks)DoorStatusMask4Flags.ShuntTimerActiveMask); }
        }

        public bool StrikeOutputActive
        {
            get { return BytePacker.IsBitSet(GetMessageByte(3), (Bitmasks)DoorStatusMask4Flags.StrikeOutputActiveMask); }
        }

        public bool SpareOutputActive
        {
            get { return BytePacker.IsBitSet(GetMessageByte(3), (Bitmasks)DoorStatusMask4Flags.SpareOutputActiveMask); }
        }

        /// <summary>
        /// Each of the four PIN override getters tests its own bit, 0x10 to 0x80, with no choice
        /// between them: a byte 3 value of 0x30 reads true for both PinOverrideNone and
        /// PinOverrideCardOnly.
        /// </summary>
        public bool PinOverrideNone
        {
            get { return BytePacker.IsBitSet(GetMessageByte(3), (Bitmasks)DoorStatusMask4Flags.PinOverrideNoneMask); }
        }

        public bool PinOverrideCardOnly
        {
            get { return BytePacker.IsBitSet(GetMessageByte(3), (Bitmasks)DoorStatusMask4Flags.PinOverrideCardOnlyMask); }
        }

        public bool PinOverrideCardBeforePin
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(3),
                (Bitmasks)DoorStatusMask4Flags.PinOverrideCardBeforePinMask);
            }
        }

        public bool PinOverrideCardAfterPin
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(3),
                        (Bitmasks)DoorStatusMask4Flags.PinOverrideCardAfterPinMask);
            }
        }

        /// <summary>
        /// Byte 4, which matches m5, holds the reader and trouble bits. It is the last byte any
        /// getter reads, so in the eight-byte subclass bytes 5 to 7 have no property.
        /// </summary>
        public bool AllowCardOrPinOutsideTime
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(4),
                        (Bitmasks)DoorStatusMask5Flags.AllowCardOrPinOutsideTimeMask);
            }
        }

        public bool ReaderOffline
        {
            get { return BytePacker.IsBitSet(GetMessageByte(4), (Bitmasks)DoorStatusMask5Flags.ReaderOfflineMask); }
        }

        public bool ReaderTamper
        {
            get { return BytePacker.IsBitSet(GetMessageByte(4), (Bitmasks)DoorStatusMask5Flags.ReaderTamperMask); }
        }

        /// <summary>
        /// Despite the Alarm suffix, this reads the same EgressInputTroubleMask bit that the
        /// egressTrouble constructor argument sets, as do the three trouble getters after it for
        /// their own masks.
        /// </summary>
        public bool EgressInputTroubleAlarm
        {
            get { return BytePacker.IsBitSet(GetMessageByte(4), (Bitmasks)DoorStatusMask5Flags.EgressInputTroubleMask); }
        }

        public bool DoorContactInputTroubleAlarm
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(4),
                    (Bitmasks)DoorStatusMask5Flags.DoorContactInputTroubleMask);
            }
        }

        public bool StrikeInputTroubleAlarm
        {
            get { return BytePacker.IsBitSet(GetMessageByte(4), (Bitmasks)DoorStatusMask5Flags.StrikeInputTroubleMask); }
        }

        public bool SpareInputTroubleAlarm
        {
            get { return BytePacker.IsBitSet(GetMessageByte(4), (Bitmasks)DoorStatusMask5Flags.SpareInputTroubleMask); }
        }

        /// <summary>
        /// Tests the top bit of byte 4. A byte 4 value of exactly 0x80 reads true here and false
        /// for every other byte 4 getter.
        /// </summary>
        public bool ExtendedReaderAccessEnabled
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(4),
                        (Bitmasks)DoorStatusMask5Flags.ExtendedReaderAccessEnabledMask);
            }
        }
        /// <summary>
        /// Each enum describes one byte, with one bit per member and all eight bits used. The enums
        /// are private, so callers see only the boolean properties and constructor arguments.
        /// Members are cast to Bitmasks at every use, so the numeric values are what PackData and
        /// the getters share.
        /// </summary>
        [Flags]
        private enum DoorStatusMask1Flags
        {
            InterlockFromNormalOperationMask  = 0x01,
            UnlockedOnTimeScheduleMask        = 0x02,
            LockedOnTimeScheduleMask          = 0x04,
            UnlockedOnInputMask               = 0x08,
            UnlockedOnCommandMask             = 0x10,
            LockedOnCommandMask               = 0x20,
            UnlockedOnModeTaskMask            = 0x40,
            LockedOnModeTaskMask              = 0x80,
        }

        /// <summary>
        /// Bit layout of byte 1: passback, interlock and system ID checking in the low bits, then
        /// the four input-active bits, then egress-disabled at 0x80.
        /// </summary>
        [Flags]
        private enum DoorStatusMask2Flags
        {
            PassbackCheckDisabledMask = 0x01,
            InterlockedOnMacroOrCommandMask = 0x02,
            SystemIdCheckingMask = 0x04,
            EgressInputActiveMask = 0x08,
            DoorContactInputActiveMask = 0x10,
            StrikeInputActiveMask = 0x20,
            SpareInputActiveMask = 0x40,
            EgressInputDisabledMask = 0x80,
        }

        /// <summary>
        /// Declared with a byte underlying type, while the other four enums use the default int.
        /// Every value fits in a byte either way, and each use casts it to Bitmasks.
        /// </summary>
        [Flags]
        private enum DoorStatusMask3Flags : byte
        {
            DoorContactInputDisabledMask = 0x01,
            StrikeInputDisabledMask = 0x02,
            EgressInputIsolatedMask = 0x04,
            DoorContactInputIsolatedMask = 0x08,
            StrikeInputIsolatedMask = 0x10,
            AjarAlarmMask = 0x20,
            ForcedAlarmMask = 0x40,
            FailMask = 0x80
        }

        /// <summary>
        /// Bit layout of byte 3; moving a value here changes both what PackData writes and what the
        /// matching getter reads.
        /// </summary>
        [Flags]
        private enum DoorStatusMask4Flags
        {
            EmbarrassmentTimerActiveMask = 0x01,
            ShuntTimerActiveMask = 0x02,
            StrikeOutputActiveMask = 0x04,
            SpareOutputActiveMask = 0x08,
            PinOverrideNoneMask = 0x10,
            PinOverrideCardOnlyMask = 0x20,
            PinOverrideCardBeforePinMask = 0x40,
            PinOverrideCardAfterPinMask = 0x80
        }
        /// <summary>
        /// Bit layout of byte 4, the last byte decoded by this class.
        /// </summary>
        [Flags]
        private enum DoorStatusMask5Flags
        {
            AllowCardOrPinOutsideTimeMask = 0x01,
            ReaderOfflineMask = 0x02,
            ReaderTamperMask = 0x04,
            EgressInputTroubleMask = 0x08,
            DoorContactInputTroubleMask = 0x10,
            StrikeInputTroubleMask = 0x20,
            SpareInputTroubleMask = 0x40,
            ExtendedReaderAccessEnabledMask = 0x80,
        }
    }
}
