/*
 * Base class for the controller commands shown here: it relabels the inherited object id, fixes
 * the window type and help page, and carries the drop-down list, selection mode and allowed
 * isolations that an editor can read.
 */
using System;
using System.ComponentModel;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Core.Contracts;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
    /// <summary>
    /// Controller Command
    /// </summary>
    [Serializable]
    public class ControllerCommand : AbstractCommand
    {
        /// <summary>
        /// Marked NonSerialized, so a deserialized command has this list as null until it is
        /// assigned again.
        /// </summary>
        [NonSerialized]
        private IDisplayCheckedListBox selectionListForDropDown;

        #region Resource Management

        /// <summary>
        /// Only the localized labels change here; the value is still stored by the base ObjectId.
        /// </summary>
        [LocDisplayName("CommandManagement_Controller_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Controller_ObjectId_Description")]
        [LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        #endregion

        [Browsable(false)]
        public override CommandWindowType WndType
        {
            get { return CommandWindowType.Controller; }
        }

        [Browsable(false)]
        public bool MultipleSelection { get; set; }

        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            get { return selectionListForDropDown; }
            set { selectionListForDropDown = value; }
        }

        /// <summary>
        /// A plain auto-property that is not virtual, so assigning it has no side effects on other
        /// members.
        /// </summary>
        [Browsable(false)]
        public EventSourceLatchOrIsolateType AllowedIsolations { get; set; }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "ControllerCommands.htm"; }
        }
    }
}
