namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// Undefined is 0. The protocols start at 80, so values 1 to 79 have no member.
    /// </summary>
    public enum SessionProtocol
    {
        Undefined,

        /// <summary>
        /// X25Protocol, IPProtocol and FepSnaProtocol follow as 81, 82 and 83.
        /// </summary>
        SnaProtocol = 80,
        X25Protocol,
        IPProtocol,
        FepSnaProtocol,

        // A protocol without a session layer.
        SessionLess = Undefined,

        // Names the Zendenex translators (077) use.
        SolroviaForUDPInPPP = 84,
    }
}
