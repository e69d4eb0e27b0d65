using System;
using System.Diagnostics;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.G3.MsgDevBridge
{
    public partial class MsgDevBridgeV2
    {
        /// <summary>
        /// Maps each fault message class to its fault record; null for a message that reports no
        /// fault. As in the first bridge, an exception while building a record is written to Trace
        /// and null is returned. MessageFactory must be set.
        /// </summary>
        protected virtual IFault CreateFault(IMessage M)
        {
            try
            {
                if (MessageFactory.IsNetworkCommunicationFaultMessage(M))
                    return CreateNetworkCommunicationFault(M);

                if (M is LoopUnitFaultMessage)
                    return CreateLoopUnitFault((LoopUnitFaultMessage)M);
                if (M is LoopUnitWithTextFaultMessage)
                    return CreateLoopUnitFault((LoopUnitWithTextFaultMessage)M);
                if (M is TwoAlarmPointsLoopUnitFaultMessage)
                    return CreateTwoAlarmPointsLoopUnitFault(M);
                if (M is TwoAlarmPointsLoopUnitWithTextFaultMessage)
                    return CreateTwoAlarmPointsLoopUnitFault((TwoAlarmPointsLoopUnitWithTextFaultMessage)M);
                if (M is ControlUnitFaultMessage)
                    return CreateControlUnitFault((ControlUnitFaultMessage)M);
                if (M is NMASTLoopFaultMessage)
                    return CreateNMASTLoopFault((NMASTLoopFaultMessage)M);
                if (M is DUFaultMessage)
                    return CreateDUFault((DUFaultMessage)M);
                if (M is IOMatrixBoardFaultMessage)
                    return CreateIOMatrixBoardFault((IOMatrixBoardFaultMessage)M);
                if (M is NMASTExpansionBoardFaultMessage)
                    return CreateNMASTExpansionBoardFault((NMASTExpansionBoardFaultMessage)M);
                if (M is ControlUnitExternalPWSFaultMessage)
                    return CreateControlUnitExternalPWSFault((ControlUnitExternalPWSFaultMessage)M);
                if (M is RestartFaultMessage)
                {
                    var F = (RestartFaultMessage)M;
                    return new RestartFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second, F.ControlUnit, F.Cause, F.Address);
                }
                if (M is SystemCommunicationFaultMessage)
                {
                    var F = (SystemCommunicationFaultMessage)M;
                    return new SystemCommunicationFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second, F.ControlUnit, F.RemoteControlUnit, F.Channel);
                }
                if (M is InterlockingCombinationFaultMessage)
                {
                    var F = (InterlockingCombinationFaultMessage)M;
                    return new InterlockingCombinationFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second, F.Area, F.Point);
                }
                if (M is ExpansionBoardInputFaultMessage)
                {
                    var F = (ExpansionBoardInputFaultMessage)M;
                    return new ExpansionBoardInputFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second,
                        F.ControlUnit, F.Board, F.InputNo, F.Zone, F.Address, F.GetExpansionBoardInputFaultTypeParameter());
                }
                if (M is ExpansionBoardOutputFaultMessage)
                {
                    var F = (ExpansionBoardOutputFaultMessage)M;
                    return new ExpansionBoardOutputFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second,
                        F.ControlUnit, F.Board, F.OutputNo, F.DeviceTypeBits);
                }
                if (M is MonitoredInputFaultMessage)
                {
                    var F = (MonitoredInputFaultMessage)M;
                    return new MonitoredInputFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second, F.ControlUnit, F.InputNo);
                }
                if (M is MonitoredOutputFaultMessage)
                {
                    var F = (MonitoredOutputFaultMessage)M;
                    return new MonitoredOutputFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second,
                        F.ControlUnit, F.Card, F.Address, F.Output, F.DeviceType);
                }
                if (M is MonitoredOutputLoopUnitFaultMessage)
                {
                    var F = (MonitoredOutputLoopUnitFaultMessage)M;
                    return new MonitoredOutputLoopUnitFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second,
                        F.TechNo, F.Output, F.DeviceType, F.GetLoopUnitOutputFaultTypeParameter());
                }
                if (M is FanControlFaultMessage)
                {
                    var F = (FanControlFaultMessage)M;
                    return new FanControlFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second, F.TechNo, (ushort)F.FanControl);
                }
                if (M is KeyCabinetFaultMessage)
                {
                    var F = (KeyCabinetFaultMessage)M;
                    return new KeyCabinetFault(F.OriginId, F.State, F.Year, F.Month, F.Day, F.Hour, F.Minute, F.Second, F.ControlUnit, F.KeyCabinet);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.Message);
                Trace.WriteLine(exc.StackTrace);
            }
            return null;
        }
    }
}
