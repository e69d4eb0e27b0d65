/*
 * Base for site-targeted commands. It gives the inherited object id site-specific labels and
 * reports the site window type; the id is still stored in the base command.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Sites
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

    /// <summary>
    /// Description: Generic serializable site command
    /// </summary>
    [Serializable]
    public class SiteCommand : AbstractCommand
    {
        /// <summary>
        /// The getter and setter defer to the base, so the default stays -1. The category key is
        /// the shared one, so the id is grouped with other commands' ids.
        /// </summary>
        [LocDisplayName("CommandManagement_Site_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Site_ObjectId_Description")]
        [LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        [Browsable(false)]
        public override CommandWindowType WndType
        { get { return CommandWindowType.Site; } }
    }
}
