namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Defines the LineCardDownloadStatusInformationBase type.
    /// </summary>
    [Serializable]
    public class LineCardDownloadStatusInformationBase : ZendenexMessageBase
    {
        #region Constants and Fields

        /// <summary>
        /// Defines the tags.
        /// </summary>
        private static readonly string[] tags = { "type" };

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCardDownloadStatusInformationBase"/> class.
        /// </summary>
        /// <param name="info">
        /// The serialization info context.
        /// </param>
        /// <param name="context">
        /// The serialization streaming context.
        /// </param>
        protected LineCardDownloadStatusInformationBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCardDownloadStatusInformationBase"/> class. 
        /// Using the <see cref="LineCardDownloadStatusInformationBase"/> constructor,
        /// you can create an LineCardDownloadStatusInformationBase object by passing a
        /// byte array that contain message data.
        /// </summary>
        /// <param name="data">
        /// A byte array that contain message data.
        /// </param>
        public LineCardDownloadStatusInformationBase(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCardDownloadStatusInformationBase"/> class.
        /// Builds a <see cref="LineCardDownloadStatusInformationBase"/> for the specified type.
        /// </summary>
        /// <param name="statusType">
        /// Status Information Type.
        /// </param>
        public LineCardDownloadStatusInformationBase(DownloadStatusInformationType statusType)
            : base(new[] { (byte)statusType })
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the function code for this command.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // All download status subtypes share this one function code, so the function code
            // alone cannot tell them apart.
            get
            {
                // The type byte at offset 0 is what separates a SingleCardDatabase message from a
                // master code report.
                return ZendenexFunctionCode.NipStatusReportCommands;
            }
        }

        /// <summary>
        /// Gets the Status Type.
        /// </summary>
        public DownloadStatusInformationType StatusType
        {
            get
            {
                // Offset 0 is the byte the statusType constructor writes and the byte
                // GetResponseType switches on.
                return (DownloadStatusInformationType)this.GetMessageByte(0);
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // One tag for the single type byte that the statusType constructor produces.
                return new ReadOnlyCollection<string>(tags);
            }
        }

        #endregion

        /// <summary>
        /// The get response type.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// The <see cref="Type"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// data is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The data length is less than 2.
        /// </exception>
        public static Type GetResponseType(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // At least two bytes are required here, although only data[0] decides the type.
            if (data.Length < 2)
            {
                throw new ArgumentOutOfRangeException("data");
            }

            var statusType = (DownloadStatusInformationType)data[0];
            // Only the type byte is inspected; any further bytes are read by the chosen subclass.
            switch (statusType)
            {
                case DownloadStatusInformationType.SingleCardDatabase:
                    return typeof(LineCardDownloadStatusSingleCardDatabase);
                case DownloadStatusInformationType.NewRtuMasterCodeReport:
                    return typeof(LineCardDownloadStatusRtuMasterCodeUpdate);
            }

            // Type values without a dedicated subclass fall back to the base type, so StatusType
            // can still be read from them.
            return typeof(LineCardDownloadStatusInformationBase);
        }
    }
}
