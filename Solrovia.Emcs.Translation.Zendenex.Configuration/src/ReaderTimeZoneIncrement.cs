/*
 * Names reader time-zone step sizes; TenMinutes and FiveMinutes hold their minute count as their
 * value.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum ReaderTimeZoneIncrement
    {
        None = 0,
        TenMinutes = 10,
        FiveMinutes =5,
        // Names the translation configuration (066) uses.
        FiveMinuteIncrements = 11,
        TenMinuteIncrements = 12,
    }
}
