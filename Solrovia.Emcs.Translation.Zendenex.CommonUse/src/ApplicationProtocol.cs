namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>The application layer protocol byte of a port's communication parameters.</summary>
    public enum ApplicationProtocol
    {
        None,
        Zendenex,

        // Names the Zendenex translators (077) use.
        SolroviaForEthernet = 2,
        SolroviaForUDPInPPP = 3,
        Undefined = 4,
    }
}
