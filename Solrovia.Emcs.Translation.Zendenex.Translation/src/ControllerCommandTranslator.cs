/*
 * Translates outgoing controller command messages into legacy Zendenex messages. ToZendenex tests
 * the message against each supported command type in turn, builds a legacy payload for the first
 * match, and wraps it in a ZendenexMessage addressed by RTU number and by a port derived from the
 * source address. A few branches build and return their message directly instead of going through
 * the shared tail. The static helpers map flags, memory models, licenses, panel settings, hash
 * types, card records and shift times between the two models, several of them as overload pairs,
 * one for each direction. The port map is the only field this class adds to its base.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Solrovia.Core.Contracts;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Commands.Access;
using Solrovia.Emcs.Translation.Zendenex.Commands.Reader;
using Solrovia.Emcs.Translation.Zendenex.Commands.Rtu;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Streaming;
using Solrovia.Messaging;
using Solrovia.Messaging.Commands.Controller;
using Solrovia.Commands.CommandsCommon.Legacy;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
	/// <summary>
	/// Turns controller command messages into legacy Zendenex messages. ToZendenex returns null when
	/// a command has no legacy counterpart, so callers must expect null.
	/// </summary>
	internal class ControllerCommandTranslator : CommandTranslatorBase
	{
		/// <summary>
		/// Port-to-address map, kept here as well as in the base so that
		/// DetermineResponseTargetAddress can query it. It may be null, and that method checks for
		/// this before each lookup.
		/// </summary>
		readonly SourcePortMap portLookup;

		/// <summary>
		/// The same port map goes to the base class and into the local field. The base receives
		/// null as its fourth argument.
		/// </summary>
		public ControllerCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
			: base(controllerOffset, systemId, portLookup, null)
		{
			this.portLookup = portLookup;
		}

		/// <summary>
		/// Looks up the address stored for a port and returns it. If the map is null or holds
		/// nothing for the port, it builds a legacy controller address for this SystemId instead.
		/// That fallback has realm, object type and object id all set to 0, so the result is never
		/// null.
		/// </summary>
		LogicalAddress DetermineResponseTargetAddress(int port)
		{
			LogicalAddress result = null;

			if (this.portLookup != null)
				result = this.portLookup.GetSourceAddress(port);

			if (result == null)
			{
				// There is no reply source address stored for this port yet.
				// Use the default controller address.
				result = new LogicalAddress(
					systemId: SystemId,
					nodeType: NodeType.LegacyController,
					realmId: 0,
					objectType: 0,
					objectId: 0);
			}

			return result;
		}

		/// <summary>
		/// Copies the seven named delete options bit by bit into the legacy flag type. Any bit
		/// outside these seven is dropped. For example, DeleteOffline | PowerUpAtStart yields the
		/// legacy DeleteOffline | PowerUpAtStart, and 0 yields 0.
		/// </summary>
		static DeleteAccessOptions convertDeleteAccessDatabaseFlags(DeleteAllOptions flags)
		{
			DeleteAccessOptions newflags = 0;
			if ((flags & DeleteAllOptions.DeleteOffline) != 0)
				newflags |= DeleteAccessOptions.DeleteOffline;
			if ((flags & DeleteAllOptions.RestrictDuress) != 0)
				newflags |= DeleteAccessOptions.RestrictDuress;
			if ((flags & DeleteAllOptions.ClearTamperAlarms) != 0)
				newflags |= DeleteAccessOptions.ClearTamperAlarms;
			if ((flags & DeleteAllOptions.ClearRealmTamperAlarms) != 0)
				newflags |= DeleteAccessOptions.ClearRealmTamperAlarms;
			if ((flags & DeleteAllOptions.PowerUpAtStart) != 0)
				newflags |= DeleteAccessOptions.PowerUpAtStart;
			if ((flags & DeleteAllOptions.LocalTamperAlarms) != 0)
				newflags |= DeleteAccessOptions.LocalTamperAlarms;
			if ((flags & DeleteAllOptions.DoubleSwipeTest) != 0)
				newflags |= DeleteAccessOptions.DoubleSwipeTest;
			return newflags;
		}

		/// <summary>
		/// Reverse of the overload above: copies the same seven named bits from the legacy flags
		/// back to DeleteAllOptions and drops any other bits. A set of these seven flags therefore
		/// survives a round trip through both overloads unchanged.
		/// </summary>
		static DeleteAllOptions convertDeleteAccessDatabaseFlags(DeleteAccessOptions flags)
		{
			DeleteAllOptions newflags = 0;
			if ((flags & DeleteAccessOptions.DeleteOffline) != 0)
				newflags |= DeleteAllOptions.DeleteOffline;
			if ((flags & DeleteAccessOptions.RestrictDuress) != 0)
				newflags |= DeleteAllOptions.RestrictDuress;
			if ((flags & DeleteAccessOptions.ClearTamperAlarms) != 0)
				newflags |= DeleteAllOptions.ClearTamperAlarms;
			if ((flags & DeleteAccessOptions.ClearRealmTamperAlarms) != 0)
				newflags |= DeleteAllOptions.ClearRealmTamperAlarms;
			if ((flags & DeleteAccessOptions.PowerUpAtStart) != 0)
				newflags |= DeleteAllOptions.PowerUpAtStart;
			if ((flags & DeleteAccessOptions.LocalTamperAlarms) != 0)
				newflags |= DeleteAllOptions.LocalTamperAlarms;
			if ((flags & DeleteAccessOptions.DoubleSwipeTest) != 0)
				newflags |= DeleteAllOptions.DoubleSwipeTest;
			return newflags;
		}

		/// <summary>
		/// Maps the 1K, 2K, 4K and 8K model types one to one onto the legacy controller memory
		/// models. Any other value falls back to the 4K model instead of raising an error.
		/// </summary>
		static ControllerMemoryModel convertMemoryModel(ModelType model)
		{
			switch (model)
			{
				case ModelType.Model1K:
					return ControllerMemoryModel.MemoryModel1K;

				case ModelType.Model2K:
					return ControllerMemoryModel.MemoryModel2K;

				case ModelType.Model4K:
					return ControllerMemoryModel.MemoryModel4K;

				case ModelType.Model8K:
					return ControllerMemoryModel.MemoryModel8K;

				default:
					return ControllerMemoryModel.MemoryModel4K;
			}
		}

		/// <summary>
		/// Reverse mapping of the memory model. As in the forward direction, an unknown legacy
		/// model becomes Model4K, so both directions share the same default.
		/// </summary>
		static ModelType convertMemoryModel(ControllerMemoryModel model)
		{
			switch (model)
			{
				case ControllerMemoryModel.MemoryModel1K:
					return ModelType.Model1K;

				case ControllerMemoryModel.MemoryModel2K:
					return ModelType.Model2K;

				case ControllerMemoryModel.MemoryModel4K:
					return ModelType.Model4K;

				case ControllerMemoryModel.MemoryModel8K:
					return ModelType.Model8K;

				default:
					return ModelType.Model4K;
			}

		}

		/// <summary>
		/// Wraps a legacy card block message as a controller command. A broadcast message gets a
		/// null target address with Broadcast set, and any other message is sent to siteAddress.
		/// The raw bytes of the legacy message travel on as Payload, and Cards holds at most one
		/// card, taken from cardRange.
		/// </summary>
		static ControllerLegacyCardBlockCommand buildBlockCommand(ZendenexMessage message, LogicalAddress siteAddress, 
			LogicalAddress sourceAddress, RangeOfCardsRecord cardRange)
		{
			// Convert legacy card block command
			ControllerLegacyCardBlockCommand cbCommand = new ControllerLegacyCardBlockCommand();
			// The target address and the Broadcast flag both come from message.IsBroadcast, so the
			// two always agree.
			cbCommand.LogicalTargetAddress = message.IsBroadcast ? null : siteAddress;
			cbCommand.LogicalSourceAddress = sourceAddress;
			// The time to live is chosen from the legacy function code, so commands with different
			// function codes can expire at different times.
			cbCommand.TimeToLive = DetermineCommandTimeToLive(message.FunctionCode);
			cbCommand.ObjectId = 1;
			cbCommand.Restore = false;
			cbCommand.Broadcast = message.IsBroadcast;
			cbCommand.Cause = CauseType.AutomaticCommand;
			cbCommand.Format = MessageFormat.Legacy;
			cbCommand.Payload = message.GetBytes();

			cbCommand.Cards = buildCardNumbers(cardRange);
			return cbCommand;
		}

		/// <summary>
		/// Same construction as buildBlockCommand, but it yields a card expire command. The target
		/// address, time to live, object id 1, automatic cause, legacy format, payload bytes and
		/// the single-card list are all derived the same way.
		/// </summary>
		static ControllerLegacyCardExpireCommand buildExpireCommand(ZendenexMessage message, LogicalAddress siteAddress,
			LogicalAddress sourceAddress, RangeOfCardsRecord cardRange)
		{
			// Convert legacy card expire command
			ControllerLegacyCardExpireCommand cbCommand = new ControllerLegacyCardExpireCommand();
			cbCommand.LogicalTargetAddress = message.IsBroadcast ? null : siteAddress;
			cbCommand.LogicalSourceAddress = sourceAddress;
			cbCommand.TimeToLive = DetermineCommandTimeToLive(message.FunctionCode);
			cbCommand.ObjectId = 1;
			cbCommand.Restore = false;
			cbCommand.Broadcast = message.IsBroadcast;
			cbCommand.Cause = CauseType.AutomaticCommand;
			cbCommand.Format = MessageFormat.Legacy;
			cbCommand.Payload = message.GetBytes();

			cbCommand.Cards = buildCardNumbers(cardRange);
			return cbCommand;
		}

		/// <summary>
		/// Turns minutes since midnight into a DateTime on day one of the calendar (tick 0, local
		/// kind), keeping only the time of day that matters. For example, 540 gives 09:00. Values
		/// of 1440 or more are not clamped and spill into the next day: 1440 gives 00:00 on day
		/// two.
		/// </summary>
		static DateTime buildStartShiftTime(int minutesFromDayStart)
		{
			return new DateTime(0, DateTimeKind.Local) + new TimeSpan(0, minutesFromDayStart, 0);
		}

		/// <summary>
		/// End times of 1440 minutes or more are clamped to 23:59 on the same base day, so a shift
		/// ending at midnight stays on day one. For example, 1440 gives 23:59 and 1020 gives 17:00
		/// through buildStartShiftTime.
		/// </summary>
		static DateTime buildEndShiftTime(int minutesFromDayStart)
		{
			if (minutesFromDayStart >= 1440)
				return new DateTime(0, DateTimeKind.Local) + new TimeSpan(23, 59, 0);
			else
				return buildStartShiftTime(minutesFromDayStart);
		}

		/// <summary>
		/// Builds ten schedule entries in fixed order: Sunday through Saturday, then holidays 1 to
		/// 3. Each entry has three shifts. Every shift value is multiplied by 10 before conversion,
		/// which makes it a count of ten-minute steps. For example, a start of 51 becomes 510
		/// minutes, which is 08:30, and an end of 144 becomes 1440 minutes, which is clamped to
		/// 23:59.
		/// </summary>
		static LegacyTimeScheduleEntry[] buildTimeScheduleEntries(UpdateCardTimeZoneConfigurationCommand updateTimezone)
		{
			var entries = new LegacyTimeScheduleEntry[]
			{
				// Sunday
				new LegacyTimeScheduleEntry
				{
					// Start and end use different builders. Only the end is clamped at 1440
					// minutes, so an end of 144 means 23:59 while a start of 144 would land on
					// 00:00 of the next day.
					StartTimeShift1 = buildStartShiftTime(updateTimezone.SundayShift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.SundayShift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.SundayShift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.SundayShift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.SundayShift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.SundayShift3End * 10),
				},

				// Monday
				new LegacyTimeScheduleEntry
				{
					StartTimeShift1 = buildStartShiftTime(updateTimezone.MondayShift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.MondayShift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.MondayShift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.MondayShift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.MondayShift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.MondayShift3End * 10),
				},

				// Tuesday
				new LegacyTimeScheduleEntry
				{
					StartTimeShift1 = buildStartShiftTime(updateTimezone.TuesdayShift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.TuesdayShift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.TuesdayShift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.TuesdayShift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.TuesdayShift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.TuesdayShift3End * 10),
				},

				// Wednesday
				new LegacyTimeScheduleEntry
				{
					StartTimeShift1 = buildStartShiftTime(updateTimezone.WednesdayShift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.WednesdayShift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.WednesdayShift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.WednesdayShift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.WednesdayShift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.WednesdayShift3End * 10),
				},

				// Thursday
				new LegacyTimeScheduleEntry
				{
					StartTimeShift1 = buildStartShiftTime(updateTimezone.ThursdayShift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.ThursdayShift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.ThursdayShift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.ThursdayShift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.ThursdayShift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.ThursdayShift3End * 10),
				},

				// Friday
				new LegacyTimeScheduleEntry
				{
					StartTimeShift1 = buildStartShiftTime(updateTimezone.FridayShift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.FridayShift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.FridayShift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.FridayShift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.FridayShift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.FridayShift3End * 10),
				},

				// Saturday
				new LegacyTimeScheduleEntry
				{
					StartTimeShift1 = buildStartShiftTime(updateTimezone.SaturdayShift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.SaturdayShift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.SaturdayShift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.SaturdayShift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.SaturdayShift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.SaturdayShift3End * 10),
				},

				// Holiday 1
				new LegacyTimeScheduleEntry
				{
					StartTimeShift1 = buildStartShiftTime(updateTimezone.Holiday1Shift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.Holiday1Shift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.Holiday1Shift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.Holiday1Shift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.Holiday1Shift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.Holiday1Shift3End * 10),
				},

				// Holiday 2 
				new LegacyTimeScheduleEntry
				{
					StartTimeShift1 = buildStartShiftTime(updateTimezone.Holiday2Shift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.Holiday2Shift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.Holiday2Shift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.Holiday2Shift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.Holiday2Shift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.Holiday2Shift3End * 10),
				},

				// Holiday 3
				new LegacyTimeScheduleEntry
				{
					StartTimeShift1 = buildStartShiftTime(updateTimezone.Holiday3Shift1Start * 10), EndTimeShift1 = buildEndShiftTime(updateTimezone.Holiday3Shift1End * 10),
					StartTimeShift2 = buildStartShiftTime(updateTimezone.Holiday3Shift2Start * 10), EndTimeShift2 = buildEndShiftTime(updateTimezone.Holiday3Shift2End * 10),
					StartTimeShift3 = buildStartShiftTime(updateTimezone.Holiday3Shift3Start * 10), EndTimeShift3 = buildEndShiftTime(updateTimezone.Holiday3Shift3End * 10),
				},
			};
			return entries;
		}

		/// <summary>
		/// Converts every user card record into a legacy card record. Each card keeps its facility,
		/// issue, 64-bit code, PIN, user type as a group id, and blocked and expired flags. Its
		/// reader time zones become an access list.
		/// </summary>
		static LegacyCardRecord[] buildCardRecords(UpdateCardConfigurationCommand updateCards)
		{
			List<LegacyCardRecord> cardRecords = new List<LegacyCardRecord>();
			// updateCards.Records must be enumerable. An empty set yields an empty array.
			foreach (var userCard in updateCards.Records)
			{
				List<LegacyAccessLevelEntry> accessLevels = new List<LegacyAccessLevelEntry>();
				if (userCard.ReaderTimeZones != null)
				{
					// Reader ids are 1-based positions in ReaderTimeZones. The counter advances
					// even for skipped entries, so a zero schedule leaves a gap in the ids. For
					// example, [0, 5, 0, 7] gives reader 2 with schedule 5 and reader 4 with
					// schedule 7.
					int readerId = 0;
					foreach (var timeScheduleRef in userCard.ReaderTimeZones)
					{
						readerId++;
						// A schedule reference of 0 produces no access entry for that reader.
						if (timeScheduleRef != 0)
						{
							accessLevels.Add(new LegacyAccessLevelEntry { ReaderId = readerId, ScheduleId = timeScheduleRef });
						}
					}
				}

				// If ReaderTimeZones was null, Access is an empty array rather than null.
				var cardRecord = new LegacyCardRecord
				{
					Facility = userCard.CardNumber.Facility,
					Issue = userCard.CardNumber.Issue,
					Code = (long)userCard.CardNumber.CardNumber64,
					UserPin = userCard.Pin,
					GroupId = (int)userCard.UserType,
					IsBlocked = userCard.Blocked,
					IsExpired = userCard.Expired,
					Access = accessLevels.ToArray()
				};
				cardRecords.Add(cardRecord);
			}
			return cardRecords.ToArray();
		}

		/// <summary>
		/// Returns an empty array when cardRanges is null. Otherwise it returns exactly one legacy
		/// card number, built from the record's CardNumber, so only the card named in the range
		/// record is carried over.
		/// </summary>
		static LegacyCardNumber[] buildCardNumbers(RangeOfCardsRecord cardRanges)
		{
			List<LegacyCardNumber> cardNumbers = new List<LegacyCardNumber>();

			if (cardRanges != null)
			{
				var cardRec = new LegacyCardNumber
				{
					Facility = cardRanges.CardNumber.Facility,
					Issue = cardRanges.CardNumber.Issue,
					Code = (long)cardRanges.CardNumber.CardNumber64
				};
				cardNumbers.Add(cardRec);
			}
			return cardNumbers.ToArray();
		}

		/// <summary>
		/// Controller commands are translated towards the panel only. An incoming one is not
		/// handled here and is left to the untranslated-command fallback.
		/// </summary>
		public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
		{
			return null;
		}

		/// <summary>
		/// Translates one outgoing command. An else-if chain tests the message type. Most branches
		/// only set payload, and the common tail then wraps it. Restart, status request and GMS
		/// download branches return their own message early. A recognised type that still leaves
		/// payload null, such as an unmapped license, ends as null at the tail.
		/// </summary>
		public override ZendenexMessage ToZendenex(Message message)
		{
			// This method converts Command and Request messages
			// to legacy zendenex messages.
			CommandMessage command = message as CommandMessage;

			// The port is computed from the source address once, before the type tests, and every
			// message returned below uses it, except the GMS download, which uses port 0.
			int port = DeterminePortNumber(message.LogicalSourceAddress);
			IZendenexPayload payload = null;

			// Only an indefinite isolate is supported. A restore maps to a deisolate of the
			// controller tamper alarm, and an isolate with a duration throws rather than returning
			// null.
			if (message is ControllerIsolateTamperCommand)
			{
				ControllerIsolateTamperCommand cmd = command as ControllerIsolateTamperCommand;
				if (cmd != null)
				{
					if (cmd.Restore)
					{
						//isolate off
						payload = new DeisolateDeviceCommand(SolroviaDeviceType.Controller, InternalAlarmType.TamperAlarm,
							cmd.ObjectId);
					}
					else
					{
						if (!cmd.IsolateTime.HasValue)
						{
							//isolate on, unlimited
							payload = new IsolateDeviceCommand(SolroviaDeviceType.Controller, InternalAlarmType.TamperAlarm,
								cmd.ObjectId);
						}
						else
						{
							throw new ArgumentOutOfRangeException("message", "Translation error: Cannot isolate a tamper for a period of time");
						}
					}
				}
			}

			else if (message is ControllerRestartCommand)
			{
				ControllerRestartCommand cmd = command as ControllerRestartCommand;
				if (cmd != null)
				{
					// Restart returns at once with a soft reset that carries the version numbers.
					// The hard reset types only pick a chip and continue to the shared tail. Every
					// other restart type resets the legacy system security chip.
					switch (cmd.RestartType)
					{
						// This early return uses the DetermineRtuNumber overload that takes the
						// whole message, while the shared tail uses the one that takes the target
						// address.
						case ControllerRestartType.Restart:
							//soft reset
							return new ZendenexMessage(
								DetermineRtuNumber(message),
								port,
								false,
								false,
								new SoftwareResetCommand(SolroviaDeviceType.Controller, (byte)cmd.VersionNumberMajor, (byte)cmd.VersionNumberMinor)
							);
						case ControllerRestartType.HardResetGenericSystem:
							payload = new SoftwareResetCommand(RestartChipType.LegacySystemChip);
							break;
						case ControllerRestartType.HardResetMasterSystem:
							payload = new SoftwareResetCommand(RestartChipType.MasterChip);
							break;
						default:
							payload = new SoftwareResetCommand(RestartChipType.LegacySystemSecurityChip);
							break;
					}
				}
			}

			else if (message is ControllerMasterKeyCommand)
			{
				ControllerMasterKeyCommand cmd = command as ControllerMasterKeyCommand;
				if (cmd != null)
				{
					payload = new SetMasterKeyCommand(cmd.MasterKey);
				}
			}

			else if (message is ControllerConfigurationChangeNotifyCommand)
			{
				ControllerConfigurationChangeNotifyCommand cmd = command as ControllerConfigurationChangeNotifyCommand;
				if (cmd != null)
				{
					// eraseOnDownload is true only when the notification reports that
					// configuration mode was entered. Every other notify type sends false.
					bool configurationMode = (cmd.NotifyType == ConfigurationChangeType.ConfigurationModeEntered);

					payload = new ConfigChangeNotifyCommand(
						upload: false,
						eraseOnDownload: configurationMode,
						uploadFromChip2: false,
						preventConversions: false,
						fileName: cmd.Identifier);
				}
			}

			else if (message is ControllerConfigurationUploadCommand)
			{
				ControllerConfigurationUploadCommand cmd = command as ControllerConfigurationUploadCommand;
				if (cmd != null)
				{
					//notification of upload
					payload = new ConfigChangeNotifyCommand(
						upload: true,
						eraseOnDownload: false,
						uploadFromChip2: false,
						preventConversions: cmd.PreventConversions,
						fileName: cmd.Identifier);
				}
			}

			else if (message is ControllerRequestStatusCommand)
			{
				ControllerRequestStatusCommand cmd = command as ControllerRequestStatusCommand;
				if (cmd != null)
				{
					// The three universal status types are requested as uploads of fixed file
					// names. Any other status type falls through to a streaming RTU status
					// request. All four paths return directly and pass true as the fourth
					// constructor argument, where the shared tail passes false.
					if (cmd.StatusType == SiteStatusType.Universal1000Short)
					{
						//request short status
						return new ZendenexMessage(
							DetermineRtuNumber(message),
							port,
							false,
							true,
							new ConfigChangeNotifyCommand(
								upload: true,
								eraseOnDownload: false,
								uploadFromChip2: false,
								preventConversions: false,
								fileName: "SHORT.STS"
							)
						);
					}
					else if (cmd.StatusType == SiteStatusType.Universal1000Extended)
					{
						//request long status
						return new ZendenexMessage(
							DetermineRtuNumber(message),
							port,
							false,
							true,
							new ConfigChangeNotifyCommand(
								upload: true,
								eraseOnDownload: false,
								uploadFromChip2: false,
								preventConversions: false,
								fileName: "EXTENDED.STS"
							)
						);
					}
					else if (cmd.StatusType == SiteStatusType.Universal1000Device)
					{
						//request device status
						return new ZendenexMessage(
							DetermineRtuNumber(message),
							port,
							false,
							true,
							new ConfigChangeNotifyCommand(
								upload: true,
								eraseOnDownload: false,
								uploadFromChip2: false,
								preventConversions: false,
								fileName: "DEVTREE.STS"
							)
						);
					}
					else
					{
						//request rtu status with streaming
						bool forUpload = ((cmd.Options & SiteStatusOptions.ForUpload) != 0);

						// forUpload comes only from the ForUpload bit of Options, and each request
						// gets a fresh StreamSessionData.
						return new ZendenexMessage(
							DetermineRtuNumber(message),
							port,
							false,
							true,
							new RequestRtuStatusUsingStreamingCommand(
								forUpload,
								new StreamSessionData()
							)
						);
					}
				}
			}

			else if (message is ControllerRequestVersionCommand)
			{
				payload = new RequestFirmwareVersionCommand();
			}

			else if (message is ControllerCardForgiveCommand)
			{
				ControllerCardForgiveCommand card = command as ControllerCardForgiveCommand;
				if (card != null)
				{
					// The controller card is wrapped in the common card number type that the reset
					// command expects.
					payload = new ResetUserInOutStatusCommand(
						new Solrovia.Commands.CommandsCommon.UnisonCardNumber(card.Card)
					);
				}
			}

			else if (message is ControllerSetTimeCommand)
			{
				ControllerSetTimeCommand card = command as ControllerSetTimeCommand;
				if (card != null)
				{
					payload = new SetTimeCommand(card.Time);
				}
			}

			else if (message is ControllerSetIdCommand)
			{
				ControllerSetIdCommand card = command as ControllerSetIdCommand;
				if (card != null)
				{
					payload = new ProgramNewRtuAddressCommand(card.NewControllerId);
				}
			}

			else if (message is ControllerSetEmcsParametersCommand)
			{
				// Convert protocol service address entries to 
				// legacy protocol service address entries.
				ControllerSetEmcsParametersCommand cmd = command as ControllerSetEmcsParametersCommand;
				if (cmd != null)
				{
					// The legacy command always carries exactly eight entries. Each entry is read
					// by index 0 to 7 from the command and copied field by field, so the command
					// must provide an entry at every one of those indexes.
					var entries = new ProtocolServiceAddressEntry[8];
					var modernEntries = new ControllerProtocolServiceAddressEntry[8];

					for (int index = 0; index < entries.Length; index++)
					{
						modernEntries[index] = cmd.GetProtocolServiceAddressEntry(index);
						entries[index] = new ProtocolServiceAddressEntry(
							addressFieldValid: modernEntries[index].AddressFieldValid,
							useTcp: modernEntries[index].UseTcp,
							enableEventReporting: modernEntries[index].EnableEventReporting,
							enableDtpTransfers: modernEntries[index].EnableDtpTransfers,
							enableFullDataEncryption: modernEntries[index].EnableFullDataEncryption,
							alternativeRouter: modernEntries[index].AlternativeRouter,
							lowPriorityConnection: modernEntries[index].LowPriorityConnection,
							operateInDisasterMode: modernEntries[index].OperateInDisasterMode,
							encryptionMacType: (MessageAuthenticationCodeType)modernEntries[index].EncryptionMacType,
							protocolType: modernEntries[index].ProtocolType,
							hashType: convertHashType(modernEntries[index].HashType),
							protocolServiceAddress: modernEntries[index].ProtocolServiceAddress,
							controllerPhysicalPort: modernEntries[index].ControllerPhysicalPort,
							controllerHeartbeatType: modernEntries[index].ControllerHeartbeatType,
							ipDestinationPort: modernEntries[index].IPDestinationPort,
							ipAddress: modernEntries[index].IPAddress,
							highLevelAddress: modernEntries[index].HighLevelAddress,
							nonImportantCount: modernEntries[index].NonImportantCount
						);
					}

					// The timers, retry count, system id and disaster flag are passed through
					// unchanged next to the eight converted entries.
					payload = new SetEmcsParametersCommand(
						protocolServiceAddressEntries: entries,
						openWaitTimer: cmd.OpenWaitTimer,
						dtpIdleTimer: cmd.DtpIdleTimer,
						eventIdleTimer: cmd.EventIdleTimer,
						commandIdleTimer: cmd.CommandIdleTimer,
						messageResponseTime: cmd.MessageResponseTime,
						messageRetries: cmd.MessageRetries,
						systemId: cmd.SystemId,
						enableEmcsOnlyInDisaster: cmd.EnableEmcsOnlyInDisaster
					);
				}
			}

			else if (message is ControllerSetScratchDataCommand)
			{
				ControllerSetScratchDataCommand cmd = command as ControllerSetScratchDataCommand;
				if (cmd != null)
				{
					// The scratchpad block is always 240 bytes. Shorter data is zero-padded and
					// longer data is cut off. For example, 100 input bytes fill bytes 0 to 99 and
					// leave 100 to 239 as zero, while 300 input bytes keep only the first 240.
					// ScratchData must not be null, because its Length is read.
					byte[] scratchData = new byte[240];
					int minLen = scratchData.Length;
					if (cmd.ScratchData.Length < scratchData.Length)
						minLen = cmd.ScratchData.Length;
					Buffer.BlockCopy(cmd.ScratchData, 0, scratchData, 0, minLen);

					// The scratch data is always written starting at offset 0.
					payload = new SetScratchpadDataCommand(0, scratchData);
				}
			}

			else if (message is ControllerRequestScratchDataCommand)
			{
				ControllerRequestScratchDataCommand cmd = command as ControllerRequestScratchDataCommand;
				if (cmd != null)
				{
					// A request for scratch data is sent as a read of the scratchpad parameter
					// block, not as a command of its own.
					payload = new RequestCommunicationParametersCommand(
						CommunicationsParameterBlock.Scratchpad,
						RequestCommunicationParametersType.ParameterBlock
					);
				}
			}

			else if (message is ControllerRequestRtuBlockSizesCommand)
			{
				payload = new RequestRtuBlockSizesCommand();
			}

			else if (message is ControllerToDisasterBackupCommand)
			{
				ControllerToDisasterBackupCommand cmd = command as ControllerToDisasterBackupCommand;
				if (cmd != null)
				{
					// The legacy flag is the inverse of Restore: a non-restore command moves the
					// RTU to disaster backup, and a restore moves it back.
					payload = new RtuToFromDisasterBackupCommand(
						!cmd.Restore,
						cmd.LineNumber);
				}
			}

			else if (message is ControllerDialupTestCommand)
			{
				ControllerDialupTestCommand cmd = command as ControllerDialupTestCommand;
				if (cmd != null)
				{
					Commands.DialupTestType testType;
					// Only the controller dialup test has a legacy equivalent. Any other test type
					// returns null at once, before a payload is built.
					if (cmd.TestType == Solrovia.Messaging.Enums.DialupTestType.Controller)
						testType = Commands.DialupTestType.Controller;
					else
						return null;

					payload = new DoDialupTestCommand(testType);
				}
			}

			else if (message is ControllerForceOffDialupCommand)
			{
				payload = new ForceOffDialupCommand();
			}

			else if (message is ControllerLegacyCreateNewMasterCodeCommand)
			{
				// Creating a new master code is sent as a line connection change, not as a command
				// of its own.
				payload = new ChangeLineConnectionCommand(ChangeLineConnectionType.CreateNewMasterCode);
			}

			else if (message is ControllerLegacyDownloadGmsDataCommand)
			{
				ControllerLegacyDownloadGmsDataCommand cmd = command as ControllerLegacyDownloadGmsDataCommand;
				// This branch returns early with port 0 instead of the computed port. The command
				// data is passed on as is.
				if (cmd != null)
					return new ZendenexMessage(
						DetermineRtuNumber(message),
						0,
						false,
						false,
						new RtuDownloadGmsDataCommand(cmd.CommandData)
					);
			}

			else if (message is ControllerWriteToEepromCommand)
			{
				ControllerWriteToEepromCommand cmd = command as ControllerWriteToEepromCommand;
				if (cmd != null)
				{
					// The enum value is sent as a single byte, so only its low 8 bits reach the
					// legacy command.
					payload = new WriteToEepromCommand((byte)cmd.NumberType);
				}
			}

			else if (message is ControllerBatteryTestCommand)
			{
				ControllerBatteryTestCommand cmd = command as ControllerBatteryTestCommand;
				if (cmd != null)
				{
					payload = new BatteryTestCommand((byte)cmd.BatteryTestType);
				}
			}

			else if (message is ControllerRemoteMaintenanceTestCommand)
			{
				payload = new RemoteMaintenanceTestCommand();
			}

			else if (message is ControllerResetPspToIdleCommand)
			{
				ControllerResetPspToIdleCommand cmd = command as ControllerResetPspToIdleCommand;
				if (cmd != null)
				{
					payload = new ResetPspToIdleCommand();
				}
			}

			else if (message is ControllerSetFacilityCodeCommand)
			{
				ControllerSetFacilityCodeCommand cmd = command as ControllerSetFacilityCodeCommand;
				if (cmd != null)
				{
					// The facility code is narrowed to one byte. In the default unchecked context
					// a value above 255 keeps only its low 8 bits.
					payload = new SetFacilityCodeCommand((byte)cmd.FacilityCode);
				}
			}

			else if (message is ControllerSetListenInParametersCommand)
			{
				ControllerSetListenInParametersCommand cmd = command as ControllerSetListenInParametersCommand;
				if (cmd != null)
				{
					// Retry and time-to-stay are each narrowed to a byte, and the telephone number
					// passes through unchanged.
					payload = new SetListenInParametersCommand((byte)cmd.Retry, (byte)cmd.TimeToStay, cmd.TelephoneNumber);
				}
			}

			else if (message is ControllerGetTimeZoneCommand)
			{
				payload = new GetTimeZoneCommand();
			}


			else if (message is ControllerDeleteAccessDataCommand)
			{
				ControllerDeleteAccessDataCommand cmd = command as ControllerDeleteAccessDataCommand;
				if (cmd != null)
				{
					// Both arguments go through the converters above: the flags keep only the
					// seven named bits, and an unknown memory model becomes 4K.
					payload = new DeleteCardDatabaseCommand(convertDeleteAccessDatabaseFlags(cmd.DeleteOptions),
						convertMemoryModel(cmd.MemoryModel));
				}
			}

			else if (message is ControllerLegacyChangeLineConnectionCommand)
			{
				ControllerLegacyChangeLineConnectionCommand cmd = command as ControllerLegacyChangeLineConnectionCommand;
				if (cmd != null)
				{
					ChangeLineConnectionType connectionType;
					switch (cmd.ConnectionType)
					{
						case ControllerLegacyLineConnectionType.ChangePasswords:
							connectionType = ChangeLineConnectionType.ChangePasswords;
							break;

						case ControllerLegacyLineConnectionType.RadioBasedMaintenance:
							connectionType = ChangeLineConnectionType.RadioBasedMaintenance;
							break;

						case ControllerLegacyLineConnectionType.LineBasedMaintenance:
							connectionType = ChangeLineConnectionType.LineBasedMaintenance;
							break;

						case ControllerLegacyLineConnectionType.ThreeWayIndependentSupport:
							connectionType = ChangeLineConnectionType.ThreeWayIndependentSupport;
							break;

						case ControllerLegacyLineConnectionType.StartConversationWithAlarm:
							connectionType = ChangeLineConnectionType.StartConversationWithAlarm;
							break;

						// An unlisted connection type becomes the zero value of the legacy enum
						// rather than producing null.
						default:
							connectionType = default(ChangeLineConnectionType);
							break;
					}

					payload = new ChangeLineConnectionCommand(connectionType);
				}
			}
			else if (message is ControllerDisableLogTriggerEventsCommand)
			{
				ControllerDisableLogTriggerEventsCommand cmd = command as ControllerDisableLogTriggerEventsCommand;
				if (cmd != null)
				{
					// The disable and enable commands differ only in the flag sent to the same
					// legacy command.
					payload = new RtuLogTriggerEventsCommand(false);
				}
			}

			else if (message is ControllerEnableLogTriggerEventsCommand)
			{
				ControllerEnableLogTriggerEventsCommand cmd = command as ControllerEnableLogTriggerEventsCommand;
				if (cmd != null)
				{
					payload = new RtuLogTriggerEventsCommand(true);
				}
			}

			else if (message is ControllerProgramEolResistorCommand)
			{
				ControllerProgramEolResistorCommand cmd = command as ControllerProgramEolResistorCommand;
				if (cmd != null)
				{
					// The alarm and secure values are each narrowed to a single byte.
					payload = new ProgramEndOfLineResistorCommand((byte)cmd.AlarmValue, (byte)cmd.SecureValue);
				}
			}

			else if (message is ControllerUserDefineCommand)
			{
				ControllerUserDefineCommand cmd = command as ControllerUserDefineCommand;
				if (cmd != null)
				{
					// Parameters is a comma-separated list of byte values, parsed with the
					// invariant culture. For example, "1,2,255" becomes {1, 2, 255}. A value above
					// 255 throws OverflowException, and an empty or non-numeric item, such as the
					// one left by a trailing comma, throws FormatException.
					string[] stringParameters = cmd.Parameters.Split(new char[] { ',' });
					byte[] paramters = new byte[stringParameters.Length];
					for (int index = 0; index < stringParameters.Length; index++)
						paramters[index] = Convert.ToByte(stringParameters[index], CultureInfo.InvariantCulture);
					// The command's function code is cast straight to the Zendenex function code,
					// so the raw number is sent unchanged.
					payload = new UserDefineCommand((ZendenexFunctionCode)cmd.FunctionCode, paramters);
				}
			}

			else if (message is ControllerLicenseCommand)
			{
				ControllerLicenseCommand cmd = command as ControllerLicenseCommand;
				if (cmd != null)
				{
					RtuLicenseCountType? countType;
					Rtu105XLicenseType? newType;

					// The two count licenses map to a count command that carries LicenseCount.
					// Every other license id is tried first as a 1000-5 capability and then as an
					// 8001 capability. An id that matches none of these leaves payload null, so
					// the method returns null.
					switch (cmd.LicenseId)
					{
						// count based old1000 license
						case ControllerLicenseType.NoOfDevices:
						case ControllerLicenseType.NoOfTimedActions:
							countType = convertCountLicense(cmd.LicenseId);
							if (countType.HasValue)
								payload = new RtuLicenseCountCommand(countType.Value, cmd.LicenseCount, cmd.LicenseCode);
							break;
						default:
							// try capability based 1000-5 license
							newType = convert105XLicense(cmd.LicenseId);
							if (newType.HasValue)
							{
								// For capability licenses, the count is reduced to one flag that
								// is true only when LicenseCount is 0.
								payload = new RtuLicenseCommand(newType.Value, (cmd.LicenseCount == 0),
									cmd.LicenseCode);
							}
							else
							{
								// try capability based 8001 license
								Rtu8001LicenseType? newer8001Type = convert8001License(cmd.LicenseId);
								if (newer8001Type.HasValue)
								{
									payload = new RtuLicenseCommand(newer8001Type.Value, (cmd.LicenseCount == 0),
										cmd.LicenseCode);
								}
							}
							break;
					}
				}
			}

			else if (message is ControllerClearMasterKeyCommand)
			{
				// Clearing the master key needs no data from the command.
				payload = new RtuClearMasterKeyCommand();
			}

			else if (message is ControllerDeleteAlarmDataCommand)
			{
				ControllerDeleteAlarmDataCommand cmd = message as ControllerDeleteAlarmDataCommand;

				if (cmd != null)
				{
					// Only the ClearMacrosAndOutputLinkages flag is taken from the command.
					payload = new RtuClearAlarmPanelCommand(cmd.ClearMacrosAndOutputLinkages);
				}
			}

			else if (message is ControllerSetPanelTypeCommand)
			{
				ControllerSetPanelTypeCommand cmd = command as ControllerSetPanelTypeCommand;

				// The panel type is mapped by convertPanelType. The users, language and default
				// type each start at a default that is kept when their switch finds no match: user
				// group, English and custom.
				PanelType panelType = convertPanelType(cmd.PanelType);
				UsersType usersType = UsersType.UserGroup;
				switch (cmd.NumberOfUsers)
				{
					case PanelUsersType.UserGroup:
						usersType = UsersType.UserGroup;
						break;

					case PanelUsersType.IndividualUser:
						usersType = UsersType.Individual;
						break;
				}

				// Each panel language maps to the legacy language of the same name. An unlisted
				// value stays English.
				LanguageType language = LanguageType.English;
				switch (cmd.Language)
				{
					case PanelLanguageType.English:
						language = LanguageType.English;
						break;
					case PanelLanguageType.Geman:
						language = LanguageType.Geman;
						break;
					case PanelLanguageType.Spanish:
						language = LanguageType.Spanish;
						break;
					case PanelLanguageType.Dutch:
						language = LanguageType.Dutch;
						break;
					case PanelLanguageType.South_African:
						language = LanguageType.South_African;
						break;
					case PanelLanguageType.French:
						language = LanguageType.French;
						break;
					case PanelLanguageType.Stratavox:
						language = LanguageType.Stratavox;
						break;
					case PanelLanguageType.Pharmacy:
						language = LanguageType.Pharmacy;
						break;
					case PanelLanguageType.Italian:
						language = LanguageType.Italian;
						break;
				}

				// An unlisted custom code type keeps the Custom default configuration.
				DefaultConfigurationType defaultType = DefaultConfigurationType.Custom;
				switch (cmd.DefaultType)
				{
					case CustomCodeType.Custom:
						defaultType = DefaultConfigurationType.Custom;
						break;
					case CustomCodeType.Standard:
						defaultType = DefaultConfigurationType.Standard;
						break;
					case CustomCodeType.Cabs:
						defaultType = DefaultConfigurationType.Cabs;
						break;
					case CustomCodeType.Sasdu:
						defaultType = DefaultConfigurationType.Sasdu;
						break;
					case CustomCodeType.Pharmacy:
						defaultType = DefaultConfigurationType.Pharmacy;
						break;
					case CustomCodeType.Independent:
						defaultType = DefaultConfigurationType.Independent;
						break;
					case CustomCodeType.Caravan:
						defaultType = DefaultConfigurationType.Caravan;
						break;
				}

				payload = new SetPanelTypeCommand(panelType, usersType, language, defaultType);
			}

			// Reached by every branch that did not return early. The RTU number comes from the
			// target address, and false is passed for the two flags that the streaming status
			// requests set differently.
			if (payload == null) return null;

			// Create a new ZendenexMessage.
			return new ZendenexMessage(
				DetermineRtuNumber(message.LogicalTargetAddress),
				port,
				false,
				false,
				payload);
		}

		/// <summary>
		/// Maps each named 41x and 81x panel type to its legacy counterpart.
		/// </summary>
		static PanelType convertPanelType(ControllerPanelType panelType)
		{
			switch (panelType)
			{
				case ControllerPanelType.Panel41A:
					return PanelType.Panel41A;

				case ControllerPanelType.Panel41B:
					return PanelType.Panel41B;

				case ControllerPanelType.Panel41C:
					return PanelType.Panel41C;

				case ControllerPanelType.Panel41D:
					return PanelType.Panel41D;

				case ControllerPanelType.Panel41E:
					return PanelType.Panel41E;

				case ControllerPanelType.Panel41F:
					return PanelType.Panel41F;

				case ControllerPanelType.Panel41G:
					return PanelType.Panel41G;

				case ControllerPanelType.Panel41H:
					return PanelType.Panel41H;

				case ControllerPanelType.Panel41J:
					return PanelType.Panel41J;

				case ControllerPanelType.Panel41K:
					return PanelType.Panel41K;

				case ControllerPanelType.Panel41L:
					return PanelType.Panel41L;

				case ControllerPanelType.Panel41M:
					return PanelType.Panel41M;

				case ControllerPanelType.Panel41N:
					return PanelType.Panel41N;

				case ControllerPanelType.Panel41P:
					return PanelType.Panel41P;

				case ControllerPanelType.Panel41Q:
					return PanelType.Panel41Q;

				case ControllerPanelType.Panel41R:
					return PanelType.Panel41R;

				case ControllerPanelType.Panel41S:
					return PanelType.Panel41S;

				case ControllerPanelType.Panel41T:
					return PanelType.Panel41T;

				case ControllerPanelType.Panel41U:
					return PanelType.Panel41U;

				case ControllerPanelType.Panel41V:
					return PanelType.Panel41V;

				case ControllerPanelType.Panel41W:
					return PanelType.Panel41W;

				case ControllerPanelType.Panel41X:
					return PanelType.Panel41X;

				case ControllerPanelType.Panel41Y:
					return PanelType.Panel41Y;

				case ControllerPanelType.Panel41Z:
					return PanelType.Panel41Z;

				case ControllerPanelType.Panel81A:
					return PanelType.Panel81A;

				case ControllerPanelType.Panel81B:
					return PanelType.Panel81B;

				case ControllerPanelType.Panel81C:
					return PanelType.Panel81C;

				case ControllerPanelType.Panel81D:
					return PanelType.Panel81D;

				case ControllerPanelType.Panel81E:
					return PanelType.Panel81E;

				case ControllerPanelType.Panel81F:
					return PanelType.Panel81F;

				case ControllerPanelType.Panel81G:
					return PanelType.Panel81G;

				case ControllerPanelType.Panel81H:
					return PanelType.Panel81H;

				case ControllerPanelType.Panel81J:
					return PanelType.Panel81J;

				case ControllerPanelType.Panel81K:
					return PanelType.Panel81K;

				case ControllerPanelType.Panel81L:
					return PanelType.Panel81L;

				case ControllerPanelType.Panel81M:
					return PanelType.Panel81M;

				case ControllerPanelType.Panel81N:
					return PanelType.Panel81N;

				case ControllerPanelType.Panel81P:
					return PanelType.Panel81P;

				case ControllerPanelType.Panel81Q:
					return PanelType.Panel81Q;

				case ControllerPanelType.Panel81R:
					return PanelType.Panel81R;

				case ControllerPanelType.Panel81S:
					return PanelType.Panel81S;

				case ControllerPanelType.Panel81T:
					return PanelType.Panel81T;

				case ControllerPanelType.Panel81U:
					return PanelType.Panel81U;

				case ControllerPanelType.Panel81V:
					return PanelType.Panel81V;

				case ControllerPanelType.Panel81W:
					return PanelType.Panel81W;

				case ControllerPanelType.Panel81X:
					return PanelType.Panel81X;

				case ControllerPanelType.Panel81Y:
					return PanelType.Panel81Y;

				case ControllerPanelType.Panel81Z:
					return PanelType.Panel81Z;

				default:
					// the remaining panel types in between share their values with the legacy panel types
					if (panelType > ControllerPanelType.Panel41A && panelType < ControllerPanelType.Panel81Z)
						return (PanelType)panelType;
					// Values at or below Panel41A that are not listed, and values at or above
					// Panel81Z, end here as Panel81Z.
					return PanelType.Panel81Z;
			}
		}

		/// <summary>
		/// Query maps to the default hash type and Response to Region. Any other value also becomes
		/// the default type.
		/// </summary>
		private static MessageHashType convertHashType(HashType hashType)
		{
			switch (hashType)
			{
				case HashType.Query:
					return MessageHashType.DefaultHashType;
				case HashType.Response:
					return MessageHashType.Region;
				default:
					return MessageHashType.DefaultHashType;
			}
		}

		/// <summary>
		/// Reverse of the overload above: Region gives Response, and the default and any other
		/// value give Query.
		/// </summary>
		private static HashType convertHashType(MessageHashType hashType)
		{
			switch (hashType)
			{
				case MessageHashType.DefaultHashType:
					return HashType.Query;
				case MessageHashType.Region:
					return HashType.Response;
				default:
					return HashType.Query;
			}
		}

		/// <summary>
		/// Maps a 1000-5 legacy license back to the controller license type. Any value not listed
		/// becomes LicenseTypeUndefined rather than null, unlike the nullable overload that
		/// converts in the other direction.
		/// </summary>
		static ControllerLicenseType convert105XLicense(Rtu105XLicenseType licenseType)
		{
			switch (licenseType)
			{
				case Rtu105XLicenseType.SoftwareDownloadLicense:
					return ControllerLicenseType.DownloadAllMemory;
				case Rtu105XLicenseType.YearOptionLicense:
					return ControllerLicenseType.YearOption;
				case Rtu105XLicenseType.DepartmentOptionLicense:
					return ControllerLicenseType.DepartmentOption;
				case Rtu105XLicenseType.AlarmPointLicense:
					return ControllerLicenseType.AlarmPointLicense;
				case Rtu105XLicenseType.TimedExpiryLicense:
					return ControllerLicenseType.TimedExpiryOption;
				case Rtu105XLicenseType.DialupLicense:
					return ControllerLicenseType.DialupLicense;
				case Rtu105XLicenseType.AdvancedFunctionsLicense:
					return ControllerLicenseType.AdvancedFunctions;
				case Rtu105XLicenseType.ControllerHardwareAlarmDetectionLicense:
					return ControllerLicenseType.ControllerHardwareAlarmDetection;
				case Rtu105XLicenseType.GlobalMimicLicense:
					return ControllerLicenseType.GlobalMimic;
				case Rtu105XLicenseType.BackupControllerLicense:
					return ControllerLicenseType.BackupController;
				case Rtu105XLicenseType.TimeZonesLicense:
					return ControllerLicenseType.TimeZones;
				case Rtu105XLicenseType.ElevatorModeLicense:
					return ControllerLicenseType.ElevatorMode;
				case Rtu105XLicenseType.CapabilitiesLicense:
					return ControllerLicenseType.Capabilities;
				case Rtu105XLicenseType.EmcsLicense:
					return ControllerLicenseType.EMCS;
				default:
					return ControllerLicenseType.LicenseTypeUndefined;
			}
		}

		/// <summary>
		/// Maps an 8001 legacy license back to the controller license type. Unlisted values give
		/// LicenseTypeUndefined.
		/// </summary>
		static ControllerLicenseType convert8001License(Rtu8001LicenseType licenseType)
		{
			switch (licenseType)
			{
				case Rtu8001LicenseType.DisasterModeLicense:
					return ControllerLicenseType.DisasterModeSupport;
				case Rtu8001LicenseType.TimeBasedLicense:
					return ControllerLicenseType.TimeBasedOption;
				case Rtu8001LicenseType.MacroLicense:
					return ControllerLicenseType.MacroOption;
				case Rtu8001LicenseType.DownloadAllMemoryReadersLicense:
					return ControllerLicenseType.DownloadReadersMemoryLicense;
				case Rtu8001LicenseType.TelephoneExtensionLicense:
					return ControllerLicenseType.TelephoneConfiguration;
				case Rtu8001LicenseType.NonVolatileAlarmLoggingLicense:
					return ControllerLicenseType.NonVolatileAlarmLogging;
				case Rtu8001LicenseType.GlobalMimic2Ditto:
					return ControllerLicenseType.GlobalMimic2;
				case Rtu8001LicenseType.EmcsSecurityLicense:
					return ControllerLicenseType.EmcsSecurity;
				case Rtu8001LicenseType.BackupController10To15:
					return ControllerLicenseType.BackupController10To15;
				case Rtu8001LicenseType.ElevatorDestinationLicense:
					return ControllerLicenseType.ElevatorOptionDestination;
				default:
					return ControllerLicenseType.LicenseTypeUndefined;
			}
		}

		/// <summary>
		/// Maps the two count licenses back, and returns LicenseTypeUndefined for every other
		/// value.
		/// </summary>
		static ControllerLicenseType convertCountLicense(RtuLicenseCountType licenseType)
		{
			switch (licenseType)
			{
				case RtuLicenseCountType.NumberOfDevicesLicense:
					return ControllerLicenseType.NoOfDevices;
				case RtuLicenseCountType.NumberOfTimedActionsLicense:
					return ControllerLicenseType.NoOfTimedActions;
			}

			return ControllerLicenseType.LicenseTypeUndefined;
		}

		/// <summary>
		/// Returns the 8001 license for the ten controller license types that have one, and null
		/// for every other type. ToZendenex calls this only after convert105XLicense has returned
		/// null.
		/// </summary>
		static Rtu8001LicenseType? convert8001License(ControllerLicenseType licenseType)
		{
			switch (licenseType)
			{
				// new license type
				case ControllerLicenseType.EmcsSecurity:
					return Rtu8001LicenseType.EmcsSecurityLicense;
				// new license type
				case ControllerLicenseType.TelephoneConfiguration:
					return Rtu8001LicenseType.TelephoneExtensionLicense;
				// old1000 license converted to new 8001 license
				case ControllerLicenseType.TimeBasedOption:
					return Rtu8001LicenseType.TimeBasedLicense;
				// old1000 license converted to new 8001 license
				case ControllerLicenseType.BackupController10To15:
					return Rtu8001LicenseType.BackupController10To15;
				// old1000 license converted to new 8001 license
				case ControllerLicenseType.MacroOption:
					return Rtu8001LicenseType.MacroLicense;
				// old1000 license converted to new 8001 license
				case ControllerLicenseType.DisasterModeSupport:
					return Rtu8001LicenseType.DisasterModeLicense;
				// old1000 license converted to new 8001 license
				case ControllerLicenseType.DownloadReadersMemoryLicense:
					return Rtu8001LicenseType.DownloadAllMemoryReadersLicense;
				// old1000 license converted to new 8001 license
				case ControllerLicenseType.NonVolatileAlarmLogging:
					return Rtu8001LicenseType.NonVolatileAlarmLoggingLicense;
				// old1000 license converted to new 8001 license
				case ControllerLicenseType.GlobalMimic2:
					return Rtu8001LicenseType.GlobalMimic2Ditto;
				// old1000 license converted to new 8001 license
				case ControllerLicenseType.ElevatorOptionDestination:
					return Rtu8001LicenseType.ElevatorDestinationLicense;
			}
			return null;
		}

		/// <summary>
		/// Returns the 1000-5 license for each of the fourteen listed controller license types, and
		/// null otherwise. ToZendenex tries this before the 8001 mapping.
		/// </summary>
		static Rtu105XLicenseType? convert105XLicense(ControllerLicenseType licenseType)
		{
			switch (licenseType)
			{
				case ControllerLicenseType.DownloadAllMemory:
					return Rtu105XLicenseType.SoftwareDownloadLicense;
				case ControllerLicenseType.YearOption:
					return Rtu105XLicenseType.YearOptionLicense;
				case ControllerLicenseType.DepartmentOption:
					return Rtu105XLicenseType.DepartmentOptionLicense;
				case ControllerLicenseType.AlarmPointLicense:
					return Rtu105XLicenseType.AlarmPointLicense;
				case ControllerLicenseType.TimedExpiryOption:
					return Rtu105XLicenseType.TimedExpiryLicense;
				case ControllerLicenseType.DialupLicense:
					return Rtu105XLicenseType.DialupLicense;
				case ControllerLicenseType.AdvancedFunctions:
					return Rtu105XLicenseType.AdvancedFunctionsLicense;
				case ControllerLicenseType.ControllerHardwareAlarmDetection:
					return Rtu105XLicenseType.ControllerHardwareAlarmDetectionLicense;
				case ControllerLicenseType.GlobalMimic:
					return Rtu105XLicenseType.GlobalMimicLicense;
				case ControllerLicenseType.BackupController:
					return Rtu105XLicenseType.BackupControllerLicense;
				case ControllerLicenseType.TimeZones:
					return Rtu105XLicenseType.TimeZonesLicense;
				case ControllerLicenseType.ElevatorMode:
					return Rtu105XLicenseType.ElevatorModeLicense;
				case ControllerLicenseType.Capabilities:
					return Rtu105XLicenseType.CapabilitiesLicense;
				case ControllerLicenseType.EMCS:
					return Rtu105XLicenseType.EmcsLicense;
			}
			return null;
		}

		/// <summary>
		/// Returns a count license type only for NoOfDevices and NoOfTimedActions. Any other value
		/// gives null.
		/// </summary>
		static RtuLicenseCountType? convertCountLicense(ControllerLicenseType licenseType)
		{
			switch (licenseType)
			{
				case ControllerLicenseType.NoOfDevices:
					return RtuLicenseCountType.NumberOfDevicesLicense;
				case ControllerLicenseType.NoOfTimedActions:
					return RtuLicenseCountType.NumberOfTimedActionsLicense;
			}
			return null;
		}

		/// <summary>
		/// Tamper alarms map to Isolate, programmed alarm latches to Latch, and peripherals to
		/// Peripheral. Any other alarm type keeps the initial Isolate.
		/// </summary>
		static EventSourceLatchOrIsolateType convertToEventType(InternalAlarmType internalAlarmType)
		{
			EventSourceLatchOrIsolateType type = EventSourceLatchOrIsolateType.Isolate;

			switch (internalAlarmType)
			{
				case InternalAlarmType.TamperAlarm:
					type = EventSourceLatchOrIsolateType.Isolate;
					break;
				case InternalAlarmType.ProgrammedAlarmLatch:
					type = EventSourceLatchOrIsolateType.Latch;
					break;
				case InternalAlarmType.Peripheral:
					type = EventSourceLatchOrIsolateType.Peripheral;
					break;
			}

			return type;
		}
	}
}
