/*
 * Translates elevator access-control commands between Zendenex system-command payloads and
 * Solrovia command messages, in both directions. ToOpenSolrovia accepts only an AccessControl
 * system command and switches on its subtype to build exactly one CommandMessage: floor unlock,
 * normal (reset), force, floor force, unforce or floor unforce. It returns that message in a
 * one-item list, or null when nothing matched. ToZendenex goes the other way by testing the
 * runtime type of the Solrovia message, then addresses the payload with RTU and port numbers taken
 * from the base class. Floor sets are bitmask bytes on the Zendenex side and comma-separated
 * 1-based floor numbers on the Solrovia side; helper pairs convert both the floor sets and the
 * reader levels.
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
using System.Globalization;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Commands.Reader;
using Solrovia.Emcs.Translation.Zendenex.Configuration.Reader;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Stateless apart from what the base class keeps, so each call depends only on its arguments
    /// and the base lookups.
    /// </summary>
    internal class ElevatorCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Passes the controller offset, system id and port map straight to the base, which uses
        /// them for address, RTU and port resolution.
        /// </summary>
        public ElevatorCommandTranslator(int controllerOffset, int systemId,  SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup)
        { }

        /// <summary>
        /// The sequence arguments are not used here; the result depends only on the payload, the
        /// source address and the destination resolved by the base.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Resolved before the switch, so it is computed even for messages that end up
            // producing no command.
            LogicalAddress destinationAddress = DetermineLogicalAddress(message);
            CommandMessage commandMessage = null;
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.SystemCommand:
                    // Get the command type
                    // Get the SystemCommand Type
                    SystemCommand sc = (SystemCommand)message.Payload;

                        // Now parse the command 
                        switch (sc.Command)
                        {

                            // AccessControl is the only system-command type handled; any other
                            // leaves commandMessage null, so the method returns null.
                            case SystemCommandType.AccessControl:
                                // The as-cast yields null for a payload of a different class, and
                                // that skips the whole subtype switch.
                                AccessControlCommand sca = sc as AccessControlCommand;
                                if (sca != null)
                                {
                                    switch (sca.AccessControlCommandType)
                                    {
                                        // The floor bitmask becomes a comma list, for example
                                        // bytes {0x05} give "1,3". Time is narrowed to ushort, and
                                        // the raw Zendenex bytes travel along as additional
                                        // details.
                                        case AccessControlCommandType.OnAccessFloor:
                                            var actionAction = sca as Solrovia.Emcs.Translation.Zendenex.Commands.Reader.AccessFloorCommand;

                                            // Send on-access floor
                                            commandMessage = new ElevatorFloorUnlockCommand(sourceAddress, destinationAddress, DetermineCommandTimeToLive(message.FunctionCode),
                                                                                            actionAction.ReaderNumber,
                                                                                            (ushort)actionAction.Time,
                                                                                            ConvertByteToString(actionAction.FloorAccess),
                                                                                            MessageFormat.AdditionalDetailsAvailable,
                                                                                            message.GetBytes());
                                            break;
                                        // The reset-to-default floor command maps to
                                        // ElevatorNormalCommand. The reader number comes from the
                                        // base access-control command, while time and floors come
                                        // from the ResetAccessFloorCommand cast.
                                        case AccessControlCommandType.DefaultForAccessFloor:

                                            var resetAccessFloorCommand = sca as Solrovia.Emcs.Translation.Zendenex.Commands.Reader.ResetAccessFloorCommand;

                                            commandMessage = new ElevatorNormalCommand(sourceAddress, destinationAddress, DetermineCommandTimeToLive(message.FunctionCode),
                                                                               sca.ReaderNumber, (ushort)resetAccessFloorCommand.Time,
                                                                                ConvertByteToString(resetAccessFloorCommand.FloorAccess),
                                                                               MessageFormat.AdditionalDetailsAvailable,
                                                                               message.GetBytes());
                                            break;

                                        case AccessControlCommandType.ForceElevatorLevel:
                                            var forceElevatorLevelAction = sca as Solrovia.Emcs.Translation.Zendenex.Commands.Door.ForceElevatorLevelCommand;
                                            // If the payload is not a ForceElevatorLevelCommand,
                                            // no message is built and the method returns null.
                                            if (forceElevatorLevelAction != null)
                                            {
                                                TimeSpan timeSpan;
                                                // Time counts seconds: 0 gives a zero TimeSpan, and
                                                // 90 gives 00:01:30.
                                                if (forceElevatorLevelAction.Time == 0)
                                                    timeSpan = new TimeSpan();
                                                else
                                                    timeSpan = new TimeSpan(0, 0, (int)forceElevatorLevelAction.Time);

                                                // The reader level goes through the single-value
                                                // switch overload, so an unlisted or combined
                                                // CardReaderLevel becomes Authorised.
                                                commandMessage = new ElevatorForceCommand(sourceAddress, destinationAddress,
                                                    DetermineCommandTimeToLive(message.FunctionCode),
                                                    (int) forceElevatorLevelAction.ReaderNumber,
                                                    convertReaderLevel(forceElevatorLevelAction.Level),
                                                    timeSpan, MessageFormat.AdditionalDetailsAvailable,
                                                    message.GetBytes());
                                            }
                                            break;

                                        // Floor-level counterpart of the force case above, with
                                        // the same seconds-to-TimeSpan rule, producing an
                                        // ElevatorFloorForceCommand.
                                        case AccessControlCommandType.ForceElevatorFloorLevel:

                                            var forceElevatorFloorLevelAction =
                                                sca as Solrovia.Emcs.Translation.Zendenex.Commands.Door.ForceElevatorFloorLevelCommand;

                                            var forceTimeSpan = forceElevatorFloorLevelAction.Time == 0
                                                ? new TimeSpan()
                                                : new TimeSpan(0, 0, (int)forceElevatorFloorLevelAction.Time);

                                            commandMessage = new ElevatorFloorForceCommand(sourceAddress, destinationAddress,
                                                DetermineCommandTimeToLive(message.FunctionCode),
                                                (int) forceElevatorFloorLevelAction.ReaderNumber,
                                                convertReaderLevel(forceElevatorFloorLevelAction.Level),
                                                forceTimeSpan, MessageFormat.AdditionalDetailsAvailable,
                                                message.GetBytes());
                                           

                                            break;
                                        // Unforce carries only the reader number; level and time
                                        // play no part.
                                        case AccessControlCommandType.UnForceElevatorLevel:
                                            commandMessage = new ElevatorUnforceCommand(sourceAddress, destinationAddress,
                                                    DetermineCommandTimeToLive(message.FunctionCode),
                                                    (int)sca.ReaderNumber,
                                                    MessageFormat.AdditionalDetailsAvailable,
                                                    message.GetBytes());
                                                break;
                                        // Floor-level unforce, likewise built from the reader
                                        // number alone.
                                        case AccessControlCommandType.UnForceElevatorFloorLevel:
                                            commandMessage = new ElevatorFloorUnforceCommand(sourceAddress, destinationAddress,
                                                    DetermineCommandTimeToLive(message.FunctionCode),
                                                    (int)sca.ReaderNumber,
                                                    MessageFormat.AdditionalDetailsAvailable,
                                                    message.GetBytes());
                                          
                                            break;
                                        // These two subtypes build no message, so they end in a
                                        // null result like unmatched input.
                                        case AccessControlCommandType.ExtendDoorOpenTimeLevels:
                                            break;
                                        case AccessControlCommandType.UnExtendDoorOpenTimeLevels:
                                            break;
                                    }
                                }
                                break;
                        }
                    break;
            }

            // Callers get null, not an empty list, when no branch produced a command.
            if (commandMessage is null)
                return null;

            // A successful translation always yields exactly one message.
            var commandList = new List<Message>();
            commandList.Add(commandMessage);
            return commandList;
        }

        /// <summary>
        /// Maps one CardReaderLevel value to its AccessPointLevel by exact match. Anything not
        /// matching a case, such as a combination of flags, falls back to Authorised.
        /// </summary>
        static private AccessPointLevel convertReaderLevel(CardReaderLevel level)
        {
            switch (level)
            {
                case Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Default:
                    return AccessPointLevel.Default;

                case Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Authorised:
                    return AccessPointLevel.Authorised;

                case Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Lockdown:
                    return AccessPointLevel.Lockdown;

                case Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Exit:
                    return AccessPointLevel.Exit;

                case Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Closed:
                    return AccessPointLevel.Closed;


                case Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Unlocked:
                    return AccessPointLevel.Unlocked;
                case Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Open:
                    return AccessPointLevel.Open;
            }
            return AccessPointLevel.Authorised;
        }

        /// <summary>
        /// Treats AccessPointLevel as bit flags: each flag that is set ORs in the same-named
        /// CardReaderLevel flag, so combined levels carry across. An input with none of these bits
        /// set returns 0.
        /// </summary>
        static private Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel convertReaderLevel(AccessPointLevel level)
        {
            Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel result = 0;

            if ((level & AccessPointLevel.Default) != 0)
                result |= Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Default;

            if ((level & AccessPointLevel.Authorised) != 0)
                result |= Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Authorised;

            if ((level & AccessPointLevel.Lockdown) != 0)
                result |= Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Lockdown;

            if ((level & AccessPointLevel.Exit) != 0)
                result |= Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Exit;

            if ((level & AccessPointLevel.Closed) != 0)
                result |= Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Closed;

            if ((level & AccessPointLevel.Open) != 0)
                result |= Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Open;
            
            if ((level & AccessPointLevel.Unlocked) != 0)
                result |= Solrovia.Emcs.Translation.Zendenex.Commands.Door.CardReaderLevel.Unlocked;

            return result;
        }

        /// <summary>
        /// Turns a floor bitmask into an ascending, comma-separated list of 1-based floor numbers.
        /// Bit i of byte n stands for floor n*8+i+1. For example, {0x05, 0x01} sets bits 0 and 2 of
        /// byte 0 (floors 1 and 3) and bit 0 of byte 1 (floor 9), giving "1,3,9".
        /// </summary>
        static private string ConvertByteToString(byte[] levels)
        {
            int baseIndex = 0;
            List<int> values = new List<int>();

            for (int index = 0; index < levels.Length; ++index)
            {
                // Each byte covers eight floors, so byte 1 starts at floor 9.
                baseIndex = index * 8;
                for (int i = 0; i < 8; ++i)
                {
                    if ((((levels[index] >> i) & 0x0001) == 1))
                    {
                        values.Add(i + baseIndex + 1);
                    }
                }
            }
            // Bytes and bits are walked in ascending order, so the list is already ascending; the
            // sort keeps that order guaranteed.
            values.Sort();

            string valueString = "";
            foreach (int value in values)
            {
                valueString += value.ToString(CultureInfo.InvariantCulture) + ",";
            }

            // An empty array, or one with no bits set, yields an empty string.
            if (valueString.Length == 0)
                return valueString;

            // Drops the trailing comma left by the loop.
            return valueString.Remove(valueString.Length-1,1);
        }

        /// <summary>
        /// Inverse of ConvertByteToString: the array length is ceiling(max/8), and floor f sets bit
        /// (f-1)%8 of byte ceiling(f/8)-1. For example, "1","3","9" give max 9, two bytes, and
        /// {0x05, 0x01}. An empty input gives a zero-length array.
        /// </summary>
        static private byte[] ConvertStringToByte(string[] levels)
        {
            //Place in an array
            short[] levelArray = new short[levels.Length];
            short max = 0;
            for (int i = 0; i < levelArray.Length; ++i)
            {
                // Entries are parsed with the invariant culture, so a non-numeric entry throws
                // FormatException and an entry beyond the short range throws OverflowException.
                levelArray[i] = short.Parse(levels[i], CultureInfo.InvariantCulture);
                if (levelArray[i] > max)
                    max = levelArray[i];
            }

            //Create Byte Array
            var bytes = new byte[max % 8 == 0 ? max/8 : max/8 + 1];

            //Initial blank
            for (int i = 0; i < bytes.Length; ++i)
                bytes[i] = 0;

            //Populate Array
            for (int i = 0; i < levelArray.Length; ++i)
            {
                // Floor numbers must be 1 or more. Floor 0 gives byteIndex 0, and the write below
                // would then index before the start of the array.
                var byteIndex = levelArray[i]%8 == 0 ? levelArray[i]/8 : levelArray[i]/8 + 1;
                bytes[byteIndex - 1] |= (byte)(1 << ((levelArray[i] - 1) % 8));
            }

            return bytes;
        }

        /// <summary>
        /// Tests the message type through an if/else chain, and the first matching type wins. A
        /// message of any other type returns null.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            var genericCommand = message as CommandMessage;
            IZendenexPayload payload = null;

            if (message is Solrovia.Messaging.ElevatorFloorUnlockCommand)
            {
                var conversionMessage = genericCommand as Solrovia.Messaging.ElevatorFloorUnlockCommand;
                // Splitting drops empty entries, so "1,,3," gives floors 1 and 3 and a trailing
                // comma is harmless.
                payload = new Solrovia.Emcs.Translation.Zendenex.Commands.Reader.AccessFloorCommand(
                    conversionMessage.ObjectId,
                    conversionMessage.Time,
                    ConvertStringToByte(conversionMessage.ElevatorFloorLevels.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
            }
            else if (message is Solrovia.Messaging.ElevatorNormalCommand)
            {
                var conversionMessage = genericCommand as Solrovia.Messaging.ElevatorNormalCommand;
                payload = new Solrovia.Emcs.Translation.Zendenex.Commands.Reader.ResetAccessFloorCommand(
                    conversionMessage.ObjectId,
                    conversionMessage.Time,
                    ConvertStringToByte(conversionMessage.ElevatorFloorLevels.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
            }
            else if (message is Solrovia.Messaging.ElevatorForceCommand)
            {
                var conversionMessage = message as Solrovia.Messaging.ElevatorForceCommand;
                // A missing ForceTime sends 0 seconds. Otherwise Convert.ToInt32 rounds the total
                // seconds to the nearest integer, with halves going to the even neighbour, so 2.5
                // s becomes 2.
                int seconds = 0;
                if(conversionMessage.ForceTime.HasValue)
                    seconds = Convert.ToInt32(conversionMessage.ForceTime.Value.TotalSeconds);
                // Uses the flag-based overload, AccessPointLevel to CardReaderLevel, which is the
                // reverse of the one used in ToOpenSolrovia.
                payload = new Solrovia.Emcs.Translation.Zendenex.Commands.Door.ForceElevatorLevelCommand(
                    conversionMessage.ObjectId,
                    convertReaderLevel(conversionMessage.ForceLevel), seconds);
            }
            else if (message is Solrovia.Messaging.ElevatorFloorForceCommand)
            {
                var conversionMessage = message as Solrovia.Messaging.ElevatorFloorForceCommand;
                int seconds = 0;
                if (conversionMessage.ForceTime.HasValue)
                    seconds = Convert.ToInt32(conversionMessage.ForceTime.Value.TotalSeconds);
                payload = new Solrovia.Emcs.Translation.Zendenex.Commands.Door.ForceElevatorFloorLevelCommand(
                    conversionMessage.ObjectId,
                    convertReaderLevel(conversionMessage.ForceLevel), seconds);
            }
            else if (message is Solrovia.Messaging.ElevatorUnforceCommand)
            {
                var conversionMessage = message as Solrovia.Messaging.ElevatorUnforceCommand;
                // The unforce payloads carry only the object id.
                payload = new Solrovia.Emcs.Translation.Zendenex.Commands.Reader.UnforceElevatorLevelCommand(
                    conversionMessage.ObjectId);
            }
            else if (message is Solrovia.Messaging.ElevatorFloorUnforceCommand)
            {
                var conversionMessage = message as Solrovia.Messaging.ElevatorFloorUnforceCommand;
                payload = new Solrovia.Emcs.Translation.Zendenex.Commands.Reader.UnforceElevatorFloorLevelCommand(
                    conversionMessage.ObjectId);
            }

            if (payload == null)
                return null;
            else
            {
                // The port is looked up from the message's logical source address, and the RTU
                // number comes from the message through the base class.
                var port = DeterminePortNumber(message.LogicalSourceAddress);
                return new ZendenexMessage(DetermineRtuNumber(message), port, false, false, payload);
            }
        }
    }
}
