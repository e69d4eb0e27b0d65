namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// ASN.1 universal class tag numbers (X.680). Several names stand for one tag.
    /// </summary>
    public enum UniversalType
    {
        EndOfContent = 0,
        Boolean = 1,
        Integer = 2,
        OctetString = 4,
        Null = 5,
        Enumerated = 10,
        EMBEDDED_PDV = 11,
        Utf8String = 12,
        Sequence = 16,
        SequenceOf = Sequence,
        SEQUENCE = Sequence,
        Structure = Sequence,
        Set = 17,
        SET = Set,
        PrintableString = 19,
        IA5String = 22,
        UtcTime = 23,
        GeneralizedTime = 24,
        VisibleString = 26,
        GeneralString = 27,
        UniversalString = 28,
        CharacterString = 29
    }
}
