/*
 * Holds four pieces of cached state and converts them to and from a four-element object array.
 * BuildFromObjects reads the slots in the same order that GetObjects writes them, and IsValid
 * reports whether every slot came back non-null.
 */
namespace Solrovia.Emcs.Cache
{
	using System;
	using System.Collections.Generic;

	using Solrovia.Messaging;

	[Serializable]
	public class Snapshot
	{
		#region public Properties

		public ICollection<ShortStatus> SiteStates { get; set; }

		public IDictionary<LogicalAddress, DateTime> HeartbeatData { get; set; }

		public IDictionary<string, CommunicationHardware> BaseStationStates { get; set; }

		public ICollection<ControllerLegacyStatus> LegacyStates { get; set; }

		public bool IsValid => SiteStates != null && HeartbeatData != null && BaseStationStates != null
			&& LegacyStates != null;

		#endregion

		#region public methods

		public object[] GetObjects()
		{
			var snapshotObjects = new object[]
				{
					SiteStates,
					HeartbeatData,
					BaseStationStates,
					LegacyStates
				};

			return snapshotObjects;
		}

		public static Snapshot BuildFromObjects(object[] objectData)
		{
			var snapshotData = new Snapshot();

			// Slot 0 must be a List<ShortStatus>; any other collection type makes the cast yield
			// null, so IsValid turns false. An array shorter than four elements throws.
			snapshotData.SiteStates = objectData[0] as List<ShortStatus>;
			snapshotData.HeartbeatData = objectData[1] as IDictionary<LogicalAddress, DateTime>;
			snapshotData.BaseStationStates = objectData[2] as IDictionary<string, CommunicationHardware>;
			snapshotData.LegacyStates = objectData[3] as ICollection<ControllerLegacyStatus>;

			return snapshotData;
		}

		#endregion
	}
}
