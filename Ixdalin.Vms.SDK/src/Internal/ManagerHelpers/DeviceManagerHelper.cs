/*
 * Lists devices of one DeviceType and gathers their current states for a device manager.
 * GetDeviceInfoList asks the device service for the devices and turns each DeviceProperties into a
 * DeviceInfo, using the id converter held by the base class. GetInitialStates pages through the
 * event service's current-state results and hands every collected DeviceEvent to the dispatcher in
 * one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagerHelpers;

internal class DeviceManagerHelper<TDeviceHandle> : SdkHandleHelper<TDeviceHandle> where TDeviceHandle : Device
{
    /// <summary>
    /// Chunk size sent with the first current-state request; later requests send the token from the
    /// previous result instead.
    /// </summary>
    private static int DefaultChunkSize = 1000;

    private readonly IEventManagerSdkService eventManagerSdkService;

    private readonly IEventDispatcher eventDispatcher;

    /// <summary>
    /// Exposes the base class's BigIdToSdkHandle under a device-specific name; GetDeviceInfoList
    /// passes it to ConvertDeviceProps as the converter.
    /// </summary>
    internal Func<BigId, TDeviceHandle> BigIdToDeviceId => BigIdToSdkHandle;

    internal DeviceManagerHelper(ISystemInformationManagerSdkService systemInformationManagerSdkService, IDeviceManagerSdkService deviceManagerSdkService, IEventManagerSdkService eventManagerSdkService, IEventDispatcher eventDispatcher, DeviceType deviceType, Func<BigId, TDeviceHandle> bigIdToDeviceId)
        : base(systemInformationManagerSdkService, deviceManagerSdkService, deviceType, bigIdToDeviceId)
    {
        this.eventManagerSdkService = eventManagerSdkService;
        this.eventDispatcher = eventDispatcher;
    }

    internal IList<DeviceInfo<TDeviceHandle>> GetDeviceInfoList()
    {
        return GetDeviceInfoList(Guid.Empty);
    }

    internal IList<DeviceInfo<TDeviceHandle>> GetDeviceInfoList(Guid serverId)
    {
        // ToList runs the query at once, so the caller gets a new list that no longer depends on
        // the service result.
        return (from devProps in deviceManagerSdkService.GetDeviceInfoList((int)deviceType, serverId)
                select ConvertDeviceProps<TDeviceHandle>(devProps, BigIdToDeviceId)).ToList();
    }

    internal void GetInitialStates()
    {
        DeviceStatesResult currentDeviceStatesFirst = eventManagerSdkService.GetCurrentDeviceStatesFirst((int)deviceType, DefaultChunkSize);
        if (currentDeviceStatesFirst == null)
        {
            return;
        }

        // Events from every chunk go into this one list so they reach the dispatcher together.
        var list = new List<DeviceEvent>(currentDeviceStatesFirst.StateEvents);
        // Each pass replaces the result with the next chunk, so the token sent is always the
        // newest one; e.g. finished flags of false and then true mean two chunks are merged into
        // one dispatch.
        while (!currentDeviceStatesFirst.IsOperationFinished)
        {
            currentDeviceStatesFirst = eventManagerSdkService.GetCurrentDeviceStatesNext(currentDeviceStatesFirst.Token);
            list.AddRange(currentDeviceStatesFirst.StateEvents);
        }

        eventDispatcher.DispatchEvents(list);
    }

    internal static DeviceInfo<TDeviceId> ConvertDeviceProps<TDeviceId>(DeviceProperties deviceProps, Func<BigId, TDeviceId> bigIdConverter) where TDeviceId : Device
    {
        // TDeviceId is separate from the class's TDeviceHandle. The int ConnectionState passes
        // through two conversions, and DeviceType and LogicalNumber are not copied into the
        // DeviceInfo.
        return new DeviceInfo<TDeviceId>(bigIdConverter(deviceProps.Id), deviceProps.Name, SdkHandleHelper<TDeviceHandle>.ConvertConnState(deviceProps.ConnectionState.ConvertToConnStateEnum()), deviceProps.NetworkAddress);
    }
}
