/*
 * Builds and reads the command that sets the security level for a range of areas, from one area
 * number to another. The tags place the from-area at message byte 2, the to-area at byte 3 and the
 * level at byte 4, matching the getters' offsets.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class SetAreaSecurityLevelCommand : AccessControlCommand
    {
        SetAreaSecurityLevelCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Both area bounds are bytes, so the range can only span 0 to 255.
        /// </summary>
        public SetAreaSecurityLevelCommand(byte fromArea, byte toArea, byte securityLevel) : base(AccessControlCommandType.SetAreaSecurityLevel, fromArea, toArea, new[] { securityLevel })
        {
        }

        public SetAreaSecurityLevelCommand(byte[] data) : base(data)
        {
        }

        static string[] tags = { "commandNumber", "commandType", "areaFrom", "areaTo", "securityLevel" };
        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);

        // This assumes that our underlying message has a byte[4] that looks like:
        // [ FromArea, ToArea, SecurityLevel, 0xFF]
        public byte FromArea => (byte)(GetMessageByte(2) + 1);
        public byte ToArea => GetMessageByte(3);
        public byte SecurityLevel => GetMessageByte(4);
    }
}
