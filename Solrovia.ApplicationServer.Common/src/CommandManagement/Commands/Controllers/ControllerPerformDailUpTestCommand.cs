/*
 * Defines a serializable controller command that adds no settings and only supplies its Code
 * string; the SuppressMessage attribute silences the spelling rule for the Dail part of its name.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Controllers
{
	/// <summary>
	/// Controller Perform Dail Up Test Command
	/// </summary>
	[Serializable]
    [Command(false)]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dail")]
    public class ControllerPerformDailUpTestCommand : ControllerCommand
	{
		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "ControllerPerformDailUpTestCommand"; }
		}
 
	}
}
