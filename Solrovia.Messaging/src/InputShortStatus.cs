using Solrovia.Messaging.Enums;
using System;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents a short version of the status of an input.
    /// </summary>
    [Serializable]
    public class InputShortStatus : PointStatus<InputEventType>
    {
    }
}
