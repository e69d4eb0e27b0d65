using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CALRIVEX.Lib.EvApi
{
    /// <summary>
    /// EVAPI.DLL function declarations (evapi.h), in the forms UserEvAPI calls them.
    /// Every function takes the session handle from EVAPI_Init first; text comes back through a
    /// caller-sized StringBuilder.
    /// </summary>
    internal static class Library
    {
        private const string DLL = "EVAPI.DLL";

        #region session
        [DllImport(DLL)] public static extern IntPtr EVAPI_Init();
        [DllImport(DLL)] public static extern void EVAPI_Cleanup(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_SetTimeout(IntPtr handle, uint seconds);
        [DllImport(DLL)] public static extern int EVAPI_SetCallback(IntPtr handle, EVAPI_CallbackDelegate callback);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_Open(IntPtr handle, string ipaddr, ushort port);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_Login(IntPtr handle, string username, string password);
        [DllImport(DLL)] public static extern int EVAPI_Close(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_SetNonBlocking(IntPtr handle, int nonblocking);
        [DllImport(DLL)] public static extern int EVAPI_Select(IntPtr handle, uint timeout);
        [DllImport(DLL)] public static extern int EVAPI_GetSocket(IntPtr handle);
        #endregion

        #region server
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetServerDescription(IntPtr handle, StringBuilder buf, uint len);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetServerSerial(IntPtr handle, StringBuilder buf, uint len);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetServerVersion(IntPtr handle, StringBuilder buf, uint len);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetServerModel(IntPtr handle, StringBuilder buf, uint len);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetServerPackageType(IntPtr handle, StringBuilder buf, uint len);
        [DllImport(DLL)] public static extern int EVAPI_GetServerTimezone(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_IsServerDST(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_GetMemoryThrottle(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_IsEnterprise(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_IsEnterpriseEx(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_IsRestricted(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_GetLicenseExpiration(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_LicenseRequest(IntPtr handle);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetLicensedMac(IntPtr handle, StringBuilder buf, uint len);
        #endregion

        #region devices
        [DllImport(DLL)] public static extern uint EVAPI_NumDevices(IntPtr handle);
        [DllImport(DLL)] public static extern uint EVAPI_GetDeviceId(IntPtr handle, uint index);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetDeviceName(IntPtr handle, uint deviceId, StringBuilder buf, uint len);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetDeviceIP(IntPtr handle, uint deviceId, StringBuilder buf, uint len);
        [DllImport(DLL)] public static extern int EVAPI_GetDevicePort(IntPtr handle, uint deviceId);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetDeviceSerial(IntPtr handle, uint deviceId, StringBuilder buf, uint len);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetDeviceCredentials(IntPtr handle, uint deviceId, StringBuilder user, ref uint userLen, StringBuilder password, ref uint passwordLen);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetDeviceFirmware(IntPtr handle, uint deviceId, StringBuilder buf, ref uint len);
        #endregion

        #region cameras
        [DllImport(DLL)] public static extern uint EVAPI_NumCameras(IntPtr handle);
        [DllImport(DLL)] public static extern uint EVAPI_GetCameraId(IntPtr handle, uint index);
        [DllImport(DLL)] public static extern uint EVAPI_GetCamerasDeviceId(IntPtr handle, uint cameraId);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetCameraName(IntPtr handle, uint cameraId, StringBuilder buf, uint len);
        [DllImport(DLL)] public static extern int EVAPI_GetCameraFormat(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern int EVAPI_GetCameraResolution(IntPtr handle, uint cameraId, ref IntPtr width, ref IntPtr height);
        [DllImport(DLL)] public static extern int EVAPI_GetCameraFramerate(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern int EVAPI_GetCameraQuality(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern int EVAPI_IsPTZEnabled(IntPtr handle, uint cameraId);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_GetType(IntPtr handle, uint cameraId, StringBuilder buf, uint len);
        [DllImport(DLL)] public static extern int EVAPI_IsCameraEnabled(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern int EVAPI_GetCameraInputNumber(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern uint EVAPI_NumMultistreamCameras(IntPtr handle);
        [DllImport(DLL)] public static extern uint EVAPI_GetMultistreamCameraId(IntPtr handle, uint index);
        [DllImport(DLL)] public static extern uint EVAPI_GetParentCameraId(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern int EVAPI_IsPrimary(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern int EVAPI_IsCropped(IntPtr handle, uint cameraId);
        #endregion

        #region streaming and frames
        [DllImport(DLL)] public static extern int EVAPI_StreamCamera(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern int EVAPI_StreamMultiCamera(IntPtr handle, uint[] cameraIds, uint count);
        [DllImport(DLL)] public static extern int EVAPI_StreamAddCamera(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern int EVAPI_StreamDelCamera(IntPtr handle, uint cameraId);
        [DllImport(DLL)] public static extern uint EVAPI_GetFrame(IntPtr handle);
        [DllImport(DLL)] public static extern int EVAPI_SetFrame(IntPtr handle, uint frame);
        [DllImport(DLL)] public static extern int EVAPI_SetAudioFrame(IntPtr handle, uint frame);
        [DllImport(DLL)] public static extern int EVAPI_GetDib(IntPtr handle, IntPtr buf, uint len, ref dib_header_t header);
        [DllImport(DLL)] public static extern int EVAPI_GetDibEx(IntPtr handle, uint cameraId, IntPtr buf, uint len, ref dib_header_t header);
        [DllImport(DLL)] public static extern int EVAPI_GetDibSized(IntPtr handle, IntPtr buf, uint len, ref dib_header_t header, int width, int height);
        [DllImport(DLL)] public static extern int EVAPI_GetDibSizedEx(IntPtr handle, uint cameraId, IntPtr buf, uint len, ref dib_header_t header, int width, int height);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_SaveDib(IntPtr handle, string filename);
        #endregion

        #region search and export
        [DllImport(DLL)] public static extern int EVAPI_SearchMetaData(IntPtr handle, uint[] cameraIds, uint count, int start, int end);
        [DllImport(DLL)] public static extern int EVAPI_SearchMultiCamera(IntPtr handle, uint[] cameraIds, uint count, ref int start, ref int end);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_Export(IntPtr handle, string filename, int format);
        [DllImport(DLL)] public static extern int EVAPI_EndExport(IntPtr handle);
        #endregion

        #region PTZ
        [DllImport(DLL)] public static extern int EVAPI_PTZPan(IntPtr handle, uint cameraId, int direction);
        [DllImport(DLL)] public static extern int EVAPI_PTZTilt(IntPtr handle, uint cameraId, int direction);
        [DllImport(DLL)] public static extern int EVAPI_PTZZoom(IntPtr handle, uint cameraId, int direction);
        [DllImport(DLL)] public static extern int EVAPI_PTZSetPanSpeed(IntPtr handle, uint cameraId, int speed);
        [DllImport(DLL)] public static extern int EVAPI_PTZSetTiltSpeed(IntPtr handle, uint cameraId, int speed);
        [DllImport(DLL)] public static extern int EVAPI_PTZSetZoomSpeed(IntPtr handle, uint cameraId, int speed);
        [DllImport(DLL)] public static extern int EVAPI_PTZGotoPreset(IntPtr handle, uint cameraId, uint preset);
        [DllImport(DLL)] public static extern int EVAPI_PTZSetPreset(IntPtr handle, uint cameraId, int preset);
        [DllImport(DLL, CharSet = CharSet.Ansi)] public static extern int EVAPI_PTZRenamePreset(IntPtr handle, uint cameraId, int preset, string name);
        #endregion

        #region audio
        [DllImport(DLL)] public static extern uint EVAPI_NumAudios(IntPtr handle, int deviceId);
        [DllImport(DLL)] public static extern uint EVAPI_GetAudioId(IntPtr handle, int deviceId, uint index);
        [DllImport(DLL)] public static extern int EVAPI_GetAudioInfo(IntPtr handle, uint audioId, ref EVAPI_AudioStream info);
        [DllImport(DLL)] public static extern int EVAPI_RecvStream(IntPtr handle, uint audioId, int enable);
        [DllImport(DLL)] public static extern IntPtr EVAPI_GetAudioData(IntPtr handle, int frame, out uint size);
        #endregion
    }
}
