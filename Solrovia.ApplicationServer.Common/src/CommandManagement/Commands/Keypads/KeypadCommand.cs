using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Core.Contracts;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Keypads
{
    #region << Using >>
    #endregion

    /// <summary>
    /// <para>
    /// This class is the base class for keypad commands.
    /// </para>
    /// </summary>
    [Serializable]
    public class KeypadCommand : AbstractCommand
    {
        #region <<  Variables  >>
       
        /// <summary>
        /// <para>
        /// Gets and sets selection list used by drop down combo box.
        /// </para>
        /// </summary>
        [NonSerialized]
        private IDisplayCheckedListBox selectionListForDropDown;

        #endregion

        #region << Property >>
        #region << ObjectId >>

        /// <summary>
        /// Gets or sets the keypad ID.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_Keypad_ObjectId_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_Keypad_ObjectId_Description")]
        [LocCategoryAttribute("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get
            {
                // This forwards to AbstractCommand. The override only supplies localisation keys
                // specific to keypads.
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
            }
        }
        #endregion

        #region << WndType >>

        /// <summary>
        /// <para>
        /// This property is used by the command engine to determine what user interface to launch for
        /// configuring the command.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override CommandWindowType WndType { get { return CommandWindowType.Keypad; } }
        #endregion

        #region << MultipleSelection >>
        /// <summary>
        /// <para>
        /// Gets or sets the multiple selection of keypads.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public bool MultipleSelection { get; set; }
        #endregion

        #region <<  SelectionListForDropDown  >>
        /// <summary>
        /// <para>
        /// Gets and sets selection list used by drop down combo box.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            // The backing field is NonSerialized, so this returns null after deserialisation until
            // the list is assigned again.
            get { return selectionListForDropDown; }
            set { selectionListForDropDown = value; }
        }
        #endregion

        #region << AllowedIsolations >>
        /// <summary>
        /// <para>
        /// Gets and sets allowed isolations for this command
        /// </para>
        /// </summary> 
        [Browsable(false)]
        public EventSourceLatchOrIsolateType AllowedIsolations { get; set; }
        #endregion

        #region << HelpString >>
        /// <summary>
        /// <para>
        /// Returns the name of the file containing details of the purpose of the command.
        /// </para>
        /// <para>
        /// Setter of this property is not available.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override String HelpString
        {
            // This is the shared help page for every keypad command, none of which overrides it.
            get { return "KeypadCommands.htm"; }
        }
        #endregion  

        #endregion        
    }
}
