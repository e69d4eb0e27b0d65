/*
 * Fixes PointStatus's type argument to FloorEventType for floors and adds no members.
 */
namespace Solrovia.Messaging
{
    using System;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
 
    [Serializable]
    public class FloorShortStatus : PointStatus<FloorEventType>
    {
    }
}
