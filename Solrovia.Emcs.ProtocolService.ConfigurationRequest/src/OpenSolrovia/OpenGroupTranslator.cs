/*
 * Builds the controller-side group configuration from a user group. ToOpenGroup copies the id,
 * revision and engineer flag, and asks getLocalizeName for the name in the controller's language,
 * which falls back to the group's own name.
 */
namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia
{
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Configuration.ConfigurationCommon;
    using Solrovia.Emcs.Translation.Zendenex.Commands.Access;


    /// <summary>
    /// OpenGroupTranslator
    /// </summary>
    public static class OpenGroupTranslator
    {

        /// <summary>
        /// Tos the open group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="controllerLanguage">The controller language.</param>
        /// <returns></returns>
        public static Group8003Configuration ToOpenGroup(UserGroup group, ControllerLanguage controllerLanguage)
        {
            // IsEngineer is true only when the stored user type equals the integer value of
            // UserType.Engineer, and RevisionId carries the group's database version.
            var returnItem = new Group8003Configuration
            {
                Id = group.Id,
                Name = getLocalizeName(group, controllerLanguage),
                IsEngineer = group.UserType == (int)UserType.Engineer,
                RevisionId = group.DatabaseVersion
            };

            return returnItem;
        }

        private static string getLocalizeName(UserGroup group, ControllerLanguage controllerLanguage)
        {
            string name = group.Name;

            // The lookup key is the enum member's name from ToString, so translations must be
            // stored under that exact name to be found.
            if (group.Translations.ContainsKey(controllerLanguage.ToString()))
            {
                name = group.Translations[controllerLanguage.ToString()];
            }

            return name;
        }
    }
}
