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
        OutReader 
    }
}
