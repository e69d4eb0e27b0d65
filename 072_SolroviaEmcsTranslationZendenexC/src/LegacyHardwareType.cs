namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>The controller hardware type an RTU status response reports; the 105X units carry their own panel status layout.</summary>
    public enum LegacyHardwareType
    {
        CU1058 = 1,
        CU1059_RAP,
        CU1059_Serial,
        CU1059_RAPorSerial,
    }
}
