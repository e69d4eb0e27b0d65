using System;
using Solrovia.Core.Contracts;

namespace Solrovia.Core.Access
{
    /// <summary>
    /// Represents a Credential (access card).
    /// </summary>
    public sealed class Credential : ConfigurationBase
    {
        /// <summary>
        /// Credential bit length.
        /// </summary>
        public int CardBitLength { get; set; }

        /// <summary>
        /// Credential raw data.
        /// </summary>
        public byte[] CredentialData { get; set; }

        /// <summary>
        /// Credential Status. Defaulted to Valid.
        /// </summary>
        public CardStatusType CardStatus { get; set; }

        /// <summary>
        /// Id (foreign key) of the user which this credential belongs to.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// ToString Override.
        /// </summary>
        /// <returns>This entity represented as a printable string.</returns>
        public override string ToString()
        {
            // A null CredentialData prints as "Undefined"; otherwise the bytes print as
            // dash-separated hex pairs through BitConverter. The trailing comma and space are part
            // of the output.
            return
                $"[Card# {Id}] => [Status = {CardStatus.ToString()}], [Card Bit Length = {CardBitLength}], [Card Data = {(CredentialData != null ? BitConverter.ToString(CredentialData) : "Undefined")}], ";
        }
    }
}
