using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>A command class for setting the A1000PSP's passwords.</summary>
    [Serializable]
    public sealed class SetPasswordsCommand : DownloadCommunicationParametersCommand
    {
        #region Serialization support
        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private SetPasswordsCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetPasswordsCommand" /> class.
        /// </summary>
        /// <param name="applicationId">The application id.</param>
        /// <param name="passwordData">The password data.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "applicationId")]
        public SetPasswordsCommand(int applicationId, byte[] passwordData)
            : base(CommunicationsParameterBlock.Passwords, passwordData)
        {
        }

        /// <param name="data">Sets the message data.</param>
        public SetPasswordsCommand(byte[] data)
            : base(data)
        {
        }
    }
}
