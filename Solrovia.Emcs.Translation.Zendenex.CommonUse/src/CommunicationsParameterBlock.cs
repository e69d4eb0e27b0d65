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

        // Names the Zendenex translators (077) use.
        ControllerAccessControl = 30,
        ControllerScratchArea = 31,
        Port = 32,
        RtcInterface = 33,
        Scratchpad = 34,
    }
}
