/*
 * Converts area commands in both directions between OpenSolrovia messages and Zendenex panel
 * payloads. ToOpenSolrovia goes through three levels of dispatch: the function code, then the
 * system command type, then the access-control subtype. ToZendenex checks the outbound message's
 * runtime type against six command classes in a fixed order. Both directions use helpers from the
 * base class for addresses, time-to-live, port and RTU numbers, and the four private converters
 * below for area modes. "All areas" is encoded differently in each direction: inbound it becomes
 * area 0 plus a UseAllAreas flag, and outbound it becomes the area number 0x100 in place of the
 * command's ObjectId.
 */
using System.Collections.Generic;
using System.Linq;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration.Protocol.Translation;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Commands.Area;
using Solrovia.Emcs.Translation.Zendenex.Commands.Reader;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Translates area commands between OpenSolrovia messages and Zendenex panel payloads in both
    /// directions. Each direction produces at most one message per call.
    /// </summary>
    internal class AreaCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Hands all three values to CommandTranslatorBase unchanged. The class declares no fields
        /// of its own, so any per-instance behaviour comes from the base class helpers that use
        /// these values.
        /// </summary>
        public AreaCommandTranslator(
            int controllerOffset,
            int systemId,
            SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup) { }

        /// <summary>
        /// Maps an inbound Zendenex system command to a single OpenSolrovia area command. Returns
        /// null rather than an empty list when the function code, command type or payload type is
        /// not recognised, so callers must check for null.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(
            ZendenexMessage message,
            LogicalAddress sourceAddress,
            int sequenceId,
            bool sequenceIdReset)
        {
            // The destination is worked out once from the incoming Zendenex message and shared by
            // every command built below. It is computed even when no branch ends up producing a
            // command.
            var destinationAddress = DetermineLogicalAddress(message);

            // This stays null unless a branch matches and its type cast succeeds. The null check
            // at the end then turns "nothing recognised" into a null return.
            CommandMessage newCommand = null;
            // SystemCommand is the only function code handled. Any other code skips the whole
            // switch and the method returns null.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.SystemCommand:
                    {
                        // Each case of the inner switch below casts the payload again to the
                        // concrete class for its Command value. If the payload's class does not
                        // match its Command value, that cast yields null and no command is built.
                        var systemCommand = message.Payload as SystemCommand;
                        switch (systemCommand.Command)
                        {
                            case SystemCommandType.GoToNightMode:
                                {
                                    var goToNight = systemCommand as GoToNightModeCommand;
                                    if (goToNight != null)
                                    {
                                        const AreaState newState = AreaState.Night;
                                        // The area defaults to 0 and is read from the payload only
                                        // when UseAllAreas is false. For example, UseAllAreas true
                                        // with Area 5 gives area 0 with the all-areas flag set,
                                        // while UseAllAreas false with Area 5 gives area 5.
                                        int area = 0;
                                        if (goToNight.UseAllAreas == false)
                                            area = goToNight.Area;
                                        // Unlike the ForceEntry and ForceExit branches, this call
                                        // does not pass the extra true argument. That is what
                                        // keeps a plain GoTo command distinct from a forced one
                                        // when the command is translated back.
                                        newCommand = new AreaModeChangeCommand(
                                            sourceAddress,
                                            destinationAddress,
                                            DetermineCommandTimeToLive(message.FunctionCode),
                                            area,
                                            newState,
                                            goToNight.UseAllAreas,
                                            CauseType.User,
                                            MessageFormat.Unchanged,
                                            message.GetBytes());
                                    }
                                }
                                break;

                            case SystemCommandType.GoToDayMode:
                                {
                                    var goToDayMode = systemCommand as GoToDayModeCommand;
                                    if (goToDayMode != null)
                                    {
                                        // This mirrors the night branch exactly, with Day as the
                                        // target state and the same area-0 rule for all areas.
                                        const AreaState newState = AreaState.Day;
                                        int area = 0;
                                        if (goToDayMode.UseAllAreas == false)
                                            area = goToDayMode.Area;
                                        newCommand = new AreaModeChangeCommand(
                                            sourceAddress,
                                            destinationAddress,
                                            DetermineCommandTimeToLive(message.FunctionCode),
                                            area,
                                            newState,
                                            goToDayMode.UseAllAreas,
                                            CauseType.User,
                                            MessageFormat.Unchanged,
                                            message.GetBytes());
                                    }
                                }
                                break;

                            case SystemCommandType.ForceEntry:
                                {
                                    var forceEntryCommand = systemCommand as ForceEntryCommand;
                                    if (forceEntryCommand != null)
                                    {
                                        // The mode is first tried as a main area state (Night,
                                        // Day, Holiday or VacationDay) and only then as a
                                        // sub-state. For example, a Holiday mode becomes
                                        // AreaModeChangeCommand(Holiday), while a Stay mode gives
                                        // Undefined here and becomes
                                        // AreaSubModeChangeCommand(Stay) further down.
                                        AreaState newState = ConvertToAreaState(forceEntryCommand.Mode);
                                        if (newState != AreaState.Undefined)
                                        {
                                            int area = 0;
                                            if (forceEntryCommand.UseAllAreas == false)
                                                area = forceEntryCommand.Area;
                                            // The extra true argument sets the flag that ToZendenex
                                            // reads back as ClearAllSubModes. A forced Night or
                                            // Day therefore round-trips as a ForceEntry rather
                                            // than a plain GoTo command.
                                            newCommand = new AreaModeChangeCommand(
                                                sourceAddress,
                                                destinationAddress,
                                                DetermineCommandTimeToLive(message.FunctionCode),
                                                area,
                                                newState,
                                                forceEntryCommand.UseAllAreas,
                                                true,
                                                CauseType.User,
                                                MessageFormat.Unchanged,
                                                message.GetBytes());
                                        }
                                        else
                                        {
                                            // ConvertToAreaSubState returns Normal both for the
                                            // Normal mode and for any mode it does not list. That
                                            // result is the signal that there is no sub-state to
                                            // set.
                                            AreaSubState newSubState = ConvertToAreaSubState(forceEntryCommand.Mode);

                                            // A mode that is neither a main state nor a listed
                                            // sub-state leaves newCommand null, so the method
                                            // returns null for it.
                                            if (newSubState != AreaSubState.Normal)
                                            {
                                                int area = 0;
                                                if (forceEntryCommand.UseAllAreas == false)
                                                    area = forceEntryCommand.Area;
                                                // The boolean after the area is false here and true
                                                // in the ForceExit branch; nothing else differs.
                                                // ToZendenex reads it back as Restore and picks
                                                // ForceEntryCommand when it is false.
                                                newCommand = new AreaSubModeChangeCommand(
                                                    sourceAddress,
                                                    destinationAddress,
                                                    DetermineCommandTimeToLive(message.FunctionCode),
                                                    area,
                                                    false,
                                                    newSubState,
                                                    forceEntryCommand.UseAllAreas,
                                                    CauseType.User,
                                                    MessageFormat.Unchanged,
                                                    message.GetBytes());
                                            }
                                        }
                                    }
                                }
                                break;

                            case SystemCommandType.ForceExit:
                                {
                                    var forceExitCommand = systemCommand as ForceExitCommand;
                                    if (forceExitCommand != null)
                                    {
                                        // A forced exit to a main state produces the same
                                        // AreaModeChangeCommand, with the true flag, as a forced
                                        // entry. When translated back, it therefore becomes a
                                        // ForceEntryCommand, because the AreaModeChangeCommand
                                        // branch of ToZendenex never builds a ForceExitCommand.
                                        AreaState newState = ConvertToAreaState(forceExitCommand.Mode);
                                        if (newState != AreaState.Undefined)
                                        {
                                            int area = 0;
                                            if (forceExitCommand.UseAllAreas == false)
                                                area = forceExitCommand.Area;
                                            newCommand = new AreaModeChangeCommand(
                                                sourceAddress,
                                                destinationAddress,
                                                DetermineCommandTimeToLive(message.FunctionCode),
                                                area,
                                                newState,
                                                forceExitCommand.UseAllAreas,
                                                true,
                                                CauseType.User,
                                                MessageFormat.Unchanged,
                                                message.GetBytes());
                                        }
                                        else
                                        {
                                            // The same fallback to a sub-state as in ForceEntry
                                            // applies here. A Normal or unlisted mode again
                                            // produces no command.
                                            var newSubState = ConvertToAreaSubState(forceExitCommand.Mode);

                                            if (newSubState != AreaSubState.Normal)
                                            {
                                                int area = 0;
                                                if (forceExitCommand.UseAllAreas == false)
                                                    area = forceExitCommand.Area;
                                                // Passing true here is what makes ToZendenex rebuild
                                                // this as a ForceExitCommand rather than a
                                                // ForceEntryCommand.
                                                newCommand = new AreaSubModeChangeCommand(
                                                    sourceAddress,
                                                    destinationAddress,
                                                    DetermineCommandTimeToLive(message.FunctionCode),
                                                    area,
                                                    true,
                                                    newSubState,
                                                    forceExitCommand.UseAllAreas,
                                                    CauseType.User,
                                                    MessageFormat.Unchanged,
                                                    message.GetBytes());
                                            }
                                        }
                                    }
                                }
                                break;

                            case SystemCommandType.IsolatePointClass:
                                {
                                    var isolateCommand = systemCommand as IsolatePointClassCommand;
                                    if (isolateCommand != null)
                                    {
                                        // The same converter from InputCommandTranslator is called
                                        // in ToZendenex for the opposite direction. The point
                                        // class therefore goes through it once each way.
                                        var defaultPointClass = InputCommandTranslator.convertInputPointClass(isolateCommand.PointClass);
                                        var targetArea = 0;
                                        if (isolateCommand.UseAllAreas == false)
                                            targetArea = isolateCommand.Area;
                                        // The flag is inverted because this argument means
                                        // "restore". Isolate true therefore becomes restore false,
                                        // and ToZendenex inverts it back.
                                        newCommand = new AreaIsolateInputPointClassCommand(
                                            sourceAddress,
                                            destinationAddress,
                                            DetermineCommandTimeToLive(message.FunctionCode),
                                            targetArea,
                                            isolateCommand.Isolate == false,
                                            defaultPointClass,
                                            isolateCommand.UseAllAreas,
                                            CauseType.User,
                                            MessageFormat.Unchanged,
                                            message.GetBytes());
                                    }
                                }
                                break;

                            case SystemCommandType.ResetLatchedAlarms:
                                {
                                    var resetLatchedAlarmsCommand = systemCommand as ResetLatchedAlarmsCommand;
                                    if (resetLatchedAlarmsCommand != null)
                                    {
                                        // Only the InputDevice and AreaAlarm bits are carried
                                        // over, and any other Zendenex option bits are dropped. If
                                        // neither bit is set, the command still goes out with
                                        // None.
                                        var options = AreaRestoreOptions.None;

                                        // Each bit is tested on its own and ORed into the result.
                                        // For example, Options InputDevice|AreaAlarm gives
                                        // InputDevice|Area, and AreaAlarm alone gives Area.
                                        if ((resetLatchedAlarmsCommand.Options & ResetLatchedAlarmsOptions.InputDevice) ==
                                            ResetLatchedAlarmsOptions.InputDevice)
                                            options = options | AreaRestoreOptions.InputDevice;

                                        if ((resetLatchedAlarmsCommand.Options & ResetLatchedAlarmsOptions.AreaAlarm) ==
                                            ResetLatchedAlarmsOptions.AreaAlarm)
                                            options = options | AreaRestoreOptions.Area;

                                        // The usual all-areas rule applies: the area is 0 unless
                                        // UseAllAreas is false. The command still goes out even
                                        // when options is None.
                                        int targetArea = 0;
                                        if (resetLatchedAlarmsCommand.UseAllAreas == false)
                                            targetArea = resetLatchedAlarmsCommand.Area;
                                        newCommand = new AreaRestoreCommand(
                                            sourceAddress,
                                            destinationAddress,
                                            DetermineCommandTimeToLive(message.FunctionCode),
                                            targetArea,
                                            options,
                                            resetLatchedAlarmsCommand.UseAllAreas,
                                            CauseType.User,
                                            MessageFormat.Unchanged,
                                            message.GetBytes());
                                    }
                                }
                                break;

                            // Only three access-control subtypes are translated. Any other
                            // subtype, or a failed cast, leaves newCommand null.
                            case SystemCommandType.AccessControl:
                                {
                                    var accessControlCommand = systemCommand as AccessControlCommand;
                                    if (accessControlCommand != null)
                                    {
                                        // The break statements inside this switch leave only this
                                        // inner switch. Control then reaches the outer break that
                                        // closes the AccessControl case.
                                        switch (accessControlCommand.AccessControlCommandType)
                                        {
                                            case AccessControlCommandType.ResetAreaLatchedAlarms:
                                                {
                                                    var resetArea = accessControlCommand as ResetAreaLatchedAlarms;
                                                    if (resetArea != null)
                                                    {
                                                        int targetArea = 0;
                                                        if (resetArea.UseAllAreas == false)
                                                            targetArea = resetArea.Area;
                                                        // Latched alarms reset through the access-control
                                                        // path use their own ResetAreaLatchedAlarms option.
                                                        // ToZendenex can then rebuild the access-control
                                                        // payload instead of the system-command one.
                                                        newCommand = new AreaRestoreCommand(
                                                            sourceAddress,
                                                            destinationAddress,
                                                            DetermineCommandTimeToLive(message.FunctionCode),
                                                            targetArea,
                                                            AreaRestoreOptions.ResetAreaLatchedAlarms,
                                                            resetArea.UseAllAreas,
                                                            CauseType.User,
                                                            MessageFormat.Unchanged,
                                                            message.GetBytes());
                                                    }
                                                    break;
                                                }

                                            case AccessControlCommandType.SetAreaCount:
                                                {
                                                    var cmd = accessControlCommand as SetAreaCountCommand;
                                                    if (cmd != null)
                                                    {
                                                        // This command carries no all-areas flag, and the
                                                        // reader number is passed through. Area number and
                                                        // count are widened to uint here, but ToZendenex
                                                        // narrows both to byte and drops the reader number.
                                                        // A count of 300 would therefore go back out as 44.
                                                        newCommand = new AreaSetCountsCommand(
                                                            sourceAddress,
                                                            destinationAddress,
                                                            DetermineCommandTimeToLive(message.FunctionCode),
                                                            cmd.ReaderNumber,
                                                            (uint)cmd.AreaNumber,
                                                            (uint)cmd.Count,
                                                            CauseType.User,
                                                            MessageFormat.Unchanged,
                                                            message.GetBytes());
                                                    }
                                                    break;
                                                }

                                            case AccessControlCommandType.ResetAreaCounters:
                                                {
                                                    var cmd = accessControlCommand as ResetAreaCountCommand;
                                                    if (cmd != null)
                                                    {
                                                        // The reader number is narrowed to ushort and the
                                                        // area range widened to uint. On the way back only
                                                        // FromArea and ToArea are sent, each cast to byte.
                                                        newCommand = new AreaResetCountsCommand(
                                                            sourceAddress,
                                                            destinationAddress,
                                                            DetermineCommandTimeToLive(message.FunctionCode),
                                                            (ushort)cmd.ReaderNumber,
                                                            (uint)cmd.FromArea,
                                                            (uint)cmd.ToArea,
                                                            CauseType.User,
                                                            MessageFormat.Unchanged,
                                                            message.GetBytes());
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    break;
            }

            // Callers get null rather than an empty list when nothing was recognised, and a
            // one-element list otherwise.
            if (newCommand == null)
                return null;
            var list = new List<Message>();
            list.Add(newCommand);
            return list;
        }

        /// <summary>
        /// Builds the Zendenex payload for an outbound OpenSolrovia area command. Returns null for
        /// message types not handled here, for area states with no Zendenex mode, and for restore
        /// commands with no mappable option.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // This cast is used only for ObjectId, the area number when AllAreas is false. The
            // type checks below run in order, and the first class that matches decides the
            // payload.
            var command = message as CommandMessage;
            ZendenexMessage zendenexmessage = null;
            // The port comes from the message's logical source address, while the RTU number is
            // derived from the whole message. Both are used the same way in every ZendenexMessage
            // built below.
            var portNumber = DeterminePortNumber(message.LogicalSourceAddress);

            if (message is AreaModeChangeCommand)
            {
                var areaModeChange = command as AreaModeChangeCommand;
                AreaMode? newAreaMode = ConvertToAreaMode(areaModeChange.AreaState);
                int areaNumber;
                // 0x100 replaces the ObjectId whenever AllAreas is set. Inbound, by contrast, an
                // all-areas command carries area 0 plus the flag.
                if (areaModeChange.AllAreas)
                    areaNumber = 0x100;
                else
                    areaNumber = command.ObjectId;
                // ConvertToAreaMode returns null for Undefined and for any state other than the
                // four main ones. In those cases the method returns null.
                if (newAreaMode.HasValue)
                {
                    IZendenexPayload solroviaMessage = null;
                    // The four cases match exactly the four values ConvertToAreaMode can return
                    // for a main state. So when HasValue is true, one of them always produces a
                    // payload.
                    switch (newAreaMode)
                    {
                        case AreaMode.Night:
                            // A set ClearAllSubModes flag turns a Night change into a ForceEntry
                            // with the Night mode. For example, an inbound ForceEntry(Night) for
                            // area 3 comes back out as ForceEntryCommand(Night, 3), while an
                            // inbound GoToNightMode for area 3 comes back as
                            // GoToNightModeCommand(3).
                            if (areaModeChange.ClearAllSubModes)
                            {
                                solroviaMessage = new ForceEntryCommand(newAreaMode.Value, areaNumber);
                            }
                            else
                            {
                                solroviaMessage = new GoToNightModeCommand(areaNumber);
                            }
                            break;
                        case AreaMode.Day:
                            if (areaModeChange.ClearAllSubModes)
                            {
                                solroviaMessage = new ForceEntryCommand(newAreaMode.Value, areaNumber);
                            }
                            else
                            {
                                solroviaMessage = new GoToDayModeCommand(areaNumber);
                            }
                            break;
                        // Holiday and VacationDay have no GoTo payload here, so they always go out
                        // as ForceEntry, whatever the ClearAllSubModes flag says.
                        case AreaMode.Holiday:
                        case AreaMode.VacationDay:
                            solroviaMessage = new ForceEntryCommand(newAreaMode.Value, areaNumber);
                            break;
                    }

                    if (solroviaMessage != null)
                        zendenexmessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, solroviaMessage);
                }
            }
            else if (message is AreaSubModeChangeCommand)
            {
                var areaSubModeChangeCommand = command as AreaSubModeChangeCommand;
                // The sub-state overload maps Normal to AreaMode.Normal. Outbound, a Normal
                // sub-state therefore still produces a ForceEntry or ForceExit payload, even
                // though inbound a Normal mode produces no command at all.
                AreaMode? newAreaMode = ConvertToAreaMode(areaSubModeChangeCommand.AreaSubState);
                int areaNumber;
                if (areaSubModeChangeCommand.AllAreas)
                    areaNumber = 0x100;
                else
                    areaNumber = command.ObjectId;

                if (newAreaMode.HasValue)
                {
                    IZendenexPayload solroviaMessage = null;
                    // Restore selects the direction: true gives ForceExitCommand and false gives
                    // ForceEntryCommand, matching the boolean set in the ForceExit and ForceEntry
                    // branches of ToOpenSolrovia.
                    if (areaSubModeChangeCommand.Restore)
                    {
                        solroviaMessage = new ForceExitCommand(newAreaMode.Value, areaNumber);
                    }
                    else
                    {
                        solroviaMessage = new ForceEntryCommand(newAreaMode.Value, areaNumber);
                    }

                    if (solroviaMessage != null)
                        zendenexmessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, solroviaMessage);
                }
            }
            else if (message is AreaIsolateInputPointClassCommand)
            {
                var isolateCommand = command as AreaIsolateInputPointClassCommand;
                IZendenexPayload solroviaMessage = null;

                if (isolateCommand != null)
                {
                    // The all-areas default is set first and then replaced by ObjectId when
                    // AllAreas is false.
                    int areaNumber = 0x100;
                    if (!isolateCommand.AllAreas)
                        areaNumber = command.ObjectId;
                    var pointClass = InputCommandTranslator.convertInputPointClass(isolateCommand.PointClass);
                    // Negating Restore undoes the inversion done in ToOpenSolrovia. Isolate true
                    // became Restore false there and comes back here as isolate true.
                    solroviaMessage = new IsolatePointClassCommand(
                        !isolateCommand.Restore,
                        areaNumber,
                        pointClass);
                    if (solroviaMessage != null)
                        zendenexmessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, solroviaMessage);
                }
            }
            else if (message is AreaRestoreCommand)
            {
                var areaResetCommand = command as AreaRestoreCommand;
                IZendenexPayload solroviaMessage = null;

                if (areaResetCommand != null)
                {
                    int areaNumber = 0x100;
                    // The two system-command bits are rebuilt from the restore type. The
                    // access-control form is used only when neither bit is present. If InputDevice
                    // and ResetAreaLatchedAlarms are both set, the system-command payload wins.
                    var options = ResetLatchedAlarmsOptions.None;

                    if (!areaResetCommand.AllAreas)
                        areaNumber = command.ObjectId;

                    if ((areaResetCommand.AreaRestoreType & AreaRestoreOptions.InputDevice) ==
                        AreaRestoreOptions.InputDevice)
                        options = options | ResetLatchedAlarmsOptions.InputDevice;

                    if ((areaResetCommand.AreaRestoreType & AreaRestoreOptions.Area) == AreaRestoreOptions.Area)
                        options = options | ResetLatchedAlarmsOptions.AreaAlarm;

                    // If none of the three options is set, no payload is built and the method
                    // returns null. That covers an inbound ResetLatchedAlarms that arrived with
                    // neither bit, which went out as None.
                    if (options != ResetLatchedAlarmsOptions.None)
                    {
                        solroviaMessage = new ResetLatchedAlarmsCommand(
                            areaNumber,
                            options);
                    }
                    else if ((areaResetCommand.AreaRestoreType & AreaRestoreOptions.ResetAreaLatchedAlarms) ==
                             AreaRestoreOptions.ResetAreaLatchedAlarms)
                    {
                        // This rebuilds the access-control payload for restores that came in
                        // through the ResetAreaLatchedAlarms subtype. It carries only the area
                        // number, which is 0x100 for all areas.
                        solroviaMessage = new ResetAreaLatchedAlarms(
                            areaNumber);
                    }

                    if (solroviaMessage != null)
                        zendenexmessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, solroviaMessage);
                }
            }
            else if (message is AreaSetCountsCommand)
            {
                var setAreaCommand = command as AreaSetCountsCommand;

                // Only the target area and the count are sent, each truncated to a byte. The
                // reader number the command carries is not part of this payload.
                zendenexmessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, new SetAreaCountCommand((byte) setAreaCommand.TargetAreaNumber, (byte) setAreaCommand.CountTo));
            }
            else if (message is AreaResetCountsCommand)
            {
                var resetAreaCommand = command as AreaResetCountsCommand;

                // Both ends of the area range are truncated to a byte, and the reader number is
                // not sent.
                zendenexmessage = new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, new ResetAreaCountCommand((byte)resetAreaCommand.FromArea, (byte)resetAreaCommand.ToArea));
            }
            // This stays null when the message matched none of the six command types, or when a
            // matched branch could not build a payload.
            return zendenexmessage;
        }

        /// <summary>
        /// Only the four main modes map to a state. Every other mode, sub-modes included, gives
        /// Undefined, which tells the ForceEntry and ForceExit branches to try
        /// ConvertToAreaSubState next.
        /// </summary>
        private static AreaState ConvertToAreaState(AreaMode mode)
        {
            var state = AreaState.Undefined;
            switch (mode)
            {
                case AreaMode.Night:
                    state = AreaState.Night;
                    break;

                case AreaMode.Day:
                    state = AreaState.Day;
                    break;

                case AreaMode.Holiday:
                    state = AreaState.Holiday;
                    break;

                case AreaMode.VacationDay:
                    state = AreaState.VacationDay;
                    break;
            }

            return state;
        }

        /// <summary>
        /// Ten modes map to a sub-state. Every other mode, including Night, Day and Normal, gives
        /// Normal, which the callers read as "no sub-state to set".
        /// </summary>
        private static AreaSubState ConvertToAreaSubState(AreaMode mode)
        {
            var state = AreaSubState.Normal;
            switch (mode)
            {
                case AreaMode.Stay:
                    state = AreaSubState.Stay;
                    break;

                case AreaMode.Exit:
                    state = AreaSubState.Exit;
                    break;

                case AreaMode.Part:
                    state = AreaSubState.Part;
                    break;

                case AreaMode.Perimeter:
                    state = AreaSubState.Perimeter;
                    break;

                case AreaMode.Sleep:
                    state = AreaSubState.Sleep;
                    break;

                case AreaMode.UnlockedSensitiveSet:
                    state = AreaSubState.UnlockedSensitiveSet;
                    break;

                case AreaMode.Take:
                    state = AreaSubState.Take;
                    break;

                case AreaMode.StayArmed:
                    state = AreaSubState.StayArmed;
                    break;

                case AreaMode.NightArmed:
                    state = AreaSubState.NightArmed;
                    break;

                case AreaMode.Speed:
                    state = AreaSubState.Speed;
                    break;
            }

            return state;
        }

        /// <summary>
        /// This is the inverse of ConvertToAreaState for the four main states. Undefined and any
        /// other value give null, which ToZendenex reads as "nothing to send".
        /// </summary>
        private static AreaMode? ConvertToAreaMode(AreaState state)
        {
            AreaMode? mode = null;
            switch (state)
            {
                case AreaState.Night:
                    mode = AreaMode.Night;
                    break;

                case AreaState.Day:
                    mode = AreaMode.Day;
                    break;

                case AreaState.Holiday:
                    mode = AreaMode.Holiday;
                    break;

                case AreaState.VacationDay:
                    mode = AreaMode.VacationDay;
                    break;
            }

            return mode;
        }

        /// <summary>
        /// All eleven listed sub-states map to a mode, Normal included. Null comes back only for a
        /// value outside this list.
        /// </summary>
        private static AreaMode? ConvertToAreaMode(AreaSubState state)
        {
            AreaMode? mode = null;
            switch (state)
            {
                case AreaSubState.Normal:
                    mode = AreaMode.Normal;
                    break;

                case AreaSubState.Stay:
                    mode = AreaMode.Stay;
                    break;

                case AreaSubState.Exit:
                    mode = AreaMode.Exit;
                    break;

                case AreaSubState.Part:
                    mode = AreaMode.Part;
                    break;

                case AreaSubState.Sleep:
                    mode = AreaMode.Sleep;
                    break;

                case AreaSubState.UnlockedSensitiveSet:
                    mode = AreaMode.UnlockedSensitiveSet;
                    break;

                case AreaSubState.Take:
                    mode = AreaMode.Take;
                    break;

                case AreaSubState.StayArmed:
                    mode = AreaMode.StayArmed;
                    break;

                case AreaSubState.NightArmed:
                    mode = AreaMode.NightArmed;
                    break;

                case AreaSubState.Speed:
                    mode = AreaMode.Speed;
                    break;

                case AreaSubState.Perimeter:
                    mode = AreaMode.Perimeter;
                    break;
            }

            return mode;
        }
    }
}
