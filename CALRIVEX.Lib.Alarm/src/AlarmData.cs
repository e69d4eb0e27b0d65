/*
 * Holds one alarm's ID, state and source type, linked to the parsed source record that shares its
 * alarm ID.
 */
namespace CALRIVEX.Lib.Alarm
{
    public class AlarmData
    {
        public int nAlarmID { get; set; }
        public short nAlarmState { get; set; }
        public short nSourceType { get; set; }
        /// <summary>
        /// Stays null when no parsed entry has a matching nAlarmID.
        /// </summary>
        public AlarmDataXML myStructAlmXML { get; set; }
    }



    public class AlarmDataXML
    {
        public int nAlarmID { get; set; }
        public int nSrcType { get; set; }
        public string strSrcName { get; set; }
        public int nSrcDevType { get; set; }
        public int nSrcLID { get; set; }
        public string strDisplay { get; set; }
    }

    
}
