/*
 * Manages alarms and the receivers that get them. Queries and state changes go to the alarm SDK
 * service, while the alarm list and live notifications come from the alarm dispatcher. Receivers
 * live in a capped set that is locked on itself. The dispatcher subscription is switched on when
 * the first receiver is added and off when the last one leaves. The constructor hooks
 * OnAlarmsReceived once, and that handler fans each incoming batch out to a snapshot of the
 * receivers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.Helpers;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    internal class AlarmManager : SdkManagerBase, IAlarmManager, IReceiverController
    {
        private readonly ISdkLogger sdkLogger;
        private readonly IAlarmDispatcher alarmDispatcher;
        private readonly IAlarmManagerSdkService alarmManagerService;
        /// <summary>
        /// A HashSet, so registering the same receiver twice keeps a single entry, and Register
        /// still returns true.
        /// </summary>
        private readonly HashSet<AlarmReceiver> alarmListeners = new HashSet<AlarmReceiver>();
        /// <summary>
        /// Register refuses new receivers once ten are held; for example, the eleventh call returns
        /// false and leaves the set unchanged.
        /// </summary>
        private const int MaxCountAlarmListeners = 10;

        internal AlarmManager(IAlarmManagerSdkService alarmManagerService, ISdkLogger sdkLogger, IAlarmDispatcher alarmDispatcher)
        {
            this.sdkLogger = sdkLogger;
            this.alarmDispatcher = alarmDispatcher;
            this.alarmManagerService = alarmManagerService;
            this.alarmDispatcher.AlarmsReceived += OnAlarmsReceived;
        }

        public bool IsAlarmListEmpty()
        {
            // The service reports whether alarms exist, so its answer is negated. The None filter
            // excludes no alarm types.
            return Execute(() => !alarmManagerService.ContainsAlarms((int) ServerSdkContracts.AlarmListExcludeFilter.None));
        }

        public bool IsAlarmListEmpty(FilterAlarmType filter)
        {
            return Execute(() => !alarmManagerService.ContainsAlarms((int) filter.ToAlarmExcludeFilter()));
        }

        public IEnumerable<AlarmData> GetAlarms()
        {
            return Execute(() => alarmDispatcher.GetAlarms());
        }

        public bool Register(AlarmReceiver alarmReceiver)
        {
            // The null check runs outside Execute, so it throws directly instead of going through
            // Execute's handling.
            if(alarmReceiver == null)
            { 
                throw new SdkException(new ArgumentNullException(nameof(alarmReceiver)));
            }

            return Execute(() =>
            {
                lock (alarmListeners)
                {
                    if (alarmListeners.Count >= MaxCountAlarmListeners)
                    {
                        return false;
                    }

                    // Subscribe is called only when the set goes from empty to one receiver, so
                    // the dispatcher is subscribed at most once.
                    if (!alarmListeners.Any())
                    {
                        alarmDispatcher.Subscribe();
                    }

                    alarmListeners.Add(alarmReceiver);
                }

                return true;
            });
        }

        public bool Unregister(AlarmReceiver alarmReceiver)
        {
            return Execute(() =>
            {
                lock (alarmListeners)
                {
                    if (!alarmListeners.Contains(alarmReceiver))
                    {
                        return false;
                    }

                    alarmListeners.Remove(alarmReceiver);
                    // Removing the last receiver unsubscribes, which mirrors Register.
                    if (!alarmListeners.Any())
                    {
                        alarmDispatcher.Unsubscribe();
                    }
                }

                return true;
            });
        }

        public ChangeStateResult Accept(AlarmData alarmData)
        {
            return Execute(() => TryChangeAlarmState(alarmData, ServerSdkContracts.AlarmLifeCycleState.Accepted));
        }

        public ChangeStateResult Clear(AlarmData alarmData)
        {
            return Execute(() => TryChangeAlarmState(alarmData, ServerSdkContracts.AlarmLifeCycleState.Cleared));
        }

        public ChangeStateResult Unaccept(AlarmData alarmData)
        {
            // Unaccept moves the alarm back to the Active life-cycle state.
            return Execute(() => TryChangeAlarmState(alarmData, ServerSdkContracts.AlarmLifeCycleState.Active));
        }

        public EventData GetTriggeringEventData(AlarmData alarmData)
        {
            return Execute(() =>
            {
                var triggeringEvent = alarmManagerService.GetTriggeringEventData(alarmData.AlarmId.CreateBigId(alarmData.ServerId));
                if (triggeringEvent == null)
                {
                    return null;
                }

                return triggeringEvent.ToEventData();
            });
        }

        public void UnregisterAllReceivers()
        {
            List<AlarmReceiver> registeredReceivers;

            lock (alarmListeners)
            {
                // The set is copied under the lock because Unregister takes the same lock for each
                // receiver.
                registeredReceivers = alarmListeners.ToList();
            }

            foreach (var receiver in registeredReceivers)
            {
                Unregister(receiver);
            }
        }

        private void OnAlarmsReceived(IEnumerable<AlarmData> alarms)
        {
            AlarmReceiver[] listenersCopy;

            lock (alarmListeners)
            {
                // The handler copies the receivers so their callbacks run outside the lock. That
                // lets a callback call Register or Unregister without blocking.
                listenersCopy = alarmListeners.ToArray();
            }

            foreach (var listener in listenersCopy)
            {
                // The try wraps each receiver separately. If one receiver throws, it is logged and
                // the others still get the batch, but that receiver misses the rest of the alarms
                // in that batch.
                try
                {
                    foreach (var alarm in alarms)
                    {
                        listener.OnAlarm(alarm);
                    }
                }
                catch (Exception err)
                {
                    LogException(err);
                }
            }
        }

        private ChangeStateResult TryChangeAlarmState(AlarmData alarmData, ServerSdkContracts.AlarmLifeCycleState state)
        {
            // The alarm id is carried in the BigId's DeviceId field. The service's raw result is
            // converted to an enum and then to the SDK ChangeStateResult.
            return
                alarmManagerService.TryChangeAlarmState(new BigId { DeviceId = alarmData.AlarmId, ServerId = alarmData.ServerId }, (int) state)
                    .ConvertToChangeAlarmStateResultEnum()
                    .ToChangeStateResult();
        }

        private void LogException(Exception ex)
        {
            // With no logger the exception is dropped silently.
            sdkLogger?.WriteLog("Internal exception in AlarmManager", ex);
        }
    }
}
