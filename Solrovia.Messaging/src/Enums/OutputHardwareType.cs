namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// An enumeration that defines output hardware type.
    /// </summary>
    public enum OutputHardwareType
    {
        /// <summary>
        /// Unknown output type.
        /// </summary>
        Undefined,
        /// <summary>
        /// Output is of type siren.
        /// </summary>
        Siren,

        // Names the Zendenex translators (077) use.
        SystemOutput = 2,
    }
}
