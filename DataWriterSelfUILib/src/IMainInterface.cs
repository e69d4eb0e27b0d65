/*
 * Declares contracts for entering and leaving a main interface, demo mode and credential checks.
 */
namespace DataWriterSelfUILib {
    public interface IMainInterface {
        void EnterInterface();
        bool LeaveInterface();
        void SetDemoMode();
    }
    public interface IDWAuthentication {
        bool Authenticate(string username, string password);
    }
}
