/*
 * Defines a serializable controller command without settings, marked Command(false); only its
 * fixed Code string identifies it.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	///Request Controller Version Command
	/// </summary>
	[Serializable]
    [Command(false)]
	public class RequestControllerVersionCommand : ControllerCommand
	{
		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "RequestControllerVersionCommand"; }
		}

	}
}
