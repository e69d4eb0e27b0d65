/*
 * Restorable "Activate" command whose Duration can be read and set through
 * ICommandContainsDuration.
 */
using System;
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public class ActivateCommand : RestorableCommandBase, ICommandContainsDuration
	{
		public TimeSpan Duration
		{
			get; set;
		}

		public override string CommandName
		{
			get { return "Activate"; }
		}
	}
}
