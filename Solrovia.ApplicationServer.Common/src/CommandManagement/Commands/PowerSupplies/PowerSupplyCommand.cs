using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Core.Contracts;
using Solrovia.ResourceManagement;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.PowerSupplies
{
    #region << Using >>
    #endregion

    /// <summary>
    /// <para>
    /// This class is the base class for power supply commands.
    /// </para>
    /// </summary>
    [Serializable]
    public class PowerSupplyCommand : AbstractCommand
    {

        #region << Property >>

        #region << ObjectId >>
        /// <summary>
        /// Gets or sets the identifier of the power supply.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_PowerSupply_ObjectId_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_PowerSupply_ObjectId_Description")]
        [LocCategoryAttribute("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get
            {
                // This forwards to AbstractCommand. The override only supplies localisation keys
                // specific to power supplies.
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
        public override CommandWindowType WndType { get { return CommandWindowType.PowerSupply; } }
        #endregion

        #region << MultipleSelection >>
        /// <summary>
        /// <para>
        /// Gets and sets the multiple selection of power supplies.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public bool MultipleSelection{get; set;}
        #endregion

        #region <<  SelectionListForDropDown  >>
        /// <summary>
        /// <para>
        /// Gets and sets selection list used by drop down combo box.
        /// </para>
        /// </summary>
        [NonSerialized] 
        private IDisplayCheckedListBox selectionListForDropDown;
        /// <summary>
        /// The backing field is NonSerialized, so this list is null after deserialisation. It must
        /// be set again before the drop-down uses it.
        /// </summary>
        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            // This returns null until a caller assigns the list.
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
            // This is the shared help page for all power supply subclasses, none of which
            // overrides it.
            get { return "PowerSupplyCommands.htm"; }
        }
        #endregion  

        #endregion
        
    }
}
