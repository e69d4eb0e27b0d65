/*
 * Names the roles a reader can take, each with an explicit value, so every naming scheme keeps
 * distinct numbers.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum ReaderCategoryType
    {
        None = 0,
        AntiPassback = 1,
        InOutMaster = 2,
        InOutSlave = 3,
        Muster = 4,
        Enrolment = 5,
        Queueing = 6,

        // Names the site manager (039) uses.
        Stand_Alone = 7,
        CardReader = 8,
        KeyPad = 9,
        BiometricsReader = 10,
        CardReaderPlusBiometricsReader = 11,
        RequestToExit = 12,
        TamperDetector = 13,
        Safelock = 14,
        InArea = 15,
        InOutArea = 16,
        // Names the translation configuration (066) uses.
        E = 17,
        EEO = 18,
    }
}
