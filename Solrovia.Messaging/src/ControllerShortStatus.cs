/*
 * Binds the generic PointStatus to ControllerEventType, giving a base type for controller status
 * values.
 */
using System;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    public class ControllerShortStatus : PointStatus<ControllerEventType>
    {
    }
}
