/*
 * Defines a serializable door command that carries an integer turn-on time and points its help at
 * the door commands page.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{
	/// <summary>
	/// Spare Output Activate Door Command
	/// Purpose: Activate spare door output
	/// </summary>
	[Serializable]
    [Command]
    public class SpareOutputActivateDoorCommand : DoorCommand
	{
        /// <summary>
        /// Starts at 0; the property stores any int, so zero or negative values pass through
        /// unchecked.
        /// </summary>
        private int turnOnTime = 0;
		
		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "SpareOutputActivateDoorCommand"; }
		}

        /// <summary>
        /// Labels come from the SpareOutputActivateDoor resource keys.
        /// </summary>
        [LocDisplayName("CommandManagement_SpareOutputActivateDoor_TurnOnTime_DisplayName")]
        [LocDescription("CommandManagement_SpareOutputActivateDoor_TurnOnTime_Description")]
        [LocCategory("CommandManagement_SpareOutputActivateDoor_TurnOnTime_Category")]
		public int TurnOnTime
		{
			get
			{
				return turnOnTime;
			}
			set
			{
				turnOnTime = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public override string HelpString
		{
			get
			{
				return "DoorCommands.htm";
			}
		}

    }
}
