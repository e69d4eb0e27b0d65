namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum InitializeResult
    {
        /// <summary>
        /// Success is listed first, so it is the default value.
        /// </summary>
        Success,
        UnspecifiedFailure,
        AddressInUse
    }
}
