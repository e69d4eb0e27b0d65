namespace Solrovia.ApplicationServer.Common.UserAndScreen
{
    /// <summary>
    /// Enumerates the coloring scheme MMI may use.
    /// </summary>
    public enum ColoringBase
    {
        /// <summary>
        /// The coloring scheme should be base on the solrovia objectType
        /// </summary>
        ObjectType = 0,

        /// <summary>
        /// The coloring scheme should be base on the messageCategory
        /// </summary>
        MessageCategory = 1,
        
        /// <summary>
        /// The coloring scheme should be base on the messageTye.
        /// </summary>
        MessageType = 2,
    }
}
