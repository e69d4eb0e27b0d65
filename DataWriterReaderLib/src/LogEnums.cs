namespace DataWriterReaderLib
{
    /// <summary>What a log entry records.</summary>
    public enum LogCode
    {
        Processing,
        Error,
        TaskCreated,
        TaskDeleted,
        TaskRecordCreated,
        TaskRecordDeleted,
        DataTemplateCreated,
        DataTemplateEdited,
        DataTemplateRemoved,
        EncodingTemplateCreated,
        EncodingTemplateEdited,
        EncodingTemplateRemoved,
        CreatePrintingTemplate,
        UpdatePrintingTemplate,
        DeletePrintingTemplate,
        ServerCreatedItem,
        ServerEditedItem,
        ServerRemovedItem
    }

    public enum LogCategory
    {
        None,
        Info,
        Information,
        Administration,
        Task,
        TaskManagement
    }

    public enum LogLevel
    {
        Normal,
        Info,
        AuditSuccess
    }
}
