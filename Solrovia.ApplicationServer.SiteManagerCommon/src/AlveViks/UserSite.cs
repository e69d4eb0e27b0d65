/*
 * Holds one user's rights at one site: an admin flag, out-of-hours access and the list of allowed
 * area ids. Clone produces a copy of all of these.
 */
using System;
using System.Collections.Generic;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class UserSite
    {
        List<Int64> areas = new List<Int64>();

        public long SiteId { get; set; }
        public bool UserAdmin { get; set; }
        public bool OutOfHourAccess { get; set; }
        public List<Int64> AllowedAreas
        {
            get { return this.areas; }
            set { this.areas = value; }
        }

        public UserSite Clone()
        {
            UserSite returnValue = new UserSite();
            returnValue.SiteId = this.SiteId;
            returnValue.UserAdmin = this.UserAdmin;
            returnValue.OutOfHourAccess = this.OutOfHourAccess;
            // The ids are copied into the clone's own new list, so adding or removing areas on the
            // copy leaves the original list unchanged.
            returnValue.AllowedAreas.AddRange(this.AllowedAreas);

            return returnValue;
        }
    }
}
