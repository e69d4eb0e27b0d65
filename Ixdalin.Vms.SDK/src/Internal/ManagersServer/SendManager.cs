/*
 * Sends mail through SMTP provider handles and keeps obsolete SMS members that do nothing.
 * Providers are found by id or name through an SdkHandleHelper bound to DeviceType.Smtp, or as a
 * default built from the first SMTP device that the device service lists. The Mail overload
 * without a provider resolves the default and delegates to the explicit-provider overload, which
 * validates its arguments before calling the send service inside Execute.
 */
using System;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;
using System.Linq;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
	internal class SendManager : SdkManagerBase, ISendManager
	{
		private readonly ISystemInformationManagerSdkService systemInformationManagerSdkService;
		private readonly IDeviceManagerSdkService deviceManagerSdkService;
		private readonly ISendManagerSdkService sendManagerSdkService;

		private readonly SdkHandleHelper<MailProvider> mailProviderHelper;

		internal SendManager(
			ISystemInformationManagerSdkService systemInformationManagerSdkService,
			IDeviceManagerSdkService deviceManagerSdkService,
			ISendManagerSdkService sendManagerSdkService) 
		{
			this.systemInformationManagerSdkService = systemInformationManagerSdkService;
			this.deviceManagerSdkService = deviceManagerSdkService;
			this.sendManagerSdkService = sendManagerSdkService; 

			this.mailProviderHelper = new SdkHandleHelper<MailProvider>(
				systemInformationManagerSdkService, 
				deviceManagerSdkService, 
				DeviceType.Smtp, 
				MailProviderByBigId);
		}

		public MailProvider GetMailProviderByDefault()
		{
			return GetDefaultProvider<MailProvider>(DeviceType.Smtp, MailProviderByBigId);
		}

		public MailProvider GetMailProviderById(Guid id)
		{
			return Execute(() => mailProviderHelper.GetDeviceById(id));
		}

		public MailProvider GetMailProviderByName(string name)
		{
			return Execute(() => mailProviderHelper.GetDeviceByName(name));
		}

		public bool Mail(string receivers, string subject, string message)
		{
			MailProvider provider = GetMailProviderByDefault();
			return Mail(provider, receivers, subject, message);
		}

		public bool Mail(MailProvider provider, string receivers, string subject, string message)
		{
			// A null provider or receivers throws, and an empty provider handle returns false
			// without contacting the service; subject and message are passed on unchecked.
			if (provider == null)
			{
				throw new SdkException(new ArgumentNullException("provider"));
			}

			if (receivers == null)
			{
				throw new SdkException(new ArgumentNullException("receivers"));
			}

			if (provider.IsNull)
			{
				return false;
			}

			return Execute(() => sendManagerSdkService.Mail(
				new BigId { DeviceId = provider.Id, ServerId = provider.ServerId },
				receivers, subject, message));
		}

#pragma warning disable 612
        /// <summary>
        /// Every SMS member ignores its arguments and returns either a handle built from two
        /// Guid.Empty ids or false.
        /// </summary>
        [Obsolete("The SMS feature has been removed.")]
		public SmsProvider GetSmsProviderByDefault()
		{
			return new SmsProvider(Guid.Empty, Guid.Empty);
		}

		[Obsolete("The SMS feature has been removed.")]
		public SmsProvider GetSmsProviderById(Guid id)
		{
			return new SmsProvider(Guid.Empty, Guid.Empty);
		}

		[Obsolete("The SMS feature has been removed.")]
		public SmsProvider GetSmsProviderByName(string name)
		{
			return new SmsProvider(Guid.Empty, Guid.Empty);
		}

		[Obsolete("The SMS feature has been removed.")]
		public bool Sms(string numberReceiver, string message)
		{
			return false;
		}

		[Obsolete("The SMS feature has been removed.")]
		public bool Sms(SmsProvider provider, string numberReceiver, string message)
		{
			return false;
		}
#pragma warning restore 612

		/// <summary>
		/// Factory shared by the id and name helper and the default lookup; it copies a BigId's
		/// device and server ids into a MailProvider.
		/// </summary>
		private MailProvider MailProviderByBigId(BigId bigId)
		{
			return new MailProvider(bigId.DeviceId, bigId.ServerId);
		}

		/// <summary>
		/// Lists all devices of the given type, passing Guid.Empty as the server argument, and
		/// converts the first one. An empty list or a null Id falls back to a new BigId, so the
		/// factory is still called and a handle is returned.
		/// </summary>
		private T GetDefaultProvider<T>(DeviceType deviceType, Func<BigId, T> provider) where T : SdkHandle
		{
			return Execute(() =>
			{
				DeviceProperties[] result = deviceManagerSdkService.GetDeviceInfoList((int)deviceType, Guid.Empty);
				return provider.Invoke(result.FirstOrDefault()?.Id ?? new BigId());
			});
		}
	}
}
