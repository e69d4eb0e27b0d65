/*
 * Generic first-in-first-out queue backed by one array that is replaced on every change. Enqueue
 * appends a slice of a caller's array to the back, Dequeue copies items from the front into a
 * caller's array and drops them, and Length reports how many are held.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.DataModemLibrary
{
    /// <summary>
    /// Simple First-In-First-Out buffer.
    /// </summary>
    public class Fifo<T>
    {
        private T[] fifoBuffer;

        public Fifo()
        {
            fifoBuffer = new T[0];
        }

        public void Enqueue(T[] buffer, int offset, int count)
        {
            if (count > 0)
            {
                T[] oldBuffer = fifoBuffer;

                // Grows by exactly count: with 3 held and count 2, a new 5-element array gets the
                // old 3 items, then the 2 new ones.
                fifoBuffer = new T[oldBuffer.Length + count];
                Array.Copy(oldBuffer, 0, fifoBuffer, 0, oldBuffer.Length);
                Array.Copy(buffer, offset, fifoBuffer, oldBuffer.Length, count);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference")]
        public bool Dequeue(ref T[] buffer, int offset, int count)
        {
            // Returns false and changes nothing when count is zero, negative or more than is held.
            if (count > 0 && count <= fifoBuffer.Length)
            {
                T[] oldBuffer = fifoBuffer;

                Array.Copy(fifoBuffer, 0, buffer, offset, count);
                // With 5 held and count 2, items 0 and 1 go to the caller and items 2 to 4 move
                // into a new 3-element array.
                fifoBuffer = new T[oldBuffer.Length - count];
                if (fifoBuffer.Length != 0)
                    Array.Copy(oldBuffer, count, fifoBuffer, 0, fifoBuffer.Length);
                return true;
            }
            else
                return false;
        }

        public int Length
        {
            get { return fifoBuffer.Length; }
        }
    }
}
