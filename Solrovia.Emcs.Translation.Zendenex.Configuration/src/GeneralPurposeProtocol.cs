/*
 * Protocols for a general purpose port, numbered 0 to 12.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum GeneralPurposeProtocol
    {
        None = 0,
        OnSafe = 1,
        Inovonics = 2, // v7.0
        IPSeriesLock = 3,
        SpiderLock = 4,
        VisionPlus = 5,
        ContactId = 6,
        Sia = 7,
        AxisIP = 8,
        Eyelock = 9, // v8.2.6
        // Names the translation configuration (066) uses.
        SeriesLock = 10,
        /// <summary>
        /// Onsafe and EyeLock alias OnSafe (1) and Eyelock (9). Value 11 has no name, so
        /// ContactIdAudio follows SeriesLock with a gap.
        /// </summary>
        Onsafe = OnSafe,
        ContactIdAudio = 12,
        EyeLock = Eyelock,
    }
}
