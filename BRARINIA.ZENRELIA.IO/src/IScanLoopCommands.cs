/*
 * Lists the logon, auto-address and scan-loop steps an implementer supplies, each start paired
 * with completion or outcome calls.
 */
namespace BRARINIA.ZENRELIA.IO
{
    public interface IScanLoopCommands
    {
        void Logon();
        void LogonFailed();
        void LogonSucceeded();
        void StartAutoAddress();
        void AutoAddressCompleted();
        void StartScanLoop();
        void ScanLoopCompleted();
    }
}
