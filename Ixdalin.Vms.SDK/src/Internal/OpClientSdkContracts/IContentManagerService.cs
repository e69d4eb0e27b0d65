using System;
using System.ServiceModel;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts
{
    /// <summary>
    /// Image panes of the operator client. Panes are addressed by monitor number and index.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/OpClientSdkService/2018", SessionMode = SessionMode.Required)]
    internal interface IContentManagerService
    {
        /// <summary>
        /// Takes a SelectedImagePane value; null if there is no such pane.
        /// </summary>
        [OperationContract]
        ImagePanePosition GetParticularImagePane(int partPane);

        [OperationContract]
        DateTime GetCurrentTimeStamp(ImagePanePosition pane, bool inLocalTime);

        [OperationContract]
        bool IsImagePaneEmpty(ImagePanePosition pane);

        [OperationContract]
        bool IsInstantPlaybackContent(ImagePanePosition pane);

        [OperationContract]
        void EnableAudio(ImagePanePosition pane, bool activate);

        [OperationContract]
        int GetDigitalZoomStep(ImagePanePosition pane);

        [OperationContract]
        void SetDigitalZoomStep(ImagePanePosition pane, int zoomStep);

        [OperationContract]
        PredefinedPositionData[] GetPanoramicPredefinedPositions(ImagePanePosition pane);

        [OperationContract]
        void SetPanoramicPredefinedPosition(ImagePanePosition pane, int predefinedPositionNumber);

        [OperationContract]
        void ResetMonitor(int monitorNr);

        [OperationContract]
        void DisplayCamera(ImagePanePosition pane, BigId cameraId);

        [OperationContract]
        void DisplayCameraInInstantPlayback(ImagePanePosition pane, BigId cameraId, DateTime seekTime, bool playForward);

        [OperationContract]
        void DisplayDocument(ImagePanePosition pane, BigId documentId);

        /// <summary>
        /// Returns the id of the started sequence.
        /// </summary>
        [OperationContract]
        BigId DisplaySequence(ImagePanePosition pane, BigId sequenceId);

        [OperationContract]
        void DisplayHtml(ImagePanePosition pane, string html, string title);

        /// <summary>
        /// ContentType is one of the CameoContent type values.
        /// </summary>
        [OperationContract]
        CameoContent GetContentFromImagePane(ImagePanePosition pane);

        [OperationContract]
        void CloseImagePane(ImagePanePosition pane);

        [OperationContract]
        void SaveImagePane(ImagePanePosition pane, string fileName);

        [OperationContract]
        void PrintImagePane(ImagePanePosition pane);

        [OperationContract]
        void ChangeMaximizedMode(ImagePanePosition pane, bool maximize);

        [OperationContract]
        int GetGranularity(int monitorNr);

        [OperationContract]
        void SetGranularity(int monitorNr, int granularity);

        [OperationContract]
        void ChangeFullscreenMode(int monitorNr, bool enterFullScreen);

        [OperationContract]
        void SwitchImagePaneBars(int monitorNr, bool switchOn);

        [OperationContract]
        Guid StartExport(ExportParameters exportParameters);

        [OperationContract]
        ExportResult GetExportResult(Guid exportId);
    }
}
