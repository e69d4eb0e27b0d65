using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{
	/// <summary>
	/// Spare Output Deactivate Door Command
	/// Purpose: Deactivate spare door output
	/// </summary>
	[Serializable]
    [Command]
    public class SpareOutputDeactivateDoorCommand : DoorCommand
	{
		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			// The deactivate command has no timing property, unlike the activate command.
			get { return "SpareOutputDeactivateDoorCommand"; }
		}

		[System.ComponentModel.Browsable(false)]
		public override string HelpString
		{
			get
			{
				// This uses the same door help page as the other door commands.
				return "DoorCommands.htm";
			}
		}
    }
}
