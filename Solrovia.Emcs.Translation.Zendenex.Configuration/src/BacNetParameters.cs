namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    using System;
    using System.Globalization;
    using System.Text;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Defines the BacNet parameters found in section 3.5
    /// </summary>
    public sealed class BacNetParameters : ObjectBase
    {
        #region Private Enumeration(s)

        /// <summary>
        /// Defines indice's into the underlying data structure.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// VersionLow and VersionHigh are offsets from the start of the block. AddressHigh is a
            /// byte offset reused inside each table entry, so several members share a value and
            /// must not be used as distinct keys.
            /// </summary>
            VersionLow = 0,
            VersionHigh = 1,

            /// <summary>
            /// These members are byte offsets inside one input entry (20 bytes) or one action entry
            /// (16 bytes). The caller adds the entry's starting offset before use.
            /// </summary>
            AddressHigh = 0,
            AddressLow = 3,

            LinkLayer = 4,
            Retries = 5,
            Timeout = 6,
            SegmentTimeOut = 7,

            TransferSize = 8,
            ReceiveSize = 9,
            AlarmEnrollmentTime = 10,
            PortNumber = 11,

            UdpPortNumberHigh = 12,
            UdpPortNumberLow = 13,

            IPAddress = 16,

            NetworkHigh = 20,
            NetworkLow = 21,

            // For Input Configuration -> must be add by 20 * (Index - 1) to access the appropriate configuration structure.
            NotifyType = 0,
            /// <summary>
            /// Byte 0 of an input entry holds two 4-bit fields: the high nibble is the notify type
            /// and the low nibble is the object type.
            /// </summary>
            InputObjectType = 0,
            EventType = 1,
            /// <summary>
            /// Byte 1 of an input entry is split the same way: the high nibble is the event type
            /// and the low nibble is the point type.
            /// </summary>
            PointType = 1,
            InputPointNumber = 2,
            /// <summary>
            /// Each High/Low pair bounds a 4-byte big-endian number. High is the most significant
            /// byte and Low is High + 3.
            /// </summary>
            DeviceNumberHigh = 4, // 32-bits
            DeviceNumberLow = 7, // 32-bits
            NotificationClassHigh = 8, // 32-bits
            NotificationClassLow = 11, // 32-bits
            ObjectInstanceHigh = 12, // 32-bits
            ObjectInstanceLow = 15, // 32-bits

            // For Action Configuration -> must be add by 16 * (Index - 1) to access the appropriate configuration structure.
            ServiceRequestType = 0,
            /// <summary>
            /// Byte 0 of an action entry holds two nibbles: the high nibble is the service request
            /// type and the low nibble is the object type.
            /// </summary>
            ActionObjectType = 0,
            NewPresentValue = 1,
            OutputPointNumber = 2,
            /// <summary>
            /// Action device number occupies entry bytes 4..7 and object instance occupies entry
            /// bytes 8..11, both big-endian.
            /// </summary>
            ActionDeviceNumberHigh = 4,
            ActionDeviceNumberLow = 7,
            ActionObjectInstanceHigh = 8,
            ActionObjectInstanceLow = 11
        }

        /// <summary>
        /// Defines the mask's into the underlying data structure.
        /// </summary>
        private enum FieldMasks
        {
            // For Input Configuration.
            NotifyType = 0xF0,
            /// <summary>
            /// The masks only select bits within one byte. Two fields that share a byte must use
            /// complementary masks, so writing one does not clear the other.
            /// </summary>
            InputObjectType = 0x0F,
            EventType = 0xF0,
            PointType = 0x0F,

            // For Action Configuration.
            ServiceRequestType = 0xF0,
            ActionObjectType = 0x0F
        }

        #endregion



        #region Public Constant(s)

        /// <summary>
        /// Defines the default size of the configuration block, in bytes.
        /// </summary>
        public const int BlockSize = 0x800;

        /// <summary>
        /// Defines the starting point of the configuration - BlockSize
        /// </summary>
        public const int StartingProtocolConfig = 0x04;

        /// <summary>
        /// Defines the starting point fo the input configuration data.
        /// </summary>
        public const int StartingInputConfig = 0x28;

        /// <summary>
        /// Defines the maximum number of Input Configurations.
        /// </summary>
        public const int MaxInputConfig = 32;

        /// <summary>
        /// Defines the  size of a configuration block for Input Configurations.
        /// </summary>
        public const int InputConfigSize = 20;

        /// <summary>
        /// Defines the starting point fo the action configuration data.
        /// </summary>
        public const int StartingActionConfig = 0x2A8;

        /// <summary>
        /// Defines the maximum of Action Configurations.
        /// </summary>
        public const int MaxActionConfig = 64;

        /// <summary>
        /// Defines the  size of a configuration block for Action Configurations.
        /// </summary>
        public const int ActionConfigSize = 16;

        #endregion



        #region Public Constant(s)

        /// <summary>
        /// Specifies the identifer string for the BacNetParameters.
        /// </summary>
        public const string Identifier = "BM2";

        #endregion



        #region Public Constructor(s)

        /// <summary>
        /// Overloaded. Initializes a new instance of the BacNetParameters class, using the default block size.
        /// </summary>
        public BacNetParameters() : this(new Byte[BacNetParameters.BlockSize])
        {
        }

        /// <summary>
        /// Overloaded. Initializes a new instance of the BacNetParameters class, using the specified configuration data.
        /// </summary>
        public BacNetParameters(Byte[] configurationData) : base(ConfigurationType.BacNetParameters, 0, configurationData)
        {
            // Only a block of exactly BlockSize bytes is accepted, because every fixed offset
            // below assumes the 0x800 layout.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            if (configurationData.Length != BacNetParameters.BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BacNetParameters.BlockSize + " bytes are expected");
        }

        #endregion



        #region Private Method(s) [helper]

        /// <summary>
        /// Indexer access into the underlying data structure.
        /// </summary>
        /// <param name="index">The Field in which to access.</param>
        /// <returns></returns>
        private Byte getField(FieldIndicies index) { return this.GetMessageByte((int)index); }

        /// <summary>
        /// Indexer access into the underlying data structure.
        /// </summary>
        /// <param name="index">The bitfield to access.</param>
        /// <param name="mask">The mask to strip of bits.</param>
        /// <returns></returns>
        private Byte getField(FieldIndicies index, FieldMasks mask)
        {
            // The mask selects which bits of the byte are read. Other bits in the same byte belong
            // to a neighbouring field.
            return this.GetField((int)index, (Byte)mask);
        }

        private String getIP(FieldIndicies offset)
        {
            StringBuilder ipBuilder = new StringBuilder();

            ipBuilder.Append(getField(offset).ToString(CultureInfo.InvariantCulture));
            ipBuilder.Append('.');
            ipBuilder.Append(getField(offset + 1).ToString(CultureInfo.InvariantCulture));
            ipBuilder.Append('.');
            ipBuilder.Append(getField(offset + 2).ToString(CultureInfo.InvariantCulture));
            ipBuilder.Append('.');
            ipBuilder.Append(getField(offset + 3).ToString(CultureInfo.InvariantCulture));

            return ipBuilder.ToString();
        }

        /// <summary>
        /// Indexer access into the underlying data structure.
        /// </summary>
        /// <param name="index">The Field in which to access.</param>
        /// <param name="value">The value to set.</param>
        /// <returns></returns>
        private void setField(FieldIndicies index, Byte value) { this.SetMessageByte((int)index, value); }

        /// <summary>
        /// Indexer access into the underlying data structure.
        /// </summary>
        /// <param name="index">The Field in which to access.</param>
        /// <param name="value">The value to set.</param>
        /// <param name="mask">The mask to set the bits.</param>
        /// <returns></returns>
        private void setField(FieldIndicies index, Byte value, FieldMasks mask)
        {
            // Only the bits in the mask are written, so the other nibble of a shared byte is kept.
            this.SetField((int)index, value, (Byte)mask);
        }

        /// <summary>
        /// Writes four consecutive bytes from a dotted string. A string that does not split into
        /// exactly four parts is ignored and leaves the block unchanged. A null string throws
        /// before anything is written.
        /// </summary>
        private void setIP(FieldIndicies offset, String value)
        {
            String[] ip = value.Split('.');

            if (ip.Length == 4)
            {
                // Each part must parse as 0..255. Otherwise Convert.ToByte throws, and any octets
                // already written before the failing one stay changed.
                setField(offset, Convert.ToByte(ip[0], CultureInfo.InvariantCulture));
                setField(offset + 1, Convert.ToByte(ip[1], CultureInfo.InvariantCulture));
                setField(offset + 2, Convert.ToByte(ip[2], CultureInfo.InvariantCulture));
                setField(offset + 3, Convert.ToByte(ip[3], CultureInfo.InvariantCulture));
            }
        }

        #endregion



        #region Public Propert(ies)

        public Int32 Version
        {
            get
            {
                // Bytes 1 (high) and 0 (low) form a 16-bit value. Example: byte1 0x01 and byte0
                // 0x02 give 0x0102 = 258.
                Int32 value = this.getField(FieldIndicies.VersionHigh) << 8;
                value += this.getField(FieldIndicies.VersionLow);
                return value;
            }
            set
            {
                this.setField(FieldIndicies.VersionLow, (Byte)((value & 0xFF)));
                // The cast keeps only the low 8 bits of value >> 8, so bits above 16 are dropped.
                this.setField(FieldIndicies.VersionHigh, (Byte)((value >> 8)));
            }
        }

        /// <summary>
        /// Gets or sets the BacNet Address of the device
        /// </summary>
        public Int64 Address
        {
            get
            {
                // Bytes 4..7 are read as a big-endian 32-bit value. The shift is done in Int32, so
                // a top byte of 0x80 or more produces a negative result.
                Int64 value = this.getField(FieldIndicies.LinkLayer) << 24;
                value += this.getField(FieldIndicies.Retries) << 16;
                value += this.getField(FieldIndicies.Timeout) << 8;
                value += this.getField(FieldIndicies.SegmentTimeOut);

                return value;
            }
            set
            {
                // The value is written low byte first into byte 7 and up to byte 4. Bits above 32
                // are dropped.
                this.setField(FieldIndicies.SegmentTimeOut, (Byte)((value & 0xFF)));
                this.setField(FieldIndicies.Timeout, (Byte)(((value >> 8) & 0xFF)));
                this.setField(FieldIndicies.Retries, (Byte)(((value >> 16) & 0xFF)));
                this.setField(FieldIndicies.LinkLayer, (Byte)(((value >> 24) & 0xFF)));
            }
        }

        /// <summary>
        /// Gets or sets the field containing the BacNet link layer.
        /// </summary>
        public BacNetLinkLayer LinkLayer
        {
            // Link layer is stored as a whole byte at offset 8.
            get { return (BacNetLinkLayer)this.getField(FieldIndicies.TransferSize); }
            set { this.setField(FieldIndicies.TransferSize, (Byte)value); }
        }

        /// <summary>
        /// Gets or sets the field containing the BacNet retries.
        /// </summary>
        public Int32 Retries
        {
            // Retries is stored in byte 9. Values above 255 keep only their low 8 bits when set.
            get { return this.getField(FieldIndicies.ReceiveSize); }
            set { this.setField(FieldIndicies.ReceiveSize, (Byte)value); }
        }

        /// <summary>
        /// Timeout is stored in byte 10 and is truncated to 8 bits when set.
        /// </summary>
        public Int32 Timeout
        {
            get { return this.getField(FieldIndicies.AlarmEnrollmentTime); }
            set { this.setField(FieldIndicies.AlarmEnrollmentTime, (Byte)value); }
        }

        /// <summary>
        /// Segment timeout is stored in byte 11 and is truncated to 8 bits when set.
        /// </summary>
        public Int32 SegmentTimeout
        {
            get { return this.getField(FieldIndicies.PortNumber); }
            set { this.setField(FieldIndicies.PortNumber, (Byte)value); }
        }

        /// <summary>
        /// Transfer size is stored in byte 12.
        /// </summary>
        public Int32 TransferSize
        {
            get { return this.getField(FieldIndicies.UdpPortNumberHigh); }
            set { this.setField(FieldIndicies.UdpPortNumberHigh, (Byte)value); }
        }

        /// <summary>
        /// Receive size is stored in byte 13.
        /// </summary>
        public Int32 ReceiveSize
        {
            get { return this.getField(FieldIndicies.UdpPortNumberLow); }
            set { this.setField(FieldIndicies.UdpPortNumberLow, (Byte)value); }
        }

        /// <summary>
        /// Alarm enrollment time is stored in byte 14, the byte after offset 13.
        /// </summary>
        public Int32 AlarmEnrollmentTime
        {
            get { return this.getField(FieldIndicies.UdpPortNumberLow + 1); }
            set { this.setField(FieldIndicies.UdpPortNumberLow + 1, (Byte)value); }
        }

        /// <summary>
        /// Port number is stored zero-based in byte 15. The public value 1..256 maps to stored
        /// 0..255, and values above 256 wrap when cast to a byte.
        /// </summary>
        public Int32 PortNumber
        {
            get { return this.getField(FieldIndicies.ObjectInstanceLow) + 1; }
            set
            {
                // Zero and negatives are rejected because the stored byte is value - 1.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                this.setField(FieldIndicies.ObjectInstanceLow, (Byte)(value - 1));
            }
        }

        /// <summary>
        /// Bytes 16 (high) and 17 (low) form a 16-bit value. Example: 0xBAC0 is stored as 0xBA,
        /// 0xC0.
        /// </summary>
        public Int32 UdpPortNumber
        {
            get
            {
                Int32 value = this.getField(FieldIndicies.IPAddress) << 8;
                value += this.getField(FieldIndicies.IPAddress + 1);
                return value;
            }
            set
            {
                this.setField(FieldIndicies.IPAddress + 1, (Byte)((value & 0xFF)));
                this.setField(FieldIndicies.IPAddress, (Byte)((value >> 8)));
            }
        }

        /// <summary>
        /// The address occupies bytes 20..23.
        /// </summary>
        public String IPAddress
        {
            // NetworkHigh is 20, so this reads bytes 20 through 23.
            get { return getIP(FieldIndicies.NetworkHigh); }
            set { setIP(FieldIndicies.NetworkHigh, value); }
        }

        /// <summary>
        /// Network is a 16-bit big-endian value in bytes 24 (high) and 25 (low), reached as
        /// NetworkHigh/NetworkLow + 4.
        /// </summary>
        public Int32 Network
        {
            get
            {
                Int32 value = this.getField(FieldIndicies.NetworkHigh + 4) << 8;
                value += this.getField(FieldIndicies.NetworkLow + 4);
                return value;
            }
            set
            {
                this.setField(FieldIndicies.NetworkLow + 4, (Byte)((value & 0xFF)));
                this.setField(FieldIndicies.NetworkHigh + 4, (Byte)((value >> 8)));
            }
        }

        #endregion



        #region Public Method(s) Notification type

        /// <summary>
        /// Sets the notify type for the specified BacNet input point.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..32)</param>
        /// <param name="value">The value to set.</param>
        public void SetNotifyType(Int32 id, BacNetInputNotification value)
        {
            // id is accepted from 1 to 32 inclusive and is one-based.
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // An entry starts at 0x28 + 20 * (id - 1). Example: id 1 starts at 0x28, and id 32
            // starts at 0x294 and ends just before 0x2A8, where the action table begins.
            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Only the high nibble is written, so the object type in the low nibble of the same
            // byte is kept.
            this.setField((FieldIndicies)(index + 0), (Byte)value, FieldMasks.NotifyType);
        }

        /// <summary>
        /// Gets the notify type for the specified BacNet input point.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..32)</param>
        /// <returns></returns>
        public BacNetInputNotification GetNotifyType(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            return (BacNetInputNotification)this.getField((FieldIndicies)(index + 0), FieldMasks.NotifyType);
        }

        #endregion



        #region Public Method(s) Input Object

        /// <summary>
        /// Sets the object type for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..32)</param>
        /// <param name="value">The value to set.</param>
        public void SetInputObjectType(Int32 id, BacNetObject value)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Only the low nibble of entry byte 0 is written. The notify type in the high nibble
            // is kept.
            this.setField((FieldIndicies)(index + 0), (Byte)value, FieldMasks.InputObjectType);
        }

        /// <summary>
        /// Gets the object type for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..32)</param>
        /// <returns></returns>
        public BacNetObject GetInputObjectType(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            return (BacNetObject)this.getField((FieldIndicies)(index + 0), FieldMasks.InputObjectType);
        }

        #endregion



        #region Public Method(s) Event Type

        /// <summary>
        /// Sets the event type for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..32)</param>
        /// <param name="value">The value to set.</param>
        public void SetEventType(Int32 id, BacNetEvent value)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // The high nibble of entry byte 1 is written. Mask 0xF0 has the same value as
            // FieldMasks.EventType.
            this.setField((FieldIndicies)(index + 1), (Byte)value, FieldMasks.NotifyType);
        }

        /// <summary>
        /// Gets the event type for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..32)</param>
        /// <returns></returns>
        public BacNetEvent GetEventType(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            return (BacNetEvent)this.getField((FieldIndicies)(index + 1), FieldMasks.NotifyType);
        }

        #endregion



        #region Public Method(s) Point Type

        /// <summary>
        /// Sets the point type for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..32)</param>
        /// <param name="value">The value to set.</param>
        public void SetPointType(Int32 id, BacNetPoint value)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Only the low nibble of entry byte 1 is written, and the event type is kept.
            this.setField((FieldIndicies)(index + 1), (Byte)value, FieldMasks.InputObjectType);
        }

        /// <summary>
        /// Gets the point type for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..32)</param>
        /// <returns></returns>
        public BacNetPoint GetPointType(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            return (BacNetPoint)this.getField((FieldIndicies)(index + 1), FieldMasks.InputObjectType);
        }

        #endregion



        #region Public Method(s) Input Point Number

        /// <summary>
        /// Sets the input point number for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..32)</param>
        /// <param name="value">The value to set.</param>
        public void SetInputPointNumber(Int32 id, Int32 value)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            // The point number is one-based and is stored as value - 1 in entry byte 2. 1..256
            // maps to 0..255, and larger values wrap.
            if (value < 1)
                throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            this.setField((FieldIndicies)(index + 2), (Byte)(value - 1));
        }

        /// <summary>
        /// Gets the input point number for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..32)</param>
        /// <returns></returns>
        public Int32 GetInputPointNumber(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Adds one to convert the stored zero-based byte back to the one-based number.
            return this.getField((FieldIndicies)(index + 2)) + 1;
        }

        #endregion



        #region Public Method(s) Input Device Number

        /// <summary>
        /// Sets the object instance of the BacNet device for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..32)</param>
        /// <param name="value">The value to set.</param>
        public void SetDeviceNumber(Int32 id, Int64 value)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Writes big-endian into entry bytes 4..7, starting with the low byte at byte 7. Bits
            // above 32 are dropped.
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.DeviceNumberLow), (Byte)((value & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.DeviceNumberLow - 1), (Byte)(((value >> 8) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.DeviceNumberLow - 2), (Byte)(((value >> 0x10) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.DeviceNumberLow - 3), (Byte)(((value >> 0x18) & 0xFF)));
        }

        /// <summary>
        /// Gets the field containing the BacNet device number for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..32)</param>
        /// <returns></returns>
        public Int64 GetDeviceNumber(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Reassembled in Int32 and then widened. A top byte of 0x80 or more gives a negative
            // Int64.
            Int32 value = this.getField((FieldIndicies)(index + (Int32)FieldIndicies.DeviceNumberHigh)) << 24;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.DeviceNumberHigh + 1)) << 16;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.DeviceNumberHigh + 2)) << 8;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.DeviceNumberHigh + 3));
            return value;
        }

        #endregion



        #region Public Method(s) Input Notification Class

        /// <summary>
        /// Sets the notification class for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..32)</param>
        /// <param name="value">The value to set.</param>
        public void SetNotificationClass(Int32 id, Int64 value)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Writes big-endian into entry bytes 8..11, starting from the low byte at byte 11.
            // Only the low 32 bits are kept.
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.NotificationClassLow), (Byte)((value & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.NotificationClassLow - 1), (Byte)(((value >> 8) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.NotificationClassLow - 2), (Byte)(((value >> 0x10) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.NotificationClassLow - 3), (Byte)(((value >> 0x18) & 0xFF)));
        }

        /// <summary>
        /// Gets the notification class for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..32)</param>
        /// <returns></returns>
        public Int64 GetNotificationClass(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Built in Int32, so a top byte of 0x80 or more comes back negative.
            Int32 value = this.getField((FieldIndicies)(index + (Int32)FieldIndicies.NotificationClassHigh)) << 24;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.NotificationClassHigh + 1)) << 16;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.NotificationClassHigh + 2)) << 8;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.NotificationClassHigh + 3));
            return value;
        }

        #endregion



        #region Public Method(s) Input Object Instance

        /// <summary>
        /// Sets the object instance for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..32)</param>
        /// <param name="value">The value to set.</param>
        public void SetObjectInstance(Int32 id, Int64 value)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Writes big-endian into entry bytes 12..15. Only the low 32 bits are kept.
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ObjectInstanceLow), (Byte)((value & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ObjectInstanceLow - 1), (Byte)(((value >> 8) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ObjectInstanceLow - 2), (Byte)(((value >> 0x10) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ObjectInstanceLow - 3), (Byte)(((value >> 0x18) & 0xFF)));
        }

        /// <summary>
        /// Gets the object Instance for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..32)</param>
        /// <returns></returns>
        public Int64 GetObjectInstance(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxInputConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingInputConfig + (BacNetParameters.InputConfigSize * (id - 1));
            // Built in Int32 before widening, so a top byte of 0x80 or more comes back negative.
            Int32 value = this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ObjectInstanceHigh)) << 24;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ObjectInstanceHigh + 1)) << 16;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ObjectInstanceHigh + 2)) << 8;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ObjectInstanceHigh + 3));
            return value;
        }

        #endregion



        #region Public Method(s) Service Request Type

        /// <summary>
        /// Sets the service request type for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..64)</param>
        /// <param name="value">The value to set.</param>
        public void SetServiceRequestType(Int32 id, BacNetServiceRequestType value)
        {
            // id is accepted from 1 to 64 inclusive.
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // An entry starts at 0x2A8 + 16 * (id - 1). Example: id 64 starts at 0x698 and ends at
            // 0x6A8, inside the 0x800 block.
            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            // Only the high nibble of entry byte 0 is written, and the action object type is kept.
            this.setField((FieldIndicies)(index + 0), (Byte)value, FieldMasks.NotifyType);
        }

        /// <summary>
        /// Gets the service request type for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..64)</param>
        /// <returns></returns>
        public BacNetServiceRequestType GetServiceRequestType(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            return (BacNetServiceRequestType)this.getField((FieldIndicies)(index + 0), FieldMasks.NotifyType);
        }

        #endregion



        #region Public Method(s) Object Type

        /// <summary>
        /// Sets the object type for the specified action configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..64)</param>
        /// <param name="value">The value to set.</param>
        public void SetActionObjectType(Int32 id, BacNetObject value)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            // Only the low nibble of entry byte 0 is written, and the service request type is
            // kept.
            this.setField((FieldIndicies)(index + 0), (Byte)value, FieldMasks.InputObjectType);
        }

        /// <summary>
        /// Gets the object type for the specified action configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..64)</param>
        /// <returns></returns>
        public BacNetObject GetActionObjectType(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            return (BacNetObject)this.getField((FieldIndicies)(index + 0), FieldMasks.InputObjectType);
        }

        #endregion



        #region Public Method(s) New Present Value

        /// <summary>
        /// Sets the new present value action value for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..64)</param>
        /// <param name="value">The value to set.</param>
        public void SetNewPresentValue(Int32 id, Int32 value)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            // Stored as a full byte, so values above 255 keep only their low 8 bits.
            this.setField((FieldIndicies)(index + 1), (Byte)value);
        }

        /// <summary>
        /// Gets the new present value action value for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..64)</param>
        /// <returns></returns>
        public Int32 GetNewPresentValue(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            return this.getField((FieldIndicies)(index + 1));
        }

        #endregion



        #region Public Method(s) Output Point Number

        /// <summary>
        /// Sets the output point number for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..64)</param>
        /// <param name="value">The value to set.</param>
        public void SetOutputPointNumber(Int32 id, Int32 value)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            // One-based number stored as value - 1 in entry byte 2.
            if (value < 1)
                throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            this.setField((FieldIndicies)(index + 2), (Byte)(value - 1));
        }

        /// <summary>
        /// Gets the output point number for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..64)</param>
        /// <returns></returns>
        public Int32 GetOutputPointNumber(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            return this.getField((FieldIndicies)(index + 2)) + 1;
        }

        #endregion



        #region Public Method(s) Action Device Number

        /// <summary>
        /// Sets the the object instance of the BacNet device for the specified configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..64)</param>
        /// <param name="value">The value to set.</param>
        public void SetActionDeviceNumber(Int32 id, Int64 value)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            // Writes big-endian into action entry bytes 4..7, starting with the low byte at byte
            // 7. Only the low 32 bits are kept.
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ActionDeviceNumberLow), (Byte)((value & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ActionDeviceNumberLow - 1), (Byte)(((value >> 8) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ActionDeviceNumberLow - 2), (Byte)(((value >> 0x10) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ActionDeviceNumberLow - 3), (Byte)(((value >> 0x18) & 0xFF)));
        }

        /// <summary>
        /// Gets the BacNet device number for the specified configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..64)</param>
        /// <returns></returns>
        public Int64 GetActionDeviceNumber(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            // Built in Int32, so a top byte of 0x80 or more comes back negative.
            Int32 value = this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ActionDeviceNumberHigh)) << 24;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ActionDeviceNumberHigh + 1)) << 16;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ActionDeviceNumberHigh + 2)) << 8;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ActionDeviceNumberHigh + 3));
            return value;
        }

        #endregion



        #region Public Method(s) Action Object Instance

        /// <summary>
        /// Sets the object instance for the specified action configuration.
        /// </summary>
        /// <param name="id">The block to set. Valid ranges: [1..64)</param>
        /// <param name="value">The value to set.</param>
        public void SetActionObjectInstance(Int32 id, Int64 value)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            // Writes big-endian into action entry bytes 8..11. Only the low 32 bits are kept.
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ActionObjectInstanceLow), (Byte)((value & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ActionObjectInstanceLow - 1), (Byte)(((value >> 8) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ActionObjectInstanceLow - 2), (Byte)(((value >> 0x10) & 0xFF)));
            this.setField((FieldIndicies)(index + (Int32)FieldIndicies.ActionObjectInstanceLow - 3), (Byte)(((value >> 0x18) & 0xFF)));
        }

        /// <summary>
        /// Gets the object Instance for the specified action configuration.
        /// </summary>
        /// <param name="id">The block to get. Valid ranges: [1..64)</param>
        /// <returns></returns>
        public Int64 GetActionObjectInstance(Int32 id)
        {
            if (id < 1 || id > BacNetParameters.MaxActionConfig)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            Int32 index = BacNetParameters.StartingActionConfig + (BacNetParameters.ActionConfigSize * (id - 1));
            // Built in Int32 before widening, so a top byte of 0x80 or more comes back negative.
            Int32 value = this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ActionObjectInstanceHigh)) << 24;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ActionObjectInstanceHigh + 1)) << 16;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ActionObjectInstanceHigh + 2)) << 8;
            value += this.getField((FieldIndicies)(index + (Int32)FieldIndicies.ActionObjectInstanceHigh + 3));
            return value;
        }

        #endregion
    }
}
