using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access
{
   /// <summary>
   /// Downloads card configuration to the local CPU.  This updates cards in the system.
   /// </summary>
   public sealed class UpdateCardTimeZoneConfigurationCommand : DownloadCardAccessConfigurationCommand
   {
      /// <summary>
      /// Returns the field tags corresponding to each property on this message.
      /// </summary>
      protected override ReadOnlyCollection<string> FieldTags
      {
         get
         {
            // Tag position is byte position, and the getters below read these offsets. Bytes 0 to
            // 2 are the shared header, byte 3 is the time zone number, and bytes 4 to 7 are spare.
            // From byte 8, each day takes six bytes: start then end for shifts 1 to 3. The days
            // run Sunday through Saturday, then holidays 1 to 3, which makes ten blocks in bytes 8
            // to 67, 68 bytes in all. A day's block begins at 8 + 6 × its index, so Wednesday
            // (index 3) starts at 26 and Holiday 2 (index 8) at 56. Shift n start sits at block +
            // 2(n − 1) and its end one byte later; for example Friday shift 3 end is 38 + 5 = 43.
            // Inserting a tag shifts every later offset, so tags and getters must change together.
            return new ReadOnlyCollection<string>(new string[] { "unused", 
                                                                 "configurationType", 
                                                                 "record",
                                                                 "timeZoneNumber",
                                                                 "spare1",
                                                                 "spare2",
                                                                 "spare3", 
                                                                 "spare4", 
                                                                 "SundayShift1Start",
                                                                 "SundayShift1End",
                                                                 "SundayShift2Start",
                                                                 "SundayShift2End",
                                                                 "SundayShift3Start",
                                                                 "SundayShift3End",
                                                                 "MondayShift1Start",
                                                                 "MondayShift1End",
                                                                 "MondayShift2Start",
                                                                 "MondayShift2End",
                                                                 "MondayShift3Start",
                                                                 "MondayShift3End",
                                                                 "TuesdayShift1Start",
                                                                 "TuesdayShift1End",
                                                                 "TuesdayShift2Start",
                                                                 "TuesdayShift2End",
                                                                 "TuesdayShift3Start",
                                                                 "TuesdayShift3End",
                                                                 "WednesdayShift1Start",
                                                                 "WednesdayShift1End",
                                                                 "WednesdayShift2Start",
                                                                 "WednesdayShift2End",
                                                                 "WednesdayShift3Start",
                                                                 "WednesdayShift3End",
                                                                 "ThursdayShift1Start",
                                                                 "ThursdayShift1End",
                                                                 "ThursdayShift2Start",
                                                                 "ThursdayShift2End",
                                                                 "ThursdayShift3Start",
                                                                 "ThursdayShift3End",
                                                                 "FridayShift1Start",
                                                                 "FridayShift1End",
                                                                 "FridayShift2Start",
                                                                 "FridayShift2End",
                                                                 "FridayShift3Start",
                                                                 "FridayShift3End",
                                                                 "SaturdayShift1Start",
                                                                 "SaturdayShift1End",
                                                                 "SaturdayShift2Start",
                                                                 "SaturdayShift2End",
                                                                 "SaturdayShift3Start",
                                                                 "SaturdayShift3End",
                                                                 "Holiday1Shift1Start",
                                                                 "Holiday1Shift1End",
                                                                 "Holiday1Shift2Start",
                                                                 "Holiday1Shift2End",
                                                                 "Holiday1Shift3Start",
                                                                 "Holiday1Shift3End",
                                                                 "Holiday2Shift1Start",
                                                                 "Holiday2Shift1End",
                                                                 "Holiday2Shift2Start",
                                                                 "Holiday2Shift2End",
                                                                 "Holiday2Shift3Start",
                                                                 "Holiday2Shift3End",
                                                                 "Holiday3Shift1Start",
                                                                 "Holiday3Shift1End",
                                                                 "Holiday3Shift2Start",
                                                                 "Holiday3Shift2End",
                                                                 "Holiday3Shift3Start",
                                                                 "Holiday3Shift3End" });
         }
      }

      /// <summary>
      /// A standard constructor for serialization.
      /// </summary>
      /// <param name="info">info</param>
      /// <param name="context">context</param>
      public UpdateCardTimeZoneConfigurationCommand(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Constructs a command based on the passed in serialized data.
      /// </summary>
      /// <param name="messageData">The serialized data.</param>
      public UpdateCardTimeZoneConfigurationCommand(byte[] messageData)
         : base(messageData)
      {
      }

      #region Time zone definitions

      /// <summary>
      /// Returns the time zone number.
      /// </summary>
      public int TimeZoneNumber  
      { 
         // Byte 3 follows the unused, configuration type and record bytes. It is returned
         // unchanged, so the value is 0 to 255.
         get { return this.GetMessageByte(3); } 
      }

      /// <summary>
      /// Returns the Sunday shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SundayShift1Start    { get { return this.GetMessageByte(8); } }

      /// <summary>
      /// Returns the Sunday shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SundayShift1End      { get { return this.GetMessageByte(9); } }

      /// <summary>
      /// Returns the Sunday shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SundayShift2Start    { get { return this.GetMessageByte(10); } }

      /// <summary>
      /// Returns the Sunday shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SundayShift2End      { get { return this.GetMessageByte(11); } }

      /// <summary>
      /// Returns the Sunday shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SundayShift3Start    { get { return this.GetMessageByte(12); } }

      /// <summary>
      /// Returns the Sunday shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SundayShift3End      { get { return this.GetMessageByte(13); } }

      /// <summary>
      /// Returns the Monday shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int MondayShift1Start    { get { return this.GetMessageByte(14); } }

      /// <summary>
      /// Returns the Monday shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int MondayShift1End      { get { return this.GetMessageByte(15); } }

      /// <summary>
      /// Returns the Monday shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int MondayShift2Start    { get { return this.GetMessageByte(16); } }

      /// <summary>
      /// Returns the Monday shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int MondayShift2End      { get { return this.GetMessageByte(17); } }

      /// <summary>
      /// Returns the Monday shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int MondayShift3Start    { get { return this.GetMessageByte(18); } }

      /// <summary>
      /// Returns the Monday shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int MondayShift3End      { get { return this.GetMessageByte(19); } }

      /// <summary>
      /// Returns the Tuesday shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int TuesdayShift1Start   { get { return this.GetMessageByte(20); } }

      /// <summary>
      /// Returns the Tuesday shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int TuesdayShift1End     { get { return this.GetMessageByte(21); } }

      /// <summary>
      /// Returns the Tuesday shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int TuesdayShift2Start   { get { return this.GetMessageByte(22); } }

      /// <summary>
      /// Returns the Tuesday shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int TuesdayShift2End     { get { return this.GetMessageByte(23); } }

      /// <summary>
      /// Returns the Tuesday shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int TuesdayShift3Start   { get { return this.GetMessageByte(24); } }

      /// <summary>
      /// Returns the Tuesday shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int TuesdayShift3End     { get { return this.GetMessageByte(25); } }

      /// <summary>
      /// Returns the Wednesday shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int WednesdayShift1Start { get { return this.GetMessageByte(26); } }

      /// <summary>
      /// Returns the Wednesday shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int WednesdayShift1End   { get { return this.GetMessageByte(27); } }

      /// <summary>
      /// Returns the Wednesday shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int WednesdayShift2Start { get { return this.GetMessageByte(28); } }

      /// <summary>
      /// Returns the Wednesday shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int WednesdayShift2End   { get { return this.GetMessageByte(29); } }

      /// <summary>
      /// Returns the Wednesday shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int WednesdayShift3Start { get { return this.GetMessageByte(30); } }

      /// <summary>
      /// Returns the Wednesday shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int WednesdayShift3End   { get { return this.GetMessageByte(31); } }

      /// <summary>
      /// Returns the Thursday shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int ThursdayShift1Start  { get { return this.GetMessageByte(32); } }

      /// <summary>
      /// Returns the Thursday shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int ThursdayShift1End    { get { return this.GetMessageByte(33); } }

      /// <summary>
      /// Returns the Thursday shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int ThursdayShift2Start  { get { return this.GetMessageByte(34); } }

      /// <summary>
      /// Returns the Thursday shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int ThursdayShift2End    { get { return this.GetMessageByte(35); } }

      /// <summary>
      /// Returns the Thursday shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int ThursdayShift3Start  { get { return this.GetMessageByte(36); } }

      /// <summary>
      /// Returns the Thursday shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int ThursdayShift3End    { get { return this.GetMessageByte(37); } }

      /// <summary>
      /// Returns the Friday shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int FridayShift1Start    { get { return this.GetMessageByte(38); } }

      /// <summary>
      /// Returns the Friday shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int FridayShift1End      { get { return this.GetMessageByte(39); } }

      /// <summary>
      /// Returns the Friday shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int FridayShift2Start    { get { return this.GetMessageByte(40); } }

      /// <summary>
      /// Returns the Friday shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int FridayShift2End      { get { return this.GetMessageByte(41); } }

      /// <summary>
      /// Returns the Friday shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int FridayShift3Start    { get { return this.GetMessageByte(42); } }

      /// <summary>
      /// Returns the Friday shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int FridayShift3End      { get { return this.GetMessageByte(43); } }

      /// <summary>
      /// Returns the Saturday shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SaturdayShift1Start  { get { return this.GetMessageByte(44); } }

      /// <summary>
      /// Returns the Saturday shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SaturdayShift1End    { get { return this.GetMessageByte(45); } }

      /// <summary>
      /// Returns the Saturday shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SaturdayShift2Start  { get { return this.GetMessageByte(46); } }

      /// <summary>
      /// Returns the Saturday shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SaturdayShift2End    { get { return this.GetMessageByte(47); } }

      /// <summary>
      /// Returns the Saturday shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SaturdayShift3Start  { get { return this.GetMessageByte(48); } }

      /// <summary>
      /// Returns the Saturday shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int SaturdayShift3End    { get { return this.GetMessageByte(49); } }

      /// <summary>
      /// Returns the Holiday 1 shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday1Shift1Start     { get { return this.GetMessageByte(50); } }

      /// <summary>
      /// Returns the Holiday 1 shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday1Shift1End       { get { return this.GetMessageByte(51); } }

      /// <summary>
      /// Returns the Holiday 1 shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday1Shift2Start     { get { return this.GetMessageByte(52); } }

      /// <summary>
      /// Returns the Holiday 1 shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday1Shift2End       { get { return this.GetMessageByte(53); } }

      /// <summary>
      /// Returns the Holiday 1 shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday1Shift3Start     { get { return this.GetMessageByte(54); } }

      /// <summary>
      /// Returns the Holiday 1 shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday1Shift3End       { get { return this.GetMessageByte(55); } }

      /// <summary>
      /// Returns the Holiday 2 shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday2Shift1Start     { get { return this.GetMessageByte(56); } }

      /// <summary>
      /// Returns the Holiday 2 shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday2Shift1End       { get { return this.GetMessageByte(57); } }

      /// <summary>
      /// Returns the Holiday 2shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday2Shift2Start     { get { return this.GetMessageByte(58); } }

      /// <summary>
      /// Returns the Holiday 2 shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday2Shift2End       { get { return this.GetMessageByte(59); } }

      /// <summary>
      /// Returns the Holiday 2 shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday2Shift3Start     { get { return this.GetMessageByte(60); } }

      /// <summary>
      /// Returns the Holiday 2 shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday2Shift3End       { get { return this.GetMessageByte(61); } }

      /// <summary>
      /// Returns the Holiday 3 shift 1 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday3Shift1Start     { get { return this.GetMessageByte(62); } }

      /// <summary>
      /// Returns the Holiday 3 shift 1 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday3Shift1End       { get { return this.GetMessageByte(63); } }

      /// <summary>
      /// Returns the Holiday 3 shift 2 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday3Shift2Start     { get { return this.GetMessageByte(64); } }

      /// <summary>
      /// Returns the Holiday 3 shift 2 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday3Shift2End       { get { return this.GetMessageByte(65); } }

      /// <summary>
      /// Returns the Holiday 3 shift 3 start value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday3Shift3Start     { get { return this.GetMessageByte(66); } }

      /// <summary>
      /// Returns the Holiday 3 shift 3 end value (00 Midnight to 48 or 23.30 encoded).
      /// </summary>
      public int Holiday3Shift3End       { get { return this.GetMessageByte(67); } }
      #endregion
   }
}
