using System.Runtime.Serialization;

namespace Solrovia.Licensing
{
    /// <summary>
    /// A device type that the licence enables (License.EnabledDeviceTypes). Nothing in this code base
    /// reads its contents; the licence signature covers the document as written.
    /// </summary>
    [DataContract]
    public class EnabledDevice
    {
    }

    /// <summary>
    /// A client function that the licence enables (License.EnabledClientFunctions).
    /// </summary>
    [DataContract]
    public class ClientFunction
    {
    }

    /// <summary>
    /// A node type counted against the limit of a <see cref="NodeTypeGroup"/>.
    /// </summary>
    [DataContract]
    public class NodeTypeSID
    {
    }
}
