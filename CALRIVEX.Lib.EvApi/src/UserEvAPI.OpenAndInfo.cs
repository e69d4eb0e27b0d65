/*
 * Opens, queries and closes a session with a native EVAPI library, keeping the session handle in
 * evHandle, and exposes audio mute and volume settings. Each public member checks InvokeRequired
 * and, when called from another thread, re-runs itself on the control's UI thread with Invoke, so
 * its work happens on that thread. Open chains Init, SetTimeout, SetCallback, Open and Login, then
 * attaches and starts timers; Close stops and detaches them, closes and cleans up the handle, and
 * resets buffers, window hooks and state. The query methods turn a non-zero handle plus an index
 * or ID into ServerInfo, DeviceInfo or CameraInfo objects, and report failures through
 * setEventError. Download validates its input, prepares the output .avi file, converts the times
 * to UTC and starts a search; CancelDownload resets the state and ends the export.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
// for event function
using System.Runtime.InteropServices;
using UA = AsmASCIIUnmanagedAPI;

namespace CALRIVEX.Lib.EvApi
{
    public partial class UserEvAPI : UserControl
    {
        /// <summary>
        /// Mute flag read and written on the UI thread; the setter stores only 0 or 1 and pushes
        /// the new value to the audio output.
        /// </summary>
        public int Mute
        {
            get
            {
                // Control.Invoke blocks until the delegate has run on the UI thread and passes its
                // return value back, so the caller still gets the current _Mute.
                if (InvokeRequired)
                {
                    return (int)Invoke(new Func<int>(getMute));
                }
                else
                {
                    return getMute();
                }
            }
            set
            {
                if (InvokeRequired)
                {
                    // The lambda captures value so the same normalisation in setMute runs on the
                    // UI thread; the early return stops the setter from running setMute a second
                    // time on the calling thread.
                    Invoke(new MethodInvoker(() => setMute(value)));
                    return;
                }
                setMute(value);
            }
        }
        private int getMute()
        {
            return _Mute;
        }
        /// <summary>
        /// Any non-zero value counts as muted: for example, 5 or -1 both store 1, and only 0 stores
        /// 0.
        /// </summary>
        private void setMute(int value)
        {
            if (value == 0)
            {
                _Mute = 0;
            }
            else
            {
                _Mute = 1;
            }
            // Applied after _Mute is updated, so AudioOutMuteUpdate sees the new value.
            AudioOutMuteUpdate();
        }
        /// <summary>
        /// Output volume with the same UI-thread marshalling as Mute; the setter clamps the value
        /// to the range 0 to 100.
        /// </summary>
        public int Volume
        {
            get
            {
                if (InvokeRequired)
                {
                    return (int)Invoke(new Func<int>(getVolume));
                }
                else
                {
                    return getVolume();
                }
            }
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => setVolume(value)));
                    return;
                }
                setVolume(value);
            }
        }
        private int getVolume()
        {
            return _Volume;
        }
        private void setVolume(int value)
        {
            // Clamping example: -5 becomes 0, 150 becomes 100, and 42 is stored unchanged.
            if (value < 0)
            {
                value = 0;
            }
            else if (100 < value)
            {
                value = 100;
            }
            _Volume = value;
            // Called after _Volume is written, so the audio output is updated with the clamped
            // value and not the raw argument.
            AudioOutVolueUpdate();
        }
        #region Function
        /// <summary>
        /// Sets up a full session. On success it returns 0; otherwise it returns the result of
        /// setEventError. After a failed step past EVAPI_Init it calls Close, so a failed Open
        /// leaves evHandle zero again.
        /// </summary>
        public int Open()
        {
            if (InvokeRequired)
            {
                // Open is passed as Func<int>, so the same checks run again on the UI thread and
                // their result is returned to the caller.
                return (int)Invoke(new Func<int>(Open));
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.Open()");
            int err = 0;
            // already opendd?
            if (evHandle != IntPtr.Zero)
            {
                // A second Open while the handle is non-zero is rejected, and the existing session
                // is left untouched.
                return setEventError(ErrorType.AlreadyOpened);
            }
            // Control initialization
            // Initialize
            try
            {
                // A missing native DLL shows up as DllNotFoundException on the first P/Invoke
                // call, so it is caught here and reported as its own error type.
                evHandle = Library.EVAPI_Init();
            }
            catch (DllNotFoundException )
            {
                return setEventError(ErrorType.DllNotFound);
            }
            // A zero handle means EVAPI_Init failed. Nothing was created yet, so Close is not
            // needed here.
            if (evHandle == IntPtr.Zero)
            {
                return setEventError(ErrorType.APIError, "[EVAPI_Init]");
            }
            // The timeout is applied before any network call, so the connect and login below
            // already use HttpTimeout.
            Library.EVAPI_SetTimeout(evHandle, (uint)HttpTimeout);
            //--------------------
            // callback function
            err = Library.EVAPI_SetCallback(evHandle, callback_delegate);
            // The callback is registered before EVAPI_Open and EVAPI_Login, so events raised while
            // connecting or logging in can already reach callback_delegate.
            if (err < 0)
            {
                // Close is valid here because evHandle is already non-zero; it releases the handle
                // and resets state before the error is reported.
                Close();
                return setEventError(ErrorType.APIError, "[EVAPI_SetCallback]");
            }
            // connect
            err = Library.EVAPI_Open(evHandle, IPAddr, Port);
            if (err != 0)
            {
                Close();
                return setEventError(ErrorType.OpenError, "[" + IPAddr.ToString() + ":" + Port.ToString() + "]");
            }
            // Reset before login and checked afterwards: EVAPI_Login returning a non-negative
            // value is not enough, because loginFlag must also have been set to true elsewhere
            // while the login ran.
            loginFlag = false;
            // login
            err = Library.EVAPI_Login(evHandle, UserName, Password);
            if (err < 0)
            {
                Close();
                return setEventError(ErrorType.LoginFailed, "[" + UserName.ToString() + "]");
            }
            // A login call that did not fail but never set loginFlag is still treated as a failed
            // login, and the session is closed.
            if (!loginFlag)
            {
                Close();
                return setEventError(ErrorType.LoginFailed, "[" + UserName.ToString() + "]");
            }

            //////////////// server connection check ///////////////
            //--------------------------------------------
            // Control period for connection check
            TimerServerConnectionCheckTick = new EventHandler(TimerEventServerConnectionCheck);
            // The handler is kept in a field so that Close can detach exactly this delegate.
            // Without that, a later Open would attach a second handler to the same timer.
            TimerServerConnectionCheck.Tick += TimerServerConnectionCheckTick;

            // Frame Control
            TimerSetFrameElapsed = new System.Timers.ElapsedEventHandler(TimerEventSetFrame);
            // TimerSetFrame and TimerAutoLowRateMode only get their handlers attached here; Open
            // does not start them.
            TimerSetFrame.Elapsed += TimerSetFrameElapsed;

            // Select
            TimerSelectElapsed = new System.Timers.ElapsedEventHandler(TimerEventSelect);
            TimerSelect.Elapsed += TimerSelectElapsed;

            // Auto LowRate
            TimerAutoLowRateModeElapsed = new System.Timers.ElapsedEventHandler(TimerEventAutoLowRateMode);
            TimerAutoLowRateMode.Elapsed += TimerAutoLowRateModeElapsed;

            // Only the connection-check timer is started here with CONNECTIONCHECK_TIMERINTERVAL;
            // it uses the Tick event, not Elapsed.
            TimerServerConnectionCheck.Interval = CONNECTIONCHECK_TIMERINTERVAL;

            // Start time to monitor connection
            TimerServerConnectionCheck.Start();
            //--------------------------------------------
            //--------------------------------------------
            // Implementation period of select function
            TimerSelect.SynchronizingObject = this;
            // With SynchronizingObject set to this control, System.Timers.Timer raises Elapsed on
            // the UI thread through the control, which keeps the native calls in the timer
            // handlers on the same thread as the rest of this class.
            TimerSetFrame.SynchronizingObject = this;
            // TimerSelect fires every 10 ms while the session is open; TimerEventSelect is the
            // handler it drives.
            TimerSelect.Interval = 10;
            TimerSelect.Start();
            //--------------------------------------------

            Direction = (int)EVAPI_PTZControl.Stop;
            // PTZ control starts stopped at speed 1 for every new session.
            Speed = 1;
            return 0;
        }
        /// <summary>
        /// Tears down the session in a fixed order: it stops the timers, detaches their handlers,
        /// closes and cleans up the native handle, clears stored data and unmanaged buffers, resets
        /// state and window hooks, and stops audio. On a handle that is already zero it only
        /// reports NotOpenedYet.
        /// </summary>
        public int Close()
        {
            if (InvokeRequired)
            {
                return (int)Invoke(new Func<int>(Close));
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.Close()");
            // if not opened
            if (evHandle == IntPtr.Zero)
            {
                // Close on a session that was never opened, or that is already closed, reports an
                // error and changes nothing.
                return setEventError(ErrorType.NotOpenedYet, "[Close]");
            }
            // The timers are stopped before the handle is released, so no timer callback can use
            // evHandle while it is being closed.
            TimerServerConnectionCheck.Stop();              // Stop live monitoring
            TimerSingleClick.Stop();
            TimerSetFrame.Stop();
            TimerSelect.Stop();
            TimerAutoLowRateMode.Stop();
            SetFrameTimerRunning = false;
            // Each handler field is checked for null because Close also runs from Open's failure
            // paths, which happen before the handlers are attached. Setting the field to null
            // keeps a later Close from detaching a handler twice.
            if (TimerServerConnectionCheckTick != null)
            {
                TimerServerConnectionCheck.Tick -= TimerServerConnectionCheckTick;  // remove eventhandler
                TimerServerConnectionCheckTick = null;
            }
            if (TimerSetFrameElapsed != null)
            {
                TimerSetFrame.Elapsed -= TimerSetFrameElapsed;                      // remove eventhandler
                TimerSetFrameElapsed = null;
            }
            if (TimerSelectElapsed != null)
            {
                TimerSelect.Elapsed -= TimerSelectElapsed;                          // remove eventhandler
                TimerSelectElapsed = null;
            }
            if (TimerAutoLowRateModeElapsed != null)
            {
                TimerAutoLowRateMode.Elapsed -= TimerAutoLowRateModeElapsed;        // remove eventhandler
                TimerAutoLowRateModeElapsed = null;
            }
            // disconnect the server
            Library.EVAPI_Close(evHandle);

            // delete handle
            if (evHandle != IntPtr.Zero)
            {
                // EVAPI_Close disconnects from the server first; EVAPI_Cleanup then frees the
                // handle. Zeroing evHandle afterwards is what makes IsOpened return false and the
                // other methods report NotOpenedYet.
                Library.EVAPI_Cleanup(evHandle);
                evHandle = IntPtr.Zero;
            }
            // Delete stored data
            if (StoredPayload != null)
            {
                // Buffered video and audio payloads and the metadata list are emptied, so data
                // from this session cannot leak into the next Open.
                StoredPayload.Clear();
            }
            if (StoredAudioPayload != null)
            {
                StoredAudioPayload.Clear();
            }
            if (metaDataList != null)
            {
                metaDataList.Clear();
            }
            // BitmapBuffer is unmanaged memory, so it is released with Marshal.FreeHGlobal and set
            // to zero so that a later Close does not free it a second time.
            if (BitmapBuffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(BitmapBuffer);
                BitmapBuffer = IntPtr.Zero;
            }

            // state transit
            myStateChange(StateType.NO_OPERATION);

            // Clear target camera ID data
            EventTargetCameraID.Clear();

            // Release video display window
            if (0 < MonitorInfoList.Count)
            {
                // Each monitor window gets back the window procedure saved in OriginalWndPorc. If
                // this were skipped, the windows would keep routing their messages into this
                // control's procedure after the list is cleared.
                for (int i = 0; i < MonitorInfoList.Count; i++)
                {
                    // Revert re-subclassing
                    UA.SetWindowLong(MonitorInfoList[i].BaseInfo.WindowHandle, UA.GWL_WNDPROC, MonitorInfoList[i].OriginalWndPorc);
                }
                MonitorInfoList.Clear();
            }

            // Audio playback is stopped only when an audio output object exists.
            if( AudioOut != null )
            {
                AudioOut.StopAudio();
            }

            // Clear search cancel flag
            CancelSearchID = 0;
            return 0;
        }
        public bool IsOpened()
        {
            if (InvokeRequired)
            {
                return (bool)Invoke(new Func<bool>(IsOpened));
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.IsOpened()");
            // Being open is defined only by evHandle being non-zero; connection health is not
            // checked here.
            if (evHandle == IntPtr.Zero)
            {
                return false;
            }
            return true;
        }
        public int GetNumDevice()
        {
            if (InvokeRequired)
            {
                return (int)Invoke(new Func<int>(GetNumDevice));
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetNumDevice()");
            //      Get number of Device information
            try
            {
                // if not opened
                if (evHandle == IntPtr.Zero)
                {
                    return setEventError(ErrorType.NotOpenedYet, "[GetNumDevice]");
                }
                // Reads the device count from the open session.
                UInt32 ret = Library.EVAPI_NumDevices(evHandle);
                // Convert.ToInt32 throws OverflowException for counts above int.MaxValue; that
                // exception is caught below and reported as ErrorType.Exception.
                return Convert.ToInt32(ret);
            }
            catch (Exception e)
            {
                return setEventError(ErrorType.Exception, e.ToString());
            }
        }
        public int GetNumCamera()
        {
            if (InvokeRequired)
            {
                return (int)Invoke(new Func<int>(GetNumCamera));
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetNumCamera()");
            //      Get number of camera information
            try
            {
                // if not opened
                if (evHandle == IntPtr.Zero)
                {
                    return setEventError(ErrorType.NotOpenedYet, "[GetNumCamera]");
                }
                // Same pattern as GetNumDevice, but for the camera count.
                UInt32 ret = Library.EVAPI_NumCameras(evHandle);
                return Convert.ToInt32(ret);
            }
            catch (Exception e)
            {
                return setEventError(ErrorType.Exception, e.ToString());
            }
        }
        public ServerInfo GetServerInfo()
        {
            if (InvokeRequired)
            {
                return (ServerInfo)Invoke(new Func<ServerInfo>(GetServerInfo));
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetServerInfo()");
            try
            {
                // Builds a ServerInfo from a series of native getters. It returns null when the
                // session is not open, when EVAPI_IsServerDST or EVAPI_LicenseRequest fails, when
                // EVAPI_GetLicensedMac returns -2, or when an exception is thrown.
                ServerInfo ret = new ServerInfo();
                int err = 0;
                // if not opened
                if (evHandle == IntPtr.Zero)
                {
                    // err is assigned but not used; the caller only sees null, and the error is
                    // reported through setEventError.
                    err = setEventError(ErrorType.NotOpenedYet, "[GetServerInfo]");
                    return null;
                }

                // Server name
                StringBuilder nameStr = new StringBuilder(101);
                // Each string getter is given the StringBuilder's capacity as its buffer size (101
                // here, 21 for the shorter fields). The return codes of these string getters are
                // not checked, so a failed call leaves whatever text the buffer holds.
                err = Library.EVAPI_GetServerDescription(evHandle, nameStr, (UInt32)nameStr.Capacity);
                ret.ServerName = nameStr.ToString();
                nameStr = null;

                // Server Serial
                StringBuilder serialStr = new StringBuilder(21);
                err = Library.EVAPI_GetServerSerial(evHandle, serialStr, (UInt32)serialStr.Capacity);
                ret.ServerSerial = serialStr.ToString();
                serialStr = null;

                // Time zone
                err = Library.EVAPI_GetServerTimezone(evHandle);
                // Time zone, memory throttle, the enterprise and restricted flags and the license
                // expiration are stored as raw integers from the library, with no check for
                // errors.
                ret.TimeZone = err;

                // Is daylight saving time ?
                err = Library.EVAPI_IsServerDST(evHandle);
                // Of the simple getters in this method, only the DST query aborts on a negative
                // result.
                if (err < 0)
                {
                    err = setEventError(ErrorType.APIError, "[EVAPI_IsServerDST]");
                    return null;
                }
                ret.IsServerDST = err;

                // Version
                StringBuilder verStr = new StringBuilder(21);
                err = Library.EVAPI_GetServerVersion(evHandle, verStr, (UInt32)verStr.Capacity);
                ret.Version = verStr.ToString();
                verStr = null;

                // Model
                StringBuilder modelStr = new StringBuilder(21);
                err = Library.EVAPI_GetServerModel(evHandle, modelStr, (UInt32)modelStr.Capacity);
                ret.Model = modelStr.ToString();
                modelStr = null;

                // Package type
                StringBuilder packageStr = new StringBuilder(21);
                err = Library.EVAPI_GetServerPackageType(evHandle, packageStr, (UInt32)packageStr.Capacity);
                ret.PackageType = packageStr.ToString();
                packageStr = null;

                // Memory Throttle
                err = Library.EVAPI_GetMemoryThrottle(evHandle);
                ret.MemoryThrottle = err;

                // Enterprise flag
                err = Library.EVAPI_IsEnterpriseEx(evHandle);
                ret.IsEnterpriseEx = err;
                err = Library.EVAPI_IsEnterprise(evHandle);
                ret.IsEnterprise = err;
                err = Library.EVAPI_IsRestricted(evHandle);
                ret.IsRestricted = err;

                // Licensed expiration
                err = Library.EVAPI_GetLicenseExpiration(evHandle);
                ret.LicenseExpiration = err;

                // MAC request
                WaitingLicensePacket = true;
                // WaitingLicensePacket is set to true just before the request, so a reply that
                // arrives during the select loop below can clear it.
                err = Library.EVAPI_LicenseRequest(evHandle);
                if (err != 0)
                {
                    err = setEventError(ErrorType.APIError, "[EVAPI_LicenseRequest]");
                    return null;
                }
                // Pumps EVAPI_Select with a timeout of 10 until WaitingLicensePacket is cleared
                // elsewhere, at most 11 times. SelectCnt reaches 11 on the eleventh call, and 11 >
                // 10 breaks the loop. If no reply arrives, the method goes on and reads whatever
                // MAC the library holds.
                int SelectCnt = 0;
                while (WaitingLicensePacket)
                {
                    Library.EVAPI_Select(evHandle, 10);
                    SelectCnt++;
                    if (SelectCnt > 10)
                    {
                        break;
                    }
                }

                // Licensed MAC
                StringBuilder macStr = new StringBuilder(21);
                err = Library.EVAPI_GetLicensedMac(evHandle, macStr, (UInt32)macStr.Capacity);
                // Only -2 counts as failure here; other return values still lead to the MAC text
                // being stored.
                if (err == -2)
                {
                    err = setEventError(ErrorType.APIError, "[EVAPI_GetLicensedMac]");
                    return null;
                }
                // The MAC is the last field filled, and the completed object is returned.
                ret.LicensedMac = macStr.ToString();
                macStr = null;
                return ret;
            }
            catch (Exception e)
            {
                setEventError(ErrorType.Exception, e.ToString());
                return null;
            }

        }

        public DeviceInfo GetDeviceInfo(UInt32 DeviceIndex)
        {
            if (InvokeRequired)
            {
                return (DeviceInfo)Invoke(new Func<uint, DeviceInfo>(GetDeviceInfo), new object[] { DeviceIndex });
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetDeviceInfo(" + DeviceIndex.ToString() + ")");
            try
            {
                DeviceInfo ret = new DeviceInfo();
                int err = 0;
                // if not opened
                if (evHandle == IntPtr.Zero)
                {
                    err = setEventError(ErrorType.NotOpenedYet, "[GetDeviceInfo]");
                    return null;
                }
                // The index is checked against the device count before any native lookup. An index
                // outside the range gives null with ParameterError.
                if (CheckDeviceIndexRange(DeviceIndex) != 0)
                {
                    err = setEventError(ErrorType.ParameterError, "index is out of range. (index:" + DeviceIndex.ToString() + ")");
                    return null;
                }
                // Get Device ID
                UInt32 devID = Library.EVAPI_GetDeviceId(evHandle, DeviceIndex);
                // A device ID of 0 is treated as a failed lookup; no further fields are read.
                if (devID == 0)
                {
                    err = setEventError(ErrorType.GetDeviceIDError);
                    return null;
                }
                ret.DeviceID = (int)devID;

                // device name
                StringBuilder nameStr = new StringBuilder(256);
                // Name, IP, serial and firmware are required: a negative result from any of them
                // makes the whole call return null. Port and credentials fall back to defaults.
                err = Library.EVAPI_GetDeviceName(evHandle, devID, nameStr, (UInt32)nameStr.Capacity);
                if (err < 0)
                {
                    err = setEventError(ErrorType.GetDeviceInfoError, "[EVAPI_GetDeviceName]");
                    return null;
                }
                ret.DeviceName = nameStr.ToString();
                nameStr = null;

                // IP address
                StringBuilder ipStr = new StringBuilder(256);
                err = Library.EVAPI_GetDeviceIP(evHandle, devID, ipStr, (UInt32)ipStr.Capacity);
                if (err < 0)
                {
                    err = setEventError(ErrorType.GetDeviceInfoError, "[EVAPI_GetDeviceIP]");
                    return null;
                }
                ret.IPA = ipStr.ToString();
                ipStr = null;

                // Port number
                err = Library.EVAPI_GetDevicePort(evHandle, devID);
                // A negative port result is stored as port 0, so the object is still returned.
                if (err < 0)
                {
                    ret.Port = 0;
                }
                else
                {
                    ret.Port = (UInt32)err;
                }

                // Serial number
                StringBuilder serialStr = new StringBuilder(256);
                err = Library.EVAPI_GetDeviceSerial(evHandle, devID, serialStr, (UInt32)serialStr.Capacity);
                if (err < 0)
                {
                    err = setEventError(ErrorType.GetDeviceInfoError, "[EVAPI_GetDeviceSerial]");
                    return null;
                }
                ret.Serial = serialStr.ToString();
                serialStr = null;

                // Credential
                UInt32 UserIDCapacity = 256;
                UInt32 PasswordCapacity = 256;
                StringBuilder UserIDStr = new StringBuilder((int)UserIDCapacity);
                StringBuilder PasswordStr = new StringBuilder((int)PasswordCapacity);
                // The capacities are passed by ref so the native call can update them; the updated
                // values are not used afterwards. On failure, both credentials become empty
                // strings instead of aborting.
                err = Library.EVAPI_GetDeviceCredentials(evHandle, devID, UserIDStr, ref UserIDCapacity, PasswordStr, ref PasswordCapacity);
                if (err < 0)
                {
                    ret.UserID = string.Empty;
                    ret.Password = string.Empty;
                }
                else
                {
                    ret.UserID = UserIDStr.ToString();
                    ret.Password = PasswordStr.ToString();
                }
                UserIDStr = null;
                PasswordStr = null;

                // Firmware version
                UInt32 firmCapacity = 256;
                StringBuilder firmStr = new StringBuilder((int)firmCapacity);
                // The firmware getter also takes its capacity by ref, unlike the name, IP and
                // serial getters, which take it by value.
                err = Library.EVAPI_GetDeviceFirmware(evHandle, devID, firmStr, ref firmCapacity);
                if (err < 0)
                {
                    err = setEventError(ErrorType.GetDeviceInfoError, "[EVAPI_GetDeviceFirmware]");
                    return null;
                }
                ret.Firmware = firmStr.ToString();
                firmStr = null;
                return ret;
            }
            catch (Exception e)
            {
                setEventError(ErrorType.Exception, e.ToString());
                return null;
            }
        }
        public CameraInfo GetCameraInfo(UInt32 CameraIndex)
        {
            if (InvokeRequired)
            {
                return (CameraInfo)Invoke(new Func<uint, CameraInfo>(GetCameraInfo), new object[] { CameraIndex });
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetCameraInfo(" + CameraIndex.ToString() + ")");
            try
            {
                CameraInfo ret = new CameraInfo();
                int err = 0;
                // if not opened
                if (evHandle == IntPtr.Zero)
                {
                    err = setEventError(ErrorType.NotOpenedYet, "[GetCameraInfo]");
                    return null;
                }
                // Same index validation as GetDeviceInfo, but against the camera count.
                if (CheckCameraIndexRange(CameraIndex) != 0)
                {
                    err = setEventError(ErrorType.ParameterError, "index is out of range. (index:" + CameraIndex.ToString() + ")");
                    return null;
                }
                UInt32 camM = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
                // UInt32.MaxValue marks a failed camera ID lookup. The error carries a one-element
                // zero ID array and the requested index.
                if (camM == UInt32.MaxValue)
                {
                    err = setEventError(ErrorType.GetCameraIDError, "", new uint[1], new int[] { (int)CameraIndex });
                    return null;
                }
                ret.CameraID = (int)camM;

                // Camera name
                StringBuilder nameStr = new StringBuilder(256);
                // Most camera fields are optional: name, format, resolution, frame rate, quality
                // and type fall back to empty or 0 on a negative result instead of failing the
                // call.
                err = Library.EVAPI_GetCameraName(evHandle, camM, nameStr, (UInt32)nameStr.Capacity);
                if (err < 0)
                {
                    ret.CameraName = string.Empty;
                }
                else
                {
                    ret.CameraName = nameStr.ToString();
                }
                nameStr = null;

                // Camera image format
                err = Library.EVAPI_GetCameraFormat(evHandle, camM);
                if (err < 0)
                {
                    ret.Format = 0;
                }
                else
                {
                    ret.Format = err;
                }

                // Resolution
                IntPtr width = new IntPtr(0);
                // Width and height come back through IntPtr references. ToInt32 throws
                // OverflowException on a 64-bit process if a value does not fit in an int; the
                // catch below turns that into null.
                IntPtr height = new IntPtr(0);
                err = Library.EVAPI_GetCameraResolution(evHandle, camM, ref width, ref height);
                if (err < 0)
                {
                    ret.WidthResolution = 0;
                    ret.HeightResolution = 0;
                }
                else
                {
                    ret.WidthResolution = width.ToInt32();
                    ret.HeightResolution = height.ToInt32();
                }

                // Frame rate [fps]
                err = Library.EVAPI_GetCameraFramerate(evHandle, camM);
                if (err < 0)
                {
                    ret.Framerate = 0;
                }
                else
                {
                    ret.Framerate = err;
                }

                // Quality [%]
                err = Library.EVAPI_GetCameraQuality(evHandle, camM);
                if (err < 0)
                {
                    ret.Quality = 0;
                }
                else
                {
                    ret.Quality = err;
                }

                // Flag of PTZ control
                err = Library.EVAPI_IsPTZEnabled(evHandle, camM);
                // The PTZ and enabled flags are stored as raw integers without an error check.
                ret.PTZ = err;

                // Device ID linked to camera
                UInt32 devM = Library.EVAPI_GetCamerasDeviceId(evHandle, camM);
                // 0xffffff00 is the value that marks a failed device lookup for a camera. This is
                // the one field after the ID that makes GetCameraInfo return null, and the error
                // includes both the camera ID and the index.
                if (devM == 0xffffff00)
                {
                    err = setEventError(ErrorType.GetDeviceIDError, "[EVAPI_GetCamerasDeviceId]", new uint[] { camM }, new int[] { (int)CameraIndex });
                    return null;
                }
                ret.DeviceID = (int)devM;

                // Camera type
                StringBuilder typeStr = new StringBuilder(256);
                err = Library.EVAPI_GetType(evHandle, camM, typeStr, (UInt32)typeStr.Capacity);
                if (err < 0)
                {
                    ret.Type = string.Empty;
                }
                else
                {
                    ret.Type = typeStr.ToString();
                }
                typeStr = null;

                // Camera On/Off
                err = Library.EVAPI_IsCameraEnabled(evHandle, camM);
                ret.IsCameraEnabled = err;

                // Number of channel
                UInt32 ch = (UInt32)Library.EVAPI_GetCameraInputNumber(evHandle, camM);
                // The input channel number is cast from the native int to UInt32, so a negative
                // result becomes a large unsigned value.
                ret.Ch = ch;

                return ret;
            }
            catch (Exception e)
            {
                setEventError(ErrorType.Exception, e.ToString(), new uint[1], new int[] { (int)CameraIndex });
                return null;
            }
        }
        public int GetCurrentIndex()
        {
            if (InvokeRequired)
            {
                return (int)Invoke(new Func<int>(GetCurrentIndex));
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetCurrentIndex()");
            // Uses only the first entry of EventTargetCameraID, which Download replaces with a
            // single camera.
            if (EventTargetCameraID.Count > 0)
            {
                // The camera ID is mapped back to its index; a negative mapping result falls
                // through to -1, the same as an empty target list.
                int ret = CameraID2Index(EventTargetCameraID[0]);
                if (ret >= 0)
                {
                    return ret;
                }
            }
            return -1;
        }

        // Enable to dismiss signal from windows
        internal int delEVAPISelect(UInt32 Timeout)
        {
            // Called from EVAPISelect through Invoke when the caller is on another thread, so the
            // select runs on the UI thread. It returns 0 on success and the setEventError result
            // on a closed handle or a negative select result.
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.EVAPISelect(" + Timeout.ToString() + ")");

            if (evHandle == IntPtr.Zero)
            {
                return setEventError(ErrorType.NotOpenedYet, "[EVAPISelect]");
            }

            // Lets the library process pending network events for up to Timeout. This is the same
            // call the license wait loop and the select timer rely on.
            int ret = Library.EVAPI_Select(evHandle, Timeout);
            if (ret < 0)
            {
                return setEventError(ErrorType.APIError, "[EVAPI_Select]");
            }

            return 0;
        }
        // Disable to dismiss signal from windows
        public int EVAPISelect(UInt32 Timeout)
        {
            if (InvokeRequired)
            {
                // The EVAPISelectDelegate wraps delEVAPISelect and not EVAPISelect itself, so the
                // marshalled call goes straight to the select logic.
                return (int)Invoke(new EVAPISelectDelegate(delEVAPISelect), new object[] { Timeout });
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.EVAPISelect(" + Timeout.ToString() + ")");

            if (evHandle == IntPtr.Zero)
            {
                return setEventError(ErrorType.NotOpenedYet, "[EVAPISelect]");
            }

            int ret = Library.EVAPI_Select(evHandle, Timeout);
            if (ret < 0)
            {
                return setEventError(ErrorType.APIError, "[EVAPI_Select]");
            }

            return 0;
        }
        // Get number of Mutli-Stream cameras
        public UInt32 GetNumMutliStreamCameras()
        {
            if (InvokeRequired)
            {
                return (uint)Invoke(new Func<uint>(GetNumMutliStreamCameras));
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetNumMutliStreamCameras()");

            // Passes evHandle to the library without first checking that a session is open.
            UInt32 ret = Library.EVAPI_NumMultistreamCameras(evHandle);
            return ret;
        }
        // Get multi-stream camera info
        public MultiStreamCameraInfo GetMutliStreamCameraInfo(UInt32 index)
        {
            if (InvokeRequired)
            {
                return (MultiStreamCameraInfo)Invoke(new Func<uint, MultiStreamCameraInfo>(GetMutliStreamCameraInfo), new object[] { index });
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetMutliStreamCameraInfo(" + index.ToString() + ")");

            // The count is fetched again on each call. Any index at or beyond it, for example 3
            // when there are 3 cameras, is rejected.
            UInt32 multistreamCameraCount = Library.EVAPI_NumMultistreamCameras(evHandle);
            if (multistreamCameraCount <= index)
            {
                setEventError(ErrorType.ParameterError, "index is out of range.");
                // An out-of-range index returns an empty MultiStreamCameraInfo, not null as the
                // other info getters do.
                return new MultiStreamCameraInfo();
            }
            MultiStreamCameraInfo ret = new MultiStreamCameraInfo();

            // Every later query uses the camera ID returned here, not the index. No native return
            // value in this method is checked, so failures show up as raw values in the result.
            ret.CameraID = Library.EVAPI_GetMultistreamCameraId(evHandle, index);
            ret.ParentCameraID = Library.EVAPI_GetParentCameraId(evHandle, ret.CameraID);
            ret.IsPrimary = Library.EVAPI_IsPrimary(evHandle, ret.CameraID);
            ret.IsCropped = Library.EVAPI_IsCropped(evHandle, ret.CameraID);
            ret.DeviceID = Library.EVAPI_GetCamerasDeviceId(evHandle, ret.CameraID);
            StringBuilder nameStr = new StringBuilder(256);
            Library.EVAPI_GetCameraName(evHandle, ret.CameraID, nameStr, (UInt32)nameStr.Capacity);
            ret.CameraName = nameStr.ToString();
            ret.Format = Library.EVAPI_GetCameraFormat(evHandle, ret.CameraID);
            ret.Framerate = Library.EVAPI_GetCameraFramerate(evHandle, ret.CameraID);
            ret.Quality = Library.EVAPI_GetCameraQuality(evHandle, ret.CameraID);
            IntPtr heightptr = IntPtr.Zero;
            IntPtr widthptr = IntPtr.Zero;
            // The resolution is read by ref into IntPtr values, the same way as in GetCameraInfo,
            // and narrowed with ToInt32.
            Library.EVAPI_GetCameraResolution(evHandle, ret.CameraID, ref widthptr, ref heightptr);
            ret.HeightResolution = heightptr.ToInt32();
            ret.WidthResolution = widthptr.ToInt32();
            ret.PTZ = Library.EVAPI_IsPTZEnabled(evHandle, ret.CameraID);
            StringBuilder typeStr = new StringBuilder(256);
            Library.EVAPI_GetType(evHandle, ret.CameraID, typeStr, (UInt32)typeStr.Capacity);
            ret.Type = typeStr.ToString();
            ret.IsCameraEnabled = Library.EVAPI_IsCameraEnabled(evHandle, ret.CameraID);
            ret.Ch = (uint)Library.EVAPI_GetCameraInputNumber(evHandle, ret.CameraID);

            return ret;
        }
        // Acquire Camera On/Off
        public int IsCameraEnabled(UInt32 id)
        {
            if (InvokeRequired)
            {
                return (int)Invoke(new Func<uint, int>(IsCameraEnabled), new object[] { id });
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.IsCameraEnable(" + id.ToString() + ")");

            if (evHandle == IntPtr.Zero)
            {
                return setEventError(ErrorType.NotOpenedYet, "[IsCameraEnabled]");
            }
            // id is a camera ID, not an index. The native result is returned unchanged once the
            // handle is known to be open.
            return Library.EVAPI_IsCameraEnabled(evHandle, id);
        }
        // Initialized actual search
        public int Download(UInt32 CameraIndex, string start, string end, UInt32 flag, string fileName, int audio = 0)
        {
            // The outer try turns any exception, including one from the marshalled Invoke, into an
            // ErrorType.Exception result for the given index.
            try
            {
                if (InvokeRequired)
                {
                    // All six arguments, audio included, are forwarded so the call repeats
                    // unchanged on the UI thread.
                    return (int)Invoke(new Func<uint, string, string, uint, string, int, int>(Download), new object[] { CameraIndex, start, end, flag, fileName, audio });
                }
                try
                {
                    System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.Download("
                                                + CameraIndex.ToString() + ", "
                                                + start + ", "
                                                + end + ", "
                                                + "0x" + flag.ToString("X") + ", "
                                                + fileName + ")");
                }
                catch
                {
                    // Fallback trace that writes the flag in decimal if building the hexadecimal
                    // trace line throws.
                    System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.Download("
                                                + CameraIndex.ToString() + ", "
                                                + start + ", "
                                                + end + ", "
                                                + flag.ToString() + ", "
                                                + fileName + ")");
                }

                // if not opened
                if (evHandle == IntPtr.Zero)
                {
                    // The checks run in a fixed order: open session, non-empty start, end and
                    // fileName, then the camera index range. The first failure is the one
                    // reported.
                    return setEventError(ErrorType.NotOpenedYet, "[Download]");
                }
                // param error
                if (start == null || start.Length < 1)
                {
                    return setEventError(ErrorType.ParameterError, "start time is empty.");
                }
                if (end == null || end.Length < 1)
                {
                    return setEventError(ErrorType.ParameterError, "end time is empty.");
                }
                if (fileName == null || fileName.Length < 1)
                {
                    return setEventError(ErrorType.ParameterError, "fileName is empty.");
                }
                if (CheckCameraIndexRange(CameraIndex) != 0)
                {
                    return setEventError(ErrorType.ParameterError, "index is out of range. (index:" + CameraIndex.ToString() + ")");
                }
                // Any non-zero audio value turns on audio in the download.
                if (audio == 0)
                {
                    DownloadAudio = false;
                }
                else
                {
                    DownloadAudio = true;
                }
                // Forceful termination of export
                Library.EVAPI_EndExport(evHandle);
                // directory exist?
                if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    // Runs after EVAPI_EndExport, so a missing target directory still ends any
                    // export that is running.
                    return setEventError(ErrorType.DirectoryNotExist, fileName);
                }
                // set file extention
                string strExtent = Path.GetExtension(fileName);
                // The extension is forced to .avi. For example, clip.mp4 becomes clip.avi; the
                // comparison is case-sensitive, so clip.AVI also becomes clip.avi.
                if (strExtent != ".avi")
                {
                    fileName = Path.ChangeExtension(fileName, ".avi");
                }
                // File exists?
                bool ret = File.Exists(fileName);
                // An existing file with the final name is deleted before the download starts.
                if (ret)
                {
                    File.Delete(fileName);
                }
                // DownloadFileName holds the final .avi path for later stages of the download.
                DownloadFileName = fileName;

                int err = 0;
                // for Search
                int flags = Library.EVAPI_SetNonBlocking(evHandle, 0);

                uint[] sel = { 0 };
                // The index is turned into a camera ID; UInt32.MaxValue means the lookup failed,
                // and the download stops before any state changes.
                sel[0] = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
                if (sel[0] == UInt32.MaxValue)
                {
                    return setEventError(ErrorType.GetCameraIDError, "[Download]", new uint[1], new int[] { (int)CameraIndex });
                }

                // EventTargetCameraID then holds only this camera, which is also what
                // GetCurrentIndex reports.
                EventTargetCameraID.Clear();
                EventTargetCameraID.Add(sel[0]);

                DateTime st = new DateTime();
                DateTime et = new DateTime();
                try
                {
                    bool stGMT = false;
                    bool etGMT = false;
                    // A "U" in a time string marks it as already UTC. Every "U" is replaced by a
                    // space before parsing, and the conversion to UTC is skipped for that value.
                    if (start.IndexOf("U") >= 0)
                    {
                        stGMT = true;
                        start = start.Replace("U", " ");
                    }
                    if (end.IndexOf("U") >= 0)
                    {
                        etGMT = true;
                        end = end.Replace("U", " ");
                    }
                    // DateTime.Parse failures, such as text that is not a date, are caught below
                    // and reported with the camera ID and index.
                    st = DateTime.Parse(start);
                    et = DateTime.Parse(end);
                    // Times without "U" are taken as local time and converted to UTC with
                    // ToUniversalTime.
                    if (!stGMT)
                    {
                        st = st.ToUniversalTime();
                    }
                    if (!etGMT)
                    {
                        et = et.ToUniversalTime();
                    }
                }
                catch (Exception e)
                {
                    return setEventError(ErrorType.Exception, e.ToString(), sel, new int[] { (int)CameraIndex });
                }

                // save search data
                metaSearch.cameraID = sel[0];
                // metaSearch keeps the requested UTC range without the DST padding added below,
                // along with the flag, and sync mode 0.
                metaSearch.startTime = st;
                metaSearch.endTime = et;
                metaSearch.type = flag;
                metaSearch.syncmode = 0;
                // state transit
                myStateChange(StateType.DOWNLOAD_SEARCHING);

                // DST correction
                st = st.AddSeconds((double)(-1 * SearchAdditionalTimeForDST));
                // The range passed to search is widened by SearchAdditionalTimeForDST seconds on
                // each side. For example, a value of 3600 moves the start one hour earlier and the
                // end one hour later.
                et = et.AddSeconds((double)SearchAdditionalTimeForDST);
                // search fills metaDataList through the ref parameter. A negative result is
                // returned to the caller as is; otherwise Download returns 0.
                err = search(sel, st, et, flag, ref metaDataList);
                if (err < 0)
                {
                    return err;
                }
                return 0;
            }
            catch (Exception e)
            {
                // Exceptions from file handling, such as File.Delete or Directory.Exists, end up
                // here with a zero camera ID and the requested index.
                return setEventError(ErrorType.Exception, e.ToString(), new uint[1], new int[] { (int)CameraIndex });
            }
        }
        public int CancelDownload()
        {
            // Runs on the UI thread and requires an open session. It sets the state to
            // NO_OPERATION first, then runs DummySearch, ends the export and reports the
            // NoDownload status with the value 0.
            if (InvokeRequired)
            {
                return (int)Invoke(new Func<int>(CancelDownload));
            }
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.CancelDownload()");
            // if not opened
            if (evHandle == IntPtr.Zero)
            {
                // Cancelling without an open session reports NotOpenedYet and leaves the state
                // unchanged.
                return setEventError(ErrorType.NotOpenedYet, "[CancelDownload]");
            }

            // state transit
            myStateChange(StateType.NO_OPERATION);

            // Halt to do a search and return to the unset state
            DummySearch();

            // Forceful termination of export
            Library.EVAPI_EndExport(evHandle);

            // Clear the status of export
            setEventDownloadStatus(DownloadStatus.statusValue.NoDownload, 0);

            // Returns 0 whether or not a download was running.
            return 0;
        }
        #endregion
    }
}
