namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// モード
    /// </summary>
    internal enum CPS_Mode
    {
        /// <summary>
        /// The values are set explicitly from 0 to 5, so renumbering them would change any stored
        /// or compared integers.
        /// </summary>
        CAM_FULL = 0,          // フル表示_カメラ   
        CAM_SMALL = 1,         // 局図 + カメラ
        PB_FULL = 2,           // フル表示_パンバー 
        PB_SMALL = 3,          // パンバー + カメラ
        SEARCH_OPEN = 4,       // 検索画面を開く
        SEARCH_CLOSE = 5,      // 検索画面を閉じる
    }
}
