/*
 * An elevator command with the same shape as the floor-normal command: a level string edited
 * through a custom editor and converter, plus a ushort time. It differs only in its localization
 * keys and Code string.
 */
using System;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using System.ComponentModel;
using System.Drawing.Design;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Elevators
{

    [Serializable()]
    [Command(false)]
    public class FloorUnlockElevatorCommand : ElevatorCommand
    {
        /// <summary>
        /// A ushort, so it ranges from 0 to 65535 and defaults to 0.
        /// </summary>
        private ushort time;
        /// <summary>
        /// Serialized with the command, unlike ElevatorCommand's NonSerialized
        /// ElevatorLevelNumbers; nothing here copies one into the other.
        /// </summary>
        private string elevatorLevels;
        /// <summary>
        /// The property grid edits this value through DisplayElevatorLevelEditor and formats it
        /// through DisplayElevatorCollectionConverter.
        /// </summary>
        [
        LocDisplayName( "CommandManagement_FloorUnlockElevatorCommand_ElevatorLevels_DisplayName" ),
        LocDescription( "CommandManagement_FloorUnlockElevatorCommand_ElevatorLevels_Description" ),
        LocCategory( "CommandManagement_FloorUnlockElevatorCommand_ElevatorLevels_Category" ),
        Editor(typeof(DisplayElevatorLevelEditor), typeof(UITypeEditor)),         
        TypeConverter(typeof(DisplayElevatorCollectionConverter)),
        PropertyOrder(1)
        ]
        public string ElevatorLevels
        {
            get { return elevatorLevels; }
            set { elevatorLevels = value; }
        }

        [
        LocDisplayName( "CommandManagement_FloorUnlockElevatorCommand_Time_DisplayName" ),
        LocDescription( "CommandManagement_FloorUnlockElevatorCommand_Time_Description" ),
        LocCategory( "CommandManagement_FloorUnlockElevatorCommand_Time_Category" ),
        PropertyOrder(2)
        ]
        public ushort Time
        {
            get { return time; }
            set { time = value; }
        }

        [Browsable( false )]
        public override string Code
        {
            get { return "FloorUnlockElevatorCommand"; }
        }
    }
}
