/*
 * Fetches alarm settings by an integer alarm descriptor key over a session-bound, encrypted and
 * signed, ordered channel; it declares no typed fault.
 */
using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    [ServiceContract(
        Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018",
        SessionMode = SessionMode.Required,
        ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface IAlarmConfigurationManagerSdkService
    {
        [OperationContract]
        AlarmSettingsData GetAlarmSettingsByDescriptorKey(int alarmDescriptorKey);
    }
}
