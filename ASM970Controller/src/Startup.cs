namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Registry value RegStartup: whether the start-up script for the server's app is kept in the
    /// user's Startup folder (default 1).
    /// </summary>
    internal enum Startup
    {
        NotStartup = 0,     // スタートアップ登録なし
    }
}
