/*
 * Exposes the IOpClientSdkService operations to SDK code as plain method calls by implementing
 * that interface on top of ServiceProxyBase. The constructor hands connection details and fixed
 * settings to the base class, and Initialize opens the channel. Every other member wraps the
 * same-named interface method in a lambda and passes it to the inherited Call helper. Those
 * lambdas capture the arguments, and no method here checks, converts or caches anything, so
 * results and errors come back exactly as Call delivers them.
 */
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;
using System;

namespace Ixdalin.Vms.SDK.Internal
{
    /// <summary>
    /// Acts both as a proxy base over IOpClientSdkService and as an implementation of that
    /// interface, so callers can hold it as the interface while each member forwards one-to-one.
    /// </summary>
    internal class OpClientSdkServiceProxy : ServiceProxyBase<IOpClientSdkService>, IOpClientSdkService
    {
        /// <summary>
        /// The credentials go to the base constructor unchanged, along with the service name
        /// "OpClientSdkService" and fixed numeric and boolean settings. No channel is opened here;
        /// that waits for Initialize.
        /// </summary>
        internal OpClientSdkServiceProxy(string serverName, string user, string password)
            : base(serverName, user, password, 5394, "OpClientSdkService", true, 20000000, -1)
        { }

        /// <summary>
        /// Only calls the inherited OpenChannel. Nothing in this class calls Initialize, so the
        /// creator of the proxy chooses when the channel opens, and the forwarding methods add no
        /// open step of their own.
        /// </summary>
        internal void Initialize()
        {
            OpenChannel();
        }

        public Version GetVersion()
        {
            // Each forwarding method has this shape: Call gives the lambda the service instance,
            // and the remote result is returned unchanged.
            return Call(srvc => srvc.GetVersion());
        }


        public bool IsEnterriseUserGroup()
        {
            return Call(srvc => srvc.IsEnterriseUserGroup());
        }

        public ServerProps[] GetServerInfos()
        {
            return Call(srvc => srvc.GetServerInfos());
        }

        public string GetServerTimeInfo(Guid serverId)
        {
            return Call(srvc => srvc.GetServerTimeInfo(serverId));
        }

        public string GetClientTimeInfo()
        {
            return Call(srvc => srvc.GetClientTimeInfo());
        }

        public BigId GetDeviceIdByEnterpriseLogNumber(int enterpriseLogicalNumber, int deviceType)
        {
            // The enterprise logical number and device type pass through as given. The reverse
            // lookup is GetEnterpriseLogicalNumber, which takes a BigId plus the same device type.
            return Call(srvc => srvc.GetDeviceIdByEnterpriseLogNumber(enterpriseLogicalNumber, deviceType));
        }

        public int GetEnterpriseLogicalNumber(BigId deviceId, int deviceType)
        {
            return Call(srvc => srvc.GetEnterpriseLogicalNumber(deviceId, deviceType));
        }

        public bool AreAnyAlarmsShownInAlarmDisplay()
        {
            return Call(srvc => srvc.AreAnyAlarmsShownInAlarmDisplay());
        }

        public string GetUserGroupName()
        {
            return Call(srvc => srvc.GetUserGroupName());
        }

        public string GetUserName()
        {
            return Call(srvc => srvc.GetUserName());
        }

        public void FireUserEvent(int nr, Guid serverId)
        {
            // For void operations the lambda body is a call with no value, so it binds to a Call
            // overload taking a delegate that returns nothing, and no result comes back here.
            Call(srvc => srvc.FireUserEvent(nr, serverId));
        }

        public bool IsInPlaybackMode()
        {
            return Call(srvc => srvc.IsInPlaybackMode());
        }

        public bool IsInLiveMode()
        {
            return Call(srvc => srvc.IsInLiveMode());
        }

        public void SwitchToLiveOrPlayback(bool toPlayback)
        {
            Call(srvc => srvc.SwitchToLiveOrPlayback(toPlayback));
        }

        public void SwitchToAlarmOrNormal(bool toAlarm)
        {
            Call(srvc => srvc.SwitchToAlarmOrNormal(toAlarm));
        }

        public void ShowMessage(string message)
        {
            Call(srvc => srvc.ShowMessage(message));
        }

        public void Speak(string text)
        {
            Call(srvc => srvc.Speak(text));
        }

        public ImagePanePosition GetParticularImagePane(int partPane)
        {
            // partPane is forwarded with no range check in this proxy.
            return Call(srv => srv.GetParticularImagePane(partPane));
        }

        public DateTime GetCurrentTimeStamp(ImagePanePosition pane, bool inLocalTime)
        {
            // inLocalTime is forwarded as is, and the DateTime comes back unchanged; this proxy
            // does no time-zone conversion of its own.
            return Call(srv => srv.GetCurrentTimeStamp(pane, inLocalTime));
        }

        public bool IsImagePaneEmpty(ImagePanePosition pane)
        {
            return Call(srv => srv.IsImagePaneEmpty(pane));
        }

        public bool IsInstantPlaybackContent(ImagePanePosition pane)
        {
            return Call(srv => srv.IsInstantPlaybackContent(pane));
        }

        public void EnableAudio(ImagePanePosition pane, bool activate)
        {
            Call(srv => srv.EnableAudio(pane, activate));
        }

        public int GetDigitalZoomStep(ImagePanePosition pane)
        {
            return Call(srv => srv.GetDigitalZoomStep(pane));
        }

        public void SetDigitalZoomStep(ImagePanePosition pane, int zoomStep)
        {
            // zoomStep is sent without clamping, so any int reaches the service unchanged.
            Call(srv => srv.SetDigitalZoomStep(pane, zoomStep));
        }

