/*
 * Defines a serializable controller command with no settings of its own; only its fixed Code
 * string sets it apart from ControllerCommand.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// Controller Force Primary Port Online Command
	/// </summary>
	[Serializable]
    [Command(false)]
	public class ControllerForcePrimaryPortOnlineCommand : ControllerCommand
	{
		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "ControllerForcePrimaryPortOnlineCommand"; }
		}

	}
}
