using System;
using System.Text.RegularExpressions;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// Creates the regular expressions of the site objects, with a match timeout so that a bad
    /// pattern cannot hang the editor.
    /// </summary>
    public static class RegexWrapper
    {
        private static readonly TimeSpan matchTimeout = TimeSpan.FromSeconds(2);

        public static Regex CreateRegex(string pattern)
        {
            return CreateRegex(pattern, RegexOptions.None);
        }

        public static Regex CreateRegex(string pattern, RegexOptions options)
        {
            return new Regex(pattern, options, matchTimeout);
        }
    }
}
