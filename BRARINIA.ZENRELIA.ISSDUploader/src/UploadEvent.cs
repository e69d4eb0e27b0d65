/*
 * Carries an upload outcome as a TaskResult with a numeric code, a message and an optional control
 * unit number.
 */
using System;
using BRARINIA.ZENRELIA.Tasks;

namespace BRARINIA.ZENRELIA
{
    public class UploadEvent : TaskResult
    {
        // UploadEvent Constructors
        public UploadEvent(Int32 c, String m) : base(m, c)
        {
            // Minus one marks that no control unit was given.
            ControlUnit = -1;
        }
        public UploadEvent(Int32 c, String m, Int32 CU) : base(m, c)
        {
            ControlUnit = CU;
        }
        /// <summary>
        /// Uses the enum's numeric value as the code and its name as the message, so ControlUnit
        /// stays at -1.
        /// </summary>
        public UploadEvent(Types.UploadResult r) : this((Int32)r, r.ToString())
        {
        }

        // UploadEvent TaskCodes
        public const Int32 UploadStarted = 1;
        public const Int32 UploadTimeOut = 7;
        public const Int32 UploadAborted = 9;
        public const Int32 SSDDoesNotExist = 10;
        public const Int32 UploadRefused = 11;
        public const Int32 UploadCompletedSuccessfully = 13;

        // UploadEvent Members
        public Int32 ControlUnit;

    } // public class UploadEvent

} // namespace BRARINIA.ZENRELIA
