/*
 * Splits a sequence into consecutive chunks of at most the given size, all drawn lazily from one
 * shared enumerator, so each chunk must be read fully before the next one is requested.
 */
using System;
using System.Collections.Generic;

namespace Solrovia.Emcs.Cache
{
    internal static class BatchLinq
    {
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> source, int size)
        {
            if (size <= 0)
                throw new ArgumentOutOfRangeException(nameof(size), "Must be greater than zero.");

            using (var enumerator = source.GetEnumerator())
                while (enumerator.MoveNext())
                    yield return TakeIEnumerator(enumerator, size);
        }

        private static IEnumerable<T> TakeIEnumerator<T>(IEnumerator<T> source, int size)
        {
            var i = 0;
            do
            {
                // Current is already positioned by the caller's MoveNext, and the loop stops
                // counting at size without advancing, leaving the next item for the outer loop.
                yield return source.Current;
            } while (++i < size && source.MoveNext());
        }
    }
}
