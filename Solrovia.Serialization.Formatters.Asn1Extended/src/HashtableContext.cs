/*
 * Answers integer-keyed lookups from two maps supplied by the caller, one holding types and one
 * holding key objects, and returns null for a missing key instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Solrovia.Serialization.Formatters.Asn1
{
	public class HashtableContext
	{
		private readonly IDictionary<int, Type> typeLookup;
		private readonly IDictionary<int, object> keyLookup;

		public HashtableContext(
			IDictionary<int, Type> typeLookup,
			IDictionary<int, object> keyLookup
			)
		{
			// The dictionaries are stored by reference, so later changes the caller makes to them
			// show up here.
			this.typeLookup = typeLookup;
			this.keyLookup = keyLookup;
		}

		public Type GetType(int key)
		{
			Type type;
			if (typeLookup.TryGetValue(key, out type))
			{
				return type;
			}
			return null;
		}

		public object GetKeyObject(int key)
		{
			object obj;
			if (keyLookup.TryGetValue(key, out obj))
			{
				return obj;
			}
			return null;
		}
	}
}
