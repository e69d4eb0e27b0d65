/*
 * Base for user-targeted commands. It attaches user-specific labels to the inherited object id and
 * reports the user window type.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Users
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

    /// <summary>
    /// Description: Generic serializable user command
    /// </summary>
    [Serializable]
    public class UserCommand : AbstractCommand
    {
        /// <summary>
        /// Defers to the base storage, so an unset id is -1 and shows blank. Only the name and
        /// description resource keys change here.
        /// </summary>
        [LocDisplayName("CommandManagement_User_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_User_ObjectId_Description")]
        [LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        [Browsable(false)]
        public override CommandWindowType WndType
        { get { return CommandWindowType.User; } }
    }
}
