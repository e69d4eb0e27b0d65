/*
 * Declares a store of named properties with typed accessors. Each kind of value has a Try form
 * that reports whether the name was present, along with a Set and, for most kinds, a plain Get. In
 * the implementations shown, a plain Get returns the type's default when the name is missing, and
 * setting null does nothing.
 */
using System;

namespace Solrovia.Serialization.Formatters.Asn1
{
	public interface IPropertyBag
	{
		bool TryGetByteArray(string propertyName, out byte[] value);
		byte[] GetByteArray(string propertyName);
		void SetByteArray(string propertyName, byte[] value);
		void RemoveProperty(string propertyName);
		bool TryGetInteger(string propertyName, out long value);
		long GetInteger(string propertyName);
		void SetInteger(string propertyName, long value);
		bool TryGetTimeSpan(string propertyName, out TimeSpan value);
		TimeSpan GetTimeSpan(string propertyName);
		void SetTimeSpan(string propertyName, TimeSpan value);
		bool TryGetBoolean(string propertyName, out bool value);
		bool GetBoolean(string propertyName);
		void SetBoolean(string propertyName, bool value);
		bool TryGetString(string propertyName, out string value);
		string GetString(string propertyName);
		void SetString(string propertyName, string value);
		/// <summary>
		/// DateTime has no plain Get, so callers read it through TryGetDateTime.
		/// </summary>
		bool TryGetDateTime(string propertyName, out DateTime value);
		void SetDateTime(string propertyName, DateTime value);
		bool TryGetEnum<T>(string propertyName, out T value) where T : struct;
		void SetEnum<T>(string propertyName, T value) where T : struct;
		/// <summary>
		/// Bit masks are kept separate from enums because PropertyBag checks enum values against
		/// the defined members, while combined flag values skip that check.
		/// </summary>
		bool TryGetBitMask<T>(string propertyName, out T value) where T : struct;
		void SetBitMask<T>(string propertyName, T value) where T : struct;
		/// <summary>
		/// The generic object accessors are the fallback for types that have no dedicated method.
		/// </summary>
		bool TryGetObject<T>(string propertyName, out T value);
		T GetObject<T>(string propertyName);
		void SetObject<T>(string propertyName, T value);
	}
}
