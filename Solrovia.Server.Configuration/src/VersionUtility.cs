using System;
using System.Collections.Generic;
using System.Reflection;

namespace Solrovia.Server
{
    /// <summary>The versions, from Minimum to Maximum, that an application may have.</summary>
    [Serializable]
    public class VersionRange
    {
        public VersionRange(Version minimum, Version maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public Version Minimum { get; private set; }

        public Version Maximum { get; private set; }

        public bool Contains(Version version)
        {
            return version >= Minimum && version <= Maximum;
        }
    }

    /// <summary>
    /// Which versions of the applications may work with this server: those of its own major and
    /// minor version. <see cref="ApplicationVersions"/> lists them by application name, "*"
    /// standing for every application; a server hands the list to its clients.
    /// </summary>
    public static class VersionUtility
    {
        public const string AnyApplication = "*";

        private static readonly Lazy<IDictionary<string, List<VersionRange>>> applicationVersions =
            new Lazy<IDictionary<string, List<VersionRange>>>(createApplicationVersions);

        public static IDictionary<string, List<VersionRange>> ApplicationVersions
        {
            get { return applicationVersions.Value; }
        }

        public static bool CheckCompatibleVersion(string assemblyName, Version assemblyVersion)
        {
            return CheckCompatibleVersion(assemblyName, assemblyVersion, ApplicationVersions);
        }

        /// <summary>True when a range listed for the application (or for every application) holds the version.</summary>
        public static bool CheckCompatibleVersion(string assemblyName, Version assemblyVersion, IDictionary<string, List<VersionRange>> versions)
        {
            List<VersionRange> ranges;
            if (versions == null || assemblyVersion == null)
                return false;
            if (!versions.TryGetValue(assemblyName ?? string.Empty, out ranges) && !versions.TryGetValue(AnyApplication, out ranges))
                return false;
            return ranges.Exists(r => r.Contains(assemblyVersion));
        }

        private static IDictionary<string, List<VersionRange>> createApplicationVersions()
        {
            var own = typeof(VersionUtility).Assembly.GetName().Version;
            var range = new VersionRange(new Version(own.Major, own.Minor, 0, 0), new Version(own.Major, own.Minor, int.MaxValue, int.MaxValue));
            return new Dictionary<string, List<VersionRange>> { { AnyApplication, new List<VersionRange> { range } } };
        }
    }
}
