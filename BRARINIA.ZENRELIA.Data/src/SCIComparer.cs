/*
 * Orders short-circuit isolators by SequenceNumber, smallest first when sorting; a null argument
 * throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    internal class SCIComparer : Comparer<IShortCircuitIsolator>
    {
        public override int Compare(IShortCircuitIsolator x, IShortCircuitIsolator y)
        {
            return x.SequenceNumber.CompareTo(y.SequenceNumber);
        }
    }
}
