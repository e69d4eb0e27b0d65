/*
 * Returns the time zones of the management server and, when one is reported, the operator client,
 * by deserializing serialized TimeZoneInfo strings from the system information service inside
 * Execute.
 */
using System.Collections.Generic;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
	using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;
	using System;

	internal class SystemTimeManager : SdkManagerBase, ISystemTimeManager
	{
		private readonly ISystemInformationManagerSdkService systemInformationManagerSdkService;

		internal SystemTimeManager(ISystemInformationManagerSdkService systemInformationManagerSdkService)
		{
			this.systemInformationManagerSdkService = systemInformationManagerSdkService;
		}

		public IEnumerable<SystemTimeInfo> GetSystemTimeInfo()
		{
			return Execute(() =>
			{
				List<SystemTimeInfo> systemTimeInfos = new List<SystemTimeInfo>();

				TimeInfo timeInfoContract = systemInformationManagerSdkService.GetSystemTimeInfo();
				// The server entry is always added first; a malformed serialized string makes
				// FromSerializedString throw inside Execute.
				TimeZoneInfo serverTimeZoneInfo = TimeZoneInfo.FromSerializedString(timeInfoContract.ManagementServerTimeInfo);
				systemTimeInfos.Add(new SystemTimeInfo(serverTimeZoneInfo, SystemInfoKind.Server));

				// The client entry is optional, so the list holds one or two items.
				if (timeInfoContract.OperatorClientTimeInfo != null)
				{
					TimeZoneInfo clientTimeZoneInfo = TimeZoneInfo.FromSerializedString(timeInfoContract.OperatorClientTimeInfo);
					systemTimeInfos.Add(new SystemTimeInfo(clientTimeZoneInfo, SystemInfoKind.Client));
				}

				return systemTimeInfos;
			});
		}
	}
}
