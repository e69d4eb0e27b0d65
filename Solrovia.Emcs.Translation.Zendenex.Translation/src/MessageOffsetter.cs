/*
 * Shifts RTU numbers and dial group numbers inside Zendenex message payloads by a controller
 * offset, and works out which of two RTU number layouts, 1047 or 1011, a line card uses.
 * OffsetMessageContainingRtuNumber matches the payload's exact runtime type against a fixed set of
 * commands and responses. For a match it builds a new payload with each RTU number or group number
 * shifted, and wraps it in a new message that copies the original header fields; any other payload
 * comes back as the same message object. For the line card payloads that have two RTU number
 * layouts, it calls IsNewRtuFormat, which looks up the card's type in XML held by the current
 * protocol service configuration. DetermineRtuNumber turns a site LogicalAddress into an RTU
 * number by subtracting the offset and checking the range of the result. The class keeps no state
 * of its own; its only outside input is that configuration, which is read again on every format
 * check.
 */
using System;
using System.Linq;
using System.Text;
using Solrovia.Messaging;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Configuration;
using System.Xml;
using System.Globalization;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Only static methods with no fields, so each call depends only on its arguments and the
    /// configuration singleton, and the methods may be called in any order.
    /// </summary>
    static class MessageOffsetter
    {
        /// <summary>
        /// Determines the RTU number from a message.
        /// </summary>
        /// <param name="logicalAddress">
        /// The site address to convert.
        /// </param>
        /// <param name="controllerOffset">
        /// The offset of the controller.
        /// </param>
        /// <returns>
        /// The RTU number with the offset removed.
        /// </returns>
        static internal uint DetermineRtuNumber(LogicalAddress logicalAddress, int controllerOffset)
        {
            // Check for null.
            if (logicalAddress == null)
                throw new ArgumentNullException("logicalAddress");

            // Check it's a site address.
            if (logicalAddress.Type == NodeType.Site)
            {
                // It is the correct type, so return the main address.
                // We need to make sure we adjust it first.
                long rtuNumber = logicalAddress.NodeId - controllerOffset;

                // The offset is subtracted from the site's node id, so node 1050 with offset 1000
                // gives RTU 50. Node 500 with offset 1000 gives -500, which is rejected here
                // before the cast to uint further down.
                if (rtuNumber < 0)
                    throw new ArgumentOutOfRangeException(
                        string.Format("logicalAddress={0} offset={1}", logicalAddress, controllerOffset),
                        "logicalAddress.NodeId modified by offset is less than zero.");

                // The upper bound is inclusive: a difference of exactly 10000 passes and 10001
                // throws. Both range errors put the address and the offset into their text, so the
                // failing pair can be seen.
                if (rtuNumber > 10000)
                    throw new ArgumentOutOfRangeException(
                        string.Format("logicalAddress={0} offset={1}", logicalAddress, controllerOffset),
                        "logicalAddress.NodeId modified by offset is too large.");


                // The two checks above leave a value from 0 to 10000, which uint can hold, so the
                // cast keeps the value exactly.
                return (uint)rtuNumber;
            }

            // Any address whose Type is not NodeType.Site ends here, whatever its NodeId, so only
            // site addresses ever produce an RTU number.
            throw new ArgumentException("Address doesn't contain site address.", "logicalAddress");
        }

        /// <summary>
        /// Shifts the RTU number of an outgoing command by adding the offset: RTU 50 with offset
        /// 1000 becomes 1050, and a negative offset shifts it down. Two branches below add the
        /// offset inline instead and get the same result.
        /// </summary>
        static int getOffsetCommandRtuNumber(int rtuNumber, int offset)
        {
            return rtuNumber + offset;
        }

        /// <summary>
        /// Shifts an RTU number read from a response or report. It does the same addition as for
        /// commands, so RTU 50 with offset 1000 also becomes 1050 here.
        /// </summary>
        static int getOffsetResponseRtuNumber(int rtuNumber, int offset)
        {
            return rtuNumber + offset;
        }

        /// <summary>
        /// Shifts a group number by one group for each whole 50 of offset. The integer division
        /// truncates toward zero: offset 1000 adds 20, offset 75 adds 1, offset 49 adds nothing and
        /// offset -75 subtracts 1.
        /// </summary>
        static int getOffsetCommandGroupNumber(int groupNumber, int offset)
        {
            return groupNumber + (offset / 50);
        }

        /// <summary>
        /// Same group arithmetic for responses. The two Nip upload-accounts branches use it; there
        /// only the segment's group number changes, and the per-RTU account bytes are passed on as
        /// read.
        /// </summary>
        static int getOffsetResponseGroupNumber(int groupNumber, int offset)
        {
            return groupNumber + (offset / 50);
        }

        /// <summary>
        /// Dispatches on the payload's exact runtime type with ==, so a subclass of a listed type
        /// does not match and falls through unchanged. message and message.Payload must be
        /// non-null, because Payload.GetType() is called at once. Each branch reads the old payload
        /// and constructs a new one; the method itself assigns nothing to the input payload.
        /// </summary>
        static public ZendenexMessage OffsetMessageContainingRtuNumber(ZendenexMessage message, int offset, LogicalAddress baseStationAddress)
        {
            // Stays null when no branch matches. At the end, that null is the signal to return the
            // original message instead of a new one.
            IZendenexPayload offsetMessage = null;

            // Get the typeof the payload.
            Type currentPayloadType = message.Payload.GetType();

            // Enumerate through all the messages that we need to deal with.
            if (currentPayloadType == typeof(NipActivateRtuAccountCommand))
            {
                // Line number, alarm port, master code and session layer id are carried over as
                // read; only the RTU number moves by the offset.
                NipActivateRtuAccountCommand messageToOffset = (NipActivateRtuAccountCommand)message.Payload;

                offsetMessage = new NipActivateRtuAccountCommand(
                    messageToOffset.LineNumber,
                    getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset),
                    messageToOffset.AlarmPort,
                    messageToOffset.MasterCode,
                    messageToOffset.SessionLayerId);
            }
            else if (currentPayloadType == typeof(CcuActivateRtuAccountCommand))
            {
                CcuActivateRtuAccountCommand messageToOffset = (CcuActivateRtuAccountCommand)message.Payload;
                // If the session layer id or the master code is null, the new command is built
                // from the shifted RTU number alone, so the input's line mask and alarm port are
                // not carried over. The five-argument form is used only when both are present.
                if (messageToOffset.SessionLayerId == null || messageToOffset.MasterCode == null)
                {
                    // Create a new CcuActivateRtuAccountCommand payload for this new message.
                    offsetMessage = new CcuActivateRtuAccountCommand(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset));
                }
                else
                {
                    // Create a new CcuActivateRtuAccountCommand payload for this new message.
                    offsetMessage = new CcuActivateRtuAccountCommand(
                        messageToOffset.LineMask,
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset),
                        messageToOffset.AlarmPort,
                        messageToOffset.MasterCode,
                        messageToOffset.SessionLayerId);
                }
            }
            else if (currentPayloadType == typeof(NipDeactivateRtuAccountCommand))
            {
                // The line number passes through unchanged and the RTU number is shifted.
                NipDeactivateRtuAccountCommand messageToOffset = (NipDeactivateRtuAccountCommand)message.Payload;

                // Create a new payload for this new message.
                offsetMessage = new NipDeactivateRtuAccountCommand(
                    messageToOffset.LineNumber,
                    getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset));
            }
            else if (currentPayloadType == typeof(CpuRtuDialupBackupDetailsRequest))
            {
                CpuRtuDialupBackupDetailsRequest messageToOffset = (CpuRtuDialupBackupDetailsRequest)message.Payload;

                // AlarmOnlyLine is nullable. When it has a value, the value is passed on; when it
                // does not, the single-argument constructor is used, so the new request is also
                // built without one.
                if (messageToOffset.AlarmOnlyLine.HasValue)
                {
                    // Create a new payload for this new message.
                    offsetMessage = new CpuRtuDialupBackupDetailsRequest(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset),
                        messageToOffset.AlarmOnlyLine.Value);
                }
                else
                    offsetMessage = new CpuRtuDialupBackupDetailsRequest(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset));
            }
            else if (currentPayloadType == typeof(CpuRtuFullDetailsRequest))
            {
                // Only the RTU number is carried, shifted by the offset.
                CpuRtuFullDetailsRequest messageToOffset = (CpuRtuFullDetailsRequest)message.Payload;

                // Create a new payload for this new message.
                offsetMessage = new CpuRtuFullDetailsRequest(
                    getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset));
            }
            else if (currentPayloadType == typeof(CpuSendRtuDialStayOnlineTime))
            {
                // The stay-online time is copied unchanged next to the shifted RTU number.
                CpuSendRtuDialStayOnlineTime messageToOffset = (CpuSendRtuDialStayOnlineTime)message.Payload;

                // Create a new payload for this new message.
                offsetMessage = new CpuSendRtuDialStayOnlineTime(
                    getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset),
                    messageToOffset.StayOnlineTime);
            }
            else if (currentPayloadType == typeof(LineCardAcquireAccountCommand))
            {
                LineCardAcquireAccountCommand messageToOffset = (LineCardAcquireAccountCommand)message.Payload;

                // The payload gives the RTU number through two properties, RtuNumber1047 and
                // RtuNumber1011. Which one is read, and the flag passed to the new command, depend
                // on the card type that IsNewRtuFormat finds for this message's element number and
                // side.
                if (IsNewRtuFormat(baseStationAddress, message))
                {
                    offsetMessage = new LineCardAcquireAccountCommand(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber1047, offset),
                        true);
                }
                else
                {
                    // Cards whose configured type is "1011" land here. The number is read from
                    // RtuNumber1011, and false is passed with it.
                    offsetMessage = new LineCardAcquireAccountCommand(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber1011, offset),
                        false);
                }
            }
            else if (currentPayloadType == typeof(CcuUpdateMasterCodeCommand))
            {
                CcuUpdateMasterCodeCommand messageToOffset = (CcuUpdateMasterCodeCommand)message.Payload;

                // Adds the offset inline instead of through getOffsetCommandRtuNumber. The value
                // is the same, so RTU 50 with offset 1000 is still 1050.
                offsetMessage = new CcuUpdateMasterCodeCommand(
                    messageToOffset.RtuNumber + offset);
            }
            else if (currentPayloadType == typeof(CcuRtuConnectionCommand))
            {
                CcuRtuConnectionCommand messageToOffset = (CcuRtuConnectionCommand)message.Payload;

                // Connection command type and line pass through unchanged; the RTU number is
                // shifted inline, as in the branch above.
                offsetMessage = new CcuRtuConnectionCommand(
                    messageToOffset.ConnectionCommandType,
                    messageToOffset.Line,
                    messageToOffset.RtuNumber + offset);
            }
            else if (currentPayloadType == typeof(CpuRtuInitiateDialOutWithoutDialGroupCommand))
            {
                CpuRtuInitiateDialOutWithoutDialGroupCommand messageToOffset = (CpuRtuInitiateDialOutWithoutDialGroupCommand)message.Payload;

                // A null phone number selects the two-argument constructor, so the new command is
                // also built without a phone number; otherwise the number is passed on.
                if (messageToOffset.PhoneNumber == null)
                {
                    offsetMessage = new CpuRtuInitiateDialOutWithoutDialGroupCommand(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset),
                        messageToOffset.NoAlarmTime);
                }
                else
                {
                    offsetMessage = new CpuRtuInitiateDialOutWithoutDialGroupCommand(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset),
                        messageToOffset.NoAlarmTime, messageToOffset.PhoneNumber);
                }
            }
            else if (currentPayloadType == typeof(CpuRtuInitiateDialOutWithDialGroupCommand))
            {
                CpuRtuInitiateDialOutWithDialGroupCommand messageToOffset = (CpuRtuInitiateDialOutWithDialGroupCommand)message.Payload;

                // Same split on a null phone number as the dial-out command without a dial group.
                // The dial group itself is copied, not offset.
                if (messageToOffset.PhoneNumber == null)
                {
                    offsetMessage = new CpuRtuInitiateDialOutWithDialGroupCommand(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset),
                        messageToOffset.NoAlarmTime,
                        messageToOffset.DialGroup);
                }
                else
                {
                    offsetMessage = new CpuRtuInitiateDialOutWithDialGroupCommand(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset),
                        messageToOffset.NoAlarmTime,
                        messageToOffset.DialGroup,
                        messageToOffset.PhoneNumber);
                }
            }
            else if (currentPayloadType == typeof(NipSendNetworkAddressesToRtusCommand))
            {
                NipSendNetworkAddressesToRtusCommand messageToOffset = (NipSendNetworkAddressesToRtusCommand)message.Payload;

                // The command type is copied and only the RTU number is shifted.
                offsetMessage = new NipSendNetworkAddressesToRtusCommand(
                    messageToOffset.CommandType,
                    getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset));
            }
            else if (currentPayloadType == typeof(CpuDeactivateDialOnlyRtuCommand))
            {
                CpuDeactivateDialOnlyRtuCommand messageToOffset = (CpuDeactivateDialOnlyRtuCommand)message.Payload;

                offsetMessage = new CpuDeactivateDialOnlyRtuCommand(
                    getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset));
            }
            else if (currentPayloadType == typeof(CpuRequestRtuCommunicationsStatusCommand))
            {
                CpuRequestRtuCommunicationsStatusCommand messageToOffset = (CpuRequestRtuCommunicationsStatusCommand)message.Payload;

                offsetMessage = new CpuRequestRtuCommunicationsStatusCommand(
                    getOffsetCommandRtuNumber(messageToOffset.RtuNumber, offset));
            }
            else if (currentPayloadType == typeof(LineCardDownloadStatusRtuMasterCodeUpdate))
            {
                LineCardDownloadStatusRtuMasterCodeUpdate messageToOffset = (LineCardDownloadStatusRtuMasterCodeUpdate)message.Payload;

                // Same choice between 1047 and 1011 as the acquire-account branch. The master code
                // is copied in both cases.
                if (IsNewRtuFormat(baseStationAddress, message))
                {
                    offsetMessage = new LineCardDownloadStatusRtuMasterCodeUpdate(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber1047, offset),
                        messageToOffset.MasterCode,
                        true);
                }
                else
                {
                    offsetMessage = new LineCardDownloadStatusRtuMasterCodeUpdate(
                        getOffsetCommandRtuNumber(messageToOffset.RtuNumber1011, offset),
                        messageToOffset.MasterCode,
                        false);
                }
            }
            else if (currentPayloadType == typeof(CpuNipCardSummaryStatusResponse))
            {
                // Summary status responses carry a packed list of fixed-size entries. The list is
                // rebuilt entry by entry into a new buffer, so each entry's RTU number can be
                // shifted.
                CpuNipCardSummaryStatusResponse messageToOffset = (CpuNipCardSummaryStatusResponse)message.Payload;

                // The buffer is sized from the entry count at five bytes per entry, so 3 entries
                // need 15 bytes. With zero entries the loop does nothing and an empty array is
                // passed on.
                int entriesNumber = messageToOffset.NumberOfStatusEntries;

                // Need to recompute the raw data.
                byte[] newData = new byte[entriesNumber * 5];

                for (int entry = 0; entry < entriesNumber; entry++)
                {
                    NipCardSummaryStatus messageEntry =
                        messageToOffset.GetNipCardSummaryStatusEntry(entry);

                    // Each entry is constructed over newData at entry * 5, so entry 2 starts at
                    // byte 10. The property assignments carry the copied statuses, the line mask
                    // and the shifted RTU number into newData, which becomes the new response's
                    // data.
                    NipCardSummaryStatus offsetMessageEntry =
                        new NipCardSummaryStatus(
                            newData,
                            entry * 5)
                        {
                            CommunicationsStatus = messageEntry.CommunicationsStatus,
                            LineMask = messageEntry.LineMask,
                            RtuNumber = getOffsetResponseRtuNumber(
                                messageEntry.RtuNumber, offset),
                            SummaryStatus = messageEntry.SummaryStatus
                        };
                }

                // Card number, port flag, segment and last-block flag are copied; only the entry
                // data differs from the input.
                offsetMessage = new CpuNipCardSummaryStatusResponse(
                    messageToOffset.NipCardNumber,
                    messageToOffset.CpuPortA,
                    messageToOffset.Segment,
                    messageToOffset.LastBlock,
                    newData);
            }
            else if (currentPayloadType == typeof(CpuPstnCardSummaryStatusResponse))
            {
                // Same rebuild as the Nip summary, but with four bytes per entry and no line mask,
                // so entry 2 starts at byte 8.
                CpuPstnCardSummaryStatusResponse messageToOffset = (CpuPstnCardSummaryStatusResponse)message.Payload;

                int entriesNumber = messageToOffset.NumberOfStatusEntries;

                // Need to recompute the raw data.
                byte[] newData = new byte[entriesNumber * 4];

                for (int entry = 0; entry < entriesNumber; entry++)
                {
                    PstnCardSummaryStatus messageEntry =
                        messageToOffset.GetPstnCardSummaryStatusEntry(entry);

                    PstnCardSummaryStatus offsetMessageEntry =
                        new PstnCardSummaryStatus(
                            newData,
                            entry * 4)
                        {
                            CommunicationsStatus = messageEntry.CommunicationsStatus,
                            RtuNumber = getOffsetResponseRtuNumber(
                                messageEntry.RtuNumber, offset),
                            SummaryStatus = messageEntry.SummaryStatus
                        };
                }

                // All eight line control masks and all eight line status masks pass through
                // unchanged; only the per-entry RTU numbers in newData are shifted.
                offsetMessage = new CpuPstnCardSummaryStatusResponse(
                    messageToOffset.PstnCardNumber,
                    messageToOffset.CpuPortA,
                    messageToOffset.Line1ControlMask,
                    messageToOffset.Line2ControlMask,
                    messageToOffset.Line3ControlMask,
                    messageToOffset.Line4ControlMask,
                    messageToOffset.Line5ControlMask,
                    messageToOffset.Line6ControlMask,
                    messageToOffset.Line7ControlMask,
                    messageToOffset.Line8ControlMask,
                    messageToOffset.Line1StatusMask,
                    messageToOffset.Line2StatusMask,
                    messageToOffset.Line3StatusMask,
                    messageToOffset.Line4StatusMask,
                    messageToOffset.Line5StatusMask,
                    messageToOffset.Line6StatusMask,
                    messageToOffset.Line7StatusMask,
                    messageToOffset.Line8StatusMask,
                    newData);
            }
            else if (currentPayloadType == typeof(CpuBackupCardSummaryStatusResponse))
            {
                // Backup card summaries use the same four-byte entries as the Pstn summary, and
                // the same segment and last-block header as the Nip summary.
                CpuBackupCardSummaryStatusResponse messageToOffset = (CpuBackupCardSummaryStatusResponse)message.Payload;

                int entriesNumber = messageToOffset.NumberOfStatusEntries;

                // Need to recompute the raw data.
                byte[] newData = new byte[entriesNumber * 4];

                for (int entry = 0; entry < entriesNumber; entry++)
                {
                    BackupCardSummaryStatus messageEntry =
                        messageToOffset.GetBackupCardSummaryStatusEntry(entry);

                    BackupCardSummaryStatus offsetMessageEntry =
                        new BackupCardSummaryStatus(
                            newData,
                            entry * 4)
                        {
                            CommunicationsStatus = messageEntry.CommunicationsStatus,
                            RtuNumber = getOffsetResponseRtuNumber(
                                messageEntry.RtuNumber, offset),
                            SummaryStatus = messageEntry.SummaryStatus
                        };
                }

                offsetMessage = new CpuBackupCardSummaryStatusResponse(
                    messageToOffset.BackupCardNumber,
                    messageToOffset.CpuPortA,
                    messageToOffset.Segment,
                    messageToOffset.LastBlock,
                    newData);
            }
            else if (currentPayloadType == typeof(CpuRtuDialupBackupDetailsResponse))
            {
                CpuRtuDialupBackupDetailsResponse messageToOffset = (CpuRtuDialupBackupDetailsResponse)message.Payload;

                // A response about a single RTU: every field except the RTU number is passed
                // through, in constructor order.
                offsetMessage = new CpuRtuDialupBackupDetailsResponse(
                    getOffsetResponseRtuNumber(messageToOffset.RtuNumber, offset),
                    messageToOffset.NipCardNumber,
                    messageToOffset.CpuPortA,
                    messageToOffset.LineMask,
                    messageToOffset.ReportPort,
                    messageToOffset.SummaryStatus,
                    messageToOffset.CommunicationStatus,
                    messageToOffset.MasterCode,
                    messageToOffset.HighLevelId,
                    messageToOffset.DialType,
                    messageToOffset.FreeLines,
                    messageToOffset.PhoneNumber,
                    messageToOffset.StayOnlineTime);
            }
            else if (currentPayloadType == typeof(CpuFullRtuDetailsResponse))
            {
                CpuFullRtuDetailsResponse messageToOffset = (CpuFullRtuDetailsResponse)message.Payload;

                // Only the RTU number is shifted; card numbers, port flags, timers, phone number
                // and forward link are copied as read.
                offsetMessage = new CpuFullRtuDetailsResponse(
                    getOffsetResponseRtuNumber(messageToOffset.RtuNumber, offset),
                    messageToOffset.SystemTimer,
                    messageToOffset.NipCardNumber,
                    messageToOffset.NipCardOnCpuPortA,
                    messageToOffset.BackupCardNumber,
                    messageToOffset.BackupCardOnCpuPortA,
                    messageToOffset.PstnCardNumber,
                    messageToOffset.PstnCardOnCpuPortA,
                    messageToOffset.LineMask,
                    messageToOffset.ReportPort,
                    messageToOffset.SummaryStatus,
                    messageToOffset.CommunicationStatus,
                    messageToOffset.ActiveStatus,
                    messageToOffset.MasterCode,
                    messageToOffset.HighLevelId,
                    messageToOffset.DialType,
                    messageToOffset.DialTimer,
                    messageToOffset.PhoneNumber,
                    messageToOffset.StayOnlineTime,
                    messageToOffset.ForwardLink);
            }
            else if (currentPayloadType == typeof(NipActivateAccountResponse))
            {
                NipActivateAccountResponse messageToOffset = (NipActivateAccountResponse)message.Payload;

                // Line, active flag, CPU port, master code and high level id are copied unchanged
                // next to the shifted RTU number.
                offsetMessage = new NipActivateAccountResponse(
                    messageToOffset.Line,
                    getOffsetResponseRtuNumber(messageToOffset.RtuNumber, offset),
                    messageToOffset.CurrentlyActive,
                    messageToOffset.CpuPort,
                    messageToOffset.MasterCode,
                    messageToOffset.HighLevelId);
            }
            else if (currentPayloadType == typeof(NipDeactivateAccountResponse))
            {
                NipDeactivateAccountResponse messageToOffset = (NipDeactivateAccountResponse)message.Payload;

                offsetMessage = new NipDeactivateAccountResponse(
                    messageToOffset.Line,
                    getOffsetResponseRtuNumber(messageToOffset.RtuNumber, offset),
                    messageToOffset.CurrentlyActive);
            }
            else if (currentPayloadType == typeof(NetworkElementNewRtuMasterCodeReport))
            {
                NetworkElementNewRtuMasterCodeReport messageToOffset = (NetworkElementNewRtuMasterCodeReport)message.Payload;

                // Reports from a network element use the same card-type lookup as the line card
                // commands to pick RtuNumber1047 or RtuNumber1011, and pass the matching flag on.
                if (IsNewRtuFormat(baseStationAddress, message))
                    offsetMessage = new NetworkElementNewRtuMasterCodeReport(
                        getOffsetResponseRtuNumber(messageToOffset.RtuNumber1047, offset),
                        messageToOffset.MasterCode,
                        true);
                else
                    offsetMessage = new NetworkElementNewRtuMasterCodeReport(
                        getOffsetResponseRtuNumber(messageToOffset.RtuNumber1011, offset),
                        messageToOffset.MasterCode,
                        false);
            }
            else if (currentPayloadType == typeof(CcuUploadAccountsToCpuResponse))
            {
                CcuUploadAccountsToCpuResponse messageToOffset = (CcuUploadAccountsToCpuResponse)message.Payload;

                // Account entries are 17 bytes each, so 4 entries need 68 bytes and entry 3 starts
                // at byte 51.
                int entriesNumber = messageToOffset.NumberOfAccountEntries;

                // Need to recompute the raw data.
                byte[] newData = new byte[entriesNumber * 17];

                for (int entry = 0; entry < entriesNumber; entry++)
                {
                    CcuAccountsToCpu messageEntry =
                        messageToOffset.GetCcuAccountEntry(entry);

                    // I think it is ok to ignore this return value.
                    CcuAccountsToCpu offsetMessageEntry =
                        new CcuAccountsToCpu(
                            newData,
                            entry * 17)
                        {
                            RtuNumber = getOffsetResponseRtuNumber(
                                messageEntry.RtuNumber, offset),
                            SummaryStatus = messageEntry.SummaryStatus,
                            CurrentlyActive = messageEntry.CurrentlyActive,
                            CpuPort = messageEntry.CpuPort,
                            HighLevelId = messageEntry.HighLevelId,
                            LineMask = messageEntry.LineMask,
                            MasterCode = messageEntry.MasterCode
                        };
                }

                // The segment and last-segment markers are copied unchanged from the input.
                offsetMessage = new CcuUploadAccountsToCpuResponse(
                    messageToOffset.Segment,
                    messageToOffset.LastSegment,
                    newData);
            }
            else if (currentPayloadType == typeof(NipUploadAccountsToCpuResponse))
            {
                // This payload is parsed again from the original's raw bytes into a new instance
                // instead of being cast, and its values are read from that instance.
                NipUploadAccountsToCpuResponse messageToOffset = new NipUploadAccountsToCpuResponse(message.Payload.GetBytes());

                // Only the group number moves, by offset / 50 (offset 1000 adds 20). Line,
                // segments, entry count and the RTU account data bytes are passed on as read, so
                // no RTU number inside that data is shifted by this method.
                offsetMessage = new NipUploadAccountsToCpuResponse(
                    messageToOffset.Line,
                    messageToOffset.Segment,
                    messageToOffset.LastSegment,
                    getOffsetResponseGroupNumber(messageToOffset.GroupNumber, offset),
                    messageToOffset.NumberOfAccountEntries,
                    messageToOffset.GetRtuAccountData());
            }
            else if (currentPayloadType == typeof(CcuUploadAccountsToGmsResponse))
            {
                CcuUploadAccountsToGmsResponse messageToOffset = (CcuUploadAccountsToGmsResponse)message.Payload;

                // Same 17-byte layout as the upload to the Cpu. These entries carry active line
                // and network address type, and no summary status.
                int entriesNumber = messageToOffset.NumberOfAccountEntries;

                // Need to recompute the raw data.
                byte[] newData = new byte[entriesNumber * 17];

                for (int entry = 0; entry < entriesNumber; entry++)
                {
                    CcuAccountsToGms messageEntry =
                        messageToOffset.GetCcuAccountEntry(entry);

                    // I think it is ok to ignore this return value.
                    CcuAccountsToGms offsetMessageEntry =
                        new CcuAccountsToGms(
                            newData,
                            entry * 17)
                        {
                            RtuNumber = getOffsetResponseRtuNumber(
                                messageEntry.RtuNumber, offset),
                            CurrentlyActive = messageEntry.CurrentlyActive,
                            CpuPort = messageEntry.CpuPort,
                            HighLevelId = messageEntry.HighLevelId,
                            LineMask = messageEntry.LineMask,
                            MasterCode = messageEntry.MasterCode,
                            ActiveLine = messageEntry.ActiveLine,
                            NetworkAddressType = messageEntry.NetworkAddressType,
                        };
                }

                offsetMessage = new CcuUploadAccountsToGmsResponse(
                    messageToOffset.Segment,
                    messageToOffset.LastSegment,
                    newData);
            }
            else if (currentPayloadType == typeof(NipUploadAccountsToGmsResponse))
            {
                // Parsed again from raw bytes like the Nip upload to the Cpu, and likewise only
                // the group number is offset.
                NipUploadAccountsToGmsResponse messageToOffset = new NipUploadAccountsToGmsResponse(message.Payload.GetBytes());

                offsetMessage = new NipUploadAccountsToGmsResponse(
                    messageToOffset.Line,
                    messageToOffset.Segment,
                    messageToOffset.LastSegment,
                    getOffsetResponseGroupNumber(messageToOffset.GroupNumber, offset),
                    messageToOffset.NumberOfAccountEntries,
                    messageToOffset.GetRtuAccountData());
            }
            else if (currentPayloadType == typeof(CcuActivateAccountResponse))
            {
                CcuActivateAccountResponse messageToOffset = (CcuActivateAccountResponse)message.Payload;

                // Everything except the RTU number is copied in constructor order.
                offsetMessage = new CcuActivateAccountResponse(
                    getOffsetResponseRtuNumber(messageToOffset.RtuNumber, offset),
                    messageToOffset.CurrentlyActive,
                    messageToOffset.LineMask,
                    messageToOffset.CpuPort,
                    messageToOffset.MasterCode,
                    messageToOffset.HighLevelId);
            }
            else if (currentPayloadType == typeof(CcuListActiveRtusWithGraphicStatusResponse))
            {
                CcuListActiveRtusWithGraphicStatusResponse messageToOffset = (CcuListActiveRtusWithGraphicStatusResponse)message.Payload;

                // Active-RTU lists use four-byte entries: 5 entries take 20 bytes, and entry 4
                // starts at byte 16.
                int entriesNumber = messageToOffset.NumberOfAccountEntries;

                // Need to recompute the raw data.
                byte[] newData = new byte[entriesNumber * 4];

                for (int entry = 0; entry < entriesNumber; entry++)
                {
                    CcuActiveRtus messageEntry =
                        messageToOffset.GetCcuActiveRtuEntry(entry);

                    // I think it is ok to ignore this return value.
                    CcuActiveRtus offsetMessageEntry =
                        new CcuActiveRtus(
                            newData,
                            entry * 4)
                            {
                                RtuNumber = getOffsetResponseRtuNumber(messageEntry.RtuNumber, offset),
                                CurrentlyActiveOnBackupOrDialup = messageEntry.CurrentlyActiveOnBackupOrDialup,
                                CurrentlyActiveOnBackupOrDialupButNotActivated = messageEntry.CurrentlyActiveOnBackupOrDialupButNotActivated,
                                LineActiveMask = messageEntry.LineActiveMask,
                                SummaryStatus = messageEntry.SummaryStatus
                            };
                }

                offsetMessage = new CcuListActiveRtusWithGraphicStatusResponse(
                    messageToOffset.Segment,
                    messageToOffset.LastSegment,
                    newData);
            }
            else if (currentPayloadType == typeof(NipListActiveRtusWithGraphicStatusResponse))
            {
                // Parsed again from raw bytes, but unlike the Nip upload responses its entries are
                // rebuilt one by one, so each entry's RTU number is shifted.
                NipListActiveRtusWithGraphicStatusResponse messageToOffset = new NipListActiveRtusWithGraphicStatusResponse(message.Payload.GetBytes());

                int entriesNumber = messageToOffset.NumberOfAccountEntries;

                // Need to recompute the raw data.
                byte[] newData = new byte[entriesNumber * 4];

                for (int entry = 0; entry < entriesNumber; entry++)
                {
                    NipActiveRtus messageEntry =
                        messageToOffset.GetNipActiveRtuEntry(entry);

                    // I think it is ok to ignore this return value.
                    NipActiveRtus offsetMessageEntry =
                        new NipActiveRtus(
                            newData,
                            entry * 4)
                            {
                                RtuNumber = getOffsetResponseRtuNumber(messageEntry.RtuNumber, offset),
                                SummaryStatus = messageEntry.SummaryStatus,
                                CurrentlyActive = messageEntry.CurrentlyActive,
                                LineActiveMask = messageEntry.LineActiveMask
                            };
                }

                offsetMessage = new NipListActiveRtusWithGraphicStatusResponse(
                    messageToOffset.Segment,
                    messageToOffset.LastSegment,
                    newData);
            }

            // Generate the new message.
            if (offsetMessage != null)
            {
                // The new message copies element type, CPU card port, element number, port and the
                // internal and streaming flags from the input, with the new payload in place of
                // the old one.
                return new ZendenexMessage(
                    message.ElementType,
                    message.CpuCardPort,
                    message.ElementNumber,
                    message.Port,
                    message.IsInternalMessage,
                    message.IsStreamingMessage,
                    offsetMessage);
            }

            // No branch matched, so the caller gets back the same message object it passed in.
            return message;
        }

        /// <summary>
        /// Returns true, meaning the 1047 layout, when message is null. Otherwise the element
        /// number is used as the line card number, and side A is taken as the opposite of CpuBSide.
        /// </summary>
        static public bool IsNewRtuFormat(LogicalAddress baseStationAddress, ZendenexMessage message)
        {
            // For responses from the base station, assume that the messages are of the new type.
            if (message == null)
                return true;

            return isNewRtuFormat(baseStationAddress, message.ElementNumber, !message.CpuBSide);
        }

        static private bool isNewRtuFormat(LogicalAddress baseStationAddress, int lineCardNumber, bool sideA)
        {
            // Starts as true, so every path that finds no answer reports the new format: a null
            // base station address, empty configuration text, or no matching LineCardType node.
            bool returnValue = true;

            if (baseStationAddress == null)
                return true;

            // NodeId is cast to int and used as the base station number in the lookup path.
            int baseStationAddressNodeId = (int)baseStationAddress.NodeId;

            // The line card XML is read from the current configuration on every call and parsed
            // again each time.
            string lineCardsInformation = ProtocolServiceConfigurationMonitor.Current.LineCardsInformation;

            if (!String.IsNullOrEmpty(lineCardsInformation))
            {
                char cardSide = sideA ? 'A' : 'B';

                // For base station 7, side A and line card 3, the path is
                // /BaseStations/BaseStationEntry[BaseStationNumber='7']/LineCardEntry[Side='A' and
                // LineCardNumber='3']/LineCardType. The values are compared as text, so a stored
                // number written with leading zeros would not match.
                string lineCardTypeSelectionPath =
                    "/BaseStations/BaseStationEntry[BaseStationNumber='" + baseStationAddressNodeId.ToString()
                    + "']/LineCardEntry[Side='" + cardSide.ToString() + "' and LineCardNumber='"
                    + lineCardNumber.ToString(CultureInfo.InvariantCulture) + "']/LineCardType";

                XmlDocument lineCardsInformationXmlDocument = new XmlDocument();

                // LoadXml throws an XmlException if the configured text is not well-formed XML,
                // and nothing in this method catches it.
                lineCardsInformationXmlDocument.LoadXml(lineCardsInformation);

                XmlNode rootNode = lineCardsInformationXmlDocument.DocumentElement;

                // The path begins with a slash, so it is evaluated from the document root even
                // though it is run against the root element. If several entries match, the first
                // in document order is used.
                XmlNode lineCardTypeNode = rootNode.SelectSingleNode(lineCardTypeSelectionPath);

                if (lineCardTypeNode != null)
                {
                    // Only the exact text "1011" marks the old layout and returns false. Any other
                    // type text, including "1047" or "1011" with spaces around it, gives true.
                    switch (lineCardTypeNode.InnerText)
                    {
                        case "1011":
                            returnValue = false;
                            break;
                        default:
                            returnValue = true;
                            break;
                    }
                }
            }

            return returnValue;
        }
    }
}
