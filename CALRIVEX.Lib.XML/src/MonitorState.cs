namespace CALRIVEX.Lib.XML
{
    /// <summary>
    /// Screen division and display pattern of each monitor window, as the controller saved them
    /// with XMLServerInfo.makeFile.
    /// </summary>
    public class MonitorState
    {
        public const int MAX_MONITOR_WINDOW = 4;

        public short[] ViewDiv = new short[MAX_MONITOR_WINDOW];
        public short[] DispPatern = new short[MAX_MONITOR_WINDOW];
    }
}
