/*
 * Adds protocol 2.5 handling of loop and sub-loop faults and disablements to the 2.4 bridge.
 * Incoming messages are recognised through MessageFactory predicates and read with the message's
 * parameter getters. Outgoing acknowledge and enable requests are built through MessageFactory.
 * Any case not matched here is passed to MsgDevBridgeV2_4.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Deviation.V2_5;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.G3.MsgDevBridge
{
    public class MsgDevBridgeV2_5 : MsgDevBridgeV2_4
    {
        public MsgDevBridgeV2_5(String system, StringConverter stringconverter) : base(system, stringconverter)
        {
        }

        public override IMessage CreateAcknowledgeFaultMessage(IDeviation dev)
        {
            NMASTLoopFault nmasf = dev as NMASTLoopFault;
            if (nmasf != null)
            {
                // The acknowledgement names the control unit, loop, the technical address range
                // from FromTechnicalAddress to ToTechnicalAddress, the sub-loop and the fault
                // type.
                return MessageFactory.CreateAcknowledgeNMASTLoopFaultMessageV2((Int32)nmasf.ControlUnit,nmasf.Loop,
                    nmasf.FromTechnicalAddress, nmasf.ToTechnicalAddress, nmasf.SubLoop, nmasf.FaultType);
            }

            return base.CreateAcknowledgeFaultMessage(dev);
        }

        protected override IMessage CreateReenableMessage(IDeviation theDeviation)
        {
            var subLoopDisablement = theDeviation as SubLoopDisablement;
            if (subLoopDisablement != null)
                return MessageFactory.CreateEnableSubLoopRequest((byte)subLoopDisablement.ControlUnit, (byte)subLoopDisablement.Loop, (byte)subLoopDisablement.SubLoop);

            var lpDisa = theDeviation as NMASTLoopDisablement;
            if (lpDisa != null)
                return MessageFactory.CreateEnableLoopRequest((byte)lpDisa.ControlUnit, (byte)lpDisa.Loop);

            return base.CreateReenableMessage(theDeviation);
        }

        protected override IDeviation CreateDisablement(IMessage M)
        {
            // Blocked and unblocked messages take the same path, so the deviation type depends
            // only on the sub-loop parameter.
            if (MessageFactory.IsLoopBlockedMessage(M)
                    || MessageFactory.IsLoopUnBlockedMessage(M))
            {
                // A sub-loop value of 0xff stands for the whole loop. Sub-loop 0xff gives an
                // NMASTLoopDisablement for the loop, while sub-loop 2 gives a SubLoopDisablement
                // for sub-loop 2 of that loop.
                if (M.GetSubLoopParameter() == 0xff)
                {
                    return new NMASTLoopDisablement(M.OriginId, M.TimeStamp, M.GetControlUnitParameter(), M.GetLoopParameter());
                }
                else
                {
                    return new SubLoopDisablement(M.OriginId, M.TimeStamp, M.GetControlUnitParameter(), M.GetLoopParameter(), M.GetSubLoopParameter());       
                }
            }
            return base.CreateDisablement(M);
        }
        protected override IFault CreateFault(IMessage msg)
        {
            if (MessageFactory.IsNMASTLoopFaultMessage_V25(msg))
            {
                // Date and time parts come from the message TimeStamp, and control unit, loop,
                // both technical addresses and sub-loop are narrowed to Byte.
                return new NMASTLoopFault(msg.OriginId, msg.GetFaultStateParameter(), msg.TimeStamp.Year, msg.TimeStamp.Month,
                    msg.TimeStamp.Day, msg.TimeStamp.Hour, msg.TimeStamp.Minute, msg.TimeStamp.Second,
                    (Byte)msg.GetControlUnitParameter(), (Byte)msg.GetLoopParameter(), (Byte)msg.GetFromTechnicalAddressParameter(),
                    (Byte)msg.GetToTechnicalAddressParameter(), (Byte)msg.GetSubLoopParameter(), msg.GetLoopFaultTypeParameter());
            }
            return base.CreateFault(msg);
        }
    }
}
