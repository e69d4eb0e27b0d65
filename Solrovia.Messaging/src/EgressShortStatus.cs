using System;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represent a status message for an egress point
    /// </summary>
    [Serializable]
    public class EgressShortStatus : PointStatus<EgressEventType>
    {
    }
}
