/*
 * Contract for an uploader: set ControlUnit, call Start, then receive the outcome as an
 * UploadEvent through OnUploadCompleted.
 */
namespace BRARINIA.ZENRELIA {
    public interface ISSDUploader {
        byte ControlUnit { get; set; }
        byte[] Data { get; }
        void Start();

        event UploadCompletedEventHandler OnUploadCompleted;
    }

    public delegate void UploadCompletedEventHandler(UploadEvent Result);
}
