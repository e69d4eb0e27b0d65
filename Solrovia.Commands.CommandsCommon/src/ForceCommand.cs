/*
 * Restorable "Force" command with a Duration. It does not implement ICommandContainsDuration, so
 * code that uses that interface does not see the duration.
 */
using System;
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public class ForceCommand : RestorableCommandBase
	{
		public TimeSpan Duration
		{
			get; set;
		}

		public override string CommandName
		{
			get	{ return "Force"; }
		}
	}
}
