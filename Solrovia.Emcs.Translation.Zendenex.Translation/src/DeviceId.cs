namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Object ids of the fixed parts inside an RTU. A base station's response is readdressed to
    /// the RTU's application service, which answers for the RTU as a whole.
    /// </summary>
    internal enum DeviceId : ushort
    {
        ApplicationService = 1,
    }
}
