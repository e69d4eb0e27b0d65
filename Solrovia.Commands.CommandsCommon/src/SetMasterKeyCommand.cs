/*
 * Non-restorable command named "SetMasterKey" that carries a key as a byte array supplied by the
 * caller.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public class SetMasterKeyCommand : CommandMessageBase
    {
        public byte[] MasterKey { get; set; }

        public override string CommandName
        {
            get { return "SetMasterKey"; }
        }
    }
}
