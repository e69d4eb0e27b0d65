/*
 * Builds the per-model child configuration objects for an 8001-series controller and holds that
 * controller's global settings as attribute-annotated properties. Create8001ChildPoints picks a
 * fixed set of port, input and output objects for the given HardwareType and stamps each with this
 * device's Id as ParentDeviceId. It then resets each one to defaults while keeping its Id and
 * PointNumberOnParent, and appends the common child points returned by the base class. The
 * remaining properties carry no logic of their own; their DefaultValue, Range, Category,
 * TimeSpanDisplay and NodeRelation attributes describe each setting's starting value, bounds and
 * grouping for whatever reads them. The method reads Id at call time, so Id must hold its final
 * value before the method is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Each ChildCount attribute pairs a child configuration type with a number. The port base type
    /// is given 12, and the other five types are each given 1. The largest port list built below,
    /// for DpaL, holds ten port entries.
    /// </summary>
    [ChildCount(typeof(Tftp8001Configuration), 1)]
    [ChildCount(typeof(Snmp8001Configuration), 1)]
    [ChildCount(typeof(PeerToPeer8001Configuration), 1)]
    [ChildCount(typeof(SolroviaHli8001Configuration), 1)]
    [ChildCount(typeof (AlarmReportSettings8001Configuration), 1)]
    [ChildCount(typeof (Port8001ConfigurationBase), 12)]
    public class Device8001Configuration : DeviceConfigurationBase
    {
        /// <summary>
        /// Creates the associated child points for this hardware type (and carries over any customisations)
        /// </summary>
        /// <param name="controllerModel">The controller model.</param>
        /// <returns></returns>
        public IEnumerable<ConfigurationBase> Create8001ChildPoints(HardwareType controllerModel)
        {
            // Starts empty so that a HardwareType value with no case below yields no
            // model-specific children; the method then still returns the common children added
            // from the base class.
            var hardware = new List<ConfigurationBase>();

            // Each case replaces the list wholesale rather than adding to it, so the cases never
            // combine. Port Ids are hard-coded per model and are not contiguous, so a further
            // model needs its own explicit list.
            switch (controllerModel)
            {
                // DpaL gets ten ports: Ethernet as 1, dial-up as 2, RS232 Epcp ports as 3, 4, 6, 8
                // and 9, and RS485 device-loop ports as 10, 11 and 12. Ids 5 and 7 are not used.
                case HardwareType.DpaL:

                    hardware = new List<ConfigurationBase>
                        {
                            new Port8001EthernetConfiguration
                                {
                                    // ParentDeviceId copies this device's Id at the moment the
                                    // list is built; Id's declared range admits only 0, so under
                                    // that range every child here is stamped with 0.
                                    Id = 1,
                                    ParentDeviceId = Id
                                },
                            new Port8001DialupConfiguration()
                                {
                                    Id = 2,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 3,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 4,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 6,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 8,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 9,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS485SolroviaDeviceLoopConfiguration
                                {
                                    Id = 10,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS485SolroviaDeviceLoopConfiguration
                                {
                                    Id = 11,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS485SolroviaDeviceLoopConfiguration
                                {
                                    Id = 12,
                                    ParentDeviceId = Id
                                }
                        };
                    break;

                // DpaE has five ports (Ethernet 1, dial-up 2, RS232 Epcp 3, 4 and 10). Unlike the
                // other models, it also gets on-board inputs and outputs appended after its ports.
                case HardwareType.DpaE:

                    hardware = new List<ConfigurationBase>
                        {
                            new Port8001EthernetConfiguration
                                {
                                    Id = 1,
                                    ParentDeviceId = Id
                                },
                            new Port8001DialupConfiguration()
                                {
                                    Id = 2,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 3,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 4,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 10,
                                    ParentDeviceId = Id
                                }
                        };
                    // Adds eight inputs numbered on the parent by Enumerable.Range(1, 8), which
                    // yields 1, 2, ..., 8, so the numbering is one-based. These objects are set up
                    // through PointNumberOnParent rather than Id, and the loop below keeps that
                    // number across the reset.
                    hardware.AddRange(Enumerable.Range(1, 8).Select(i => new Input8001Configuration { PointNumberOnParent = i, ParentDeviceId = Id }));
            // Adds four outputs numbered 1 to 4 the same way, bringing the DpaE list to 5 ports +
            // 8 inputs + 4 outputs = 17 entries before the common children are appended.
            hardware.AddRange(Enumerable.Range(1, 4).Select(i => new Output8001Configuration { PointNumberOnParent = i, ParentDeviceId = Id }));
                    break;

                // Dpa4k has three ports whose Ids start at 9: RS232 Epcp 9, RS485 device loop 10
                // and Ethernet 11.
                case HardwareType.Dpa4k:

                    hardware = new List<ConfigurationBase>
                        {
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 9,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS485SolroviaDeviceLoopConfiguration
                                {
                                    Id = 10,
                                    ParentDeviceId = Id
                                },
                            new Port8001EthernetConfiguration()
                                {
                                    Id = 11,
                                    ParentDeviceId = Id
                                }
                        };
                    break;

                // Dpa4kEx repeats the three Dpa4k ports with the same Ids and adds a second
                // Ethernet port with Id 12.
                case HardwareType.Dpa4kEx:

                    // The Id 12 Ethernet port is the only object in this method created with
                    // ModifiedIpSettings set to true. The reset loop below restores only Id and
                    // PointNumberOnParent, so this flag keeps its value only if SetDefaults leaves
                    // it unchanged.
                    hardware = new List<ConfigurationBase>
                        {
                            new Port8001RS232SolroviaEpcpConfiguration
                                {
                                    Id = 9,
                                    ParentDeviceId = Id
                                },
                            new Port8001RS485SolroviaDeviceLoopConfiguration
                                {
                                    Id = 10,
                                    ParentDeviceId = Id
                                },
                            new Port8001EthernetConfiguration()
                                {
                                    Id = 11,
                                    ParentDeviceId = Id
                                },
                            new Port8001EthernetConfiguration()
                                {
                                    Id = 12,
                                    ParentDeviceId = Id,
                                    ModifiedIpSettings = true
                                }
                        };
                    break;
            }

            // Every model-specific child is reset here, and the common children are appended only
            // after this loop, so they never pass through it.
            foreach (var child in hardware)
            {
                // Reflection is used because the list's static type is ConfigurationBase. For a
                // child type without a public property of this name, GetProperty gives null, and
                // both the read and the later write-back are then skipped for that child.
                var pointNumberPropertyInfo = child.GetType().GetProperty("PointNumberOnParent");
                // Captures the value before SetDefaults runs. For a DpaE input this is the 1 to 8
                // number set above; for any other child that has the property, it is whatever the
                // property holds after construction.
                var pointNumber = pointNumberPropertyInfo != null ? pointNumberPropertyInfo.GetValue(child, null) : null;
                // Same capture for Id, which for the ports carries the hard-coded number chosen in
                // the switch, such as 12 for the second Dpa4kEx Ethernet port.
                var idPropertyInfo = child.GetType().GetProperty("Id");
                var id = idPropertyInfo != null ? idPropertyInfo.GetValue(child, null) : null;

                // The order of capture, reset and write-back matters. If SetDefaults overwrote Id
                // or PointNumberOnParent and ran after the write-back instead, the numbers
                // assigned in the switch would be lost.
                child.SetDefaults();
                // Writes the captured point number back so the number assigned in the switch, for
                // example input 3 of the eight DpaE inputs, comes out of the reset unchanged.
                if (pointNumberPropertyInfo != null) pointNumberPropertyInfo.SetValue(child, pointNumber, null);
                // Likewise restores the captured Id. ParentDeviceId, ModifiedIpSettings and any
                // other initializer values are not captured, so they keep their initializer values
                // only if SetDefaults leaves them alone.
                if (idPropertyInfo != null) idPropertyInfo.SetValue(child, id, null);
            } 
            //add all the common 8000 hardware to it
            hardware.AddRange(base.Create8001ChildPoints());

            // The result is the model-specific list followed by the base class's common children,
            // in that order; for a model with no case it holds only the common children. A new
            // list and new child objects are built on every call.
            return hardware;
        }

        #region Properties

        /// <summary>
        /// Gets the type of the hardware.
        /// </summary>
        /// <value>
        /// The type of the hardware.
        /// </value>
        public override HardwareType HardwareType { get { return HardwareType.Dpa4k; } }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [Range(0, 0)]
        [DefaultValue(0)]
        public override int Id { get; set; }

        /// <summary>
        /// These attributes are metadata only. Constructing the class leaves each auto-property at
        /// its CLR default (false, 0, null or TimeSpan.Zero) whatever its DefaultValue says, and a
        /// DefaultValue takes effect only where code reads the attribute. AutoDetectDevices is
        /// grouped under Installation and declares false.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        public bool AutoDetectDevices { get; set; }

        #region Global Settings

        /// <summary>
        /// The four CustomText strings declare the defaults Armed, Restricted, Disarmed and Staff.
        /// No Range or length limit is attached to them, so this class accepts any string for them.
        /// </summary>
        [DefaultValue("Armed")]
        [Category("Global Area Settings")]
        public string CustomTextArmed { get; set; }

        [DefaultValue("Restricted")]
        [Category("Global Area Settings")]
        public string CustomTextRestricted { get; set; }

        [DefaultValue("Disarmed")]
        [Category("Global Area Settings")]
        public string CustomTextDisarmed { get; set; }

        [DefaultValue("Staff")]
        [Category("Global Area Settings")]
        public string CustomTextStaff { get; set; }

        [DefaultValue("Solrovia Systems")]
        [Category("Global Area Settings")]
        public string WelcomeMessage { get; set; }

        /// <summary>
        /// Unlike the neighbouring text settings, PhoneNumber declares an empty string as its
        /// default rather than a word, and this class applies no format to it.
        /// </summary>
        [DefaultValue("")]
        [Category("Global Area Settings")]
        public string PhoneNumber { get; set; }

        [DefaultValue("Contact Security")]
        [Category("Global Area Settings")] 
        public string Contact { get; set; }

        /// <summary>
        /// BriefcaseWindowDuration declares a default of 600000 inside a 0 to 15300000 range. Every
        /// Minutes-displayed duration in this class uses the same 15300000 upper bound, except
        /// DisarmDelayAlarmTime, whose cap is 3780000.
        /// </summary>
        [DefaultValue(600000)]
        [Range(0, 15300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Global Area Settings")]
        public TimeSpan BriefcaseWindowDuration { get; set; }

        /// <summary>
        /// OutsideHoursDuration defaults to 15300000, exactly its Range maximum, so its starting
        /// value is the largest one allowed.
        /// </summary>
        [DefaultValue(15300000)]
        [Range(0, 15300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Global Area Settings")]
        public TimeSpan OutsideHoursDuration { get; set; }

        /// <summary>
        /// RemoteDisarmDuration and the DisarmWarningDuration after it both default to 0, the
        /// bottom of their shared range.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 15300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Global Area Settings")]
        public TimeSpan RemoteDisarmDuration { get; set; }

        [DefaultValue(0)]
        [Range(0, 15300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Global Area Settings")]
        public TimeSpan DisarmWarningDuration { get; set; }

        [DefaultValue(false)]
        [Category("Global Area Settings")]
        public bool AutoLockoutAreas { get; set; }

        [DefaultValue(false)]
        [Category("Global Area Settings")]
        public bool AreaOneAsMaster { get; set; }

        [DefaultValue(false)]
        [Category("Global Area Settings")]
        public bool AllowArmOnAlarm { get; set; }

        [DefaultValue(false)]
        [Category("Global Area Settings")]
        public bool LateWorkOnLinkedAreas { get; set; }

        #endregion

        #region Keypad Settings
        [DefaultValue(Keypad8001Language.English)]
        [Category("Global Keypad Settings")]
        public Keypad8001Language KeypadLanguage { get; set; }

        [DefaultValue(true)]
        [Category("Global Keypad Settings")]
        public bool DisplayPowerSupplyWarningsOnArm { get; set; }

        [DefaultValue(true)]
        [Category("Global Keypad Settings")]
        public bool DisplayCommunicationWarningsOnArm { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool DisplayActivatedAlarmsOnDisarm { get; set; }

        /// <summary>
        /// ExitMessageDuration defaults to 300000, half of BriefcaseWindowDuration's 600000, under
        /// the same 0 to 15300000 cap.
        /// </summary>
        [DefaultValue(300000)]
        [Range(0, 15300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Global Keypad Settings")]
        public TimeSpan ExitMessageDuration { get; set; }

        /// <summary>
        /// BeepRepetitionPeriod is one of two Milliseconds-displayed durations, and the only one
        /// with a positive lower bound: 100 to 1000, with a default of 400.
        /// </summary>
        [DefaultValue(400)]
        [Range(100, 1000)] 
        [TimeSpanDisplay(TimeSpanDisplayOption.Milliseconds)]
        [Category("Global Keypad Settings")]
        public TimeSpan BeepRepetitionPeriod { get; set; }

        /// <summary>
        /// MaxLogViewSize is a count rather than a duration, capped at 255 with a default of 100.
        /// </summary>
        [DefaultValue(100)]
        [Range(0, 255)] 
        [Category("Global Keypad Settings")]
        public int MaxLogViewSize { get; set; }

        /// <summary>
        /// KeypadMessageScrollSpeed is held as a TimeSpan and shown in seconds; its default of 1000
        /// lies within 0 to 15000.
        /// </summary>
        [DefaultValue(1000)]
        [Range(0, 15000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global Keypad Settings")]
        public TimeSpan KeypadMessageScrollSpeed { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool DisplayObjectIds { get; set; }

        [DefaultValue(KeypadSonalertOperation.None)]
        [Category("Global Keypad Settings")]
        public KeypadSonalertOperation KeypadSonalertOperation { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool ImmediateDisarmDelaySonalert { get; set; }

        /// <summary>
        /// The declared range of KeypadTimeoutNormalInactivity excludes zero: it starts at 10000
        /// and runs to 600000, with 60000 as the default.
        /// </summary>
        [DefaultValue(60000)]
        [Range(10000, 600000)] 
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global Keypad Settings")]
        public TimeSpan KeypadTimeoutNormalInactivity { get; set; }

        /// <summary>
        /// KeypadIdleTime shares the 60000 default but allows 0 and caps at 255000. The lockout,
        /// abort-window and anti-false-alarm durations use the same 255000 bound.
        /// </summary>
        [DefaultValue(60000)]
        [Range(0, 255000)] 
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global Keypad Settings")]
        public TimeSpan KeypadIdleTime { get; set; }

        [DefaultValue(true)]
        [Category("Global Keypad Settings")]
        public bool ShowAreaStatusWhenIdle { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool SwitchToAreasInAlarm { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool DisplayAlarmsWithoutLogOn { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool DisplayPowerSupplyAlarmsWithoutLogon { get; set; }

        /// <summary>
        /// The four F3/F4 trigger settings, split by armed and disarmed mode, are plain integers
        /// from 0 to 255. Each is linked by a NodeRelation attribute to Trigger8001Configuration,
        /// and all four default to 0.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 255)] 
        [Category("Global Keypad Settings")]
        [NodeRelation(typeof(Trigger8001Configuration))]
        public int ModeDisarmedF3Trigger { get; set; }

        [DefaultValue(0)]
        [Range(0, 255)] 
        [Category("Global Keypad Settings")]
        [NodeRelation(typeof(Trigger8001Configuration))]
        public int ModeArmedF3Trigger { get; set; }

        [DefaultValue(0)]
        [Range(0, 255)] 
        [Category("Global Keypad Settings")]
        [NodeRelation(typeof(Trigger8001Configuration))]
        public int ModeDisarmedF4Trigger { get; set; }

        [DefaultValue(0)]
        [Range(0, 255)] 
        [Category("Global Keypad Settings")]
        [NodeRelation(typeof(Trigger8001Configuration))]
        public int ModeArmedF4Trigger { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool ClassicKeypadOperation { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool DisplayIgnoreSoftkey { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool DisplaySoftKeys { get; set; }

        [DefaultValue(false)]
        [Category("Global Keypad Settings")]
        public bool SoftKeysFollowArmDisarm { get; set; }

        /// <summary>
        /// BlockCardOnInvalidAttempt is a count from 0 to 15 defaulting to 0; KeypadMaxPinAttempts
        /// uses the same 0 to 15 range.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 15)] 
        [Category("Global Keypad Settings")]
        public int BlockCardOnInvalidAttempt { get; set; }

        #endregion

        #region User Settings

        /// <summary>
        /// The four staff-type defaults are bitwise-OR combinations that shrink step by step. Type
        /// 1 has five permissions, and type 2 keeps three of them (ModeChange, Isolate,
        /// AlarmRestore). Type 3 keeps only ModeChange, and type 4 has None. A combined default is
        /// a single enum value, so testing for one permission needs a mask or HasFlag rather than
        /// equality.
        /// </summary>
        [DefaultValue(AlarmUser8001Permission.ModeChange|AlarmUser8001Permission.LateWork|AlarmUser8001Permission.Isolate|AlarmUser8001Permission.AlarmRestore|AlarmUser8001Permission.PinManagement)]
        [Category("Global User Settings")]
        public AlarmUser8001Permission StaffType1Permissions { get; set; }

        [DefaultValue(AlarmUser8001Permission.ModeChange|AlarmUser8001Permission.Isolate|AlarmUser8001Permission.AlarmRestore)]
        [Category("Global User Settings")] 
        public AlarmUser8001Permission StaffType2Permissions { get; set; }

        [DefaultValue(AlarmUser8001Permission.ModeChange)]
        [Category("Global User Settings")]
        public AlarmUser8001Permission StaffType3Permissions{ get; set; }

        [DefaultValue(AlarmUser8001Permission.None)]
        [Category("Global User Settings")]
        public AlarmUser8001Permission StaffType4Permissions { get; set; }

        [DefaultValue(KeypadAuthentication.PinOnly)]
        [Category("Global User Settings")]
        public KeypadAuthentication KeypadAuthentication { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool EnableCardAccessUsers { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool RequireCredentialsToArm { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool ReportInvalidPins { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool RequireStaffBeforeEngineer { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool ConfigChangeRequireEngineer { get; set; }

        /// <summary>
        /// KeypadMaxPinAttempts defaults to 3 within 0 to 15. KeypadMaxPinAttemptsLockoutTime, just
        /// below, defaults to 60000 within 0 to 255000.
        /// </summary>
        [DefaultValue(3)]
        [Range(0, 15)] 
        [Category("Global User Settings")]
        public int KeypadMaxPinAttempts { get; set; }

        [DefaultValue(60000)]
        [Range(0, 255000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global User Settings")]
        public TimeSpan KeypadMaxPinAttemptsLockoutTime { get; set; }

        /// <summary>
        /// PinExpiryDays is a whole-day count from 0 to 255, defaulting to 0.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 255)] 
        [Category("Global User Settings")]
        public int PinExpiryDays { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool PinChangeOnlyInManagementMode { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool AllowLocalIsolation { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool ForceAlarmUserLogOff { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool RestoreDisarmDelayOnUserLogon { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool StaffCanChangeOwnPin { get; set; }

        [DefaultValue(false)]
        [Category("Global User Settings")]
        public bool AllowExtendedLateWork { get; set; }

        /// <summary>
        /// AmbushTimer defaults to 0 within the common 0 to 15300000 minutes-displayed range.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 15300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Global User Settings")]
        public TimeSpan AmbushTimer { get; set; }

        /// <summary>
        /// DuressOption defaults to Disabled, and DuressDigit below defaults to 0. DuressDigit's
        /// range of 0 to 9 admits exactly one decimal digit.
        /// </summary>
        [DefaultValue(DuressOption.Disabled)]
        [Category("Global User Settings")] 
        public DuressOption DuressOption { get; set; }

        [DefaultValue(0)]
        [Category("Global User Settings")]
        [Range(0, 9)]
        public int DuressDigit { get; set; }
        #endregion
        #region Alarm Settings

        /// <summary>
        /// ReportTamperAlarms and OutputActivationOnTamper default to true, while the latching and
        /// report-as-tamper options after them default to false.
        /// </summary>
        [DefaultValue(true)]
        [Category("Global Alarm Settings")]
        public bool ReportTamperAlarms { get; set; }

        [DefaultValue(true)]
        [Category("Global Alarm Settings")]
        public bool OutputActivationOnTamper { get; set; }

        [DefaultValue(false)]
        [Category("Global Alarm Settings")]
        public bool LatchTamperAlarms { get; set; }

        [DefaultValue(false)]
        [Category("Global Alarm Settings")]
        public bool ReportTamperWhileLatched { get; set; }

        [DefaultValue(false)]
        [Category("Global Alarm Settings")]
        public bool ReportCommsAlarmsAsTamper { get; set; }

        [DefaultValue(false)]
        [Category("Global Alarm Settings")]
        public bool ReportPowerAlarmsAsTamper { get; set; }

        /// <summary>
        /// SuspectActivationCount ranges from 0 to 127, the only setting here with that bound, and
        /// defaults to 3.
        /// </summary>
        [DefaultValue(3)]
        [Range(0, 127)]
        [Category("Global Alarm Settings")]
        public int SuspectActivationCount { get; set; }

        /// <summary>
        /// MaxIsolatePoints defaults to 0 within 0 to 255.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 255)] 
        [Category("Global Alarm Settings")]
        public int MaxIsolatePoints { get; set; }

        [DefaultValue(false)]
        [Category("Global Alarm Settings")]
        public bool AutoLocalDeisolation { get; set; }

        [DefaultValue(false)]
        [Category("Global Alarm Settings")]
        public bool AlwaysReportRaidAlarms { get; set; }

        /// <summary>
        /// AlarmConfirmTime defaults to 0. AllowAutoIsolateOfUnconfirmed, after it, is one of the
        /// few alarm options that defaults to true.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 15300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Global Alarm Settings")]
        public TimeSpan AlarmConfirmTime { get; set; }

        [DefaultValue(true)]
        [Category("Global Alarm Settings")]
        public bool AllowAutoIsolateOfUnconfirmed { get; set; }

        [DefaultValue(false)]
        [Category("Global Alarm Settings")]
        public bool AllowRestoreLatchedConfirmedOutputs { get; set; }

        [DefaultValue(0)] 
        [Range(0, 255000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global Alarm Settings")]
        public TimeSpan AbortWindowDuration { get; set; }

        [DefaultValue(0)]
        [Range(0, 255000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global Alarm Settings")]
        public TimeSpan AntiFalseAlarmTimer { get; set; }

        /// <summary>
        /// DisarmDelayAlarmTime has the smaller 3780000 cap, and its companion
        /// DisarmDelayAlarmCount is limited to 0 to 7; both default to 0.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 3780000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Global Alarm Settings")]
        public TimeSpan DisarmDelayAlarmTime { get; set; }

        [DefaultValue(0)]
        [Range(0, 7)]
        [Category("Global Alarm Settings")]
        public int DisarmDelayAlarmCount { get; set; }

        [DefaultValue(false)]
        [Category("Global Alarm Settings")]
        public bool ReportPendingAlarmActivations { get; set; }

        [DefaultValue(false)]
        [Category("Global Alarm Settings")]
        public bool PendingAlarmsWhenArmed { get; set; }

        /// <summary>
        /// SetUnsetDebounceTime and FinalSetDebounceTime carry identical attributes: a default of
        /// 5000, a range of 0 to 15000, and a seconds display.
        /// </summary>
        [DefaultValue(5000)]
        [Range(0, 15000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global Alarm Settings")]
        public TimeSpan SetUnsetDebounceTime { get; set; }
        [DefaultValue(5000)]
        [Range(0, 15000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global Alarm Settings")]
        public TimeSpan FinalSetDebounceTime { get; set; }

        #endregion

        #region Test Settings
        /// <summary>
        /// SelfTestOption defaults to None. The output-on and output-off durations below both
        /// default to 10000 within 1000 to 120000, so neither range allows zero.
        /// </summary>
        [DefaultValue(SelfTestOption.None)]
        [Category("Global Test Settings")]
        public SelfTestOption SelfTestOption { get; set; }

        [DefaultValue(10000)]
        [Range(1000, 120000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global Test Settings")]
        public TimeSpan SelfTestOutputOn { get; set; }

        [DefaultValue(10000)]
        [Range(1000, 120000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Global Test Settings")]
        public TimeSpan SelfTestOutputOff { get; set; }

        /// <summary>
        /// TestModeDuration defaults to 600000, the same value as BriefcaseWindowDuration, under
        /// the common 15300000 cap.
        /// </summary>
        [DefaultValue(600000)]
        [Range(0, 15300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Global Test Settings")]
        public TimeSpan TestModeDuration { get; set; }

        [DefaultValue(true)]
        [Category("Global Test Settings")]
        public bool DisplayTestResults { get; set; }

        [DefaultValue(false)]
        [Category("Global Test Settings")]
        public bool TestOnLinkedArmedAreas { get; set; }

        #endregion

        #region Resistor Settings

        /// <summary>
        /// OverrideGlobalResistorSettingsDefaults starts false; the resistor settings after it are
        /// plain integers with their own ranges.
        /// </summary>
        [DefaultValue(false)]
        [Category("Global Resistor Settings")]
        public bool OverrideGlobalResistorSettingsDefaults { get; set; }

        [DefaultValue(5000)]
        [Range(0, 100000)]
        [Category("Global Resistor Settings")]
        public int AlarmResistorValue { get; set; }

        /// <summary>
        /// SecureResistorValue defaults to 10000 within 0 to 25500. AlarmResistorValue, above it,
        /// allows up to 100000 with a default of 5000, so the two resistor settings have different
        /// caps.
        /// </summary>
        [DefaultValue(10000)]
        [Range(0, 25500)]
        [Category("Global Resistor Settings")]
        public int SecureResistorValue { get; set; }

        /// <summary>
        /// HitCountValue ranges from 0 to 16 and defaults to 0.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 16)]
        [Category("Global Resistor Settings")]
        public int HitCountValue { get; set; }

        [DefaultValue(true)]
        [Category("Global Resistor Settings")]
        public bool WideTolerance { get; set; }
        #endregion

        /// <summary>
        /// EventQueueSize has a declared minimum of 1000, a default of 2000 and a cap of 128000.
        /// </summary>
        [DefaultValue(2000)] 
        [Range(1000, 128000)]
        [Category("Advanced")]
        public int EventQueueSize { get; set; }

        /// <summary>
        /// NumberOfCardAccessUsers defaults to 0 and goes up to 250000, the largest cap among the
        /// non-duration integer settings here.
        /// </summary>
        [DefaultValue(0)] 
        [Range(0, 250000)]
        [Category("Advanced")]
        public int NumberOfCardAccessUsers { get; set; }

        /// <summary>
        /// RtcDriftAdjustment is the only setting whose range goes below zero, running from -12800
        /// to 12700. It defaults to 0 and is shown in milliseconds.
        /// </summary>
        [DefaultValue(0)]
        [Range(-12800, 12700)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Milliseconds)]
        [Category("Advanced")]
        public TimeSpan RtcDriftAdjustment { get; set; }

        /// <summary>
        /// BatteryRating is an integer without TimeSpanDisplay, defaulting to 14 within 0 to 9999.
        /// </summary>
        [DefaultValue(14)]
        [Category("Advanced")]
        [Range(0,9999)]
        public int BatteryRating { get; set; }

        [DefaultValue(true)]
        [Category("Advanced")]
        public bool AcMonitoring { get; set; }

        /// <summary>
        /// AcFailDelay defaults to 360000 under the usual 0 to 15300000 cap. It sits between
        /// AcMonitoring and DcMonitoring, both of which default to true.
        /// </summary>
        [DefaultValue(360000)]
        [Range(0, 15300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Advanced")]
        public TimeSpan AcFailDelay { get; set; }

        [DefaultValue(true)]
        [Category("Advanced")]
        public bool DcMonitoring { get; set; }

        [DefaultValue(true)]
        [Category("Advanced")]
        public bool BatteryMonitoring { get; set; }

        [DefaultValue(StatusPinUse.PowerSupplyDefault)]
        [Category("Advanced")]
        public StatusPinUse StatusPinUse { get; set; }

        /// <summary>
        /// DeleteExpiredCardDelayInDays counts days from 0 to 63 and defaults to 0. StatusPinUse,
        /// just above it, defaults to PowerSupplyDefault.
        /// </summary>
        [DefaultValue(0)]
        [Range(0, 63)] 
        [Category("Advanced")]
        public int DeleteExpiredCardDelayInDays { get; set; }
        #endregion
    }
}
