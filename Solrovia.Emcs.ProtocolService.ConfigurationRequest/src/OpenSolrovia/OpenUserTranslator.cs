/*
 * Builds the open-format user record for one site from a Solrovia user. It takes the admin flag,
 * the out-of-hours flag and the allowed areas from the user's entry for that site, decrypts the
 * primary PIN, and maps the allowed area ids to logical area ids.
 */
using System.Collections.Generic;
using System.Linq;
using Solrovia.Cryptography;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia
{
    /// <summary>
    /// This will translate a Solrovia User to an Open Solrovia User
    /// </summary>
    public static class OpenUserTranslator
    {
        /// <summary>
        /// This routine will convert a Solrovia User into an Open Format User
        /// </summary>
        /// <param name="user">Solrovia User</param>
        /// <param name="site">Site of user</param>
        /// <param name="configurationReader">Object to access at the database</param>
        public static User8003Configuration ToOpenUser(User user, Site site, IConfigurationDataReader configurationReader)
        {
            // Takes the first allowed-site entry whose SiteId equals the site's Id; when none
            // matches, the user gets no areas and both privilege flags are false.
            UserSite userSite = null;
            for (int i = 0; i < user.AllowedSites.Count; i++)
            {
                if (user.AllowedSites[i].SiteId == site.Id)
                {
                    userSite = user.AllowedSites[i];
                    break;
                }
            }

            BasicEncrypt basic = new BasicEncrypt();
            // The name is written as LastName,FirstName with no space, and the decrypted PIN goes
            // through int.Parse, so a non-numeric PIN throws FormatException.
            User8003Configuration user8003 = new User8003Configuration()
            {
                Id = user.LogicalId,
                Name = user.LastName + "," + user.FirstName,
                AreaIds = getAllowedAreas(userSite != null? userSite.AllowedAreas: new List<long>(), site.SiteNumber, configurationReader),
                UserPin = int.Parse(basic.Decrypt(user.EncryptedPrimaryPin)),
                UserManagementPrivilege = userSite != null ? userSite.UserAdmin : false,
                OutsideHoursAccess = userSite != null ? userSite.OutOfHourAccess : false,
                GroupId = user.GroupId
            };

            return user8003;
        }

        /// <summary>
        /// Loads the site's area objects by SiteNumber, keeps those whose Id is in the allowed
        /// list, and returns their LogicalIds cast to int. When nothing matches it returns null,
        /// not an empty array.
        /// </summary>
        private static int[] getAllowedAreas(IList<long> areas, long currentSite, IConfigurationDataReader configurationReader)
        {
            int[] allowedArea = null;
            var open = configurationReader.GetAlveViksOfOneSiteAllDetails(currentSite, OpenAlveVikType.ObjectTypeArea)
                .Where(a => areas.Contains(a.Id));
            if (open.Any())
                allowedArea = open.Select(a => (int)a.LogicalId).ToArray();
            return allowedArea;
        }

    }
}
