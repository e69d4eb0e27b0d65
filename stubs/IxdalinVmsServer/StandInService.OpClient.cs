// Stand-in for the operator-client workstation of part 003's SDK: the OpClientSdkService operations.
// The view (image panes of monitor 1.., live/playback and alarm display mode, timeline), the documents
// and the messages shown are kept in StandInState; there is no screen, video or printer behind it, so
// saving, printing, exporting and panoramic positions are refused with a fault.
using System;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace IxdalinVmsServer
{
    internal partial class StandInService
    {
        private const int DefaultGranularity = 4;

        public bool IsEnterriseUserGroup() => Run(s => false);

        public ServerProps[] GetServerInfos() =>
            Run(s => new[] { new ServerProps { NetworkName = Environment.MachineName, ServerId = state.ServerId, DisplayName = productName } });

        public string GetServerTimeInfo(Guid serverId) => Run(s => TimeZoneInfo.Local.ToSerializedString());

        public string GetClientTimeInfo() => Run(s => TimeZoneInfo.Local.ToSerializedString());

        public BigId GetDeviceIdByEnterpriseLogNumber(int enterpriseLogicalNumber, int deviceType) => throw NotOffered("Enterprise system");

        public int GetEnterpriseLogicalNumber(BigId deviceId, int deviceType) => throw NotOffered("Enterprise system");

        #region IApplicationManagerService

        public string GetUserGroupName() => Run(s => state.Users[s.User].Item2);

        public string GetUserName() => Run(s => s.User);

        public void FireUserEvent(int nr, Guid serverId) => Run(s => state.Publish(new DeviceEvent
        {
            EventType = "UserEvent",
            EventCreationTimeUtc = DateTime.UtcNow,
            ExtraData = new[] { new System.Collections.Generic.KeyValuePair<string, string>("Number", nr.ToString()) }
        }));

        public bool IsInPlaybackMode() => Run(s => state.PlaybackMode);

        public bool IsInLiveMode() => Run(s => !state.PlaybackMode);

        public void SwitchToLiveOrPlayback(bool toPlayback) => Run(s => state.PlaybackMode = toPlayback);

        public void SwitchToAlarmOrNormal(bool toAlarm) => Run(s => state.AlarmDisplay = toAlarm);

        public void ShowMessage(string message) => Run(s => state.ShownMessages.Add(message));

        public void Speak(string text) => Run(s => state.ShownMessages.Add(text));

        public bool AreAnyAlarmsShownInAlarmDisplay() => Run(s => state.AlarmDisplay && state.CurrentAlarms().Any());

        #endregion

        #region IContentManagerService

        private StandInPane Pane(ImagePanePosition pane) =>
            state.Panes.TryGetValue(Tuple.Create(pane.MonitorNr, pane.Index), out var content) ? content : null;

        private void Show(ImagePanePosition pane, StandInPane content)
        {
            state.Panes[Tuple.Create(pane.MonitorNr, pane.Index)] = content;
            state.SelectedPane = pane;
        }

        private int GranularityOf(int monitorNr) => state.Granularity.TryGetValue(monitorNr, out var granularity) ? granularity : DefaultGranularity;

        public ImagePanePosition GetParticularImagePane(int partPane) => Run(s =>
        {
            if ((SelectedImagePane)partPane == SelectedImagePane.SelectedPane)
            {
                return state.SelectedPane;
            }

            // A free pane is one of monitor 1 without content; live and playback share the panes.
            var index = Enumerable.Range(1, GranularityOf(1)).FirstOrDefault(i => !state.Panes.ContainsKey(Tuple.Create(1, i)));
            return index == 0 ? null : new ImagePanePosition { MonitorNr = 1, Index = index };
        });

        public DateTime GetCurrentTimeStamp(ImagePanePosition pane, bool inLocalTime) => Run(s =>
        {
            var content = Pane(pane);
            var utc = content != null && content.InstantPlayback ? content.SeekTimeUtc : DateTime.UtcNow;
            return inLocalTime ? utc.ToLocalTime() : utc;
        });

        public bool IsImagePaneEmpty(ImagePanePosition pane) => Run(s => Pane(pane) == null);

        public bool IsInstantPlaybackContent(ImagePanePosition pane) => Run(s => Pane(pane)?.InstantPlayback == true);

        public void EnableAudio(ImagePanePosition pane, bool activate) => Run(s => { if (Pane(pane) != null) Pane(pane).Audio = activate; });

        public int GetDigitalZoomStep(ImagePanePosition pane) => Run(s => Pane(pane)?.ZoomStep ?? 0);

        public void SetDigitalZoomStep(ImagePanePosition pane, int zoomStep) => Run(s => { if (Pane(pane) != null) Pane(pane).ZoomStep = zoomStep; });

        public PredefinedPositionData[] GetPanoramicPredefinedPositions(ImagePanePosition pane) => Run(s => new PredefinedPositionData[0]);

        public void SetPanoramicPredefinedPosition(ImagePanePosition pane, int predefinedPositionNumber) => throw NotOffered("panoramic camera");

        public void ResetMonitor(int monitorNr) => Run(s =>
        {
            foreach (var key in state.Panes.Keys.Where(k => k.Item1 == monitorNr).ToList())
            {
                state.Panes.Remove(key);
            }
        });

        public void DisplayCamera(ImagePanePosition pane, BigId cameraId) =>
            Run(s => Show(pane, new StandInPane { ContentId = Device(cameraId, nameof(cameraId), DeviceType.Camera, DeviceType.DomeCamera).Id }));

        public void DisplayCameraInInstantPlayback(ImagePanePosition pane, BigId cameraId, DateTime seekTime, bool playForward) =>
            Run(s => Show(pane, new StandInPane
            {
                ContentId = Device(cameraId, nameof(cameraId), DeviceType.Camera, DeviceType.DomeCamera).Id,
                InstantPlayback = true,
                SeekTimeUtc = seekTime.ToUniversalTime()
            }));

        public void DisplayDocument(ImagePanePosition pane, BigId documentId) => Run(s =>
        {
            var document = state.Documents.FirstOrDefault(d => d.Id.Equals(documentId)) ?? throw Invalid(nameof(documentId));
            Show(pane, new StandInPane { ContentType = CameoContent.TypeMap, ContentId = document.Id });
        });

        public BigId DisplaySequence(ImagePanePosition pane, BigId sequenceId) => throw NotOffered("camera sequence");

        public void DisplayHtml(ImagePanePosition pane, string html, string title) =>
            Run(s => Show(pane, new StandInPane { ContentType = (int)TypeOfContent.Unknown, Html = html }));

        public CameoContent GetContentFromImagePane(ImagePanePosition pane) => Run(s =>
        {
            var content = Pane(pane);
            return content == null ? null : new CameoContent { ContentType = content.ContentType, ContentId = content.ContentId };
        });

        public void CloseImagePane(ImagePanePosition pane) => Run(s => state.Panes.Remove(Tuple.Create(pane.MonitorNr, pane.Index)));

        public void SaveImagePane(ImagePanePosition pane, string fileName) => throw NotOffered("image to save");

        public void PrintImagePane(ImagePanePosition pane) => throw NotOffered("printer");

        public void ChangeMaximizedMode(ImagePanePosition pane, bool maximize) => Run(s => { if (Pane(pane) != null) Pane(pane).Maximized = maximize; });

        public int GetGranularity(int monitorNr) => Run(s => GranularityOf(monitorNr));

        public void SetGranularity(int monitorNr, int granularity) => Run(s => state.Granularity[monitorNr] = granularity);

        public void ChangeFullscreenMode(int monitorNr, bool enterFullScreen) =>
            Run(s => { if (enterFullScreen) state.Fullscreen.Add(monitorNr); else state.Fullscreen.Remove(monitorNr); });

        public void SwitchImagePaneBars(int monitorNr, bool switchOn) =>
            Run(s => { if (switchOn) state.PaneBarsOff.Remove(monitorNr); else state.PaneBarsOff.Add(monitorNr); });

        public Guid StartExport(Ixdalin.Vms.SDK.Internal.OpClientSdkContracts.ExportParameters exportParameters) => throw NotOffered("video to export");

        public ExportResult GetExportResult(Guid exportId) => throw NotOffered("video to export");

        #endregion

        #region IDocumentManagerService

        public DocumentProperties[] GetDocumentInfoList(int documentFilter, Guid serverId) =>
            Run(s => state.Documents.Where(d => documentFilter == (int)DocType.Unknown || d.DocumentType == documentFilter).ToArray());

        public string GetName(BigId documentId) => Run(s => state.Documents.FirstOrDefault(d => d.Id.Equals(documentId))?.Name);

        public bool IsValidDocumentId(BigId id) => Run(s => state.Documents.Any(d => d.Id.Equals(id)));

        public BigId GetDocumentByName(string name, Guid serverId) => Run(s => state.Documents.FirstOrDefault(d => d.Name == name)?.Id);

        public BigId GetDocumentById(BigId id) => Run(s => state.Documents.FirstOrDefault(d => d.Id.DeviceId == id.DeviceId)?.Id);

        #endregion

        #region ITimelineManagerService

        public void ExecuteCommandInTimeline(int command) => Run(s =>
        {
            switch ((TimelineCommand)command)
            {
                case TimelineCommand.PlayForward:
                    state.PlaySpeed = 1;
                    break;
                case TimelineCommand.PlayBackward:
                    state.PlaySpeed = -1;
                    break;
                case TimelineCommand.PlayMoveToEnd:
                    state.PlaySpeed = 0;
                    state.PlayPositionUtc = DateTime.UtcNow;
                    break;
                case TimelineCommand.PlayMoveToBegin:
                    state.PlaySpeed = 0;
                    state.PlayPositionUtc = state.Recordings.Select(r => r.StartUtc).DefaultIfEmpty(DateTime.UtcNow).Min();
                    break;
                case TimelineCommand.PlaySingleForward:
                case TimelineCommand.PlaySingleBackward:
                case TimelineCommand.PlayStop:
                    state.PlaySpeed = 0;
                    break;
                default:
                    throw Invalid(nameof(command));
            }
        });

        public double GetPlaySpeed() => Run(s => state.PlaySpeed);

        public void SetPlaySpeed(double value) => Run(s => state.PlaySpeed = value);

        public void SetCurrentPosition(DateTime position, bool isLocalTime) =>
            Run(s => state.PlayPositionUtc = isLocalTime ? DateTime.SpecifyKind(position, DateTimeKind.Local).ToUniversalTime() : DateTime.SpecifyKind(position, DateTimeKind.Utc));

        public DateTime GetCurrentPosition(bool inLocalTime) => Run(s => inLocalTime ? state.PlayPositionUtc.ToLocalTime() : state.PlayPositionUtc);

        #endregion
    }
}
