namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System;

    /// <summary>
    /// Marks a property of a message that identifies what the message is about (the alarm type,
    /// the status), as opposed to the values it reports.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class KeyPropertyAttribute : Attribute
    {
    }
}
