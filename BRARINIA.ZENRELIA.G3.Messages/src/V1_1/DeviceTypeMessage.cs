namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.Messages;
    using BRARINIA.ZENRELIA.Types;

    #endregion

    /// <summary>
    /// Base class necessary to share device type functionality.
    /// </summary>
    public class DeviceTypeMessage
        : Message
    {
        private byte _DeviceType;

        /// <summary>
        /// Only Closer, Opener, Undefined and SpecialGuard are accepted; any other value throws
        /// InvalidCastException with an empty message.
        /// </summary>
        private Byte DeviceTypeToByte(eOutputType DeviceType)
        {
            switch (DeviceType)
            {
                case eOutputType.Closer:
                    return (byte) eOutputType.Closer;

                case eOutputType.Opener:
                    return (byte) eOutputType.Opener;

                case eOutputType.Undefined:
                    return (byte) eOutputType.Undefined;

                case eOutputType.SpecialGuard:
                    return (byte) eOutputType.SpecialGuard;

                default:
                    throw new InvalidCastException("");
            }
        }

        /// <summary>
        /// Inverse of DeviceTypeToByte: a stored byte outside the four known values is cast
        /// directly to its output type.
        /// </summary>
        private eOutputType ByteToDeviceType(Byte DeviceType)
        {
            switch (DeviceType)
            {
                case (byte)eOutputType.Closer:
                    return eOutputType.Closer;

                case (byte)eOutputType.Opener:
                    return eOutputType.Opener;

                case (byte)eOutputType.Undefined:
                    return eOutputType.Undefined;

                case (byte)eOutputType.SpecialGuard:
                    return eOutputType.SpecialGuard;

                default:
                    return (eOutputType)DeviceType;
            }
        }

        /// <summary>
        /// The setter validates, but the getter and the constructors pass raw bytes through
        /// without checking.
        /// </summary>
        public eOutputType DeviceType { get { return ByteToDeviceType(_DeviceType); } set { _DeviceType = DeviceTypeToByte(value); } }
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceTypeMessage"/> class.
        /// </summary>
        /// <param name="MessageId">The message id.</param>
        public DeviceTypeMessage(UInt16 MessageId) : base(MessageId)
        {
            // Starts at 0, which the DeviceType getter returns cast to its output type.
            _DeviceType = (Byte) 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceTypeMessage"/> class.
        /// </summary>
        /// <param name="theData">The SerializableMessageIOStream.</param>
        public DeviceTypeMessage(ByteArrayReader theData) : base(theData)
        {
            // The device type byte directly follows the base header, the same position Put writes
            // it to.
            _DeviceType = theData.NextByte();
        }

        /// <summary>
        /// Puts the message into an SerializableMessageIOStream_LittleEnd as byte array.
        /// </summary>
        /// <param name="B">the SerializableMessageIOStream.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _DeviceType;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceTypeMessage"/> class.
        /// </summary>
        /// <param name="origin">the origin of the generic message.</param>
        /// <param name="msgid">the messageid of the message.</param>
        /// <param name="dt">the timestamp of the generic message.</param>
        /// <param name="isSyncMessage">whether the message is a sync message.</param>
        /// <param name="devicetype">the device type.</param>
        public DeviceTypeMessage(byte origin, UInt16 msgid, DateTime dt, bool isSyncMessage, byte devicetype) : base(origin, msgid, dt, isSyncMessage)
        {
            _DeviceType = devicetype;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceTypeMessage"/> class.
        /// </summary>
        /// <param name="msgid">the messageid of the message.</param>
        /// <param name="devicetype">the device type.</param>
        public DeviceTypeMessage(UInt16 msgid, byte devicetype)
            : base(msgid)
        {
            _DeviceType = devicetype;
        }


        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetDeviceType(ref Result, _DeviceType);
            return Result;
        }
        public override eOutputType GetDeviceTypeParameter()
        {
            // This casts without validation, so it never throws for unknown bytes.
            return (eOutputType)_DeviceType;
        }
    }
}
