namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The record byte (byte 2) of a card access configuration download. The card and time zone
    /// records share their codes with <see cref="RequestCardAccessRecordType"/>.
    /// </summary>
    public enum CardAccessRecordType
    {
        UpdateCard = RequestCardAccessRecordType.UserConfiguration,
        TimeZoneConfiguration = RequestCardAccessRecordType.TimeZoneEntry,
        DeleteCardRange,
        BlockCardRange,
        UnblockCardRange,
        ExpireCardRange,
        UnexpireCardRange,
    }
}
