namespace CALRIVEX.Lib.EvApi
{
    /// <summary>
    /// Window message numbers the viewer handles in WndProc (winuser.h).
    /// </summary>
    internal enum WM
    {
        PAINT = 0x000F,
        MOUSEMOVE = 0x0200,
        LBUTTONDOWN = 0x0201,
        LBUTTONUP = 0x0202,
        LBUTTONDBLCLK = 0x0203,
        RBUTTONDOWN = 0x0204,
        RBUTTONUP = 0x0205,
        RBUTTONDBLCLK = 0x0206,
        MBUTTONDOWN = 0x0207,
        MBUTTONUP = 0x0208,
        MBUTTONDBLCLK = 0x0209,
        MOUSEWHEEL = 0x020A,
    }
}
