namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Implicit: the tag replaces the universal type; Explicit: the universal type follows the tag.
    /// </summary>
    public enum TagType
    {
        Implicit,
        Explicit
    }
}
