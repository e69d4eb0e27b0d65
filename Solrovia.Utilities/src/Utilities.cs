using System;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Solrovia.Utilities
{
    public static class Utilities
    {
        private static readonly string[] unitTestAssemblyPrefixes =
        {
            "xunit", "nunit.framework", "Microsoft.VisualStudio.QualityTools.UnitTestFramework", "Microsoft.VisualStudio.TestPlatform"
        };

        /// <summary>
        /// The calling stack as "Type.Method:line" frames joined by the separator; the first frame is
        /// the caller of this method.
        /// </summary>
        public static string StackToString(string separator)
        {
            var frames = new StackTrace(1, true).GetFrames() ?? new StackFrame[0];
            var text = new StringBuilder();
            foreach (var frame in frames)
            {
                var method = frame.GetMethod();
                if (text.Length > 0)
                    text.Append(separator);
                if (method != null && method.DeclaringType != null)
                    text.Append(method.DeclaringType.FullName).Append('.');
                text.Append(method == null ? "?" : method.Name).Append(':').Append(frame.GetFileLineNumber());
            }
            return text.ToString();
        }

        /// <summary>
        /// Copies <paramref name="length"/> elements from <paramref name="index"/>; a length of zero or
        /// less copies up to the end of the array.
        /// </summary>
        public static T[] SubArray<T>(this T[] data, int index, int length)
        {
            if (data == null)
                return null;
            if (length <= 0)
                length = Math.Max(0, data.Length - index);
            var result = new T[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        /// <summary>
        /// A hash code combining those of the values (null counts as 0), for GetHashCode overrides.
        /// </summary>
        public static int AggregateHashCodeFor(params object[] values)
        {
            unchecked
            {
                int hash = 17;
                foreach (var value in values)
                    hash = hash * 31 + (value == null ? 0 : value.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// True when a unit test framework is loaded in the current application domain.
        /// </summary>
        public static bool IsUnitTestRunning()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Any(a =>
                unitTestAssemblyPrefixes.Any(p => a.FullName.StartsWith(p, StringComparison.OrdinalIgnoreCase)));
        }
    }
}
