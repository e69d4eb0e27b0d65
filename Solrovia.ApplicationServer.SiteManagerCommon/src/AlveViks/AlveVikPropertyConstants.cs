/*
 * Holds the string keys for an object's common properties as compile-time constants. Because they
 * are const, each string is copied into any assembly that uses it when that assembly builds, so
 * changing a value means rebuilding those callers. Each key is the member name, except PrimaryId
 * and AlveVikid.
 */
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// contains constant for properties
    /// </summary>
    public static class AlveVikPropertyConstants
    {
        /// <summary>
        /// Distinct from AlveVikid below: this key is "Id", that one is "AlveVikId", so the two
        /// must not be used interchangeably.
        /// </summary>
        public const string PrimaryId = "Id";

        /// <summary>
        /// The suppression keeps the public name as AlveVikid.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Objectid")]
        public const string AlveVikid = "AlveVikId";
        public const string LogicalId = "LogicalId";
        public const string SiteNumber = "SiteNumber";
        public const string PhysicalId = "PhysicalId";
        public const string ObjectName = "ObjectName";
        public const string SiteName = "SiteName";
        public const string HardwareType = "HardwareType";
        public const string SerialNo = "SerialNo";
        public const string ReceiverType = "ReceiverType";
        public const string ControllerPortUsed = "ControllerPortUsed";
        public const string MaxInputPoints = "MaxInputPoints";
        public const string Address = "Address";
    }
}
