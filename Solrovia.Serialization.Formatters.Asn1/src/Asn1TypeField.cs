namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// A decoded identifier: tag class, constructed flag and tag number.
    /// </summary>
    public struct Asn1TypeField
    {
        public Asn1TypeField(PropertyClass asn1TypeClass, bool constructed, long asn1Type)
            : this()
        {
            Asn1TypeClass = asn1TypeClass;
            Constructed = constructed;
            Asn1Type = asn1Type;
        }

        public PropertyClass Asn1TypeClass { get; private set; }

        public bool Constructed { get; private set; }

        public long Asn1Type { get; private set; }
    }
}
