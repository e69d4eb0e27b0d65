namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// MPARAM使用区分
    /// </summary>
    internal enum GOTOSELECT
    {
        /// <summary>
        /// NONE is 0, so an unset origin means that no transition source was given.
        /// </summary>
        NONE,               //未規定          
        SEARCH,			    //遷移元＝検索
        ALARM,			    //遷移元＝アラーム履歴
    }
}
