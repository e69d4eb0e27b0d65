namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Defines the LineCardDownloadStatusSingleCardDatabase type.
    /// </summary>
    [Serializable]
    public class LineCardDownloadStatusSingleCardDatabase : LineCardDownloadStatusInformationBase
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCardDownloadStatusSingleCardDatabase"/> class.
        /// </summary>
        /// <param name="info">
        /// The serialization info context.
        /// </param>
        /// <param name="context">
        /// The serialization streaming context.
        /// </param>
        protected LineCardDownloadStatusSingleCardDatabase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCardDownloadStatusSingleCardDatabase"/> class.
        /// Using the <see cref="LineCardDownloadStatusSingleCardDatabase"/> constructor,
        /// you can create an LineCardDownloadStatusSingleCardDatabase object by passing a
        /// byte array that contain message data.
        /// </summary>
        /// <param name="data">
        /// A byte array that contain message data.
        /// </param>
        public LineCardDownloadStatusSingleCardDatabase(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineCardDownloadStatusSingleCardDatabase"/> class.
        /// </summary>
        public LineCardDownloadStatusSingleCardDatabase()
            : base(DownloadStatusInformationType.SingleCardDatabase)
        {
        }

        #endregion
    }
}
