using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Recorder.Profile;
using Briberio.Clients.Gateway.SDK.Core;

namespace Briberio.Clients.Gateway.SDK.Recorder.PtzCamera
{
    /// <summary>
    /// Defines the ptz camera channel.
    /// </summary>
    public class PtzCameraChannel : DeviceChannel
    {
        /// <summary>
        /// Timeout in seconds.
        /// </summary>
        private const int TimeoutInSeconds = 1;

        /// <summary>
        /// Event raised when ptz properties are received.
        /// </summary>
        public event EventHandler PtzPropertiesReceived;

        /// <summary>
        /// Event raised when ptz event is received.
        /// </summary>
        public event EventHandler<PtzCameraEventArgs> PtzEventReceived;

        /// <summary>
        /// Event raised when ptz timeout after count down.
        /// </summary>
        public event EventHandler PtzTimeoutCountdown;

        /// <summary>
        /// Initializes new instance of the <see cref="PtzCameraChannel"/> class.
        /// </summary>
        /// <param name="aService"></param>
        /// <param name="aProfileId"></param>
        internal PtzCameraChannel(PtzCameraService aService, String aProfileId) :
            base(aService, aProfileId)
        {
            // A new channel starts in the released state and with the timer stopped; only
            // receiving PTZ properties starts the countdown.
            PtzStatus = PtzStatus.DomeReleased;
            TimeoutTimer = new DispatcherTimer();
            TimeoutTimer.Tick += OnPtzTimeout;
            // The timer ticks once per second; each tick takes one from Countdown, so Countdown is
            // measured in seconds. As a DispatcherTimer it runs on the dispatcher of the thread
            // that creates the channel.
            TimeoutTimer.Interval = new TimeSpan(0, 0, TimeoutInSeconds);
            // Add this channel to service
            Service.Add(this);

        }

        /// <summary>
        /// Gets the service.
        /// </summary>
        private PtzCameraService Service
        {
            get
            {
                return (PtzCameraService)BaseService;
            }

        }

        /// <summary>
        /// Gets or sets countdown timer.
        /// </summary>
        private DispatcherTimer TimeoutTimer { get; set; }

        /// <summary>
        /// Gets or sets the ptz timeout countdown.
        /// </summary>
        public int Countdown { get; private set; }

        /// <summary>
        /// Gets current ptz status.
        /// </summary>
        public PtzStatus PtzStatus { get; internal set; }

        /// <summary>
        /// Gets if camera can area zoom.
        /// </summary>
        public bool CanAreaZoom
        {
            get
            {
                return (Camera != null && Camera.CanAreaZoom);
            }
        }

        /// <summary>
        /// Gets if camera can center.
        /// </summary>
        public bool CanCenter
        {
            get { return (Camera != null && Camera.CanCenter); }
        }

        /// <summary>
        /// Gets if camera can unzoom.
        /// </summary>
        public bool CanUnzoom
        {
            get { return (Camera != null && Camera.CanUnzoom); }
        }

        /// <summary>
        /// Gets if camera can zoom.
        /// </summary>
        public bool CanZoom
        {
            get { return (Camera != null && Camera.CanZoom); }
        }

        /// <summary>
        /// Gets if camera can focus.
        /// </summary>
        public bool CanFocus
        {
            get { return (Camera != null && Camera.CanFocus); }
        }

        /// <summary>
        /// Gets if camera supports iris.
        /// </summary>
        public bool CanIris
        {
            get { return (Camera != null && Camera.CanIris); }
        }

        /// <summary>
        /// Gets if can control dome.
        /// </summary>
        public bool CanControlDome
        {
            get
            {
                // Control also needs this exact instance to be the one registered with the
                // service, so a disposed channel, or a duplicate one, cannot open or close the
                // dome.
                return Camera != null && Camera.CanControlDome && Service.Contains(this);
            }
        }

        /// <summary>
        /// Gets if can take dome ownership.
        /// </summary>
        public bool CanTakeDomeOwnership
        {
            get
            {
                return Camera != null && Camera.CanTakeDomeOwnership;
            }
        }

        /// <summary>
        /// Gets the programs.
        /// </summary>
        public IList<String> Programs
        {
            get
            {
                return Camera != null ? Camera.Programs : new ReadOnlyCollection<String>(new List<String>(0));
            }
        }

        /// <summary>
        /// Gets the presets.
        /// </summary>
        public IList<String> Presets
        {
            get
            {
                return Camera != null ? Camera.Presets : new ReadOnlyCollection<String>(new List<String>(0));
            }
        }

        /// <summary>
        /// Gets the current running program name. Program may be null if no program is run.
        /// </summary>
        public String CurrentProgram
        {
            get
            {
                return Camera != null ? Camera.CurrentProgram : null;
            }
        }

