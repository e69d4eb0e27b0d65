using System.Runtime.Serialization;

namespace Solrovia.Server
{
    /// <summary>
    /// One entry of the "data" list of <see cref="ControlCenterFeatureData"/>. Nothing reads its
    /// members yet.
    /// </summary>
    [DataContract]
    class ControlCenterFeature
    {
    }
}
