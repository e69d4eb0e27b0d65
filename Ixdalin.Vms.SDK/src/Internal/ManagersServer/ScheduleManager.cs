/*
 * Serves schedule lookups and state queries. Id, name, list and initial-state requests go to a
 * schedule-typed DeviceManagerHelper, while activity checks, recording and task schedule lists and
 * state transitions go to the schedule SDK service. Each public call runs inside the inherited
 * Execute wrapper, and service ids are turned into Schedule handles from their device and server
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
	internal class ScheduleManager : DeviceManager, IScheduleManager
	{
		private readonly IScheduleManagerSdkService scheduleManagerSdkService;
		private readonly DeviceManagerHelper<Schedule> scheduleDeviceManagerHelper;

		internal ScheduleManager(
			IDeviceManagerSdkService deviceManagerSdkService,
			ISystemInformationManagerSdkService systemInformationManagerSdkService,
			IScheduleManagerSdkService scheduleManagerSdkService,
			IEventManagerSdkService eventManagerSdkService,
			IEventDispatcher eventDispatcher) 
			: base (
			systemInformationManagerSdkService,
			deviceManagerSdkService, 
			eventManagerSdkService,
			eventDispatcher)
		{
			this.scheduleManagerSdkService = scheduleManagerSdkService;
			// The helper is bound to DeviceType.Schedule and given a factory that builds a
			// Schedule from a BigId's device and server ids.
			this.scheduleDeviceManagerHelper = new DeviceManagerHelper<Schedule>(
				systemInformationManagerSdkService,
				deviceManagerSdkService,
				eventManagerSdkService,
				eventDispatcher,
				DeviceType.Schedule,
				bigId => new Schedule(bigId.DeviceId, bigId.ServerId));
		}

		public Schedule GetScheduleById(Guid id)
		{
			return Execute(() => scheduleDeviceManagerHelper.GetDeviceById(id));
		}

		public Schedule GetScheduleByName(string name)
		{
			return Execute(() => scheduleDeviceManagerHelper.GetDeviceByName(name));
		}

		public IList<DeviceInfo<Schedule>> GetScheduleInfoList()
		{
			return Execute(() => scheduleDeviceManagerHelper.GetDeviceInfoList());
		}

		public override void GetInitialStates()
		{
			Execute(() => scheduleDeviceManagerHelper.GetInitialStates());
		}

		public bool IsScheduleActive(Schedule schedule)
		{
				return Execute(() => scheduleManagerSdkService.IsScheduleActive(schedule.ToBigId()));
		}

		public Schedule[] GetAllSchedules()
		{
			// Builds the array from the helper's full info list, keeping only each entry's Device
			// handle.
			return Execute(() => scheduleDeviceManagerHelper.GetDeviceInfoList().Select(s => s.Device).ToArray());
		}

		public Schedule[] GetRecordingSchedules()
		{
			// Each id from the service becomes a new Schedule handle, and ToArray materialises the
			// result inside Execute.
			return Execute(() => scheduleManagerSdkService.GetRecordingSchedules().Select(i => new Schedule(i.DeviceId, i.ServerId)).ToArray());
		}

		public Schedule[] GetTaskSchedules()
		{
			return Execute(() => scheduleManagerSdkService.GetTaskSchedules().Select(i => new Schedule(i.DeviceId, i.ServerId)).ToArray());
		}

		public IEnumerable<ScheduleStateTransition> GetScheduleStateTransitions(string scheduleName)
		{
			// Select is deferred, so each transition is converted when the caller enumerates, not
			// inside Execute; any type other than ToInactive maps to ToActive.
			return Execute(() => 
				scheduleManagerSdkService.GetScheduleStateTransitions(scheduleName)
				.Select(s => new ScheduleStateTransition(scheduleName, s.TransitionTimeUtc.ToLocalTime(),
					(s.TransitionType == TransitionType.ToInactive) ? ScheduleStateTransitionType.ToInactive : ScheduleStateTransitionType.ToActive)));
		}

		public IEnumerable<ScheduleStateTransition> GetScheduleStateTransitionsUtc(string scheduleName)
		{
			// Same as GetScheduleStateTransitions, but keeps TransitionTimeUtc unchanged instead
			// of converting it to local time.
			return Execute(() =>
				scheduleManagerSdkService.GetScheduleStateTransitions(scheduleName)
				.Select(s => new ScheduleStateTransition(scheduleName, s.TransitionTimeUtc,
					(s.TransitionType == TransitionType.ToInactive) ? ScheduleStateTransitionType.ToInactive : ScheduleStateTransitionType.ToActive)));
		}
	}
}
