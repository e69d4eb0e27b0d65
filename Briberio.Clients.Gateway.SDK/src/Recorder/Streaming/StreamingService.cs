/*
 * Keeps a registry of streaming groups keyed by group ID and hands out string IDs for groups and
 * channels from two counters. Group and channel factories draw the next ID and pass this service
 * into each new object, and the channel factories return null when no profile is given. Only Add
 * writes to the registry and Remove deletes from it. Lookups, data-stream counts and channel
 * status updates all read the registry. Every registry access locks the dictionary instance
 * itself, and the counters use a separate IdLock.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Recorder.Profile;
using Briberio.Clients.Gateway.SDK.Utils;
using System.Collections.Generic;

namespace Briberio.Clients.Gateway.SDK.Recorder.Streaming
{
    /// <summary>
    /// StreamingService class.
    /// </summary>
	public class StreamingService : BaseService
	{
        #region Private

		/// <summary>
		/// Guards both ID counters; it is separate from the dictionary lock, so IDs can be drawn
		/// without holding the registry.
		/// </summary>
		private object IdLock
		{
			get;
			set;
		}

		/// <summary>
		/// Live groups keyed by GroupId; every method below locks this dictionary object itself
		/// before reading or writing it.
		/// </summary>
		private Dictionary<string, StreamingGroup> StreamingGroups
		{
			get;
			set;
		}

        #endregion

        #region Interface

        /// <summary>
        /// Gets the value of maximum realtime data streams.
        /// </summary>
		public int MaximumRealtimeDataStreams
		{
			get;
			internal set;
		}

        /// <summary>
        /// Gets the value of maximum playback data streams.
        /// </summary>
		public int MaximumPlaybackDataStreams
		{
			get;
			internal set;
		}

        /// <summary>
        /// Gets the next group ID.
        /// </summary>
		internal string NextGroupId
		{
			get
			{
				lock (IdLock)
				{
					// Post-increment returns the value before the bump, so the first group ID is
					// "0", then "1". The channel counter is separate, so a group and a channel can
					// both be "0".
					return (CurrentGroupId++).ToString();
				}
			}
		}

		/// <summary>
		/// Gets or sets the current group ID.
		/// </summary>
		private int CurrentGroupId
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the next channel ID.
		/// </summary>
		internal string NextChannelId
		{
			get
			{
				lock (IdLock)
				{
					return (CurrentChannelId++).ToString();
				}
			}
		}

		/// <summary>
		/// Gets or sets the current channel ID.
		/// </summary>
		private int CurrentChannelId
		{
			get;
			set;
		}

		internal StreamingService (SessionContext aSessionContext) : base (aSessionContext)
		{
			this.IdLock = new object ();
			this.StreamingGroups = new Dictionary<string, StreamingGroup>();
		}

        /// <summary>
        /// Creates the playback streaming group.
        /// </summary>
        /// <returns>Returns the playback streaming group.</returns>
		public PlaybackStreamingGroup CreatePlaybackStreamingGroup ()
		{
			// Takes the dictionary lock and then IdLock inside NextGroupId; code that needs both
			// should take them in this same order.
			lock (this.StreamingGroups)
			{
				return new PlaybackStreamingGroup (this, this.NextGroupId);
			}
		}

        /// <summary>
        /// Creates the realtime streaming group.
        /// </summary>
        /// <returns>Returns the realtime streaming group.</returns>
		public RealtimeStreamingGroup CreateRealtimeStreamingGroup ()
		{
			lock (this.StreamingGroups)
			{
				return new RealtimeStreamingGroup (this, this.NextGroupId);
			}
		}

		public VideoStreamingChannel CreateVideoStreamingChannel (CameraNode aCameraProfile,
		                                                          RealtimeStreamingGroup aRealtimeStreamingGroup,
		                                                          PlaybackStreamingGroup aPlaybackStreamingGroup,
		                                                          VideoStreamingType aVideoStreamingType,
		                                                          VideoStreamingFormat aVideoStreamingFormat,
		                                                          Size aPreferredSize)
		{
			// A null profile returns null before NextChannelId is read, so no channel number is
			// used up.
			if (aCameraProfile != null)
			{
				string channelId = this.NextChannelId;
				// Realtime and playback are enabled from the camera profile's capability flags;
				// type, format and size become the channel's starting values.
				return new VideoStreamingChannel (this, aCameraProfile.ProfileId, channelId, aRealtimeStreamingGroup, aPlaybackStreamingGroup,
				                                  aCameraProfile.CanCreateRealtimeStream, aCameraProfile.CanCreatePlaybackStream,
				                                  aVideoStreamingType, aVideoStreamingFormat, aPreferredSize);
			}
			else
			{
				return null;
			}
		}

		public MetadataStreamingChannel CreateMetadataStreamingChannel (DeviceNode aDeviceProfile,
		                                                                RealtimeStreamingGroup aRealtimeStreamingGroup,
		                                                                PlaybackStreamingGroup aPlaybackStreamingGroup,
		                                                                MetadataSource aMetadataSource,
		                                                                MetadataFormat aMetadataFormat)
		{
			if (aDeviceProfile != null)
			{
				string channelId = this.NextChannelId;
				return new MetadataStreamingChannel (this, aDeviceProfile.ProfileId, channelId, 
				                                     aRealtimeStreamingGroup, aPlaybackStreamingGroup,
				                                     aMetadataSource, aMetadataFormat);
			}
			else
			{
				return null;
			}
		}

		internal StreamingGroup GetStreamingGroup (string aGroupId)
		{
			lock (this.StreamingGroups)
			{
				// A null or unregistered ID gives null rather than throwing.
				return (aGroupId != null && this.StreamingGroups.ContainsKey (aGroupId)) ? this.StreamingGroups [aGroupId] : null;
			}
		}

        /// <summary>
        /// Gets the data stream count.
        /// </summary>
        /// <returns>Returns the data stream count.</returns>
        /// <param name="aStreamingMode">A streaming mode.</param>
		public int GetDataStreamCount (StreamingMode aStreamingMode)
		{
			int count = 0;

			lock (this.StreamingGroups)
			{
				foreach (StreamingGroup streamingGroup in this.StreamingGroups.Values)
				{
					// Only groups in the requested mode count, and only their Data streams; for
					// example, realtime groups with 2 and 3 data streams give 5, and an empty
					// registry gives 0.
					if (streamingGroup.StreamingMode == aStreamingMode)
					{
						count += streamingGroup.GetStreamCount (StreamingContent.Data);
					}
				}

				return count;
			}
		}

		internal void OnChannelStatusChanged (DeviceChannelStatus aChannelStatus)
		{
			lock (this.StreamingGroups)
			{
				// Group handlers run while the dictionary lock is held; a handler that calls Add
				// or Remove would change the dictionary during this foreach, which throws.
				foreach (StreamingGroup streamingGroup in this.StreamingGroups.Values)
				{
					streamingGroup.OnChannelStatusChanged (aChannelStatus);
				}
			}
		}

		internal bool Add (StreamingGroup aStreamingGroup)
		{
			lock (this.StreamingGroups)
			{
				// A null group or an ID already present returns false and leaves the existing
				// entry in place.
				if (aStreamingGroup != null && !this.StreamingGroups.ContainsKey (aStreamingGroup.GroupId))
				{
					this.StreamingGroups [aStreamingGroup.GroupId] = aStreamingGroup;
					return true;
				}

				return false;
			}
		}

		internal bool Remove (StreamingGroup aStreamingGroup)
		{
			lock (this.StreamingGroups)
			{
                // Returns false for null or for an ID that is not registered.
                return (aStreamingGroup != null) ? this.StreamingGroups.Remove(aStreamingGroup.GroupId) : false;
			}
		}

        #endregion
    }
}
