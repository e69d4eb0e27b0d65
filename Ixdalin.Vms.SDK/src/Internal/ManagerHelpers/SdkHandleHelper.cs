/*
 * Resolves devices of one device type to typed handles through the device manager service and
 * reads a handle's name and connection state. Every lookup turns its ids into handles through the
 * bigIdToSdkHandle factory given at construction, so callers choose the handle class. A lookup by
 * id that finds no device yields the factory's handle for the empty id rather than null. Name and
 * state queries rebuild the full id from the handle's device id and server id.
 */
using System;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagerHelpers
{
    internal class SdkHandleHelper<TSdkHandle> 
        where TSdkHandle:SdkHandle
    {
        internal SdkHandleHelper(ISystemInformationManagerSdkService systemInformationManagerSdkService, 
                                 IDeviceManagerSdkService deviceManagerSdkService,
                                 DeviceType deviceType,
                                 Func<BigId, TSdkHandle> bigIdToSdkHandle)
        {
            this.systemInformationManagerSdkService = systemInformationManagerSdkService;
            this.deviceManagerSdkService = deviceManagerSdkService;
            this.deviceType = deviceType;
            this.bigIdToSdkHandle = bigIdToSdkHandle;
        }

        protected readonly ISystemInformationManagerSdkService systemInformationManagerSdkService;
        protected readonly IDeviceManagerSdkService deviceManagerSdkService;
        protected readonly DeviceType deviceType;
        private readonly Func<BigId, TSdkHandle> bigIdToSdkHandle;

        /// <summary>
        /// Converts the Guid with BigIdWithoutServerId and reuses the BigId lookup.
        /// </summary>
        internal TSdkHandle GetDeviceById(Guid id)
        {
            return GetDeviceById(id.BigIdWithoutServerId());
        }

        internal TSdkHandle GetDeviceById(BigId id)
        {
            // A null result from TryGetDeviceInfo becomes a null id through the null-conditional,
            // which then maps to the empty-id handle.
            BigId deviceBigId = deviceManagerSdkService.TryGetDeviceInfo(id)?.Id;
            return deviceBigId == null ? bigIdToSdkHandle(Extenders.EmptyBigId) : bigIdToSdkHandle(deviceBigId);
        }

        internal TSdkHandle GetDeviceByName(string name)
        {
            return GetDeviceByName(name, Guid.Empty);
        }

        /// <summary>
        /// deviceType is sent as its integer value to restrict the name search; the one-argument
        /// overload passes Guid.Empty as the server id.
        /// </summary>
        internal TSdkHandle GetDeviceByName(string name, Guid serverId)
        {
            return bigIdToSdkHandle(deviceManagerSdkService.GetDeviceIdByName(name, (int)deviceType, serverId));
        }

        /// <summary>
        /// Each id the service returns becomes one handle, in the service's order.
        /// </summary>
        internal TSdkHandle[] GetDevicesByName(string name, Guid serverId)
        {
            return
                deviceManagerSdkService.GetDeviceIdsByName(name, (int)deviceType, serverId)
                                       .Select(bigIdToSdkHandle)
                                       .ToArray();
        }

        internal string GetName(SdkHandle handle)
        {
            return deviceManagerSdkService.GetDeviceInfo(handle.Id.CreateBigId(handle.ServerId)).Name;
        }

        internal ConnectionState GetConnectionState(SdkHandle handle)
        {
            return
                ConvertConnState(
                                 Extenders.ConvertToConnStateEnum(
                                                                        deviceManagerSdkService.GetConnectionState(handle.Id.CreateBigId(handle.ServerId))));
        }

        /// <summary>
        /// Maps each server-side state to the public value of the same name; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static ConnectionState ConvertConnState(ConnState connState)
        {
            switch (connState)
            {
                case ConnState.Unknown:
                    return ConnectionState.Unknown;
                case ConnState.Connected:
                    return ConnectionState.Connected;
                case ConnState.Disconnected:
                    return ConnectionState.Disconnected;
                case ConnState.NotAuthorized:
                    return ConnectionState.NotAuthorized;
                default:
                {
                    throw new ArgumentOutOfRangeException(nameof(connState), connState,
                                                          $"ConnectionState enum value {connState} is not defined.");
                }
            }
        }

        // Expose private members through internal properties.
        internal Func<BigId, TSdkHandle> BigIdToSdkHandle => bigIdToSdkHandle;
    }
}
