/*
 * Defines a serializable door command carrying an integer lock time, starting at 0, and pointing
 * its help at the door commands page.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{
	/// <summary>
	/// Lock Door Command
	/// Purpose: Lock Door
	/// </summary>
	[Serializable]
    [Command(true)]
	public class LockDoorCommand : DoorCommand
	{
        /// <summary>
        /// Any int is stored as given; 0 is the value until the grid or a caller changes it.
        /// </summary>
        private int lockTime = 0;

        [System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "LockDoorCommand"; }
		}

        [LocDisplayName("CommandManagement_LockDoor_LockTime_DisplayName")]
		[LocDescription("CommandManagement_LockDoor_LockTime_Description")]
		[LocCategory("CommandManagement_LockDoor_LockTime_Category")]
		public int LockTime
		{
			get
			{
				return lockTime;
			}
			set
			{
				lockTime = value;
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
