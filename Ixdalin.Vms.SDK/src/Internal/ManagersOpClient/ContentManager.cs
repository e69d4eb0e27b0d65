/*
 * Drives the operator client's image panes and monitors. It covers pane content, playback time
 * stamps, audio, digital zoom, panoramic positions, monitor layout and exports, passing each
 * request to an IContentManagerService through the inherited Execute wrapper. SDK values go in
 * through ToImagePanePos and ToBigId, and service results are mapped back into SDK objects.
 * Opposite actions such as enabling and disabling audio, or maximizing and minimizing, share one
 * service call that differs only in a bool. The pane lookups return null when the service gives no
 * position. The content lookups return an object built from two empty Guids when the pane holds
 * nothing or holds another content type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.ClientApi;


#pragma warning disable 1591

namespace Ixdalin.Vms.SDK.Internal.ManagersOpClient
{
    internal class ContentManager : SdkManagerBase, IContentManager, IContentManagerInternal
    {
        /// <summary>
        /// The only state, assigned once in the constructor.
        /// </summary>
        private readonly OpClientSdkContracts.IContentManagerService service;

        internal ContentManager(OpClientSdkContracts.IContentManagerService service)
        {
            this.service = service;
        }

        public ImagePane GetSelectedImagePane()
        {
            return Execute(() =>
            {
                // The selector enum is cast to int because the service takes it as an integer. The
                // three pane getters differ only in this selector value.
                var imagePanePosition = service.GetParticularImagePane((int)OpClientSdkContracts.SelectedImagePane.SelectedPane);
                // A null position from the service is passed on as null rather than converted.
                return imagePanePosition == null ? null : imagePanePosition.ToImagePane();
            });
        }

        public ImagePane GetNextFreePlaybackImagePane()
        {
            return Execute(() =>
            {
                var imagePanePosition = service.GetParticularImagePane((int)OpClientSdkContracts.SelectedImagePane.NextFreeInPlayback);
                return imagePanePosition == null ? null : imagePanePosition.ToImagePane();
            });
        }

        public ImagePane GetNextFreeLiveImagePane()
        {
            return Execute(() =>
            {
                var imagePanePosition = service.GetParticularImagePane((int)OpClientSdkContracts.SelectedImagePane.NextFreeInLive);
                return imagePanePosition == null ? null : imagePanePosition.ToImagePane();
            });
        }

        public DateTime GetCurrentTimeStamp(ImagePane pane)
        {
            // Differs from GetCurrentTimeStampUtc only in the flag, true here and false there. The
            // service picks the time kind from it.
            return Execute(() => service.GetCurrentTimeStamp(pane.ToImagePanePos(), true));
        }

        public DateTime GetCurrentTimeStampUtc(ImagePane pane)
        {
            return Execute(() => service.GetCurrentTimeStamp(pane.ToImagePanePos(), false));
        }
        
        public bool IsImagePaneEmpty(ImagePane pane)
        {
            return Execute(() => service.IsImagePaneEmpty(pane.ToImagePanePos()));
        }

        public bool IsInstantPlaybackContent(ImagePane pane)
        {
            return Execute(() => service.IsInstantPlaybackContent(pane.ToImagePanePos()));
        }

        public void EnableAudio(ImagePane pane)
        {
            // True enables audio; DisableAudio sends false to the same call.
            Execute(() => service.EnableAudio(pane.ToImagePanePos(), true));
        }

        public void DisableAudio(ImagePane pane)
        {
            Execute(() => service.EnableAudio(pane.ToImagePanePos(), false));
        }

        public int GetDigitalZoomStep(ImagePane pane)
        {
            // The pane is converted with ToImagePanePos in the same way in every pane method of
            // this class.
            return Execute(() => service.GetDigitalZoomStep(pane.ToImagePanePos()));
        }

        public void SetDigitalZoomStep(ImagePane pane, int zoomStep)
        {
            Execute(() => service.SetDigitalZoomStep(pane.ToImagePanePos(), zoomStep));
        }

        public IEnumerable<PredefinedPosition> GetPanoramicPredefinedPositions(ImagePane pane)
        {
            return Execute(() =>
            {
                var predefinedPositionsData = service.GetPanoramicPredefinedPositions(pane.ToImagePanePos());
                // Select is deferred, so the mapping to PredefinedPosition runs when the caller
                // enumerates the result, after Execute has returned. The service call itself runs
                // inside Execute.
                return predefinedPositionsData.Select(x => new PredefinedPosition(x.Number, x.Name));
            });
        }

        public void SetPanoramicPredefinedPosition(ImagePane pane, int predefinedPositionNumber)
        {
            Execute(() => service.SetPanoramicPredefinedPosition(pane.ToImagePanePos(), predefinedPositionNumber));
        }

        public void ResetMonitor(int monitorNr)
        {
            Execute(() => service.ResetMonitor(monitorNr));
        }
        
        public void DisplayCamera(ImagePane pane, Camera camera)
        {
            // ToBigId turns the SDK camera into the service's identifier. Documents and sequence
            // seeds are converted the same way below.
            Execute(() => service.DisplayCamera(pane.ToImagePanePos(), camera.ToBigId()));
        }

        public void DisplayCameraInInstantPlayback(ImagePane pane, Camera camera, DateTime seekTime, bool playForward)
        {
            Execute(() => service.DisplayCameraInInstantPlayback(pane.ToImagePanePos(), camera.ToBigId(), seekTime, playForward));
        }

        public void DisplayDocument(ImagePane pane, Document document)
        {
            Execute(() => service.DisplayDocument(pane.ToImagePanePos(), document.ToBigId()));
        }

        public Camera GetCameraFromImagePane(ImagePane pane)
        {
            return Execute(() =>
            {
                var content = service.GetContentFromImagePane(pane.ToImagePanePos());

                // Only content of type TypeCamera becomes a real camera. An empty pane, where
                // content is null, or a pane showing a map or sequence gives a camera with two
                // empty Guids, so callers detect "no camera" by the empty ids rather than by null.
                if (content != null && content.ContentType == OpClientSdkContracts.CameoContent.TypeCamera)
                {
                    // DeviceId and ServerId from the content id become the camera's two
                    // identifiers, in that order.
                    return new Camera(content.ContentId.DeviceId, content.ContentId.ServerId);
                }

                return new Camera(Guid.Empty, Guid.Empty);
            });
        }

        public Document GetDocumentFromImagePane(ImagePane pane)
        {
            return Execute(() =>
            {
                var content = service.GetContentFromImagePane(pane.ToImagePanePos());

                // Documents are matched by TypeMap, so only map content is returned as a Document.
                if (content != null && content.ContentType == OpClientSdkContracts.CameoContent.TypeMap)
                {
                    return new Document(content.ContentId.DeviceId, content.ContentId.ServerId);
                }

                return new Document(Guid.Empty, Guid.Empty);
            });
        }

        public void DisplayHtml(ImagePane pane, string html, string title)
        {
            Execute(() => service.DisplayHtml(pane.ToImagePanePos(), html, title));
        }

        public Sequence DisplaySequence(ImagePane pane, SequenceSeed seed)
        {
            return Execute(() =>
            {
                // The service returns the id of the sequence it started, and it is wrapped into a
                // Sequence from its DeviceId and ServerId.
                var id = service.DisplaySequence(pane.ToImagePanePos(), seed.ToBigId());
                return new Sequence(id.DeviceId, id.ServerId);
            });
        }

        public Sequence GetSequenceFromImagePane(ImagePane pane)
        {
            return Execute(() =>
            {
                var content = service.GetContentFromImagePane(pane.ToImagePanePos());

                // The same pattern as for cameras and documents, matched on TypeSequence.
                if (content != null && content.ContentType == OpClientSdkContracts.CameoContent.TypeSequence)
                {
                    return new Sequence(content.ContentId.DeviceId, content.ContentId.ServerId);
                }

                return new Sequence(Guid.Empty, Guid.Empty);
            });
        }
        
        public void CloseImagePane(ImagePane pane)
        {
            Execute(() => service.CloseImagePane(pane.ToImagePanePos()));
        }

        public void SaveImagePane(ImagePane pane, string fileName)
        {
            // Null is rejected before Execute, wrapped as an SdkException around an
            // ArgumentNullException. An empty file name is not checked here and goes to the
            // service.
            if (fileName == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(fileName)));
            }

            Execute(() => service.SaveImagePane(pane.ToImagePanePos(), fileName));
        }

        public void PrintImagePane(ImagePane pane)
        {
            Execute(() => service.PrintImagePane(pane.ToImagePanePos()));
        }

        public void MaximizeImagePane(ImagePane pane)
        {
            // True maximizes; MinimizeImagePane sends false to the same call.
            Execute(() => service.ChangeMaximizedMode(pane.ToImagePanePos(), true));
        }

        public void MinimizeImagePane(ImagePane pane)
        {
            Execute(() => service.ChangeMaximizedMode(pane.ToImagePanePos(), false));
        }
        
        /// <summary>
        /// The monitor-level methods from here on take a monitor number instead of a pane.
        /// </summary>
        public int GetGranularity(int monitorNr)
        {
            return Execute(() => service.GetGranularity(monitorNr));
        }

        public void SetGranularity(int monitorNr, int granularity)
        {
            Execute(() => service.SetGranularity(monitorNr, granularity));
        }

        public void EnterFullscreen(int monitorNr)
        {
            // True enters fullscreen; LeaveFullscreen sends false.
            Execute(() => service.ChangeFullscreenMode(monitorNr, true));
        }

        public void LeaveFullscreen(int monitorNr)
        {
            Execute(() => service.ChangeFullscreenMode(monitorNr, false));
        }

        public void SwitchOnImagePaneBars(int monitorNr)
        {
            // True shows the pane bars; SwitchOffImagePaneBars sends false.
            Execute(() => service.SwitchImagePaneBars(monitorNr, true));
        }

        public void SwitchOffImagePaneBars(int monitorNr)
        {
            Execute(() => service.SwitchImagePaneBars(monitorNr, false));
        }

        public Guid StartExport(Internal.ClientApi.ExportParameters exportParameters)
        {
            // The contract's ExportParameters are built from the SDK ones. The format enum is cast
            // to int, both times are converted to UTC, and the cameras become an array of BigIds.
            // The returned Guid identifies the export for GetExportResult.
            return Execute(() => service.StartExport(new OpClientSdkContracts.ExportParameters
            {
                Name = exportParameters.Name,
                TargetDirectory = exportParameters.TargetDirectory,
                ExportFormat = (int)exportParameters.ExportFormat,
                FromUtc = exportParameters.StartTime.ToUniversalTime(),
                ToUtc = exportParameters.EndTime.ToUniversalTime(),
                CameraIds = exportParameters.Cameras.Select(s => s.ToBigId()).ToArray(),
                PrivacyProtection = exportParameters.PrivacyProtection,
            }));
        }

        public ExportResult GetExportResult(Guid exportId)
        {
            // Only the service call runs inside Execute. The conversion through
            // ExportResult.FromContracts happens after it.
            return ExportResult.FromContracts(Execute(() => service.GetExportResult(exportId)));
        }
    }
}
