/*
 * Turns Zendenex user PIN downloads into Solrovia pass-through commands whose text payload carries
 * key=value pairs. A PIN inside 0 to 99999999 becomes "Change User Pin" with the user and PIN. A
 * PIN outside that range becomes "Reset User Pin" with only the user. The reverse direction
 * translates nothing.
 */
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
using Solrovia.Emcs.Translation.Zendenex.Streaming.ClusterSupervisors;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Relies on the base class for destination resolution, time-to-live and building the command
    /// list.
    /// </summary>
    internal class PassThroughCommandTranslator : CommandTranslatorBase
    {
        public PassThroughCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup)
        { }

        /// <summary>
        /// Only DownloadUserIds with the Pin download type can produce a command. Every other case
        /// leaves commandMessage null before the list is built.
        /// </summary>
        public override System.Collections.Generic.ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Destination address
            var destinationAddress = this.DetermineLogicalAddress(message);

            CommandMessage commandMessage = null;

            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.DownloadUserIds:
                    var downloadCommand = message.Payload as DownloadUserIdsCommand;

                    // A PIN download only produces a command when the payload is a
                    // DownloadUserPinCommand.
                    if (downloadCommand.DownloadType == UserIdDownloadType.Pin)
                    {
                        var userPinCommand = downloadCommand as DownloadUserPinCommand;
                        if (userPinCommand != null)
                        {
                            // Pin reset command
                            if (userPinCommand.PinNumber < 0 || userPinCommand.PinNumber > 99999999)
                            {
                                // An out-of-range PIN, such as a negative value, means reset, so
                                // only the user is named, for example "User=12;".
                                var payload = "User=" + userPinCommand.UserId + ";";

                                commandMessage = new PassThroughCommandMessage(sourceAddress, destinationAddress,
                                    DetermineCommandTimeToLive(message.FunctionCode),
                                    1, "Reset User Pin",
                                    payload, MessageFormat.AdditionalDetailsAvailable, message.GetBytes());
                            }
                            // Pin change command
                            else
                            {
                                // Each pair ends with a semicolon. For example, user 12 with PIN
                                // 4321 gives "User=12;Pin=4321;".
                                var payload = "User=" + userPinCommand.UserId + ";" +
                                              "Pin=" + userPinCommand.PinNumber + ";";

                                commandMessage = new PassThroughCommandMessage(sourceAddress, destinationAddress,
                                    DetermineCommandTimeToLive(message.FunctionCode),
                                    1, "Change User Pin",
                                    payload, MessageFormat.AdditionalDetailsAvailable, message.GetBytes());
                            }
                        }
                    }

                    break;
            }

            // The broadcast flag is passed to the base builder together with a command that may be
            // null.
            return BuildCommandList(commandMessage, message.IsBroadcast);
        }



        /// <summary>
        /// Always returns null, so no Solrovia message converts back to Zendenex through this
        /// translator.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            return null;
        }
    }
}
