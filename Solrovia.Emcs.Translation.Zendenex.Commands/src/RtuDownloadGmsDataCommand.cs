using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>This command is issued to download GMS data to the RTU.</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class RtuDownloadGmsDataCommand : ZendenexMessageEndingInDataBlock
    {
        /// <summary>Names of the fields in the command</summary>
        private static string[] tags = new[] { "commandData" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuDownloadGmsDataCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private RtuDownloadGmsDataCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        #region -- Constructors --

        /// <summary>
        /// Initializes a new instance of the RtuDownloadGmsDataCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public RtuDownloadGmsDataCommand(byte[] data)
            : base(data)
        { }
        #endregion -- Constructors --
        #region -- Exposed Properties --

        /// <summary>Gets the function code.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.RtuDownloadGmsData; }
        }

        /// <summary>Gets the message type.</summary>
        /// <value>The message type.</value>
        public SubServerMessageType MessageType
        {
            // Byte 0 of the caller-supplied data is taken as the message type. This class only
            // wraps existing bytes, so that byte must already be a SubServerMessageType.
            get { return (SubServerMessageType)GetMessageByte(0); }
        }

        /// <summary>Gets the command data.</summary>
        public byte[] CommandData
        {
            // Returns the whole data block, including the message type byte at index 0.
            get { return GetBytes(); }
        }

        /// <summary>Debug message to string conversion.</summary>
        /// <returns>The debug string</returns>
        public override string ToDebugString()
        {
            // Enum ToString gives the member name, or the plain number when byte 0 holds an
            // undefined value.
            return base.ToDebugString() + " : " + MessageType.ToString();
        }
        #endregion -- Exposed Properties --
    }
}
