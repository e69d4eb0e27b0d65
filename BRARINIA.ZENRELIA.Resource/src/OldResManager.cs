/*
 * Selects one of three language string tables as the current one by culture name and looks up text
 * in it by identifier; lookups that cannot be served return a placeholder instead.
 */
using System.Diagnostics;

namespace BRARINIA.ZENRELIA.Resource
{
    /// <summary>
    /// Holds the language string tables and selects the current one by culture.
    /// </summary>
    public static partial class OldResManager
    {
        #region "Language Files"
        public static string[] Chinese { get { return _Chinese; } }

        public static string[] English { get { return _English; } }

        public static string[] Swedish { get { return _Swedish; } }

        #endregion

        #region "Dump"
        public static void Dump()
        {
            // Steps through identifier values from MenuFile while below 1749, so ids beyond the
            // current table's length print the placeholder.
            for (TextIdentifiers a = TextIdentifiers.MenuFile; (int)a < 1749; a++)
            {
                Trace.WriteLine(a.ToString() + ": " + GetString(a));
            }
        }
        #endregion

        public static string GetString(TextIdentifiers id)
        {
            // A null Current or an id such as 500 on a 400-entry table yields the placeholder
            // rather than an exception.
            if (Current != null && (int)id < Current.Length)
            {
                return Current[(int)id];
            }
            return "<No string>";
        }

        /// <summary>
        /// Method to set different strings files, according to langauge selection
        /// </summary>
        /// <param name="Culture"></param>
        public static void SetCulture(string Culture)
        {
            if (Culture == "sv-SE")
            {
                Current = _Swedish;
            }
            else if (Culture == "en-US")
            {
                Current = _English;
            }
            else
            {
                // Any other culture, including null or different casing, falls back to Chinese.
                Current = _Chinese;
            }
            return;
        }
    }
}
