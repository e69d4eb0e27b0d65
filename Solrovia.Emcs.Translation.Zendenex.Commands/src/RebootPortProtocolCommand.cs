using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Passes its five arguments to the base in the order given. Message byte 0 is the block, 1
    /// port priority, 2 application, 3 session and 4 link parameters, and the getters read those
    /// same positions.
    /// </summary>
    [Serializable]
    public sealed class RebootPortProtocolCommand : DownloadCommunicationParametersCommand
    {
        /// <summary>
        /// Tags follow byte order: application parameters at byte 2, link parameters last.
        /// </summary>
        private static readonly string[] tags =
        {
            "blks",
            "portPriorityParameters",
            "applicationProtocolParameters",
            "sessionProtocolParameters",
            "linkProtocolParameters"
        };

        private RebootPortProtocolCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Creates a Protocol Reboot Port Command. Used to Download the Communication Parameters to the Panel when a new Block has been Created.
        /// This command does not need to be performed for a Block Delete
        /// </summary>
        /// <param name="block">Block Number to Download (0-15)</param>
        /// <param name="portPriorityParameters">Refer to (Port Pripority Parameters) on page 62</param>
        /// <param name="applicationProtocolParameters">Refer to (Application Parameters) on page 57</param>
        /// <param name="sessionProtocolParameters">Refer to (Session Parameters) on page 54</param>
        /// <param name="linkProtocolParameters">Refer to (Link Parameters) on page 51</param>
        public RebootPortProtocolCommand(byte block, byte portPriorityParameters, byte applicationProtocolParameters, byte sessionProtocolParameters, byte linkProtocolParameters) :
            base(new byte[] { block, portPriorityParameters, applicationProtocolParameters, sessionProtocolParameters, linkProtocolParameters })
        {
        }

        /// <summary>
        /// Parsing constructor. The getters need at least five message bytes.
        /// </summary>
        public RebootPortProtocolCommand(byte[] data) : base(data)
        {

        }

        #region SystemCommand Members
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
        #endregion

        /// <summary>
        /// Block Number to Download (0 - 15)
        /// </summary>
        public byte PortBlock { get { return base.GetMessageByte(0); } }

        /// <summary>
        /// Refer to (Port Pripority Parameters) on page 62
        /// </summary>
        public byte PortPriorityParameters { get { return base.GetMessageByte(1); } }

        /// <summary>
        /// Refer to (Application Parameters) on page 57
        /// </summary>
        public byte ApplicationProtocolParameters { get { return base.GetMessageByte(2); } }

        /// <summary>
        /// Refer to (Session Parameters) on page 54
        /// </summary>
        public byte SessionProtocolParameters { get { return base.GetMessageByte(3); } }

        /// <summary>
        /// Refer to (Link Parameters) on page 51
        /// </summary>
        public byte LinkProtocolParameters { get { return base.GetMessageByte(4); } }
    }
}
