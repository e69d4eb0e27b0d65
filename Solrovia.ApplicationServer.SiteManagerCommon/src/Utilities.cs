/*
 * Static helpers for the site manager. They cover BinaryFormatter byte round-trips and deep
 * cloning, setting a property named by a lambda from a string dictionary, random test values,
 * merging one DataTable into another, and a base-type check. Every Randomizer method draws from
 * one shared Random instance; the other helpers keep no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    public static class Utilities
    {
        /// <summary>
        /// Writes the whole object graph into memory and returns the bytes. A graph holding a type
        /// not marked serializable makes Serialize throw.
        /// </summary>
        public static byte[] SerializeBinary<T>(T obj)
        {
            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, obj);

            return stream.ToArray();
        }


        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bytes")]
        public static T DeserializeBinary<T>(byte[] bytes)
        {
            // The bytes must be BinaryFormatter output, and the stored root object must be
            // castable to T, or the cast throws InvalidCastException.
            MemoryStream stream = new MemoryStream(bytes);
            BinaryFormatter formatter = new BinaryFormatter();

            return (T)formatter.Deserialize(stream);
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "U")]
        public static void ApplyValue<T, U>(T outObj, IDictionary<string, string> propertiesValue, Expression<Func<T, U>> outExpr)
        {
            // With no prefix, the dictionary key is just the property name.
            ApplyValue<T, U>(outObj, propertiesValue, outExpr, null);
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "U")]
        public static void ApplyValue<T, U>(T outObj, IDictionary<string, string> propertiesValue, Expression<Func<T, U>> outExpr, string keyPrefix)
        {
            if (outObj == null) throw new ArgumentNullException("outObj");
            if (propertiesValue == null) throw new ArgumentNullException("propertiesValue");
            if (outExpr == null) throw new ArgumentNullException("outExpr");

            // outExpr must be a plain property access such as x => x.Timeout; any other body, or a
            // field access, fails these casts with InvalidCastException.
            MemberExpression memberExpr = (MemberExpression)outExpr.Body;
            PropertyInfo pi = (PropertyInfo)memberExpr.Member;

            // key = prefix + propertyName
            string key = (string.IsNullOrEmpty(keyPrefix)) ? pi.Name : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", keyPrefix, pi.Name);
            if (propertiesValue.ContainsKey(key))
            {
                object val = default(U);
                // Enums are parsed by name and DateTime with invariant culture. Text without a
                // zone is taken as UTC, and the result comes back converted to local time.
                // TimeSpan text is a tick count, so "600000000" becomes 60 seconds. Any other type
                // goes through Convert.ChangeType with invariant culture.
                if (typeof(U).IsEnum)
                    val = Enum.Parse(typeof(U), propertiesValue[key]);
                else if (typeof(U) == typeof(DateTime))
                    val = DateTime.Parse(propertiesValue[key], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
                else if (typeof(U) == typeof(TimeSpan))
                    val = new TimeSpan(long.Parse(propertiesValue[key], CultureInfo.InvariantCulture));
                else
                    val = Convert.ChangeType(propertiesValue[key], typeof(U), CultureInfo.InvariantCulture);

                // A property without a public setter makes SetValue throw.
                pi.SetValue(outObj, val, null);
            }
        }

        public static T Clone<T>(T source)
        {
            // The check looks at the declared type T, so it runs even when source is null. Fields
            // in the actual object graph are checked only by the formatter during Serialize.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("Object is not Serializable");
            }

            // Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals(source, null))
            {
                return default(T);
            }

            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();

            using (stream)
            {
                // serialize object into memory stream
                // then serialize it back into object
                formatter.Serialize(stream, source);
                // The stream position sits at the end after writing, so it must be rewound to the
                // start before Deserialize can read the copy back.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
    }

    public static class Randomizer
    {
        /// <summary>
        /// One instance serves every method here, so all random values come from a single sequence.
        /// </summary>
        static Random randomSeed = new Random();

        /// <summary>
        /// Generate a random string with the given size
        /// </summary>        
        /// <param name="size">Size of the string</param>
        /// <param name="lowerCase">If true, generate lowercase string</param>
        /// <returns>Random string</returns>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "lowerCase")]
        public static string RandomString(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder(size);
            // 97 and 65 are the codes of 'a' and 'A'. NextDouble in [0,1) times 26 plus the start,
            // truncated by the cast, stays within one 26-letter range; for example, 0.5 gives 13 +
            // 97 = 110, which is 'n'.
            int start = (lowerCase) ? 97 : 65;
            for (int i = 0; i < size; i++)
                builder.Append((char)(ushort)(26 * randomSeed.NextDouble() + start));
            return builder.ToString();
        }


        /// <summary>
        /// Generate a random number between two numbers   
        /// </summary>
        /// <param name="min">Mimimum of the number</param>
        /// <param name="max">Maximum of the number</param>
        /// <returns>Random number</returns>
        public static int RandomNumber(int min, int max)
        {
            // The upper bound is exclusive, so RandomNumber(1, 10) yields 1 to 9. min equal to max
            // returns min, and min greater than max throws ArgumentOutOfRangeException.
            return randomSeed.Next(min, max);
        }

        /// <summary>
        /// Generate a random long number
        /// </summary>        
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public static long RandomLong()
        {
            //We need to get 8 bytes (ie 64-bits) worth of random numbers.
            byte[] buffer = new byte[8];
            //Fill the buffer with random numbers
            randomSeed.NextBytes(buffer);

            //Cast the numbers to 64-bit set
            long result = BitConverter.ToInt64(buffer, 0);
            // Eight random bytes read as one Int64 can give any long value, negatives included.
            return result;
        }


        /// <summary>
        /// Generate a random floating point number between two numbers   
        /// </summary>
        /// <param name="min">Mimimum of the floating point number</param>
        /// <param name="max">Maximum of the floating point number</param>
        /// <returns>Random floating point number</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "float")]
        public static float RandomFloat(float min, float max)
        {
            // Scales NextDouble's [0,1) range onto the span from min toward max.
            return (max - min) * (float)randomSeed.NextDouble() + min;
        }

        /// <summary>
        /// Generate a random boolean value
        /// </summary>        
        /// <returns>Random Boolean</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool")]
        public static bool RandomBool()
        {
            // True for draws strictly above 0.5, which is about half of all draws.
            return (randomSeed.NextDouble() > 0.5);
        }

        public static string RandomIP()
        {
            int a = RandomNumber(1, 10);
            int b = RandomNumber(100, 200);
            int c = RandomNumber(100, 200);
            int d = RandomNumber(1, 10);
            return string.Format(CultureInfo.InvariantCulture,
                "{0}.{1}.{2}.{3}", a, b, c, d);
        }

        public static string RandomIPWithPort(int minPort, int maxPort)
        {
            int a = RandomNumber(1, 10);
            int b = RandomNumber(100, 200);
            int c = RandomNumber(100, 200);
            int d = RandomNumber(1, 10);

            // The port lies between minPort and maxPort - 1.
            int portInt = RandomNumber(minPort, maxPort);

            return string.Format(CultureInfo.InvariantCulture,
                "{0}.{1}.{2}.{3}:{4}", a, b, c, d, portInt);
        }

        public static TimeSpan RandomTimeSpan(int maxHours, int maxMinutes, int maxSeconds)
        {
            // Each part lies from 0 to max - 1. A max of 0 makes Next(0, 0) return 0, so that part
            // is always zero.
            return new TimeSpan(RandomNumber(0, maxHours),
                RandomNumber(0, maxMinutes),
                RandomNumber(0, maxSeconds));
        }

        public static TimeSpan RandomTimeSpan(int minHours, int minMinutes, int minSeconds,
            int maxHours, int maxMinutes, int maxSeconds)
        {
            // Each part lies between its min and max - 1, per the exclusive upper bound of
            // RandomNumber.
            return new TimeSpan(RandomNumber(minHours, maxHours),
                RandomNumber(minMinutes, maxMinutes),
                RandomNumber(minSeconds, maxSeconds));

        }

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "NonZero")]
        public static TimeSpan RandomNonZeroTimeSpan(int maxHours, int maxMinutes, int maxSeconds)
        {
            // With all limits zero, every draw would be zero and the loop below would never end.
            // The +1 makes each limit inclusive, so maxSeconds 5 draws 0 to 5, and the loop
            // redraws until the total is non-zero.
            if (maxHours == 0 && maxMinutes == 0 && maxSeconds == 0) throw new InvalidOperationException();
            TimeSpan result = default(TimeSpan);

            while (result.Ticks == 0)
            {
                result = new TimeSpan(RandomNumber(0, maxHours + 1),
                RandomNumber(0, maxMinutes + 1),
                RandomNumber(0, maxSeconds + 1));
            }

            return result;
        }


        public static T RandomEnum<T>() where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum) throw new ArgumentException("T must be in Enumerated type");

            // Draws a uniform index into the declared values, so every entry Enum.GetValues
            // returns is equally likely.
            Array array = Enum.GetValues(typeof(T));
            return (T)array.GetValue(randomSeed.Next(0, array.Length));
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static T RandomEnum<T>(List<T> enums) where T : struct, IConvertible
        {
            // An empty list makes RandomNumber(0, 0) return 0, and indexing an empty list then
            // throws ArgumentOutOfRangeException.
            if (!typeof(T).IsEnum) throw new ArgumentException("T must be in Enumerated type");
            return enums[RandomNumber(0, enums.Count)];
        }


        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static T RandomEnumWithExclusion<T>(List<T> enumToExcludes) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum) throw new ArgumentException("T must be in Enumerated type");
            // Starts from every declared value and removes the first match of each exclusion. If
            // everything is excluded, the list is empty and list[0] throws.
            List<T> list = new List<T>((T[])Enum.GetValues(typeof(T)));
            foreach (T item in enumToExcludes) list.Remove(item);

            return list[randomSeed.Next(0, list.Count)];
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static T RandomItem<T>(List<T> list)
        {
            // An empty list returns default(T) instead of throwing.
            if (list.Count == 0) return default(T);

            return list[RandomNumber(0, list.Count)];
        }

        [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "T")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "I")]
        public static T RandomItem<I, T>(IDictionary<I, T> list)
        {
            if (list.Count == 0) return default(T);

            // Keys are copied into a list so that one can be chosen by random index.
            var keys = new List<I>(list.Keys);
            I key = keys[RandomNumber(0, list.Count)];
            return list[key];
        }

        public static Color RandomColor()
        {
            // Next(256) gives 0–255 for each channel. The three-argument FromArgb makes the colour
            // fully opaque.
            return Color.FromArgb(randomSeed.Next(256), randomSeed.Next(256), randomSeed.Next(256));
        }

    }


    public static class DataTableExtensions
    {
        /// <summary>
        /// Update table columns and rows
        /// </summary>        
        /// <param name="sourceTable">Source datatable</param>
        /// <param name="onlyNewRows">If true, only columns missing from the result table are added</param>
        /// <returns>An updated data table</returns>
        public static DataTable UpdateColumnAndRows(this DataTable resultTable, DataTable sourceTable, bool onlyNewRows)
        {
            // A null source returns resultTable unchanged.
            if (sourceTable != null)
            {
                // add missing columns
                foreach (DataColumn dc in sourceTable.Columns)
                {
                    bool createColumn = true;
                    // When onlyNewRows is false, every source column is added without checking. A
                    // column name already in resultTable then makes Columns.Add throw
                    // DuplicateNameException.
                    if (onlyNewRows)
                    {
                        foreach (DataColumn resultColumn in resultTable.Columns)
                        {
                            if (resultColumn.ColumnName == dc.ColumnName)
                            {
                                createColumn = false;
                                break;
                            }
                        }
                    }
                    // Only the name and data type are copied to the new column, not its other
                    // settings. The rows are then imported afterwards, once all columns exist.
                    if (createColumn) resultTable.Columns.Add(dc.ColumnName, dc.DataType);
                }

                // import rows
                foreach (DataRow row in sourceTable.Rows) resultTable.ImportRow(row);
            }

            // Returns the same table it changed, so calls can be chained.
            return resultTable;
        }
    }

    public static class TypeExtensions
    {
        /// <summary>
        /// Example: for C : B : A, IsBaseType&lt;A&gt;(typeof(C)) is true through IsSubclassOf.
        /// currentType equal to T gives false. IsSubclassOf already covers the whole chain, so the
        /// recursion can add matches only through the FullName test on deeper base types. A null
        /// currentType throws NullReferenceException.
        /// </summary>
        public static bool IsBaseType<T>(this Type currentType)
        {
            // FullName is operated because we want to deal with generics that may have the same base name, but different generic types

            // is currentType is sub class of T *Description?* or is currentType base type of T *Description (in the case when T is Display Group Element no sub classed, ie currentType = T is FALSE)
            if (currentType.IsSubclassOf(typeof(T))
                || currentType.BaseType != null && currentType.BaseType.FullName == typeof(T).FullName)
                return true;

            // if no base type
            if (currentType.BaseType == null)
                return false;

            // recursive
            return IsBaseType<T>(currentType.BaseType);
        }
    }

}
