/*
 * Sealed, non-restorable "LegacyCardForgive" command carrying an array of LegacyCardNumber values.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon.Legacy
{
	public sealed class LegacyCardForgiveCommand : CommandMessageBase
	{
		public override string CommandName
		{
			get { return "LegacyCardForgive"; }
		}

		public LegacyCardNumber[] Cards
		{
			get; set;
		}
	}
}
