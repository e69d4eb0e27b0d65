/*
 * Sealed "LegacyCardDelete" command carrying LegacyCardNumber values. It derives directly from
 * CommandMessageBase, so it has no Restore flag.
 */
using Solrovia.Core.Contracts;
using Solrovia.Configuration.ConfigurationCommon;

namespace Solrovia.Commands.CommandsCommon.Legacy
{
	public sealed class LegacyCardDeleteCommand : CommandMessageBase
	{
		public override string CommandName
		{
			get { return "LegacyCardDelete"; }
		}

		public LegacyCardNumber[] Cards
		{
			get; set;
		}
	}
}
