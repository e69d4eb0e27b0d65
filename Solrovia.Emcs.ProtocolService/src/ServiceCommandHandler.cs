/*
 * Handles service commands, of which only ControllerPingCommand is supported; any other command
 * gives OtherFailure. A ping splits its "host:port" address, starts an asynchronous
 * NetUtil.IsListening check and returns Pending at once. When the check ends, a continuation
 * builds a ResponseMessage and hands it to the acknowledge processor, so the real result reaches
 * callers through that path.
 */
using System;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Utilities;
using WcfLib;

namespace Solrovia.Emcs.ProtocolService
{
    public class ServiceCommandHandler
    {
        private readonly IAcknowledgeProcessor acknowledgeProcessor;

        public ServiceCommandHandler(IAcknowledgeProcessor acknowledgeProcessor)
        {
            this.acknowledgeProcessor = acknowledgeProcessor;
        }

        public UpdateResult ProcessCommand(ServiceCommand command)
        {
            if (command is ControllerPingCommand)
                return handleControllerPing(command as ControllerPingCommand);
            return UpdateResult.OtherFailure;
        }

        private UpdateResult handleControllerPing(ControllerPingCommand command)
        {
            // Example: "host:4001" gives two parts and port 4001, while "host", "a:b:c" or a
            // non-numeric port returns OtherFailure without any response message.
            string[] addressParts = command.PhysicalAddress.Split(':');

            if (addressParts.Length != 2)
            {
                return UpdateResult.OtherFailure;
            }
            int port;
            if (!int.TryParse(addressParts[1], out port))
            {
                return UpdateResult.OtherFailure;
            }

            var task = WcfLib.NetUtil.IsListening(addressParts[0], port, 1000);
            task.ContinueWith(
                completeTask =>
                    {
                        ResponseMessage responseMessage;
                        // A check that finishes with true gives a success response, and one that
                        // finishes with false gives a failed response with
                        // DestinationNotAvailable. A faulted or cancelled check gives the same
                        // reason plus the innermost exception message, or an empty string when
                        // there is no exception.
                        if (task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                        {
                            if (task.Result)
                            {
                                responseMessage = new ResponseMessage(command, command.LogicalTargetAddress);
                                responseMessage.FailedCommandTypeString = string.Format("TransactionProvider_ControllerPingSuccess {0}", command.PhysicalAddress);
                            }
                            else
                            {
                                responseMessage = new ResponseMessage(command, command.LogicalTargetAddress, false,
                                                                      ReasonType.DestinationNotAvailable);
                                responseMessage.FailedCommandTypeString = string.Format("TransactionProvider_ControllerPingErrorReturned {0}", command.PhysicalAddress);
                            }
                        }
                        else
                        {
                            responseMessage = new ResponseMessage(command, command.LogicalTargetAddress, false,
                                                                  ReasonType.DestinationNotAvailable);
                            responseMessage.FailedCommandTypeString = string.Format("TransactionProvider_ControllerPingException {0} : {1}", command.PhysicalAddress, task.Exception == null ? string.Empty : task.Exception.InnermostExceptionMessage());
                        }

                        // Failed target and route are cleared for every outcome before the
                        // acknowledgment is sent.
                        responseMessage.FailedTargetAddress = null;
                        responseMessage.FailedRoute = null;

                        acknowledgeProcessor.ProcessAcknowledge(responseMessage);
                    }
                );

            // Returned before the continuation runs; the acknowledgment arrives later on the
            // continuation's thread.
            return UpdateResult.Pending;
        }
    }

}
