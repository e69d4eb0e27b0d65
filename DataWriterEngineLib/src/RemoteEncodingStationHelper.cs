/*
 * Translates between wire form, where field types, steps and message types arrive as enum-name
 * strings, and the station view interfaces.
 */
using System;
using DataWriterReaderLib.Printing;
using DataWriterSelfUILib;

namespace DataWriterEngineLib
{
	public static class RemoteEncodingStationHelper
	{
		public const string SRVPROP_SWVERSION = "swversion";
		public const string SRVPROP_SERVERNAME = "servername";
		public const string SRVPROP_COMPANYNAME = "companyname";
		public const string SRVPROP_COMPANYWEBSITE = "companywebsite";
		public const string SRVPROP_COMPANYLOGOURI = "companylogouri";
		

		/// <summary>
		/// Numbers are tested first and byte arrays next; everything else is treated as a string.
		/// </summary>
		public static EncodingFieldType GetFieldType(object value)
		{
			if (FieldHelper.IsNumber(value))
			{
				return EncodingFieldType.Number;
			}
			else if (value is byte[])
			{
				return EncodingFieldType.ByteArray;
			}
			else
			{
				return EncodingFieldType.String;
			}
		}

		public static string GetFieldStringValue(object value)
		{
			return FieldHelper.GetFieldStringValue(value);
		}

		public static object GetFieldObjectValue(WSValue value)
		{
			return GetFieldObjectValue(value.Type, value.Value);
		}

		/// <summary>
		/// The type string must be an exact EncodingFieldType name, or Enum.Parse throws. Number
		/// values are parsed as ulong, ByteArray as byte[], and all others as string.
		/// </summary>
		public static object GetFieldObjectValue(string type, string value)
		{
			var t = (EncodingFieldType)Enum.Parse(typeof(EncodingFieldType), type);
			Type st;
			if (t == EncodingFieldType.Number)
			{
				st = typeof(ulong);
			}
			else if (t == EncodingFieldType.ByteArray)
			{
				st = typeof(byte[]);
			}
			else
			{
				st = typeof(string);
			}

			return FieldHelper.GetFieldObjectValue(st, value);
		}

		/// <summary>
		/// Both step and msgType are parsed by enum name, so an unknown name throws
		/// ArgumentException before the station is called.
		/// </summary>
		public static void NotifyEncodingMessageNotified(IEncodingProcessView station, string step, string msgType, string message)
		{
			station.NotifyEncodingMessageNotified(
				(EncodingStateView)Enum.Parse(typeof(EncodingStateView), step),
				(EncodingMessageType)Enum.Parse(typeof(EncodingMessageType), msgType),
				message);
		}

		public static void SetCurrentRecordField(IEncodingProcessRecordView station, string fieldname, string valueType, string value, ulong maxValue, bool isReadOnly, string editor, string displayName)
		{
			// The value is decoded from its type name before being handed to the station.
			station.SetCurrentRecordField(fieldname, GetFieldObjectValue(valueType, value), maxValue, isReadOnly, editor, displayName);
		}
	}
}
