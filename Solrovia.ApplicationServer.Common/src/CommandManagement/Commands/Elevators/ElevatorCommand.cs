/*
 * Base for the elevator commands. It re-declares ObjectId to attach elevator display attributes,
 * fixes the window type and help page, and holds two runtime-only values hidden from the property
 * grid: a level-number string and a checked-list display object for a drop-down.
 */
using System;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Elevators
{

    [Serializable]
    public class ElevatorCommand : AbstractCommand
    {
        [
        LocDisplayName( "CommandManagement_Elevator_ObjectId_DisplayName" ),
        LocDescription( "CommandManagement_Elevator_ObjectId_Description" ),
        LocCategory( "CommandManagement_AbstractCommand_ObjectId_Category" )
        ]
        public override int ObjectId
        {
            get
            {
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
            }
        }

        /// <summary>
        /// Marked NonSerialized, so it is not written with the command and comes back null after
        /// binary deserialization; it must be set again before use.
        /// </summary>
        [NonSerialized]
        private IDisplayCheckedListBox selectionListForDropDown = null;

        /// <summary>
        /// Also NonSerialized, so the level numbers are lost on a serialization round trip. This
        /// storage is separate from the ElevatorLevels field in subclasses.
        /// </summary>
        [NonSerialized]
        private string elevatorLevels;

        [Browsable(false)]
        public string ElevatorLevelNumbers
        {
            get { return elevatorLevels; }
            set { elevatorLevels = value; }
        }
        
        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            get { return selectionListForDropDown; }
            set { selectionListForDropDown = value; }
        }

        [Browsable( false )]
        public override CommandWindowType WndType
        {
            get { return CommandWindowType.Elevator; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "ElevatorCommands.htm"; }
        }
    }
}
