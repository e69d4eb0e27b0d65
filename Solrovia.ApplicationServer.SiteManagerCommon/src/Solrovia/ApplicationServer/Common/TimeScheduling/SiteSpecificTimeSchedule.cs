/*
 * Keeps a time schedule's scope tied to one site within a region. The site's id is stored in the
 * inherited ScopeObjectId, and SiteNumber converts between site number and id through the
 * controller, using the region id fixed at construction. Invalid or unknown numbers set
 * ErrorMessage and are shown through DisplayProvider when one is present.
 */
using System;
using System.ComponentModel;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Exceptions;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.Common.Interfaces;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// Site specific time schedule class
    /// </summary>
    [Serializable]
    public class SiteSpecificTimeSchedule : TimeScheduleScope
    {
        /// <summary>
        /// Set only by the constructor; used to resolve a site number to an id within this region.
        /// </summary>
        private int regionId;
        /// <summary>
        /// Holds the site number from the last successful lookup or from a zero assignment.
        /// </summary>
        private long siteNumber = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteSpecificTimeSchedule"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="displayProvider">The display provider.</param>
        /// <param name="regionId">The region id.</param>
        public SiteSpecificTimeSchedule(ITimeScheduleController controller, IDisplayError displayProvider, int regionId)
        {
            TimeScheduleController = controller;
            DisplayProvider = displayProvider;
            this.regionId = regionId;
        }

        /// <summary>
        /// Gets or sets the site number.
        /// </summary>
        /// <value>The site number.</value>
        [LocDisplayName("TimeScheduling_Display_TimeScheduleSiteNumber")]
        [DefaultValue(0)]
        [Browsable(true)]
        [LocDescription("TimeScheduling_Description_TimeScheduleSiteNumber")]
        public long SiteNumber
        {
            // While ScopeObjectId holds a nonzero long, every read asks the controller for the
            // number again. Otherwise the held value is returned, and a negative result is
            // reported as 0.
            get
            {
                if (ScopeObjectId is long && (long)ScopeObjectId != 0)
                {
                    siteNumber = TimeScheduleController.GetSiteNumberFromSiteId((long)ScopeObjectId);
                }
                return siteNumber < 0 ? 0 : siteNumber;
            }
            set
            {
                // Zero resets only the held number and leaves ScopeObjectId as it is.
                if (value == 0)
                    siteNumber = 0;
                else if (value < 0)
                {
                    // A negative number changes nothing; it only reports the error.
                    ErrorMessage = ResourceManager.GetString("TimeScheduling_Error_InvalidSite");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(
                            new SolroviaException(ErrorMessage));
                }
                else
                {
                    // The lookup result is stored even when it is zero or less, meaning no such
                    // site exists in the region.
                    ScopeObjectId = TimeScheduleController.GetSiteIdFromSiteNumberInOneRegion(value, regionId);
                    if ((long)ScopeObjectId <= 0)
                    {
                        ErrorMessage = ResourceManager.GetString("TimeScheduling_Error_SiteNotExisted");
                        if (DisplayProvider != null)
                            DisplayProvider.DisplayError(
                                new SolroviaException(ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the site id.
        /// </summary>
        /// <value>The site id.</value>
        [Browsable(false)]
        public long SiteId
        {
            // Returns -1 when ScopeObjectId is not a long, for example when nothing has been
            // assigned.
            get { return ScopeObjectId is long ? (long)ScopeObjectId : -1; }
            set { ScopeObjectId = value; }
        }
    }
}
