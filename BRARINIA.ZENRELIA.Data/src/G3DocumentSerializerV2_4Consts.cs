using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Tag strings for algorithm data sets. Stored files depend on these exact values, so changing
    /// one stops older files from being recognised.
    /// </summary>
    public class G3DocumentSerializerV2_4Consts
    {
        /// <summary>
        /// Dataset for algorithm data
        /// </summary>
        public const string ALGORITHMDATA = "ALGDAT";                   // start of the algorithm data set
        /// <summary>
        /// Dataset for regular algorithm.
        /// </summary>
        public const string REGULARALGORITHM = "REGALG";                // regular/main algo
        /// <summary>
        /// Dataset for alternative algorithm.
        /// </summary>
        public const string ALTERNATIVEALGORITHM = "ALTALG";            // alternative algo
        /// <summary>
        /// Dataset for alternative algorithm time channel.
        /// </summary>
        public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";  // alt algo time channel
    }
}
