namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This class holds the local constants for the data serializer.
    /// </summary>
    public class G3DocSerV1Consts
    {


        /// <summary>
        /// Used when both the AlarmMonitorFunction and OutputMonitorAssociations lists are read in a Signal object.  
        /// </summary>
        public const string ALGORITHMDATA = "ALGDAT";

        /// <summary>
        /// Keywords that mark which algorithm section is being read.
        /// </summary>
        public const string REGULARALGORITHM = "REGALG";
        public const string ALTERNATIVEALGORITHM = "ALTALG";
        public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";

        /// <summary>
        /// This is the corresponding value (or percentage or channel volume) in the case
        /// when the maximumStep value comes from a very old flow script document.  The number is from
        /// the ||Flow||Script-1 document version.
        /// </summary>
       
        public const uint OldDefaultAlgorithmValue_L15_4300_MaximumStep = 18;
        /// <summary>
        /// Each value applies when the maximumStep value comes from a very old flow script
        /// document. There is one value for each prefix: L, N and H, each with 15 and 35.
        /// </summary>
        public const uint OldDefaultAlgorithmValue_L35_4300_MaximumStep = 12;
        public const uint OldDefaultAlgorithmValue_N15_4300_MaximumStep = 15;

        /// <summary>
        /// Within each prefix, the 35 value is lower than the 15 value: for N, 10 compared with 15.
        /// </summary>
        public const uint OldDefaultAlgorithmValue_N35_4300_MaximumStep = 10;
        public const uint OldDefaultAlgorithmValue_H15_4300_MaximumStep = 12;
        public const uint OldDefaultAlgorithmValue_H35_4300_MaximumStep = 8;
    }
}
