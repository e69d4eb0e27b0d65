/*
 * Describes the settings of one door as plain auto-properties, each tagged with attributes that
 * tell configuration editors how to present it: a declared default, a Category with ordering, a
 * group and position for the ControllerConfigurationManager view, a subcategory and Order for the
 * Unison display, and for some a control type or range. Properties ending in Id hold integer
 * references to other configuration nodes, whose type NodeRelation names. No property has an
 * initializer or logic, so a fresh instance holds C# defaults (0, false, TimeSpan.Zero, the enum's
 * zero value) rather than the DefaultValue figures unless something else applies them. Editors
 * group by the attributes, and these do not always match the #region blocks.
 */
using System;
using System.ComponentModel;

using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public class Door8003Configuration:DoorConfigurationBase
    {
        #region Connection Fields
        /// <summary>
        /// Its Unison control is ThreeByteCombo, unlike the NodeCombo used by the reader references
        /// below. The declared default of 1 is metadata only; a new instance still holds 0.
        /// </summary>
        [DefaultValue(1)]
        [Category("Connection", Order = 2)]
        [DisplayList]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Controller, 2)]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.General, Order = 2)]
        [UnisonControlType(UnisonControlType.ThreeByteCombo)]
        public int PointNumberOnParent { get; set; }
        #endregion


        #region Installation Fields

        /// <summary>
        /// Holds the Id of a Reader8003Configuration node. ReaderInId and ReaderOutId share the
        /// NodeCombo control and Unison's Inputs subcategory and are told apart only by
        /// UnisonReaderType, InReader here and OutReader on the next property. Neither has a
        /// DefaultValue. CategoryOrder 1 puts Installation ahead of Egress (2) and the groups with
        /// 3.
        /// </summary>
        [Category("Installation", CategoryOrder = 1)]
        [DisplayList]
        [NodeRelation(typeof(Reader8003Configuration))]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reader, 1)]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.Inputs, Order = 1,UnisonReaderType=UnisonReaderType.InReader)]
        [UnisonControlType(UnisonControlType.NodeCombo)]
        public int ReaderInId { get; set; }

        [Category("Installation")]
        [DisplayList]
        [NodeRelation(typeof(Reader8003Configuration))]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reader, 2)]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.Inputs, Order = 2,UnisonReaderType=UnisonReaderType.OutReader)]
        [UnisonControlType(UnisonControlType.NodeCombo)]
        public int ReaderOutId { get; set; }

        #region Egress


        /// <summary>
        /// Unison's Egress subcategory orders by Order, not by source position:
        /// EnableEgressOperation 1, EgressWhenBlocked 2, SupervisedEgressInput 3,
        /// ProcessEgressLocally 4, AutomaticEgress 5, EgressScheduleId 6. ProcessEgressLocally is
        /// declared further down, yet it shows among these.
        /// </summary>
        [DefaultValue(true)]
        [Category("Egress")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DoorIO, 1)]
        [UnisonDisplay(UnisonDisplayCategory.IO, UnisonDisplaySubCategory.Egress, Order = 1)]
        public bool EnableEgressOperation { get; set; }

        /// <summary>
        /// Refers to a BasicSchedule node by Id, with a declared default of 0. CategoryFieldOrder 3
        /// places it ahead of EgressWhenBlocked (4), SupervisedEgressInput (5) and AutomaticEgress
        /// (6) in that ordering.
        /// </summary>
        [Category("Egress", Order = 5, CategoryOrder = 2, CategoryFieldOrder = 3)]
        [DisplayList]
        [DefaultValue(0)]
        [NodeRelation(typeof(BasicSchedule))]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DoorIO, 3)]
        [UnisonDisplay(UnisonDisplayCategory.IO, UnisonDisplaySubCategory.Egress, Order = 6)]
        public int EgressScheduleId { get; set; }

        /// <summary>
        /// In the DoorIO group the second argument runs EnableEgressOperation 1,
        /// ProcessEgressLocally 2, EgressScheduleId 3, then this 4, SupervisedEgressInput 5,
        /// AutomaticEgress 6. Within each ControllerConfigurationManager group of this class these
        /// numbers do not repeat, so an added field needs an unused one.
        /// </summary>
        [DefaultValue(false)]
        [Category("Egress", CategoryFieldOrder = 4)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DoorIO, 4)]
        [UnisonDisplay(UnisonDisplayCategory.IO, UnisonDisplaySubCategory.Egress, Order = 2)]
        public bool EgressWhenBlocked { get; set; }

        [DefaultValue(true)]
        [Category("Egress", CategoryFieldOrder = 5)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DoorIO, 5)]
        [UnisonDisplay(UnisonDisplayCategory.IO, UnisonDisplaySubCategory.Egress, Order = 3)]
        public bool SupervisedEgressInput { get; set; }

        [DefaultValue(false)]
        [Category("Egress", CategoryFieldOrder = 6)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DoorIO, 6)]
        [UnisonDisplay(UnisonDisplayCategory.IO, UnisonDisplaySubCategory.Egress, Order = 5)]
        public bool AutomaticEgress { get; set; }
        #endregion


        #endregion

        #region Administration
        /// <summary>
        /// The default and the range are plain integers on a TimeSpan property whose display option
        /// is milliseconds. Read that way, 10000 is 10 seconds within 1 to 60 seconds. This is the
        /// narrowest upper bound of the timers here; ShuntTime, EmbarrassmentTime and both LED
        /// durations allow up to 300000.
        /// </summary>
        [DefaultValue(10000)]
        [Category("Administration", Order = 6, CategoryOrder = 3)]
        [TimeSpanRangeAttribute(min:1000,max:60000)]
        [TimeSpanDisplayAttribute(TimeSpanDisplayOption.MilliSeconds)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Adminstration, 1)]
        [UnisonDisplay(UnisonDisplayCategory.IO, UnisonDisplaySubCategory.Timers, Order = 1)]
        public TimeSpan StrikeTime { get; set; }

        /// <summary>
        /// Read in milliseconds, the default is one minute within a range of one second to five
        /// minutes.
        /// </summary>
        [DefaultValue(60000)]
        [Category("Administration")]
        [TimeSpanRangeAttribute(min: 1000, max: 300000)]
        [TimeSpanDisplayAttribute(TimeSpanDisplayOption.MilliSeconds)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Adminstration, 2)]
        [UnisonDisplay(UnisonDisplayCategory.IO, UnisonDisplaySubCategory.Timers, Order = 2)]
        public TimeSpan ShuntTime { get; set; }


        /// <summary>
        /// Third timer in both Unison's Timers subcategory and the Adminstration group, ahead of
        /// EnableHeartbeatPulse at Adminstration 4.
        /// </summary>
        [DefaultValue(20000)]
        [Category("Administration")]
        [TimeSpanRangeAttribute(min: 1000, max: 300000)]
        [TimeSpanDisplayAttribute(TimeSpanDisplayOption.MilliSeconds)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Adminstration, 3)]
        [UnisonDisplay(UnisonDisplayCategory.IO, UnisonDisplaySubCategory.Timers, Order = 3)]
        public TimeSpan EmbarrassmentTime { get; set; }



        #endregion



        #region Egress
        /// <summary>
        /// The property has the same name as its enum type, and C# allows DoorLockOperation.Normal
        /// in the attribute to resolve to the enum member. The region above says Egress, but the
        /// Category is Installation and the manager group is Reader at 3, after the two reader
        /// slots.
        /// </summary>
        [DefaultValue(DoorLockOperation.Normal)]
        [Category("Installation")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reader, 3)]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.Lock, Order = 1)]
        public DoorLockOperation DoorLockOperation { get; set; }

        /// <summary>
        /// Its Category says Installation, yet it is DoorIO 2 and Unison Egress 4, so both editors
        /// show it among the egress settings.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DoorIO, 2)]
        [UnisonDisplay(UnisonDisplayCategory.IO, UnisonDisplaySubCategory.Egress, Order = 4)]
        public bool ProcessEgressLocally { get; set; }

        /// <summary>
        /// Fourth in the Reader group and second in Unison's Lock subcategory, after
        /// DoorLockOperation.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reader, 4)]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.Lock, Order = 2)]
        public bool EnableDegradedOperation { get; set; }
        #endregion


        /// <summary>
        /// Refers to an Area8003Configuration node by Id, with a declared default of 1. It carries
        /// no Category attribute, only DisplayList, System group 3 and Unison's Area subcategory.
        /// </summary>
        [DisplayList]
        [NodeRelation(typeof(Area8003Configuration))]
        [DefaultValue(1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.System, 3)]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.Area, Order = 1)]
        public int AreaId { get; set; }

        #region AcceptLEDControl

        /// <summary>
        /// Every AcceptLEDControl property, here and in the backwards compatible region, repeats
        /// Order 7 and CategoryOrder 3. Unison's Accept order is Duration 1, UnlockBehaviour 2,
        /// AccessWarning 3, AjarAndForced 4, Idle 5, Interlock 6, FlashAcceptLed 7, so the flash
        /// flag shows last though it is declared second.
        /// </summary>
        [DefaultValue(20000)]
        [Category("AcceptLEDControl", Order = 7, CategoryOrder = 3)]
        [TimeSpanRangeAttribute(min: 1000, max: 300000)]
        [TimeSpanDisplayAttribute(TimeSpanDisplayOption.MilliSeconds)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AcceptLedControl, 1)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Accept, Order = 1)]
        public TimeSpan AcceptLedDuration { get; set; }

        [DefaultValue(false)]
        [Category("AcceptLEDControl", Order = 7, CategoryOrder = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AcceptLedControl, 2)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Accept, Order = 7)]
        public bool FlashAcceptLed { get; set; }

        [Category("AcceptLEDControl", Order = 7, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.ConfigurationManagerControlled)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AcceptLedControl, 3)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Accept, Order = 2)]
        public LedBehaviour AcceptLedUnlockBehaviour { get; set; }

        [Category("AcceptLEDControl", Order = 7, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.GreenToRed)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AcceptLedControl, 4)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Accept, Order = 3)]
        public LedBehaviour AcceptLedAccessWarningBehaviour { get; set; }

        [Category("AcceptLEDControl", Order = 7, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.RedToGreen)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AcceptLedControl, 5)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Accept, Order = 4)]
        public LedBehaviour AcceptLedAjarAndForcedBehaviour { get; set; }

        /// <summary>
        /// Category puts it with the accept LED settings, but the manager view files it as
        /// Adminstration 4 and Unison as General, Inputs 5, after the two reader slots.
        /// </summary>
        [DefaultValue(true)]
        [Category("AcceptLEDControl", Order = 7, CategoryOrder = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Adminstration, 4)]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.Inputs, Order = 5)]
        public bool EnableHeartbeatPulse { get; set; }
        #endregion
        #region DeniedLEDControl

        /// <summary>
        /// The declared default is 3000, against 20000 for the accept LED, within the same 1000 to
        /// 300000 range. The denied group mirrors the accept group's Unison order, with
        /// FlashDeniedLed at 7.
        /// </summary>
        [DefaultValue(3000)]
        [Category("DeniedLEDControl", Order = 8, CategoryOrder = 3)]
        [TimeSpanRangeAttribute(min: 1000, max: 300000)]
        [TimeSpanDisplayAttribute(TimeSpanDisplayOption.MilliSeconds)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DeniedLedControl, 1)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Denied, Order = 1)]
        public TimeSpan DeniedLedDuration { get; set; }

        [DefaultValue(true)]
        [Category("DeniedLEDControl", Order = 8, CategoryOrder = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DeniedLedControl, 2)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Denied, Order = 7)]
        public bool FlashDeniedLed { get; set; }

        [Category("DeniedLEDControl", Order = 8, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.ConfigurationManagerControlled)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DeniedLedControl, 3)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Denied, Order = 2)]
        public LedBehaviour DeniedLedLockBehaviour { get; set; }

        [Category("DeniedLEDControl", Order = 8, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.RedToGreen)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DeniedLedControl, 4)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Denied, Order = 3)]
        public LedBehaviour DeniedLedAccessWarningBehaviour { get; set; }

        [Category("DeniedLEDControl", Order = 8, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.ConfigurationManagerControlled)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DeniedLedControl, 5)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Denied, Order = 4)]
        public LedBehaviour DeniedLedAjarAndForcedBehaviour { get; set; }


        #endregion
        #region BuzzerControl
        /// <summary>
        /// The five buzzer fields use the same positions, 1 to 5, in both the Buzzer manager group
        /// and Unison's Buzzer subcategory. Only access warning (Continuous) and ajar and forced
        /// (Pulsed) differ from the ConfigurationManagerControlled default.
        /// </summary>
        [Category("BuzzerControl", Order = 9, CategoryOrder = 3)]
        [DefaultValue(BuzzerBehaviour.ConfigurationManagerControlled)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Buzzer, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Sounds, UnisonDisplaySubCategory.Buzzer, Order = 1)]
        public BuzzerBehaviour BuzzerValidCardBehaviour { get; set; }

        [Category("BuzzerControl", Order = 9, CategoryOrder = 3)]
        [DefaultValue(BuzzerBehaviour.ConfigurationManagerControlled)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Buzzer, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Sounds, UnisonDisplaySubCategory.Buzzer, Order = 2)]
        public BuzzerBehaviour BuzzerInvalidCardBehaviour { get; set; }

        [Category("BuzzerControl", Order = 9, CategoryOrder = 3)]
        [DefaultValue(BuzzerBehaviour.Continuous)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Buzzer, 3)]
        [UnisonDisplay(UnisonDisplayCategory.Sounds, UnisonDisplaySubCategory.Buzzer, Order = 3)]
        public BuzzerBehaviour BuzzerAccessWarningBehaviour { get; set; }

        [Category("BuzzerControl", Order = 9, CategoryOrder = 3)]
        [DefaultValue(BuzzerBehaviour.Pulsed)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Buzzer, 4)]
        [UnisonDisplay(UnisonDisplayCategory.Sounds, UnisonDisplaySubCategory.Buzzer, Order = 4)]
        public BuzzerBehaviour BuzzerAjarAndForcedBehaviour { get; set; }

        [Category("BuzzerControl", Order = 9, CategoryOrder = 3)]
        [DefaultValue(BuzzerBehaviour.ConfigurationManagerControlled)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Buzzer, 5)]
        [UnisonDisplay(UnisonDisplayCategory.Sounds, UnisonDisplaySubCategory.Buzzer, Order = 5)]
        public BuzzerBehaviour BuzzerInterlockBehaviour { get; set; }
        #endregion

        #region Backwards compatible fields
        /// <summary>
        /// These four fields take positions 6 and 7 in the accept and denied manager groups and 5
        /// and 6 in Unison. They therefore show inside those LED groups, not as a separate block.
        /// </summary>
        [Category("AcceptLEDControl", Order = 7, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.RedToGreen)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AcceptLedControl, 6)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Accept, Order = 5)]
        public LedBehaviour AcceptLedIdleBehaviour { get; set; }

        [Category("DeniedLEDControl", Order = 8, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.ConfigurationManagerControlled)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DeniedLedControl, 6)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Denied, Order = 5)]
        public LedBehaviour DeniedLedIdleBehaviour { get; set; }

        [Category("AcceptLEDControl", Order = 7, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.RedToGreen)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AcceptLedControl, 7)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Accept, Order = 6)]
        public LedBehaviour AcceptLedInterlockBehaviour { get; set; }

        [Category("DeniedLEDControl", Order = 8, CategoryOrder = 3)]
        [DefaultValue(LedBehaviour.ConfigurationManagerControlled)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DeniedLedControl, 7)]
        [UnisonDisplay(UnisonDisplayCategory.LED, UnisonDisplaySubCategory.Denied, Order = 6)]
        public LedBehaviour DeniedLedInterlockBehaviour { get; set; }
        #endregion

        /// <summary>
        /// None of the four alarm fields has a Category or UnisonDisplay attribute. Of the display
        /// attributes used here, they appear only in the manager view's Alarm group, at 1 to 4.
        /// </summary>
        [DefaultValue(true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Alarm, 1)]
        public bool ReportAjarWhenArmed { get; set; }

        [DefaultValue(true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Alarm, 2)]
        public bool ReportAjarWhenDisarmed { get; set; }

        /// <summary>
        /// Refers to a BasicSchedule node by Id, like EgressScheduleId, with the same declared
        /// default of 0.
        /// </summary>
        [DisplayList]
        [DefaultValue(0)]
        [NodeRelation(typeof(BasicSchedule))]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Alarm, 3)]
        public int ReportAjarScheduleId { get; set; }

        [DefaultValue(true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Alarm, 4)]
        public bool RequireDoorContactSecureWhenArming { get; set; }
    }
}
