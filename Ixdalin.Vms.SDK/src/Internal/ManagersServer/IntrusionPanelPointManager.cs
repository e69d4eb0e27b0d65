/*
 * Exposes intrusion panel points to SDK callers. Lookups, the info list and initial states use a
 * DeviceManagerHelper for IntrusionPanelPoint, while state reads and bypass control call the
 * intrusion panel service with the point's BigId. Every call runs inside Execute. A null point
 * throws. A point with IsNull set skips the service: control does nothing, and a state read
 * returns a fixed list of Unknown states instead of the service's list.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ManagerHelpers;
    using ServerSdkContracts;

    internal class IntrusionPanelPointManager : DeviceManager, IIntrusionPanelPointManager
    {
        private readonly DeviceManagerHelper<IntrusionPanelPoint> intrusionPanelHelper;
        private readonly IIntrusionPanelManagerSdkService intrusionPanelManagerSdkService;

        internal IntrusionPanelPointManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IIntrusionPanelManagerSdkService intrusionPanelManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher) : base(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher)
        {
            // The helper is bound to DeviceType.IntrusionPanelPoint. Its factory builds each point
            // from a BigId's device and server parts.
            this.intrusionPanelHelper = new DeviceManagerHelper<IntrusionPanelPoint>(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher, DeviceType.IntrusionPanelPoint, b => new IntrusionPanelPoint(b.DeviceId, b.ServerId));
            this.intrusionPanelManagerSdkService = intrusionPanelManagerSdkService;
        }

        public IntrusionPanelPoint GetPointById(Guid id)
        {
            return Execute(() => this.intrusionPanelHelper.GetDeviceById(id));
        }

        public IntrusionPanelPoint GetPointByName(string name)
        {
            return Execute(() => this.intrusionPanelHelper.GetDeviceByName(name));
        }

        public IList<DeviceInfo<IntrusionPanelPoint>> GetPointInfoList()
        {
            return Execute(() => this.intrusionPanelHelper.GetDeviceInfoList());
        }

        public override void GetInitialStates()
        {
            Execute(() => this.intrusionPanelHelper.GetInitialStates());
        }

        /// <summary>
        /// Returns either the service's states, one IntrusionPanelPointState per entry, or the
        /// default list when the handle is null.
        /// </summary>
        public IList<IntrusionPanelPointState> GetPointStates(IntrusionPanelPoint point)
        {
            if (!ValidateIntrusionPanelPointOrThrow(point))
            {
                // For example, a point with IsNull set gets seven entries, each with the value
                // Unknown, and the service is not called.
                return GetDefaultIntrusionPanelPointStates();
            }

            // Each entry keeps its StateType string and has its StateValue cast to
            // IntrusionPanelPointStateValue without a range check. ToList makes the result a
            // concrete list before the lambda returns.
            return Execute(() => this.intrusionPanelManagerSdkService.GetPointStates(point.ToBigId()).Select(s => new IntrusionPanelPointState(s.StateType, (IntrusionPanelPointStateValue)s.StateValue)).ToList());
        }

        public void Bypass(IntrusionPanelPoint point)
        {
            if (!ValidateIntrusionPanelPointOrThrow(point))
            {
                return;
            }

            // Bypass sends code 0 to ControlPoint and Unbypass sends code 1.
            Execute(() => this.intrusionPanelManagerSdkService.ControlPoint(point.ToBigId(), 0));
        }

        public void Unbypass(IntrusionPanelPoint point)
        {
            if (!ValidateIntrusionPanelPointOrThrow(point))
            {
                return;
            }

            Execute(() => this.intrusionPanelManagerSdkService.ControlPoint(point.ToBigId(), 1));
        }

        /// <summary>
        /// A null reference throws an SdkException that wraps an ArgumentNullException. Otherwise
        /// the method returns false only when IsNull is set.
        /// </summary>
        private static bool ValidateIntrusionPanelPointOrThrow(IntrusionPanelPoint point)
        {
            if (point == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(point)));
            }

            return !point.IsNull;
        }

        /// <summary>
        /// Seven state type names, all set to Unknown. A new list is built on each call, so a
        /// caller that changes the returned list does not affect later calls.
        /// </summary>
        private static IList<IntrusionPanelPointState> GetDefaultIntrusionPanelPointStates()
        {
            return new List<IntrusionPanelPointState>
            {
                new IntrusionPanelPointState("AlarmStateId", IntrusionPanelPointStateValue.Unknown),
                new IntrusionPanelPointState("DoorLeftOpenedStateId", IntrusionPanelPointStateValue.Unknown),
                new IntrusionPanelPointState("KeypadPanicAlarmStateId", IntrusionPanelPointStateValue.Unknown),
                new IntrusionPanelPointState("FireAlarmStateId", IntrusionPanelPointStateValue.Unknown),
                new IntrusionPanelPointState("FireSupervisionStateId", IntrusionPanelPointStateValue.Unknown),
                new IntrusionPanelPointState("GasAlarmStateId", IntrusionPanelPointStateValue.Unknown),
                new IntrusionPanelPointState("MedicalAlarmStateId", IntrusionPanelPointStateValue.Unknown)
            };
        }
    }
}
