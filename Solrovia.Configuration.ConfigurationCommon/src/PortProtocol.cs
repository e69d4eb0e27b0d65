/*
 * Port protocols numbered by position from Unused at 0 to Rs232Debug at 11. Because Unused is 0,
 * an unset port reads as unused, and reordering the members would renumber them.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum PortProtocol
    {
        Unused,                             // unused
        SolroviaDeviceLoopProtocol,            // dvl
        OpenSupervisedDeviceProtocol,       // osdp
        SolroviaEpcp,                            // solrovia-epcp
        SolroviaDialup,                         // dialup
        SolriRexAperio,                 // aperio
        InovonicsEchoStream,        // ies
        TimeconTtc,            // ttc
        SchlageRsi,           // rsi
        ElevatorHli,                // hli
        AsisProprietaryReaderProtocol,  // prp
        Rs232Debug
    }
}
