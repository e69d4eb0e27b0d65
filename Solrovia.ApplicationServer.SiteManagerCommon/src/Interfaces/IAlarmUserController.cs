namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    /// <summary>
    /// Looks up alarm users by PIN through an opaque byte payload. The caller and implementer must
    /// agree on the encoding.
    /// </summary>
    public interface IAlarmUserController
    {
        /// <summary>
        /// Gets the alarm user of pin.
        /// </summary>
        /// <param name="payload">The payload.</param>
        byte[] GetAlarmUserOfPin(byte[] payload);
    }
}
