/*
 * Defines a serializable door command with no settings of its own; it only supplies its Code
 * string and points its help at DoorCommands.htm.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{
	/// <summary>
	/// Normal Door command
	/// </summary>
	[Serializable]
    [Command(true)]
	public class NormalDoorCommand : DoorCommand
	{
        [System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "NormalDoorCommand"; }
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
