namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// Values run 0 to 4 in order. A default value means the override is disabled.
    /// </summary>
    public enum PinOverrideType
    {
        DisabledAndNotInUse,
        CardOperationOnly,
        CardBeforePin,
        CardAfterPin,
        PinOnlyAllowed,
    }
}
