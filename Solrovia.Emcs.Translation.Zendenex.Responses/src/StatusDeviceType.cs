/*
 * Status device kinds numbered 0 to 6. IoDevice is an alias with the same value as IOCard, which
 * is 1.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public enum StatusDeviceType
    {
        Keypad, 
        IOCard, 
        CameraController,
        ElevatorController, 
        Dialler,
        CardDoorController, 
        InovonicsReceiver,

        // Names the Zendenex translators (077) use.
        IoDevice = IOCard,
    }
}