        /// <summary>
        /// Gets the current service ptz preset.
        /// </summary>
        public String CurrentPreset
        {
            get
            {
                return Camera != null ? Camera.CurrentPreset : null;
            }
        }

        /// <summary>
        /// Open ptz dome.
        /// </summary>
        public void Open()
        {
            if (CanControlDome)
            {
                SendMessage("camera/ptz/open");
            }
        }

        /// <summary>
        /// Close ptz dome.
        /// </summary>
        public void Close()
        {
            // The timer is stopped before the permission check, so the countdown ends even when no
            // close message can be sent.
            TimeoutTimer.Stop();
            if (CanControlDome)
            {
                SendMessage("camera/ptz/close");
            }
        }

        /// <summary>
        /// Dispose ptz dome.
        /// </summary>
        public void Dispose()
        {
            // Close runs before removal because removal makes CanControlDome false and the close
            // message would no longer be sent.
            Close();
            Service.Remove(this);
        }

        /// <summary>
        /// Take dome ownership.
        /// </summary>
        public void TakeOwnership()
        {
            if (CanControlDome && CanTakeDomeOwnership)
            {
                SendMessage("camera/ptz/takeover");
            }
        }

        /// <summary>
        /// Stop ptz dome.
        /// </summary>
        public void Stop()
        {
            // Every command reloads the countdown to the full timeout, so the dome is released
            // only after that many seconds with no command sent.
            ResetCountDown();
            SendMessage("camera/ptz/stop");
        }

        /// <summary>
        /// Move ptz device
        /// </summary>
        /// <param name="aDirection"></param>
        /// <param name="aSpeed"></param>
        public void Move(MotionDirection aDirection, MotionSpeed aSpeed)
        {
            ResetCountDown();
            // Move is sent without checking a pan or tilt capability; a direction missing from the
            // map throws KeyNotFoundException.
            SendMessage("camera/ptz/" + _motionDirections[aDirection], aSpeed);
        }
        /// <summary>
        /// Move ptz device focus near.
        /// </summary>
        /// <param name="aSpeed"></param>
        public void FocusNear(MotionSpeed aSpeed)
        {
            if (CanFocus)
            {
                ResetCountDown();
                SendMessage("camera/ptz/focusnear", aSpeed);
            }
        }

        /// <summary>
        /// Move ptz device focus far.
        /// </summary>
        /// <param name="aSpeed"></param>
        public void FocusFar(MotionSpeed aSpeed)
        {
            if (CanFocus)
            {
                ResetCountDown();
                SendMessage("camera/ptz/focusfar", aSpeed);
            }
        }

        /// <summary>
        /// Move ptz device iris open.
        /// </summary>
        /// <param name="aSpeed"></param>
        public void IrisOpen(MotionSpeed aSpeed)
        {
            if (CanIris)
            {
                ResetCountDown();
                SendMessage("camera/ptz/irisopen", aSpeed);
            }
        }

        /// <summary>
        /// Move ptz device iris close.
        /// </summary>
        /// <param name="aSpeed"></param>
        public void IrisClose(MotionSpeed aSpeed)
        {
            if (CanIris)
            {
                ResetCountDown();
                SendMessage("camera/ptz/irisclose", aSpeed);
            }
        }

        /// <summary>
        /// Move ptz device zoom in.
        /// </summary>
        /// <param name="aSpeed"></param>
        public void ZoomIn(MotionSpeed aSpeed)
        {
            if (CanZoom)
            {
                ResetCountDown();
                SendMessage("camera/ptz/zoomin", aSpeed);
            }
        }

        /// <summary>
        /// Move ptz device zoom out.
        /// </summary>
        /// <param name="aSpeed"></param>
        public void ZoomOut(MotionSpeed aSpeed)
        {
            if (CanZoom)
            {
                ResetCountDown();
                SendMessage("camera/ptz/zoomout", aSpeed);
            }
        }

        /// <summary>
        /// Move ptz device unzoom.
        /// </summary>
        public void UnZoom()
        {
            if (CanUnzoom)
            {
                ResetCountDown();
                SendMessage("camera/ptz/unzoom");
            }
        }

        /// <summary>
        /// Center ptz device.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Center(int x, int y)
        {
            if (CanCenter)
            {
                ResetCountDown();
                // x and y are sent unchanged; their coordinate space is whatever the server
                // expects.
                Core.Message message = CreateMessage("camera/ptz/center");
                message.AddParameter("x", x);
                message.AddParameter("y", y);
                SendMessage(message);
            }
        }

        /// <summary>
        /// Do area zoom.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public void AreaZoom(int x, int y, int z)
        {
            if (CanAreaZoom)
            {
                ResetCountDown();
                Core.Message message = CreateMessage("camera/ptz/areazoom");
                message.AddParameter("x", x);
                message.AddParameter("y", y);
                message.AddParameter("z", z);
                SendMessage(message);
            }
        }

