using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A global user: one person known to every site it is allowed on. The data access
    /// (038) reads AllowedSites to queue the user's download ("/Users/{LogicalId}" with
    /// "/ACCESSGROUPS/") for each allowed site's controller.
    /// </summary>
    /// <remarks>
    /// Written for the build: the class was not in the repository. The allowed sites are stored
    /// as one property row, AllowedSitesValue, in the form
    /// "siteId:userAdmin:outOfHourAccess:area;area|siteId:...", for example
    /// "12:True:False:101;102|14:False:False:".
    /// </remarks>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class User : AlveVik
    {
        private List<UserSite> allowedSites = new List<UserSite>();

        public User() : base(OpenAlveVikType.User)
        {
        }

        /// <summary>
        /// The person's names, PIN (stored encrypted) and access group, as the controller's user table takes them.
        /// </summary>
        public string FirstName { get; set; }

        public string LastName { get; set; }

        [Browsable(false)]
        public string EncryptedPrimaryPin { get; set; }

        public int GroupId { get; set; }

        /// <summary>
        /// Sites the user may use, with the allowed areas of each.
        /// </summary>
        [Browsable(false)]
        public List<UserSite> AllowedSites
        {
            get { return this.allowedSites; }
            set { this.allowedSites = value ?? new List<UserSite>(); }
        }

        /// <summary>
        /// AllowedSites in its stored text form; an empty or null text gives no sites.
        /// </summary>
        [Browsable(false)]
        public string AllowedSitesValue
        {
            get
            {
                return string.Join("|", this.allowedSites.Select(s => string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}",
                    s.SiteId, s.UserAdmin, s.OutOfHourAccess,
                    string.Join(";", s.AllowedAreas.Select(a => a.ToString(CultureInfo.InvariantCulture))))));
            }
            set
            {
                var sites = new List<UserSite>();
                if (!string.IsNullOrEmpty(value))
                {
                    foreach (var entry in value.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        var parts = entry.Split(':');
                        var site = new UserSite { SiteId = long.Parse(parts[0], CultureInfo.InvariantCulture) };
                        if (parts.Length > 1) site.UserAdmin = bool.Parse(parts[1]);
                        if (parts.Length > 2) site.OutOfHourAccess = bool.Parse(parts[2]);
                        if (parts.Length > 3)
                        {
                            site.AllowedAreas.AddRange(parts[3].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                .Select(a => long.Parse(a, CultureInfo.InvariantCulture)));
                        }
                        sites.Add(site);
                    }
                }
                this.allowedSites = sites;
            }
        }

        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null) throw new ArgumentNullException("propertiesToFill");
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }
            base.GetPropertiesToSave(propertiesToFill, false);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowedSitesValue", AllowedSitesValue);
            AddPropertyValue(propertiesToFill, string.Empty, "FirstName", FirstName);
            AddPropertyValue(propertiesToFill, string.Empty, "LastName", LastName);
            AddPropertyValue(propertiesToFill, string.Empty, "EncryptedPrimaryPin", EncryptedPrimaryPin);
            AddPropertyValue(propertiesToFill, string.Empty, "GroupId", GroupId);
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// A global user belongs to no site node, so it is saved like a timer: node type "None".
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = base.Id;
            nodeType = "None";
            nodeId = 0;
            name = string.IsNullOrEmpty(ObjectName) ? "User" : ObjectName;
            idOfParent = null;
            id = LogicalId;
            regionId = null;
        }

        public override bool ValidateData()
        {
            ErrorMessage = string.Empty;
            return true;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }
    }
}
