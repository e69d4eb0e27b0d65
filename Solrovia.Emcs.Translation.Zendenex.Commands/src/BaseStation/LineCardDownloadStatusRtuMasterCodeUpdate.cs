namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Defines the LineCardDownloadStatusRtuMasterCodeUpdate type.
    /// </summary>
    /// <remarks>
    /// This is RTU Master Code information.
    /// </remarks>
    [Serializable]
    public class LineCardDownloadStatusRtuMasterCodeUpdate : LineCardDownloadStatusInformationBase
    {
        #region Constants and Fields

        /// <summary>
        /// Defines the tags.
        /// </summary>
        private static readonly string[] tags = { "type", "rtuGroup", "rtuAddress", "masterCode1", "masterCode2", "masterCode3" };

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCardDownloadStatusRtuMasterCodeUpdate"/> class.
        /// </summary>
        /// <param name="info">
        /// The serialization info context.
        /// </param>
        /// <param name="context">
        /// The serialization streaming context.
        /// </param>
        protected LineCardDownloadStatusRtuMasterCodeUpdate(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCardDownloadStatusRtuMasterCodeUpdate"/> class.
        /// Using the <see cref="LineCardDownloadStatusRtuMasterCodeUpdate"/> constructor,
        /// you can create an LineCardDownloadStatusRtuMasterCodeUpdate object by passing a
        /// byte array that contain message data.
        /// </summary>
        /// <param name="data">
        /// A byte array that contain message data.
        /// </param>
        public LineCardDownloadStatusRtuMasterCodeUpdate(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCardDownloadStatusRtuMasterCodeUpdate"/> class.
        /// </summary>
        /// <param name="rtuNumber">
        /// The RTU number associated with the master code.
        /// </param>
        /// <param name="masterCode">
        /// The master code.
        /// </param>
        /// <param name="is1047">
        /// The RTU number is 1-10000 when true.
        /// </param>
        public LineCardDownloadStatusRtuMasterCodeUpdate(int rtuNumber, byte[] masterCode, bool is1047)
            : base(
                 BytePacker.ByteConcatenate(
                     new byte[]
                         {
                             (byte)DownloadStatusInformationType.NewRtuMasterCodeReport,
                             is1047 ? (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress1(rtuNumber) : (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                             is1047 ? (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress2(rtuNumber) : (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber)
                         },
                     masterCode))
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the RTU number 1-1011 range.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber1011
        {
            get
            {
                // Reads bytes 1 and 2 as group and masked address, the layout the constructor
                // writes when is1047 is false. The message has no flag saying which layout was
                // used, so the caller must choose between this and RtuNumber1047.
                return RtuGroupConverter.ConvertRtuAddress(this.RtuGroup, this.RtuAddress);
            }
        }

        /// <summary>
        /// Gets the RTU group.
        /// </summary>
        public int RtuGroup
        {
            get
            {
                // This is the same byte as RtuLow; the two properties give the group/address and
                // the low/high readings of one field.
                return this.GetMessageByte(1);
            }
        }

        /// <summary>
        /// Gets the RTU address.
        /// </summary>
        public int RtuAddress
        {
            get
            {
                // The address is taken from byte 2 after GetMaskedData(63), while RtuHigh reads
                // that byte unmasked.
                return this.GetMessageByte(2).GetMaskedData(63);
            }
        }

        /// <summary>
        /// Gets the master code.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "The master code is best stored as a byte array.")]
        public byte[] MasterCode
        {
            get
            {
                var masterCode = new byte[3];
                // The master code starts at offset 3, after the type, low and high bytes that the
                // constructor prepends. Only three bytes are read back, whatever length was passed
                // in, and Buffer.BlockCopy throws when the message is shorter than 6 bytes.
                Buffer.BlockCopy(this.GetBytes(), 3, masterCode, 0, 3);
                // Because the returned array is a new copy, changing it does not change the
                // message bytes.
                return masterCode;
            }
        }

        /// <summary>
        /// Gets the RTU number low.
        /// </summary>
        public int RtuLow
        {
            get
            {
                return this.GetMessageByte(1);
            }
        }

        /// <summary>
        /// Gets the RTU number high.
        /// </summary>
        public int RtuHigh
        {
            get
            {
                return this.GetMessageByte(2);
            }
        }

        /// <summary>
        /// Gets the RTU number 1-10000 range.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber1047
        {
            get
            {
                // This is the low/high reading, which matches the constructor's output when is1047
                // is true.
                return RtuAddressConverterForCcu.ConvertRtuAddress(this.RtuLow, this.RtuHigh);
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // Six tags, one per byte: the type, two RTU bytes and three master code bytes.
                return new ReadOnlyCollection<string>(tags);
            }
        }

        #endregion
    }
}
