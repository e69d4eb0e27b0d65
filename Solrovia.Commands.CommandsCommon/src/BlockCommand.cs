/*
 * "Block" command carrying a duration. It derives directly from CommandMessageBase, so it does not
 * inherit the Restore flag.
 */
using System;
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public class BlockCommand : CommandMessageBase, ICommandContainsDuration
	{
		public TimeSpan Duration
		{
			get; set;
		}

		public override string CommandName
		{
			get { return "Block"; }
		}
	}
}
