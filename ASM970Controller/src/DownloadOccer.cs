using System.Windows;
using System.Windows.Controls;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// DLボタン状況
    /// </summary>
	internal enum DownloadOccer
	{
		/// <summary>
		/// None is 0 and is the default for the download button state.
		/// </summary>
		None,				// 未実行
		Download,			// Download実行中
		Search,				// 検索実行中
		Fire,				// 火災発報中
	}
}
