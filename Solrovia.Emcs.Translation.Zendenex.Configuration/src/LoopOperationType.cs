/*
 * Loop operation modes numbered 0 to 8; None (0) is the default.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum LoopOperationType
    {
        None = 0,
        Slave = 1,
        Master = 2,
        // Names the translation configuration (066) uses.
        CIRCUIT_1 = 3,
        DATA_CIRCUIT_A__ALARM_CIRCUIT_B = 4,
        DATA = 5,
        ClassA = 6,
        ClassBElec = 7,
        ClassBOptical = 8,
    }
}
