using System;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Indicates a message can be simulated
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class SimulateMessage : Attribute
    {
    }
}
