using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Solrovia.Messaging.Status
{
	/// <summary>
	/// Helper class to get the open message enum class from the open enum.
	/// Used by node state conversion class to get the message class from the state.
	/// </summary>
	public static class EventTypeEnumConverter
	{

		/// <summary>
		/// Dictionary of ObjectType to enum type
		/// </summary>
		private static readonly Dictionary<OpenAlveVikType, Type> enumTypesLookup = new Dictionary<OpenAlveVikType, Type>();

		/// <summary>
		/// Volatile, so once it is set, later callers skip the lock and see the finished
		/// dictionary.
		/// </summary>
		private static volatile bool initialized;

		/// <summary>
		/// Initialize the dictionary to have all the enums from the calling assembly.
		/// </summary>
		private static void initialize()
		{
			if (!initialized)
			{
				lock (enumTypesLookup)
				{
					// The flag is set even when no enum was found, so the scan runs at most once.
					if (enumTypesLookup.Count == 0)
					{
						var enumTypes = Assembly.GetCallingAssembly().GetTypes().Where(t => t.IsEnum);
						foreach (var enumType in enumTypes)
						{
							var objectAttribute = enumType.GetCustomAttribute<EventObjectTypeAttribute>();
							if (objectAttribute != null)
							{
								// If two enums carry the same object type, the one scanned later
								// wins.
								enumTypesLookup[objectAttribute.ObjectType] = enumType;
							}
						}
					}
					initialized = true;
				}
			}
		}

		/// <summary>
		/// Get the enum type of the OpenAlveVikType from the lookup dictionary. 
		/// </summary>
		/// <param name="objectType"></param>
		/// <returns></returns>
		public static Type GetEventEnumType(OpenAlveVikType objectType)
		{
			initialize();
			Type returnType;
			enumTypesLookup.TryGetValue(objectType, out returnType);
			// Null for object types without a mapped enum.
			return returnType;
		}

	}
}
