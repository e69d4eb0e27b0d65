using System;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Attributes
{
    /// <summary>
    /// Marks a command class. IsContextCommand tells whether the command belongs in the object's
    /// context.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CommandAttribute : Attribute
    {
        readonly bool isContextCommand;
        readonly bool publishable;

        /// <summary>
        /// The parameterless form means the command is not a context command.
        /// </summary>
        public CommandAttribute()
        {
            isContextCommand = false;
        }

        /// <summary>
        /// Publishable commands are also handed on to the other parts of the system when run.
        /// </summary>
        public CommandAttribute(bool isContextCommand = false, bool publishable = false)
        {
            this.isContextCommand = isContextCommand;
            this.publishable = publishable;
        }

        public bool IsContextCommand
        {
            get { return isContextCommand; }
        }

        public bool Publishable
        {
            get { return publishable; }
        }
    }
}
