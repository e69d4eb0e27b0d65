namespace CALRIVEX.Lib.XML
{
    /// <summary>
    /// The recorder a camera is recorded on (a Recorder element of the recorder layer and the
    /// VideoChnl that carries the camera). DeviceType is -1 when the recorder gives none.
    /// </summary>
    public class clsRecorder
    {
        public int LogicalID { get; set; }
        public string IPAddr { get; set; }
        public int PortNo { get; set; }
        public string UserName { get; set; }
        public string PassWD { get; set; }
        public int ChNo { get; set; }
        public int DeviceType { get; set; }
    }
}
