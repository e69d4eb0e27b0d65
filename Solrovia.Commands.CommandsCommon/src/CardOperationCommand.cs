/*
 * Declares two command messages with no data, "CardOperation" and "CardAndPinOperation". Both
 * derive directly from CommandMessageBase, so neither has a Restore flag.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public class CardOperationCommand : CommandMessageBase
	{
		public override string CommandName
		{
			get	{ return "CardOperation"; }
		}		
	}

	public class CardAndPinOperationCommand : CommandMessageBase
	{
		public override string CommandName
		{
			get { return "CardAndPinOperation"; }
		}
	}
}
