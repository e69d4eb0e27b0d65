/*
 * Extends MessageFactoryV2_0 so that sensor information replies are decoded as the V2_1
 * SensorInformationReply and can be matched and unpacked by technical number.
 */
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_1
{
    public class MessageFactory : MessageFactoryV2_0
    {
        public MessageFactory() : base() { }

        protected override IMessage CreateSensorInformationReply(ByteArrayReader theByteArrayReader)
        {
            return new SensorInformationReply(theByteArrayReader);
        }

        /// <summary>
        /// Returns false for any other message type, including null, since the as cast then yields
        /// null; the match relies on TechnicalNumber.Equals.
        /// </summary>
        public override bool IsMatchingSensorInformationReply(IMessage M, TechnicalNumber techno)
        {
            SensorInformationReply o = M as SensorInformationReply;
            if (o != null)
                return o.TechNo.Equals(techno);
            else
                return false;
        }

        /// <summary>
        /// Returns null for anything that is not a V2_1 SensorInformationReply, so callers must
        /// check the result.
        /// </summary>
        public override SensorReplyData GetSensorReplyData(IMessage M)
        {
            SensorInformationReply o = M as SensorInformationReply;
            if (o != null)
                return new SensorReplyData(o.TechNo, o.Data);
            else
                return null;
        }

    }
}
