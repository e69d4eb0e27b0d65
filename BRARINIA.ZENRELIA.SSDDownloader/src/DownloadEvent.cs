/*
 * Carries one download report made of a numeric code, optional text and the control unit it
 * concerns. The codes are plain int constants. The nested enum names some of them with the same
 * numbers, so both constructor routes give identical Code values.
 */
namespace BRARINIA.ZENRELIA
{
    /// <summary>
    /// Progress and failure codes reported through TaskEvent. Receivers compare Code against these
    /// constants, so existing values must not be renumbered.
    /// </summary>
    public class DownloadEvent
    {
        public const int LogonStart = 0;
        public const int LogonFail = 1;
        public const int LogonSuccess = 2;
        public const int LogonTimeOut = 3;
        public const int Restart = 4;
        public const int RestartTimeOut = 5;
        public const int DownloadStart = 6;
        public const int DownloadTimeOut = 7;
        public const int IncompatibleVersion = 8;
        public const int Aborted = 9;
        public const int ChecksumError = 10;
        public const int WaitingForDisplayUnits = 11;
        public const int TooManyLoopUnits = 12;
        public const int DownloadCompletedSuccessfully = 13;
        public const int NoReplyFromControlUnit = 14;
        public const int WrongTypeOfControlUnit = 15;
        public const int Preparing = 16;
        public const int Waiting = 17;
        public const int ReadyForDownload = 18;

        /// <summary>The codes the differential downloaders report, by name.</summary>
        public enum Type
        {
            /// <summary>
            /// Each enum member aliases a constant, e.g. Type.DownloadSuccess casts to 13.
            /// </summary>
            ApplicationStarted = Restart,
            StartingApplicationFailed = RestartTimeOut,
            Timeout = DownloadTimeOut,
            Abort = Aborted,
            CouldNotDownload = ChecksumError,
            DownloadSuccess = DownloadCompletedSuccessfully,
            /// <summary>
            /// The name is qualified because an unqualified NoReplyFromControlUnit would refer to
            /// this enum member itself.
            /// </summary>
            NoReplyFromControlUnit = DownloadEvent.NoReplyFromControlUnit,
            UnitReadyForDownloadInformation = ReadyForDownload
        }

        public int ControlUnit;
        public int Code;
        public string Message;

        public DownloadEvent(int c, string m)
        {
            Code = c;
            Message = m;
            // -1 means the event is not tied to any control unit.
            ControlUnit = -1;
        }

        public DownloadEvent(int c, string m, int CU)
        {
            Code = c;
            Message = m;
            ControlUnit = CU;
        }

        /// <summary>
        /// The enum value is cast to its int code and CU defaults to -1, e.g. Type.Timeout gives
        /// Code 7 and ControlUnit -1.
        /// </summary>
        public DownloadEvent(Type t, string m, int CU = -1) : this((int)t, m, CU)
        {
        }
    }
}
