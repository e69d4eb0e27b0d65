/*
 * Sealed, non-restorable "CardForgive" command that carries a card number as raw bytes plus one
 * integer field.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public sealed class CardForgiveCommand : CommandMessageBase
    {
        public override string CommandName
        {
            get { return "CardForgive"; }
        }

        public byte[] CardNumber { get; set; }

        public int TestDataCommon { get; set; }
    }
}
