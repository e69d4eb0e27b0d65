namespace Solrovia.Emcs.DataModemLibrary
{
    /// <summary>
    /// Enumeration that conveys a multi-state results from a modem line connect-request.
    /// </summary>
    public enum ModemConnectionResult
    {
        /// <summary>
        /// Connect succeeded
        /// </summary>
        Success,

        /// <summary>
        /// Connect failed.
        /// </summary>
        Failure,

        /// <summary>
        /// Connect timed out.
        /// </summary>
        Timeout
    }
}
