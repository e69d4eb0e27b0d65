namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The network element a base-station message is for: the lower nibble of header byte 2, so
    /// the values run 0 to 15.
    /// </summary>
    public enum NetworkElementType
    {
        Cpu = 1,
        Nip,
        DeviceProtocol,
        TecomChallenger,
        IntellikeyLon,
        YorkIsn,
    }
}