        /// <summary>
        /// Turns ptz camera to preset with given name.
        /// </summary>
        /// <param name="aPresetName"></param>
        public void Preset(String aPresetName)
        {
            // Preset and program commands are sent without checking that the name is in Presets or
            // Programs.
            ResetCountDown();
            Core.Message message = CreateMessage("camera/ptz/preset");
            message.AddParameter("name", aPresetName);
            SendMessage(message);
        }

        /// <summary>
        /// Starts ptz program.
        /// </summary>
        /// <param name="aProgramName"></param>
        public void StartProgram(String aProgramName)
        {
            ResetCountDown();
            Core.Message message = CreateMessage("camera/ptz/program/start");
            message.AddParameter("name", aProgramName);
            SendMessage(message);
        }

        /// <summary>
        /// Stops ptz program.
        /// </summary>
        /// <param name="aProgramName"></param>
        public void StopProgram(String aProgramName)
        {
            ResetCountDown();
            Core.Message message = CreateMessage("camera/ptz/program/stop");
            message.AddParameter("name", aProgramName);
            SendMessage(message);
        }

        /// <summary>
        /// Do next step on ptz program.
        /// </summary>
        /// <param name="aProgramName"></param>
        public void NextProgramStep(String aProgramName)
        {
            ResetCountDown();
            Core.Message message = CreateMessage("camera/ptz/program/nextstep");
            message.AddParameter("name", aProgramName);
            SendMessage(message);
        }

        /// <summary>
        /// Do previous step on ptz program.
        /// </summary>
        /// <param name="aProgramName"></param>
        public void PreviousProgramStep(String aProgramName)
        {
            ResetCountDown();
            Core.Message message = CreateMessage("camera/ptz/program/prevstep");
            message.AddParameter("name", aProgramName);
            SendMessage(message);
        }

        /// <summary>
        /// Notifies that there has been changes to ptz camera properties.
        /// </summary>
        internal void NotifyPtzPropertiesReceived()
        {
            if (PtzPropertiesReceived != null)
            {
                // Handlers get null event args, not EventArgs.Empty.
                PtzPropertiesReceived(this, null);
            }
            ResetCountDown();
            // The timer runs only when the countdown is positive, so a camera with a timeout of
            // zero or less never releases automatically.
            if (Countdown > 0)
            {
                TimeoutTimer.Start();
            }

        }

        /// <summary>
        /// Notifies that there has been ptz timeout count down.
        /// </summary>
        internal void NotifyPtzTimeOutCountDown()
        {
            if (PtzTimeoutCountdown != null)
            {
                PtzTimeoutCountdown(this, null);
            }

        }

        /// <summary>
        /// Notifies that a ptz event has been received.
        /// </summary>
        internal void NotifyPtzEventReceived(PtzCameraEventArgs aArgs)
        {
            if (PtzEventReceived != null)
            {
                PtzEventReceived(this, aArgs);
            }
        }


        /// <summary>
        /// Gets associated camera.
        /// </summary>
        private PtzCameraNode Camera
        {
            get
            {
                return Device as PtzCameraNode;
            }
        }

        /// <summary>
        /// Resets countDown timer.
        /// </summary>
        private void ResetCountDown()
        {
            // Without a camera node the countdown falls back to one second; with one it is the
            // camera's Timeout, for example 30 gives 30 ticks before release.
            Countdown = Camera != null ? Camera.Timeout : TimeoutInSeconds;
        }

        /// <summary>
        /// Send message to server.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aSpeed"></param>
        private void SendMessage(String aCommand, MotionSpeed aSpeed)
        {
            Core.Message message = CreateMessage(aCommand);
            message.AddParameter("speed", (int)aSpeed);
            SendMessage(message);
        }

        /// <summary>
        /// Event handler for timer timeout event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPtzTimeout(object sender, EventArgs e)
        {
            Countdown--;
            // Tests equality with zero, so the countdown must be positive when the timer starts;
            // the checks before Start keep it that way. Close stops the timer, so it cannot go
            // below zero on later ticks.
            if (Countdown == 0)
            {
                Close();
            }
            // Listeners are notified on every tick, including the one that closed the dome, so
            // they see the final count of zero.
            NotifyPtzTimeOutCountDown();
        }

        /// <summary>
        /// Ptz direction commands.
        /// </summary>
        private static Dictionary<MotionDirection, string> _motionDirections = new Dictionary<MotionDirection, string>
        {
            {MotionDirection.Left, "left"},
            {MotionDirection.Right, "right"},
            {MotionDirection.Up, "up"},
            {MotionDirection.Down, "down"},
            {MotionDirection.Upleft, "upleft"},
            {MotionDirection.Upright, "upright"},
            {MotionDirection.Downleft, "downleft"},
            {MotionDirection.Downright, "downright"},
        };
    }
}
