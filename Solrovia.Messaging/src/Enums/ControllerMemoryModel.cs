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
        Large = 3,

        // Names the Zendenex translators (077) use.
        MemoryModel1K = 4,
        MemoryModel2K = 5,
        MemoryModel4K = 6,
        MemoryModel8K = 7,

        // Names the site configuration objects (039) use.
        ExtraSmall = Small,
        Standard = Medium,
        ExtraLarge = Large,

        // Names the protocol-service settings (040) use.
        M1 = Small,
        M2 = Medium,
        M3 = Large,
    }
}
