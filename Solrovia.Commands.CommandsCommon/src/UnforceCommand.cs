/*
 * Command named "Unforce" with no data. Unlike ForceCommand, it does not derive from
 * RestorableCommandBase.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public class UnforceCommand : CommandMessageBase
	{
		public override string CommandName
		{
			get { return "Unforce"; }
		}
	}
}
