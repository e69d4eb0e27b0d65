namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    /// <summary>
    /// Marks a configuration enum that has a converter class, and says where the converter goes.
    /// The optional target format names the matching value of another type, with {0} for the
    /// member name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    public sealed class ConverterClassAttribute : Attribute
    {
        /// <summary>
        /// Where the converter class is generated.
        /// </summary>
        public enum TargetLocation
        {
            DesktopOnly,
            DesktopAndPcl,
            BothWithConfigurationAssembly
        }

        public ConverterClassAttribute(TargetLocation location) : this(location, null)
        {
        }

        public ConverterClassAttribute(TargetLocation location, string targetFormat)
        {
            Location = location;
            TargetFormat = targetFormat;
        }

        public TargetLocation Location { get; private set; }

        public string TargetFormat { get; private set; }
    }
}
