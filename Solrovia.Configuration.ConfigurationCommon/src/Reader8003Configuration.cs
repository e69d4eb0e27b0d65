using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    ///     All configuration settings to the 8003 P2000 controller
    /// </summary>
    public class Reader8003Configuration : ReaderConfigurationBase
    {
        /// <summary>
        ///     Gets or sets the base reader point number for the specified controller
        ///     Each controller has a minimum of one reader point. Readers \ Expansion devices 
        ///     added later into the configuration will add additional reader points in contiguous 
        ///     order. 
        ///     If there is more than 1 reader \ expansion device associated with 
        ///     this reader this is the lowest point number associated with 
        ///     this device
        /// </summary>
        [DefaultValue(1)]
        [Category("Connection", Order = 2, CategoryOrder = 2, CategoryFieldOrder=2)]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Port, 2)]
        [DisplayList(true)]
        [UnisonDisplayAttribute(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Device, Order = 2)]
        [UnisonControlTypeAttribute(UnisonControlType.UnsignedInt)]
        public int PointNumberOnParent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether passback memory should be cleared on other readers
        /// when mark on one reader takes place.
        /// </summary>
        [Category("General", Order = 5, CategoryOrder = 3)]
        [DefaultValue(false)]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Presence, 3)]
        [UnisonDisplayAttribute(UnisonDisplayCategory.Access, UnisonDisplaySubCategory.Passback)]
        public bool ClearPassbackMemoryOnOtherReaders { get; set; }

        /// <summary>
        ///     Gets or sets a references to the area ID to use for controlling area usage 
        ///     on readers where info in 26-bit and 34-bit setting does not define the area ID.
        /// </summary>
        [DisplayList(true)]
        [DefaultValue(1)]
        [NodeRelation(typeof(Area8003Configuration))]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.NotSet, 3)]
        [UnisonDisplayAttribute(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Area)]
        public int AreaId { get; set; }
        
        /// <summary>
        ///     Gets or sets the reader category
        /// </summary>
        [Category("Access")]
        [DefaultValue(ReaderCategory.Normal)]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Access, 2, typeof(ReaderCategoryDisplay))]
        [UnisonDisplayAttribute(UnisonDisplayCategory.Access, UnisonDisplaySubCategory.Setting, Order = 1)]
        public ReaderCategory ReaderCategory { get; set; }

        /// <summary>
        ///     Gets or sets a reference to a Schedule, if null reader will be 
        ///     accessible 24 x 7
        /// </summary>
        [Category("Access", Order = 6, CategoryOrder = 2)]
        [DisplayList(true)]
        [DefaultValue(0)]
        [NodeRelation(typeof(Reader8003Schedule))]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Access, 3)]
        public int ScheduleId { get; set; }

        /// <summary>
        ///     Gets or sets a collections of presence zones to enter when this 
        ///     reader is marked
        /// </summary>
        [Category("Access")]
        [DisplayList(true)]
        [NodeRelation(typeof(PresenceZone8003Configuration))]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Presence, 1)]
        public int[] EnterIntoPresenceZoneIds { get; set; }

        /// <summary>
        ///     Gets or sets a collections of presence zones to exit when this 
        ///     reader is marked
        /// </summary>
        [Category("Access")]
        [DisplayList(true)]
        [NodeRelation(typeof(PresenceZone8003Configuration))]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Presence, 2)]
        public int[] ExitOutOfPresenceZoneIds { get; set; }

        /// <summary>
        ///     Gets or sets the number of invalid logon attempts before lock-out
        /// </summary>
        [Category("Access")]
        [DefaultValue(3)]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Access, 4)]
        [UnisonDisplayAttribute(UnisonDisplayCategory.Access, UnisonDisplaySubCategory.Setting, Order = 2)]
        public int InvalidLogOnAttemptsTillLockout { get; set; }

        /// <summary>
        ///     Gets or sets the lockout time
        /// </summary>
        [Category("Access")]
        [DefaultValue(60000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Long)]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Access, 5)]
        [UnisonDisplayAttribute(UnisonDisplayCategory.Access, UnisonDisplaySubCategory.Setting, Order = 3)]
        public TimeSpan LockoutTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to delay automatic arming.
        /// </summary>
        [Category("Access")]
        [DefaultValue(false)]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Access, 6)]
        [UnisonDisplayAttribute(UnisonDisplayCategory.Access, UnisonDisplaySubCategory.Setting, Order = 4)]
        public bool DelayAutomaticArming { get; set; }

        /// <summary>
        ///     Gets or sets a value whether state should be made dirty on exit reader \ credential  or enter reader \ credential since mark on 
        ///     the controller is (enter)
        ///     true = Transition type is set to "No transitions" - default	
        ///     false = Transition type is set to "Enter reader and user marked, Exit reader and user marked" 
        /// </summary>
        [Category("Access")]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Presence, 4)]
        [DefaultValue(true)]
        public bool MarkUserOnlyWhenDoorOpen { get; set; }
    }
}
