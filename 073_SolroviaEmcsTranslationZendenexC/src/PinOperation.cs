namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// CardOnly is the default 0 value, which an unset field also takes.
    /// </summary>
    public enum PinOperation
    {
        CardOnly = 0,
        CardBeforePin = 1,
        CardAfterPin = 2,
        CardOrPin = 3,
    }
}
