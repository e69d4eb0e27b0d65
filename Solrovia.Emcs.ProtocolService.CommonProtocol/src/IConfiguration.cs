using System.Runtime.Serialization;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// All devices requiring configuration must implement this interface.
    /// </summary>
    public interface IConfiguration : ISerializable
    {
        /// <summary>
        /// Gets the name of the configuration.
        /// </summary>
        string Name { get; }
    }
}
