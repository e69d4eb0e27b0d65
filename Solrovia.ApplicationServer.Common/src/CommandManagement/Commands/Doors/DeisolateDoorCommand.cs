/*
 * A door command that, besides the inherited door id, lets the user pick which part of the door it
 * targets through a DoorEventType value. The property grid shows that value with localized names
 * and lists a fixed set of choices.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command(false)]
    public class DeisolateDoorCommand : DoorCommand
    {
        /// <summary>
        /// The default ExitDoorContact is one of the five values passed to the enum attribute
        /// below, so a newly created command already holds a listed choice.
        /// </summary>
        private DoorEventType eventType = DoorEventType.ExitDoorContact;

        [Browsable( false )]
        public override string Code
        {
            get { return "DeisolateDoorCommand"; }
        }

        [Browsable( false )]
        public override string HelpString
        {
            get { return "DoorCommands.htm"; }
        }

        /// <summary>
        /// The enum attribute gets a resource key pattern with a {0} slot and five permitted
        /// DoorEventType values. The named converter turns the value to and from its display text.
        /// </summary>
        [
        LocDisplayName( "CommandManagement_DeisolateDoorCommand_EventType_DisplayName" ),
        LocDescription( "CommandManagement_DeisolateDoorCommand_EventType_Description" ),
        LocCategory( "CommandManagement_DeisolateDoorCommand_EventType_Category" ),
        CLSCompliant( false ),
        SolroviaResourceEnum( "DoorEventType_{0}", AllowedValues = new object[] { DoorEventType.WholeDoor, DoorEventType.EntryDoorContact, DoorEventType.EntryRexDevice, DoorEventType.EntryStrikeRelay, DoorEventType.ExitDoorContact } ),
        TypeConverter( typeof( SolroviaResourceEnumConverter ) )
        ]
        public DoorEventType EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }
    }
}