        public void ResetMonitor(int monitorNr)
        {
            Call(srv => srv.ResetMonitor(monitorNr));
        }

        public void DisplayCamera(ImagePanePosition pane, BigId cameraId)
        {
            Call(srv => srv.DisplayCamera(pane, cameraId));
        }

        public void DisplayCameraInInstantPlayback(ImagePanePosition pane, BigId cameraId, DateTime seekTime, bool playForward)
        {
            Call(srv => srv.DisplayCameraInInstantPlayback(pane, cameraId, seekTime, playForward));
        }

        public void DisplayDocument(ImagePanePosition pane, BigId documentId)
        {
            Call(srv => srv.DisplayDocument(pane, documentId));
        }

        public BigId DisplaySequence(ImagePanePosition pane, BigId sequenceId)
        {
            // Unlike the other Display methods, this one returns a BigId from the service, which
            // is handed back to the caller as is.
            return Call(srv => srv.DisplaySequence(pane, sequenceId));
        }

        public void DisplayHtml(ImagePanePosition pane, string html, string title)
        {
            Call(srv => srv.DisplayHtml(pane, html, title));
        }

        public CameoContent GetContentFromImagePane(ImagePanePosition pane)
        {
            return Call(srv => srv.GetContentFromImagePane(pane));
        }

        public void CloseImagePane(ImagePanePosition pane)
        {
            Call(srv => srv.CloseImagePane(pane));
        }

        public void SaveImagePane(ImagePanePosition pane, string fileName)
        {
            Call(srv => srv.SaveImagePane(pane, fileName));
        }

        public void PrintImagePane(ImagePanePosition pane)
        {
            Call(srv => srv.PrintImagePane(pane));
        }

        public void ChangeMaximizedMode(ImagePanePosition pane, bool maximize)
        {
            Call(srv => srv.ChangeMaximizedMode(pane, maximize));
        }

        public int GetGranularity(int monitorNr)
        {
            return Call(srv => srv.GetGranularity(monitorNr));
        }

        public void SetGranularity(int monitorNr, int granularity)
        {
            Call(srv => srv.SetGranularity(monitorNr, granularity));
        }

        public void ChangeFullscreenMode(int monitorNr, bool enterFullScreen)
        {
            Call(srv => srv.ChangeFullscreenMode(monitorNr, enterFullScreen));
        }

        public void SwitchImagePaneBars(int monitorNr, bool switchOn)
        {
            Call(srv => srv.SwitchImagePaneBars(monitorNr, switchOn));
        }

        public PredefinedPositionData[] GetPanoramicPredefinedPositions(ImagePanePosition toImagePanePos)
        {
            return Call(srv => srv.GetPanoramicPredefinedPositions(toImagePanePos));
        }

        public void SetPanoramicPredefinedPosition(ImagePanePosition imagePanePosition, int predefinedPositionNumber)
        {
            Call(srv => srv.SetPanoramicPredefinedPosition(imagePanePosition, predefinedPositionNumber));
        }

        #region ExportSequenceToFile

        /// <summary>
        /// Initiates export of the given sequence to a file.
        /// </summary>
        public Guid StartExport(OpClientSdkContracts.ExportParameters exportParameters)
        {
            // The parameter type is written with its namespace, which pins it to the
            // OpClientSdkContracts type while both contract namespaces are imported. The Guid
            // returned here is the same type GetExportResult takes as exportId, so an export is
            // started and later queried in two separate remote calls.
            return Call(srv => srv.StartExport(exportParameters));
        }

        public ExportResult GetExportResult(Guid exportId)
        {
            // This proxy keeps no export state, so each call with the same id is a fresh request
            // to the service.
            return Call(srv => srv.GetExportResult(exportId));
        }

        #endregion


        #region DocumentManager
        public DocumentProperties[] GetDocumentInfoList(int documentFilter, Guid serverId)
        {
            // documentFilter is an int passed straight through; the proxy neither interprets nor
            // validates it.
            return Call(srvc => srvc.GetDocumentInfoList(documentFilter, serverId));
        }

        public string GetName(BigId documentId)
        {
            return Call(srvc => srvc.GetName(documentId));
        }

        public bool IsValidDocumentId(BigId id)
        {
            return Call(srvc => srvc.IsValidDocumentId(id));
        }

        public BigId GetDocumentByName(string name, Guid serverId)
        {
            return Call(srvc => srvc.GetDocumentByName(name, serverId));
        }

        public BigId GetDocumentById(BigId id)
        {
            return Call(srvc => srvc.GetDocumentById(id));
        }
        #endregion

        #region TimelineManager

        public void ExecuteCommandInTimeline(int command)
        {
            // command is forwarded as a raw int; this proxy defines no set of allowed values.
            Call(srvc => srvc.ExecuteCommandInTimeline(command));
        }

        public double GetPlaySpeed()
        {
            return Call(srvc => srvc.GetPlaySpeed());
        }

        public void SetPlaySpeed(double value)
        {
            // The speed is sent without a range check, so zero, negative or non-finite doubles
            // reach the service as given.
            Call(srvc => srvc.SetPlaySpeed(value));
        }

        public void SetCurrentPosition(DateTime position, bool isLocalTime)
        {
            // position and its isLocalTime flag are forwarded together as given;
            // GetCurrentPosition below takes the matching inLocalTime flag for the read side.
            Call(srvc => srvc.SetCurrentPosition(position, isLocalTime));
        }

        public DateTime GetCurrentPosition(bool inLocalTime)
        {
            return Call(srvc => srvc.GetCurrentPosition(inLocalTime));
        }

        #endregion
    }
}
