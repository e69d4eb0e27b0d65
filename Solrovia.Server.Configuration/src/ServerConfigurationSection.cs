using System;

namespace Solrovia.Server
{
    /// <summary>
    /// A section of the server configuration, read by <see cref="ServerConfigurationManager"/>.
    /// Sections are serializable, so the configuration manager service hands them to the other
    /// services as they stand on the server.
    /// </summary>
    [Serializable]
    public class ServerConfigurationSection : ServerConfigurationElement
    {
    }
}
