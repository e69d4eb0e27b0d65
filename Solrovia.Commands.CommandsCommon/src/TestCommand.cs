/*
 * Restorable command with no extra data, whose command name is "Test".
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public class TestCommand : RestorableCommandBase
	{
		public override string CommandName
		{
			get { return "Test"; }
		}	
	}
}
