/*
 * Tags a class, possibly several times, with an event name; the parameterless constructor records
 * an empty name.
 */
using System;

namespace Solrovia.Messaging
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ResultingEventAttribute : Attribute
    {
        private readonly string eventName;

        public ResultingEventAttribute() : this(string.Empty)
        {
        }

        public ResultingEventAttribute(string eventName)
        {
            // A null argument is stored unchanged and returned by EventName.
            this.eventName = eventName;
        }

        public string EventName => eventName;
    }
}
