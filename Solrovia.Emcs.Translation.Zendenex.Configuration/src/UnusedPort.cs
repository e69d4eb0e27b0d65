using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Fixed 4-byte port block. Byte 0 holds the priority and the format flag, and bytes 1 to 3
    /// hold the protocol codes.
    /// </summary>
    public class UnusedPort : ObjectBase
    {
        private enum FieldIndicies : int
        {
            Priority = 0x00,

            NewFormat = 0x00,

            ApplicationProtocol = 0x01,

            SessionProtocol = 0x02,

            LinkProtocol = 0x03
        }

        #region Field Masks

        private enum FieldMasks : int
        {
            /// <summary>
            /// The priority uses the low seven bits and NewFormat uses the top bit of the same byte
            /// 0.
            /// </summary>
            Priority = 0x7F,
            NewFormat = 0x80
        }

        #endregion

        #region Accessing configuration data methods

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        #endregion
        #region Constructors

        public const int BlockSize = 4;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UnusedPort()
            : this(new byte[BlockSize], true)
        {
        }

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        /// <param name="configurationData">configuration data buffer.</param>
        /// <param name="initializeData">true = intialize the data, false = do not intialize the data.</param>
        public UnusedPort(byte[] configurationData, bool initializeData)
            : base(ConfigurationType.UnusedPort, 0, configurationData)
        {
            // The length must be exactly 4. Both shorter and longer buffers are rejected.
            if (!(configurationData.Length == BlockSize))
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");

            if (initializeData)
            {
                // Initialization sets only the NewFormat bit through its mask, so the priority
                // bits stay at their buffer value (zero for a new array). The three protocol bytes
                // are then cleared.
                setBoolField(FieldIndicies.Priority, true, FieldMasks.NewFormat);
                setField(FieldIndicies.ApplicationProtocol, 0);
                setField(FieldIndicies.SessionProtocol, 0);
                setField(FieldIndicies.LinkProtocol, 0);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>
        /// The priority.
        /// </value>
        public PortPriority Priority
        {
            get { return (PortPriority)getField(FieldIndicies.Priority, FieldMasks.Priority); }
            set { setField(FieldIndicies.Priority, (byte)value, FieldMasks.Priority); }
        }

        /// <summary>
        /// Gets a value indicating whether [new format].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [new format]; otherwise, <c>false</c>.
        /// </value>
        public bool NewFormat
        {
            // Read-only. It changes only through initialization or the raw buffer.
            get { return getBoolField(FieldIndicies.Priority, FieldMasks.NewFormat); }
        }

        /// <summary>
        /// Gets the application protocol.
        /// </summary>
        /// <value>
        /// The application protocol.
        /// </value>
        public CommonUse.ApplicationProtocol ApplicationProtocol
        {
            // The byte is cast straight to the enum without any range check, so an unknown code
            // comes back as an unnamed enum value.
            get { return (CommonUse.ApplicationProtocol)getField(FieldIndicies.ApplicationProtocol); }
        }

        /// <summary>
        /// Gets the session protocol.
        /// </summary>
        /// <value>
        /// The session protocol.
        /// </value>
        public CommonUse.SessionProtocol SessionProtocol
        {
            get { return (CommonUse.SessionProtocol)getField(FieldIndicies.SessionProtocol); }
        }

        /// <summary>
        /// Gets the link protocol.
        /// </summary>
        /// <value>
        /// The link protocol.
        /// </value>
        public CommonUse.LinkProtocol LinkProtocol
        {
            get { return (CommonUse.LinkProtocol)getField(FieldIndicies.LinkProtocol); }
        }

        #endregion
    }
}
