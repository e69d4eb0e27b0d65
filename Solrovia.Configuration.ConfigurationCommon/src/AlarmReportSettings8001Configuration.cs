/*
 * Holds the alarm-report settings node for an 8001 controller: an account number, a set of
 * high-priority alarm types, three boolean switches and eight event filters. Most of those filters
 * take a default built by OR-ing several enum members together. Every value is an auto-property,
 * and its default, Id range and Installation grouping live in attributes. ToString is the only
 * method.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;
    using System.Security;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;
    
    public class AlarmReportSettings8001Configuration : AlarmReportSettingsConfigurationBase
    {
        /// <summary>
        /// A range of 1 to 1 admits only Id 1, which matches the default, so no other Id value is
        /// valid.
        /// </summary>
        [DefaultValue(1)]
        [Range(1, 1)]
        public override int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as a string so the leading zeros of the "000000" default survive; an int would
        /// drop them.
        /// </summary>
        [Category("Installation")]
        [DefaultValue("000000")]
        public string AccountNumber { get; set; }

        /// <summary>
        /// The default is the bitwise OR of six HighPriorityAlarmType members, so the attribute
        /// carries all six at once in a single combined value.
        /// </summary>
        [Category("Installation")]
        [DefaultValue(HighPriorityAlarmType.KeypadDuress | HighPriorityAlarmType.ModeChange | HighPriorityAlarmType.SubmodeChange | HighPriorityAlarmType.DeviceTamper | HighPriorityAlarmType.DeviceOffline | HighPriorityAlarmType.CardAccessDuress)]
        public HighPriorityAlarmType HighPriorityAlarmTypes { get; set; }    

        [DefaultValue(false)]
        [Category("Installation")]
        public bool DecreaseAreaByOne { get; set; }

        [DefaultValue(false)]
        [Category("Installation")]
        public bool EnableEnhancedTransender { get; set; }

        [DefaultValue(false)]
        [Category("Installation")]
        public bool TransenderUseSia { get; set; }

        [DefaultValue(AlarmReportingFilterInput.InputIsolateDeisolate | AlarmReportingFilterInput.InputAlarm | AlarmReportingFilterInput.InputRestore)]
        [Category("Installation")]
        public AlarmReportingFilterInput FilterInput { get; set; }

        [DefaultValue(AlarmReportingFilterDevice.Tamper | AlarmReportingFilterDevice.TamperIsolate | AlarmReportingFilterDevice.Offline | AlarmReportingFilterDevice.OfflineIsolate)]
        [Category("Installation")]
        public AlarmReportingFilterDevice FilterDevice { get; set; }

        [DefaultValue(AlarmReportingFilterDoor.DoorForcedAlarm | AlarmReportingFilterDoor.DoorTamperAlarm | AlarmReportingFilterDoor.DoorStrikeAlarm)]
        [Category("Installation")]
        public AlarmReportingFilterDoor FilterDoor { get; set; }

        /// <summary>
        /// Card-access events default to None, unlike the other filters, so no member of this enum
        /// is preselected.
        /// </summary>
        [DefaultValue(AlarmReportingFilterCardAccess.None)]
        [Category("Installation")]

        public AlarmReportingFilterCardAccess FilterCardAccess { get; set; }

        [DefaultValue(AlarmReportingFilterArea.AreaArmed | AlarmReportingFilterArea.AreaDisarmed)]
        [Category("Installation")]
        public AlarmReportingFilterArea FilterArea { get; set; }


        /// <summary>
        /// The default ORs eight AlarmReportingFilterAlarmUser members into one value. The outer
        /// parentheses only group the multi-line expression and do not change the result.
        /// </summary>
        [DefaultValue((    AlarmReportingFilterAlarmUser.EngineeringMode   | 
                                AlarmReportingFilterAlarmUser.EngineerLockedOut |
                                AlarmReportingFilterAlarmUser.AccessOutsideSchedule |
                                AlarmReportingFilterAlarmUser.DuressDuringAreaDisarm |
                                AlarmReportingFilterAlarmUser.DuressDuringAreaArm |
                                AlarmReportingFilterAlarmUser.AreaDisarmedByUser |
                                AlarmReportingFilterAlarmUser.AreaArmedByUser |
                                AlarmReportingFilterAlarmUser.AllAlarmsRestored
                            ))]
        [Category("Installation")]
        public AlarmReportingFilterAlarmUser FilterAlarmUser { get; set; }



        /// <summary>
        /// Output filtering defaults to a single member rather than a combination.
        /// </summary>
        [DefaultValue(AlarmReportingFilterOutput.OutputIsolateDeisolate)]
        [Category("Installation")]
        public AlarmReportingFilterOutput FilterOutput { get; set; }





        /// <summary>
        /// The default ORs six controller-status members into one value for the attribute.
        /// </summary>
        [DefaultValue((AlarmReportingFilterControllerStatus.ControllerRestart  | 
                            AlarmReportingFilterControllerStatus.ControllerAlarmBufferOverflow |
                            AlarmReportingFilterControllerStatus.ControllerDialupTestFail |
                            AlarmReportingFilterControllerStatus.ControllerConfigurationChanged |
                            AlarmReportingFilterControllerStatus.AcFail |
                            AlarmReportingFilterControllerStatus.BatteryLowOrHigh
                        ))]
        [Category("Installation")]
        public AlarmReportingFilterControllerStatus FilterControllerStatus { get; set; }

        /// <summary>
        /// Uses the same label format as the alarm report node: Category and Id in brackets, then
        /// ParentDeviceId, with ":Name" appended only when Name is non-empty.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Name))
                return string.Format("[{0} {1}] : {2}:{3}", Category, Id, ParentDeviceId, Name);
            else
                return string.Format("[{0} {1}] : {2}", Category, Id, ParentDeviceId);
        }
    }
}
