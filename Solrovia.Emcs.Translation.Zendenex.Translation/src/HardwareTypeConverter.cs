/*
 * Maps each HardwareType value to two other enumerations: a LegacyHardwareType code and a
 * SolroviaDeviceType. The two static methods are independent lookups with no shared state. Each is
 * a single switch that groups many hardware types onto one target value and throws
 * ArgumentOutOfRangeException for anything it does not list. The groupings differ between the two:
 * the legacy mapping folds most sensor, network, audio and relay types into SensorPerimeterLocal,
 * while the device-type mapping keeps the MPLD, MPLD1212 and TMU1212 families apart. LoopSense,
 * LoopSenseIP and CameraIpAlarm are listed only in the device-type mapping, so converting them to
 * a legacy code throws.
 */
using System;
using Solrovia.Core.Contracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    internal static class HardwareTypeConverter
    {
        /// <summary>
        /// Returns the legacy code from a switch with no fallback value, so callers must expect an
        /// exception for unlisted types. Several suffix variants (_L, _NL, Old) share their base
        /// type's code; for example SolroviaCore_L gives SolroviaCoreWithController just as
        /// SolroviaCore does.
        /// </summary>
        public static LegacyHardwareType ConvertToLegacyHardwareType(HardwareType hardwareType)
        {
            switch (hardwareType)
            {
                case HardwareType.TcpServer:
                    return LegacyHardwareType.Tcp;

                case HardwareType.SolroviaTcps:
                    return LegacyHardwareType.SolroviaTcps;

                case HardwareType.SolroviaCore:
                case HardwareType.SolroviaCore_L:
                    return LegacyHardwareType.SolroviaCoreWithController;

                case HardwareType.SolroviaHome:
                    return LegacyHardwareType.SolroviaHome;

                case HardwareType.VideoInputSwitcher:
                case HardwareType.VideoInputSwitcher_L:
                    return LegacyHardwareType.VideoInputSwitcherLocal;

                case HardwareType.PowerController:

                    return LegacyHardwareType.PowerController;

                case HardwareType.DomeDriveController:
                    return LegacyHardwareType.SlewDriver;

                case HardwareType.SerialDevice:

                    return LegacyHardwareType.SerialDevice;

                case HardwareType.LoopSense4:
                    return LegacyHardwareType.LoopSense4;

                case HardwareType.LoopSense8:
                    return LegacyHardwareType.LoopSense8;

                case HardwareType.LoopSense16:
                    return LegacyHardwareType.LoopSense16;

                case HardwareType.PTZCamera:
                case HardwareType.PTZCamera_L:
                case HardwareType.PTZCamera_NL:
                    // All three PTZCamera variants give the same legacy code here, while
                    // ConvertToSolroviaDeviceType keeps them apart.
                    return LegacyHardwareType.PtzCamera;

                case HardwareType.PTZSelfPower:
                    return LegacyHardwareType.PanTilt;
                case HardwareType.PTZMC15:
                case HardwareType.PTZMC16:
                    return LegacyHardwareType.PtzMc;

                // Only the _L network device maps to Udp; plain NetworkDevice and its MPLD,
                // MPLD1212 and TMU1212 variants fall into the SensorPerimeterLocal group below.
                case HardwareType.NetworkDevice_L:
                    return LegacyHardwareType.Udp;

                case HardwareType.IntegrationServer:
                    return LegacyHardwareType.IntegrationServer;

                case HardwareType.DcScannerOld:
                case HardwareType.DcScanner:
                    return LegacyHardwareType.DmrAlarmSounder;

                // This group sends every perimeter-detector family (TPLD, MPLD, TMU, Manet,
                // Ragnar, NetworkDevice), together with the audio, relay, virtual receiver and
                // multiplexor types, to one legacy code. The legacy value alone therefore cannot
                // tell any of these apart.
                case HardwareType.SolroviaTPLD:
                case HardwareType.SolroviaTPLD_L:
                case HardwareType.SolroviaMPLD:
                case HardwareType.SolroviaMPLD1212:
                case HardwareType.TMU1212:
                case HardwareType.Manet:
                case HardwareType.Manet_MPLD:
                case HardwareType.Manet_MPLD1212:
                case HardwareType.Manet_TMU1212:
                case HardwareType.Ragnar:
                case HardwareType.Ragnar_MPLD:
                case HardwareType.Ragnar_MPLD1212:
                case HardwareType.Ragnar_TMU1212:
                case HardwareType.NetworkDevice:
                case HardwareType.NetworkDevice_MPLD:
                case HardwareType.NetworkDevice_MPLD1212:
                case HardwareType.NetworkDevice_TMU1212:
                case HardwareType.VirtualReceiver:
                case HardwareType.MicSpeaker:
                case HardwareType.SpeakerMic_L:
                case HardwareType.SpeakerMic_NL:
                case HardwareType.AudioCommsModule:
                case HardwareType.AudioCommsModule_L:
                case HardwareType.AuxRelay:
                case HardwareType.TcpToUdpMultiplexor:
                    return LegacyHardwareType.SensorPerimeterLocal;

                // Reached by any member not listed above, including LoopSense, LoopSenseIP and
                // CameraIpAlarm, and by numeric values cast to HardwareType that match no listed
                // case. The string passed to the exception becomes its ParamName.
                default:
                    throw new ArgumentOutOfRangeException("hardwareType");
            }
        }

        /// <summary>
        /// Returns the device type from a switch. Unlike the legacy mapping, it separates the
        /// PTZCamera variants and splits perimeter detectors by model (MPLD, MPLD1212, TMU1212)
        /// rather than by vendor family, so Manet_MPLD and Ragnar_MPLD both yield SolroviaMPLD.
        /// </summary>
        public static SolroviaDeviceType ConvertToSolroviaDeviceType(HardwareType hardwareType)
        {
            switch (hardwareType)
            {
                case HardwareType.TcpServer:
                case HardwareType.SolroviaTcps:
                case HardwareType.SolroviaCore:
                case HardwareType.SolroviaCore_L:
                case HardwareType.SolroviaHome:
                    return SolroviaDeviceType.SolroviaController;

                // The two VideoInputSwitcher variants go to different targets here: the _L variant
                // lands in this PTZCamera group, while the plain one lands in the LoopSense group
                // below, although both share one legacy code.
                case HardwareType.VideoInputSwitcher_L:
                case HardwareType.PowerController:
                case HardwareType.PTZCamera:
                case HardwareType.NetworkDevice_L:
                case HardwareType.IntegrationServer:
                    return SolroviaDeviceType.PTZCamera;

                // LoopSense8 and LoopSense16 fold into LoopSense here, whereas LoopSense4 keeps
                // its own value further down.
                case HardwareType.VideoInputSwitcher:
                case HardwareType.DomeDriveController:
                case HardwareType.LoopSense8:
                case HardwareType.LoopSense16:
                case HardwareType.LoopSense:
                case HardwareType.Manet:
                case HardwareType.Ragnar:
                case HardwareType.NetworkDevice:
                case HardwareType.TcpToUdpMultiplexor:
                    return SolroviaDeviceType.LoopSense;

                case HardwareType.SolroviaTPLD:
                case HardwareType.SolroviaTPLD_L:
                    return SolroviaDeviceType.SolroviaTPLD;//81

                case HardwareType.SerialDevice:
                    return SolroviaDeviceType.SerialDevice;

                case HardwareType.LoopSense4:
                    return SolroviaDeviceType.LoopSense4;

                case HardwareType.PTZCamera_NL:
                    return SolroviaDeviceType.PTZCameraNonLocal;

                case HardwareType.PTZCamera_L:
                    return SolroviaDeviceType.PTZCameraLocal;

                // PTZMC15 and PTZMC16 share PanTilt with PTZSelfPower here, whereas the legacy
                // mapping separates them into PanTilt and PtzMc.
                case HardwareType.PTZSelfPower:
                case HardwareType.PTZMC15:
                case HardwareType.PTZMC16:
                    return SolroviaDeviceType.PanTilt;

                case HardwareType.SolroviaMPLD:
                case HardwareType.Manet_MPLD:
                case HardwareType.Ragnar_MPLD:
                case HardwareType.NetworkDevice_MPLD:
                    return SolroviaDeviceType.SolroviaMPLD;

                case HardwareType.SolroviaMPLD1212:
                case HardwareType.Manet_MPLD1212:
                case HardwareType.Ragnar_MPLD1212:
                case HardwareType.NetworkDevice_MPLD1212:
                    return SolroviaDeviceType.SolroviaMPLD1212;

                case HardwareType.TMU1212:
                case HardwareType.Manet_TMU1212:
                case HardwareType.Ragnar_TMU1212:
                case HardwareType.NetworkDevice_TMU1212:
                    return SolroviaDeviceType.METUAX12x2;

                // CameraIpAlarm is handled only in this method and joins VirtualReceiver as
                // VideoReceiver.
                case HardwareType.VirtualReceiver:
                case HardwareType.CameraIpAlarm:
                    return SolroviaDeviceType.VideoReceiver;

                case HardwareType.DcScannerOld:
                case HardwareType.DcScanner:
                    return SolroviaDeviceType.DmrAlarmSounder;

                case HardwareType.MicSpeaker:
                case HardwareType.SpeakerMic_L:
                case HardwareType.SpeakerMic_NL:
                case HardwareType.AudioCommsModule:
                case HardwareType.AudioCommsModule_L:
                case HardwareType.AuxRelay:
                    return SolroviaDeviceType.MicSpeaker;

                // LoopSenseIP, like plain LoopSense and CameraIpAlarm, has no legacy counterpart
                // and is mapped only here.
                case HardwareType.LoopSenseIP:
                    return SolroviaDeviceType.LoopSenseIP;

                default:
                    // Members left out of this switch throw, for example SolroviaTPLD is covered
                    // but PTZMC types map to PanTilt rather than a separate value.
                    throw new ArgumentOutOfRangeException("hardwareType");
            }
        }
    }
}
