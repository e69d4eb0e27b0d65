namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    /// A physical-layer configuration that names its port for the service's state report.
    /// </summary>
    public interface IPhysicalConfigurationDescription
    {
        string Description { get; }
    }
}
