using System;
using System.Globalization;
using CommonLib;

namespace DataWriterSelfUILib
{
    /// <summary>
    /// Converts record field values to and from the text shown and sent for them: byte arrays as hex, numbers and
    /// dates in the invariant culture.
    /// </summary>
    public static class FieldHelper
    {
        public static bool IsNumber(object value)
        {
            return value is sbyte || value is byte || value is short || value is ushort || value is int
                || value is uint || value is long || value is ulong;
        }

        /// <summary>Largest value a field of this numeric type holds; 0 for other types.</summary>
        public static ulong GetMaxValue(Type type)
        {
            if (type == typeof(byte)) return byte.MaxValue;
            if (type == typeof(sbyte)) return (ulong)sbyte.MaxValue;
            if (type == typeof(ushort)) return ushort.MaxValue;
            if (type == typeof(short)) return (ulong)short.MaxValue;
            if (type == typeof(uint)) return uint.MaxValue;
            if (type == typeof(int)) return int.MaxValue;
            if (type == typeof(ulong)) return ulong.MaxValue;
            if (type == typeof(long)) return long.MaxValue;
            return 0;
        }

        public static string GetFieldStringValue(object value)
        {
            if (value == null) return string.Empty;
            if (value is byte[]) return ByteArrayToString.ByteArrayToHexString((byte[])value);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Reads a value of the given type from its text; empty text gives the type's empty value.</summary>
        public static object GetFieldObjectValue(Type type, string value)
        {
            if (type == typeof(byte[])) return ByteArrayToString.HexStringToByteArray(value);
            if (type == typeof(string) || type == null) return value;
            if (string.IsNullOrEmpty(value)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsEnum) return Enum.Parse(type, value);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
