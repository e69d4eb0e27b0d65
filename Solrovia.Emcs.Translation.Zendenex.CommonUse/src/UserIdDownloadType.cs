namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// Values run 0 to 2 in order. ChangeUserPin is the default.
    /// </summary>
    public enum UserIdDownloadType
    {
        ChangeUserPin,
        SetUserTypeAndAttributes,
        SetUserAreas,

        // The PIN download is the change-user-PIN download.
        Pin = ChangeUserPin,
    }
}
