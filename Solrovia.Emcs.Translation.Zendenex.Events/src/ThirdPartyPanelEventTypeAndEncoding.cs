using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    // they are not flags in the sense that they can be combined in an and/or combination.  therefore the suppress msg attribute.
    [Flags]
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
    public enum ThirdPartyPanelEventTypeAndEncoding
    {
        // these values are used for ZendenexV3_EventType.ArgumentEventType,ArgumentEventEncoding

        /// <summary>Alarm event coding used by the Solrovia 1000 system family</summary>
        ZendenexEncoding = 0x00000001,

        // these values are used for ZendenexV3_EventType.ArgumentEventType

        /// <summary>Indicates that this is an input alarm event</summary>
        Alarm = 0x00000002,
    };
}
