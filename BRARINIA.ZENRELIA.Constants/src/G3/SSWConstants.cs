/*
 * Sets the block count and the layout of event log storage as plain int constants: start offsets,
 * per-message sizes and message limits for the general, alarm, interlocking and LED test logs.
 */
namespace BRARINIA.ZENRELIA.G3
{
    public class SSWConstants
    {
        public const int NumberOfBlocks = 368; 
          
        public const int StartEventLog = 876;

        public const int SizeEventLog = 5008;

        public const int SizeOfEventLog = 65536;

        //
        //---------------------------------------New FF values------------------------------
        //

        public const int StartOffsetGeneralLog = 0;

        /// <summary>
        /// Each area is 10 bytes larger than its maximum content. 999 × 28 = 27972 ends before
        /// 27982. 999 × 16 = 15984 reaches 43966, before 43976. 999 × 18 = 17982 reaches 61958,
        /// before 61968. 50 × 10 = 500 ends the LED test log at 62468, inside the 65536 of
        /// SizeOfEventLog.
        /// </summary>
        public const int StartOffsetAlarmLog = 27982;

        public const int StartOffsetInterlockingLog = 43976;

        public const int StartOffsetLEDTestLog = 61968;
        
        //
        //-----------------------------------------------------------------------------------
        //

        public const int MessageSizeGeneralLog = 28; // 16 (date stamp) + 12 (Time stamp + message ID)

        public const int MessageSizeAlarmLog = 16;// 16 (date stamp)

        public const int MessageSizeInterlockingLog = 18;// 16 (date stamp) + 1 (status) + 1 (forced)
        
        
        public const int MessageSizeLEDTestLog = 10;// 4 (zone) + 4 (unit) + 2 (loop)

        public const int MaxNumberOfMessagesGeneralLog = 999;

        public const int MaxNumberOfMessagesAlarmLog = 999;
               
        public const int MaxNumberOfMessagesInterlockingLog = 999;

        public const int MaxNumberOfMessagesLEDTestLog = 50;
    }
}
