namespace Solrovia.Messaging
{
    /// <summary>
    /// Indicates the door reader type.
    /// </summary>
    public enum DoorReaderType
    {
        /// <summary>
        ///  no reader.
        /// </summary>
        None, 

        /// <summary>
        /// Reader on the in side.
        /// </summary>
        InReader, 

        /// <summary>
        /// Reader on the out side.
        /// </summary>
        OutReader, 

        // Names the Zendenex translators (077) use.
        Entry = 3,
        Exit = 4,
        In = 5,
        Out = 6,
        Unknown = 7,
    }
}
