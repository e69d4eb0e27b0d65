/*
 * Extends the V2_4 factory with NMAST loop faults, loop block and unblock messages, and the loop
 * current reply. CreateMessageNoCheck maps the id in bytes 1 and 2 of the raw data to a class and
 * hands other ids to the base. The Create methods build outgoing requests and acknowledgements.
 * The Is methods let callers test a parsed message's type without knowing the version.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_5
{
    public class MessageFactory : V2_4.MessageFactory
    {
        public MessageFactory()
        {
        }

        public override IMessage CreateMessageNoCheck(byte[] MessageData)
        {
            try
            {
                ByteArrayReader BAR = CreateByteArrayReaderFromMessageData(MessageData);
                // Ids 1790, 1791 and 1792 all build the same fault class. They differ only in the
                // fault state passed to it: occurred, cleared or acknowledged.
                switch (BitConverter.ToUInt16(MessageData, 1))
                {
                    case 1790:
                        return new NMASTLoopFaultMessage(BAR, FaultState.Occurred);
                    case 1791:
                        return new NMASTLoopFaultMessage(BAR, FaultState.Cleared);
                    case 1792:
                        return new NMASTLoopFaultMessage(BAR, FaultState.Acknowledged);
                    // Ids 1840 to 1843 are the block request, the unblock request, the blocked
                    // event and the unblocked event. Each reads control unit, loop and sub-loop.
                    case 1840:
                        return new BlockLoopRequest(BAR);
                    case 1842:
                        return new LoopBlockedMessage(BAR);
                    case 1841:
                        return new UnBlockLoopRequest(BAR);
                    case 1843:
                        return new LoopUnBlockedMessage(BAR);
                    case 1915:
                        return new GetLoopCurrentReply(BAR);
                    default:
                        return base.CreateMessageNoCheck(MessageData);
                }
            }
            catch (Exception ex)
            {
                DebugException(MessageData, ex);
            }
            return null;
        }

        /// <summary>
        /// Narrows each int to a byte. The constructor passes id 1790 together with the
        /// Acknowledged state to the base.
        /// </summary>
        public override IMessage CreateAcknowledgeNMASTLoopFaultMessageV2(int cu,
                                                                int loop,
                                                                int fromTechnicalAddress,
                                                                int toTechnicalAddress,
                                                                int subloop,
                                                                eLoopFaultType faultType)
        {
            return new NMASTLoopFaultMessage(faultType,
                                    (byte)cu,
                                    (byte)loop,
                                    (byte)fromTechnicalAddress,
                                    (byte)toTechnicalAddress,
                                    (byte)subloop,
                                    (byte)FaultState.Acknowledged
                                    );
        }

        public override bool IsNMASTLoopFaultMessage_V25(IMessage M)
        {
            return M is NMASTLoopFaultMessage;
        }

        public override bool IsLoopBlockedMessage(IMessage M)
        {
            return M is LoopBlockedMessage;
        }

        public override bool IsLoopUnBlockedMessage(IMessage M)
        {
            return M is LoopUnBlockedMessage;
        }

        public override IMessage CreateDisableSubLoopRequest(byte controlunit, byte loop, byte subloop)
        {
            return new BlockLoopRequest(controlunit, loop, subloop);
        }

        public override IMessage CreateEnableSubLoopRequest(byte controlunit, byte loop, byte subloop)
        {
            return new UnBlockLoopRequest(controlunit, loop, subloop);
        }

        /// <summary>
        /// Whole-loop block and unblock requests reuse the sub-loop classes with sub-loop 255,
        /// which their texts read as the entire loop.
        /// </summary>
        public override IMessage CreateDisableLoopRequest(byte controlunit, byte loop)
        {
            return new BlockLoopRequest(controlunit, loop, 255);
        }

        public override IMessage CreateEnableLoopRequest(byte controlunit, byte loop)
        {
            return new UnBlockLoopRequest(controlunit, loop, 255);
        }

        /// <summary>
        /// Control unit and loop are narrowed to bytes. The answer arrives as id 1915 and is
        /// recognised by IsLoopCurrentReply.
        /// </summary>
        public override IMessage CreateLoopCurrentRequest(int controlunit, int loop)
        {
            return new GetLoopCurrentRequest((byte)controlunit, (byte)loop);
        }

        public override bool IsLoopCurrentReply(IMessage msg)
        {
            return msg is GetLoopCurrentReply;
        }
    }
}
