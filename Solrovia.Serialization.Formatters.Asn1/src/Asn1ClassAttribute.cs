/*
 * Marks a class with a UniversalType value and a numeric Id, both set once at construction and
 * exposed read-only.
 */
using System;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Inherited = false keeps derived classes from picking up this attribute from their base, so
    /// each class must declare its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class Asn1ClassAttribute : Attribute
    {
        private readonly UniversalType asn1PropertyType;
        private readonly long id;

        public UniversalType Asn1PropertyType
        {
            get { return asn1PropertyType; }
        }

        public long Id
        {
            get { return id; }
        }

        public Asn1ClassAttribute(UniversalType asn1PropertyType)
        {
            this.asn1PropertyType = asn1PropertyType;
            // With no explicit id given, Id reads as zero.
            this.id = 0;
        }

        public Asn1ClassAttribute(UniversalType asn1PropertyType, long id)
        {
            this.asn1PropertyType = asn1PropertyType;
            this.id = id;
        }
    }

}
