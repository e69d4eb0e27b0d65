namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System;
    using Solrovia.Emcs.Translation.Encoding;
    using CommonUse;

    /// <summary>
    /// Holds device information on the state of all device registers.
    /// </summary>
    public sealed class DeviceInformation : PointStatusBase
    {
        #region Private Enum

        /// <summary>
        /// Low six bits of header byte 0 each mark one device count that follows. The top two bits
        /// give how many extra flag bytes come after byte 0.
        /// </summary>
        private enum DeviceInformationHeader : int
        {
            KeypadDeviceCountIncluded = (1 << 0),
            IODeviceCountIncluded = (1 << 1),
            CameraControllerDeviceCountIncluded = (1 << 2),
            ElevatorControllerDeviceCountIncluded = (1 << 3),
            DiallerDeviceCountIncluded = (1 << 4),
            CardDoorControllerDeviceCountIncluded = (1 << 5),
            /// <summary>
            /// Two bits, so 0 to 3 extra flag bytes follow byte 0.
            /// </summary>
            NumberOfDeviceCountHeadersMask = (3 << 6),
        }

        private enum DeviceInformationHeader2 : int
        {
            InovonicsReceiverCountIncluded = (1 << 0),
        }



        #endregion

        #region Private Variables

        private readonly int dataSize, keypadDeviceCount, ioDeviceCount, cameraCtrlDeviceCount,
                        elevatorControllerDeviceCount, dialerDeviceCount, cardDoorControllerDeviceCount,
                        inovonicsReceiverDeviceCount, totalDeviceCount;
        /// <summary>
        /// Six counts for the flag bits in byte 0, plus eight for each of up to three extra flag
        /// bytes, gives 30 slots. Slot 6 is bit 0 of the first extra flag byte.
        /// </summary>
        private readonly int[] deviceCounts = new int[6 + (3 * 8)];
        private readonly byte[] tamperData, offlineData, isolateData, keyswitchData;

        private readonly bool isTamperStatusDataIncluded, isOfflineStatusDataIncluded, isIsolateStatusDataIncluded,
                        isKeySwitchStatusDataIncluded;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInformation"/> class
        /// </summary>
        /// <param name="data">The data to parse.</param>
        /// <param name="offset">The offset to use when loading the data.</param>
        /// <param name="isTamperStatusIncluded">If set to <c>true</c>, indicates that tamper status data is included.</param>
        /// <param name="isOfflineStatusIncluded">If set to <c>true</c>, indicates that offline status data is included.</param>
        /// <param name="isKeySwitchStatusIncluded">If set to <c>true</c>, indicates that key switch data is included.</param>
        public DeviceInformation(byte[] data, int offset, bool isTamperStatusIncluded, bool isOfflineStatusIncluded, bool isKeySwitchStatusIncluded)
            : base(data, offset)
        {
            isTamperStatusDataIncluded = isTamperStatusIncluded;
            isOfflineStatusDataIncluded = isOfflineStatusIncluded;
            // Isolate masks are always read, whatever the caller passes.
            isIsolateStatusDataIncluded = true;
            isKeySwitchStatusDataIncluded = isKeySwitchStatusIncluded;

            byte header = data[offset];
            int numberOfHeaders = this.NumberOfDeviceCountHeaders;
            // Checks byte 0 plus the extra flag bytes before any of them is read.
            ensureAvailable(data, offset, numberOfHeaders + 1);
            byte[] deviceCountFlagsRead = new byte[numberOfHeaders + 1];
            // Removes the header-count bits so they are not taken as device count flags.
            deviceCountFlagsRead[0] = (byte)(header & 0x3F);
            for (int i = 1; i <= numberOfHeaders; i++)
            {
                deviceCountFlagsRead[i] = data[offset + i];
            }
            // dataSize is the read cursor from here on. Each later block moves it forward, so
            // blocks must be read in this order.
            this.dataSize = numberOfHeaders + 1;

            // Counts follow in flag order: byte 0 bits low to high, then each extra flag byte in
            // turn. One count byte is read for each set bit.
            for (int flagByteIndex = 0; flagByteIndex < deviceCountFlagsRead.Length; flagByteIndex++)
            {
                byte flags = deviceCountFlagsRead[flagByteIndex];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((flags >> bit & 0x1) > 0)
                    {
                        int deviceCountIndex = bit;
                        if (flagByteIndex > 0)
                        {
                            // Example: bit 2 of flag byte 2 maps to 2 + (1 * 8) + 6 = 16.
                            deviceCountIndex += (flagByteIndex - 1) * 8 + 6;
                        }
                        ensureAvailable(data, offset + this.dataSize, 1);
                        int deviceCount = data[offset + this.dataSize];
                        this.deviceCounts[deviceCountIndex] = deviceCount;
                        this.totalDeviceCount += deviceCount;
                        this.dataSize++;
                    }
                }
            }

            this.keypadDeviceCount = this.deviceCounts[0]; // we've already checked bit 0 of the last byte, which is exactly what 'IsKeypadDeviceCountIncluded' does!
            this.ioDeviceCount = this.deviceCounts[1];
            this.cameraCtrlDeviceCount = this.deviceCounts[2];
            this.elevatorControllerDeviceCount = this.deviceCounts[3];
            this.dialerDeviceCount = this.deviceCounts[4];
            this.cardDoorControllerDeviceCount = this.deviceCounts[5];
            this.inovonicsReceiverDeviceCount = this.deviceCounts[6];

            // Each device type with a nonzero count gets its own run of mask bytes, one bit per
            // device, rounded up to whole bytes. Example: counts 10 and 3 give 2 + 1 = 3 bytes for
            // each mask.
            int maskBytesTotalLength = 0;
            foreach (int count in this.deviceCounts)
            {
                // Counts were read from single bytes, so this cast loses nothing.
                byte value = (byte)count;
                if (value > 0)
                {
                    maskBytesTotalLength += (value / 8);
                    if (value % 8 > 0)
                    {
                        maskBytesTotalLength++;
                    }
                }
            }

            // load the tamper data, offline data, and keyswitch data
            // these data byte arrays are not yet decoded into anything useful, as they are re-parse perpetually.
            if (isTamperStatusDataIncluded)
            {
                ensureAvailable(data, offset + this.dataSize, maskBytesTotalLength);
                this.tamperData = new byte[maskBytesTotalLength];
                Array.Copy(data, offset + this.dataSize, this.tamperData, 0, maskBytesTotalLength);
                this.dataSize += maskBytesTotalLength;
            }
            if (isOfflineStatusDataIncluded)
            {
                ensureAvailable(data, offset + this.dataSize, maskBytesTotalLength);
                this.offlineData = new byte[maskBytesTotalLength];
                Array.Copy(data, offset + this.dataSize, this.offlineData, 0, maskBytesTotalLength);
                this.dataSize += maskBytesTotalLength;
            }
            if (isIsolateStatusDataIncluded)
            {
                ensureAvailable(data, offset + this.dataSize, maskBytesTotalLength);
                this.isolateData = new byte[maskBytesTotalLength];
                Array.Copy(data, offset + this.dataSize, this.isolateData, 0, maskBytesTotalLength);
                this.dataSize += maskBytesTotalLength;
            }
            if (isKeySwitchStatusDataIncluded)
            {
                // One key switch bit per keypad, rounded up. Example: 9 keypads give 2 bytes.
                int keySwitchBytesTotalLength = this.keypadDeviceCount / 8;
                if (this.keypadDeviceCount % 8 > 0)
                {
                    keySwitchBytesTotalLength++;
                }
                ensureAvailable(data, offset + this.dataSize, keySwitchBytesTotalLength);
                this.keyswitchData = new byte[keySwitchBytesTotalLength];
                Array.Copy(data, offset + this.dataSize, this.keyswitchData, 0, keySwitchBytesTotalLength);
                this.dataSize += keySwitchBytesTotalLength;
            }

        }
        /// <summary>
        /// Gets the data size used by this instance of <see cref="DeviceInformation"/>
        /// </summary>
        public override int DataSize
        {
            get { return this.dataSize; }
        }


        /// <summary>
        /// Gets the number of points.
        /// </summary>
        /// <value>
        /// The number of points.
        /// </value>
        public override int NumberOfPoints
        {
            get {
                return this.totalDeviceCount; 
            }
        }

        /// <summary>
        /// Gets a value indicating whether the keypad device count is included in the data.
        /// </summary>
        public bool IsKeypadDeviceCountIncluded
        {
            // Reads header byte 0 from the message, not from the parsed counts.
            get { return ((BytePacker.IsBitSet(this.GetMessageByte(0), (Bitmasks)DeviceInformationHeader.KeypadDeviceCountIncluded))); }
        }
        /// <summary>
        /// Gets a value indicating whether the IO device count is included in the data.
        /// </summary>
        public bool IsIODeviceCountIncluded
        {
            get { return (BytePacker.IsBitSet(this.GetMessageByte(0), (Bitmasks)DeviceInformationHeader.IODeviceCountIncluded)); }
        }
        /// <summary>
        /// Gets a value indicating whether the camera controller device count is included in the data.
        /// </summary>
        public bool IsCameraControllerDeviceCountIncluded
        {
            get { return (BytePacker.IsBitSet(this.GetMessageByte(0), (Bitmasks)DeviceInformationHeader.CameraControllerDeviceCountIncluded)); }
        }
        /// <summary>
        /// Gets a value indicating whether the elevator controleller device count is included in the data.
        /// </summary>
        public bool IsElevatorControllerDeviceCountIncluded
        {
            get { return (BytePacker.IsBitSet(this.GetMessageByte(0), (Bitmasks)DeviceInformationHeader.ElevatorControllerDeviceCountIncluded)); }
        }
        /// <summary>
        /// Gets a value indicating whether the diallier device count is included in the data.
        /// </summary>
        public bool IsDiallerDeviceCountIncluded
        {
            get { return (BytePacker.IsBitSet(this.GetMessageByte(0), (Bitmasks)DeviceInformationHeader.DiallerDeviceCountIncluded)); }
        }
        /// <summary>
        /// Gets a value indicating whether the card door controller device count is included in the data.
        /// </summary>
        public bool IsCardDoorControllerDeviceCountIncluded
        {
            get { return (BytePacker.IsBitSet(this.GetMessageByte(0), (Bitmasks)DeviceInformationHeader.CardDoorControllerDeviceCountIncluded)); }
        }
        
        public bool IsInovonicsReceiverDeviceCountIncluded
        {
            get {
                // Without an extra flag byte, byte 1 is not a header, so it must not be read as
                // one.
                if (this.NumberOfDeviceCountHeaders <= 0)
                    return false;
                else
                    return (BytePacker.IsBitSet(this.GetMessageByte(1), (Bitmasks) DeviceInformationHeader2.InovonicsReceiverCountIncluded)); 
            }
        }

        /// <summary>
        /// Gets the number of device count headers.
        /// </summary>
        public int NumberOfDeviceCountHeaders
        {
            get { return (BytePacker.GetMaskedData(this.GetMessageByte(0), (byte)DeviceInformationHeader.NumberOfDeviceCountHeadersMask)); }
        }



        public int KeypadCount
        {
            get { return keypadDeviceCount; }
        }
        public int IODeviceCount
        {
            get { return ioDeviceCount; }
        }
        public int CameraControllerCount
        {
            get { return cameraCtrlDeviceCount; }
        }
        public int ElevatorControllerCount
        {
            get { return elevatorControllerDeviceCount; }
        }
        public int DialerCount
        {
            get { return dialerDeviceCount; }
        }
        public int CardDoorControllerCount
        {
            get { return cardDoorControllerDeviceCount; }
        }
        public int InovonicsReceiverCount
        {
            get { return inovonicsReceiverDeviceCount; }
        }


        /// <summary>
        /// Determines whether the device is in tamper.
        /// </summary>
        /// <param name="type">The device type.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <returns>
        ///   <c>true</c> if is the device is in tamper; otherwise, <c>false</c>.
        /// </returns>
        public bool IsTamperSet(StatusDeviceType type, int deviceNumber)
        {
            // Device numbers start at 1; device 1 is bit 0 of the first mask byte for its type.
            if (deviceNumber <= 0) throw new ArgumentOutOfRangeException("deviceNumber");

            deviceNumber--;
            int deviceOffset = this.getDeviceOffset(type);
            int maskByteOffset = deviceNumber / 8;
            int maskBitOffset = (deviceNumber % 8);

            // Tamper data exists only when tamper data was included at construction. Otherwise
            // tamperData is null and this throws.
            int tamperByte = this.tamperData[deviceOffset + maskByteOffset];
            return (((tamperByte >> maskBitOffset) & 0x1) != 0);
        }

        /// <summary>
        /// Determines whether the device is offline.
        /// </summary>
        /// <param name="type">The device type.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <returns>
        ///   <c>true</c> if the device is offline; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOffline(StatusDeviceType type, int deviceNumber)
        {
            if (deviceNumber <= 0) throw new ArgumentOutOfRangeException("deviceNumber");

            deviceNumber--;
            int deviceOffset = this.getDeviceOffset(type);
            int maskByteOffset = deviceNumber / 8;
            int maskBitOffset = (deviceNumber % 8);

            // Offline data exists only when offline data was included at construction. Otherwise
            // offlineData is null and this throws.
            int offlineByte = this.offlineData[deviceOffset + maskByteOffset];
            return (((offlineByte >> maskBitOffset) & 0x1) != 0);
        }


        /// <summary>
        /// Determines whether  the device is isolated.
        /// </summary>
        /// <param name="type">The device type.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <returns>
        ///   <c>true</c> if the device is isolated; otherwise, <c>false</c>.
        /// </returns>
        public bool IsIsolated(StatusDeviceType type, int deviceNumber)
        {
            if (deviceNumber <= 0) throw new ArgumentOutOfRangeException("deviceNumber");
            deviceNumber--;
            int deviceOffset = this.getDeviceOffset(type);
            int maskByteOffset = deviceNumber / 8;
            int maskBitOffset = (deviceNumber % 8);

            int isolateByte = this.isolateData[deviceOffset + maskByteOffset];
            return (((isolateByte >> maskBitOffset) & 0x1) != 0);
        }


        /// <summary>
        /// Determines whether the specified keypad number has its key switch set.
        /// </summary>
        /// <param name="keypadNumber">The keypad number.</param>
        /// <returns>
        ///   <c>true</c> if the keypad numer's key switch is set; otherwise, <c>false</c>.
        /// </returns>
        public bool IsKeySwitchSet(int keypadNumber)
        {
            if (keypadNumber <= 0) throw new ArgumentOutOfRangeException("keypadNumber");

            keypadNumber--;
            int maskByteOffset = keypadNumber / 8;
            int maskBitOffset = (keypadNumber % 8);

            // Key switch data exists only when key switch data was included at construction.
            // Otherwise keyswitchData is null and this throws.
            int switchByte = this.keyswitchData[maskByteOffset];
            return (((switchByte >> maskBitOffset) & 0x1) != 0);
        }


        #region Privare Methods

        /// <summary>
        /// Mask runs are laid out in a fixed type order: keypad, IO, camera, elevator, dialler,
        /// card door, Inovonics receiver. The offset is the summed byte length of every run before
        /// the requested type. Example: 10 keypads and 3 IO cards put cameras at 2 + 1 = 3.
        /// </summary>
        private int getDeviceOffset(StatusDeviceType type)
        {
            int offset = 0;
            if (type == StatusDeviceType.Keypad)
            {
                return offset; // 0
            }
            else
            {
                offset += getMaskDeviceCountOffset(this.keypadDeviceCount);

                if (type == StatusDeviceType.IOCard)
                {
                    return offset;
                }
                else
                {
                    offset += getMaskDeviceCountOffset(this.ioDeviceCount);

                    if (type == StatusDeviceType.CameraController)
                    {
                        return offset;
                    }
                    else
                    {
                        offset += getMaskDeviceCountOffset(this.cameraCtrlDeviceCount);

                        if (type == StatusDeviceType.ElevatorController)
                        {
                            return offset;
                        }
                        else
                        {
                            offset += getMaskDeviceCountOffset(this.elevatorControllerDeviceCount);

                            if (type == StatusDeviceType.Dialler)
                            {
                                return offset;
                            }
                            else
                            {
                                offset += getMaskDeviceCountOffset(this.dialerDeviceCount);

                                // Inovonics receivers (from later firmware) follow the card door controllers.
                                if (type == StatusDeviceType.CardDoorController)
                                {
                                    return offset;
                                }
                                offset += getMaskDeviceCountOffset(this.cardDoorControllerDeviceCount);
                            }
                        }
                    }
                }
            }
            // The Inovonics receiver, and any type not listed, gets the offset after the card door
            // run.
            return offset;
        }

        private static void ensureAvailable(byte[] data, int start, int length)
        {
            // Written so that start plus length cannot overflow. Negative start or length is also
            // rejected.
            if (start < 0 || length < 0 || start > data.Length - length)
            {
                throw new ArgumentException("The data is too short for the device information it describes.", "data");
            }
        }

        private static int getMaskDeviceCountOffset(int deviceCount)
        {
            // A count of 0 takes no mask bytes, matching the length rule used when the masks were
            // read.
            if (deviceCount == 0)
            {
                return 0;
            }
            else
            {
                int offset = deviceCount / 8;
                if (deviceCount % 8 != 0)
                {
                    offset++;
                }
                return offset;
            }
        }

        #endregion
    }
}
