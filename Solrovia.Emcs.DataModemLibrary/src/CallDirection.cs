namespace Solrovia.Emcs.DataModemLibrary
{
    /// <summary>
    /// Used to indicate call direction.
    /// </summary>
    public enum CallDirection
    {
        /// <summary>
        /// Incoming (inbound) call.
        /// </summary>
        IncomingCall,

        /// <summary>
        /// Outgoing (outbound) call.
        /// </summary>
        OutgoingCall,

        /// <summary>
        /// Not in a call.
        /// </summary>
        NotInCall,

        // Names the dial-up layer (060) uses.
        Incoming = IncomingCall,
        NoCall = NotInCall
    }
}
