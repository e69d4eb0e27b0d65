/*
 * Protocol 3.7 bridge on top of the 3.0 one, adding loop-unit faults and a V3_7 technical warning
 * that carries an EMEX fault type. CreateFault recognises the 3.7 loop-unit fault message and
 * builds a LoopUnitFault. CreateAcknowledgeFaultMessage sends such a fault back as a loop-unit
 * fault message marked REACKNOWLEDGED, and everything else goes to MsgDevBridgeV3_0.
 * CreateTechnicalWarning replaces the 2.8 version entirely, accepting only the 3.7 message types
 * and returning null for others. The network communication and display unit fault builders repeat
 * the 3.0 mapping.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Deviation.V2_8;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.G3.Messages.V3_7;
using TechnicalWarningActivateEvent = BRARINIA.ZENRELIA.G3.Messages.V3_7.TechnicalWarningActivateEvent;
using TechnicalWarningDeActivateEvent = BRARINIA.ZENRELIA.G3.Messages.V3_7.TechnicalWarningDeActivateEvent;

namespace BRARINIA.ZENRELIA.G3.MsgDevBridge
{
    public class MsgDevBridgeV3_7 : MsgDevBridgeV3_0
    {
        public MsgDevBridgeV3_7(String system, StringConverter stringconverter) : base(system, stringconverter)
        {
        }

        /// <summary>
        /// Gives the same deviation type and field narrowing as the MsgDevBridgeV3_0 override.
        /// </summary>
        protected override IFault CreateNetworkCommunicationFault(IMessage M)
        {
            return new BRARINIA.ZENRELIA.Deviation.V3_0.NetworkCommunicationFault(M.OriginId, M.GetFaultStateParameter(), M.TimeStamp,
                (Byte)M.GetChannelParameter(), (Byte)M.GetFromControlUnitParameter(),
                (Byte)M.GetToControlUnitParameter(), (Byte)M.GetControlUnitParameter());
        }

        /// <summary>
        /// Not virtual, and it has the same signature as the MsgDevBridgeV3_0 method, so it hides
        /// that one. MsgDevBridgeV3_0.CreateFault still calls its own copy, and this one is reached
        /// only through a MsgDevBridgeV3_7 reference. Both bodies build the same deviation.
        /// </summary>
        protected IFault CreateDUFaultV2(IMessage M)
        {

            return new BRARINIA.ZENRELIA.Deviation.V3_0.DUFaultV2(M.OriginId, M.GetFaultStateParameter(), M.TimeStamp.Year,
                                             M.TimeStamp.Month, M.TimeStamp.Day, M.TimeStamp.Hour,
                                             M.TimeStamp.Minute, M.TimeStamp.Second, (Byte)M.GetControlUnitParameter(),
                                             (Byte)M.GetDisplayUnitParameter(), (Byte)M.GetChannelParameter(),
                                             M.GetDisplayUnitFaultTypeParameter());
        }

        /// <summary>
        /// The acknowledgement is built as the G3.Messages loop-unit fault message, not the V3_7
        /// one that CreateFault reads.
        /// </summary>
        public override IFaultMessage CreateLoopUnitFaultAcknowledgeMessage(LoopUnitFault F)
        {
            // A zone and address are sent only when the fault has exactly one pair. With none or
            // several, such as two pairs, zone 0 and address 0 are sent instead.
            if (F.ZoneAddresses.Length == 1)
            {
                return new BRARINIA.ZENRELIA.G3.Messages.LoopUnitFaultMessage(F.TechNo, (ushort)F.ZoneAddresses[0].Zone, (byte)F.ZoneAddresses[0].Address, F.DeviceTypeFlags, F.FaultType, (byte)FaultState.REACKNOWLEDGED);
            }
            else
            {
                return new BRARINIA.ZENRELIA.G3.Messages.LoopUnitFaultMessage(F.TechNo, (ushort)0, (byte)0, F.DeviceTypeFlags, F.FaultType, (byte)FaultState.REACKNOWLEDGED);
            }
        }

        public override IMessage CreateAcknowledgeFaultMessage(IDeviation dev)
        {
            // Loop-unit faults are tested first, and other deviations go through the 3.0 chain.
            var lue = dev as LoopUnitFault;
            if (lue != null)
            {
                return CreateLoopUnitFaultAcknowledgeMessage(lue);
            }
            return base.CreateAcknowledgeFaultMessage(dev);
        }

        protected IFault  CreateLoopUnitFault(BRARINIA.ZENRELIA.G3.Messages.V3_7.LoopUnitFaultMessage M)
        {
            // Date and time parts are read as separate fields of the message rather than from a
            // TimeStamp.
            return new LoopUnitFault(M.OriginId, M.State, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second,
                                        M.FaultType, M.TechNo, M.Zone, M.Address, M.DeviceTypeFlags);
        }

        protected override IFault CreateFault(IMessage msg)
        {
            var loopunit = msg as BRARINIA.ZENRELIA.G3.Messages.V3_7.LoopUnitFaultMessage;
            if (loopunit != null)
            {
                return CreateLoopUnitFault(loopunit);
            }
            else
                return base.CreateFault(msg);
        }

        protected override IDeviation CreateTechnicalWarning(IMessage M)
        {
            // All three message types in this method come from the V3_7 namespace, so a 2.8
            // technical warning message matches no branch and gives null.
            var twmsg = M as BRARINIA.ZENRELIA.G3.Messages.V3_7.TechnicalWarningWithTextActivateMessage;
            if (twmsg != null)
            {
            // Strings are transfered with different codes in the Tft and M1 representations.
            // String is converted to the M1 representation. 
            return new BRARINIA.ZENRELIA.Deviation.V3_7.TechnicalWarning (twmsg.OriginId, twmsg.TimeStamp, twmsg.TechnicalWarningNumber, 
                                                  twmsg.TextData, twmsg.DisplayOnMainScreen,
                                                  twmsg.Latch, twmsg.Buzzer, twmsg.Status, 
                                                     twmsg.EMEXFaultType);
            }

            var event_activate = M as TechnicalWarningActivateEvent;
            if (event_activate != null)
            {
                // EMEXFaultType is passed as the last argument in every branch, including the
                // deactivation event.
                return new BRARINIA.ZENRELIA.Deviation.V3_7.TechnicalWarning (event_activate.OriginId, event_activate.TimeStamp, event_activate.TechnicalWarningNumber, 
                                                  event_activate.Text, event_activate.DisplayOnMainScreen,
                                                  event_activate.Latch, event_activate.Buzzer, event_activate.Status,
                                                     event_activate.EMEXFaultType);
            }


            var event_deactivate = M as TechnicalWarningDeActivateEvent;
            if (event_deactivate != null)
            {
            // Deactivation message, no panel settings included.
            return new BRARINIA.ZENRELIA.Deviation.V3_7.TechnicalWarning (event_deactivate.OriginId, event_deactivate.TimeStamp, event_deactivate.TechnicalWarningNumber, 
                                                  event_deactivate.Text, false,
                                                  false, false, event_deactivate.Status,
                                                        event_deactivate.EMEXFaultType);
            }
            // There is no call to the base method, so unmatched messages yield null.
            return null;
        }
    }
}
