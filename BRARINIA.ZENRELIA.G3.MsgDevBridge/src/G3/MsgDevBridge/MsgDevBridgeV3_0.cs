/*
 * Protocol 3.0 layer over the 2.8 bridge, covering network communication faults and a second form
 * of display unit fault. Incoming messages become V3_0 NetworkCommunicationFault or DUFaultV2
 * deviations built from the message parameter getters. CreateAcknowledgeFaultMessage turns those
 * same two deviation types back into acknowledgement messages through MessageFactory. Other faults
 * and acknowledgements go to MsgDevBridgeV2_8.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Deviation.V2_8;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.G3.MsgDevBridge
{
    public class MsgDevBridgeV3_0 : MsgDevBridgeV2_8
    {
        public MsgDevBridgeV3_0(String system, StringConverter stringconverter) : base(system, stringconverter)
        {
        }

        protected override IFault CreateNetworkCommunicationFault(IMessage M)
        {
            // Channel, from and to control unit and control unit are each narrowed to Byte, and
            // the whole TimeStamp is passed rather than its parts.
            return new BRARINIA.ZENRELIA.Deviation.V3_0.NetworkCommunicationFault(M.OriginId, M.GetFaultStateParameter(), M.TimeStamp, 
                (Byte)M.GetChannelParameter(), (Byte)M.GetFromControlUnitParameter(), 
                (Byte)M.GetToControlUnitParameter(), (Byte)M.GetControlUnitParameter());
        }

        /// <summary>
        /// This method is not virtual, and CreateFault below calls it when MessageFactory
        /// recognises a 3.0 display unit fault message.
        /// </summary>
        protected IFault CreateDUFaultV2(IMessage M)
        {
            return new BRARINIA.ZENRELIA.Deviation.V3_0.DUFaultV2(M.OriginId, M.GetFaultStateParameter(), M.TimeStamp.Year,
                                             M.TimeStamp.Month, M.TimeStamp.Day, M.TimeStamp.Hour,
                                             M.TimeStamp.Minute, M.TimeStamp.Second, (Byte)M.GetControlUnitParameter(),
                                             (Byte)M.GetDisplayUnitParameter(), (Byte)M.GetChannelParameter(),
                                             M.GetDisplayUnitFaultTypeParameter());
        }

        public override IMessage CreateAcknowledgeFaultMessage(IDeviation dev)
        {
            var nc = dev as BRARINIA.ZENRELIA.Deviation.V3_0.NetworkCommunicationFault;
            if (nc != null)
            {
                // Fields are cast back to Int32 for the factory, the reverse of the Byte narrowing
                // in CreateNetworkCommunicationFault.
                return MessageFactory.CreateAcknowledgeNetworkCommunicationFaultMessage(
                    (Int32) nc.Channel, (Int32) nc.FromCU, (Int32) nc.ToCU, (Int32) nc.UnitNumber);
            }

            var faultV2 = dev as BRARINIA.ZENRELIA.Deviation.V3_0.DUFaultV2;
            if (faultV2 != null)
            {
                return MessageFactory.CreateAcknowledgeDisplayUnitFaultMessageV2((Int32) faultV2.ControlUnit, (Int32) faultV2.DisplayUnit,
                    (Int32)faultV2.Channel, faultV2.FaultType);
            }

            return base.CreateAcknowledgeFaultMessage(dev);
        }

        protected override IFault CreateFault(IMessage msg)
        {
            // This override only adds the 3.0 display unit fault check before the base mapping,
            // and network communication faults are not matched here.
            if (MessageFactory.IsDUFaultMessage_V3_0(msg))
            {
                return CreateDUFaultV2(msg);
            }
            else
                return base.CreateFault(msg);
        }
    }
}
