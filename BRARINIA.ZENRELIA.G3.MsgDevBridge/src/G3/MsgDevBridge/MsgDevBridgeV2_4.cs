/*
 * Protocol 2.4 layer on top of the 2.3 bridge. Re-enabling an alarm point uses the 2.4 unblock
 * request, and service door open or closed messages become a ServiceDoor deviation. Everything
 * else is inherited.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Deviation;

using BRARINIA.ZENRELIA.G3.Messages.V2_4;
using UnBlockAlarmPointRequest = BRARINIA.ZENRELIA.G3.Messages.V2_4.UnBlockAlarmPointRequest;

using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.G3.MsgDevBridge
{
    public class MsgDevBridgeV2_4 : MsgDevBridgeV2_3
    {
        public MsgDevBridgeV2_4(String system, StringConverter stringconverter) : base(system, stringconverter)
        {
        }

        protected override IMessage CreateEnableAlarmPointMessage(BRARINIA.ZENRELIA.Deviation.AlarmPointDisablement AF)
        {
            // The zone is narrowed to UInt16 and the address to Byte, and the smoke-only flag is
            // passed through.
            return new UnBlockAlarmPointRequest((UInt16)AF.Zone, (Byte)AF.Address,AF.SmokeOnly);
        }


        protected override IDeviation CreateDoorOpen(IMessage M)
        {
            // Open and closed messages both produce the same ServiceDoor deviation, and which of
            // the two it was is not passed to it.
            if (M is ServiceDoorOpenMessage || M is ServiceDoorClosedMessage)
            {
                var smsg = (ControlUnitMessage)M;
                return new BRARINIA.ZENRELIA.Deviation.ServiceDoor(smsg.OriginId, smsg.TimeStamp, smsg.ControlUnit);    
            }
            else
                return base.CreateDoorOpen(M);
        }
    }
}
