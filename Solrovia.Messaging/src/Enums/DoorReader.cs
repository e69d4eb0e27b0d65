using System;
namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Unspecified is 0, so a reader that was never set is not read as In. In and Out are 1 and 2.
    /// </summary>
    [Serializable]
    public enum DoorReader
    {
        Unspecified = 0,
        In,
        Out,

        // Names the Zendenex translators (077) use.
        Free = 3,
    }
}
