namespace Solrovia.ApplicationServer.Common.Interfaces
{
    using Solrovia.Attributes;

    /// <summary>
    /// Abstraction of all types that represents command parameters
    /// </summary>
    public interface IParameterSource : IPropertyObject
    {
        /// <summary>
        /// Gets the parameterized data string.
        /// </summary>
        string SerializedParameters { get; }
    }
}
