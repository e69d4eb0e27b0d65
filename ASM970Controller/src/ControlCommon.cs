using System.Windows;
using System.Windows.Controls;

using CALRIVEX.Lib.RemoteTransObject;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// MyConProcRecvで使用するデリゲート
    /// </summary>
    /// <param name="eventMsg">EventObj</param>
    public delegate void MyConProcRecvHandler(EventObj eventMsg);

    /// <summary>
    /// サーバ状況
    /// </summary>
	internal enum ServerStatusList
	{
		/// <summary>
		/// NORMAL is 0 and is therefore the default value of an unset field.
		/// </summary>
		NORMAL,			    // 正常
		CAMERA_BUSY,		// カメラ占有
		MONITOR_BUSY,		// モニタ占有
		INVALID,			// 正常時の不正
        PROHIBIT,           // 使用禁止
	}
}
