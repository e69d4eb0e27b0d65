/*
 * Builds and reads the command that resets a card holder's in/out status. A SolroviaCardNumber
 * supplies its encoded bytes as the payload. A UnisonCardNumber passes its CardNumber value
 * through. Code, facility and issue are first built into a SolroviaCardNumber. CardNumber always
 * decodes the message from offset 2 as a SolroviaCardNumber, following the facility, issue and
 * five card bytes named in the tags.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Commands.CommandsCommon;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ResetUserInOutStatusCommand : AccessControlCommand
    {
        ResetUserInOutStatusCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ResetUserInOutStatusCommand(SolroviaCardNumber cardNumber) : base(AccessControlCommandType.ResetUserInOutStatus, ((ZendenexData)cardNumber).GetBytes())
        {
        }

        public ResetUserInOutStatusCommand(UnisonCardNumber cardNumber) : base(AccessControlCommandType.ResetUserInOutStatus,
            cardNumber.CardNumber)
        {
        }

        public ResetUserInOutStatusCommand(uint code, ushort facility, byte issue) : this(new SolroviaCardNumber(code, facility, issue))
        {
        }

        public ResetUserInOutStatusCommand(byte[] data) : base(data)
        {
        }

        static string[] tags = { "commandNumber", "commandType", "cardFacilityLow", "cardFacilityHigh", "cardIssue", "card1", "card2", "card3", "card4", "card5" };

        public SolroviaCardNumber CardNumber => new SolroviaCardNumber(GetBytes(), 2);

        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);
    }
}
