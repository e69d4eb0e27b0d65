using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace CALRIVEX.control.GUI.IPanel
{
    /// <summary>
    /// Info panel of the controller: the tool buttons (camera, playback, search, setup, image
    /// converter, fire alarm, face matching, help, version, full screen, logout), the server state,
    /// and the monitor, camera and recorder now selected, which the operator can also type in.
    /// Camera and recorder numbers are shown as unit (2 digits) and ID (5 digits), or as a 7-digit
    /// ID when cameras are numbered system-wide.
    /// </summary>
    public partial class UserCtrlInfoPart : UserControl
    {
        /// <summary>Select modes of the play sequence the controller keeps (SelectPlay.SelectMode).</summary>
        public enum SelPlyStatus
        {
            MODE_NORMAL = 0,
            MODE_SELECTED = 1,
            MODE_GOTOTIME = 2,
        }

        /// <summary>
        /// What a camera or recorder select is sent for, so that its reply goes on with it: 2 jumps
        /// to the play time, 3 sends the stored playback control.
        /// </summary>
        public static class PlayStatus
        {
            public const int MODE_PLAY_CONTROL = 2;
            public const int MODE_FACEPLAY = 3;
        }

        private static readonly string[] StatusText =
        {
            "Normal", "Camera in use", "Monitor in use", "Connection error", "Not permitted", "Connected", "Synchronized playback",
        };

        private readonly string defaultMonNum = "----";
        private int serverStatus;
        private bool errorState;
        private string monitorNumber;
        private short areaNumber;
        private short camUnit;
        private int camID = -1;
        private short recUnit;
        private int recID = -1;

        public event RoutedEventHandler onCameraClick;
        public event RoutedEventHandler onPlaybackClick;
        public event RoutedEventHandler onSearchClick;
        public event RoutedEventHandler onSetupClick;
        public event RoutedEventHandler onLogoutClick;
        public event RoutedEventHandler onHelpClick;
        public event RoutedEventHandler onVersionClick;
        public event RoutedEventHandler onOperatorFullClick;
        public event RoutedEventHandler onNdImageConverterClick;
        public event RoutedEventHandler onFireAlarmButtonClick;
        public event RoutedEventHandler onFaceMatchingButtonClick;
        public event MoniSelectHandler onMoniSelect;
        public event CameraSelectHandler onCameraSelect;
        public event CameraSelectHandler onRecSelect;
        public event OperatorEnableChangeHandler onOperatorEnableChange;

        public UserCtrlInfoPart()
        {
            InitializeComponent();
            monitorNumber = defaultMonNum;
            txtMonitor.Text = monitorNumber;
            setDefaultCameraNumber();
            setDefaultRecNumber();
            ServerStatus = ClsIPanel.isServerStatus.Normal;
        }

        /// <summary>Monitor number shown while no monitor is selected.</summary>
        public string DEFAULT_MON_NUM
        {
            get { return defaultMonNum; }
        }

        /// <summary>"1": camera numbers are 7-digit system-wide IDs.</summary>
        public string GlobalCamNumbering { get; set; }

        private bool IsGlobal
        {
            get { return GlobalCamNumbering == "1"; }
        }

        /// <summary>
        /// Server state (ClsIPanel.isServerStatus). Entering or leaving the error state raises
        /// onOperatorEnableChange with true while the error lasts.
        /// </summary>
        public int ServerStatus
        {
            get { return serverStatus; }
            set
            {
                serverStatus = value;
                txtServerStatus.Text = (value >= 0 && value < StatusText.Length) ? StatusText[value] : value.ToString();
                if (value != ClsIPanel.isServerStatus.Camera)
                {
                    CameraBusy = false;
                }
                bool error = value == ClsIPanel.isServerStatus.Error;
                if (error != errorState)
                {
                    errorState = error;
                    onOperatorEnableChange?.Invoke(this, error);
                }
            }
        }

        /// <summary>The camera asked for is held by another operator.</summary>
        public bool CameraBusy
        {
            get { return txtCameraBusy.Visibility == Visibility.Visible; }
            set { txtCameraBusy.Visibility = value ? Visibility.Visible : Visibility.Hidden; }
        }

        /// <summary>The joystick drives the fisheye crop view of the selected camera.</summary>
        public bool AvailableFisheyeCropCameraControl { get; set; }

        public short AreaNumber
        {
            get { return areaNumber; }
            set
            {
                areaNumber = value;
                txtArea.Text = "Area " + value.ToString("D2");
            }
        }

        /// <summary>Selected monitor ID as text, DEFAULT_MON_NUM when none.</summary>
        public string MonitorNumber
        {
            get { return monitorNumber; }
            set
            {
                monitorNumber = string.IsNullOrEmpty(value) || value == "-1" ? defaultMonNum : value;
                txtMonitor.Text = monitorNumber;
            }
        }

        /// <summary>Selected monitor ID, 0 when none.</summary>
        public int MonNum
        {
            get
            {
                int n;
                return int.TryParse(monitorNumber, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : 0;
            }
        }

        /// <summary>Selected recorder ID, -1 when none.</summary>
        public int RecID
        {
            get { return recID; }
        }

        public void getCameraNumber(out short unitID, out int cameraID)
        {
            unitID = camUnit;
            cameraID = camID;
        }

        /// <summary>Selected camera as shown (e.g. "0300042"), "-------" when none.</summary>
        public string getCameraNumberText
        {
            get { return NumberText(camUnit, camID); }
        }

        public void getRecNumber(out short unitID, out int recorderID)
        {
            unitID = recUnit;
            recorderID = recID;
        }

        public void setCameraNumber(short unitID, int cameraID)
        {
            camUnit = unitID;
            camID = cameraID;
            txtCamera.Text = NumberText(unitID, cameraID);
        }

        public void setDefaultCameraNumber()
        {
            setCameraNumber(0, -1);
        }

        public void setRecNumber(short unitID, int recorderID)
        {
            recUnit = unitID;
            recID = recorderID;
            txtRecorder.Text = NumberText(unitID, recorderID);
        }

        public void setDefaultRecNumber()
        {
            setRecNumber(0, -1);
        }

        /// <summary>Connection state of the selected recorder (0: connected).</summary>
        public void DVRConnectState(short state)
        {
            txtRecState.Text = recID == -1 ? "" : (state == 0 ? "Connected" : "Not connected");
        }

        public void DispFireAlarmButton(bool visible)
        {
            btnFireAlarm.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public void DispFaceMatchingButton(bool visible)
        {
            btnFaceMatching.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>true: the window is normal, the button offers full screen.</summary>
        public void setWindowMaxMinIcon(bool normal)
        {
            btnFull.Content = normal ? "Full screen" : "Normal screen";
        }

        private string NumberText(short unitID, int id)
        {
            if (id < 0)
            {
                return "-------";
            }
            return IsGlobal ? id.ToString("D7") : unitID.ToString("D2") + id.ToString("D5");
        }

        /// <summary>
        /// Reads a typed camera or recorder number: 7 digits are unit (2) and ID (5), or the
        /// system-wide ID; fewer digits are an ID of the unit shown now.
        /// </summary>
        private bool ParseNumber(string text, short currentUnit, out short unitID, out int id)
        {
            unitID = currentUnit;
            id = -1;
            text = (text ?? "").Trim();
            int n;
            if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out n))
            {
                return false;
            }
            if (IsGlobal)
            {
                unitID = 0;
                id = n;
            }
            else if (text.Length == 7)
            {
                unitID = (short)(n / 100000);
                id = n % 100000;
            }
            else
            {
                id = n;
            }
            return true;
        }

        private void btnMonSelect_Click(object sender, RoutedEventArgs e)
        {
            short mon;
            if (short.TryParse(txtMonitor.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out mon))
            {
                onMoniSelect?.Invoke(this, 0, mon);
            }
        }

        private void btnCamSelect_Click(object sender, RoutedEventArgs e)
        {
            short unit;
            int id;
            if (ParseNumber(txtCamera.Text, camUnit, out unit, out id))
            {
                onCameraSelect?.Invoke(this, 0, unit, id);
            }
        }

        private void btnRecSelect_Click(object sender, RoutedEventArgs e)
        {
            short unit;
            int id;
            if (ParseNumber(txtRecorder.Text, recUnit, out unit, out id))
            {
                onRecSelect?.Invoke(this, 0, unit, id);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventHandler handler = null;
            if (sender == btnCamera) handler = onCameraClick;
            else if (sender == btnPlayback) handler = onPlaybackClick;
            else if (sender == btnSearch) handler = onSearchClick;
            else if (sender == btnSetup) handler = onSetupClick;
            else if (sender == btnNdImageConverter) handler = onNdImageConverterClick;
            else if (sender == btnFireAlarm) handler = onFireAlarmButtonClick;
            else if (sender == btnFaceMatching) handler = onFaceMatchingButtonClick;
            else if (sender == btnHelp) handler = onHelpClick;
            else if (sender == btnVersion) handler = onVersionClick;
            else if (sender == btnFull) handler = onOperatorFullClick;
            else if (sender == btnLogout) handler = onLogoutClick;
            handler?.Invoke(this, e);
        }
    }
}
