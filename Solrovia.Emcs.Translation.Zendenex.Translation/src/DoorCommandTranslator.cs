/*
 * Translates door, reader and elevator commands in both directions between Zendenex controller
 * messages and Solrovia CommandMessage objects. ToOpenSolrovia reads the Zendenex function code
 * and payload and resolves the door address through the base class. It hands access-control
 * payloads to createOpenSolroviaCommand, which dispatches to one static builder per command kind.
 * ToZendenex tests the runtime type of a Solrovia message and builds a Zendenex message addressed
 * by RTU and port number, mostly through the createZendenexMessage overloads. Paired commands
 * share one Solrovia type whose restore flag picks the undo form, and durations are re-encoded
 * between TimeSpan and byte-sized counts of seconds or minutes.
 */
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Commands.Door;
using Solrovia.Emcs.Translation.Zendenex.Commands.Reader;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using System;
using System.Collections.Generic;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
	/// <summary>
	/// The Determine* helpers called here (logical address, port, RTU number, time to live) are not
	/// declared in this class, so they come from CommandTranslatorBase. Every helper declared here
	/// is static.
	/// </summary>
	internal class DoorCommandTranslator : CommandTranslatorBase
	{
		#region Constructor

		/// <summary>
		/// Passes all three arguments straight to the base class and adds no state of its own.
		/// </summary>
		public DoorCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
			: base(controllerOffset, systemId, portLookup)
		{
		}

		#endregion Constructor

		#region ICommandTranslator Members

		/// <summary>
		/// Returns null, not an empty list, when nothing maps, so callers must null-check.
		/// Otherwise it returns a single-element list. doorId goes into the target-address argument
		/// of the built command, and sourceAddress goes into the source argument.
		/// </summary>
		public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress,
														int sequenceId, bool sequenceIdReset)
		{
			// Resolved before the switch, so the address lookup runs even for function codes that
			// produce no command.
			var doorId = DetermineLogicalAddress(message);
			CommandMessage openSolroviaCommand = null;
			bool restore = false;

			switch (message.FunctionCode)
			{
				// Only the ResetExternalAlarms system command is translated; every other system
				// command leaves the result null.
				case ZendenexFunctionCode.SystemCommand:
					var systemCommand = message.Payload as SystemCommand;
					if (systemCommand.Command == SystemCommandType.ResetExternalAlarms)
					{
						openSolroviaCommand = createOpenSolroviaCommand(message, sourceAddress, doorId);
					}
					break;

				// SimulateAlarm and Isolate share one path and differ only in the restore flag,
				// which is true for Isolate and false for SimulateAlarm.
				case ZendenexFunctionCode.SimulateAlarm:
				case ZendenexFunctionCode.Isolate:
					var isolateCommand = message.Payload as IsolateDeviceCommand;
					if (message.FunctionCode == ZendenexFunctionCode.Isolate)
						restore = true;

					if (isolateCommand != null)
					{
						// Stays null when the alarm type or device type matches no case, and the
						// DoorIsolateCommand is still built with a null event type. For example,
						// ReaderTampered with device DoorInReader gives ReaderTampered, and
						// ReaderTampered with DoorForcedOpen gives DoorTampered.
						DoorEventType? doorEventType = null;
						switch (isolateCommand.AlarmType)
						{
							case InternalAlarmType.DoorForcedOpen:
								doorEventType = DoorEventType.ForcedOpen;
								break;
							case InternalAlarmType.DoorHeldOpen:
								doorEventType = DoorEventType.HeldOpen;
								break;
							case InternalAlarmType.ReaderTampered:
								if (isolateCommand.DeviceType == SolroviaDeviceType.DoorInReader)
									doorEventType = DoorEventType.ReaderTampered;
								else if (isolateCommand.DeviceType == SolroviaDeviceType.DoorForcedOpen)
									doorEventType = DoorEventType.DoorTampered;
								break;
							// ResetMessage is split by device type in the same way. For example,
							// DoorInReader gives DoorInMessage, and DoorForcedOpen gives
							// DoorTampered, the same result as a tamper on that device.
							case InternalAlarmType.ResetMessage:
								if (isolateCommand.DeviceType == SolroviaDeviceType.DoorInReader)
									doorEventType = DoorEventType.DoorInMessage;
								else if (isolateCommand.DeviceType == SolroviaDeviceType.DoorForcedOpen)
									doorEventType = DoorEventType.DoorTampered;
								break;
						}

						if (openSolroviaCommand == null)
						{
							// The original wire bytes travel with the command, tagged
							// MessageFormat.Zendenex. The device number becomes the object id of
							// the isolate command.
							openSolroviaCommand = new DoorIsolateCommand(sourceAddress, doorId, DetermineCommandTimeToLive(message.FunctionCode),
								(ushort)isolateCommand.DeviceNumber, restore, doorEventType, MessageFormat.Zendenex, message.GetBytes());
						}
					}
					break;
			}

			// Reached with null for unhandled function codes, for non-reset system commands and
			// when the isolate payload is not an IsolateDeviceCommand.
			if (openSolroviaCommand == null)
				return null;

			return new List<Message> { openSolroviaCommand };
		}

		/// <summary>
		/// Checks the message type against each supported command in turn and converts the first
		/// match. Any other type returns null. The port number is taken from the logical source
		/// address before the type test, so it is computed even when the result is null.
		/// </summary>
		public override ZendenexMessage ToZendenex(Message message)
		{
			var command = message as CommandMessage;
			ZendenexMessage zendenexMessage = null;
			int portNumber = DeterminePortNumber(message.LogicalSourceAddress);

			// Each branch casts to the concrete type so that the matching createZendenexMessage
			// overload is chosen at compile time.
			if (message is DoorUnlockCommand)
			{
				var unlockCommand = command as DoorUnlockCommand;
				zendenexMessage = createZendenexMessage(DetermineRtuNumber(message), portNumber, unlockCommand);
			}
			else if (message is DoorAccessCommand)
			{
				var accessCommand = command as DoorAccessCommand;
				zendenexMessage = createZendenexMessage(DetermineRtuNumber(message), portNumber, accessCommand);
			}
			else if (message is DoorDisableContactCommand)
			{
				var disableContactCommand = command as DoorDisableContactCommand;
				zendenexMessage = createZendenexMessage(DetermineRtuNumber(message), portNumber, disableContactCommand);
			}
			else if (message is DoorDisableStrikeInputCommand)
			{
				var disableStrikeInputCommand = command as DoorDisableStrikeInputCommand;
				zendenexMessage = createZendenexMessage(DetermineRtuNumber(message), portNumber, disableStrikeInputCommand);
			}
			else if (message is DoorActivateInterlockCommand)
			{
				var deactivateInterlockCommand = command as DoorActivateInterlockCommand;
				zendenexMessage = createZendenexMessage(DetermineRtuNumber(message), portNumber, deactivateInterlockCommand);
			}
			else if (message is DoorExtendedAccessCommand)
			{
				var extendedAccessCommand = command as DoorExtendedAccessCommand;
				zendenexMessage = createZendenexMessage(DetermineRtuNumber(message), portNumber, extendedAccessCommand);
			}
			else if (message is DoorSpareOutputActivateCommand)
			{
				var spareOutputActivateCommand = command as DoorSpareOutputActivateCommand;
				zendenexMessage = createZendenexMessage(DetermineRtuNumber(message), portNumber, spareOutputActivateCommand);
			}
			else if (message is DoorDisableEgressCommand)
			{
				var disableButtonCommand = command as DoorDisableEgressCommand;
				zendenexMessage = createZendenexMessage(DetermineRtuNumber(message), portNumber, disableButtonCommand);
			}
			else if (message is DoorIsolateCommand)
			{
				// For DoorIsolateCommand, ToZendenex rebuilds the Zendenex alarm and device pair
				// from the event type that ToOpenSolrovia stored.
				DoorIsolateCommand isolateCommand = command as DoorIsolateCommand;
				if (isolateCommand != null)
				{
					// These defaults apply when AlarmType is null and for any event type that does
					// not override them.
					var alarmType = InternalAlarmType.ResetMessage;
					var deviceType = SolroviaDeviceType.DoorInReader; 
					if (isolateCommand.AlarmType.HasValue)
					{
						switch (isolateCommand.AlarmType.Value)
						{
							// DoorTampered is sent as alarm None on device DoorForcedOpen. An
							// incoming tamper or reset on that device therefore comes back out
							// with alarm None, not with its original alarm type.
							case DoorEventType.DoorTampered:
								alarmType = InternalAlarmType.None;
								deviceType = SolroviaDeviceType.DoorForcedOpen;
								break;

							case DoorEventType.DoorInMessage:
								alarmType = InternalAlarmType.ResetMessage;
								break;

							case DoorEventType.HeldOpen:
								alarmType = InternalAlarmType.DoorHeldOpen;
								break; 

							case DoorEventType.ForcedOpen:
								alarmType = InternalAlarmType.DoorForcedOpen;
								break;

							case DoorEventType.ReaderTampered:
								alarmType = InternalAlarmType.ReaderTampered;
								break;

							// Opened and Closed keep the defaults, ResetMessage on DoorInReader.
							case DoorEventType.Opened:
								// Intentionally left blank
								break;

							case DoorEventType.Closed:
								// Intentionally left blank
								break;
						}
					}

					// The restore flag picks deisolate over isolate. ObjectId carries the device
					// number that the forward direction placed there.
					if (isolateCommand.Restore)
						zendenexMessage = new ZendenexMessage(DetermineRtuNumber(command), portNumber, false, false,
							new DeisolateDeviceCommand(deviceType, alarmType, isolateCommand.ObjectId));
					else
						zendenexMessage = new ZendenexMessage(DetermineRtuNumber(command), portNumber, false, false,
							new IsolateDeviceCommand(deviceType, alarmType, isolateCommand.ObjectId));
				}
			}
			else if (message is DoorRestoreCommand)
			{
				// Mirrors createDoorRestoreLatchedCommand, turning the Solrovia restore back into
				// the latched-alarm reset command.
				var restoreCommand = command as DoorRestoreCommand;
				zendenexMessage = new ZendenexMessage(DetermineRtuNumber(command), portNumber, false, false,
						new ResetDoorLatchedDoorAlarmsCommand(restoreCommand.ObjectId));
			}
			else if (message is DoorForceInReaderCommand)
			{
				// A missing ForceTime becomes zero seconds. Convert.ToInt32 rounds TotalSeconds to
				// the nearest whole number with ties to even, so 2.5 s becomes 2 and 3.5 s becomes
				// 4. The level is converted with the AccessPointLevel-to-CardReaderLevel overload.
				var forceCommand = command as DoorForceInReaderCommand;
				zendenexMessage = new ZendenexMessage(DetermineRtuNumber(command), portNumber, false, false,
						new ForceCardReaderInLevelCommand(forceCommand.ObjectId,
							convertReaderLevel(forceCommand.ForceLevel),
							Convert.ToInt32(forceCommand.ForceTime.GetValueOrDefault(new TimeSpan()).TotalSeconds)));
			}
			else if (message is DoorForceOutReaderCommand)
			{
				var forceCommand = command as DoorForceOutReaderCommand;
				zendenexMessage = new ZendenexMessage(DetermineRtuNumber(command), portNumber, false, false,
						new ForceCardReaderOutLevelCommand(forceCommand.ObjectId,
							convertReaderLevel(forceCommand.ForceLevel),
							Convert.ToInt32(forceCommand.ForceTime.GetValueOrDefault(new TimeSpan()).TotalSeconds)));
			}
			else if (message is ElevatorForceCommand)
			{
				// Same encoding as the reader force commands, but it targets the elevator level.
				var forceCommand = command as ElevatorForceCommand;
				zendenexMessage = new ZendenexMessage(DetermineRtuNumber(command), portNumber, false, false,
						new ForceElevatorLevelCommand(forceCommand.ObjectId,
							convertReaderLevel(forceCommand.ForceLevel),
							Convert.ToInt32(forceCommand.ForceTime.GetValueOrDefault(new TimeSpan()).TotalSeconds)));
			}
			else if (message is ElevatorFloorForceCommand)
			{
				// Same encoding again for a single elevator floor.
				var forceCommand = command as ElevatorFloorForceCommand;
				zendenexMessage = new ZendenexMessage(DetermineRtuNumber(command), portNumber, false, false,
						new ForceElevatorFloorLevelCommand(forceCommand.ObjectId,
							convertReaderLevel(forceCommand.ForceLevel),
							Convert.ToInt32(forceCommand.ForceTime.GetValueOrDefault(new TimeSpan()).TotalSeconds)));
			}
			else if (message is DoorUnforceInReaderCommand)
			{
				// Unforce commands carry only the object id; no level or time is sent.
				var unforceCommand = command as DoorUnforceInReaderCommand;
				zendenexMessage = new ZendenexMessage(DetermineRtuNumber(command), portNumber, false, false,
						new UnforceCardReaderInLevelCommand(unforceCommand.ObjectId));
			}
			else if (message is DoorUnforceOutReaderCommand)
			{
				var unforceCommand = command as DoorUnforceOutReaderCommand;
				zendenexMessage = new ZendenexMessage(DetermineRtuNumber(command), portNumber, false, false,
						new UnforceCardReaderOutLevelCommand(unforceCommand.ObjectId));
			}

			return zendenexMessage;
		}

		#endregion ICommandTranslator Members

		#region Private OpenSolrovia Translation Methods

		/// <summary>
		/// Maps an access-control payload to a Solrovia command. For each pair of opposite actions,
		/// the undo side sets restore to true and shares a builder with the other side. The
		/// siteAddress is the door address resolved by ToOpenSolrovia. Types that match no case,
		/// and the no-op group, return null.
		/// </summary>
		private static CommandMessage createOpenSolroviaCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
		{
			bool restore = false;
			// A payload that is not an AccessControlCommand gives null.
			var payload = message.Payload as AccessControlCommand;
			CommandMessage command = null;
			if (payload == null)
				return null;

			switch (payload.AccessControlCommandType)
			{
				// Locking sets restore and force-free leaves it false. On the way back,
				// createZendenexMessage sends a restore as LockReaderCommand and anything else as
				// UnlockReaderCommand.
				case AccessControlCommandType.DoorLockInA:
					restore = true;

					command = createDoorUnlockCommand(message, sourceAddress, siteAddress, restore);
					break;

				case AccessControlCommandType.DoorForceFreeMode:
					command = createDoorUnlockCommand(message, sourceAddress, siteAddress, restore);
					break;

				// RestoreDoorAlarms becomes a DoorAccessCommand with restore set, which ToZendenex
				// turns into RestoreDoorCommand. ResetDoorLatchedDoorAlarms takes the separate
				// DoorRestoreCommand path.
				case AccessControlCommandType.RestoreDoorAlarms:
					command = createDoorRestoreCommand(message, sourceAddress, siteAddress);
					break;

				case AccessControlCommandType.DoorAccess:
					command = createDoorAccessCommand(message, sourceAddress, siteAddress);
					break;

				case AccessControlCommandType.EnableDoorContact:
					restore = true;

					command = createDoorDisableContactCommand(message, sourceAddress, siteAddress, restore);
					break;

				case AccessControlCommandType.DisableDoorContact:
					command = createDoorDisableContactCommand(message, sourceAddress, siteAddress, restore);
					break;

				case AccessControlCommandType.EnableStrike:
					restore = true;

					command = createDoorDisableStrikeInputCommand(message, sourceAddress, siteAddress, restore);
					break;

				case AccessControlCommandType.DisableStrike:
					command = createDoorDisableStrikeInputCommand(message, sourceAddress, siteAddress, restore);
					break;

				// Here the disable side sets restore. The reverse overload maps restore back to
				// DisableDoorInterlockCommand, so the pair round-trips.
				case AccessControlCommandType.DisableInterlock:
					restore = true;

					command = createDoorDeactivateInterlockCommand(message, sourceAddress, siteAddress, restore);
					break;

				case AccessControlCommandType.EnableInterlock:
					command = createDoorDeactivateInterlockCommand(message, sourceAddress, siteAddress, restore);
					break;

				case AccessControlCommandType.ExtendedAccess:
					command = createDoorExtendedAccessCommand(message, sourceAddress, siteAddress);
					break;

				// The DoorReader tag records which output the command addresses. The Free variants
				// below are tagged Free, and ToZendenex sends any tag other than In through the
				// out-reader commands.
				case AccessControlCommandType.DeactivateDoorSpareOutputInReader:
					restore = true;

					command = createDoorSpareOutputActivateCommand(message, sourceAddress, siteAddress, restore, DoorReader.In);
					break;

				case AccessControlCommandType.ActivateDoorSpareOutputInReader:
					command = createDoorSpareOutputActivateCommand(message, sourceAddress, siteAddress, restore, DoorReader.In);
					break;

				case AccessControlCommandType.DeactivateDoorSpareOutputOutReader:
					restore = true;

					command = createDoorSpareOutputActivateCommand(message, sourceAddress, siteAddress, restore, DoorReader.Out);
					break;

				case AccessControlCommandType.ActivateDoorSpareOutputOutReader:
					command = createDoorSpareOutputActivateCommand(message, sourceAddress, siteAddress, restore, DoorReader.Out);
					break;

				case AccessControlCommandType.LockDoorInFree:
					restore = true;

					command = createDoorSpareOutputActivateCommand(message, sourceAddress, siteAddress, restore, DoorReader.Free);
					break;

				case AccessControlCommandType.UnlockDoorInFree:
					command = createDoorSpareOutputActivateCommand(message, sourceAddress, siteAddress, restore, DoorReader.Free);
					break;

				case AccessControlCommandType.EnableEgress:
					restore = true;

					command = createEgressDisableButtonCommand(message, sourceAddress, siteAddress, restore);
					break;

				case AccessControlCommandType.DisableEgress:
					command = createEgressDisableButtonCommand(message, sourceAddress, siteAddress, restore);
					break;

				case AccessControlCommandType.ResetDoorLatchedDoorAlarms:
					command = createDoorRestoreLatchedCommand(message, sourceAddress, siteAddress);
					break;

				// These types are recognised but produce no command, so the caller receives null.
				case AccessControlCommandType.ImpossibleTravel:
				case AccessControlCommandType.SitePostStatus:
				case AccessControlCommandType.GlobalAntiPassbackStatus:
				case AccessControlCommandType.DuressPresentationMode:
				case AccessControlCommandType.ActivateTemporaryAccessLevel:
				case AccessControlCommandType.DeactivateTemporaryAccessLevel:
				case AccessControlCommandType.DoorWarningMode:
				case AccessControlCommandType.DoorWarningModeDenied:
				case AccessControlCommandType.DoorWarningModeGranted:
					// Intentionally left blank
					break;

				// All four force types share one builder, which switches on the command type again
				// to pick the Solrovia class.
				case AccessControlCommandType.ForceCardReaderInLevel:
				case AccessControlCommandType.ForceCardReaderOutLevel:
				case AccessControlCommandType.ForceElevatorLevel:
				case AccessControlCommandType.ForceElevatorFloorLevel:
					command = createForceCommand(message, sourceAddress, siteAddress);
					break;

				// All four unforce types are routed here, but createUnforceCommand handles only
				// the two reader cases. The elevator unforce types therefore yield null.
				case AccessControlCommandType.UnforceCardReaderInLevel:
				case AccessControlCommandType.UnforceCardReaderOutLevel:
				case AccessControlCommandType.UnforceElevatorLevel:
				case AccessControlCommandType.UnforceElevatorFloorLevel:
					command = createUnforceCommand(message, sourceAddress, siteAddress);
					break;
			}

			return command;
		}

		/// <summary>
		/// Maps each named CardReaderLevel to the AccessPointLevel of the same name. Any other
		/// value, including a combination of flags, falls back to Valid.
		/// </summary>
		private static AccessPointLevel convertReaderLevel(CardReaderLevel level)
		{
			switch (level)
			{
				case CardReaderLevel.Valid:
					return AccessPointLevel.Valid;

				case CardReaderLevel.Invalid:
					return AccessPointLevel.Invalid;

				case CardReaderLevel.AddOnly:
					return AccessPointLevel.AddOnly;

				case CardReaderLevel.NoAccess:
					return AccessPointLevel.NoAccess;

				case CardReaderLevel.Function5:
					return AccessPointLevel.Function5;

				case CardReaderLevel.Function6:
					return AccessPointLevel.Function6;

				case CardReaderLevel.Function7:
					return AccessPointLevel.Function7;

				default:
					return AccessPointLevel.Valid;
			}
		}

		/// <summary>
		/// Converts flag by flag. It starts from CardReaderLevel.Invalid and ORs in the counterpart
		/// of each AccessPointLevel flag present in level, so a level carrying Valid and AddOnly
		/// yields Invalid, Valid and AddOnly combined.
		/// </summary>
		private static CardReaderLevel convertReaderLevel(AccessPointLevel level)
		{
			CardReaderLevel readerLevel = CardReaderLevel.Invalid;

			if ((level & AccessPointLevel.Invalid) != 0)
				readerLevel |= CardReaderLevel.Invalid;
			if ((level & AccessPointLevel.Valid) != 0)
				readerLevel |= CardReaderLevel.Valid;
			if ((level & AccessPointLevel.AddOnly) != 0)
				readerLevel |= CardReaderLevel.AddOnly;
			if ((level & AccessPointLevel.Function5) != 0)
				readerLevel |= CardReaderLevel.Function5;
			if ((level & AccessPointLevel.NoAccess) != 0)
				readerLevel |= CardReaderLevel.NoAccess;
			if ((level & AccessPointLevel.Function7) != 0)
				readerLevel |= CardReaderLevel.Function7;
			if ((level & AccessPointLevel.Function6) != 0)
				readerLevel |= CardReaderLevel.Function6;

			return readerLevel;
		}

		/// <summary>
		/// Builds the force command only when the payload is a CardReaderLevelCommand; otherwise,
		/// or for an unmatched type, it returns null. Time is read as whole seconds, so Time 30
		/// becomes a 30-second force, and DoorNumber is narrowed to ushort for the object id.
		/// </summary>
		private static CommandMessage createForceCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
		{
			CommandMessage command = null;
			var payload = message.Payload as CardReaderLevelCommand;
			if (payload != null)
			{
				switch (payload.AccessControlCommandType)
				{
					case AccessControlCommandType.ForceCardReaderInLevel:
						command = new DoorForceInReaderCommand(sourceAddress, siteAddress,
							DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber,
							convertReaderLevel(payload.Level), new TimeSpan(0, 0, (int)payload.Time));
						break;

					case AccessControlCommandType.ForceCardReaderOutLevel:
						command = new DoorForceOutReaderCommand(sourceAddress, siteAddress,
							DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber,
							convertReaderLevel(payload.Level), new TimeSpan(0, 0, (int)payload.Time));
						break;

					case AccessControlCommandType.ForceElevatorLevel:
						command = new ElevatorForceCommand(sourceAddress, siteAddress,
							DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber,
							convertReaderLevel(payload.Level), new TimeSpan(0, 0, (int)payload.Time));
						break;

					case AccessControlCommandType.ForceElevatorFloorLevel:
						command = new ElevatorFloorForceCommand(sourceAddress, siteAddress,
							DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber,
							convertReaderLevel(payload.Level), new TimeSpan(0, 0, (int)payload.Time));
						break;
				}
			}

			return command;
		}

		/// <summary>
		/// Only the in-reader and out-reader unforce types are handled. The payload must be an
		/// AccessControlDoorCommand or the result is null.
		/// </summary>
		private static CommandMessage createUnforceCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
		{
			CommandMessage command = null;
			var payload = message.Payload as AccessControlDoorCommand;
			if (payload != null)
			{
				switch (payload.AccessControlCommandType)
				{
					case AccessControlCommandType.UnforceCardReaderInLevel:
						command = new DoorUnforceInReaderCommand(sourceAddress, siteAddress,
							DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber);
						break;

					case AccessControlCommandType.UnforceCardReaderOutLevel:
						command = new DoorUnforceOutReaderCommand(sourceAddress, siteAddress,
							DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber);
						break;
				}
			}

			return command;
		}

		/// <summary>
		/// The payload is known to be an AccessControlCommand because createOpenSolroviaCommand
		/// returned early otherwise. Time counts minutes here, so Time 5 gives a 5-minute unlock.
		/// Zero leaves the time null, and the object id is taken from ReaderNumber.
		/// </summary>
		private static CommandMessage createDoorUnlockCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress, bool restore)
		{
			TimeSpan? unlockTime = null;
			var payload = message.Payload as AccessControlCommand;
			if (payload.Time > 0)
				unlockTime = new TimeSpan(0, (int)payload.Time, 0);

			return new DoorUnlockCommand(sourceAddress, siteAddress,
				DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.ReaderNumber, restore,
				unlockTime, MessageFormat.Zendenex, message.GetBytes());
		}

		/// <summary>
		/// Carries only the door number and the raw bytes; ToZendenex turns this back into
		/// ResetDoorLatchedDoorAlarmsCommand.
		/// </summary>
		private static CommandMessage createDoorRestoreLatchedCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
		{
			var payload = message.Payload as AccessControlDoorCommand;
			return new DoorRestoreCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode),
				(ushort)payload.DoorNumber, MessageFormat.Zendenex, message.GetBytes());
		}

		/// <summary>
		/// Despite its name, this builds a DoorAccessCommand with restore hard-set to true. Time
		/// counts seconds, so Time 10 gives 10 seconds, and zero gives no time.
		/// </summary>
		private static CommandMessage createDoorRestoreCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
		{
			TimeSpan? unlockTime = null;
			var payload = message.Payload as AccessControlDoorCommand;
			if (payload.Time > 0)
				unlockTime = new TimeSpan(0, 0, (int)payload.Time);

			return new DoorAccessCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode),
				(ushort)payload.DoorNumber, true, unlockTime, MessageFormat.Zendenex, message.GetBytes());
		}

		private static CommandMessage createDoorAccessCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
		{
			TimeSpan? accessTime = null;
			// A hard cast, unlike the other builders, so a payload of another type throws
			// InvalidCastException instead of yielding null. ExtraAccessTime counts seconds, and
			// zero means no time.
			var payload = (AccessDoorCommand)message.Payload;
			if (payload.ExtraAccessTime > 0)
				accessTime = new TimeSpan(0, 0, payload.ExtraAccessTime);

			return new DoorAccessCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode),
				(ushort)payload.DoorNumber, false, accessTime, MessageFormat.Zendenex, message.GetBytes());
		}

		private static CommandMessage createDoorDisableContactCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress, bool restore)
		{
			TimeSpan? disableTime = null;
			var payload = message.Payload as AccessControlCommand;
			if (payload.Time > 0)
			{
				// A set flag bit marks the remaining bits as minutes. Without it, Time 45 means 45
				// seconds. getTime on the Zendenex side produces the matching pair of count and
				// timeInMinutes flag.
				if (BytePacker.IsBitSet(payload.Time, Bitmasks.MaskBit0))
				{
					//MSB set, time in minutes not seconds
					disableTime = new TimeSpan(0, BytePacker.ResetBit(payload.Time, Bitmasks.MaskBit0), 0);
				}
				else
				{
					disableTime = new TimeSpan(0, 0, (int)payload.Time);
				}
			}

			// The object id comes from ReaderNumber, not DoorNumber, because the payload is cast
			// only to AccessControlCommand.
			return new DoorDisableContactCommand(sourceAddress, siteAddress,
				DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.ReaderNumber, restore,
				disableTime, MessageFormat.Zendenex, message.GetBytes());
		}

		private static CommandMessage createDoorDisableStrikeInputCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress, bool restore)
		{
			TimeSpan? disableTime = null;
			var payload = message.Payload as AccessControlCommand;
			// Decodes the time exactly as the door-contact builder does, so a flagged value counts
			// minutes and any other value counts seconds.
			if (payload.Time > 0)
			{
				if (BytePacker.IsBitSet(payload.Time, Bitmasks.MaskBit0))
				{
					//MSB set, time in minutes not seconds
					disableTime = new TimeSpan(0, BytePacker.ResetBit(payload.Time, Bitmasks.MaskBit0), 0);
				}
				else
				{
					disableTime = new TimeSpan(0, 0, (int)payload.Time);
				}
			}

			return new DoorDisableStrikeInputCommand(sourceAddress, siteAddress,
				DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.ReaderNumber, restore,
				disableTime, MessageFormat.Zendenex, message.GetBytes());
		}

		private static CommandMessage createDoorDeactivateInterlockCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress, bool restore)
		{
			var payload = message.Payload as AccessControlDoorCommand;

			return new DoorActivateInterlockCommand(sourceAddress, siteAddress,
				DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber, restore, MessageFormat.Zendenex,
				message.GetBytes());
		}

		private static CommandMessage createDoorExtendedAccessCommand(ZendenexMessage message,
			LogicalAddress sourceAddress, LogicalAddress siteAddress)
		{
			var payload = message.Payload as AccessControlDoorCommand;

			return new DoorExtendedAccessCommand(sourceAddress, siteAddress,
				DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber,
				MessageFormat.Zendenex, message.GetBytes());
		}

		/// <summary>
		/// Shared by the in-reader, out-reader and free variants. Only the readerType tag
		/// distinguishes them.
		/// </summary>
		private static CommandMessage createDoorSpareOutputActivateCommand(ZendenexMessage message,
			LogicalAddress sourceAddress, LogicalAddress siteAddress, bool restore,
			DoorReader readerType)
		{
			TimeSpan? activateTime = null;
			var payload = message.Payload as AccessControlDoorCommand;
			// Same minutes-or-seconds decoding as the contact and strike builders.
			if (payload.Time > 0)
			{
				if (BytePacker.IsBitSet(payload.Time, Bitmasks.MaskBit0))
				{
					//MSB set, time in minutes not seconds
					activateTime = new TimeSpan(0, BytePacker.ResetBit(payload.Time, Bitmasks.MaskBit0), 0);
				}
				else
				{
					activateTime = new TimeSpan(0, 0, (int)payload.Time);
				}
			}

			// ReaderType is set through the object initializer, and the reverse translation in
			// ToZendenex depends on it.
			return new DoorSpareOutputActivateCommand(sourceAddress, siteAddress,
				DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber, restore,
				activateTime, MessageFormat.Zendenex, message.GetBytes())
			{ ReaderType = readerType };
		}

		private static CommandMessage createEgressDisableButtonCommand(ZendenexMessage message,
			LogicalAddress sourceAddress, LogicalAddress siteAddress, bool restore)
		{
			TimeSpan? disableTime = null;
			var payload = message.Payload as AccessControlDoorCommand;
			// Same minutes-or-seconds decoding; the reverse overload repeats the getTime logic
			// inline.
			if (payload.Time > 0)
			{
				if (BytePacker.IsBitSet(payload.Time, Bitmasks.MaskBit0))
				{
					//MSB set, time in minutes not seconds
					disableTime = new TimeSpan(0, BytePacker.ResetBit(payload.Time, Bitmasks.MaskBit0), 0);
				}
				else
				{
					disableTime = new TimeSpan(0, 0, (int)payload.Time);
				}
			}

			return new DoorDisableEgressCommand(sourceAddress, siteAddress,
				DetermineCommandTimeToLive(message.FunctionCode), (ushort)payload.DoorNumber, restore, disableTime,
				MessageFormat.Zendenex, message.GetBytes());
		}

		#endregion Private OpenSolrovia Translation Methods

		#region Private Zendenex Translation Methods

		/// <summary>
		/// Encodes a duration as a count plus a unit flag so that the count stays within 0 to 127
		/// and fits under the flag bit. For example, 90 s gives 90 in seconds, and 200 s gives 3 in
		/// minutes because minutes are truncated. Three hours is capped at 127 minutes. A null
		/// duration leaves time and timeInMinutes as the caller set them.
		/// </summary>
		private static void getTime(TimeSpan? activationTime, ref int time, ref bool timeInMinutes)
		{
			if (activationTime.HasValue)
			{
				// byte.MaxValue / 2 is integer division, so the boundary is 127 seconds; 127 s is
				// still sent in seconds and 128 s switches to minutes.
				if (activationTime.Value.TotalSeconds <= byte.MaxValue / 2)
				{
					time = (int)activationTime.Value.TotalSeconds;
					if (time < 0)
						time = 0;
				}
				else
				{
					time = (int)activationTime.Value.TotalMinutes;
					if (time > byte.MaxValue / 2)
						time = byte.MaxValue / 2;
					timeInMinutes = true;
				}
			}
		}

		/// <summary>
		/// Unlock time is sent in whole minutes, truncated and clamped to 0 to 255. For example, 90
		/// s becomes 1 and 30 s becomes 0. A null time also sends 0.
		/// </summary>
		private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, DoorUnlockCommand unlockCommand)
		{
			if (unlockCommand == null)
				return null;

			bool restore = unlockCommand.Restore;
			int time = 0;

			if (unlockCommand.UnlockTime.HasValue)
			{
				time = (int)unlockCommand.UnlockTime.Value.TotalMinutes;
				if (time < 0)
					time = 0;
				else if (time > byte.MaxValue)
					time = byte.MaxValue;
			}

			// Restore selects LockReaderCommand, which mirrors DoorLockInA setting restore in the
			// forward direction. Both commands carry the time byte.
			if (restore)
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new LockReaderCommand(unlockCommand.ObjectId, (byte)time));
			}
			else
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new UnlockReaderCommand(unlockCommand.ObjectId, (byte)time));
			}
		}

		/// <summary>
		/// Access time is sent in whole seconds, clamped to 0 to 255, so 300 s becomes 255. A
		/// restore ignores the time and sends RestoreDoorCommand with only the door id.
		/// </summary>
		private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, DoorAccessCommand accessCommand)
		{
			if (accessCommand == null)
				return null;

			bool restore = accessCommand.Restore;
			int time = 0;

			if (accessCommand.AccessTime.HasValue)
			{
				time = (int)accessCommand.AccessTime.Value.TotalSeconds;
				if (time < 0)
					time = 0;
				else if (time > byte.MaxValue)
					time = byte.MaxValue;
			}

			if (restore)
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new RestoreDoorCommand(accessCommand.ObjectId));
			}
			else
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new AccessDoorCommand(accessCommand.ObjectId, time));
			}
		}

		/// <summary>
		/// When restore is set, the time computed by getTime is not used; the enable command
		/// carries only the object id.
		/// </summary>
		private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, DoorDisableContactCommand disableContactCommand)
		{
			if (disableContactCommand == null)
				return null;

			bool restore = disableContactCommand.Restore;
			int time = 0;
			bool timeInMinutes = false;

			getTime(disableContactCommand.DisableTime, ref time, ref timeInMinutes);

			if (restore)
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new EnableDoorContactCommand(disableContactCommand.ObjectId));
			}
			else
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new DisableDoorContactCommand(disableContactCommand.ObjectId, timeInMinutes, (byte)time));
			}
		}

		/// <summary>
		/// Same shape as the contact overload: enable on restore, otherwise disable with the
		/// getTime-encoded duration.
		/// </summary>
		private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber,
			DoorDisableStrikeInputCommand disableStrikeInputCommand)
		{
			if (disableStrikeInputCommand == null)
				return null;

			bool restore = disableStrikeInputCommand.Restore;
			int time = 0;
			bool timeInMinutes = false;

			getTime(disableStrikeInputCommand.DisableTime, ref time, ref timeInMinutes);

			if (restore)
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new EnableStrikeCommand(disableStrikeInputCommand.ObjectId));
			}
			else
			{

				return new ZendenexMessage(controllerId, portNumber, false, false,
					new DisableStrikeCommand(disableStrikeInputCommand.ObjectId, timeInMinutes, (byte)time));
			}
		}

		/// <summary>
		/// The mapping is inverted from the class name: restore sends DisableDoorInterlockCommand
		/// and no restore sends EnableDoorInterlockCommand, matching createOpenSolroviaCommand.
		/// </summary>
		private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber,
			DoorActivateInterlockCommand deactivateInterlockCommand)
		{
			if (deactivateInterlockCommand == null)
				return null;

			bool restore = deactivateInterlockCommand.Restore;

			if (restore)
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new DisableDoorInterlockCommand(deactivateInterlockCommand.ObjectId));
			}
			else
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new EnableDoorInterlockCommand(deactivateInterlockCommand.ObjectId));
			}
		}

		/// <summary>
		/// Extended access has no restore or time; only the object id is sent.
		/// </summary>
		private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber,
			DoorExtendedAccessCommand extendedAccessCommand)
		{
			if (extendedAccessCommand == null)
				return null;

			return new ZendenexMessage(controllerId, portNumber, false, false,
					new ExtendedAccessDoorCommand(extendedAccessCommand.ObjectId));
		}

		private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber,
			DoorSpareOutputActivateCommand spareOutputActivateCommand)
		{
			if (spareOutputActivateCommand == null)
				return null;

			bool restore = spareOutputActivateCommand.Restore;
			int time = 0;
			bool timeInMinutes = false;

			getTime(spareOutputActivateCommand.ActivateTime, ref time, ref timeInMinutes);

			// Only DoorReader.In picks the in-reader commands. Out, Free and any other tag fall to
			// the out-reader branch.
			if (spareOutputActivateCommand.ReaderType == DoorReader.In)
			{
				if (restore)
				{
					return new ZendenexMessage(controllerId, portNumber, false, false,
						new DeactivateDoorSpareOutputInReaderCommand(spareOutputActivateCommand.ObjectId));
				}
				else
				{
					return new ZendenexMessage(controllerId, portNumber, false, false,
						new ActivateDoorSpareOutputInReaderCommand(spareOutputActivateCommand.ObjectId, timeInMinutes, (byte)time));
				}
			}
			else
			{
				if (restore)
				{
					return new ZendenexMessage(controllerId, portNumber, false, false,
						new DeactivateDoorSpareOutputOutReaderCommand(spareOutputActivateCommand.ObjectId));
				}
				else
				{
					return new ZendenexMessage(controllerId, portNumber, false, false,
						new ActivateDoorSpareOutputOutReaderCommand(spareOutputActivateCommand.ObjectId, timeInMinutes, (byte)time));
				}
			}
		}

		/// <summary>
		/// Encodes the disable time with the same rules as getTime, written inline. For example,
		/// 100 s is sent as 100 seconds and 600 s as 10 minutes.
		/// </summary>
		private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber,
			DoorDisableEgressCommand disableButtonCommand)
		{
			if (disableButtonCommand == null)
				return null;

			bool restore = disableButtonCommand.Restore;
			int time = 0;
			bool timeInMinutes = false;

			if (disableButtonCommand.DisableTime.HasValue)
			{
				if (disableButtonCommand.DisableTime.Value.TotalSeconds <= byte.MaxValue / 2)
				{
					time = (int)disableButtonCommand.DisableTime.Value.TotalSeconds;
					if (time < 0)
						time = 0;
				}
				else
				{
					time = (int)disableButtonCommand.DisableTime.Value.TotalMinutes;
					if (time > byte.MaxValue / 2)
						time = byte.MaxValue / 2;
					timeInMinutes = true;
				}
			}

			// Restore sends EnableDoorEgressCommand without a time, which undoes a disable.
			if (restore)
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new EnableDoorEgressCommand(disableButtonCommand.ObjectId));
			}
			else
			{
				return new ZendenexMessage(controllerId, portNumber, false, false,
					new DisableDoorEgressCommand(disableButtonCommand.ObjectId, timeInMinutes, (byte)time));
			}
		}

		#endregion Private Zendenex Translation Methods
	}
}
