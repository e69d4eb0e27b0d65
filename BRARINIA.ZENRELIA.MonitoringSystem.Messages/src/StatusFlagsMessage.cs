/*
 * Reads a received status text as a row of on/off flags, each at a fixed character position in
 * MessageString from 26 to 46, where the character '1' means set and any other character means
 * clear. Nothing is parsed ahead of time: every property reads the current string on each access,
 * so replacing MessageString changes the answers.
 */
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.MonitoringSystem.Messages
{
	public class StatusFlagsMessage : StringMessage
	{
		public StatusFlagsMessage(string S) : base(S)
        {
        }
		
        /// <summary>
        /// Starts from the text the parameterless StringMessage constructor stores, which is the
        /// base message string.
        /// </summary>
        public StatusFlagsMessage()
		{
		}

        /// <summary>
        /// A string shorter than p + 1 characters throws IndexOutOfRangeException, and a null
        /// string throws NullReferenceException; for example, a 40-character string answers
        /// ExtinguisherActivated at index 26 but throws for ServiceSignal at index 40.
        /// </summary>
        private bool ToBool(int p)
        {
            return MessageString[p] == '1';
        }

        public bool ExtinguisherActivated
        {
            get { return ToBool(26); }
        }
        public bool VentilationActivated
        {
            get { return ToBool(27); }
        }
        public bool ATRActivated
        {
            get { return ToBool(28); }
        }
        public bool EncapsulatedAlarm
        {
            get { return ToBool(29); }
        }
        public bool GeneralFault
        {
            get { return ToBool(30); }
        }
        public bool TestMode
        {
            get { return ToBool(31); }
        }
        public bool GeneralBlocked
        {
            get { return ToBool(32); }
        }
        public bool AlarmBellsOff
        {
            get { return ToBool(33); }
        }
        public bool Fire
        {
            get { return ToBool(34); }
        }
        public bool MoreAlarms
        {
            get { return ToBool(35); }
        }
        public bool AlarmDevicesFault
        {
            get { return ToBool(36); }
        }
        public bool PowerSupplyFault
        {
            get { return ToBool(37); }
        }
        public bool OnlyNotAckedFaults
        {
            get { return ToBool(38); }
        }
        public bool DoorOpen
        {
            get { return ToBool(39); }
        }
        public bool ServiceSignal
        {
            get { return ToBool(40); }
        }
        public bool ATRBlocked
        {
            get { return ToBool(41); }
        }
        public bool FTRBlocked
        {
            get { return ToBool(42); }
        }
        public bool ExtinguisherBlocked
        {
            get { return ToBool(43); }
        }
        public bool PowerOn
        {
            get { return ToBool(44); }
        }
        public bool FTRActivated
        {
            get { return ToBool(45); }
        }
        public bool AlertAnnunciationActivated
        {
            get { return ToBool(46); }
        }
    }
}
