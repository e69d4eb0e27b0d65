using System;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Leaves the property or field out of ASN.1 encoding.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public sealed class Asn1IgnoreAttribute : Attribute
    {
    }
}
