/*
 * Wraps the text produced by the base ToString in braces, so a base result of X renders as {X}.
 * That is the only behaviour added over VaultShortStatus.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Messaging.Enums;

    /// <summary>
    ///     Defines the VaultStatus class.
    /// </summary>
    [Serializable]
    public sealed class VaultStatus : VaultShortStatus
    {
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("{");
            builder.Append(base.ToString());
            builder.Append("}");
            return builder.ToString();
        }
    }
}
