/*
 * Converts base-station commands between Zendenex messages and Solrovia command messages, in both
 * directions. ToOpenSolrovia switches on the Zendenex function code and then on the payload's
 * block, command or status type. It builds at most one CommandMessage and returns it in a
 * one-element list, or null when nothing matched. ToZendenex tests the Solrovia command's concrete
 * type and wraps an equivalent payload in a new ZendenexMessage, using a port looked up from the
 * source address. Both directions use state held by the base class: the controller offset, which
 * shifts group numbers by ControllerOffset / 50 inbound and back outbound, and the base-station
 * address, which chooses between two RTU number fields.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Solrovia.Emcs.Translation.Zendenex.Commands;
    using Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Adds no fields of its own. The offset, system id, port map and optional base-station address
    /// from either constructor go to CommandTranslatorBase, and the shorter constructor passes null
    /// for the base-station address. Translation reads ControllerOffset, baseStationAddress,
    /// DetermineLogicalTargetAddress, DetermineCommandTimeToLive and DeterminePortNumber from that
    /// base.
    /// </summary>
    internal class BaseStationCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationCommandTranslator" /> class.
        /// </summary>
        /// <param name="controllerOffset">The controller offset.</param>
        /// <param name="systemId">The system id to use for all translated messages.</param>
        /// <param name="portLookup">The port lookup to use when applying Port information to translated messages.</param>
        public BaseStationCommandTranslator(
            int controllerOffset,
            int systemId,
            SourcePortMap portLookup)
            : this(controllerOffset, systemId, portLookup, null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationCommandTranslator" /> class.
        /// </summary>
        /// <param name="controllerOffset">The controller offset.</param>
        /// <param name="systemId">The system id to use for all translated messages.</param>
        /// <param name="portLookup">The port lookup to use when applying Port information to translated messages.</param>
        /// <param name="baseStationAddress">The BaseStation Address to query.</param>
        public BaseStationCommandTranslator(
            int controllerOffset,
            int systemId,
            SourcePortMap portLookup,
            LogicalAddress baseStationAddress)
            : base(controllerOffset, systemId, portLookup, baseStationAddress)
        {
        }

        /// <summary>
        /// Chooses where an RTU-level command is sent. Messages from a download controller,
        /// communications control unit or database are routed through the base class's
        /// DetermineLogicalTargetAddress with the original source address. Any other element type
        /// gets a site address built from controllerAddress, which every caller in this class fills
        /// with the RTU number it extracted. For example, an RTU 12 command from an element type
        /// not listed here targets the site address built from 12.
        /// </summary>
        private LogicalAddress buildBaseStationCommandTargetAddress(
            ZendenexMessage message,
            int controllerAddress,
            LogicalAddress sourceAddress)
        {
            // The choice depends only on the element type of the incoming message, not on the
            // function code, so the same command can be routed two ways depending on which element
            // sent it.
            switch (message.ElementType)
            {
                case NetworkElementType.DownloadController:
                case NetworkElementType.CommunicationsControlUnit:
                case NetworkElementType.Database:
                    // The three element types above share this branch by falling through.
                    return this.DetermineLogicalTargetAddress(message, sourceAddress);
                default:
                    // This branch does not read sourceAddress at all.
                    return this.BuildLogicalSiteAddressIncludingControllerId(controllerAddress);
            }
        }

        /// <summary>
        /// Translates one incoming Zendenex message into Solrovia commands; sequenceId and
        /// sequenceIdReset are not read. Each reachable branch assigns commandMessage at most once.
        /// Every built command takes its time-to-live from DetermineCommandTimeToLive keyed on the
        /// function code, carries the cause ControllerInitiatedPollingControl and the literal 1 in
        /// the same argument position, and all but the group-status query also attach SolroviaXml
        /// format and the raw bytes of the original message.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Holds the RTU number that both chooses the target and is copied into the command. It
            // stays 0 in any branch that does not set it.
            int address = 0;
            // Stays null when no function code, payload type or inner type matches, which makes
            // the method return null rather than an empty list.
            CommandMessage commandMessage = null;
            switch (message.FunctionCode)
            {
                // All the commands that deal with RTU accounts
                case ZendenexFunctionCode.ConnectAccount:
                    // ConnectAccount may carry either of two payload classes, both exposing
                    // RtuNumber. If the payload is neither, address stays 0 and an activate
                    // command is still built for RTU 0.
                    if (message.Payload is NipActivateRtuAccountCommand)
                    {
                        address = (message.Payload as NipActivateRtuAccountCommand).RtuNumber;
                    }
                    else if (message.Payload is CcuActivateRtuAccountCommand)
                    {
                        address = (message.Payload as CcuActivateRtuAccountCommand).RtuNumber;
                    }

                    // Unlike most branches, this one builds the command without requiring a
                    // recognised payload once the function code matches.
                    commandMessage = new BaseStationActivateRtuAccountCommand(
                               sourceAddress,
                               this.buildBaseStationCommandTargetAddress(message, address, sourceAddress),
                               DetermineCommandTimeToLive(message.FunctionCode),
                               1,
                               address,
                               CauseType.ControllerInitiatedPollingControl,
                               MessageFormat.SolroviaXml,
                               message.GetBytes());
                    break;
                case ZendenexFunctionCode.DisconnectAccount:
                    // Only the NIP payload class is recognised here. Any other payload leaves
                    // address at 0, and the deactivate command is still created.
                    if (message.Payload is NipDeactivateRtuAccountCommand)
                    {
                        address = (message.Payload as NipDeactivateRtuAccountCommand).RtuNumber;
                    }

                    commandMessage = new BaseStationDeactivateRtuAccountCommand(
                               sourceAddress,
                               this.buildBaseStationCommandTargetAddress(message, address, sourceAddress),
                               DetermineCommandTimeToLive(message.FunctionCode),
                               1,
                               address,
                               CauseType.ControllerInitiatedPollingControl,
                               MessageFormat.SolroviaXml,
                               message.GetBytes());
                    break;
                // RequestCpuDatabaseBase handles all commands from the Basestation that search the controllers database. 
                case ZendenexFunctionCode.RequestCpuDatabase:

                    // This script currently handles three operations:
                    // 1. requesting the groups connected to the controller
                    // 2. requesting further information on an RTU (such as backup dial up)
                    // 3. requesting all of the information on an RTU

                    // see if it's the first request. It will always be a BlockId of 3
                    var cpuRequest = message.Payload as RequestCpuDatabaseBase;
                    // A payload that is not a RequestCpuDatabaseBase produces no command, so the
                    // method returns null.
                    if (cpuRequest != null)
                    {
                        switch(cpuRequest.Block)
                        {
                            // A summary-status request becomes a site-wide legacy group-status
                            // query rather than a per-RTU command.
                            case CpuDatabaseBlock.RequestSummaryStatus:
                                var start = cpuRequest as CpuGroupSummaryStatusRequest;
                                // The group number is shifted by ControllerOffset / 50 with
                                // integer division. With an offset of 100 and group 3, the query
                                // asks for group 5, while an offset of 49 adds nothing. ToZendenex
                                // subtracts the same amount, so the two directions round-trip.
                                if (start != null)
                                {
                                    // it is the range of values desired, but offset according to their controller address
                                    var groupOffset = start.GroupNumber + (this.ControllerOffset / 50);

                                    // The target is always site 1 in the source address's system,
                                    // whatever the element type. No format or raw bytes are
                                    // attached, unlike every other command built here.
                                    commandMessage = new BaseStationLegacyGetControllerGroupStatusCommand(
                                                    sourceAddress,
                                                    new LogicalAddress(sourceAddress.SystemId, NodeType.Site, 1),
                                                    DetermineCommandTimeToLive(message.FunctionCode),
                                                    groupOffset,
                                                    CauseType.ControllerInitiatedPollingControl,
                                                    MessageFormat.None,
                                                    null);
                                }
                                break;
                            // Dial-up backup details and full details both become
                            // BaseStationRtuRequestAccountDetailsCommand with the same arguments.
                            // The only thing that tells them apart in the result is the attached
                            // bytes of the original message.
                            case CpuDatabaseBlock.RequestRtuDialupBackupDetails:
                                var backupRtuRequest = cpuRequest as CpuRtuDialupBackupDetailsRequest;
                                if (backupRtuRequest != null)
                                {

                                    address = backupRtuRequest.RtuNumber;
                                    // The RTU number addresses the target and is also stored in
                                    // the command.
                                    commandMessage = new BaseStationRtuRequestAccountDetailsCommand(
                                        sourceAddress,
                                        this.buildBaseStationCommandTargetAddress(message, address, sourceAddress),
                                        DetermineCommandTimeToLive(message.FunctionCode),
                                        1,
                                        address,
                                        CauseType.ControllerInitiatedPollingControl,
                                        MessageFormat.SolroviaXml,
                                        message.GetBytes());
                                }
                                break;
                            case CpuDatabaseBlock.RequestRtuFullDetails:
                                var fullRtuRequest = cpuRequest as CpuRtuFullDetailsRequest;
                                if (fullRtuRequest != null)
                                {
                                    address = fullRtuRequest.RtuNumber;
                                    commandMessage = new BaseStationRtuRequestAccountDetailsCommand(
                                        sourceAddress,
                                        this.buildBaseStationCommandTargetAddress(message, address, sourceAddress),
                                        DetermineCommandTimeToLive(message.FunctionCode),
                                        1,
                                        address,
                                        CauseType.ControllerInitiatedPollingControl,
                                        MessageFormat.SolroviaXml,
                                        message.GetBytes());
                                }
                                break;

                        }
                    }
                    // Block values not listed in the inner switch, and payloads whose class does
                    // not match their block, leave commandMessage null.
                    break;

                case ZendenexFunctionCode.CpuNetworkCommand:
                    // Network commands carry a sub-command type. Each case below also checks the
                    // payload's concrete class before reading its fields, so a mismatched class
                    // yields no command.
                    var cpuMessage = message.Payload as CpuNetworkCommandBase;
                    if (cpuMessage != null)
                    {
                        switch (cpuMessage.Command)
                        {
                            case CpuNetworkCommandType.LineCardAcquireAccountDetails:
                                var lineCardRequest = cpuMessage as LineCardAcquireAccountCommand;
                                // The RTU number is read from one of two fields, depending on
                                // whether MessageOffsetter judges the base-station address and
                                // message to use the newer numbering.
                                if (lineCardRequest != null)
                                {
                                    // it's desired to apply the offset to all incoming rtu numbers, but offset according to their controller address.
                                    // if it's legacy format 0,1000-1011
                                    // If it's 1047 format 0-1047
                                    if (MessageOffsetter.IsNewRtuFormat(this.baseStationAddress, message))
                                    {
                                        // New format: the 1047-range field.
                                        address = lineCardRequest.RtuNumber1047;
                                    }
                                    else
                                    {
                                        // Legacy format: the 1011-range field.
                                        address = lineCardRequest.RtuNumber1011;
                                    }

                                    // As with the other RTU commands, the chosen number both
                                    // addresses the target and is copied into the command.
                                    commandMessage = new BaseStationAcquireRtuCommand(
                                                    sourceAddress,
                                                    this.buildBaseStationCommandTargetAddress(message, address, sourceAddress),
                                                    DetermineCommandTimeToLive(message.FunctionCode),
                                                    1,
                                                    address,
                                                    CauseType.ControllerInitiatedPollingControl,
                                                    MessageFormat.SolroviaXml,
                                                    message.GetBytes());
                                }

                                break;
                            case CpuNetworkCommandType.BasicRtuDialOut:
                                // The payload's exact runtime type is compared, so a subclass of
                                // either dial-out class matches neither branch and leaves
                                // commandMessage null.
                                if (message.Payload.GetType() == typeof(CpuRtuInitiateDialOutWithoutDialGroupCommand))
                                {
                                    // The cast cannot fail here, because the exact type was just
                                    // checked.
                                    CpuRtuInitiateDialOutWithoutDialGroupCommand withoutDialGroupCommand = cpuMessage as CpuRtuInitiateDialOutWithoutDialGroupCommand;
                                    // With no dial group in the payload, dial group 0 is passed.
                                    // NoAlarmTime is read as minutes, so a value of 5 becomes a
                                    // five-minute TimeSpan.
                                    commandMessage = new BaseStationRtuDialOutCommand(
                                            sourceAddress,
                                            this.buildBaseStationCommandTargetAddress(message, withoutDialGroupCommand.RtuNumber, sourceAddress),
                                            DetermineCommandTimeToLive(message.FunctionCode),
                                            1,
                                            withoutDialGroupCommand.RtuNumber,
                                            TimeSpan.FromMinutes(withoutDialGroupCommand.NoAlarmTime),
                                            0,
                                            withoutDialGroupCommand.PhoneNumber,
                                            CauseType.ControllerInitiatedPollingControl,
                                            MessageFormat.SolroviaXml,
                                            message.GetBytes());
                                }
                                else if (message.Payload.GetType() == typeof(CpuRtuInitiateDialOutWithDialGroupCommand))
                                {
                                    CpuRtuInitiateDialOutWithDialGroupCommand withDialGroupCommand = cpuMessage as CpuRtuInitiateDialOutWithDialGroupCommand;
                                    // Same as the branch above, except that the payload's
                                    // DialGroup is passed instead of 0.
                                    commandMessage = new BaseStationRtuDialOutCommand(
                                            sourceAddress,
                                            this.buildBaseStationCommandTargetAddress(message, withDialGroupCommand.RtuNumber, sourceAddress),
                                            DetermineCommandTimeToLive(message.FunctionCode),
                                            1,
                                            withDialGroupCommand.RtuNumber,
                                            TimeSpan.FromMinutes(withDialGroupCommand.NoAlarmTime),
                                            withDialGroupCommand.DialGroup,
                                            withDialGroupCommand.PhoneNumber,
                                            CauseType.ControllerInitiatedPollingControl,
                                            MessageFormat.SolroviaXml,
                                            message.GetBytes());

                                }
                                break;
                            case CpuNetworkCommandType.SendRtuNetworkAddress:
                                var nipSendAddressMessage = cpuMessage as NipSendNetworkAddressesToRtusCommand;
                                if (nipSendAddressMessage != null)
                                {
                                    // Only the ToRtu variant produces a command; any other
                                    // SendNetworkAddressCommandType value is dropped and the
                                    // method returns null.
                                    if (nipSendAddressMessage.CommandType == SendNetworkAddressCommandType.ToRtu)
                                    {
                                        // The RTU number is taken straight from the NIP payload,
                                        // with no format check.
                                        commandMessage = new BaseStationSendNetworkAddressesToRtuCommand(
                                                sourceAddress,
                                                this.buildBaseStationCommandTargetAddress(message, nipSendAddressMessage.RtuNumber, sourceAddress),
                                                DetermineCommandTimeToLive(message.FunctionCode),
                                                1,
                                                nipSendAddressMessage.RtuNumber,
                                                CauseType.ControllerInitiatedPollingControl,
                                                MessageFormat.SolroviaXml,
                                                message.GetBytes());
                                    }
                                }
                                break;
                            case CpuNetworkCommandType.DeactivateDialOnlyRtu:
                                var deactivateMessage = cpuMessage as CpuDeactivateDialOnlyRtuCommand;
                                if (deactivateMessage != null)
                                {
                                    address = deactivateMessage.RtuNumber;
                                    // Built like the account commands, with the RTU number used
                                    // for both target and content.
                                    commandMessage = new BaseStationRtuDialOnlyDeactivateCommand(
                                        sourceAddress,
                                        this.buildBaseStationCommandTargetAddress(message, address, sourceAddress),
                                        DetermineCommandTimeToLive(message.FunctionCode),
                                        1,
                                        address,
                                        CauseType.ControllerInitiatedPollingControl,
                                        MessageFormat.SolroviaXml,
                                        message.GetBytes());
                                }
                                break;
                            case CpuNetworkCommandType.RequestControllerFirmwareSoftwareVersionNumbers:
                                // no good way to identify which one is the primary....let the controller figure this out.
                                commandMessage = new BaseStationRequestSoftwareVersionNumbersCommand(
                                    sourceAddress,
                                    this.DetermineLogicalTargetAddress(message, sourceAddress),
                                    DetermineCommandTimeToLive(message.FunctionCode),
                                    1,
                                    CauseType.ControllerInitiatedPollingControl,
                                    MessageFormat.SolroviaXml,
                                    message.GetBytes());
                                break;
                            // Set-active and set-backup carry no RTU number. They are targeted
                            // through DetermineLogicalTargetAddress and built without checking the
                            // payload's class.
                            case CpuNetworkCommandType.NominateCpuSetActive:
                                commandMessage = new BaseStationSetActiveCommand(
                                    sourceAddress,
                                    this.DetermineLogicalTargetAddress(message, sourceAddress),
                                    DetermineCommandTimeToLive(message.FunctionCode),
                                    1,
                                    CauseType.ControllerInitiatedPollingControl,
                                    MessageFormat.SolroviaXml,
                                    message.GetBytes());
                                break;
                            case CpuNetworkCommandType.NominateCpuSetBackup:
                                commandMessage = new BaseStationSetBackupCommand(
                                    sourceAddress,
                                    this.DetermineLogicalTargetAddress(message, sourceAddress),
                                    DetermineCommandTimeToLive(message.FunctionCode),
                                    1,
                                    CauseType.ControllerInitiatedPollingControl,
                                    MessageFormat.SolroviaXml,
                                    message.GetBytes());
                                break;
                            case CpuNetworkCommandType.Connection:
                                var connectionCommand = cpuMessage as CcuRtuConnectionCommandBase;
                                if (connectionCommand != null)
                                {
                                    // Of the connection sub-commands, only a master-code update is
                                    // translated; other connection types produce no command.
                                    if (connectionCommand.ConnectionCommandType == RtuConnectionCommandType.CcuUpdateMasterCode)
                                    {
                                        var updateMasterCodeCommand = connectionCommand as CcuUpdateMasterCodeCommand;
                                        if (updateMasterCodeCommand != null)
                                        {
                                            address = updateMasterCodeCommand.RtuNumber;
                                            // The RTU number is used only to choose the target
                                            // address and is not passed into the command itself.
                                            commandMessage = new BaseStationUpdateMasterCodeCommand(
                                                sourceAddress,
                                                this.buildBaseStationCommandTargetAddress(message, address, sourceAddress),
                                                DetermineCommandTimeToLive(message.FunctionCode),
                                                1,
                                                CauseType.ControllerInitiatedPollingControl,
                                                MessageFormat.SolroviaXml,
                                                message.GetBytes());
                                        }
                                    }
                                }
                                break;
                        }
                    }

                    break;

                // Everything still works if this command is completely ignored, however this prevents the sending of error responses, which would be ignored anyways.
                case ZendenexFunctionCode.CpuDownloadFunction:
                    var downloadCommand = message.Payload as DownloadCpuDatabaseBase;
                    if (downloadCommand != null)
                    {
                        // Only the stay-online block is handled; other download blocks produce no
                        // command.
                        switch (downloadCommand.Block)
                        {
                            case DownloadCpuDatabaseBlock.RtuDialupStayOnline:
                                var dial = downloadCommand as CpuSendRtuDialStayOnlineTime;
                                if (dial != null)
                                {
                                    // StayOnlineTime is read as minutes, so 30 becomes a 30-minute
                                    // TimeSpan.
                                    commandMessage = new BaseStationRtuDialStayOnlineCommand(
                                        sourceAddress,
                                        this.buildBaseStationCommandTargetAddress(message, dial.RtuNumber, sourceAddress),
                                        DetermineCommandTimeToLive(message.FunctionCode),
                                        1,
                                        dial.RtuNumber,
                                        TimeSpan.FromMinutes(dial.StayOnlineTime),
                                        CauseType.ControllerInitiatedPollingControl,
                                        MessageFormat.SolroviaXml,
                                        message.GetBytes());
                                }

                                break;
                        }
                    }
                    break;

                case ZendenexFunctionCode.LineCardDownloadStatus:
                    var lineCardText = message.Payload as LineCardDownloadStatusInformationBase;
                    if (lineCardText != null)
                    {
                        switch (lineCardText.StatusType)
                        {
                            // Only the master-code-update status is translated; other status types
                            // produce no command.
                            case DownloadStatusInformationType.RtuMasterCodeUpdate:
                                var updateMasterCode = lineCardText as LineCardDownloadStatusRtuMasterCodeUpdate;
                                // As in the line-card acquire case, the RTU number field is chosen
                                // by format, and the number serves only to address the target.
                                if (updateMasterCode != null)
                                {
                                    // if it's legacy format 0-999
                                    // If it's 1047 format 0-1047
                                    if (MessageOffsetter.IsNewRtuFormat(this.baseStationAddress, message))
                                    {
                                        address = updateMasterCode.RtuNumber1047;
                                    }
                                    else
                                    {
                                        address = updateMasterCode.RtuNumber1011;
                                    }

                                    // The result is a ControllerMasterKeyCommand carrying the
                                    // master code, not a base-station command class.
                                    commandMessage = new ControllerMasterKeyCommand(
                                        sourceAddress,
                                        this.buildBaseStationCommandTargetAddress(message, address, sourceAddress),
                                        DetermineCommandTimeToLive(message.FunctionCode),
                                        1,
                                        updateMasterCode.MasterCode,
                                        CauseType.ControllerInitiatedPollingControl,
                                        MessageFormat.SolroviaXml,
                                        message.GetBytes());
                                }

                                break;
                        }
                    }

                    break;

                case ZendenexFunctionCode.CpuSetTime:
                    var time = message.Payload as CpuSetTimeCommand;
                    // A payload of any other class produces no command.
                    if (time != null)
                    {
                        // Out-of-range values from the request's Time are handled by sending the
                        // current local time instead. The command is still forwarded, so a bad clock
                        // value never drops the request.
                        try
                        {
                            // This is the only command built with a null target address.
                            commandMessage = new BaseStationSetTimeCommand(
                                sourceAddress,
                                null,
                                DetermineCommandTimeToLive(message.FunctionCode),
                                1,
                                time.Time,
                                CauseType.ControllerInitiatedPollingControl,
                                MessageFormat.SolroviaXml,
                                message.GetBytes());
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            // The current local time replaces the requested value. Any other
                            // exception from the constructor still escapes this method.
                            commandMessage = new BaseStationSetTimeCommand(
                                sourceAddress,
                                null,
                                DetermineCommandTimeToLive(message.FunctionCode),
                                1,
                                DateTime.Now,
                                CauseType.ControllerInitiatedPollingControl,
                                MessageFormat.SolroviaXml,
                                message.GetBytes());
                        }
                    }
                    break;

                case ZendenexFunctionCode.RequestVolTextStatus:
                    
                    // A payload of any other class produces no command.
                    var statusRequest = message.Payload as CpuRequestStatusInformationCommand;
                    if (statusRequest != null)
                    {
                        // Starts as CPU status, so a request type outside the four mapped cases is
                        // forwarded as a CPU status request.
                        BaseStationRequestStatusInformationCommandType type = BaseStationRequestStatusInformationCommandType.CpuSatusInformation;
                        // The optional CPU port is copied through, including null.
                        int? cpuPort = statusRequest.CpuPort;

                        switch (statusRequest.RequestType)
                        {
                            case CpuRequestStatusInformationCommandType.CpuStatusInformation:
                                type = BaseStationRequestStatusInformationCommandType.CpuSatusInformation;
                                break;
                            case CpuRequestStatusInformationCommandType.CcuStatusInformation:
                                type = BaseStationRequestStatusInformationCommandType.CcuStatusInformation;
                                break;
                            case CpuRequestStatusInformationCommandType.ComPortStatusInformation:
                                type = BaseStationRequestStatusInformationCommandType.ComPortStatusInformation;
                                break;
                            case CpuRequestStatusInformationCommandType.NipStatusInformation:
                                type = BaseStationRequestStatusInformationCommandType.NipStatusInformation;
                                break;
                        }

                        // Status requests are not tied to an RTU, so the target comes from
                        // DetermineLogicalTargetAddress rather than an RTU-based site address.
                        commandMessage = new BaseStationRequestStatusInformationCommand(
                                        sourceAddress,
                                        DetermineLogicalTargetAddress(message, sourceAddress),
                                        DetermineCommandTimeToLive(message.FunctionCode),
                                        1,
                                        type,
                                        cpuPort,
                                        CauseType.ControllerInitiatedPollingControl,
                                        MessageFormat.SolroviaXml,
                                        message.GetBytes());
                    }
                    break;
                case ZendenexFunctionCode.CcuCommandAcquireFullRtuDetailsNew:
                    // For this function code the expected payload is an RTU communications-status
                    // request; its RtuNumber both addresses and populates the command.
                    var rtuStatusrequest = message.Payload as CpuRequestRtuCommunicationsStatusCommand;
                    if (rtuStatusrequest != null)
                    {
                        commandMessage = new BaseStationRequestRtuCommunicationsStatusCommand(
                                        sourceAddress,
                                        this.buildBaseStationCommandTargetAddress(message, rtuStatusrequest.RtuNumber, sourceAddress),
                                        DetermineCommandTimeToLive(message.FunctionCode),
                                        1,
                                        rtuStatusrequest.RtuNumber,
                                        CauseType.ControllerInitiatedPollingControl,
                                        MessageFormat.SolroviaXml,
                                        message.GetBytes());
                    }
                    break;
            }

            // Callers must treat null as "nothing translated".
            if (commandMessage == null)
                return null;

            // At most one command is produced per incoming message.
            var retVal = new List<Message> { commandMessage };
            return retVal;
        }

        /// <summary>
        /// Translates an outgoing Solrovia command back into a Zendenex message. The command's
        /// concrete type is tested in order, and the first match builds the payload. Non-command
        /// messages and command types without a branch return null. Every built message uses the
        /// looked-up port and the same zero and false arguments. The element type is the network
        /// interface processor, except for acquire, which goes to the download controller.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            CommandMessage orignal = message as CommandMessage;
            // Non-command messages are not translated.
            if (orignal == null)
                return null;

            // The port is looked up once, before the type is known, so the lookup also runs for
            // types that end up returning null.
            int port = this.DeterminePortNumber(message.LogicalSourceAddress);
            // Each branch tests the type with is and then casts with as, so the inner null check
            // passes whenever the outer test matched.
            if (message is BaseStationDeactivateRtuAccountCommand)
            {
                BaseStationDeactivateRtuAccountCommand deactiveCommand = orignal as BaseStationDeactivateRtuAccountCommand;
                if (deactiveCommand != null)
                {
                    // Only the RTU number is carried back; the payload's first constructor
                    // argument is fixed at 0.
                    return new ZendenexMessage(
                        NetworkElementType.NetworkInterfaceProcessor,
                        0,
                        0,
                        port,
                        false,
                        false,
                        new NipDeactivateRtuAccountCommand(0, deactiveCommand.RtuNumber));
                }
            }
            else if (message is BaseStationAcquireRtuCommand)
            {
                BaseStationAcquireRtuCommand baseStationAcquireCommand = orignal as BaseStationAcquireRtuCommand;
                if (baseStationAcquireCommand != null)
                {
                    // As no actual data is sent back in this command ignore any incoming data field
                    // It just creates a request for the information
                    return new ZendenexMessage(
                        NetworkElementType.DownloadController,
                        0,
                        0,
                        port,
                        false,
                        false,
                        new LineCardAcquireAccountCommand(baseStationAcquireCommand.RtuNumber, true));
                }
            }
            else if (message is BaseStationSendNetworkAddressesToRtuCommand)
            {
                BaseStationSendNetworkAddressesToRtuCommand baseSendAddressMessage = orignal as BaseStationSendNetworkAddressesToRtuCommand;
                if (baseSendAddressMessage != null)
                {
                    // Always sends the ToRtu variant, the only one the inbound direction
                    // translates.
                    return new ZendenexMessage(
                        NetworkElementType.NetworkInterfaceProcessor,
                        0,
                        0,
                        port,
                        false,
                        false,
                        new NipSendNetworkAddressesToRtusCommand(SendNetworkAddressCommandType.ToRtu, baseSendAddressMessage.RtuNumber));
                }
            }
            else if (message is BaseStationLegacyGetControllerGroupStatusCommand)
            {
                BaseStationLegacyGetControllerGroupStatusCommand baseStationGroupCommand = (orignal as BaseStationLegacyGetControllerGroupStatusCommand);
                if (baseStationGroupCommand != null)
                {
                    // Reverses the inbound offset: with ControllerOffset 100, group id 5 goes out
                    // as group 3.
                    return new ZendenexMessage(
                                NetworkElementType.NetworkInterfaceProcessor,
                                0,
                                0,
                                port,
                                false,
                                false,
                                new CpuGroupSummaryStatusRequest(baseStationGroupCommand.ControllerGroupId - (this.ControllerOffset / 50)));
                }
            }
            else if (message is BaseStationRtuDialOutCommand)
            {
                BaseStationRtuDialOutCommand baseStationDialOutCommand = orignal as BaseStationRtuDialOutCommand;
                if (baseStationDialOutCommand != null)
                {
                    // Four payload shapes are chosen by whether a phone number is present and
                    // whether a dial group is set.
                    if (baseStationDialOutCommand.PhoneNumber == null)
                    {
                        if (baseStationDialOutCommand.DialGroup.HasValue)
                        {
                            // The cast to int truncates the minutes, so a StayOnlineTime of 90.7
                            // minutes is sent as 90.
                            return new ZendenexMessage(
                                NetworkElementType.NetworkInterfaceProcessor,
                                0,
                                0,
                                port,
                                false,
                                false,
                                new CpuRtuInitiateDialOutWithDialGroupCommand(baseStationDialOutCommand.RtuNumber, (int)baseStationDialOutCommand.StayOnlineTime.TotalMinutes, baseStationDialOutCommand.DialGroup.Value));
                        }
                        else
                        {
                            return new ZendenexMessage(
                                NetworkElementType.NetworkInterfaceProcessor,
                                0,
                                0,
                                port,
                                false,
                                false,
                                new CpuRtuInitiateDialOutWithoutDialGroupCommand(baseStationDialOutCommand.RtuNumber, (int)baseStationDialOutCommand.StayOnlineTime.TotalMinutes));
                        }
                    }
                    else
                    {
                        // With a phone number, the same two payload classes are built with the
                        // number as an extra constructor argument.
                        if (baseStationDialOutCommand.DialGroup.HasValue)
                        {
                            return new ZendenexMessage(
                                NetworkElementType.NetworkInterfaceProcessor,
                                0,
                                0,
                                port,
                                false,
                                false,
                                new CpuRtuInitiateDialOutWithDialGroupCommand(baseStationDialOutCommand.RtuNumber, (int)baseStationDialOutCommand.StayOnlineTime.TotalMinutes, baseStationDialOutCommand.DialGroup.Value, baseStationDialOutCommand.PhoneNumber));
                        }
                        else
                        {
                            return new ZendenexMessage(
                                NetworkElementType.NetworkInterfaceProcessor,
                                0,
                                0,
                                port,
                                false,
                                false,
                                new CpuRtuInitiateDialOutWithoutDialGroupCommand(baseStationDialOutCommand.RtuNumber, (int)baseStationDialOutCommand.StayOnlineTime.TotalMinutes, baseStationDialOutCommand.PhoneNumber));
                        }
                    }
                }
            }
            else if (message is BaseStationRtuDialStayOnlineCommand)
            {
                BaseStationRtuDialStayOnlineCommand baseStationDialCommand = orignal as BaseStationRtuDialStayOnlineCommand;
                if (baseStationDialCommand != null)
                {
                    // Stay-online time is sent as whole minutes, with the fraction truncated by
                    // the cast.
                    return new ZendenexMessage(
                        NetworkElementType.NetworkInterfaceProcessor,
                        0,
                        0,
                        port,
                        false,
                        false,
                        new CpuSendRtuDialStayOnlineTime(baseStationDialCommand.RtuNumber, (int)baseStationDialCommand.StayOnlineTime.TotalMinutes));
                }
            }
            else if (message is BaseStationSetTimeCommand)
            {
                BaseStationSetTimeCommand SetTimeMessage = orignal as BaseStationSetTimeCommand;
                if (SetTimeMessage != null)
                {
                    // The time is passed straight through; the inbound fallback to the current
                    // local time has no counterpart here.
                    return new ZendenexMessage(
                        NetworkElementType.NetworkInterfaceProcessor,
                        0,
                        0,
                        port,
                        false,
                        false,
                        new CpuSetTimeCommand(SetTimeMessage.Time));
                }
            }
            else if (message is BaseStationRequestSoftwareVersionNumbersCommand)
            {
                BaseStationRequestSoftwareVersionNumbersCommand baseStationVersionRequest = orignal as BaseStationRequestSoftwareVersionNumbersCommand;
                if (baseStationVersionRequest != null)
                {
                    // The version request payload has no fields; nothing from the original command
                    // is copied.
                    return new ZendenexMessage(
                        NetworkElementType.NetworkInterfaceProcessor,
                        0,
                        0,
                        port,
                        false,
                        false,
                        new CpuRequestSoftwareVersionNumbersCommand());
                }
            }
            else if (message is BaseStationRequestStatusInformationCommand)
            {
                BaseStationRequestStatusInformationCommand baseSatusRequest = orignal as BaseStationRequestStatusInformationCommand;
                if (baseSatusRequest != null)
                {
                    // Defaults to CPU status for request types not listed below, in the same way
                    // as the inbound mapping.
                    CpuRequestStatusInformationCommandType type = CpuRequestStatusInformationCommandType.CpuStatusInformation;

                    int? cpuPort = baseSatusRequest.CpuPort;

                    switch (baseSatusRequest.RequestType)
                    {
                        case BaseStationRequestStatusInformationCommandType.CpuSatusInformation:
                            type = CpuRequestStatusInformationCommandType.CpuStatusInformation;
                            break;
                        case BaseStationRequestStatusInformationCommandType.CcuStatusInformation:
                            type = CpuRequestStatusInformationCommandType.CcuStatusInformation;
                            break;
                        case BaseStationRequestStatusInformationCommandType.ComPortStatusInformation:
                            type = CpuRequestStatusInformationCommandType.ComPortStatusInformation;
                            break;
                        case BaseStationRequestStatusInformationCommandType.NipStatusInformation:
                            type = CpuRequestStatusInformationCommandType.NipStatusInformation;
                            break;
                    }

                    // The port is narrowed to a byte only when one is present; otherwise the
                    // constructor without a port is used.
                    if (cpuPort != null)
                    {
                        return new ZendenexMessage(NetworkElementType.NetworkInterfaceProcessor, 0, 0, port, false, false, new CpuRequestStatusInformationCommand(type, (byte)cpuPort.Value));
                    }
                    else
                    {
                        return new ZendenexMessage(NetworkElementType.NetworkInterfaceProcessor, 0, 0, port, false, false, new CpuRequestStatusInformationCommand(type));
                    }
                }
            }
            else if (message is BaseStationSetActiveCommand)
            {
                BaseStationSetActiveCommand baseActive = orignal as BaseStationSetActiveCommand;
                if (baseActive != null)
                {
                    // Set-active and set-backup carry no data and become empty payloads addressed
                    // to the network interface processor.
                    return new ZendenexMessage(
                                NetworkElementType.NetworkInterfaceProcessor,
                                0,
                                0,
                                port,
                                false,
                                false,
                                new CpuSetActiveCommand());
                }
            }
            else if (message is BaseStationSetBackupCommand)
            {
                BaseStationSetBackupCommand baseBackup = orignal as BaseStationSetBackupCommand;
                if (baseBackup != null)
                {
                    return new ZendenexMessage(
                                NetworkElementType.NetworkInterfaceProcessor,
                                0,
                                0,
                                port,
                                false,
                                false,
                                new CpuSetBackupCommand());
                }
            }

            // Reached for command types with no branch above.
            return null;
        }
    }
}
