using System.Windows;
using System.Windows.Controls;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// 最前面化処理を行うデリゲート
    /// </summary>
    internal delegate void Activate_Delegate();
}
