/*
 * Stores each property as encoded bytes in a dictionary whose key comes from the property name's
 * string hash code. Typed setters encode values with Asn1Der, or pass arbitrary objects through a
 * per-type Asn1DerFormatter taken from a static cache. Typed getters fetch the bytes with
 * TryGetByteArray and decode them the matching way. The names themselves are not stored, so two
 * names with the same hash share one slot. A value can only be found again while
 * string.GetHashCode returns the same number for that name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Solrovia.Serialization.Formatters.Asn1
{
	[Serializable]
	public class PropertyBag
		: IPropertyBag
	{
		/// <summary>
		/// This dictionary is exposed through PropertyLookup, so callers can see or replace the raw
		/// encoded bytes under each hashed key.
		/// </summary>
		private Dictionary<long, byte[]> propertyLookup = new Dictionary<long, byte[]>();

		public IDictionary<long, byte[]> PropertyLookup
		{
			get { return propertyLookup; }
		}

		[NonSerialized]
		private static Dictionary<string, Asn1DerFormatter> serializerLookup = null;

		[NonSerialized]
		private static object serializerLock = new object();
		/// <summary>
		/// Creates the cache lazily and keeps one formatter for each type full name. The lock keeps
		/// concurrent callers from adding the same key twice.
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
			byte[] val;
			// The hash is cast to uint before it is widened, so keys stay between 0 and
			// 4294967295. For example, a hash of -1 is stored under 4294967295, and every accessor
			// has to apply the same cast to find it.
			if (!propertyLookup.TryGetValue((uint)propertyName.GetHashCode(), out val))
			{
				value = null;
				return false;
			}
			else
			{
				value = val;
				return true;
			}
		}

		public byte[] GetByteArray(string propertyName)
		{
			byte[] value;
			// A missing name leaves value null, and that null is returned.
			propertyLookup.TryGetValue((uint)propertyName.GetHashCode(), out value);
			return value;
		}

		public void SetByteArray(string propertyName, byte[] value)
		{
			if (value == null)
				return;
			// This uses the same unsigned-hash key as the readers, so a value written here can be
			// found by them.
			long hashCode = (uint)propertyName.GetHashCode();
			if (propertyLookup.ContainsKey(hashCode))
			{
				propertyLookup[hashCode] = value;
			}
			else
			{
				propertyLookup.Add(hashCode, value);
			}
		}

		public void RemoveProperty(string propertyName)
		{
			long hashCode = (uint)propertyName.GetHashCode();
			if (propertyLookup.ContainsKey(hashCode))
			{
				propertyLookup.Remove(hashCode);
			}
		}

		public bool TryGetInteger(string propertyName, out long value)
		{
			byte[] propertyValue;
			bool found = TryGetByteArray(propertyName, out propertyValue);
			// The whole stored array is passed to ReadInteger along with its length.
			if (found)
				value = Asn1Der.ReadInteger(propertyValue, propertyValue.Length);
			else
				value = 0;
			return found;
		}

		public long GetInteger(string propertyName)
		{
			long value;
			TryGetInteger(propertyName, out value);
			return value;
		}

		public void SetInteger(string propertyName, long value)
		{
			SetByteArray(propertyName, Asn1Der.GetBytes(value));
		}

		public bool TryGetTimeSpan(string propertyName, out TimeSpan value)
		{
			long tValue;
			if (!TryGetInteger(propertyName, out tValue))
			{
				value = default(TimeSpan);
				return false;
			}
			else
			{
				// A TimeSpan is stored as its tick count through SetInteger, so TryGetInteger on
				// the same name returns the raw ticks.
				value = new TimeSpan(tValue);
				return true;
			}
		}

		public TimeSpan GetTimeSpan(string propertyName)
		{
			return new TimeSpan(GetInteger(propertyName));
		}

		public void SetTimeSpan(string propertyName, TimeSpan value)
		{
			SetInteger(propertyName, value.Ticks);
		}

		public bool TryGetBoolean(string propertyName, out bool value)
		{
			byte[] propertyValue;
			bool found = TryGetByteArray(propertyName, out propertyValue);
			if (found)
				value = Asn1Der.ReadBoolean(propertyValue);
			else
				value = false;
			return found;
		}

		public bool GetBoolean(string propertyName)
		{
			bool value;
			TryGetBoolean(propertyName, out value);
			return value;
		}

		public void SetBoolean(string propertyName, bool value)
		{
			SetByteArray(propertyName, Asn1Der.GetBytes(value));
		}

		public bool TryGetString(string propertyName, out string value)
		{
			byte[] propertyValue;
			bool found = TryGetByteArray(propertyName, out propertyValue);
			if (found)
				value = Asn1Der.ReadString(propertyValue, propertyValue.Length, UniversalType.VisibleString);
			else
				value = null;
			return found;
		}

		public string GetString(string propertyName)
		{
			string value;
			TryGetString(propertyName, out value);
			return value;
		}

		public void SetString(string propertyName, string value)
		{
			if (value != null)
				SetByteArray(propertyName, Asn1Der.GetBytes(value, UniversalType.VisibleString));
		}

		public bool TryGetDateTime(string propertyName, out DateTime value)
		{
			byte[] propertyValue;
			bool found = TryGetByteArray(propertyName, out propertyValue);
			// Only Ticks are stored, so Kind is lost and every value read back is marked Utc. A
			// Local time is not converted, only relabelled.
			value = (found) ? new DateTime(Asn1Der.ReadInteger(propertyValue, propertyValue.Length), DateTimeKind.Utc) : default(DateTime);
			return found;
		}

		public void SetDateTime(string propertyName, DateTime value)
		{
			// A default(DateTime) value is treated as unset, so it is neither stored nor allowed
			// to overwrite an earlier value.
			if (value != default(DateTime))
				SetByteArray(propertyName, Asn1Der.GetBytes(value.Ticks));
		}

		public bool TryGetEnum<T>(string propertyName, out T value)
			where T : struct
		{
			byte[] propertyValue;
			bool found = TryGetByteArray(propertyName, out propertyValue);
			if (found)
			{
				long intValue = Asn1Der.ReadUnsignedInteger(propertyValue, propertyValue.Length);
				// Verify that the integer value is a valid enum value
				if (!Enum.IsDefined(typeof(T), Enum.ToObject(typeof(T), intValue)))
				{
					// If the decoded number is not a defined member, for example a combined flags
					// value, the method reports not found even though bytes exist.
					found = false;
					value = default(T);
				}
				else
					value = (T)Enum.ToObject(typeof(T), intValue);
			}
			else
				value = default(T);
			return found;
		}

		public void SetEnum<T>(string propertyName, T value)
			where T : struct
		{
			// Enum.ToObject followed by Convert.ToInt64 turns any underlying enum type into a
			// long. A ulong value above long.MaxValue makes Convert throw OverflowException.
			long intValue = Convert.ToInt64(Enum.ToObject(typeof(T), value));
			SetByteArray(propertyName, Asn1Der.GetBytes(intValue));
		}

		public bool TryGetBitMask<T>(string propertyName, out T value)
			where T : struct
		{
			byte[] propertyValue;
			bool found = TryGetByteArray(propertyName, out propertyValue);
			if (found)
			{
				// There is no IsDefined check here, so a combination such as 1 | 4 comes back as 5
				// without being rejected.
				long intValue = Asn1Der.ReadUnsignedInteger(propertyValue, propertyValue.Length);
				value = (T)Enum.ToObject(typeof(T), intValue);
			}
			else
				value = default(T);
			return found;
		}

		public void SetBitMask<T>(string propertyName, T value)
			where T : struct
		{
			// Bit masks use the same integer encoding as enums, so a stored mask can be read by
			// either TryGetEnum or TryGetBitMask.
			this.SetEnum<T>(propertyName, value);
		}

		public bool TryGetObject<T>(string propertyName, out T value)
		{
			byte[] propertyValue;
			bool found = TryGetByteArray(propertyName, out propertyValue);
			if (found)
			{
				using (MemoryStream strm = new MemoryStream(propertyValue))
				{
					// The formatter is chosen by the requested T, so the bytes must have been
					// written with the same T. A result of another type makes the cast throw.
					value = (T)GetFormatter(typeof(T)).Deserialize(strm);
				}
			}
			else
				value = default(T);
			return found;
		}

		public T GetObject<T>(string propertyName)
		{
			T value;
			this.TryGetObject<T>(propertyName, out value);
			return value;
		}

		public void SetObject<T>(string propertyName, T value)
		{
			// Null is ignored instead of clearing the slot; RemoveProperty clears it.
			if (value == null)
				return;
			using (MemoryStream strm = new MemoryStream())
			{
				IFormatter formatter = GetFormatter(typeof(T));
				formatter.Serialize(strm, value);
				// ToArray returns only the written data, and that array is stored.
				SetByteArray(propertyName, strm.ToArray());
			}
		}
	}
}
