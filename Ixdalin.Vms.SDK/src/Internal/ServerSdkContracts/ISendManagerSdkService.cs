using System;
using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// The SendManagerSdkService holds all methods to manage mails and sms send functionality.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018", SessionMode = SessionMode.Required, ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface ISendManagerSdkService
    {
        /// <summary>
        /// Sends the mail represented by the passed information with the mail gateway configuration borrowed
        //  from the mail provider with the passed unique ID. The mail will not contain any alarm images.
        /// </summary>
        /// <param name="mailProviderId">The id of the mail provider to use.</param>
        /// <param name="receivers">The mail receivers as a comma separated string.</param>
        /// <param name="subject">The subject of the mail.</param>
        /// <param name="message">The message of the mail. Message can be null.</param>
        /// <exception cref="ArgumentNullException">Is thrown when mailProviderUid is empty or receivers or subject is null.</exception>
        /// <exception cref="ArgumentException">Is thrown when receivers or subject is empty.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Is thrown when mailProviderUid is null.</exception>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when mailProviderId is invalid.</exception> 
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        bool Mail(BigId mailProviderId, string receivers, string subject, string message);

        /// <summary>
        /// Sends the sms represented by the passed information with the sms gateway configuration borrowed
        //  from the sms provider with the passed unique ID.
        /// </summary>
        /// <param name="smsProviderId">The id of the sms provider to use.</param>
        /// <param name="numberReceiver">The sms receiver.</param>
        /// <param name="message">The message of the sms.</param>
        /// <exception cref="ArgumentNullException">Is thrown when smsProviderId is empty or receivers or subject is null.</exception>
        /// <exception cref="ArgumentException">Is thrown when receivers or message is empty.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Is thrown when smsProviderId is null.</exception>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when smsProviderId is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [Obsolete("Sms feature has been removed", false)]
        bool Sms(BigId smsProviderId, string numberReceiver, string message);
    }
}
