/*
 * Creates export channels and keeps a registry of exports that have been started, keyed by
 * ExportId. A channel enters the registry when its ExportMedia runs and leaves it when it is
 * notified of completion. GetMediaExportChannel finds a channel by its id. Every registry access
 * holds a lock on the dictionary, so these calls can come from different threads.
 */
using System;
using System.Collections.Generic;
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.Common;

namespace Briberio.Clients.Gateway.SDK.Recorder.MediaExport
{
    /// <summary>
    /// Service class for media exporting.
    /// </summary>
    public class MediaExportService : BaseService
    {
        /// <summary>
        /// Maps ExportId to channel; every read and write is done under lock(MediaExports).
        /// </summary>
        private Dictionary<string,MediaExportChannel> MediaExports;

        internal MediaExportService(SessionContext aSessionContext)
            : base(aSessionContext)
        {
            MediaExports = new Dictionary<string, MediaExportChannel>();
        }

        /// <summary>
        /// Creates a new media export channel. Use this method to create an <see cref="MediaExportChannel"/> instance.
        /// </summary>
        /// <returns>a new media export channel</returns>
        public MediaExportChannel CreateMediaExportChannel()
        {
            // The new channel is not registered here; only its ExportMedia call adds it.
            return new MediaExportChannel(this);
        }

        internal MediaExportChannel GetMediaExportChannel(String aMediaExportId)
        {
            // Returns null for an id that is not registered.
            lock (MediaExports)
                return MediaExports.ContainsKey(aMediaExportId) ? MediaExports[aMediaExportId] : null;
        }

        internal Boolean Add(MediaExportChannel aMediaExportChannel)
        {
            lock (MediaExports)
            {
                // A null channel or an id that is already present returns false and keeps the
                // existing entry.
                if (aMediaExportChannel != null && !MediaExports.ContainsKey(aMediaExportChannel.ExportId))
                {
                    MediaExports[aMediaExportChannel.ExportId] = aMediaExportChannel;
                    return true;
                }
                return false;
            }
        }

        internal Boolean Remove(MediaExportChannel aMediaExportChannel)
        {
            // A null channel returns false, and Dictionary.Remove also returns false when the id
            // is not present.
            lock (MediaExports)
                return aMediaExportChannel != null ? MediaExports.Remove(aMediaExportChannel.ExportId) : false;
        }
    }
}
