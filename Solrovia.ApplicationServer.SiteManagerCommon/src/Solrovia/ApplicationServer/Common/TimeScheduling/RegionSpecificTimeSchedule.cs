using System;
using Solrovia.ApplicationServer.Common.Interfaces;
using Solrovia.Attributes;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// The region specific time schedule class
    /// </summary>
    [Serializable]
    public class RegionSpecificTimeSchedule : TimeScheduleScope
    {
        private int regionId;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionSpecificTimeSchedule"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="displayProvider">The display provider.</param>
        /// <param name="regionId">The region id.</param>
        public RegionSpecificTimeSchedule(ITimeScheduleController controller, IDisplayError displayProvider, int regionId)
        {
            TimeScheduleController = controller;
            DisplayProvider = displayProvider;
            // Goes through the property so ScopeObjectId gets the region as well.
            RegionId = regionId;
        }

        /// <summary>
        /// Gets or sets the region id.
        /// </summary>
        /// <value>The region id.</value>
        [LocDisplayName("TimeScheduling_Display_TimeScheduleRegionId")]
        [DefaultValue(1)]
        [Browsable(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(RegionIdConverter))]
        [LocDescription("TimeScheduling_Description_TimeScheduleRegionId")]
        public int RegionId
        {
            get
            {
                // An id held as an int overrides the field. Any other type, including a long,
                // leaves the field's value in use.
                if (ScopeObjectId is int)
                    regionId = (int)ScopeObjectId;
                return regionId;
            }

            set
            {
                // The field and ScopeObjectId are kept in step so either source gives the same
                // region.
                regionId = value;
                ScopeObjectId = value;
            }
        }
    }
}
