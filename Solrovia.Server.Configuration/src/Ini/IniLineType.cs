using System.Configuration;

namespace Solrovia.Server.Ini
{
    /// <summary>
    /// Ini Configuration file Line Types
    /// </summary>
    public enum IniLineType
    {
        /// <summary>
        /// Default
        /// </summary>
        None,
        /// <summary>
        /// Section Header line
        /// </summary>
        SectionHeader,
        /// <summary>
        /// A Key/Value pair line
        /// </summary>
        KeyValue
    }
}
