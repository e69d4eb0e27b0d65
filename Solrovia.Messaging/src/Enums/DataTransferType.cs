namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Undefined is 0, so a field that was never set reads as Undefined rather than as a direction.
    /// </summary>
    public enum DataTransferType
    {
        Undefined = 0,
        Upload = 1,
        Download = 2,

        // Names the OpenSolrovia session layer (063) uses.
        None = Undefined,
        NotApplicable = Undefined
    }
}
