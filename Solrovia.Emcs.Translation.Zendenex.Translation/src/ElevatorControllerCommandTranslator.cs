/*
 * Translates elevator-controller isolate and de-isolate requests between Zendenex device commands
 * and a single Solrovia ElevatorControllerIsolateCommand. Its Restore flag picks the direction:
 * false means isolate, true means de-isolate. ToOpenSolrovia returns a one-item list or null.
 * ToZendenex builds the matching device payload and addresses it through the base class.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Solrovia.Messaging;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Utilities;
using Solrovia.Emcs.Translation.Zendenex.Commands.Door;

using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Commands.Reader;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Shares the base class's address, RTU and port resolution with the other command translators.
    /// </summary>
    internal class ElevatorControllerCommandTranslator : CommandTranslatorBase
    {
        public ElevatorControllerCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup)
        { }

        /// <summary>
        /// The sequence arguments are not used. Only IsolateDevice and DeisolateDevice produce a
        /// message.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            LogicalAddress destinationAddress = DetermineLogicalAddress(message);
            CommandMessage commandMessage = null;
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.SystemCommand:
                    // Get the command type
                    // Get the SystemCommand Type
                    SystemCommand sc = (SystemCommand)message.Payload;
                    // Every system-command type falls through this empty switch, so system
                    // commands translate to null.
                    switch (sc.Command)
                    {
                        
                    }
                    break;
                // Isolation maps to Restore false. The cause is always recorded as
                // ManualController, whatever the payload holds.
                case ZendenexFunctionCode.IsolateDevice:
                    var isolateCommand = (IsolateDeviceCommand)message.Payload;
                    
                    commandMessage = new ElevatorControllerIsolateCommand(sourceAddress, destinationAddress, DetermineCommandTimeToLive(message.FunctionCode),
                       (int)isolateCommand.DeviceNumber, false, CauseType.ManualController,
                       MessageFormat.AdditionalDetailsAvailable, message.GetBytes());
                    break;
                // De-isolation uses the same message type with Restore true, which keeps the round
                // trip in ToZendenex symmetric.
                case ZendenexFunctionCode.DeisolateDevice:
                    var deIsolateCommand = (DeisolateDeviceCommand)message.Payload;
                    commandMessage = new ElevatorControllerIsolateCommand(sourceAddress, destinationAddress, DetermineCommandTimeToLive(message.FunctionCode),
                       (int)deIsolateCommand.DeviceNumber, true, CauseType.ManualController,
                       MessageFormat.AdditionalDetailsAvailable, message.GetBytes());
                    break;
            }

            if (commandMessage is null)
                return null;

            var commandList = new List<Message>();
            commandList.Add(commandMessage);
            return commandList;
        }
        
        /// <summary>
        /// Only ElevatorControllerIsolateCommand is recognised; any other message returns null.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            var genericCommand = message as CommandMessage;
            IZendenexPayload payload = null;

            if (message is Solrovia.Messaging.ElevatorControllerIsolateCommand)
            {
                var conversionMessage = genericCommand as Solrovia.Messaging.ElevatorControllerIsolateCommand;
                // Both payloads name the controller-level alarm device type with no internal
                // alarm, and the object id is the device number.
                if (!conversionMessage.Restore)
                {
                    payload = new IsolateDeviceCommand(SolroviaDeviceType.ControllerLevelAlarm, InternalAlarmType.NoInternalAlarm,
                        (int)conversionMessage.ObjectId);
                }
                else if (conversionMessage.Restore)
                {
                    payload = new DeisolateDeviceCommand(SolroviaDeviceType.ControllerLevelAlarm, InternalAlarmType.NoInternalAlarm,
                            (int)conversionMessage.ObjectId);
                }
            }

            // Port and RTU are resolved the same way as in the elevator command translator.
            if (payload == null)
                return null;
            else
            {
                var port = DeterminePortNumber(message.LogicalSourceAddress);
                return new ZendenexMessage(DetermineRtuNumber(message), port, false, false, payload);
            }
        }
    }
}
