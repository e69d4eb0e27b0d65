using System;
using System.Linq;
using System.ComponentModel;
using Solrovia.Emcs.Translation.Encoding;



namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Base object for Zendenex configuration values.
    /// </summary>
    [Serializable()]
    public abstract partial class ObjectBase
    {
        private int logicalId = 0;
        private string objectName;
        private string objectLocation;
        private byte[] byteArray;
        private ConfigurationType objectType = ConfigurationType.Undefined;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectBase"/> class.
        /// </summary>
        /// <param name="objectType">The type of the object.</param>
        /// <param name="dataSize">The size of the data block.</param>
        protected ObjectBase(ConfigurationType objectType, int dataSize)
        {
            this.objectType = objectType;
            byteArray = new byte[dataSize];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectBase"/> class.
        /// </summary>
        /// <param name="objectType">The type of the object.</param>
        /// <param name="logicalId">The logical id.</param>
        /// <param name="data">The data block, which is copied.</param>
        /// <exception cref="System.ArgumentNullException">Passed data is null.</exception>
        protected ObjectBase(ConfigurationType objectType, int logicalId, byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            this.objectType = objectType;
            Id = logicalId;
            // The caller's array is cloned, so later changes to it do not affect this object.
            byteArray = (byte[])data.Clone();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The Id of the view block.
        /// </summary>
        [Category("(Identification)"), Description("Logical Id of the Object."), DisplayName("Id"), ReadOnly(true)]
        public int Id
        {
            get { return logicalId; }
            set { logicalId = value; }
        }

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        /// <value>
        /// The name of the object.
        /// </value>
        [Browsable(false)]
        public string ObjectName
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Gets or sets the object location.
        /// </summary>
        /// <value>
        /// The object location.
        /// </value>
        [Browsable(false)]
        public string ObjectLocation
        {
            get { return objectLocation; }
            set { objectLocation = value; }
        }

        /// <summary>
        /// Gets the type of the object.
        /// </summary>
        /// <value>
        /// The type of the object.
        /// </value>
        [Browsable(false)]
        public ConfigurationType ObjectType 
        {
            get { return objectType; }
        }
        /// <summary>
        /// Gets the configurations byte array.
        /// </summary>
        /// <returns></returns>
        [Category("Raw Data"), Description("105x Raw Data Block."), DisplayName("105x Data Block")]
        public byte[] GetBinaryData()
        {
            // A copy is returned, so callers cannot change the stored block through it.
            return (byte[])byteArray.Clone();
        }
        #endregion Properties

        #region Methods


        /// <summary>
        /// Gets the message byte.
        /// </summary>
        /// <param name="index">The byte index.</param>
        /// <returns>Data byte</returns>
        protected byte GetMessageByte(int index)
        {
            // An index outside the block throws IndexOutOfRangeException. Callers range-check
            // their own ids instead.
            return byteArray[index];
        }

        /// <summary>
        /// Sets the message byte.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="data">The data.</param>
        protected void SetMessageByte(int index, byte data)
        {
            byteArray[index] = data;
        }

        /// <summary>
        /// Sets the message bytes.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="data">The data.</param>
        /// <param name="length">The length.</param>
        protected void SetMessageBytes(int index, byte[] data, int length)
        {
            // A write that would overrun the block is silently skipped and does not throw.
            if (byteArray.Length >= index + length)
            {
                Buffer.BlockCopy(data, 0, byteArray, index, length);
            }
        }

        /// <summary>
        /// Gets the value of a bit.
        /// </summary>
        /// <param name="index">The bit's index.</param>
        /// <param name="offset">The offset from the first byte.</param>
        /// <returns>A value indicating whether the bit is set.</returns>
        protected bool GetBit(int index, int offset)
        {
            // Bit index 0 is the least significant bit of the byte at offset. For example, index
            // 11 gives byte offset + 1 with mask 0x08.
            int byteIndex = index >> 3;
            int field = index - (byteIndex << 3);
            int arrayIndex = byteIndex + offset;
            byte mask = (byte)(1 << field);
            return GetBooleanField(arrayIndex, mask);
        }

        /// <summary>
        /// Sets the value of a bit.
        /// </summary>
        /// <param name="index">The bit's index.</param>
        /// <param name="value">The flag to set.</param>
        /// <param name="offset">The offset from the first byte.</param>
        protected void SetBit(int index, bool value, int offset)
        {
            int byteIndex = index >> 3;
            int field = index - (byteIndex << 3);
            int arrayIndex = byteIndex + offset;
            byte mask = (byte)(1 << field);
            SetBooleanField(arrayIndex, value, mask);
        }

        #endregion Methods
    }
}
