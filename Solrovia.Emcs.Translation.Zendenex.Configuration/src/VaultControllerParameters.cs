/*
 * Wraps a fixed 32-byte vault controller configuration block. It exposes two door timing bytes, a
 * one-bit interlock flag and eight 16-bit interlock groups. Each read and write goes through the
 * ObjectBase field and bit helpers, using small private wrappers that turn the field enums into
 * byte offsets and masks. Interlock groups are copied into and out of BitArray objects, so edits
 * to a returned BitArray reach the block only after SetInterlock is called with it.
 */
using System;
using System.Collections;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public sealed class VaultControllerParameters : ObjectBase
    {
        public const int InterlockSize = 2;

        public const int MaxGroups = 8;

        public const int MaxInterlock = 16;

        public const string Identifier = "RN30";

        /// <summary>
        /// Byte offsets into the 32-byte block; Interlock is the byte where the first two-byte
        /// interlock group starts, matching the 4 used in the interlock offset sums.
        /// </summary>
        private enum FieldIndicies : int
        {
            PreOpenTime = 0x00,
            PreAlarm = 0x01,
            InterlockOnlyWhenUnlocked = 0x02,
            Interlock = 0x04
        }

        private enum FieldMasks : int
        {
            InterlockOnlyWhenUnlocked = 0x01
        }

        public VaultControllerParameters()
            : this(new byte[32])
        {
        }

        /// <summary>
        /// The array must be exactly 32 bytes long, and the base constructor receives it before the
        /// null and length checks below run.
        /// </summary>
        public VaultControllerParameters(byte[] configurationData)
            : base(ConfigurationType.VaultControllerParameters, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            if (configurationData.Length != 32)
                throw new ArgumentOutOfRangeException("configurationData", 32 + " bytes are expected");
        }

        #region Accessing configuration data methods

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        /// <summary>
        /// Passes a bit position and a group's starting byte to the base GetBit; SetInterlock and
        /// GetInterlock only pass positions 0 to 15.
        /// </summary>
        private bool getBit(int index, int offset)
        {
            return GetBit(index, offset);
        }

        private void setBit(int index, bool value, int offset)
        {
            SetBit(index, value, offset);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the door pre-open time.
        /// </summary>
        /// <value>
        /// The pre-open time.
        /// </value>
        public int PreOpenTime
        {
            get { return getField(FieldIndicies.PreOpenTime); }
            // The cast keeps only the low 8 bits, so 300 is stored as 44; PreAlarm behaves the
            // same way.
            set { setField(FieldIndicies.PreOpenTime, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the door pre-alarm.
        /// </summary>
        /// <value>
        /// The pre-alarm.
        /// </value>
        public int PreAlarm
        {
            get { return getField(FieldIndicies.PreAlarm); }
            set { setField(FieldIndicies.PreAlarm, (byte)value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [interlock only when unlocked].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [interlock only when unlocked]; otherwise, <c>false</c>.
        /// </value>
        public bool InterlockOnlyWhenUnlocked
        {
            // The flag is the 0x01 bit of byte 2.
            get { return getBoolField(FieldIndicies.InterlockOnlyWhenUnlocked, FieldMasks.InterlockOnlyWhenUnlocked); }
            set { setBoolField(FieldIndicies.InterlockOnlyWhenUnlocked, value, FieldMasks.InterlockOnlyWhenUnlocked); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the interlock.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="interlock">The interlock.</param>
        public void SetInterlock(int id, BitArray interlock)
        {
            // Groups are numbered from 1 to 8, not from 0.
            if (id < 1 || id > MaxGroups)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            if (interlock == null)
                throw new ArgumentNullException("interlock");

            // Each group takes two bytes starting at byte 4, so id 1 starts at byte 4 and id 8 at
            // byte 18, reaching up to byte 19.
            int offset = 4 + ((id - 1) * 2);

            // Only the first 16 bits are copied; BitArray.Get throws for an array shorter than 16
            // bits, and any bits past 16 are ignored.
            for (int i = 0; i < MaxInterlock; i++)
                setBit(i, interlock.Get(i), offset);
        }

        /// <summary>
        /// Gets the interlock.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>.</returns>
        public BitArray GetInterlock(int id)
        {
            if (id < 1 || id > MaxGroups)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            int offset = 4 + ((id - 1) * 2);

            // A new 16-bit array is filled on each call, so changing it leaves the block
            // untouched.
            BitArray interlock = new BitArray(MaxInterlock);

            for (int i = 0; i < MaxInterlock; i++)
                interlock.Set(i, getBit(i, offset));

            return interlock;
        }

        #endregion
    }
}
