using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Input = BRARINIA.ZENRELIA.Data.Units.Input;
using Output = BRARINIA.ZENRELIA.Data.Units.Output;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    /// <summary>
    /// A class which knows how to write a SSD 2.11 document.
    /// </summary>
    public partial class V_2_11 : ISSDWriter
    {
        /// <summary>
        /// A class to compare inputs.
        /// </summary>
        public class InputComparer : IComparer<Input>
        {
            /// <summary>
            /// The method used to compare 2 inputs.
            /// </summary>
            /// <param name="x">The first input.</param>
            /// <param name="y">The second input.</param>
            int IComparer<Input>.Compare(Input x, Input y)
            {
                // Orders inputs by ascending EBLAddress alone. Inputs sharing an address compare
                // as equal, so an unstable sort such as List.Sort may leave them in any relative
                // order. Both arguments are dereferenced, so a null input throws
                // NullReferenceException instead of sorting first.
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// A class to compare outputs.
        /// </summary>
        public class OutputComparer : IComparer<Output>
        {
            /// <summary>
            /// The method used to compare 2 outputs.
            /// </summary>
            /// <param name="x">The first output.</param>
            /// <param name="y">The second output.</param>
            int IComparer<Output>.Compare(Output x, Output y)
            {
                // Same rule as for inputs: ascending EBLAddress only, and a tie returns zero.
                // Outputs with equal addresses therefore get no guaranteed order between them, and
                // a null output throws.
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }
    }
}
