/*
 * Translates responses in both directions between the device protocol's ZendenexMessage and the
 * internal ResponseMessage family. The inbound method switches on the payload's function code. For
 * recognised payloads it builds a typed response such as group status, firmware versions, time
 * zone or scratch data; anything else becomes a generic acknowledgement, and the result is always
 * a one-item list. The outbound method handles only responses to alarms: it turns a nak reason
 * into a ResponseCode, rebuilds an ack of a known concrete type as its wire payload, and otherwise
 * sends a generic high-level response to an RTU or the base. Both directions share the controller
 * offset, the divisor 50 for groups and the 32768-byte bank size. A private static helper folds an
 * RTU status reply into a site status snapshot.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using InputStatus = Solrovia.Messaging.InputStatus;
using OutputStatus = Solrovia.Messaging.OutputStatus;
using ReaderStatus = Solrovia.Messaging.ReaderStatus;

#endregion

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Relies on the base class for ControllerOffset, SystemId and the address helpers it calls.
    /// Its only state of its own is the readonly port map, so one instance can translate many
    /// messages in turn.
    /// </summary>
    internal class ResponseTranslator : TranslatorFactoryBase
    {
        #region Private Fields

        /// <summary>
        /// Bytes per firmware bank. Inbound bank counts are multiplied by it (3 banks → 98304
        /// bytes) and outbound byte sizes are divided by it and rounded up, so both directions must
        /// use the same value.
        /// </summary>
        private const int SoftwareBankSizeBytes = 32768;

        /// <summary>
        /// Maps a message's port number to the logical address that replies should go to. It may be
        /// null, in which case every reply targets the default workstation address.
        /// </summary>
        private readonly SourcePortMap portLookup;

        #endregion

        #region Constructor

        /// <summary>
        /// Uses a controller offset of zero, so group and RTU numbers pass through unchanged.
        /// </summary>
        public ResponseTranslator(int systemId, SourcePortMap portLookup)
            : this(0, systemId, portLookup)
        {
        }

        /// <summary>
        /// controllerOffset shifts group numbers by controllerOffset / 50 and RTU numbers by
        /// controllerOffset. Because of integer division, an offset of 75 moves groups by only 1.
        /// </summary>
        public ResponseTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId)
        {
            // Stored as given; null is accepted and handled in DetermineResponseTargetAddress.
            this.portLookup = portLookup;
        }

        #endregion

        #region Public

        /// <summary>
        /// Converts one incoming device message into exactly one internal message, returned in a
        /// new list. response stays null until a matching function code and payload class produce a
        /// typed message. A null payload, a payload of an unexpected class or an unmapped code all
        /// end in the generic acknowledgement at the bottom. Every branch sets the target through
        /// DetermineResponseTargetAddress from the message port and carries the raw bytes from
        /// message.GetBytes().
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "False positive ('is' operation is faster than 'as' operation). Scheduled to be fixed in FxCop.")]
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // The payload is checked for null before its function code is read; a null payload
            // skips straight to the generic acknowledgement.
            IZendenexPayload payload = message.Payload;

            ResponseMessage response = null;
            if (payload != null)
            {
                switch (payload.FunctionCode)
                {
                    // Base station result: the source and, on a nak, the failed target come from
                    // DetermineLogicalAddress(message) rather than from the passed sourceAddress.
                    case ZendenexFunctionCode.BaseStationResponseCode:
                        {
                            // The 'as' cast yields null for any other payload class, which leaves
                            // response null and produces the default ack.
                            HighLevelResponse highLevelResponse = payload as HighLevelResponse;
                            if (highLevelResponse != null)
                            {
                                bool ack = false;
                                bool isPartial = false;

                                // A reason is derived for every code. Only Acknowledge sets ack,
                                // so BaseDoesNotRespond produces a nak whose reason is None.
                                ReasonType reason = getReasonFromZendenexResponseCode(highLevelResponse.Response);
                                if (highLevelResponse.Response == ResponseCode.Acknowledge)
                                    ack = true;

                                response = new ResponseMessage(DetermineLogicalAddress(message), DetermineResponseTargetAddress(message.Port), ack, isPartial, MessageType.Alarm, reason, DateTime.UtcNow, MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                                // FailedTargetAddress is set only on a nak. ToZendenex later reads
                                // it to decide whether a workstation-sourced nak is sent as an RTU
                                // response.
                                if (!ack)
                                    response.FailedTargetAddress = DetermineLogicalAddress(message);
                            }
                            break;
                        }
                    // Network request result: the same ack and reason rule as above, but addressed
                    // with the caller's sourceAddress, which also becomes the failed target on a
                    // nak.
                    case ZendenexFunctionCode.NetworkRequestCode:
                        {
                            HighLevelNetworkResponse networkResponse = payload as HighLevelNetworkResponse;
                            if (networkResponse != null)
                            {
                                bool ack = false;

                                ReasonType reason = getReasonFromZendenexResponseCode(networkResponse.Response);
                                if (networkResponse.Response == ResponseCode.Acknowledge)
                                    ack = true;

                                response = new ResponseMessage(sourceAddress, DetermineResponseTargetAddress(message.Port), ack, false, MessageType.Alarm, reason, DateTime.UtcNow, MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                                if (!ack)
                                    response.FailedTargetAddress = sourceAddress;
                            }
                            break;
                        }
                    case ZendenexFunctionCode.UploadDatabaseCode:
                        {
                            // Only uploads from the base element get special mapping. Uploads from
                            // any other element type, and base uploads of other blocks or payload
                            // classes, fall to the plain upload response below.
                            if (message.ElementType == NetworkElementType.Base)
                            {
                                // Special mapping for upload database.
                                CpuUploadDatabaseResponseBase databaseResponse = payload as CpuUploadDatabaseResponseBase;
                                if (databaseResponse != null)
                                {
                                    switch (databaseResponse.Block)
                                    {
                                        case CpuDatabaseBlock.GroupSummaryStatusTable:
                                            CpuGroupSummaryStatusResponse summaryResponse = payload as CpuGroupSummaryStatusResponse;
                                            if (summaryResponse != null)
                                            {
                                                // 50 groups per controller (together with the fact that console 
                                                // has group numbers 1-200 and not 0-199 on the wire).
                                                var groupNumber = summaryResponse.GroupNumber + ControllerOffset / 50;

                                                // Example: ControllerOffset 100 and wire group 1
                                                // give groupNumber 3. Entry counter 0 then becomes
                                                // site 0 + (3 - 1) * 50 + 1 = 101 and counter 49
                                                // becomes site 150, so each group covers 50
                                                // consecutive sites.
                                                var controllerList = summaryResponse.NumberOfStatusEntries;
                                                // One status is created per reported entry, in wire
                                                // order; a count of zero produces an empty array.
                                                ControllerLegacyStatus[] status = new ControllerLegacyStatus[controllerList];
                                                for (int counter = 0; counter < controllerList; ++counter)
                                                {
                                                    // Both bytes are cast straight into the flag enums,
                                                    // so wire bits pass through without remapping.
                                                    byte commsStatus = (byte)summaryResponse.GetGroupSummaryStatusEntry(counter).CommunicationsStatus;
                                                    byte systemStatus = (byte)summaryResponse.GetGroupSummaryStatusEntry(counter).SummaryStatus;
                                                    status[counter] = new ControllerLegacyStatus(counter + (groupNumber - 1) * 50 + 1, (SystemStatusMasks)systemStatus, (CommunicationsStatusTypeMasks)commsStatus);
                                                }

                                                // Carries the offset-adjusted groupNumber, which
                                                // ToZendenex reverses by subtracting
                                                // ControllerOffset / 50.
                                                response = new BaseStationLegacyGetControllerGroupStatusResponse(sourceAddress, DetermineResponseTargetAddress(message.Port), groupNumber, status, MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                                            }
                                            break;
                                        case CpuDatabaseBlock.RtuDialupBackup:
                                            CpuRtuDialupBackupDetailsResponse responseDetails = payload as CpuRtuDialupBackupDetailsResponse;
                                            if (responseDetails != null)
                                            {
                                                // The RTU number is made local by subtracting
                                                // ControllerOffset before the site address is built.
                                                // For example, RTU 105 with offset 100 becomes 5.
                                                response = new BaseStationUploadDatabaseResponse(BuildLogicalSiteAddressIncludingControllerId(responseDetails.RtuNumber - ControllerOffset), DetermineResponseTargetAddress(message.Port), MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                                            }
                                            break;
                                    }
                                }
                            }

                            // Reached when the block was not one of the two mapped ones, the
                            // element was not the base, or a cast failed.
                            if (response == null)
                            {
                                response = new BaseStationUploadDatabaseResponse(sourceAddress, DetermineResponseTargetAddress(message.Port), MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                            }
                            break;
                        }
                    case ZendenexFunctionCode.VersionNumbersCode:
                        {
                            FirmwareVersionResponse versionResponse = payload as FirmwareVersionResponse;
                            if (versionResponse != null)
                            {
                                // There are always two chip entries, index 0 for chip 1 and index
                                // 1 for chip 2; ToZendenex reads them back by the same indexes.
                                SoftwareVersionData[] softwareList = new SoftwareVersionData[2];
                                // Byte size is banks times 32768, so 2 banks give 65536;
                                // ToZendenex divides it back into banks.
                                softwareList[0] = new SoftwareVersionData(versionResponse.SoftwareType1.ToString(CultureInfo.InvariantCulture), versionResponse.VersionChip1, versionResponse.BanksUsedChip1 * SoftwareBankSizeBytes, versionResponse.SoftwareIdChip1);
                                softwareList[1] = new SoftwareVersionData(versionResponse.SoftwareType2.ToString(CultureInfo.InvariantCulture), versionResponse.VersionChip2, versionResponse.BanksUsedChip2 * SoftwareBankSizeBytes, versionResponse.SoftwareIdChip2);

                                // Hardware type is written with ToString(), and ToZendenex parses
                                // it back with Enum.Parse into LegacyHardwareType, so the two must
                                // agree on the text form.
                                response = new ControllerRequestVersionResponse(sourceAddress, DetermineResponseTargetAddress(message.Port), new HardwareVersionData(versionResponse.HardwareType.ToString(), versionResponse.HardwareRevision.ToString(CultureInfo.InvariantCulture)), versionResponse.CurrentChip, softwareList, MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                            }
                            break;
                        }
                    // Breaking out with response null means a generic acknowledgement is still
                    // returned for this code.
                    case ZendenexFunctionCode.RequestRtuStatusCode:
                        // Handled when the events are sent through for ack/nak.
                        break;
                    case ZendenexFunctionCode.NetworkElementStatusCode:
                        {
                            NetworkElementStatusResponse statusResponse = payload as NetworkElementStatusResponse;
                            if (statusResponse != null)
                            {
                                switch (statusResponse.ResponseType)
                                {
                                    // Only the new RTU master code report is mapped; every other
                                    // status response type gets the generic ack.
                                    case NetworkElementStatusResponseType.NewRtuMasterCodeReport:
                                        NetworkElementNewRtuMasterCodeReport report = statusResponse as NetworkElementNewRtuMasterCodeReport;
                                        if (report != null)
                                        {
                                            response = new BaseStationNewRtuMasterKeyStatusResponse(sourceAddress, DetermineResponseTargetAddress(message.Port), report.MasterCode, MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                                        }
                                        break;
                                }
                            }
                            break;
                        }
                    case ZendenexFunctionCode.ControllerGetTimeSettingCode:
                        {
                            GetTimeZoneResponse getTimeZoneResponse = payload as GetTimeZoneResponse;
                            if (getTimeZoneResponse != null)
                            {
                                // Fields are copied one for one. ToZendenex builds a
                                // GetTimeZoneResponse from the same seven values in the same
                                // order.
                                response = new ControllerGetTimeZoneResponse(sourceAddress, DetermineResponseTargetAddress(message.Port), getTimeZoneResponse.TimeZoneNumber, getTimeZoneResponse.NormalOffset, getTimeZoneResponse.StartMonth, getTimeZoneResponse.StartDay, getTimeZoneResponse.EndMonth, getTimeZoneResponse.EndDay, getTimeZoneResponse.DaylightSavingOffset, MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                            }
                            break;
                        }
                    case ZendenexFunctionCode.CommunicationsCode:
                        {
                            CommunicationParametersResponse communicationsResponse = payload as CommunicationParametersResponse;
                            if (communicationsResponse != null)
                            {
                                // Both mapped blocks pass the raw Data through unchanged; any
                                // other block leaves response null.
                                switch (communicationsResponse.Block)
                                {
                                    case CommunicationsParameterBlock.ControllerScratchArea:
                                        response = new ControllerScratchDataResponse(sourceAddress, DetermineResponseTargetAddress(message.Port), communicationsResponse.Data, MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                                        break;
                                    case CommunicationsParameterBlock.ControllerAccessControl:
                                        response = new ControllerPasswordsResponse(sourceAddress, DetermineResponseTargetAddress(message.Port), communicationsResponse.Data, MessageFormat.ProtocolTranslationMessage, message.GetBytes());
                                        break;
                                }
                            }
                            break;
                        }
                    // Listed explicitly, but these codes are handled the same as any unmapped
                    // code: the generic ack below.
                    case ZendenexFunctionCode.ListMandatoryGmsRequestCode:
                    case ZendenexFunctionCode.UploadClearGmsCode:
                        break;
                }
            }

            // Fallback for every path that left response null: an ack with reason None, addressed
            // from sourceAddress.
            if (response == null)
            {
                response = new ResponseMessage(sourceAddress, DetermineResponseTargetAddress(message.Port), true, false, MessageType.Alarm, ReasonType.None, DateTime.UtcNow, MessageFormat.ProtocolTranslationMessage, message.GetBytes());
            }
            // Returned as a list, although this translator always yields exactly one message.
            List<Message> messageList = new List<Message>();
            messageList.Add(response);
            return messageList;
        }

        /// <summary>
        /// Converts an outgoing internal response into one device message, or returns null when the
        /// message is not a response to an alarm. A nak is reduced to a generic response carrying a
        /// code mapped from NakReason. An ack of one of four concrete types is rebuilt as its wire
        /// payload. Any other ack, or one whose data fails the checks, becomes a generic
        /// Acknowledge, sent as an RTU HighLevelResponse or a base HighLevelNetworkResponse
        /// depending on the addresses.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // The cast result is used without a null check, so callers are expected to pass
            // ResponseMessage instances.
            ResponseMessage responseMessage = message as ResponseMessage;
            // Acknowledge is kept for acks, including acks whose concrete type is not matched
            // below.
            ResponseCode responseCode = ResponseCode.Acknowledge;

            // Responses to anything other than alarms produce no device message; callers get null.
            if (responseMessage.ResponseToType != MessageType.Alarm)
                return null;

            if (!responseMessage.Ack)
            {
                // This mapping roughly inverts getReasonFromZendenexResponseCode: InvalidMessage →
                // InvalidRequest, NotFound → NotAvailable, CommunicationsError → InternalError.
                // Several reasons collapse onto one code. Any unlisted reason, including None,
                // becomes BaseDoesNotRespond, and that is also the code the inbound side maps to
                // None.
                switch (responseMessage.NakReason)
                {
                    case ReasonType.InvalidMessage:
                    case ReasonType.NotSupported:
                    case ReasonType.InvalidDataContent:
                    case ReasonType.InvalidData:
                    case ReasonType.OutputBankUnknown:
                    case ReasonType.OptimisticLockFailed:
                        responseCode = ResponseCode.InvalidRequest;
                        break;
                    case ReasonType.NotFound:
                    case ReasonType.EmcsBusy:
                        responseCode = ResponseCode.NotAvailable;
                        break;
                    case ReasonType.CommunicationsError:
                        responseCode = ResponseCode.InternalError;
                        break;
                    case ReasonType.OutputBankDriveStatus:
                        responseCode = ResponseCode.OutputBankDriveStatus;
                        break;
                    case ReasonType.OutputBankTooNearLimit:
                        responseCode = ResponseCode.OutputBankTooNearLimit;
                        break;
                    case ReasonType.OutputBankNotAvailable:
                        responseCode = ResponseCode.OutputBankNotAvailable;
                        break;
                    case ReasonType.OutputBankAuthenticationFailed:
                        responseCode = ResponseCode.OutputBankAuthenticationFailed;
                        break;
                    case ReasonType.OutputBankServiceCheckRequired:
                        responseCode = ResponseCode.OutputBankServiceCheckRequired;
                        break;
                    case ReasonType.NotEnoughRam:
                        responseCode = ResponseCode.NotEnoughRam;
                        break;
                    case ReasonType.TimeNotSet:
                        responseCode = ResponseCode.TimeNotSet;
                        break;
                    case ReasonType.DeviceMessageBufferFull:
                        responseCode = ResponseCode.DeviceMessageBufferFull;
                        break;
                    case ReasonType.CommandConflict:
                        responseCode = ResponseCode.CommandConflict;
                        break;
                    default:
                        responseCode = ResponseCode.BaseDoesNotRespond;
                        break;
                }
            }
            else
            {
                // Matches on the runtime type's simple name, so a subclass of these types has a
                // different name and takes the generic path. A matched case that fails its checks
                // also breaks out to the generic path.
                switch (message.GetType().Name)
                {
                    case "BaseStationLegacyGetControllerGroupStatusResponse":
                        {
                            BaseStationLegacyGetControllerGroupStatusResponse groupStatusResponse = responseMessage as BaseStationLegacyGetControllerGroupStatusResponse;
                            if (groupStatusResponse != null)
                            {
                                ControllerLegacyStatus[] statusList = groupStatusResponse.GraphicStatusList;
                                int firstControllerId = groupStatusResponse.FirstControllerId;
                                int lastControllerId = groupStatusResponse.LastControllerId;
                                // The buffer holds two bytes per site in the inclusive range.
                                // Sites 101 to 150 give 100 bytes, and site 105 lands at index 4:
                                // byte 8 holds the graphic status and byte 9 the communications
                                // status.
                                byte[] statusData = new byte[(lastControllerId - firstControllerId + 1) * 2];

                                if (statusList != null)
                                {
                                    foreach (ControllerLegacyStatus controllerStatus in statusList)
                                    {
                                        // Entries outside the range are dropped; sites with no
                                        // entry keep zero in both bytes.
                                        if (controllerStatus.SiteNumber >= firstControllerId && controllerStatus.SiteNumber <= lastControllerId)
                                        {
                                            int index = controllerStatus.SiteNumber - firstControllerId;
                                            statusData[index * 2] = (byte)controllerStatus.GraphicStatus;
                                            statusData[index * 2 + 1] = (byte)controllerStatus.CommunicationsStatus;
                                        }
                                    }
                                }

                                // Undoes the inbound shift: group 3 with offset 100 goes back to
                                // wire group 3 - 100 / 50 = 1. With offset zero the group id is
                                // sent unchanged.
                                if (ControllerOffset != 0)
                                {
                                    int groupId = groupStatusResponse.ControllerGroupId - ControllerOffset / 50;
                                    return new ZendenexMessage(NetworkElementType.Base, 0, 0, 0, false, false, new CpuGroupSummaryStatusResponse(groupId, statusData));
                                }
                                return new ZendenexMessage(NetworkElementType.Base, 0, 0, 0, false, false, new CpuGroupSummaryStatusResponse(groupStatusResponse.ControllerGroupId, statusData));
                            }
                            break;
                        }
                    case "ControllerRequestVersionResponse":
                        {
                            ControllerRequestVersionResponse versionResponse = responseMessage as ControllerRequestVersionResponse;
                            // Needs at least two software entries; only the first two are used,
                            // matching the two chips filled inbound.
                            if (versionResponse != null && versionResponse.SoftwareVersionList.Length >= 2)
                            {
                                SoftwareVersionData softwareChip1 = versionResponse.SoftwareVersionList[0];
                                SoftwareVersionData softwareChip2 = versionResponse.SoftwareVersionList[1];
                                string[] versionChip1 = softwareChip1.Version.Split('.');
                                string[] versionChip2 = softwareChip2.Version.Split('.');

                                // Each version must split on '.' into at least two parts, so
                                // "2.15" gives major 2 and minor 15. A version like "3" skips this
                                // case and sends the generic ack. Parts after the second are
                                // ignored.
                                if (versionChip1.Length >= 2 && versionChip2.Length >= 2)
                                {
                                    // Rounds byte sizes up to whole banks: 98304 bytes give 3;
                                    // 100000 bytes give 3, then 4 because 3 * 32768 ≠ 100000; 0
                                    // bytes give 0.
                                    int banksUsedChip1 = softwareChip1.SoftwareByteSize / SoftwareBankSizeBytes;
                                    int banksUsedChip2 = softwareChip2.SoftwareByteSize / SoftwareBankSizeBytes;
                                    if (banksUsedChip1 * SoftwareBankSizeBytes != softwareChip1.SoftwareByteSize)
                                        banksUsedChip1++;
                                    if (banksUsedChip2 * SoftwareBankSizeBytes != softwareChip2.SoftwareByteSize)
                                        banksUsedChip2++;

                                    // Enum.Parse, byte.Parse and int.Parse throw on text they
                                    // cannot read. Such an exception leaves this method rather
                                    // than falling back to the generic response.
                                    FirmwareVersionResponse firmwareResponse = new FirmwareVersionResponse(
                                        (LegacyHardwareType)Enum.Parse(typeof(LegacyHardwareType), versionResponse.HardwareVersionData.HardwareType),
                                        versionResponse.ActiveChip,
                                        byte.Parse(softwareChip1.SoftwareType, CultureInfo.InvariantCulture),
                                        byte.Parse(softwareChip2.SoftwareType, CultureInfo.InvariantCulture),
                                        int.Parse(versionChip1[0], CultureInfo.InvariantCulture),
                                        int.Parse(versionChip1[1], CultureInfo.InvariantCulture),
                                        int.Parse(versionChip2[0], CultureInfo.InvariantCulture),
                                        int.Parse(versionChip2[1], CultureInfo.InvariantCulture),
                                        banksUsedChip1,
                                        banksUsedChip2,
                                        softwareChip1.Id,
                                        softwareChip2.Id,
                                        int.Parse(versionResponse.HardwareVersionData.Revision, CultureInfo.InvariantCulture));

                                    return new ZendenexMessage(DetermineRtuNumber(message), 0, false, false, firmwareResponse);
                                }
                            }
                            break;
                        }
                    case "ControllerLegacyUploadGmsDataResponse":
                        {
                            ControllerLegacyUploadGmsDataResponse gmsDataResponse = responseMessage as ControllerLegacyUploadGmsDataResponse;
                            if (gmsDataResponse != null)
                            {
                                // The response data is passed through untouched as an RTU upload
                                // payload.
                                return new ZendenexMessage(DetermineRtuNumber(message), 0, false, false, new RtuUploadGmsDataResponse(gmsDataResponse.ResponseData));
                            }
                            break;
                        }
                    case "ControllerGetTimeZoneResponse":
                        {
                            ControllerGetTimeZoneResponse timeZoneResponse = responseMessage as ControllerGetTimeZoneResponse;
                            if (timeZoneResponse != null)
                            {
                                // Rebuilds the wire time-zone payload from the same seven fields,
                                // in the order ToOpenSolrovia reads them.
                                return new ZendenexMessage(DetermineRtuNumber(message), 0, false, false, new GetTimeZoneResponse(timeZoneResponse.TimeZoneNumber, timeZoneResponse.NormalOffset, timeZoneResponse.StartMonth, timeZoneResponse.StartDay, timeZoneResponse.EndMonth, timeZoneResponse.EndDay, timeZoneResponse.DaylightSavingOffset));
                            }
                            break;
                        }
                }
            }

            // Decides the generic response form. A controller source, or a workstation source
            // whose failed target is a controller (as set on inbound naks), is sent as an RTU
            // HighLevelResponse. Every other case is sent as a base network response.
            bool isRtu = false;
            if (responseMessage.LogicalSourceAddress.Type == NodeType.Controller)
            {
                isRtu = true;
            }
            else if (responseMessage.LogicalSourceAddress.Type == NodeType.Workstation)
            {
                // FailedTargetAddress is null on inbound acks, so it is checked before its Type is
                // read.
                if (responseMessage.FailedTargetAddress != null && responseMessage.FailedTargetAddress.Type == NodeType.Controller)
                    isRtu = true;
            }

            if (isRtu)
            {
                // Carries responseCode and the message's UtcTimestamp as an RTU-type response,
                // addressed by DetermineRtuNumber.
                return new ZendenexMessage(DetermineRtuNumber(message), 0, false, false, new HighLevelResponse(SolroviaDeviceType.Rtu, responseCode, 0, responseMessage.UtcTimestamp));
            }
            else
            {
                return GenerateBaseStationResponse(responseCode);
            }
        }

        /// <summary>
        /// Builds the base-station form of a generic response: a HighLevelNetworkResponse with the
        /// given code, addressed to the Base element with every other header field zero or false.
        /// It is public and static, so it needs no translator instance.
        /// </summary>
        public static ZendenexMessage GenerateBaseStationResponse(ResponseCode code)
        {
            return new ZendenexMessage(NetworkElementType.Base, 0, 0, 0, false, false, new HighLevelNetworkResponse(code));
        }

        #endregion

        #region Private

        #region Private static Methods

        /// <summary>
        /// Maps a wire response code to the internal reason used on inbound responses. Acknowledge
        /// and BaseDoesNotRespond both give None, and any code not listed also gives None, so a
        /// reason alone cannot tell those cases apart.
        /// </summary>
        private static ReasonType getReasonFromZendenexResponseCode(ResponseCode code)
        {
            ReasonType reason = ReasonType.None;

            switch (code)
            {
                case ResponseCode.InvalidRequest:
                    reason = ReasonType.InvalidMessage;
                    break;
                case ResponseCode.BaseDoesNotRespond:
                    reason = ReasonType.None;
                    break;
                case ResponseCode.Acknowledge:
                    reason = ReasonType.None;
                    break;
                case ResponseCode.NotAvailable:
                    reason = ReasonType.NotFound;
                    break;
                case ResponseCode.InternalError:
                    reason = ReasonType.CommunicationsError;
                    break;
                case ResponseCode.OutputBankDriveStatus:
                    reason = ReasonType.OutputBankDriveStatus;
                    break;
                case ResponseCode.TimeNotSet:
                    reason = ReasonType.TimeNotSet;
                    break;
                case ResponseCode.OutputBankTooNearLimit:
                    reason = ReasonType.OutputBankTooNearLimit;
                    break;
                case ResponseCode.OutputBankNotAvailable:
                    reason = ReasonType.OutputBankNotAvailable;
                    break;
                case ResponseCode.OutputBankAuthenticationFailed:
                    reason = ReasonType.OutputBankAuthenticationFailed;
                    break;
                case ResponseCode.OutputBankServiceCheckRequired:
                    reason = ReasonType.OutputBankServiceCheckRequired;
                    break;
                case ResponseCode.NotEnoughRam:
                    reason = ReasonType.NotEnoughRam;
                    break;
                case ResponseCode.DeviceMessageBufferFull:
                    reason = ReasonType.DeviceMessageBufferFull;
                    break;
                case ResponseCode.CommandConflict:
                    reason = ReasonType.CommandConflict;
                    break;
            }

            return reason;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Looks the port up when a port map was given. A missing map, or a port the map returns
        /// null for, falls back to a workstation address on this SystemId with zero ids, so the
        /// result is never null.
        /// </summary>
        private LogicalAddress DetermineResponseTargetAddress(int port)
        {
            LogicalAddress targetAddress = null;

            if (portLookup != null)
                targetAddress = portLookup.GetSourceAddress(port);

            if (targetAddress == null)
            {
                targetAddress = new LogicalAddress(SystemId, NodeType.Workstation, 0, OpenAlveVikType.WorkstationObject, 0);
            }
            return targetAddress;
        }

        #endregion

        /// <summary>
        /// Folds the sections of an RTU status reply into one SiteExtendedStatus, one section at a
        /// time. Each section is optional, and a null section leaves its arrays unset. Every state
        /// is a bitmask built by OR-ing bits from GetStatusBit. Each object is placed in its array
        /// at LogicalId - 1 and skipped when LogicalId exceeds the array length.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private static SiteExtendedStatus buildFullStatus(RtuStatusResponse statusResponse)
        {
            SiteExtendedStatus siteStatus = new SiteExtendedStatus();

            // We don't have a controller status.
            siteStatus.Controllers = new ControllerStatus[] { new ControllerStatus { LogicalId = 1, State = 0 } };

            // Panel data only adds tamper bits to the single controller entry created above;
            // without it the controller state stays 0.
            if (statusResponse.PanelStatusData != null)
            {
                if (statusResponse.PanelStatusData.MainUnitTamper)
                {
                    siteStatus.Controllers[0].State |= SolroviaStatusManager.GetStatusBit(ControllerEventType.Tamper);
                }
                if (statusResponse.PanelStatusData.MainUnitTamperIsolated)
                {
                    siteStatus.Controllers[0].State |= SolroviaStatusManager.GetStatusBit(ControllerEventType.TamperIsolated);
                }
            }

            if (statusResponse.InputStatusData != null)
            {
                // Builds a dictionary keyed by input number. Copying into a SortedDictionary makes
                // its values enumerate in key order.
                var statusData = statusResponse.InputStatusData.BuildInputStateDictionary();
                SortedDictionary<int, InputStatus> inputDictionary = new SortedDictionary<int, InputStatus>();

                foreach (KeyValuePair<int, InputState> pair in statusData)
                {
                    InputStatus currentInput = new InputStatus { LogicalId = pair.Key, State = 0 };

                    if (pair.Value.IsIsolated)
                        currentInput.State |= SolroviaStatusManager.GetStatusBit(InputEventType.Isolated);

                    // Only Secure, Unsecure and Soak add a mode bit; any other mode leaves just
                    // the isolation bit, if set.
                    switch (pair.Value.Mode)
                    {
                        case InputMode.Secure:
                            currentInput.State |= SolroviaStatusManager.GetStatusBit(InputEventType.Secure);
                            break;
                        case InputMode.Unsecure:
                            currentInput.State |= SolroviaStatusManager.GetStatusBit(InputEventType.Unsecured);
                            break;
                        case InputMode.Soak:
                            currentInput.State |= SolroviaStatusManager.GetStatusBit(InputEventType.Soak);
                            break;
                    }

                    inputDictionary.Add(currentInput.LogicalId, currentInput);
                }
                // Extended data adds battery-low and tamper bits and the transmitter level only
                // for inputs already present; extended entries for other ids are ignored.
                if (statusResponse.InputExtendedStatusData != null)
                {
                    var extendedState = statusResponse.InputExtendedStatusData.BuildInputExtendedStateDictionary();

                    foreach (InputStatus status in inputDictionary.Values)
                    {
                        if (extendedState.ContainsKey(status.LogicalId))
                        {
                            if (extendedState[status.LogicalId].IsBatteryLow)
                                status.State |= SolroviaStatusManager.GetStatusBit(InputEventType.BatteryLow);
                            if (extendedState[status.LogicalId].IsTamperActive)
                                status.State |= SolroviaStatusManager.GetStatusBit(InputEventType.Tamper);
                            status.TransmitterStatusLevel = extendedState[status.LogicalId].TransmitterStatusLevel;
                        }
                    }
                }

                // Sized by the number of inputs reported, not by the highest id.
                siteStatus.Inputs = new InputStatus[inputDictionary.Count];

                // A dictionary will ensure input 2 comes after input 1,
                // but it is indexed by logical id so cannot just use an enumerator.

                foreach (InputStatus status in inputDictionary.Values)
                {
                    // Each input is placed at LogicalId - 1 only when that fits. With ids 1, 2 and
                    // 5 the array has length 3: inputs 1 and 2 are placed, input 5 is skipped and
                    // the third slot stays null.
                    if (status.LogicalId <= siteStatus.Inputs.Count)
                        siteStatus.Inputs[status.LogicalId - 1] = status;
                }
            }

            if (statusResponse.OutputStatusData != null)
            {
                // Outputs follow the same rule as inputs, with length set by count and placement
                // by id, so dictionary order does not matter here.
                IDictionary<int, Solrovia.Emcs.Translation.Zendenex.Responses.OutputState> outputStateData = statusResponse.OutputStatusData.BuildOutputStateDictionary();
                siteStatus.Outputs = new OutputStatus[outputStateData.Count];

                foreach (KeyValuePair<int, Solrovia.Emcs.Translation.Zendenex.Responses.OutputState> pair in outputStateData)
                {
                    OutputStatus currentOutput = new OutputStatus { LogicalId = pair.Key, State = 0 };
                    // The isolated and active flags are independent, so an output can carry both
                    // bits.
                    if (pair.Value.IsIsolated)
                        currentOutput.State |= SolroviaStatusManager.GetStatusBit(OutputEventType.Isolated);

                    if (pair.Value.IsActive)
                        currentOutput.State |= SolroviaStatusManager.GetStatusBit(OutputEventType.On);

                    // A dictionary will ensure output 2 comes after output 1,
                    // but it is indexed by logical id so cannot just use an enumerator.
                    if (currentOutput.LogicalId <= siteStatus.Outputs.Count)
                        siteStatus.Outputs[currentOutput.LogicalId - 1] = currentOutput;
                }
            }

            // Readers and doors
            if (statusResponse.ReaderStatusData != null)
            {
                // All four arrays are sized by the reader count. DoorControllers is created here
                // but filled in the device section below, which uses its length as the upper
                // limit.
                var readerDoorDictionary = statusResponse.ReaderStatusData.BuildReaderStateDictionary();
                siteStatus.Readers = new ReaderStatus[readerDoorDictionary.Count];
                siteStatus.DoorControllers = new DoorControllerStatus[readerDoorDictionary.Count];
                siteStatus.Doors = new DoorStatus[readerDoorDictionary.Count];
                siteStatus.Egresses = new EgressStatus[readerDoorDictionary.Count];

                foreach (KeyValuePair<int, Solrovia.Emcs.Translation.Zendenex.Responses.ReaderDoorState> pair in readerDoorDictionary)
                {
                    // Door, egress and reader share the dictionary key as LogicalId, so the same
                    // id indexes all three arrays.
                    DoorStatus door = new DoorStatus { LogicalId = pair.Key, State = 0 };
                    EgressStatus egress = new EgressStatus { LogicalId = pair.Key, State = 0 };
                    ReaderStatus reader = new ReaderStatus { LogicalId = pair.Key, State = 0 };

                    // Each of the three state switches adds at most one bit; states not listed add
                    // none.
                    switch (pair.Value.ReaderStatus)
                    {
                        case ReaderState.Secure:
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.Secure);
                            break;
                        case ReaderState.Unsecure:
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.Unsecure);
                            break;
                    }
                    switch (pair.Value.DoorStatus)
                    {
                        case DoorState.Closed:
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.AjarAlarm);
                            break;
                        case DoorState.Open:
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.ForcedAlarm);
                            break;
                    }
                    switch (pair.Value.DoorStrikeStatus)
                    {
                        case DoorStrikeState.Locked:
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.StrikeBad);
                            break;
                        case DoorStrikeState.Unlocked:
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.StrikeIsolated);
                            break;
                    }

                    // Isolation flags are ORed in whatever the strike state is. Setting
                    // StrikeIsolated a second time leaves the mask unchanged.
                    if (pair.Value.IsDoorContactIsolated)
                        door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.ContactIsolated);
                    if (pair.Value.IsDoorStrikeIsolated)
                        door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.StrikeIsolated);

                    // When present, extended reader data is looked up by the door's id and adds
                    // further bits. Several flags set the same bit: either a disabled or an
                    // isolated contact input gives ContactIsolated.
                    if (statusResponse.ExtendedReaderStatusData != null)
                    {
                        DoorStatusMask readerStatus = statusResponse.ExtendedReaderStatusData.GetReaderStatus(door.LogicalId);
                        if (readerStatus.AjarAlarm)
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.AjarAlarm);
                        if (readerStatus.DoorContactInputDisabled)
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.ContactIsolated);
                        if (readerStatus.DoorContactInputIsolated)
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.ContactIsolated);
                        if (readerStatus.DoorContactInputTroubleAlarm)
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.ContactBad);

                        // The egress entry gets its only bit here; without extended data it stays
                        // 0.
                        if (readerStatus.EgressInputActive)
                            egress.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.HeldOpenAlarm);

                        if (readerStatus.ForcedAlarm)
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.ForcedAlarm);

                        // Readers get their only bit here, so without extended data every reader
                        // state is 0.
                        if (readerStatus.ReaderOffline)
                            reader.State |= SolroviaStatusManager.GetStatusBit(ReaderEventType.Offline);

                        if (readerStatus.StrikeInputActive)
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.StrikeBad);
                        if (readerStatus.StrikeInputDisabled)
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.StrikeIsolated);
                        if (readerStatus.StrikeInputIsolated)
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.StrikeIsolated);

                        // Any of the four unlock reasons marks the door Unsecure.
                        if (readerStatus.UnlockedOnCommand || readerStatus.UnlockedOnInput || readerStatus.UnlockedOnModeTask || readerStatus.UnlockedOnTimeSchedule)
                            door.State |= SolroviaStatusManager.GetStatusBit(DoorEventType.Unsecure);
                    }

                    // The same bounds rule as for inputs applies: an id above the array length is
                    // skipped.
                    if (door.LogicalId <= siteStatus.Doors.Count)
                        siteStatus.Doors[door.LogicalId - 1] = door;
                    if (egress.LogicalId <= siteStatus.Egresses.Count)
                        siteStatus.Egresses[egress.LogicalId - 1] = egress;
                    if (reader.LogicalId <= siteStatus.Readers.Count)
                        siteStatus.Readers[reader.LogicalId - 1] = reader;
                }
            }

            // Device status needs both the firmware list, which gives device types and their
            // attached devices, and the device status counts and flags. If either is missing,
            // IODevices is left unset.
            if (statusResponse.DeviceFirmwareVersionData != null && statusResponse.DeviceStatusData != null)
            {
                // A combination of these pieces of information can be used to find the status of any device.
                int iodevice = 1;
                // iodevice and doorController are declared outside the loop, so logical ids run on
                // across firmware entries: two I/O devices followed by one keypad give ids 1, 2
                // and 3.
                int doorController = 1;
                // Add only the devices with state count > 0
                List<IODeviceStatus> ioControllers = new List<IODeviceStatus>();

                var firmwareData = statusResponse.DeviceFirmwareVersionData.BuildFirmwareVersionDataList();

                // Here, iodevice tells us the count of possible devices on the controller,
                // the type of device as well.
                foreach (DeviceFirmwareData firmwareItem in firmwareData)
                {
                    StatusDeviceType deviceType;
                    OpenAlveVikType objectType;
                    int currentCount;

                    // Maps the three known device kinds to a status type, the matching count from
                    // the status data and an object type; other kinds are skipped.
                    switch (firmwareItem.DeviceType)
                    {
                        case SolroviaDeviceType.IODevice:
                            deviceType = StatusDeviceType.IoDevice;
                            currentCount = statusResponse.DeviceStatusData.IODeviceCount;
                            objectType = OpenAlveVikType.IoDeviceController;
                            break;
                        case SolroviaDeviceType.CardDevice:
                            deviceType = StatusDeviceType.CardDoorController;
                            currentCount = statusResponse.DeviceStatusData.CardDoorControllerCount;
                            objectType = OpenAlveVikType.CardDoorControllerObject;
                            break;
                        case SolroviaDeviceType.Keypad:
                            deviceType = StatusDeviceType.Keypad;
                            currentCount = statusResponse.DeviceStatusData.KeypadCount;
                            objectType = OpenAlveVikType.KeypadObject;
                            break;
                        default:
                            // This device isn't mapped.
                            continue;
                    }

                    // This doesn't seem to be what the unit is reporting.
                    if (firmwareItem.DeviceCount != currentCount)
                    {
                        // Skipping drops every device in this firmware entry, and no ids are used
                        // up for them.
                        continue;
                    }

                    // Obtain attached devices.
                    int port = 1;

                    // port restarts at 1 for each firmware entry and counts positions in its
                    // version list. The offline, tamper and isolated lookups are keyed on it,
                    // while the I/O device record stores the version item's own PhysicalPort and
                    // PhysicalAddress.
                    foreach (DeviceVersionData versionItem in firmwareItem.DeviceVersionList)
                    {
                        // Card doors are different ...
                        if (deviceType == StatusDeviceType.CardDoorController)
                        {
                            // Card door controllers take ids from their own counter and go into
                            // the DoorControllers array sized in the reader section. They get
                            // offline and tamper bits but no isolated bit.
                            DoorControllerStatus status = new DoorControllerStatus { LogicalId = doorController++ , State = 0 };
                        
                            if ( statusResponse.DeviceStatusData.IsOffline(deviceType, port) )
                                status.State |= SolroviaStatusManager.GetStatusBit(DoorControllerEventType.Offline);

                            if ( statusResponse.DeviceStatusData.IsTamperSet(deviceType, port))
                                status.State |= SolroviaStatusManager.GetStatusBit(DoorControllerEventType.Tamper);
                            
                            if (status.LogicalId <= siteStatus.DoorControllers.Count)
                                siteStatus.DoorControllers[status.LogicalId - 1] = status;
                        }
                        else
                        {
                            // Keypads and I/O devices share the iodevice counter and the
                            // ioControllers list and are told apart by DeviceType.
                            IODeviceStatus status = new IODeviceStatus
                                                        {
                                                            LogicalId = iodevice++,
                                                            State = 0,
                                                            DeviceType = objectType,
                                                            Port = versionItem.PhysicalPort,
                                                            Address = versionItem.PhysicalAddress,
                                                        };

                            if ( statusResponse.DeviceStatusData.IsOffline(deviceType, port))
                                status.State |= SolroviaStatusManager.GetStatusBit(IODeviceEventType.Offline);

                            if ( statusResponse.DeviceStatusData.IsTamperSet(deviceType, port) )
                                status.State |= SolroviaStatusManager.GetStatusBit(IODeviceEventType.Tamper);

                            if ( statusResponse.DeviceStatusData.IsIsolated(deviceType, port))
                                status.State |= SolroviaStatusManager.GetStatusBit(IODeviceEventType.Isolated);

                            ioControllers.Add(status);
                        }

                        // Incremented for every version item, whichever branch ran, so positions
                        // stay aligned with the list.
                        port++;
                    }
                }

                // Ids were given consecutively from 1 as items were added, so the array length
                // equals the highest id and each device lands at LogicalId - 1.
                siteStatus.IODevices = new IODeviceStatus[ioControllers.Count];
                foreach (IODeviceStatus status in ioControllers)
                {
                    if (status.LogicalId <= siteStatus.IODevices.Count)
                        siteStatus.IODevices[status.LogicalId - 1] = status;
                }
            }

            return siteStatus;
        }

        #endregion
    }
}
