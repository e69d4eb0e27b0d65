using System;
using System.Collections.Generic;
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Recorder.Profile;

namespace Briberio.Clients.Gateway.SDK.Recorder.PtzCamera
{
    /// <summary>
    /// Defines the ptz camera service.
    /// </summary>
    public class PtzCameraService : BaseService
    {
        /// <summary>
        /// Ptz channel collection.
        /// </summary>
        private Dictionary<String, PtzCameraChannel> PtzChannels { get; set; }

        /// <summary>
        /// Initializes new instance of the <see cref="PtzCameraService"/> class.
        /// </summary>
        internal PtzCameraService(SessionContext aSessionContext) :
            base(aSessionContext)
        {
            PtzChannels = new Dictionary<string, PtzCameraChannel>();
        }

        /// <summary>
        /// Creats a ptz camera channel.
        /// </summary>
        /// <returns></returns>
        public PtzCameraChannel CreatePtzCameraChannel(PtzCameraNode aCamera)
        {
            // Returns null for a null camera; the channel registers itself in its constructor, so
            // no separate Add call is needed.
            return aCamera != null ? new PtzCameraChannel(this, aCamera.ProfileId) : null;
        }

        /// <summary>
        /// Gets ptz camera for given profile id.
        /// </summary>
        /// <param name="aProfileId"></param>
        internal PtzCameraChannel GetPtzCameraChannel(String aProfileId)
        {
            lock (PtzChannels)
            {
                // Lookup by profile id under the lock; an unknown id gives null rather than an
                // exception.
                return PtzChannels.ContainsKey(aProfileId) ? PtzChannels[aProfileId] : null;
            }
        }

        /// <summary>
        /// Adds channel to service.
        /// </summary>
        /// <param name="aPtzCameraChannel"></param>
        internal bool Add(PtzCameraChannel aPtzCameraChannel)
        {
            lock (PtzChannels)
            {
                // An existing entry is never replaced, so the first channel for a profile id stays
                // registered until removed; returns false for null or a duplicate.
                if (aPtzCameraChannel != null && !PtzChannels.ContainsKey(aPtzCameraChannel.ProfileId))
                {
                    PtzChannels[aPtzCameraChannel.ProfileId] = aPtzCameraChannel;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Checks if ptz camera is contained by service.
        /// </summary>
        /// <param name="aPtzCameraChannel"></param>
        /// <returns></returns>
        internal bool Contains(PtzCameraChannel aPtzCameraChannel)
        {
            lock (PtzChannels)
            {
                // Compares values, so it is true only for the registered instance, not for another
                // channel with the same profile id.
                return aPtzCameraChannel != null && PtzChannels.ContainsValue(aPtzCameraChannel);
            }
        }

        internal bool Remove(PtzCameraChannel aPtzCameraChannel)
        {
            lock (PtzChannels)
            {
                // Removes by profile id, so removing a channel that was never registered can drop
                // the channel that was registered under the same id.
                return aPtzCameraChannel != null ? PtzChannels.Remove(aPtzCameraChannel.ProfileId) : false;
            }
        }

        /// <summary>
        /// Event handler for device status notification.
        /// </summary>
        /// <param name="aChannelStatus"></param>
        internal void OnChannelStatusChanged(DeviceChannelStatus aChannelStatus)
        {
            lock (PtzChannels)
            {
                // Handlers run while the lock is held, so a handler that calls Add or Remove on
                // this service from the same thread changes the dictionary during enumeration and
                // throws.
                foreach (PtzCameraChannel ptzCamera in PtzChannels.Values)
                {
                    ptzCamera.NotifyDeviceChannelStatusEvent(aChannelStatus);
                }
            }
        }
    }
}
