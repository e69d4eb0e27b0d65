using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// ダウンロード：ダウンロード雛型
    /// </summary>
    public class FRDownLoadListItem
    {
        /// <summary>
        /// カメラID
        /// </summary>
        public uint camId { get; set; }
        /// <summary>
        /// ダウンロード開始時刻
        /// </summary>
        public DateTime startTime { get; set; }
    }

    /// <summary>
    /// ダウンロードパラメータイベント引数クラス
    /// </summary>
    public class FRDownloadParamEventArgs : EventArgs
    {
        /// <summary>
        /// ダウンロードリスト
        /// </summary>
        public List<FRDownLoadListItem> downloadList;
        /// <summary>
        /// ビューアダウンロードのチェック状態
        /// </summary>
        public Boolean viewerDownload { get; set; }
        /// <summary>
        /// ビューアCD/DVDライト
        /// </summary>
        public Boolean burnToCDDVD { get; set; }
        /// <summary>
        /// 音声ダウンロードオプションのチェック状態
        /// </summary>
        public Boolean audioDownload { get; set; }
        /// <summary>
        /// ダウンロード時間
        /// </summary>
        public int downloadDurationMin { get; set; }
        /// <summary>
        /// ログ種別
        /// </summary>
        public int logkind { get; set; }
    }
}
