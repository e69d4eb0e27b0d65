/*
 * Abstract base that adds a boolean Restore flag to every command deriving from it.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public abstract class RestorableCommandBase : CommandMessageBase
	{
		public bool Restore { get; set; }
	}
}
