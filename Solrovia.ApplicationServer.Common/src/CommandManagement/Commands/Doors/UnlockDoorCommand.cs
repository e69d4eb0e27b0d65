/*
 * Defines a serializable door command with an integer unlock time that starts at 0, shown with
 * localized labels, and a help page shared with the other door commands.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{
	/// <summary>
	/// Unlock Door command
	/// Purpose: Unlock Door
	/// </summary>
	[Serializable]
    [Command(true)]
	public class UnlockDoorCommand : DoorCommand
	{
		/// <summary>
		/// Any int is accepted as given; no range check is made.
		/// </summary>
		private int unlockTime = 0;

		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "UnlockDoorCommand"; }
		}


        [LocDisplayName("CommandManagement_UnlockDoor_UnlockTime_DisplayName")]
		[LocDescription("CommandManagement_UnlockDoor_UnlockTime_Description")]
		[LocCategory("CommandManagement_UnlockDoor_UnlockTime_Category")]
		public int UnlockTime
		{
			get
			{
				return unlockTime;
			}
			set
			{
				unlockTime = value;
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
