/*
 * Reads the per-alarm settings stored on the server and turns them into SDK types. Each public
 * method fetches the settings record by the alarm's descriptor key inside Execute. A missing
 * record gives an empty sequence. Otherwise each server entry is mapped through private
 * converters, and unknown enum values raise SdkException. The image-pane overload also filters
 * panes by their mapped content type.
 */
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    internal class AlarmConfigurationManager : SdkManagerBase, IAlarmConfigurationManager
    {
        private readonly IAlarmConfigurationManagerSdkService service;

        internal AlarmConfigurationManager(IAlarmConfigurationManagerSdkService service)
        {
            this.service = service;
        }

        public IEnumerable<AlarmCameraActionSetting> GetCameraActionSettings(AlarmData alarmData)
        {
            // Select is deferred, so the settings are mapped when the caller enumerates the
            // result, not while Execute is running. Only the fetch itself runs inside Execute.
            return Execute(() =>
            {
                var alarmSettingsData = service.GetAlarmSettingsByDescriptorKey(alarmData.AlarmDescriptorKey);
                // A null settings record means the alarm has no stored settings. It is reported as
                // an empty sequence, not null.
                return alarmSettingsData == null
                    ? Enumerable.Empty<AlarmCameraActionSetting>()
                    : alarmSettingsData.CameraActionSettings.Select(MapCameraActionSetting);
            });
        }

        public IEnumerable<AlarmImagePaneSetting> GetImagePaneSettings(AlarmData alarmData)
        {
            return Execute(() =>
            {
                var alarmSettingsData = service.GetAlarmSettingsByDescriptorKey(alarmData.AlarmDescriptorKey);
                return alarmSettingsData == null
                    ? Enumerable.Empty<AlarmImagePaneSetting>()
                    : alarmSettingsData.ImagePaneSettings.Select(MapAlarmImagePaneSetting);
            });
        }

        /// <summary>
        /// Each pane's raw content type is converted and then mapped before the comparison. A pane
        /// with an unsupported type therefore throws SdkException during enumeration, even if that
        /// pane would not have matched the filter.
        /// </summary>
        public IEnumerable<AlarmImagePaneSetting> GetImagePaneSettings(AlarmData alarmData, AlarmImagePaneContentType desiredContentType)
        {
            return Execute(() =>
            {
                var alarmSettingsData = service.GetAlarmSettingsByDescriptorKey(alarmData.AlarmDescriptorKey);
                return alarmSettingsData == null
                    ? Enumerable.Empty<AlarmImagePaneSetting>()
                    : alarmSettingsData.ImagePaneSettings
                        .Where(pane => MapImagePaneContentType(pane.ContentType.ConvertToImagePaneContentTypeEnum()) == desiredContentType)
                        .Select(MapAlarmImagePaneSetting);
            });
        }

        /// <summary>
        /// The camera is rebuilt from its DeviceId and ServerId. The six flag and number fields are
        /// copied in constructor order; swapping two of the booleans would compile silently.
        /// </summary>
        private AlarmCameraActionSetting MapCameraActionSetting(AlarmCameraActionData cameraActionData)
        {
            return new AlarmCameraActionSetting(new Camera(cameraActionData.Camera.DeviceId, cameraActionData.Camera.ServerId),
                cameraActionData.IsTriggerRecordingEnabled,
                cameraActionData.IsProtectRecordingEnabled,
                cameraActionData.IsMoveToPredefinedPositionEnabled, 
                cameraActionData.PredefinedPosition,
                cameraActionData.IsSendAuxCommandEnabled,
                cameraActionData.AuxCommandNumber);
        }

        /// <summary>
        /// Both the content type and the display option go through the same conversion and mapping
        /// as the filter, so an unknown value throws here too.
        /// </summary>
        private AlarmImagePaneSetting MapAlarmImagePaneSetting(AlarmImagePaneData imagePaneData)
        {
            return new AlarmImagePaneSetting(imagePaneData.AlarmImagePaneIndex, 
                MapImagePaneContentType(imagePaneData.ContentType.ConvertToImagePaneContentTypeEnum()), 
                imagePaneData.ContentId,
                MapCameraDisplayOption(imagePaneData.CameraDisplayOption.ConvertToCameraDisplayOptionEnum()));
        }

        /// <summary>
        /// Only Camera, Document and Undefined are mapped. Any other value reaches the default
        /// branch.
        /// </summary>
        private AlarmImagePaneContentType MapImagePaneContentType(ImagePaneContentType imagePaneContentType)
        {
            switch (imagePaneContentType)
            {
                case ImagePaneContentType.Camera:
                    {
                        return AlarmImagePaneContentType.Camera;
                    }
                case ImagePaneContentType.Document:
                    {
                        return AlarmImagePaneContentType.Document;
                    }
                case ImagePaneContentType.Undefined:
                    {
                        return AlarmImagePaneContentType.Undefined;
                    }

                default:
                    // Throwing here, rather than falling back to Undefined, makes an unexpected
                    // server value show up instead of being hidden.
                    throw new SdkException($"Image pane content type \"{imagePaneContentType}\" is not supported.");
            }
        }

        /// <summary>
        /// Five display options map one-to-one. Anything else throws SdkException in the same way
        /// as the content-type mapper.
        /// </summary>
        private AlarmCameraDisplayOption MapCameraDisplayOption(CameraDisplayOption cameraDisplayOption)
        {
            switch (cameraDisplayOption)
            {
                case CameraDisplayOption.Live:
                    {
                        return AlarmCameraDisplayOption.Live;
                    }
                case CameraDisplayOption.InstantPlayback:
                    {
                        return AlarmCameraDisplayOption.InstantPlayback;
                    }
                case CameraDisplayOption.PausedInstantPlayback:
                    {
                        return AlarmCameraDisplayOption.PausedInstantPlayback;
                    }
                case CameraDisplayOption.InstantPlaybackWithLoop:
                    {
                        return AlarmCameraDisplayOption.InstantPlaybackWithLoop;
                    }
                case CameraDisplayOption.InstantPlaybackPausedWithLoop:
                    {
                        return AlarmCameraDisplayOption.InstantPlaybackPausedWithLoop;
                    }
                default:
                    throw new SdkException($"Camera display option \"{cameraDisplayOption}\" is not supported.");
            }
        }
    }
}
