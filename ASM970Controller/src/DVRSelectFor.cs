namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// DVR画面表示対象
    /// </summary>
    internal enum DVRSELECTFOR
    {
        /// <summary>
        /// CHANNELSELECT is the default when no value has been assigned.
        /// </summary>
        CHANNELSELECT,			// チャンネル指定画面
        DVRPLAYCONTROL,			// DVR再生制御画面
        DVRPLAYTIME,			// DVR再生時間指定画面
        DVRCONTROL,				// DVR(前画面判定が必要な場合)
        SELECT_MULTISCREEN,		// 分割指定
    }
}
