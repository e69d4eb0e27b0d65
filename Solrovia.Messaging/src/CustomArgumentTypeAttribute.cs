using System;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Kinds of collection a constructor argument of a message takes.
    /// </summary>
    public enum CollectionArgumentType
    {
        Integers
    }

    /// <summary>
    /// Tells what kind of collection a message constructor argument takes, for tools that build
    /// messages from entered values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    public sealed class CustomArgumentTypeAttribute : Attribute
    {
        public CustomArgumentTypeAttribute(CollectionArgumentType argumentType)
        {
            ArgumentType = argumentType;
        }

        public CollectionArgumentType ArgumentType { get; private set; }
    }
}
