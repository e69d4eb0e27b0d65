namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The block Type
    /// </summary>
    public enum BlockType
    {
        /// <summary>
        /// The none
        /// </summary>
        None,

        /// <summary>
        /// The alarm configuration
        /// </summary>
        AlarmConfiguration = 'A',
        
        /// <summary>
        /// The Access Control configuration
        /// </summary>
        AccessControlConfiguration = 'C',
        
        /// <summary>
        /// The Building Management System configuration
        /// </summary>
        BmsConfiguration = 'M',
        
        /// <summary>
        /// The Vocabulary configuration
        /// </summary>
        VocabularyConfiguration = 'V',

        /// <summary>
        /// The Network configuration
        /// </summary>
        NetworkConfiguration = 'N',

        // Names the Zendenex translators (077) use.
        Unspecified = 87,
    }
}
