namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// The tag class, the top two bits of an ASN.1 identifier octet.
    /// </summary>
    public enum PropertyClass
    {
        Universal = 0,
        Application = 1,
        ContextSpecific = 2,
        Private = 3
    }
}
