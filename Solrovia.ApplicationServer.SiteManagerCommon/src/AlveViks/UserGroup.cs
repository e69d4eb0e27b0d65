using System.Collections.Generic;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A user group of the site manager as the configuration reader hands it to the translators:
    /// its id, name, user type, database version and the names per language.
    /// </summary>
    public class UserGroup
    {
        public UserGroup()
        {
            Translations = new Dictionary<string, string>();
        }

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>Gets or sets the user type (a <c>Solrovia.ApplicationServer.Common.UserType</c> value).</summary>
        public int UserType { get; set; }

        public long DatabaseVersion { get; set; }

        /// <summary>Gets the group's name per language, keyed by the language's name.</summary>
        public IDictionary<string, string> Translations { get; private set; }
    }
}
