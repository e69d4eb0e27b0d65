/*
 * Defines a serializable door command with no settings, identified by its fixed Code string, and
 * without its own HelpString override.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{
	/// <summary>
	/// Restore Door command
	/// Purpose: Restore Door
	/// </summary>
	[Serializable]
    [Command(false)]
	public class RestoreAllCommand : DoorCommand
	{
		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "RestoreAllCommand"; }
		}
	}
}
