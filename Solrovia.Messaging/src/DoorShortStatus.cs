/*
 * Door status keyed by DoorEventType, adding no members of its own; DoorStatus extends it.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Serializable]
    public class DoorShortStatus : PointStatus<DoorEventType>
    {
    }
}
