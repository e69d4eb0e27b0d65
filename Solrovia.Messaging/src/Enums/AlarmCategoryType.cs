namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different types of alarm categories.
    /// </summary>
    public enum AlarmCategoryType
    {
        /// <summary>
        /// Undefined alarm type.
        /// </summary>
        None = 0,

        /// <summary>
        /// Burglary alarm type.
        /// </summary>
        Burglar = 1,
    }
}
