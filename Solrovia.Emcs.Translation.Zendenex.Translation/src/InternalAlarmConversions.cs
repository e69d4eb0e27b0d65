/*
 * Maps panel internal alarm types to elevator event types and back through one shared lookup
 * table, used by both directions of the elevator event translator.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;
    using Solrovia.Messaging.Enums;

    internal static class InternalAlarmConversions
    {
        /// <summary>
        /// Every value is distinct, so each event type has at most one matching key in the reverse
        /// lookup.
        /// </summary>
        private static readonly Dictionary<InternalAlarmType, ElevatorEventType> internalAlarmLookup =
            new Dictionary<InternalAlarmType, ElevatorEventType>
            {
                { InternalAlarmType.ProddedOpenConditionRestored, ElevatorEventType.IgnoredContactResolved },
                { InternalAlarmType.TerminalFault, ElevatorEventType.EmergencyCardUnPowered },
                { InternalAlarmType.InternalIsolateExtendFirstPresentation, ElevatorEventType.UserNoCardOnFileContactResolved },
                { InternalAlarmType.UnexpectedPointLevel, ElevatorEventType.KeyForcedOpenContactResolved },
                { InternalAlarmType.RepeatedUnauthorisedKeypadEntries, ElevatorEventType.MultipleWrongAttemptLocked },
                { InternalAlarmType.RemotePowerFailure, ElevatorEventType.FloorLockInputAlignLost },
                { InternalAlarmType.InternalAlarm, ElevatorEventType.FloorLockInputAlignMissed }
            };

        /// <summary>
        /// Unknown and any type missing from the table both become EmergencyCardUnPowered. Example:
        /// Unknown gives EmergencyCardUnPowered, which the other overload turns back into
        /// TerminalFault.
        /// </summary>
        public static ElevatorEventType Convert(InternalAlarmType alarmType)
        {
            const InternalAlarmType Unknown = InternalAlarmType.Unknown;

            if (alarmType == Unknown)
            {
                return ElevatorEventType.EmergencyCardUnPowered;
            }

            ElevatorEventType value;
            if (!internalAlarmLookup.TryGetValue(alarmType, out value))
                value = ElevatorEventType.EmergencyCardUnPowered;
            return value;
        }

        /// <summary>
        /// Searches the table by value. An event type not in the table yields the default key,
        /// which is the enum's zero value.
        /// </summary>
        public static InternalAlarmType Convert(ElevatorEventType eventType)
        {
            return internalAlarmLookup.FirstOrDefault(kvp => kvp.Value == eventType).Key;
        }
    }
}
