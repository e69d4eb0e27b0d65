/*
 * Builds and reads the command that sets the upload user by card number. A SolroviaCardNumber
 * supplies the encoded payload, either directly or built from code, facility and issue. CardNumber
 * decodes it again from message offset 2, using the facility, issue and five card bytes named in
 * the tags.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class SetUploadUserNumberCommand : AccessControlCommand
    {
        SetUploadUserNumberCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public SetUploadUserNumberCommand(SolroviaCardNumber cardNumber) : base(AccessControlCommandType.SetUploadUserNumber, ((ZendenexData)cardNumber).GetBytes())
        {
        }

        /// <summary>
        /// This overload goes through SolroviaCardNumber, so both building constructors encode the
        /// card the same way.
        /// </summary>
        public SetUploadUserNumberCommand(uint code, ushort facility, byte issue) : this(new SolroviaCardNumber(code, facility, issue))
        {
        }

        public SetUploadUserNumberCommand(byte[] data) : base(data)
        {
        }

        static string[] tags = { "commandNumber", "commandType", "cardFacilityLow", "cardFacilityHigh", "cardIssue", "card1", "card2", "card3", "card4", "card5" };

        public SolroviaCardNumber CardNumber => new SolroviaCardNumber(GetBytes(), 2);

        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);
    }
}
