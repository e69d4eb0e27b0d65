/*
 * Carries one typed value inside a JSON message. Setting Value records a type tag in Type when
 * none is set yet. Reading Value uses that tag to turn the raw stored object back into a .NET
 * value, since after JSON deserialization it may be a JArray or JObject. Byte arrays travel as
 * Base64 text.
 */
using System;
using System.Collections.Generic;
using DataWriterReaderLib.Printing;
using DataWriterSelfUILib;
using Newtonsoft.Json.Linq;

namespace DataWriterEngineLib
{
	public class DWParamTyped
	{
		public string Type { get; set; }
		/// <summary>
		/// The setter infers a tag only when Type is empty, so a tag assigned before Value is kept
		/// as it is.
		/// </summary>
		public object Value
		{
			get
			{
				if (Type == "byte[]")
				{
					return Convert.FromBase64String((string)_value);
				}

				if (_value != null && (_value.GetType() == typeof(JArray) || _value.GetType() == typeof(JObject)))
				{
					if (_value is JArray)
					{
						JArray a = _value as JArray;
						switch (Type)
						{
							case "TaskInfo[]": return a.ToObject<TaskInfo[]>();
							case "SessionInfo[]": return a.ToObject<SessionInfo[]>();
							case "ServiceInfo[]": return a.ToObject<ServiceInfo[]>();
							case "FieldValue[]": return a.ToObject<FieldValue[]>();
							// Number arrays come back as long[] whatever their original element
							// type, e.g. an int[] {1, 2} reads back as long[] {1, 2}.
							case "number[]": return a.ToObject<long[]>();
							case "string[]": return a.ToObject<string[]>();
							case "PrintingEngineConfig": return a.ToObject<PrintingEngineConfig>();
							default: break;
						}
					}
					else if (_value is JObject)
					{
						JObject o = _value as JObject;
						switch (Type)
						{
							case "PrintingEngineConfig": return o.ToObject<PrintingEngineConfig>();
							// Matches the tag the setter falls back to for a Dictionary<string,
							// string>, whose Type.Name is "Dictionary`2".
							case "Dictionary`2": return o.ToObject<Dictionary<string, string>>();
							default: break;
						}
					}
				}

				return _value;
			}
			set
			{
				// Clearing the value also clears the tag, so a later assignment infers a fresh
				// one.
				if (value == null)
				{
					Type = string.Empty;
					_value = null;
					return;
				}

				_value = value;
				if (string.IsNullOrEmpty(Type))
				{
					// bool is tested before IsPrimitive because bool is itself primitive and would
					// otherwise be tagged "number".
					if (value is bool)
					{
						Type = "bool";
					}
					else if (value.GetType().IsPrimitive)
					{
						Type = "number";
					}
					else if (value is string)
					{
						Type = "string";
					}
					else if (value.GetType() == typeof(byte[]))
					{
						Type = "byte[]";
						// Kept as Base64 text so it serializes as a JSON string; the getter
						// decodes it.
						_value = Convert.ToBase64String((byte[])value);
					}
					else if (value.GetType().IsArray && ((value.GetType().GetElementType().IsPrimitive) || (value.GetType().GetElementType().IsEnum)))
					{
						Type = "number[]";
					}
					else if (value.GetType() == typeof(string[]))
					{
						Type = "string[]";
					}
					else if (value.GetType() == typeof(PrintingEngineConfig))
					{
						Type = "PrintingEngineConfig";
					}
					else
					{
						Type = value.GetType().Name;
					}
				}
			}
		}

		private object _value;
	}
}
