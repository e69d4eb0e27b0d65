namespace Solrovia.Emcs.ProtocolService.Ports
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Reads the text values of a port's settings, keeping the given default where a value doesn't
    /// parse.
    /// </summary>
    internal static class ConfigurationParser
    {
        /// <summary>
        /// The member named by the text (case ignored) or given by its number; otherwise the default.
        /// </summary>
        public static T TryParseEnum<T>(string text, T defaultValue) where T : struct
        {
            T value;
            if (!string.IsNullOrEmpty(text) && Enum.TryParse(text.Trim(), true, out value))
                return value;
            return defaultValue;
        }

        /// <summary>
        /// The whole number in the text (invariant culture); otherwise the default.
        /// </summary>
        public static int TryParse(string text, int defaultValue)
        {
            int value;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                return value;
            return defaultValue;
        }
    }
}
