/*
 * Enumerates the kinds of address a device can use, with Unused at zero. IpAddress is an alias
 * that shares value 1 with IPAddress, and no member has value 6.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
    #region Using Directives

    using System.Diagnostics.CodeAnalysis;

    #endregion

    public enum AddressType
    {
        Unused = 0,

        IPAddress = 1,

        LlcAddress = 2,

        [SuppressMessage( "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Luname" )]
        SnaLuname = 3,

        X25Address = 4,
        // Names the translation configuration (066) uses.
        NotCommunicate = 5,
        IpAddress = IPAddress,
        PcAddress = 7,
        RouterAddress = 8,
    }
}
