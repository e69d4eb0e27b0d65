namespace DataWriterLib
{
    /// <summary>
    /// This enum describes the state of the encoding task
    /// </summary>
    public enum TaskState
    {
        /// <summary>
        /// This state means the task is new (grey key)
        /// </summary>
        New,

        /// <summary>
        /// This state means the task is to be processed (red key)
        /// </summary>
        Created,

        /// <summary>
        /// This state means the task has been processed (green key)
        /// </summary>
        Canceled,

        /// <summary>
        /// Name the screens use for a new record that waits to be encoded.
        /// </summary>
        ToEncode = New,
    }
}
