using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enumeration that represents the different versions of memory models that can be applied to a
    /// controller card.
    /// </summary>
    public enum ControllerMemoryModel
    {
        /// <summary>Specifies an undefined memory model.</summary>
        Undefined = 0,

        /// <summary>Specifies a small memory model.</summary>
        Small = 1,

        /// <summary>Specifies a medium memory model.</summary>
        Medium = 2,

        /// <summary>Specifies a large memory model.</summary>
        Large = 3
    }
}
