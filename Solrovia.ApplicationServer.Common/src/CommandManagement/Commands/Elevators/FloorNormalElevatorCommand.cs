/*
 * An elevator command carrying a string of elevator levels and an unsigned 16-bit time. The levels
 * property is edited through a custom UI type editor and shown through a custom type converter,
 * and the two properties carry order values 1 and 2.
 */
using System;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using System.ComponentModel;
using System.Drawing.Design;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Elevators
{

    [Serializable()]
    [Command(false)]
    public class FloorNormalElevatorCommand : ElevatorCommand
    {
        /// <summary>
        /// Private to this class and serialized, unlike the NonSerialized ElevatorLevelNumbers
        /// storage in ElevatorCommand; the two values are never synchronized here.
        /// </summary>
        private string elevatorLevels;
        /// <summary>
        /// Limited to 0 through 65535 by its ushort type, and 0 until set.
        /// </summary>
        private ushort time;
        /// <summary>
        /// The Editor attribute makes designers use DisplayElevatorLevelEditor to edit this
        /// property, and the TypeConverter controls how the string is shown and parsed in the grid.
        /// </summary>
        [
        LocDisplayName( "CommandManagement_FloorNormalElevatorCommand_ElevatorLevels_DisplayName" ),
        LocDescription( "CommandManagement_FloorNormalElevatorCommand_ElevatorLevels_Description" ),
        LocCategory( "CommandManagement_FloorNormalElevatorCommand_ElevatorLevels_Category" ),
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
        LocDisplayName( "CommandManagement_FloorNormalElevatorCommand_Time_DisplayName" ),
        LocDescription( "CommandManagement_FloorNormalElevatorCommand_Time_Description" ),
        LocCategory( "CommandManagement_FloorNormalElevatorCommand_Time_Category" ),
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
            get { return "FloorNormalElevatorCommand"; }
        }
    }
}
