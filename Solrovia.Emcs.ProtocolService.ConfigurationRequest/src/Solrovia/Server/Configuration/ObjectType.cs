namespace Solrovia.Server.Configuration
{
    /// <summary>
    /// Server object types whose values are the OpenAlveVikType numbers of the same objects, so a
    /// value can be cast to OpenAlveVikType.
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// A reader (OpenAlveVikType.Reader).
        /// </summary>
        EMCS_READER = 3
    }
}
