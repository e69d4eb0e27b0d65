namespace DataWriterLib
{
    /// <summary>
    /// Record states under the names the encoding process uses: a Created record exists and waits to be encoded.
    /// </summary>
    public static class TaskRecordState
    {
        public const TaskState Created = TaskState.ToEncode;
    }
}
