/*
 * Declares two sealed restorable commands, "LegacyCardExpire" and "LegacyCardBlock". Each carries
 * an array of LegacyCardNumber values for the cards it applies to.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon.Legacy
{
	public sealed class LegacyCardExpireCommand : RestorableCommandBase
	{
		public override string CommandName
		{
			get { return "LegacyCardExpire"; }
		}

		public LegacyCardNumber[] Cards
		{
			get; set;
		}
	}

	public sealed class LegacyCardBlockCommand : RestorableCommandBase
	{
		public override string CommandName
		{
			get { return "LegacyCardBlock"; }
		}

		public LegacyCardNumber[] Cards
		{
			get; set;
		}
	}
}
