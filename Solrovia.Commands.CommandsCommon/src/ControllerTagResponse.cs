/*
 * Sealed response message that carries a single 64-bit Tag value.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public sealed class ControllerTagResponse : ResponseMessageBase
    {
        public long Tag { get; set; }
    }
}
