using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class FindArgs
    {
        public String Text { get; set; }

        /// <summary>
        /// The name is spelled "Comparsion" as declared; renaming it breaks its users.
        /// </summary>
        public StringComparison Comparsion { get; set; }

        /// <summary>
        /// damit wird gesteuert welche Outputs von der Suche berücksichtigt werden
        /// </summary>
        public List<OutputType> OutputTypes { get; set; }
    }
}
