/*
 * Base for speaker-targeted commands. It relabels the inherited object id with speaker resource
 * keys and makes the command report the speaker window type.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Speakers
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

    /// <summary>
    /// Description: Generic serializable speaker command
    /// </summary>
    [Serializable]
    public class SpeakerCommand : AbstractCommand
    {
        /// <summary>
        /// The override exists only to carry speaker-specific name and description keys. The value
        /// is still kept in the base field and defaults to -1.
        /// </summary>
        [LocDisplayName("CommandManagement_Speaker_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Speaker_ObjectId_Description")]
        [LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        [Browsable(false)]
        public override CommandWindowType WndType
        { get { return CommandWindowType.Speaker; } }
    }
}
