using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging.Status
{
	/// <summary>
	/// Helper class for all the mapping between event types.
	/// Mainly mapping from event enum to bit mask.
	/// Also maps from bit mask to list of event enum that are affect by one or more bits.
	/// </summary>
	public static class EventTypeMapping
	{
		#region private fields
		/// <summary>
		/// Keyed by boxed enum values. Enum equality compares both type and value, so equal numbers
		/// from different enums are separate keys.
		/// </summary>
		private static readonly Dictionary<Enum, EventDetails> mappingLookup = new Dictionary<Enum, EventDetails>();
		private static volatile bool mappingBuilt;
		#endregion

		/// <summary>
		/// Get the event detail for this particular event type.
		/// </summary>
		/// <param name="eventEnum">Recevied Event Type.</param>
		/// <returns></returns>
		public static EventDetails GetEventDetails(Enum eventEnum)
		{
			initialize();
			EventDetails eventDetails;
			mappingLookup.TryGetValue(eventEnum, out eventDetails);
			return eventDetails;
		}

		/// <summary>
		/// Get just the bit mask set for this event type alone.
		/// </summary>
		/// <param name="eventType"></param>
		/// <returns></returns>
		public static ulong GetStatusBit(Enum eventType)
		{
			var eventDetails = GetEventDetails(eventType);

			if (eventDetails != null)
			{
				return eventDetails.SetMask;
			}
			return 0;
		}

		/// <summary>
		/// Get all the event types in a given bit mask, which are in "set" state.
		/// </summary>
		/// <param name="enumType"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public static IEnumerable<Enum> GetSetStates(Type enumType, ulong state)
		{
			if (!enumType.IsEnum)
				throw new ArgumentException("Type was not an enum.", "enumType");
			initialize();
			// Includes any event whose SetMask shares a bit with state. Events with a zero SetMask
			// never appear.
			return mappingLookup.Where(kvp => kvp.Key.GetType() == enumType && (kvp.Value.SetMask & state) != 0).Select(kvp => kvp.Key).ToList();
		}

		/// <summary>
		/// Get all the event types in a given bit mask, which are in "reset" state.
		/// </summary>
		/// <param name="enumType"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public static IEnumerable<Enum> GetResetStates(Type enumType, ulong state)
		{
			if (!enumType.IsEnum)
				throw new ArgumentException("Type was not an enum.", "enumType");
			initialize();
			// Only events that own a bit which is clear in state. Events without a bit are
			// excluded.
			return mappingLookup.Where(kvp => kvp.Key.GetType() == enumType && (kvp.Value.SetMask & state) == 0 && kvp.Value.SetMask != 0).Select(kvp => kvp.Key).ToList();
		}

		/// <summary>
		/// Calculate the bit mask where multiple event types are set one from the 
		/// same enum class.
		/// </summary>
		/// <param name="stateList"></param>
		/// <returns></returns>
		public static ulong SetSetStates(IEnumerable<Enum> stateList)
		{
			// Unknown events are skipped, and an empty list gives 0.
			ulong state = 0;
			initialize();
			foreach (var obj in stateList)
			{
				EventDetails eventDetails;
				if (mappingLookup.TryGetValue(obj, out eventDetails))
				{
					state |= eventDetails.SetMask;
				}
			}
			return state;
		}

		/// <summary>
		/// Get the first attribute of the given type declared on the member.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="member"></param>
		/// <returns></returns>
		public static T GetAttribute<T>(MemberInfo member) where T : Attribute
		{
			var attributes = member.GetCustomAttributes(typeof(T), false);
			if (attributes.Length != 0)
			{
				return (T)attributes[0];
			}
			return null;
		}

		/// <summary>
		/// Build the lookup of event details for the event enums of all known object types.
		/// The set mask and the reset mask of each event are calculated once and stored against the event enum.
		/// </summary>
		private static void buildMappingLookup()
		{
			foreach (OpenAlveVikType objectType in Enum.GetValues(typeof(OpenAlveVikType)))
			{
				var enumType = EventTypeEnumConverter.GetEventEnumType(objectType);

				// Get all the event enums from relevant object types.
				if (enumType == null)
				{
					continue;
				}

				// Obsolete members and names starting with "Unused" get no entry, so GetStatusBit
				// returns 0 for them.
				var fields = enumType
					.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField)
					.Where(eventType => GetAttribute<ObsoleteAttribute>(eventType) == null)
					.Where(eventType => !eventType.Name.StartsWith("Unused"));

				// Add throws on a duplicate key, so each enum type may be reached from only one
				// object type.
				foreach (var member in fields)
				{
					var levelAttribute = GetAttribute<EventLevelAttribute>(member);
					var level = levelAttribute != null ? levelAttribute.EventLevel : EventLevelType.None;

					// Consider only the events which has the bitmask. Ignore the info events
					var statusAttribute = GetAttribute<EventStatusAttribute>(member);
					var statusType = statusAttribute != null ? statusAttribute.EventStatus : EventStatusType.None;

					// See if any children affected.
					var affectChildAttribute = GetAttribute<EventAffectChildrenAttribute>(member);

					bool affectChildren = affectChildAttribute != null;

					var eventType = Enum.Parse(enumType, member.Name) as Enum;

					// First fill up the bit value of this event.
					ulong statusSet = 0;

					// Only members with EventStatusAttribute own a bit. Info events keep a SetMask
					// of 0.
					if (statusType != EventStatusType.None)
						statusSet = calcBitValue(eventType);

					// Now fill up the bit value of this event to reset.
					ulong statusReset = 0;
					var eventAffectsAttributes = member.GetCustomAttributes<EventAffectsAttribute>(false);

					foreach (var eventAffectsAttribute in eventAffectsAttributes)
					{
						// An EventAffects attribute without a type means reset every bit.
						if (eventAffectsAttribute.EventType == null)
							statusReset = UInt64.MaxValue;
						else
						{
							statusReset |= calcBitValue(eventAffectsAttribute.EventType as Enum);
						}
					}

					// construct the dictionary entry
					var eventDetails = new EventDetails
					{
						EventType = eventType,
						ObjectEnum = objectType,
						Level = level,
						StatusType = statusType,
						SetMask = statusSet,
						ResetMask = statusReset,
						AffectsChildren = affectChildren
					};

					// Update the member variable 
					mappingLookup.Add(eventDetails.EventType, eventDetails);
				}
			}
		}

		/// <summary>
		/// Calculate the bit value of the status bit of the individual event type.
		/// </summary>
		/// <param name="eventType"></param>
		/// <returns></returns>
		private static ulong calcBitValue(Enum eventType)
		{
			// The bit index is the count of EventStatus members that come before this member in
			// GetValues order, which sorts by value. Example: A (status), B (none), C (status)
			// gives C bit 1, value 2.
			ulong value = 0UL;
			int defaultInc = 0;

			// Enum type can be any enum type extarcted from different property using in PropertyDescriptior
			Type type = eventType.GetType();
			Array arr = Enum.GetValues(type);

			foreach (Enum item in arr)
			{
				// With duplicate values, the scan stops at the first member equal to the event.
				if (item.CompareTo(eventType) != 0)
				{
					// enum member reference to access attribute value
					FieldInfo member = eventType.GetType().GetField(item.ToString());

					EventStatusAttribute statusAttribute = (EventStatusAttribute)Attribute.GetCustomAttribute(member, typeof(EventStatusAttribute));
					if (statusAttribute != null)
					{
						defaultInc += 1;
					}
				}
				else
				{
					break;
				}
			}

			// Bits 0 to 59 only. A 61st status member throws while the lookup is built.
			if (defaultInc < 60)
			{
				value += (1UL << defaultInc);
			}
			else
			{
				throw new ArgumentException("The bit mask for status has over flowed.");
			}
			return value;
		}

		#region private methods
		/// <summary>
		/// Initialize the map with info from the assembly.
		/// </summary>
		private static void initialize()
		{
			if (!mappingBuilt)
			{
				// The lookup is built under the lock once. After that, the volatile flag lets
				// readers skip the lock.
				lock (mappingLookup)
				{
					if (mappingLookup.Count == 0)
						buildMappingLookup();
					mappingBuilt = true;
				}
			}
		}
		#endregion
	}
}
