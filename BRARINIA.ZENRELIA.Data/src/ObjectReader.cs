/*
 * Base class for readers that take an export file one split row at a time. A derived reader
 * overrides HandleRow and uses GetName to strip enclosing quotes and GetId to parse ids.
 */
using System;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public class ObjectReader
    {
        /// <summary>
        /// "\"ABC\"" gives "ABC". A string shorter than two characters throws.
        /// </summary>
        public string GetName(string s) { return s.Substring(1, s.Length - 2); }
        public UInt32 GetId(string s) { return UInt32.Parse(s); }

        public virtual LoopUnit GetLoopUnit() { return null; }
        public virtual FanControl GetFanControl() { return null; }

        public virtual void SetIdAndName(UInt32 id, string name) { }

        public virtual void HandleRow(string[] s) { }
    }
}
