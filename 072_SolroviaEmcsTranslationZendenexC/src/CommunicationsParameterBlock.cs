namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The block byte (byte 0) of the communication parameter requests, downloads and responses.
    /// Blocks 3 to 14 are the ports; the codes below are the ones the download table names.
    /// </summary>
    public enum CommunicationsParameterBlock
    {
        Passwords = 27,
        ScratchpadData = 29,
    }
}
