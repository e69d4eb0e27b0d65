/*
 * Keeps property values as live objects in a dictionary keyed by name. Every typed accessor passes
 * through TryGetObject, GetObject or SetObject, so nothing is encoded or decoded on the way in or
 * out. Reads unbox or cast the stored object to the requested type, so the type used to read a
 * property must match the type used to store it. Setting null is ignored, so only RemoveProperty
 * takes a property away.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Solrovia.Serialization.Formatters.Asn1
{
	[Serializable]
	public class ObjectPropertyBag
		: IPropertyBag
	{
		/// <summary>
		/// This dictionary is exposed directly through PropertyLookup, so callers can change its
		/// contents without going through the setters and their null checks.
		/// </summary>
		private Dictionary<string, object> propertyLookup = new Dictionary<string, object>();

		public IDictionary<string, object> PropertyLookup
		{
			get { return propertyLookup; }
		}

		[NonSerialized]
		private static Dictionary<string, Asn1DerFormatter> serializerLookup = null;

		[NonSerialized]
		private static object serializerLock = new object();
		/// <summary>
		/// Creates the cache lazily on the first call and keeps one formatter for each type full
		/// name. The lock makes the check and the insert a single step, so two threads cannot both
		/// add the same key.
		/// </summary>
		internal static Asn1DerFormatter GetFormatter(Type formatterType)
		{
			Asn1DerFormatter serializer = null;

			lock (serializerLock)
			{
				if (serializerLookup == null)
					serializerLookup = new Dictionary<string, Asn1DerFormatter>();

				if (!serializerLookup.TryGetValue(formatterType.FullName, out serializer))
				{
					serializer = new Asn1DerFormatter(formatterType, false, default(StreamingContext));
					serializerLookup.Add(formatterType.FullName, serializer);
				}
			}

			return serializer;
		}

		public bool TryGetByteArray(string propertyName, out byte[] value)
		{
			return TryGetObject<byte[]>(propertyName, out value);
		}

		public byte[] GetByteArray(string propertyName)
		{
			return GetObject<byte[]>(propertyName);
		}

		public void SetByteArray(string propertyName, byte[] value)
		{
			if (value == null)
				return;
			SetObject<byte[]>(propertyName, value);
		}

		public void RemoveProperty(string propertyName)
		{
			// Removing a name that is not present does nothing.
			propertyLookup.Remove(propertyName);
		}

		public bool TryGetInteger(string propertyName, out long value)
		{
			return TryGetObject<long>(propertyName, out value);
		}

		public long GetInteger(string propertyName)
		{
			return GetObject<long>(propertyName);
		}

		public void SetInteger(string propertyName, long value)
		{
			SetObject<long>(propertyName, value);
		}

		public bool TryGetTimeSpan(string propertyName, out TimeSpan value)
		{
			return TryGetObject<TimeSpan>(propertyName, out value);
		}

		public TimeSpan GetTimeSpan(string propertyName)
		{
			return GetObject<TimeSpan>(propertyName);
		}

		public void SetTimeSpan(string propertyName, TimeSpan value)
		{
			SetObject<TimeSpan>(propertyName, value);
		}

		public bool TryGetBoolean(string propertyName, out bool value)
		{
			return TryGetObject<bool>(propertyName, out value);
		}

		public bool GetBoolean(string propertyName)
		{
			return GetObject<bool>(propertyName);
		}

		public void SetBoolean(string propertyName, bool value)
		{
			SetObject<bool>(propertyName, value);
		}

		public bool TryGetString(string propertyName, out string value)
		{
			return TryGetObject<string>(propertyName, out value);
		}

		public string GetString(string propertyName)
		{
			return GetObject<string>(propertyName);
		}

		public void SetString(string propertyName, string value)
		{
			if (value != null)
				SetObject<string>(propertyName, value);
		}

		public bool TryGetDateTime(string propertyName, out DateTime value)
		{
			return TryGetObject<DateTime>(propertyName, out value);
		}

		public void SetDateTime(string propertyName, DateTime value)
		{
			// A default(DateTime) value counts as unset and is not stored, so any value stored
			// earlier under that name is kept.
			if (value != default(DateTime))
				SetObject<DateTime>(propertyName, value);
		}

		public bool TryGetEnum<T>(string propertyName, out T value)
			where T : struct
		{
			return TryGetObject<T>(propertyName, out value);
		}

		public void SetEnum<T>(string propertyName, T value)
			where T : struct
		{
			SetObject<T>(propertyName, value);
		}

		public bool TryGetBitMask<T>(string propertyName, out T value)
			where T : struct
		{
			return TryGetObject<T>(propertyName, out value);
		}

		public void SetBitMask<T>(string propertyName, T value)
			where T : struct
		{
			SetObject<T>(propertyName, value);
		}

		public bool TryGetObject<T>(string propertyName, out T value)
		{
			object obj;
			if (!propertyLookup.TryGetValue(propertyName, out obj))
			{
				value = default(T);
				return false;
			}
			else
			{
				// The cast has to match the stored type exactly. For example, a value stored by
				// SetInteger is a boxed long, so reading it as int throws InvalidCastException.
				value = (T)obj;
				return true;
			}
		}
		
		public T GetObject<T>(string propertyName)
		{
			T value;
			// The found flag is discarded, so a missing name gives default(T): 0 for GetInteger,
			// false for GetBoolean, and null for GetString.
			this.TryGetObject<T>(propertyName, out value);
			return value;
		}

		public void SetObject<T>(string propertyName, T value)
		{
			// Null references and null nullable values are dropped without notice, while
			// non-nullable value types always pass this check.
			if (value == null)
				return;
			propertyLookup[propertyName] = value;
		}
	}
}
