/*
 * Describes a keypad on the device loop as editable properties whose attributes carry limits,
 * defaults and display placement for the ControllerConfigurationManager and UnisonDisplay
 * consumers. The class holds no logic: the class attributes give child figures for inputs,
 * outputs, a reader and a door, and HardwareType is a constant.
 */
using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// ChildCount and MaximumNodes carry identical figures for each 8003 type here: 2 inputs, 2
    /// outputs, 1 reader, 1 door.
    /// </summary>
    [ChildCount(typeof(Input8003Configuration), 2)]
    [ChildCount(typeof(Output8003Configuration), 2)]
    [ChildCount(typeof(Reader8003Configuration), 1)]
    [ChildCount(typeof(Door8003Configuration), 1)]
    [MaximumNodesAttribute(typeof(Input8003Configuration), 2)]
    [MaximumNodesAttribute(typeof(Output8003Configuration), 2)]
    [MaximumNodesAttribute(typeof(Reader8003Configuration), 1)]
    [MaximumNodesAttribute(typeof(Door8003Configuration), 1)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8003KeypadConfiguration : DeviceLoopDeviceConfigurationBase
    {
        #region KeypadText

        /// <summary>
        /// ControllerConfigurationManager positions run Action1Text 1, Action1RunningText 2,
        /// Action2Text 3, Action2RunningText 4, while UnisonDisplay Order 4 to 7 follows
        /// declaration order, so reordering the texts must respect both sequences.
        /// </summary>
        [StringLength(0, 11)]
        [Category("KeypadText", Order = 5, CategoryOrder = 4)]
        [DefaultValue(null)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.KeypadText, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.ControlOutput, Order = 4)]
        public String Action1RunningText { get; set; }

        [StringLength(0, 11)]
        [Category("KeypadText")]
        [DefaultValue(null)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.KeypadText, 4)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.ControlOutput, Order = 5)]
        public String Action2RunningText { get; set; }

        [StringLength(0, 11)]
        [Category("KeypadText")]
        [DefaultValue(null)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.KeypadText, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.ControlOutput, Order = 6)]
        public String Action1Text { get; set; }

        [StringLength(0, 11)]
        [Category("KeypadText")]
        [DefaultValue(null)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.KeypadText, 3)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.ControlOutput, Order = 7)]
        public String Action2Text { get; set; }

        #endregion

        /// <summary>
        /// DefaultValue is metadata only and does not assign 3, so a newly constructed instance
        /// holds 0 until the attribute's value is applied.
        /// </summary>
        [Category("Installation", Order = 4, CategoryOrder = 3)]
        [Range(0, 255)]
        [DefaultValue(3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Keypad, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.ControlOutput, Order = 2)]
        public int InvalidLogOnAttemptsTillLockout { get; set; }

        /// <summary>
        /// The limits are millisecond products: 30*1000 = 30000 (30 s) to 24*60*60*1000 = 86400000
        /// (one day); under En and Bsi the floor rises to 90000, which equals the declared default,
        /// so the default fits every level shown.
        /// </summary>
        [Category("Installation")]
        [TimeSpanRange(30 * 1000, 24 * 60 * 60 * 1000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [ComplianceLevelTimeSpanRange(90 * 1000, 24 * 60 * 60 * 1000, ComplianceLevel.En)]
        [ComplianceLevelTimeSpanRange(90 * 1000, 24 * 60 * 60 * 1000, ComplianceLevel.Bsi)]
        [DefaultValue(90*1000)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Keypad, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.ControlOutput, Order = 3)]
        public TimeSpan LockoutTime { get; set; }
    
        [DisplayList(true)]
        [NodeRelation(typeof(Area8003Configuration))]
        [DefaultValue(1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Area, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.None, Order = 1)]
        public int AreaId { get; set; }
        
        /// <summary>
        /// No DefaultValue here, so an untouched instance holds a null array rather than an empty
        /// one.
        /// </summary>
        [DisplayList(true)]
        [NodeRelation(typeof(Area8003Configuration))]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Area, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.Relationship, Order = 2)]
        public int[] AreaIds { get; set; }

        public override HardwareType HardwareType
        {
            get { return HardwareType.Solrovia8003Keypad; }
        }
    }
}
