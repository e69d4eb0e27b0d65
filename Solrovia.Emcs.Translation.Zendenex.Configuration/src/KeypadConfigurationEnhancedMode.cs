namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    using System;
    using System.Collections;

    /// <summary>
    /// This class defines the enhanced mode keypad configuration.
    /// </summary>
    public class KeypadConfigurationEnhancedMode : KeypadConfigurationBase
    {
        #region Field index enumeration

        /// <summary>
        /// Defines the block size for a <see cref="KeypadConfigurationEnhancedMode"/> configuration.
        /// </summary>
        public const int BlockSize = 6;

        /// <summary>
        /// Defines the Identifier associated to the <see cref="KeypadConfigurationEnhancedMode"/> configuration.
        /// </summary>
        public const string Identifier = "RA100";

        /// <summary>
        /// Defines the byte offsets and mask for access to the <see cref="KeypadConfigurationEnhancedMode"/> configuration data to which access will be provided.
        /// </summary>
        private enum FieldIndicies
            : int
        {
            /// <summary>
            /// Defines the byte array offset and mask for the keypad model.
            /// </summary>
            Model = 0x00,

            /// <summary>
            /// Defines the byte array offset and mask for enabling card access.
            /// </summary>
            EnableCardAccess = 0x00,

            /// <summary>
            /// Defines the byte array offset and mask for disabling the keypad during day.
            /// </summary>
            DisableDuringDay = 0x00,

            /// <summary>
            /// Defines the byte array offset and mask for automatic returning to idle.
            /// </summary>
            ReturnToIdle = 0x00,

            /// <summary>
            /// Defines the byte array offset and mask for updating leds.
            /// </summary>
            UpdateLeds = 0x00,

            /// <summary>
            /// Defines the byte array offset for the physical id.
            /// </summary>
            PhysicalId = 0x01,

            /// <summary>
            /// Defines the byte array offset for the area access.
            /// </summary>
            AreaAccess = 0x02,
        }

        /// <summary>
        /// Defines the field masks for bit-type fields accessible through the <see cref="KeypadConfigurationEnhancedMode"/> configuration.
        /// </summary>
        private enum FieldMasks
            : int
        {
            /// <summary>
            /// Mask for Model.
            /// </summary>
            Model = 0x1F,

            /// <summary>
            /// Mask for enabling card access.
            /// </summary>
            EnableCardAccess = 0x20,

            /// <summary>
            /// Mask for disabling the keypad during day.
            /// </summary>
            DisableDuringDay = 0x40,

            /// <summary>
            /// Mask for automatic returning to idle.
            /// </summary>
            ReturnToIdle = 0x80,

            /// <summary>
            /// Mask for updating leds.
            /// </summary>
            UpdateLeds = 0x80,

            /// <summary>
            /// Mask for the physical id.
            /// </summary>
            PhysicalId = 0x7F,
        }
        #endregion

        /// <summary>
        /// Defines the backing constructor for a new <see cref="KeypadConfigurationEnhancedMode"/> configuration.
        /// </summary>
        /// <param name="logicalId">The logical ID of this sub-device.</param>
        public KeypadConfigurationEnhancedMode(int logicalId)
            : this(logicalId, new byte[KeypadConfigurationEnhancedMode.BlockSize])
        {
        }

        /// <summary>
        /// Defines the backing constructor for a new <see cref="KeypadConfigurationEnhancedMode"/> configuration.
        /// </summary>
        /// <param name="logicalId">The logical ID of this sub-device.</param>
        /// <param name="configurationData">The configuration data.</param>
        public KeypadConfigurationEnhancedMode(int logicalId, byte[] configurationData)
            : base(logicalId, configurationData)
        {
            // Like the other class, this check runs only after the base constructor has been given
            // the array.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            // The block is 6 bytes: byte 0 holds the model and flags, byte 1 the physical id, and
            // bytes 2 to 5 the area access mask.
            if (configurationData.Length != KeypadConfigurationEnhancedMode.BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", String.Concat(KeypadConfigurationEnhancedMode.BlockSize, " bytes are expected"));

            // The logical id is limited to 1 to 16, separately from the physical id, which allows
            // 1 to 128.
            if (logicalId < 1 || logicalId > 16)
                throw new ArgumentOutOfRangeException("logicalId", logicalId + " is not a valid value.");
        }

        /// <summary>
        /// Gets the field value as a byte.
        /// </summary>
        /// <param name="index">The index of the field to get a byte for.</param>
        /// <returns>
        /// The <see cref="System.Byte"/> value of the specified <paramref name="index"/>.
        /// </returns>
        private byte getField(KeypadConfigurationEnhancedMode.FieldIndicies index)
        {
            return base.GetField((int)index);
        }

        /// <summary>
        /// Gets the field value of the field at the specified index and bit mask as a byte.
        /// </summary>
        /// <param name="index">The index of the field in which to access the byte value.</param>
        /// <param name="mask">The bit mask to use for accessing the specified field.</param>
        /// <returns>
        /// The <see cref="System.Byte"/> value at the specified <paramref name="index"/> using the specified bit <paramref name="mask"/>.
        /// </returns>
        private byte getField(KeypadConfigurationEnhancedMode.FieldIndicies index, KeypadConfigurationEnhancedMode.FieldMasks mask)
        {
            // The masked read returns only the bits under the mask. For the model, mask 0x1F
            // leaves values 0 to 31 and excludes the flag bits 0x20 to 0x80.
            return base.GetField((int)index, (byte)mask);
        }

        /// <summary>
        /// Gets the field value of the field at the specified index and bit mask as a boolean.
        /// </summary>
        /// <param name="index">The index of the field in which to access the byte value.</param>
        /// <param name="mask">The bit mask to use for accessing the specified field.</param>
        /// <returns>
        /// The <see cref="System.Boolean"/> value at the specified <paramref name="index"/> using the specified bit <paramref name="mask"/>.
        /// </returns>
        private bool getBoolField(KeypadConfigurationEnhancedMode.FieldIndicies index, KeypadConfigurationEnhancedMode.FieldMasks mask)
        {
            return base.GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// Sets the provided field to the specified byte value.
        /// </summary>
        /// <param name="index">The index of the desired configuration setting.</param>
        /// <param name="value">The value to set at the specified <paramref name="index"/>.</param>
        private void setField(KeypadConfigurationEnhancedMode.FieldIndicies index, byte value)
        {
            base.SetField((int)index, value);
        }

        /// <summary>
        /// Sets the provided byte value at the specified index.
        /// </summary>
        /// <param name="index">The index of the desired configuration setting.</param>
        /// <param name="value">The value to set at the specified <paramref name="index"/>.</param>
        /// <param name="mask">The bit mask to use to access only the field desired as defined by <paramref name="index"/>.</param>
        private void setField(KeypadConfigurationEnhancedMode.FieldIndicies index, byte value, KeypadConfigurationEnhancedMode.FieldMasks mask)
        {
            // The masked write is meant to change only the bits under the mask, so the card, day
            // and idle/LED flags sharing byte 0 are kept when the model is set.
            base.SetField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Sets the provided boolean value at the specified field by using the provided bit mask.
        /// </summary>
        /// <param name="index">The index of the desired configuration setting.</param>
        /// <param name="value">The value to set at the specified field at the <paramref name="index"/> using the bit <paramref name="mask"/>.</param>
        /// <param name="mask">The bit mask to use to access only the field desired as defined by <paramref name="index"/>.</param>
        private void setBoolField(KeypadConfigurationEnhancedMode.FieldIndicies index, bool value, KeypadConfigurationEnhancedMode.FieldMasks mask)
        {
            base.SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Gets the bit value at the specified index and offset.
        /// </summary>
        /// <param name="index">The index in which to access the byte array.</param>
        /// <param name="offset">The offset to use to access the specified index.</param>
        /// <returns>
        /// The <see cref="System.Boolean"/> value at the specified <paramref name="index"/> and <paramref name="offset"/>.
        /// </returns>
        private bool getBit(int index, int offset)
        {
            return base.GetBit(index, offset);
        }

        /// <summary>
        /// Sets the bit value at the specified index and offset.
        /// </summary>
        /// <param name="index">The index in which to access the byte array.</param>
        /// <param name="value">The value to set at the specified index and offset.</param>
        /// <param name="offset">The offset to use to access the specified index.</param>
        private void setBit(int index, bool value, int offset)
        {
            base.SetBit(index, value, offset);
        }

        /// <summary>
        /// Gets or sets the model enumeration for the keypad.
        /// </summary>
        /// <value>
        /// The model enumeration value for the keypad.
        /// </value>
        public override KeypadModelType Model
        {
            get
            {
                // Only the low five bits form the model, so the flags in bits 5 to 7 do not change
                // which model is reported.
                return (KeypadModelType)this.getField(FieldIndicies.Model, FieldMasks.Model);
            }
            set
            {
                this.setField(FieldIndicies.Model, (byte)value, FieldMasks.Model);
            }
        }

        /// <summary>
        /// Gets or sets the physical id or keypad number to which this configuration refers to.
        /// </summary>
        /// <value>
        /// The physical address id of the sub-device (AKA: keypad number).
        /// </value>
        public override int PhysicalId
        {
            get
            {
                // The id is stored zero-based: a stored 0 means keypad 1, and 0x7F means keypad
                // 128.
                return this.getField(FieldIndicies.PhysicalId) + 1;
            }
            set
            {
                // 128 is the upper limit because the stored value, value - 1, must fit in 0 to
                // 127, the range of FieldMasks.PhysicalId (0x7F).
                if (value < 1 || value > 128)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");

                this.setField(FieldIndicies.PhysicalId, (byte)(value - 1));
            }
        }

        /// <summary>
        /// Determines if this sub-device is a main keypad.
        /// </summary>
        /// <value>
        /// True if this sub-device is a main keypad; otherwise, false.
        /// </value>
        public override bool MainKeypad
        {
            get
            {
                // Only the two remote models count as non-main keypads. Any other model value,
                // including unlisted ones, is treated as a main keypad.
                switch (this.Model)
                {
                    case KeypadModelType.Solrovia1061Remote:
                    case KeypadModelType.Solrovia1062Remote:
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Gets the area access flags of the keypad, one per area.
        /// </summary>
        public override BitArray AreaAccess
        {
            get
            {
                // There is one bit per area, 32 in all, from the four bytes at 0x02 to 0x05. The
                // result is zero-based, so area 1 is at index 0.
                BitArray result = new BitArray(32);

                for (int area = 0; area < 32; area++)
                {
                    result.Set(area, this.getBit(area, 0x02));
                }

                return result;
            }
        }
        /// <summary>
        /// Resets the access of all areas to off.
        /// </summary>
        public override void ResetAllAreaAccess()
        {
            // All four mask bytes must be cleared. Clearing fewer would leave access to areas in
            // the untouched bytes.
            this.setField(FieldIndicies.AreaAccess, (byte)0x00);
            this.setField(FieldIndicies.AreaAccess + 1, (byte)0x00);
            this.setField(FieldIndicies.AreaAccess + 2, (byte)0x00);
            this.setField(FieldIndicies.AreaAccess + 3, (byte)0x00);

        }

        /// <summary>
        /// Sets the access for the area specified.
        /// </summary>
        /// <param name="area">The area number of area for which to set access.</param>
        /// <param name="value">The value to set.</param>
        public override void SetAreaAccess(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // The area is converted to a zero-based bit at 0x02, the same bit that AreaAccess
            // reads at index area - 1.
            this.setBit(area - 1, value, 0x02);

        }


        /// <summary>
        /// Gets or sets the flag to determine if card access is enabled for this sub-device.
        /// </summary>
        /// <value>
        /// True if card access is enabled for this sub-device; otherwise, false.
        /// </value>
        public override bool EnableCardAccess
        {
            get
            {
                return this.getBoolField(FieldIndicies.Model, FieldMasks.EnableCardAccess);
            }
            set
            {
                this.setBoolField(FieldIndicies.Model, value, FieldMasks.EnableCardAccess);
            }
        }

        /// <summary>
        /// Gets or sets the flag to determine if this sub-device is disabled during the day.
        /// </summary>
        /// <value>
        /// True if this sub-device is disabled during the day; otherwise, false.
        /// </value>
        public override bool DisableDuringDay
        {
            get
            {
                return this.getBoolField(FieldIndicies.Model, FieldMasks.DisableDuringDay);
            }
            set
            {
                this.setBoolField(FieldIndicies.Model, value, FieldMasks.DisableDuringDay);
            }
        }

        /// <summary>
        /// Gets or sets the flag to determine if the keypad is to return to idle automatically after a function is issued.
        /// </summary>
        public override bool ReturnToIdle
        {
            get
            {
                // Bit 0x80 of byte 0 is shared: on main keypads it means return to idle, and on
                // remote models it means update LEDs. Remote keypads therefore always read false
                // here.
                return MainKeypad? this.getBoolField(FieldIndicies.Model, FieldMasks.ReturnToIdle): false;
            }
            set
            {
                // Writes on a remote keypad are ignored, because the same bit would change its
                // update LEDs setting instead.
                if (MainKeypad)
                this.setBoolField(FieldIndicies.Model, value, FieldMasks.ReturnToIdle);
            }
        }

        /// <summary>
        /// Gets or sets the flag to determine if the Update LEDs after 2 seconds is to be enabled for this sub-device.
        /// </summary>
        public override bool UpdateLeds
        {
            get
            {
                // This reads the same 0x80 bit as ReturnToIdle, through the ReturnToIdle mask. The
                // result is only meaningful for remote models, so main keypads always read false.
                return MainKeypad ? false : this.getBoolField(FieldIndicies.Model, FieldMasks.ReturnToIdle);
            }
            set
            {
                // Because the bit is shared, the model should be set before these flags. Changing
                // the model afterwards changes which property the stored bit belongs to.
                if (!MainKeypad)
                    this.setBoolField(FieldIndicies.Model, value, FieldMasks.ReturnToIdle);
            }
        }
    }
}
