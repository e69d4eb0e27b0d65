/*
 * Carries an array of legacy card records to a controller by wrapping a LegacyCardDownloadCommand
 * as the underlying message. Cards is read and written through that wrapped message rather than
 * stored here. WrappedType names that class so the item type can be resolved. The description
 * lists the key, the object and the first card, and GetTopic appends the class name.
 */
using Solrovia.Commands.CommandsCommon.Legacy;
using Solrovia.Messaging.Enums;
using System;
using System.Text;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class ControllerLegacyCardDownloadCommand : CommandMessage
    {
        [DoNotLog]
        public override Type WrappedType => typeof(LegacyCardDownloadCommand);

        public LegacyCardRecord[] Cards
        {
            // Both accessors use MessageBase, not CommandMessageBase, and cast it directly to
            // LegacyCardDownloadCommand, so a different underlying type throws
            // InvalidCastException.
            get => ((LegacyCardDownloadCommand)MessageBase).Cards;
            set => ((LegacyCardDownloadCommand)MessageBase).Cards = value;
        }

        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType => OpenSolroviaCommandType.Others;
        
        [DoNotLog]
        public override string CommandTypeString => getCommandType();
        
        public const string CardsTag = "Cards";

        /// <summary>
        /// The only constructor shown sets the object id to 1; the remaining fields are left to be
        /// assigned afterwards.
        /// </summary>
        public ControllerLegacyCardDownloadCommand()
            : base(OpenAlveVikType.Controller)
        {
            ObjectId = 1;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var defaultDescriptionBuilder = new StringBuilder();
                defaultDescriptionBuilder.Append("Command: ");
                defaultDescriptionBuilder.Append(getCommandType());
                if (ObjectType.ToString().Length > 0)
                {
                    defaultDescriptionBuilder.Append(" - ");
                    defaultDescriptionBuilder.Append(ObjectType);
                }
                defaultDescriptionBuilder.AppendFormat(" {0} ", ObjectId);
                // The semicolon is written before the card details, so an empty or null card list
                // leaves the text ending in "1 ;".
                defaultDescriptionBuilder.Append(';');
                // display some info
                if (Cards != null && Cards.Length > 0)
                {
                    // Only the first card is spelled out. For three cards whose first has code
                    // 100, issue 2 and facility 7, this appends "Card No: 100/2/7 ... ".
                    var card = Cards[0];
                    defaultDescriptionBuilder.AppendFormat("Card No: {0}/{1}/{2}", card.Code, card.Issue, card.Facility);
                    if (Cards.Length > 1)
                        defaultDescriptionBuilder.Append(" ... ");

                }
                return defaultDescriptionBuilder.ToString();
            }
        }

        /// <summary>
        /// Appends "className=ControllerLegacyCardDownloadCommand;" after the base topic.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className="); builder.Append("ControllerLegacyCardDownloadCommand"); builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_ControllerLegacyCardDownloadCommand";
        }
    }
}
