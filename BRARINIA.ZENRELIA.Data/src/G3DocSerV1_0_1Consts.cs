/*
 * Declares four public string constants whose short uppercase values serve as fixed text tags,
 * with no other state or behavior.
 */
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public class G3DocSerV1_0_1Consts
    {
        public const String ALGORITHMDATA           = "ALGDAT";
        public const String REGULARALGORITHM        = "REGALG";
        public const String ALTERNATIVEALGORITHM    = "ALTALG";
        public const String ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
    }
}
