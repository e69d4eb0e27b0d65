using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>A command class for setting the A1000PSP's scratchpad data.</summary>
    [Serializable]
    public sealed class SetScratchpadDataCommand : DownloadCommunicationParametersCommand
    {
        #region Serialization support
        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private SetScratchpadDataCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetScratchpadDataCommand" /> class.
        /// </summary>
        /// <param name="applicationId">The application id.</param>
        /// <param name="scratchpadData">The scratchpad data.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "applicationId")]
        public SetScratchpadDataCommand(int applicationId, byte[] scratchpadData)
            : base(CommunicationsParameterBlock.ScratchpadData, scratchpadData)
        {
        }

        /// <param name="data">Sets the message data.</param>
        public SetScratchpadDataCommand(byte[] data)
            : base(data)
        {
        }
    }
}
