/*
 * Debug helpers for memory pressure: AllocateMax fills a static list with byte arrays so they stay
 * reachable, and FreeMax drops them all and forces a garbage collection.
 */
using System;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Common
{
    /// <summary>
    /// 调试。
    /// </summary>
    public static class Debug
    {
        private static List<byte[]> chunks = new List<byte[]>();

        /// <summary>
        /// 分配最大的内存。
        /// </summary>
        public static void AllocateMax()
        {
            byte[] bytes = new byte[10 * 1024];
            // `new` never returns null, so this loop only ends when an allocation throws,
            // typically an OutOfMemoryException that reaches the caller.
            while (bytes != null)
            {
                chunks.Add(bytes);
                bytes = new byte[5 * 1024];
            }
        }

        /// <summary>
        /// 释放所有分配的内存。
        /// </summary>
        public static void FreeMax()
        {
            while (chunks.Count > 0)
            {
                chunks.RemoveAt(0);
            }
            // Without this, the released arrays would stay in memory until the collector runs on
            // its own.
            GC.Collect();
        }

    }
}
