using System;

namespace CALRIVEX.Lib.XML
{
    /// <summary>
    /// Progress of XMLServerInfo.isLatest, 0 to 100.
    /// </summary>
    public class persentChangeEventArgs : EventArgs
    {
        public int persent { get; private set; }

        public persentChangeEventArgs(int persent)
        {
            this.persent = persent;
        }
    }

    /// <summary>
    /// Result of XMLServerInfo.isLatest.
    /// </summary>
    public enum MsgUpdatingEnd
    {
        Success = 0,
        DownLoadError,
        TableMasterError,
        ConnectTimeoutError,
        RunLevelError,
        DISTIMAGReqError,
        ConnectError,
    }

    /// <summary>
    /// Layers of getStructureList the controller names.
    /// </summary>
    public static class StructureLayer
    {
        public const int VideoInputLayer = 4;
        public const int RecorderLayer = 5;
    }
}
