using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CALRIVEX.control.GUI.CPanel
{
    /// <summary>
    /// Camera control panel of the controller: pan/tilt pad, zoom, focus and iris, presets, the
    /// camera's own menu, auxiliary output, back focus and image setup. Each operation is raised as
    /// an event; the controller window sends it to the matrix unit for the selected camera.
    /// </summary>
    public partial class CPanelMain : UserControl
    {
        /// <summary>Codes of the camera's own menu.</summary>
        public enum MenuCode : short
        {
            MenuOpen = 1,
            MenuClose = 2,
        }

        /// <summary>Value of pan, tilt, focus and zoom that stops the movement.</summary>
        public const short STOP = 1000;
        /// <summary>Offset from STOP of a lens button (zoom/focus).</summary>
        public const short LENS_SPEED = 500;
        /// <summary>Iris values: no change, open, close.</summary>
        public const short IRIS_NONE = 0, IRIS_OPEN = 1, IRIS_CLOSE = 2;
        /// <summary>Preset mode of a plain preset (call or store).</summary>
        public const short PRESET_MODE = 0;
        /// <summary>Receiver command type of the auxiliary output and its on/off codes.</summary>
        public const short AUX_TYPE = 0, AUX_OFF = 0, AUX_ON = 1;
        /// <summary>Back-focus/image-setup request: type and the code that starts it.</summary>
        public const short SETUP_TYPE = 0, SETUP_START = 1;

        #region IsCompactStyle変更イベント
        public event EventHandler onChangeStyle_L;
        public event EventHandler onChangeStyle_S;
        #endregion
        public event EventHandler<MousePointEventArg> onPositionEvent;
        public event EventHandler<CameraCtlElemEventArg> onCameraCtlElemEvent;
        public event EventHandler<CameraRcvrCtlElemEventArg> AuxButtonEvent;
        public event EventHandler<CamPresetElemEventArg> onCamPresetEvent;
        public event EventHandler<CameraMenuCtlElemEventArg> onCameraMenuEvent;
        public event RoutedEventHandler onPBMenu;
        public event EventHandler<CameraBackFocusCtlElemEventArg> BackFocusEvent;
        public event EventHandler<CameraBackFocusCtlElemEventArg> CameraImageSetupEvent;

        private bool m_isCompactStyle = true;
        private bool m_padDown;
        private short m_lastPan = STOP, m_lastTilt = STOP;

        public CPanelMain()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 短い時の表示（長くすることも可）
        /// </summary>
        public bool IsCompactStyle { get { return m_isCompactStyle; } }

        /// <summary>
        /// Info panel of the controller; its camera number is the camera these controls act on.
        /// </summary>
        public CALRIVEX.control.GUI.IPanel.UserCtrlInfoPart InfoPanel { get; set; }

        #region 長い時と短い時
        public void ChangeLongMode(bool mode)
        {
            this.Width = mode ? 1050 : 200;
            panelControls.Visibility = mode ? Visibility.Visible : Visibility.Hidden;
            m_isCompactStyle = !mode;
            ShowCameraNumber();
        }
        #endregion

        private void btnStyle_Click(object sender, RoutedEventArgs e)
        {
            if (m_isCompactStyle)
            {
                if (onChangeStyle_L != null)
                    onChangeStyle_L.Invoke(sender, e);
                ChangeLongMode(true);
            }
            else
            {
                if (onChangeStyle_S != null)
                    onChangeStyle_S.Invoke(sender, e);
                ChangeLongMode(false);
            }
        }

        private void btnPBMenu_Click(object sender, RoutedEventArgs e)
        {
            if (onPBMenu != null)
                onPBMenu(this, e);
        }

        /// <summary>Shows the camera the controls act on (the info panel's selected camera).</summary>
        private void ShowCameraNumber()
        {
            txtCamera.Text = InfoPanel == null ? "" : "Camera " + InfoPanel.getCameraNumberText;
        }

        #region Position pad
        private void padPosition_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_padDown = true;
            padPosition.CaptureMouse();
            SendPosition(e.GetPosition(padPosition));
        }

        private void padPosition_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_padDown)
            {
                SendPosition(e.GetPosition(padPosition));
            }
        }

        private void padPosition_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_padDown = false;
            padPosition.ReleaseMouseCapture();
            RaisePosition(STOP, STOP);
        }

        /// <summary>
        /// The pad's centre is standstill; its edges are full speed (STOP ± STOP). Tilt grows
        /// upwards.
        /// </summary>
        private void SendPosition(Point p)
        {
            double halfW = padPosition.ActualWidth / 2, halfH = padPosition.ActualHeight / 2;
            if (halfW <= 0 || halfH <= 0)
            {
                return;
            }
            double x = Math.Max(-1, Math.Min(1, (p.X - halfW) / halfW));
            double y = Math.Max(-1, Math.Min(1, (halfH - p.Y) / halfH));
            RaisePosition((short)Math.Round(STOP + x * STOP), (short)Math.Round(STOP + y * STOP));
        }

        private void RaisePosition(short pan, short tilt)
        {
            if (pan == m_lastPan && tilt == m_lastTilt)
            {
                return;
            }
            m_lastPan = pan;
            m_lastTilt = tilt;
            if (onPositionEvent != null)
                onPositionEvent(this, new MousePointEventArg(pan, tilt));
        }
        #endregion

        #region Lens
        private void lens_Down(object sender, MouseButtonEventArgs e)
        {
            short focus = STOP, zoom = STOP, iris = IRIS_NONE;
            switch ((string)((FrameworkElement)sender).Tag)
            {
                case "ZoomTele": zoom = STOP + LENS_SPEED; break;
                case "ZoomWide": zoom = STOP - LENS_SPEED; break;
                case "FocusFar": focus = STOP + LENS_SPEED; break;
                case "FocusNear": focus = STOP - LENS_SPEED; break;
                case "IrisOpen": iris = IRIS_OPEN; break;
                case "IrisClose": iris = IRIS_CLOSE; break;
            }
            RaiseLens(focus, zoom, iris);
        }

        private void lens_Up(object sender, MouseButtonEventArgs e)
        {
            RaiseLens(STOP, STOP, IRIS_NONE);
        }

        private void RaiseLens(short focus, short zoom, short iris)
        {
            ShowCameraNumber();
            if (onCameraCtlElemEvent != null)
                onCameraCtlElemEvent(this, new CameraCtlElemEventArg(focus, zoom, iris));
        }
        #endregion

        #region Preset
        private void btnPresetCall_Click(object sender, RoutedEventArgs e)
        {
            RaisePreset(false);
        }

        private void btnPresetSet_Click(object sender, RoutedEventArgs e)
        {
            RaisePreset(true);
        }

        /// <summary>
        /// Preset numbers start at 1; a number that is not one is not sent.
        /// </summary>
        private void RaisePreset(bool positionSet)
        {
            short number;
            if (!short.TryParse(txtPresetNumber.Text, out number) || number < 1)
            {
                txtPresetNumber.SelectAll();
                return;
            }
            if (onCamPresetEvent != null)
                onCamPresetEvent(this, new CamPresetElemEventArg(PRESET_MODE, number, positionSet));
        }
        #endregion

        #region Menu, AUX, ABF, image setup
        private void btnMenuOpen_Click(object sender, RoutedEventArgs e)
        {
            RaiseMenu(MenuCode.MenuOpen);
        }

        private void btnMenuClose_Click(object sender, RoutedEventArgs e)
        {
            RaiseMenu(MenuCode.MenuClose);
        }

        private void RaiseMenu(MenuCode code)
        {
            if (onCameraMenuEvent != null)
                onCameraMenuEvent(this, new CameraMenuCtlElemEventArg((short)code));
        }

        private void btnAuxOn_Click(object sender, RoutedEventArgs e)
        {
            if (AuxButtonEvent != null)
                AuxButtonEvent(this, new CameraRcvrCtlElemEventArg(AUX_TYPE, AUX_ON));
        }

        private void btnAuxOff_Click(object sender, RoutedEventArgs e)
        {
            if (AuxButtonEvent != null)
                AuxButtonEvent(this, new CameraRcvrCtlElemEventArg(AUX_TYPE, AUX_OFF));
        }

        private void btnBackFocus_Click(object sender, RoutedEventArgs e)
        {
            if (BackFocusEvent != null)
                BackFocusEvent(this, new CameraBackFocusCtlElemEventArg(SETUP_TYPE, SETUP_START));
        }

        private void btnImageSetup_Click(object sender, RoutedEventArgs e)
        {
            if (CameraImageSetupEvent != null)
                CameraImageSetupEvent(this, new CameraBackFocusCtlElemEventArg(SETUP_TYPE, SETUP_START));
        }
        #endregion
    }
}
