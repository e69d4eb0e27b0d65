namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The deisolate cause type.
    /// </summary>
    public enum DeisolateCauseType
    {
        /// <summary>
        /// The point remotely deisolated.
        /// </summary>
        PointRemotelyDeisolated,
        
        /// <summary>
        /// The point locally deisolated.
        /// </summary>
        PointLocallyDeisolated,
        
        /// <summary>
        /// The auto deisolate.
        /// </summary>
        AutoDeisolate,
        
        /// <summary>
        /// The no reason specified.
        /// </summary>
        NoReasonSpecified,

        // Names the Zendenex translators (077) use.
        AutomaticReset = 4,
        Invalid = 5,
        ManuallyDeIsolated = 6,
        Unknown = 7,
        UsedInEmergencyEval = 8,
        UsedInEval = 9,
        UserActivated = 10,
    }
}
