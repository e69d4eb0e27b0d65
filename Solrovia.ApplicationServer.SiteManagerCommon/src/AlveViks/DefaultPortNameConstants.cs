/*
 * String constants naming the ports on a controller. Each value is the class name, an underscore
 * and the member name; for example, OnboardEthernetPort holds
 * "DefaultPortNameConstants_OnboardEthernetPort". Because they are const, the strings are copied
 * into calling assemblies when those assemblies build, so changing a value means rebuilding every
 * caller. Keeping the prefix pattern makes each string unique across the class.
 */
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Constant values to represent port names on 8012/8013 controllers
    /// </summary>
    public static class DefaultPortNameConstants
    {
        public const string OnboardEthernetPort = "DefaultPortNameConstants_OnboardEthernetPort";
        public const string Ethernet1Port = "DefaultPortNameConstants_Ethernet1Port";
        public const string Ethernet2Port = "DefaultPortNameConstants_Ethernet2Port";
        public const string InternalModemPort = "DefaultPortNameConstants_InternalModemPort";
        public const string D9RapPort = "DefaultPortNameConstants_D9RapPort";
        public const string SpareD25SyncPort = "DefaultPortNameConstants_SpareD25SyncPort";

        /// <summary>
        /// The suppression only stops the spelling rule from flagging Mezz in the member name; it
        /// has no runtime effect.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mezz")]
        public const string MezzPort = "DefaultPortNameConstants_MezzPort";

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mezz")]
        public const string Mezz1Port = "DefaultPortNameConstants_Mezz1Port";
        public const string D25NetworkPort = "DefaultPortNameConstants_D25NetworkPort";

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mezz")]
        public const string Mezz2Port = "DefaultPortNameConstants_Mezz2Port";
        public const string DiagPort = "DefaultPortNameConstants_DiagPort";
        public const string SpareD9Async = "DefaultPortNameConstants_SpareD9Async";
        /// <summary>
        /// RS485Port1Port to RS485Port3Port are separate strings from RS485Port at the end of the
        /// class, so numbered and unnumbered ports never share a value.
        /// </summary>
        public const string RS485Port1Port = "DefaultPortNameConstants_RS485Port1Port";
        public const string RS485Port2Port = "DefaultPortNameConstants_RS485Port2Port";
        public const string RS485Port3Port = "DefaultPortNameConstants_RS485Port3Port";
        /// <summary>
        /// Six numbered expansion ports follow, each with its own string, distinct from
        /// IOExpansionPort.
        /// </summary>
        public const string Expansion1Port = "DefaultPortNameConstants_Expansion1Port";
        public const string Expansion2Port = "DefaultPortNameConstants_Expansion2Port";
        public const string Expansion3Port = "DefaultPortNameConstants_Expansion3Port";
        public const string Expansion4Port = "DefaultPortNameConstants_Expansion4Port";
        public const string Expansion5Port = "DefaultPortNameConstants_Expansion5Port";
        public const string Expansion6Port = "DefaultPortNameConstants_Expansion6Port";
        public const string IOExpansionPort = "DefaultPortNameConstants_IOExpansionPort";
        /// <summary>
        /// UnknownPort is just another constant; nothing in this class maps an unrecognised port to
        /// it.
        /// </summary>
        public const string UnknownPort = "DefaultPortNameConstants_UnknownPort";
        public const string RS232Port = "DefaultPortNameConstants_RS232Port";
        public const string RS485Port = "DefaultPortNameConstants_RS485Port";
    }
}
