/*
 * Area event message that adds a user id, user type and latch status to the generic event fields
 * and turns them into description, topic and resource-key strings. It is built either from
 * explicit fields, where the shorter overload defaults to no user, or from another IEventMessage,
 * whose latch status it copies when that message has one. LatchStatus is kept in a local field and
 * also written into EventMessageBase whenever that object is latched too, so both hold the same
 * value after each set. EventTypeString maps EventType and the Restore flag to a resource key and
 * falls back to the plain enum name.
 */
using System;
using System.Text;

using Solrovia.Core;
using Solrovia.Core.Contracts;
using Solrovia.Attributes;

using Solrovia.Emcs.MessageBus;

using Solrovia.Events.EventsCommon;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable, SimulateMessage]
    [FormatMessageDescriptionAttribute]
    public class AreaEventMessage : GenericEventMessage<AreaEventType>
    {
        /// <summary>
        /// Fixes the object type to Area and leaves every event field at the base defaults;
        /// Activator.CreateInstance needs this parameterless form.
        /// </summary>
        public AreaEventMessage()
            : base(OpenAlveVikType.Area)
        {
        }


        /// <summary>
        /// Delegates with userId 0 and AreaUserType.Unused, so messages built this way never get a
        /// user part in DefaultDescription, which needs UserId above 0.
        /// </summary>
        public AreaEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
                DateTime utcTimestamp, uint objectId, string objectName, string objectLocation,
                CauseType cause, int[] linkedEvents, AreaEventType eventType, bool restore,
                MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName,
                    objectLocation, cause, linkedEvents, eventType, restore, 0, AreaUserType.Unused,
                    format, payload)
        {
        }


        /// <summary>
        /// The user fields are set only after the base constructor has stored the common fields and
        /// the Area object type.
        /// </summary>
        public AreaEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
                DateTime utcTimestamp, uint objectId, string objectName, string objectLocation,
                CauseType cause, int[] linkedEvents, AreaEventType eventType, bool restore, int userId,
                AreaUserType userType, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId,
                    objectName, objectLocation, cause,
                    OpenAlveVikType.Area, linkedEvents, eventType, restore, format, payload)
        {
            this.UserId = userId;
            this.UserType = userType;
        }

        /// <summary>
        /// Wraps an existing event message and sets neither user field. It copies the latch status
        /// only when the source implements IEventSourceLatched; otherwise LatchStatus keeps its
        /// default value.
        /// </summary>
        public AreaEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
            if (eventMessage is IEventSourceLatched)
                this.LatchStatus = (eventMessage as IEventSourceLatched).LatchStatus;
        }

        [RequiredForLookup, DescriptionFormatProperty(false)]
        public AreaUserType UserType { get; set; }

        /// <summary>
        /// Backing store for LatchStatus; the getter always reads from here, not from
        /// EventMessageBase.
        /// </summary>
        EventSourceLatchStatus latchStatus;

        public EventSourceLatchStatus LatchStatus
        {
            get { return this.latchStatus; }
            set
            {
                this.latchStatus = value;
                // The value is copied only when the wrapped base message supports latching;
                // otherwise it lives only in this object.
                if (this.EventMessageBase is IEventSourceLatched)
                {
                    ((IEventSourceLatched)this.EventMessageBase).LatchStatus = value;
                }
            }
        }

        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Exposes the typed AreaEventType as a boxed Enum for code that handles events of any
            // type.
            get { return this.EventType; }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Example: base text "X", UserId 7 and a LatchStatus other than None give "X;User:
                // 7;Latched". Each optional part is prefixed with ';'. A UserId of 0 or less and
                // LatchStatus None add nothing and leave only the base text.
                StringBuilder sb = new StringBuilder();

                sb.Append(base.DefaultDescription);

                if (this.UserId > 0)
                {
                    sb.Append(';');
                    sb.AppendFormat("{0}: {1}", OpenAlveVikType.User, UserId);
                }

                if (LatchStatus != EventSourceLatchStatus.None)
                {
                    sb.Append(';');
                    sb.Append("Latched");
                }

                return sb.ToString();
            }
        }

        protected override void GetTopic(StringBuilder builder)
        {
            // The base segments come first, then this class appends its own
            // "className=AreaEventMessage;" segment in the same key=value; form.
            base.GetTopic(builder);
            builder.Append("className=AreaEventMessage");
            builder.Append(';');
        }

        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                String result;
                // Every branch assigns result, and the default case covers any enum member not
                // listed.
                switch (this.EventType)
                {
                    case AreaEventType.AccessDeniedInvalidPin:
                        result = "TransactionProvider_AccessDeniedInvalidPin";
                        break;
                    case AreaEventType.AlarmConfirmationTimerExpired:
                        result = "TransactionProvider_AlarmConfirmationTimerExpired";
                        break;
                    case AreaEventType.AlarmUserTimeout:
                        result = "TransactionProvider_AlarmUserTimeout";
                        break;
                    case AreaEventType.AllRestore:
                        result = "TransactionProvider_AllRestore";
                        break;
                    case AreaEventType.AmbushOpen:
                        result = "TransactionProvider_AmbushOpen";
                        break;
                    // For Arm and Disarm, Restore switches the key to the opposite action: Arm
                    // with Restore true gives the Disarm key, and Disarm with Restore true gives
                    // the Arm key.
                    case AreaEventType.Arm:
                        result = this.Restore ? "TransactionProvider_Disarm" : "TransactionProvider_Arm";
                        break;
                    case AreaEventType.ArmFail:
                        result = "TransactionProvider_ArmFail";
                        break;
                    // Cases written with a conditional return the "...Reset" key when Restore is
                    // true; cases with a single fixed key ignore Restore.
                    case AreaEventType.ConfirmedAlarm:
                        result = this.Restore ? "TransactionProvider_ConfirmedAlarmReset" : "TransactionProvider_ConfirmedAlarm";
                        break;
                    case AreaEventType.Disarm:
                        result = this.Restore ? "TransactionProvider_Arm" : "TransactionProvider_Disarm";
                        break;
                    case AreaEventType.Duress:
                        result = this.Restore ? "TransactionProvider_DuressReset" : "TransactionProvider_Duress";
                        break;
                    case AreaEventType.DuressArm:
                        result = "TransactionProvider_DuressArm";
                        break;
                    case AreaEventType.DuressDisarm:
                        result = "TransactionProvider_DuressDisarm";
                        break;
                    case AreaEventType.EarlyToOpen:
                        result = "TransactionProvider_EarlyToOpen";
                        break;
                    case AreaEventType.ExitError:
                        result = "TransactionProvider_ExitError";
                        break;
                    case AreaEventType.IgnoreAlarm:
                        result = "TransactionProvider_IgnoreAlarm";
                        break;
                    // This member maps to a key whose name drops the AccessDenied prefix.
                    case AreaEventType.AccessDeniedInvalidUserOrPin:
                        result = "TransactionProvider_InvalidUserOrPin";
                        break;
                    case AreaEventType.Isolate:
                        result = this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                        break;
                    case AreaEventType.LateToClose:
                        result = "TransactionProvider_LateToClose";
                        break;
                    case AreaEventType.LateToOpen:
                        result = "TransactionProvider_LateToOpen";
                        break;
                    case AreaEventType.LateWork:
                        result = "TransactionProvider_LateWork";
                        break;
                    case AreaEventType.LateWorkExtended:
                        result = "TransactionProvider_LateWorkExtended";
                        break;
                    case AreaEventType.LateWorkVault:
                        result = "TransactionProvider_LateWorkVault";
                        break;
                    case AreaEventType.ModeRestricted:
                        result = this.Restore ? "TransactionProvider_ModeRestrictedReset" : "TransactionProvider_ModeRestricted";
                        break;
                    case AreaEventType.ModeSuspend:
                        result = "TransactionProvider_ModeSuspend";
                        break;
                    case AreaEventType.OutsideHoursAccess:
                        result = "TransactionProvider_OutsideHoursAccess";
                        break;
                    case AreaEventType.RecentClose:
                        result = "TransactionProvider_RecentClose";
                        break;
                    case AreaEventType.ShortStatus:
                        result = "TransactionProvider_ShortStatus";
                        break;
                    case AreaEventType.SonalertMute:
                        result = "TransactionProvider_SonalertMute";
                        break;
                    case AreaEventType.Status:
                        result = "TransactionProvider_Status";
                        break;
                    case AreaEventType.SubModeAtm:
                        result = this.Restore ? "TransactionProvider_SubModeAtmReset" : "TransactionProvider_SubModeAtm";
                        break;
                    case AreaEventType.SubModeAux1:
                        result = this.Restore ? "TransactionProvider_SubModeAux1Reset" : "TransactionProvider_SubModeAux1";
                        break;
                    case AreaEventType.SubModeAux2:
                        result = this.Restore ? "TransactionProvider_SubModeAux2Reset" : "TransactionProvider_SubModeAux2";
                        break;
                    case AreaEventType.SubModeCleaner:
                        result = this.Restore ? "TransactionProvider_SubModeCleanerReset" : "TransactionProvider_SubModeCleaner";
                        break;
                    case AreaEventType.SubModeEngineering:
                        result = this.Restore ? "TransactionProvider_SubModeEngineeringReset" : "TransactionProvider_SubModeEngineering";
                        break;
                    case AreaEventType.SubModeGuard:
                        result = this.Restore ? "TransactionProvider_SubModeGuardReset" : "TransactionProvider_SubModeGuard";
                        break;
                    case AreaEventType.SubModeMaintenance:
                        result = this.Restore ? "TransactionProvider_SubModeMaintenanceReset" : "TransactionProvider_SubModeMaintenance";
                        break;
                    case AreaEventType.SubModeManagement:
                        result = this.Restore ? "TransactionProvider_SubModeManagementReset" : "TransactionProvider_SubModeManagement";
                        break;
                    // Test maps to the ModeTest keys, not to a key named after the member.
                    case AreaEventType.Test:
                        result = this.Restore ? "TransactionProvider_ModeTestReset" : "TransactionProvider_ModeTest";
                        break;
                    case AreaEventType.UserLogOn:
                        result = this.Restore ? "TransactionProvider_UserLogOnReset" : "TransactionProvider_UserLogOn";
                        break;
                    case AreaEventType.ViewingLog:
                        result = this.Restore ? "TransactionProvider_ViewingLogReset" : "TransactionProvider_ViewingLog";
                        break;
                    default:
                        // Example: an unlisted member named Foo gives "Foo", not a
                        // TransactionProvider_ key.
                        result = EventType.ToString();
                        break;
                }
                return result;
            }
        }
    }
}
