/*
 * Defines the integer codes for power supply events. Each member carries attribute metadata for
 * level, and for some a status, an external-use tag or an obsolete mark, which other code reads.
 * Implicit numbering runs from ShortStatus at 0 to BatteryPreWarningTime at 29, and the explicit
 * blocks continue from 30 to 46 with no gap or overlap. Inserting or deleting a member above
 * BatteryPreWarningTime shifts every later implicit value. It could also make the last one collide
 * with PowerSupplyAuxPowerNPresent at 30, which the compiler would not reject.
 */
namespace Solrovia.Messaging.Enums
{
    using System;

    /// <summary>
    /// Power supply event classifications.
    /// <para>
    /// Levels are assigned arbitrarily.
    /// </para>
    /// </summary>
    [UseInFilter]
    [EventObjectType((OpenAlveVikType)35)]
    public enum PowerSupplyEventType : int
    {
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        [EventLevel(EventLevelType.Info)]
        Status,

        /// <summary>
        /// Offline is the only member here marked EventAffectChildren. In the port enum, Status and
        /// Disable carry it as well.
        /// </summary>
        [EventAffectChildren]
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        Offline,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        Isolate,

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        Tamper,

        /// <summary>
        /// Unused1 (5) and Unused2 (9) stay in place to hold their numbers; deleting either would
        /// shift all later implicit values down by one.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [Obsolete("Do not use this event.")]
        Unused1,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        PowerFail,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        BatteryFail,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        FuseFail,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [Obsolete("Do not use this event.")]
        Unused2,

        /// <summary>
        /// The four obsolete battery test start and end members (10, 11, 15, 16) carry no
        /// EventStatus. Their replacement, BatteryTestInProgress (21), carries
        /// EventStatus(Restore), so one member with a restore status takes the place of separate
        /// start and end members.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        [Obsolete("Use PowerSupplyEventType.BatteryTestInProgress")]
        BatteryTestStart,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        [Obsolete("Use PowerSupplyEventType.BatteryTestInProgress")]
        BatteryTestEnd,

        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        ConfigurationFail,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        TemperatureFail,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        SecondaryPowerFail,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use PowerSupplyEventType.BatteryTestInProgress")]
        BatteryLoadTestStart,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use PowerSupplyEventType.BatteryTestInProgress")]
        BatteryLoadTestFinish,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        SoftwareDownload,

        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        SoftwareVersionError,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        SuspectOperation,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        BatteryChargerFail,

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        BatteryTestInProgress,

        /// <summary>
        /// BatteryTestFail (22) has Fail level but no EventStatus, so unlike BatteryFail (7) it is
        /// not marked with a restore status.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        BatteryTestFail,

        /// <summary>
        /// HighVoltage (23) and LowVoltage (24) already have the same Fail level and Restore status
        /// as their replacement PowerFail (6).
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        [Obsolete("Use PowerSupplyEventType.PowerFail with the level set correctly.")]
        HighVoltage,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        [Obsolete("Use PowerSupplyEventType.PowerFail with the level set correctly.")]
        LowVoltage,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        [Obsolete("Use PowerSupplyEventType.BatteryFail with the level set correctly.")]
        BatteryHigh,

        /// <summary>
        /// BatteryHigh (25) is marked Fail, BatteryLow (26) Alarm and BatteryMissing (27) Warning,
        /// while their replacement BatteryFail (7) is marked Fail. The three therefore do not share
        /// one attribute level with it.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use PowerSupplyEventType.BatteryFail with the level set correctly.")]
        BatteryLow,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        [Obsolete("Use PowerSupplyEventType.BatteryFail with the level set correctly.")]
        BatteryMissing,

        [EventLevel(EventLevelType.Alarm)]
        Substitution,

        /// <summary>
        /// BatteryPreWarningTime is the last implicit member at 29; one appended after it would
        /// take 30 and duplicate PowerSupplyAuxPowerNPresent.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        BatteryPreWarningTime,

        // Names the Zendenex translators (077) use.
        PowerSupplyAuxPowerNPresent = 30,
        PowerSupplyAuxPowerPresent = 31,
        PowerSupplyBatteryFail = 32,
        PowerSupplyBatteryTestFailed = 33,
        PowerSupplyCabinetDoor = 34,
        PowerSupplyConfigBlocked = 35,
        PowerSupplyCoreFail = 36,
        PowerSupplyExternalFail = 37,
        PowerSupplyInputVoltageLow = 38,
        PowerSupplyLidTamper = 39,
        PowerSupplyLidTamperFailed = 40,
        PowerSupplyLocalPowerLoss = 41,
        PowerSupplyMainsFail = 42,
        /// <summary>
        /// PowerSupplyPowerFail (43) and PowerSupplyBatteryFail (32) are distinct codes from
        /// PowerFail (6) and BatteryFail (7) and carry no attributes.
        /// </summary>
        PowerSupplyPowerFail = 43,
        PowerSupplyRestarted = 44,
        PowerSupplySoftwareDownload = 45,

        // Names the operator commands (037) use.
        Latch = 46,
    }
}
