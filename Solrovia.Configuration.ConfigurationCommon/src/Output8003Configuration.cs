using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Output for the 8003 family. AreaId must name an Area8003Configuration. ScheduleId refers to
    /// a BasicSchedule node but defaults to 0, so a new output is tied to no schedule until one is
    /// chosen. PointNumberOnParent defaults to 1 and has no range here. Output Id ranges come from
    /// the base class since Id is not overridden.
    /// </summary>
    public class Output8003Configuration : OutputConfigurationBase
    {
        /// <summary>
        /// Gets or sets the number of the output. By default this number is same as Output Id.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        [Category("Connection", Order = 2, CategoryOrder = 2, CategoryFieldOrder = 2)]
        [DisplayList(true)]
        [DefaultValue(1)]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.None, Order = 2)]
        [UnisonControlType(UnisonControlType.TextBoxNumericUpDown)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connection, 2)]
        public int PointNumberOnParent { get; set; }

        /// <summary>
        /// Gets or sets the Parent Area Id.
        /// </summary>
        [DisplayList(true)]
        [NodeRelation(typeof(Area8003Configuration))]
        [DefaultValue(1)]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.Address, Order = 1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Area)]
        public int AreaId { get; set; }

        /// <summary>
        /// Gets or sets the schedule number that the output is controlled by. 
        /// </summary>
        /// <value>
        /// The schedule number.
        /// </value>
        [NodeRelation(typeof(BasicSchedule))]
        [DefaultValue(0)]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.Address, Order = 2)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connection, 3)]
        public int ScheduleId { get; set; }
    }
}
