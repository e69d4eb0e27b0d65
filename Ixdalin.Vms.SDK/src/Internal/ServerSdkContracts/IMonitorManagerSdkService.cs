using System.Collections.Generic;
using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// The IMonitorManagerSdkService holds all methods to manage monitors.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018", SessionMode = SessionMode.Required, ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface IMonitorManagerSdkService 
    {
        /// <summary>
        /// Clears the monitor.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void Clear(int logicalNumber);

        /// <summary>
        /// Displays a camera.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <param name="cameraId">The cameraUid.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number or camera id are invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool DisplayCamera(int logicalNumber, BigId cameraId);

        /// <summary>
        /// Displays a panoramic camera at predefined position.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <param name="cameraId">The camera id.</param>
        /// <param name="predefinedPosition">The position the camera should be displayed in, 0 is the predefined position in the "ePTZ at full overview" settings.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool DisplayPanoramicCameraAtPredefinedPosition(int logicalNumber, BigId cameraId, int predefinedPosition);

        /// <summary>
        /// Gets the id of the displayed camera.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        BigId GetDisplayedCamera(int logicalNumber);

        /// <summary>
        /// Determines whether Camera can be displayed.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <param name="cameraId">The id of Camera.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool CanCameraBeDisplayed(int logicalNumber, BigId cameraId);

        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <param name="text">The new text to set.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void SetText(int logicalNumber, string text);

        /// <summary>
        /// Gets the volume.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract] 
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        int GetVolume(int logicalNumber);
        
        /// <summary>
        /// Sets the volume.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <param name="volume">The volume to set.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number or volume are invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void SetVolume(int logicalNumber, int volume);

        /// <summary>
        /// Switches a layout.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <param name="layoutId">The id of layout to switch to.</param>
        /// <returns>True for successful switch and false in case of unsuccessful operation.</returns>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number or layout id are invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool SwitchLayout(int logicalNumber, int layoutId);

        /// <summary>
        /// Displays a sequence.
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <param name="sequenceSeedId">The sequence seed number.</param>
        /// <returns>True for successful operation and false in case of unsuccessful operation.</returns>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        BigId DisplaySequence(int logicalNumber, BigId sequenceSeedId);

        /// <summary>
        /// Returns running sequence displayed on given monitor
        /// </summary>
        /// <param name="logicalNumber">The logicalNumber is used as an identification from the outside world.</param>
        /// <returns>Returns main id of the running sequence, returns empty BigId if requested monitor doesn't display a sequence.</returns>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        BigId GetRunningSequence(int logicalNumber);

        /// <summary>
        /// Gets the supported display layouts.
        /// If there is more than one display window on a monitor, the value of <see cref="DisplayLayout"/> respresents the layout of the first window which is located at the upper left corner.
        /// </summary>
        /// <param name="logicalNumber">The logical number.</param>
        /// <returns>Supported display layouts</returns>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        IList<DisplayLayout> GetSupportedDisplayLayouts(int logicalNumber);

        /// <summary>
        /// Gets the selected display layout.
        /// </summary>
        /// <param name="logicalNumber">The logical number.</param>
        /// <returns>Selected display layout</returns>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        DisplayLayout GetSelectedDisplayLayout(int logicalNumber);
    }
}
