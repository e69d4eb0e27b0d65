/*
 * Event message for inputs, typed by InputEventType, that adds pending, soak and area values plus
 * input category, latch and confirmation state. The detailed constructors fix the object type to
 * Input. The wrapping constructor copies whichever optional values the source message exposes
 * through its interfaces or type. Each optional property keeps a local field and also writes
 * through to the underlying event when that event supports it, and ConfirmedStatus can switch
 * Pending on. EventTypeString turns the event type and the Restore flag into a TransactionProvider
 * text key, and DefaultDescription builds on that key with the extra state.
 */
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using System;
using System.Text;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class InputEventMessage : GenericEventMessage<InputEventType>
    {
        /// <summary>
        /// Tag names used by the PropertyPrivateImplementer attributes of Pending, Soak and Area.
        /// </summary>
        public const string PendingTag = "Pending";

        public const string SoakTag = "Soak";

        public const string AreaTag = "Area";

        /// <summary>
        /// Local copies of the optional values. Their setters also push them into the underlying
        /// event when it implements the matching interface, while the getters read only these
        /// fields.
        /// </summary>
        private int? area;
        private InputCategory inputType;
        private EventSourceLatchStatus latchStatus;
        private ConfirmedType confirmedStatus;

        /// <summary>
        /// Starts with the zero value of InputEventType. Pending, Soak and Area keep their defaults
        /// of false, false and null.
        /// </summary>
        public InputEventMessage()
            : base(OpenAlveVikType.Input)
        {
        }

        /// <summary>
        /// Chains to the full constructor with Pending and Soak set to false and no area.
        /// </summary>
        public InputEventMessage(LogicalAddress eventAddress,
                                        LogicalAddress logicalSourceAddress,
                                        DateTime utcTimestamp,
                                        uint objectId,
                                        string objectName,
                                        string objectLocation,
                                        CauseType cause,
                                        int[] linkedEvents,
                                        InputEventType eventType,
                                        bool restore,
                                        MessageFormat format,
                                        byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, false, false, null, format, payload)
        {
        }

        /// <summary>
        /// Full constructor. Pending, Soak and Area are applied only after the base constructor has
        /// generated the underlying event from the event type name.
        /// </summary>
        public InputEventMessage(LogicalAddress eventAddress,
                                        LogicalAddress logicalSourceAddress,
                                        DateTime utcTimestamp,
                                        uint objectId,
                                        string objectName,
                                        string objectLocation,
                                        CauseType cause,
                                        int[] linkedEvents,
                                        InputEventType eventType,
                                        bool restore,
                                        bool pending,
                                        bool soak,
                                        int? area,
                                        MessageFormat format,
                                        byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.Input, linkedEvents, eventType, restore, format, payload)
        {
            // These are assigned through the setters. A null Area therefore writes an AreaId of 0
            // into MessageBase when it implements IEventContainsArea.
            Pending = pending;
            Soak = soak;
            Area = area;
        }

        /// <summary>
        /// Wraps an existing message and copies only the values that its interfaces, or its
        /// concrete InputActiveEvent type, provide. Anything else keeps its default.
        /// </summary>
        public InputEventMessage(IEventMessage eventMessage) : 
            base(eventMessage)
        {
            // Each check is independent, so a source may supply any subset of the four values. A
            // source that matches none of the checks leaves all four at their defaults.
            var eventContainsInputType = eventMessage as IEventContainsInputType;
            // InputType is assigned through its setter, which writes the value back into
            // EventMessageBase when that event supports it.
            if (eventContainsInputType != null)
                InputType = eventContainsInputType.InputType;
            var eventContainsArea = eventMessage as IEventContainsArea;
            // The area is stored in the field directly, so the Area setter's write-back is skipped
            // here.
            if (eventContainsArea != null)
                area = eventContainsArea.AreaId;
            var eventSourceLatched = eventMessage as IEventSourceLatched;
            if (eventSourceLatched != null)
                LatchStatus = eventSourceLatched.LatchStatus;
            var inputActiveEvent = eventMessage as InputActiveEvent;
            // Assigned through the setter, so a ConfirmedCurrently status also turns Pending on.
            if (inputActiveEvent != null)
                ConfirmedStatus = inputActiveEvent.ConfirmedStatus;
        }

        /// <summary>
        /// Also set to true by ConfirmedStatus when it becomes ConfirmedCurrently.
        /// </summary>
        [PropertyPrivateImplementer(PendingTag)]
        public bool Pending
        {
            get;
            set;
        }

        [PropertyPrivateImplementer(SoakTag)]
        public bool Soak
        {
            get;
            set;
        }

        [PropertyPrivateImplementer(AreaTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area
        {
            // Returns only the local field, even when MessageBase holds its own AreaId.
            get
            {
                return area;
            }
            set
            {
                area = value;
                // This check is on MessageBase, while the setters below check EventMessageBase. A
                // null area reaches AreaId as 0 because of the '?? 0'.
                if (MessageBase is IEventContainsArea)
                {
                    ((IEventContainsArea)MessageBase).AreaId = value ?? 0;
                }
            }
        }

        /// <summary>
        /// Carries no PropertyPrivateImplementer tag, unlike Pending, Soak and Area. It is held in
        /// the underlying event when supported and is shown in DefaultDescription.
        /// </summary>
        public InputCategory InputType
        {
            get
            {
                return inputType;
            }
            set
            {
                inputType = value;
                // The category is always kept locally, whether or not EventMessageBase can hold
                // it.
                if (EventMessageBase is IEventContainsInputType)
                {
                    ((IEventContainsInputType)EventMessageBase).InputType = value;
                }
            }
        }

        /// <summary>
        /// Read by DefaultDescription, which treats every value except NotSpecified as latched.
        /// </summary>
        public EventSourceLatchStatus LatchStatus
        {
            get
            {
                return latchStatus;
            }
            set
            {
                latchStatus = value;
                // Same write-through rule as InputType, for the IEventSourceLatched interface.
                if (EventMessageBase is IEventSourceLatched)
                {
                    ((IEventSourceLatched)EventMessageBase).LatchStatus = value;
                }
            }
        }

        /// <summary>
        /// Copied from a wrapped InputActiveEvent, and shown by name in DefaultDescription unless
        /// it is NotSpecified.
        /// </summary>
        public ConfirmedType ConfirmedStatus
        {
            get
            {
                return confirmedStatus;
            }
            set
            {
                confirmedStatus = value;
                // Write-through happens only when EventMessageBase is an InputActiveEvent or
                // derives from one.
                if (EventMessageBase is InputActiveEvent)
                {
                    ((InputActiveEvent) EventMessageBase).ConfirmedStatus = value;
                }
                // ConfirmedCurrently forces Pending to true. No value ever resets Pending to false
                // here.
                if (confirmedStatus == ConfirmedType.ConfirmedCurrently)
                    Pending = true;

            }
        }
        
        /// <summary>
        /// Gets or sets the event type string.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Restore selects the Reset variant of the key: for example, Alarm gives
                // 'TransactionProvider_AlarmReset' when Restore is true and
                // 'TransactionProvider_Alarm' when it is false. Isolated24H, ShortStatus, Status,
                // TestOk and TestOverdue have a single key and ignore Restore. Types not listed
                // fall back to the bare enum member name.
                switch (EventType)
                {
                    case InputEventType.Active:
                        return Restore ? "TransactionProvider_ActiveReset" : "TransactionProvider_Active";
                    case InputEventType.ActiveTest:
                        return Restore ? "TransactionProvider_ActiveTestReset" : "TransactionProvider_ActiveTest";
                    case InputEventType.Alarm:
                        return Restore ? "TransactionProvider_AlarmReset" : "TransactionProvider_Alarm";
                    case InputEventType.Auxiliary:
                        return Restore ? "TransactionProvider_AuxiliaryReset" : "TransactionProvider_Auxiliary";
                    case InputEventType.BatteryLow:
                        return Restore ? "TransactionProvider_BatteryLowReset" : "TransactionProvider_BatteryLow";
                    case InputEventType.Burglary:
                        return Restore ? "TransactionProvider_BurglaryReset" : "TransactionProvider_Burglary";
                    case InputEventType.Bypass:
                        return Restore ? "TransactionProvider_BypassReset" : "TransactionProvider_Bypass";
                    case InputEventType.Disable:
                        return Restore ? "TransactionProvider_DisableReset" : "TransactionProvider_Disable";
                    case InputEventType.DummyAlarm:
                        return Restore ? "TransactionProvider_DummyAlarmReset" : "TransactionProvider_DummyAlarm";
                    case InputEventType.DummyAlarmSupervisory:
                        return Restore
                            ? "TransactionProvider_DummyAlarmSupervisoryReset"
                            : "TransactionProvider_DummyAlarmSupervisory";
                    case InputEventType.Duress:
                        return Restore ? "TransactionProvider_DuressReset" : "TransactionProvider_Duress";
                    case InputEventType.Environmental:
                        return Restore ? "TransactionProvider_EnvironmentalReset" : "TransactionProvider_Environmental";
                    case InputEventType.Fire:
                        return Restore ? "TransactionProvider_FireReset" : "TransactionProvider_Fire";
                    case InputEventType.FireFail:
                        return Restore ? "TransactionProvider_FireFailReset" : "TransactionProvider_FireFail";
                    case InputEventType.FireSmoke:
                        return Restore ? "TransactionProvider_FireSmokeReset" : "TransactionProvider_FireSmoke";
                    case InputEventType.FireSupervisory:
                        return Restore
                            ? "TransactionProvider_FireSupervisoryReset"
                            : "TransactionProvider_FireSupervisory";
                    case InputEventType.GeneralFail:
                        return Restore ? "TransactionProvider_GeneralFailReset" : "TransactionProvider_GeneralFail";
                    case InputEventType.GuardTour:
                        return Restore ? "TransactionProvider_GuardTourReset" : "TransactionProvider_GuardTour";
                    case InputEventType.Isolate:
                        return Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case InputEventType.Isolated24H:
                        return "TransactionProvider_Isolated24H";
                    case InputEventType.LatchedAlarmRestorable:
                        return Restore
                            ? "TransactionProvider_LatchedAlarmRestorableReset"
                            : "TransactionProvider_LatchedAlarmRestorable";
                    case InputEventType.Mask:
                        return Restore ? "TransactionProvider_MaskReset" : "TransactionProvider_Mask";
                    case InputEventType.MaskTest:
                        return Restore ? "TransactionProvider_MaskTestReset" : "TransactionProvider_MaskTest";
                    case InputEventType.OpenCircuit:
                        return Restore ? "TransactionProvider_OpenCircuitReset" : "TransactionProvider_OpenCircuit";
                    case InputEventType.OpenCircuitTest:
                        return Restore
                            ? "TransactionProvider_OpenCircuitTestReset"
                            : "TransactionProvider_OpenCircuitTest";
                    case InputEventType.Panic:
                        return Restore ? "TransactionProvider_PanicReset" : "TransactionProvider_Panic";
                    case InputEventType.Raid:
                        return Restore ? "TransactionProvider_RaidReset" : "TransactionProvider_Raid";
                    case InputEventType.RangeReduction:
                        return Restore ? "TransactionProvider_RangeReductionReset" : "TransactionProvider_RangeReduction";
                    case InputEventType.RangeReductionTest:
                        return Restore
                            ? "TransactionProvider_RangeReductionTestReset"
                            : "TransactionProvider_RangeReductionTest";
                    case InputEventType.ShortCircuit:
                        return Restore ? "TransactionProvider_ShortCircuitReset" : "TransactionProvider_ShortCircuit";
                    case InputEventType.ShortCircuitTest:
                        return Restore
                            ? "TransactionProvider_ShortCircuitTestReset"
                            : "TransactionProvider_ShortCircuitTest";
                    case InputEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";
                    case InputEventType.Shunt:
                        return Restore ? "TransactionProvider_ShuntReset" : "TransactionProvider_Shunt";
                    case InputEventType.Soak:
                        return Restore ? "TransactionProvider_SoakReset" : "TransactionProvider_Soak";
                    case InputEventType.SoakAlarm:
                        return Restore ? "TransactionProvider_SoakAlarmReset" : "TransactionProvider_SoakAlarm";
                    case InputEventType.Status:
                        return "TransactionProvider_Status";
                    case InputEventType.Supervisory:
                        return Restore ? "TransactionProvider_SupervisoryReset" : "TransactionProvider_Supervisory";
                    case InputEventType.Suspicion:
                        return Restore ? "TransactionProvider_SuspicionReset" : "TransactionProvider_Suspicion";
                    case InputEventType.Tamper:
                        return Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                    case InputEventType.TestFail:
                        return Restore ? "TransactionProvider_TestFailReset" : "TransactionProvider_TestFail";
                    case InputEventType.TestFailTest:
                        return Restore ? "TransactionProvider_TestFailTestReset" : "TransactionProvider_TestFailTest";
                    case InputEventType.TestModeExit:
                        return Restore ? "TransactionProvider_TestModeExitReset" : "TransactionProvider_TestModeExit";
                    case InputEventType.TestOk:
                        return "TransactionProvider_TestOk";
                    case InputEventType.TestOverdue:
                        return "TransactionProvider_TestOverdue";
                    case InputEventType.Trouble:
                        return Restore ? "TransactionProvider_TroubleReset" : "TransactionProvider_Trouble";
                    case InputEventType.TroubleTest:
                        return Restore ? "TransactionProvider_TroubleTestReset" : "TransactionProvider_TroubleTest";
                    case InputEventType.UndefinedAlarm:
                        return Restore ? "TransactionProvider_UndefinedAlarmReset" : "TransactionProvider_UndefinedAlarm";
                    case InputEventType.Vault:
                        return Restore ? "TransactionProvider_VaultReset" : "TransactionProvider_Vault";
                    default:
                        return EventType.ToString();
                }
            }
        }

        /// <summary>
        /// Gets or sets the event type enum.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Returns the typed event type boxed as an Enum.
            get
            {
                return EventType;
            }
        }
        /// <summary>
        /// Gets the description of the event.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Builds the description in a fixed order: key, ':', object type, id, optional
                // category, optional name, and then the cause, latch and confirmation parts, each
                // preceded by ';'.
                var sb = new StringBuilder();
                sb.Append(EventTypeString);
                sb.Append(":");
                sb.Append(ObjectType);

                // The object id is always shown. The input category follows in brackets when
                // EventMessageBase supports categories or a category was set, giving for example '
                // 7 (X) ' where X is the category name.
                sb.AppendFormat(" {0} ", ObjectId);

                //if the input is an EventContainsInputType or the InputType is deliberately set do not just log it as "NotSpecified"
                if (EventMessageBase is IEventContainsInputType || InputType != InputCategory.NotSpecified)
                    sb.AppendFormat("({0}) ", InputType);

                // Example with no category shown: key 'TransactionProvider_Alarm', id 7, name Door
                // and cause None give 'TransactionProvider_Alarm:Input 7  - Door'.
                if (!string.IsNullOrEmpty(ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(ObjectName);
                }

                // The cause follows after ';' only when it is not None, and comes before the latch
                // and confirmation parts.
                if (Cause != CauseType.None)
                {
                    sb.Append(';');
                    sb.Append(Cause);
                }

                // Any latch status other than NotSpecified adds the fixed word 'Latched', not the
                // status name.
                if (LatchStatus != EventSourceLatchStatus.NotSpecified)
                {
                    sb.Append(';');
                    sb.Append("Latched");
                }

                // The confirmation status is added by name. The example above, with a latch set
                // and ConfirmedCurrently, ends '  - Door;Latched;ConfirmedCurrently'.
                if (ConfirmedStatus != ConfirmedType.NotSpecified)
                {
                    sb.Append(';');
                    sb.Append(ConfirmedStatus);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Appends the class name pair after the base topic and its event type pair.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=InputEventMessage");
            builder.Append(';');
        }
    }
}
