/*
 * Defines a serializable controller command with no settings of its own, marked Command(true) like
 * the tamper isolate, ping and door lock commands.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// De-isolate Tamper Controller Command
	/// </summary>
	[Serializable]
    [Command(true)]
	public class DeisolateTamperControllerCommand : ControllerCommand
	{
		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "DeisolateTamperControllerCommand"; }
		}
	}
}
