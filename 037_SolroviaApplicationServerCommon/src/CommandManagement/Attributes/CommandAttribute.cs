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

        /// <summary>
        /// The parameterless form means the command is not a context command.
        /// </summary>
        public CommandAttribute()
        {
            isContextCommand = false;
        }

        public CommandAttribute(bool isContextCommand)
        {
            this.isContextCommand = isContextCommand;
        }

        public bool IsContextCommand
        {
            get { return isContextCommand; }
        }
    }
}
