/*
 * Extends the version 2 bridge for protocol 2.3. It handles expansion-board input faults and
 * monitored input loop-unit faults in both directions and passes every other case to
 * MsgDevBridgeV2. CreateFault turns incoming fault messages into deviation objects.
 * CreateAcknowledgeFaultMessage builds the outgoing acknowledgement for such a deviation, with its
 * state set to REACKNOWLEDGED. The later bridge versions below derive from this class and fall
 * back to it the same way.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V2_3;
using ExpansionBoardInputFaultMessage = BRARINIA.ZENRELIA.G3.Messages.V2_3.ExpansionBoardInputFaultMessage;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.G3.MsgDevBridge
{
    public class MsgDevBridgeV2_3 : MsgDevBridgeV2
    {
        /// <summary>
        /// Passes the system name and string converter unchanged to the base bridge; this class
        /// keeps no state of its own.
        /// </summary>
        public MsgDevBridgeV2_3(String system, StringConverter stringconverter) : base(system, stringconverter)
        {}

        public override IMessage CreateAcknowledgeFaultMessage(IDeviation theDeviation)
        {
            if (theDeviation is ExpansionBoardInputFaultV2_3)
            {
                var junk = (ExpansionBoardInputFaultV2_3)theDeviation;
                // Only the first zone/address pair of the deviation goes into the message, with
                // the zone narrowed to UInt16 and the address to Byte.
                return new ExpansionBoardInputFaultMessage(junk.ControlUnit, junk.ExpansionBoard,
                                              junk.Input, (UInt16)junk.ZoneAddresses[0].Zone, (Byte)junk.ZoneAddresses[0].Address, junk.FaultType, (Byte)FaultState.REACKNOWLEDGED);
            }
            else if (theDeviation is MonitoredInputLoopUnitFault)
            {
                var isfault = (MonitoredInputLoopUnitFault)theDeviation;
                // A loop-unit input fault is sent using only its technical number and input, plus
                // the acknowledged state.
                return new MonitoredInputLoopUnitFaultMessage(isfault.TechNo, isfault.Input, (byte)FaultState.REACKNOWLEDGED);
            }
            return base.CreateAcknowledgeFaultMessage(theDeviation);
        }

        protected override IFault CreateFault(IMessage msg)
        {
            {
                if (msg is ExpansionBoardInputFaultMessage)
                {
                    var exp = (ExpansionBoardInputFaultMessage)msg;
                    // Month through Second are cast to Int32 for the deviation constructor, while
                    // the year is passed as is.
                    return new ExpansionBoardInputFaultV2_3(exp.OriginId, exp.State, exp.Year, 
                                                         (Int32)exp.Month, (Int32)exp.Day, (Int32)exp.Hour, (Int32)exp.Minute, 
                                                         (Int32)exp.Second, exp.ControlUnit, exp.Board, exp.InputNo, 
                                                         exp.Zone,exp.Address, exp.FaultType);
                }

                // The with-text variant maps to the same deviation type using the same fields as
                // the message above, so no text from this message is passed on here.
                var expX = msg as ExpansionBoardInputWithTextFaultMessage;
                if (expX!=null)
                {
                    return new ExpansionBoardInputFaultV2_3(expX.OriginId, expX.State, expX.Year, 
                        (Int32)expX.Month, (Int32)expX.Day, (Int32)expX.Hour, (Int32)expX.Minute, 
                        (Int32)expX.Second, expX.ControlUnit, expX.Board, expX.InputNo, 
                        expX.Zone,expX.Address, expX.FaultType);    
                }
                else
                if (msg is MonitoredInputLoopUnitFaultMessage)
                {
                    var monitored = (MonitoredInputLoopUnitFaultMessage)msg;
                    return new MonitoredInputLoopUnitFault(monitored.OriginId, monitored.State, monitored.Year, 
                                                         (Int32)monitored.Month, (Int32)monitored.Day, (Int32)monitored.Hour, (Int32)monitored.Minute, 
                                                         (Int32)monitored.Second, monitored.TechNo, monitored.Input);
                }

            }
            // Messages that match none of the three types above fall through to the version 2
            // mapping.
            return base.CreateFault(msg);
        }
    }
}
